/*
 * Runs a wizard that adds either an employee tied to a private person, or an envoy organization,
 * for the employer subject passed to the constructor. SelectedPageChanging reroutes every move
 * from the three mode check edits on SelectModePage: a new person goes through
 * NewPrivatePersonPage, an existing person through the grid page, and both then reach
 * EmployeePage; the envoy mode goes to WarrantPage. FinishClick either validates and saves
 * _employee (and optionally an imported warrant) or saves _envoy with _subject. _employee is put
 * under BeginEdit by BindUi when the form is shown, and RebindUi must close that edit level before
 * saving.
 */
using System;
using System.ComponentModel;
using System.IO.Compression;
using System.Linq;
using System.Windows.Forms;
using Csla;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraTreeList;
using DevExpress.XtraWizard;
using DrasaVex.Client.Desktop.PrivatePerson;
using DrasaVex.Client.UserInterface;
using DrasaVex.Client.Desktop.Warrant;
using DrasaVex.Domain.Employee.Edit;
using DrasaVex.Domain.Employee.Info;
using DrasaVex.Domain.EmployeePosition.Info;
using DrasaVex.Domain.Enums;
using DrasaVex.Domain.Envoy.Edit;
using DrasaVex.Domain.PrivatePerson.Edit;
using DrasaVex.Domain.PrivatePerson.Info;
using DrasaVex.Domain.Subject.Edit;
using DrasaVex.Domain.Warrant.Edit;
using RENBERIO.SysLib;
using NLog;

namespace DrasaVex.Client.Desktop.Executive
{
    public partial class AddExecutiveWizardForm : XtraForm
    {
        /// <summary>
        /// Filled by the import button from WarrantImportControl.Import and read again after the
        /// employee is saved; Item2 is indexed 0 to 5, so it must hold at least six entries.
        /// </summary>
        private Tuple<WarrantEdit, WarrantSubjectEdit[], WarrantPowerPlaceEditList> _warrant;
        /// <summary>
        /// The employer used as EmployerSubjectId, envoy PrincipalId and warrant OriginSubjectId,
        /// and as the key for the duplicate-employee fetch.
        /// </summary>
        private readonly Guid _subjectEmployerId;
        private readonly Logger _logger = LogManager.GetCurrentClassLogger();
        /// <summary>
        /// Replaced by the object Save returns, so IsNew afterwards shows whether the save went
        /// through; NewPrivatePersonPage edits its PrivatePerson directly.
        /// </summary>
        private EmployeeEdit _employee = DataPortal.Create<EmployeeEdit>();
        private EnvoyEdit _envoy = new EnvoyEdit();
        /// <summary>
        /// Bound to bindingSubject in BindingFields, so the name, INN and KPP editors write into
        /// it; it is attached to _envoy only at finish.
        /// </summary>
        private SubjectEdit _subject = new SubjectEdit();

        /// <summary>
        /// Holds the failure kept by ValidationProviderOnValidationFailed; starts as null.
        /// </summary>
        public ValidationFailedEventArgs ValidationFailedEventArgs { get; set; }

        public AddExecutiveWizardForm(Guid subjectEmployerId)
        {
            // Designer fields must exist before BindingFields and the page selection below use
            // them.
            InitializeComponent();

            _subjectEmployerId = subjectEmployerId;
            BindingFields();
            // The wizard opens on the mode choice, so WelcomePage is never shown.
            WizardCtrl.SelectedPage = SelectModePage;
            IsNewEnvoy.Enabled = true;
        }

        /// <summary>
        /// Besides cancelling, the handler overwrites e.Page so only the pages of the chosen mode
        /// are visited, whatever their order in the page list (Welcome, SelectMode,
        /// NewPrivatePerson, ExistingPrivatePerson, Employee, Warrant, Complet).
        /// </summary>
        private void WizardControl_SelectedPageChanging(object sender, WizardPageChangingEventArgs e)
        {
            // importMCD sits on the wizard itself, so it is hidden on every move and shown again
            // only when heading to NewPrivatePersonPage.
            importMCD.Visible = false;
            if (e.Direction == Direction.Forward)
            {
                if (e.PrevPage == NewPrivatePersonPage)
                {
                    // The control was added when this page was first entered from SelectModePage,
                    // so Controls[0] is present here.
                    var privatePersonControl = (PrivatePersonControl) NewPrivatePersonPage.Controls[0];

                    if (!privatePersonControl.CheckBusinessRules())
                    {
                        e.Cancel = true;
                    }

                    e.Page = EmployeePage;
                }
                else if (e.PrevPage == ExistingPrivatePersonPage)
                {
                    // A negative handle is not a data row, for example when the list is empty, so
                    // the user must focus a person before continuing.
                    if (IsUseExistPrivatePerson.Checked && PrivatePersonGridView.FocusedRowHandle >= 0)
                    {
                        e.Page = EmployeePage;
                    }
                    else
                    {
                        XtraMessageBox.Show("Выберите существующее физическое лицо.", "Ошибка",
                            MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        e.Cancel = true;
                    }
                }
                else if (e.PrevPage == SelectModePage)
                {
                    if (IsNewPrivatePerson.Checked)
                    {
                        e.Page = NewPrivatePersonPage;
                        // The control is built only on the first visit; going back and forward
                        // keeps what was typed, because it edits _employee.PrivatePerson.
                        if (NewPrivatePersonPage.Controls.Count == 0)
                        {
                            var privatePersonControl = new PrivatePersonControl(_employee.PrivatePerson, false);
                            NewPrivatePersonPage.Controls.Clear();
                            NewPrivatePersonPage.Controls.Add(privatePersonControl);
                            NewPrivatePersonPage.Controls[0].Dock = DockStyle.Fill;
                        }
                        importMCD.Visible = true;
                    }
                    else if (IsUseExistPrivatePerson.Checked)
                    {
                        e.Page = ExistingPrivatePersonPage;
                        // The person list is fetched again each time this page is entered.
                        RefreshGrid();
                    }
                    else if (IsNewEnvoy.Checked)
                    {
                        e.Page = WarrantPage;
                    }
                }
                else if (e.PrevPage == EmployeePage && !IsNewEnvoy.Checked ||
                         e.PrevPage == WarrantPage)
                {
                    e.Page = CompletPage;
                }

                // Runs for every forward arrival at EmployeePage, so the position list is reloaded
                // from either person branch.
                if (e.Page == EmployeePage)
                {
                    PositionLookUp.Properties.DisplayMember = "ShortName";
                    PositionLookUp.Properties.ValueMember = "Id";
                    PositionLookUp.Properties.DataSource = EmployeePositionInfoList.GetAll();
                }
            }
            else if (e.PrevPage == EmployeePage)
            {
                if (IsNewPrivatePerson.Checked)
                {
                    e.Page = NewPrivatePersonPage;
                    importMCD.Visible = true;
                }
                else if (IsUseExistPrivatePerson.Checked)
                {
                    e.Page = ExistingPrivatePersonPage;
                }
            }
            else
            {
                // Other backward moves jump straight to SelectModePage, or from CompletPage to the
                // mode's last data page.
                if (e.PrevPage == ExistingPrivatePersonPage)
                {
                    e.Page = SelectModePage;
                }
                else if (e.PrevPage == WarrantPage)
                {
                    e.Page = SelectModePage;
                }
                else if (e.PrevPage == CompletPage)
                {
                    e.Page = IsNewEnvoy.Checked ? WarrantPage : (WizardPage)EmployeePage;
                }
            }
        }

        /// <summary>
        /// Keeps the first failure and upgrades it only when a Warning is followed by a Default
        /// error; for example Warning then Default keeps Default, while Default then Warning keeps
        /// Default too.
        /// </summary>
        private void ValidationProviderOnValidationFailed(object sender, ValidationFailedEventArgs e)
        {
            if (ValidationFailedEventArgs == null)
            {
                ValidationFailedEventArgs = e;
                return;
            }

            if (ValidationFailedEventArgs.ErrorType == ErrorType.Warning && e.ErrorType == ErrorType.Default)
            {
                ValidationFailedEventArgs = e;
            }
        }

        /// <summary>
        /// Finish on WarrantPage saves the envoy; on any other page, which is EmployeePage in
        /// practice, it validates and saves the employee.
        /// </summary>
        private void WizardControl_FinishClick(object sender, CancelEventArgs e)
        {
            if (WizardCtrl.SelectedPage != WarrantPage)
            {
                // The provider is in Manual mode, so this rule is checked only by Validate calls
                // here and in PositionLookUpOnEditValueChanged.
                dxValidationProvider.SetValidationRule(PositionLookUp, new GuidNotEmptyValidationRule());
                if (!dxValidationProvider.Validate())
                {
                    // Default errors cancel the finish; warnings ask the user and cancel on No.
                    // While any control is invalid, saving stays in the other branch and does not
                    // run in this click.
                    foreach (Control control in dxValidationProvider.GetInvalidControls())
                    {
                        var rule = dxValidationProvider.GetValidationRule(control);
                        if (rule.ErrorType == ErrorType.Default)
                        {
                            XtraMessageBox.Show(rule.ErrorText, "Ошибка", MessageBoxButtons.OK,
                                MessageBoxIcon.Exclamation);
                            e.Cancel = true;
                        }
                        else if (rule.ErrorType == ErrorType.Warning)
                        {
                            if (
                                XtraMessageBox.Show(rule.ErrorText + "\nПродолжать?", "Предупреждение",
                                    MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.No)
                            {
                                e.Cancel = true;
                            }
                        }
                    }
                }
                else
                {
                    if (IsUseExistPrivatePerson.Checked)
                    {
                        // Int32.MinValue is the grid's invalid row handle, meaning no row is
                        // focused.
                        if (PrivatePersonGridView.FocusedRowHandle != Int32.MinValue)
                        {
                            var privPersonId = (Guid) PrivatePersonGridView.GetRowCellValue(
                                PrivatePersonGridView.FocusedRowHandle,
                                PrivatePersonGridView.Columns["Id"]);
                            // Loads the employer's current employees so the same person is not
                            // added twice to one employer.
                            var employeeList = DataPortal.Fetch<EmployeeInfoList>(_subjectEmployerId);
                            if (employeeList.Any(s => s.PrivatePersonId == privPersonId))
                            {
                                XtraMessageBox.Show("Выбранное физическое лицо уже является сотрудником данного налогоплательщика.",
                                    "Ошибка", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                                e.Cancel = true;
                                return;
                            }

                            // The selected person replaces whatever person _employee held;
                            // LastName is then taken from the grid row.
                            _employee.PrivatePersonId = privPersonId;
                            _employee.PrivatePerson =
                                DataPortal.Fetch<PrivatePersonEdit>(privPersonId);
                            _employee.PrivatePerson.LastName = (string) PrivatePersonGridView.GetRowCellValue(
                                PrivatePersonGridView.FocusedRowHandle,
                                PrivatePersonGridView.Columns["LastName"]);
                        }
                    }

                    // Ends all pending edits and saves; save errors are reported inside RebindUi
                    // rather than thrown.
                    RebindUi(true);

                    // RebindUi only reports a failed save; the employee is then still new, so the
                    // bindings are restored and the wizard stays open.
                    if (_employee.IsNew)
                    {
                        BindUi();
                        if (NewPrivatePersonPage.Controls.Count > 0)
                        {
                            ((PrivatePersonControl) NewPrivatePersonPage.Controls[0]).BindUi();
                        }

                        e.Cancel = true;
                        return;
                    }

                    // Asked only after the employee is saved, because SaveWarrant needs
                    // _employee.Id and its person's SubjectId; _warrant is cleared whatever the
                    // answer.
                    if (_warrant != null)
                    {
                        if (OiDialogs.YesNoMsgBox("Сохранить доверенность, из которой импортировались данные как доверенность должностного лица?"))
                        {
                            SaveWarrant();
                        }

                        _warrant = null;
                    }

                    // The form closes only once the employee has been saved.
                    Close();
                }
            }
            else
            {
                try
                {
                    // _subject has been edited through the WarrantPage bindings; PrincipalId ties
                    // the envoy to the employer.
                    _envoy.Subject = _subject;
                    _envoy.PrincipalId = _subjectEmployerId;
                    _envoy.ApplyEdit();
                    // Save returns the stored object, which replaces _envoy; any failure is logged
                    // and shown and keeps the wizard open.
                    _envoy = _envoy.Save();
                    Close();
                }
                catch (Exception ex)
                {
                    string errMess = "Ошибка при сохранении представителя.";
                    _logger.Error(ex, errMess);
                    XtraMessageBox.Show(errMess + "\n" + ex, "Ошибка", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    e.Cancel = true;
                }


            }
        }

        /// <summary>
        /// Turns the imported tuple into a new warrant for the just-saved employee. Each non-null
        /// subject is saved first so its returned Id can be stored on the warrant; the warrant is
        /// saved next, then every power place gets its WarrantId and the list is saved.
        /// </summary>
        private void SaveWarrant()
        {
            WarrantEdit war = _warrant.Item1;
            // A fresh Id is given regardless of the imported one, and the power places below are
            // linked to this Id.
            war.Id = Guid.NewGuid();

            war.EmployeeId = _employee.Id;
            war.ContoraType = WarrantContoraType.None;

            // The warrant originates from the employer, and its SubjectId is the employee's person
            // subject.
            war.OriginSubjectId = _subjectEmployerId;
            war.SubjectId = _employee.PrivatePerson.SubjectId;
            war.IsActive = true;
            war.FormatVersion = _warrant.Item1.FormatVersion;

            war.Caption = war.AutoNameConstruct();
            war.Marknew();

            // Item2 has a fixed layout: represent legal, represent private, principal legal,
            // principal private, lagent, nagent.
            WarrantSubjectEdit representLegalSubject = _warrant.Item2[0];
            WarrantSubjectEdit representPrivateSubject = _warrant.Item2[1];
            WarrantSubjectEdit principalLegalSubject = _warrant.Item2[2];
            WarrantSubjectEdit principalPrivateSubject = _warrant.Item2[3];
            WarrantSubjectEdit lagentSubject = _warrant.Item2[4];
            WarrantSubjectEdit nagentSubject = _warrant.Item2[5];
            WarrantPowerPlaceEditList powerplaces = _warrant.Item3;

            // Exactly one representative Id is set: the legal one when present, otherwise the
            // private one.
            if (representLegalSubject != null)
                war.RepresentLegalId = representLegalSubject.Save().Id;
            else
                war.RepresentPrivateId = representPrivateSubject.Save().Id;

            if (principalLegalSubject != null)
                war.PrincipalLegalId = principalLegalSubject.Save().Id;

            if (principalPrivateSubject != null)
                war.PrincipalPrivateId = principalPrivateSubject.Save().Id;

            // nagentSubject is saved only together with lagentSubject.
            if (lagentSubject != null)
            {
                war.LagentSubjectId = lagentSubject.Save().Id;
                war.NagentSubjectId = nagentSubject.Save().Id;
            }

            war.Save();

            // Power places are linked after war.Id is final and saved after the warrant itself.
            DevExpress.XtraPrinting.Native.IEnumerableExtensions.ForEach(powerplaces, f => f.WarrantId = war.Id);

            powerplaces.Save();
        }

        /// <summary>
        /// Commits (saveObject true) or rolls back (false) the edits held by the bindings and, when
        /// committing, saves _employee. List change events are switched off during unbinding and
        /// turned back on in finally even if something throws.
        /// </summary>
        private void RebindUi(bool saveObject)
        {
            PrivatePersonControl privatePersonControl = null;
            // The person control exists only if the new-person mode was entered at least once.
            if (NewPrivatePersonPage.Controls.Count > 0)
            {
                privatePersonControl = (PrivatePersonControl) NewPrivatePersonPage.Controls[0];
            }

            employeeEditBindingSource.RaiseListChangedEvents = false;
            if (privatePersonControl != null)
            {
                privatePersonControl.BindingSetRaiseEvents(false);
            }

            try
            {
                if (privatePersonControl != null)
                {
                    privatePersonControl.UnbindingSources(saveObject);
                    // The child person source is unbound before the root employee source; isRoot
                    // false keeps its DataSource.
                    UnbindBindingSource(privatePersonControl.PrivatePersonBindingSource, saveObject, false);
                }

                UnbindBindingSource(employeeEditBindingSource, saveObject, true);

                // ApplyEdit closes the edit level that BindUi opened, so the object is no longer
                // under edit when Save runs.
                if (saveObject)
                {
                    _employee.ApplyEdit();
                    try
                    {
                        _employee.EmployerSubjectId = _subjectEmployerId;
                        _employee = _employee.Save();
                    }
                    catch (DataPortalException ex)
                    {
                        string errMess = "Ошибка при сохранении должностного лица.";
                        _logger.Error(ex.BusinessException, errMess);
                        XtraMessageBox.Show(errMess+"\n"+ex.BusinessException, "Ошибка", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    catch (Exception ex)
                    {
                        string errMess = "Ошибка при сохранении должностного лица.";
                        _logger.Error(ex, errMess);
                        XtraMessageBox.Show(errMess + "\n" + ex, "Ошибка", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
                else
                {
                    // Rolls back the person first, then the employee that contains it.
                    _employee.PrivatePerson.CancelEdit();
                    _employee.CancelEdit();
                }
            }
            finally
            {
                if (privatePersonControl != null)
                {
                    privatePersonControl.BindingSetRaiseEvents(true);
                }

                employeeEditBindingSource.RaiseListChangedEvents = true;
            }
        }

        private void AddExecutiveWizardForm_Shown(object sender, EventArgs e)
        {
            // Binding happens here, and the position handler is attached only afterwards, so
            // setting DataSource does not trigger validation through it.
            BindUi();
            PositionLookUp.EditValueChanged += PositionLookUpOnEditValueChanged;
            IsNewPrivatePerson.Focus();
        }

        private void PositionLookUpOnEditValueChanged(object sender, EventArgs eventArgs)
        {
            // Rechecks the position rule each time the value changes, once FinishClick has set
            // that rule.
            dxValidationProvider.Validate(PositionLookUp);
        }

        private void BindUi()
        {
            // Opens the edit level that RebindUi later applies or cancels; after a failed save it
            // is called again to reopen it.
            _employee.BeginEdit();
            employeeEditBindingSource.DataSource = _employee;
        }

        protected void UnbindBindingSource(BindingSource source, bool apply, bool isRoot)
        {
            // Current is read before DataSource is cleared, since a cleared source no longer has
            // that item.
            var current = source.Current as IEditableObject;
            if (isRoot)
            {
                source.DataSource = null;
            }

            if (current != null)
            {
                if (apply)
                {
                    current.EndEdit();
                }
                else
                {
                    current.CancelEdit();
                }
            }
        }

        /// <summary>
        /// EmployeePage and WarrantPage are the last data pages, so they show Finish instead of
        /// Next; SelectModePage hides Back because the wizard starts there.
        /// </summary>
        private void WizardControl_CustomizeCommandButtons(object sender, CustomizeCommandButtonsEventArgs e)
        {
            if (e.Page == EmployeePage || e.Page == WarrantPage)
            {
                e.FinishButton.Text = @"Готово";
                e.NextButton.Visible = false;
                e.FinishButton.Visible = true;
            }
            else
            {
                if (e.Page == SelectModePage)
                {
                    e.PrevButton.Visible = false;
                }
            }
        }

        private void WizardControl_NextClick(object sender, WizardCommandButtonClickEventArgs e)
        {
        }

        private void PrivatePersonGridView_DoubleClick(object sender, EventArgs e)
        {
            // Only a double-click on a row advances; clicks on headers or empty space are ignored.
            // SetNextPage goes through SelectedPageChanging and its checks.
            var view = sender as GridView;
            var hitInfo = view.CalcHitInfo(view.GridControl.PointToClient(Control.MousePosition));
            if (hitInfo.InRow || hitInfo.InRowCell)
            {
                WizardCtrl.SetNextPage();
            }
        }

        private void RefreshButton_Click(object sender, EventArgs e)
        {
            RefreshGrid();
        }

        private void RefreshGrid()
        {
            // Fetches the whole light person list and moves focus to the grid for the find panel
            // and keyboard selection.
            privatePersonListBindingSource.DataSource = DataPortal.Fetch<PrivatePersonLightInfoList>();
            PrivatePersonGridControl.Focus();
        }

        private void PrivatePersonInfoButton_Click(object sender, EventArgs e)
        {
            // Does nothing when no row is focused.
            if (PrivatePersonGridView.FocusedRowHandle != Int32.MinValue)
            {
                var privPersonId = (Guid) PrivatePersonGridView.GetRowCellValue(PrivatePersonGridView.FocusedRowHandle,
                    PrivatePersonGridView.Columns["Id"]);

                var cursorBack = Cursor.Current;
                try
                {
                    // The wait cursor covers the fetch and the modal form and is put back in
                    // finally.
                    Cursor = Cursors.WaitCursor;
                    var privatePersonEdit = DataPortal.Fetch<PrivatePersonEdit>(privPersonId);
                    var privatePersonForm = new PrivatePersonEditForm(privatePersonEdit, true, false);
                    privatePersonForm.ShowDialog();
                }
                finally
                {
                    Cursor = cursorBack;
                }
            }
        }

        private void BindingFields()
        {
            bindingSubject.DataSource = _subject;
        }

        private void WarrantPage_PageValidating(object sender, WizardPageValidatingEventArgs e)
        {
            // Moving back is always allowed, so a half-filled page does not trap the user.
            if (e.Direction != Direction.Forward)
            {
                e.Valid = true;
                return;
            }

            var isNoName = string.IsNullOrWhiteSpace(teName.Text) || string.IsNullOrWhiteSpace(teInn.Text);

            // Marking the editors modified makes DoValidate check their masks even if the user
            // never touched them.
            teInn.IsModified = true;
            teKpp.IsModified = true;

            var isInnValidate = teInn.DoValidate();
            var isKppValidate = teKpp.DoValidate();

            // Passes only with a name, an INN and both masks valid.
            if (!isNoName && isInnValidate && isKppValidate)
            {
                e.Valid = true;
                return;
            }

            // Later checks overwrite ErrorText and focus, so KPP wins over INN, which wins over
            // missing fields; for example, an empty name with a bad KPP reports the KPP and
            // focuses teKpp.
            if (isNoName)
            {
                e.ErrorText = "Не заполнены обязательные к заполнению поля: " + Environment.NewLine +
                              (string.IsNullOrWhiteSpace(teName.Text) ? " Наименование " : " ") + Environment.NewLine +
                              (string.IsNullOrWhiteSpace(teInn.Text) ? " ИНН " : " ");

                if (string.IsNullOrWhiteSpace(teInn.Text))
                    teInn.Focus();
                else
                    teName.Focus();
            }

            if (!isInnValidate)
            {
                e.ErrorText = "Некорректное значение ИНН";
                teInn.Focus();
            }

            if (!isKppValidate)
            {
                e.ErrorText = "Некорректное значение KПП";
                teKpp.Focus();
            }

            e.Valid = false;
        }

        private void PositionBtn_Click(object sender, EventArgs e)
        {
            var form = new EmployeePositionListForm();
            // The list is reloaded after the dialog closes, whatever happened in it.
            form.ShowDialog(this);
            RefreshPosition();
        }

        private void RefreshPosition()
        {
            var lst = EmployeePositionInfoList.GetAll();
            PositionLookUp.Properties.DataSource = lst;

            // If the current position is gone from the reloaded list, it is reset to Guid.Empty,
            // which then fails GuidNotEmptyValidationRule at finish.
            if (lst.All(i => i.Id != _employee.PositionId))
                _employee.PositionId = Guid.Empty;

        }

        /// <summary>
        /// Fails on null, a non-Guid value or Guid.Empty, and always as ErrorType.Default, so
        /// FinishClick treats it as a blocking error.
        /// </summary>
        public class GuidNotEmptyValidationRule : ValidationRule
        {
            public override bool Validate(Control control, object value)
            {
                if (value == null || !(value is Guid) || (Guid) value == Guid.Empty)
                {
                    ErrorText = "Необходимо указать должность";
                    ErrorType = ErrorType.Default;
                    return false;
                }
                return true;
            }
        }

        private void teInn_InvalidValue(object sender, DevExpress.XtraEditors.Controls.InvalidValueExceptionEventArgs e)
        {
            // Replaces the editor's own mask error text with the INN message.
            e.ErrorText = "Некорректное значение ИНН";
        }

        private void teKpp_InvalidValue(object sender, DevExpress.XtraEditors.Controls.InvalidValueExceptionEventArgs e)
        {
            e.ErrorText = "Некорректное значение КПП";
        }

        private void teInn_Leave(object sender, EventArgs e)
        {
            // Keeps focus in the editor until its mask accepts the value.
            if (!teInn.DoValidate())
                teInn.Focus();
        }

        private void teKpp_Leave(object sender, EventArgs e)
        {
            if (!teKpp.DoValidate())
                teKpp.Focus();
        }

        private void simpleButton1_Click(object sender, EventArgs e)
        {
            // The button is shown only on NewPrivatePersonPage, whose control exists by then, so
            // Controls[0] is the person control.
            var privatePersonControl = (PrivatePersonControl)NewPrivatePersonPage.Controls[0];

            _warrant = new WarrantImportControl().Import(Guid.NewGuid(), _subjectEmployerId, null, false);

            // A null result means nothing was imported, and the form is left unchanged.
            if (_warrant == null)
                return;

            // Entry 5 is nagentSubject; only it fills the person, while the whole tuple stays in
            // _warrant for FinishClick.
            if (_warrant.Item2[5] != null)
            {
                WarrantSubjectEdit wars = _warrant.Item2[5];
                privatePersonControl.PrivatePerson.LastName = wars.Surname;
                privatePersonControl.PrivatePerson.FirstName = wars.Name;
                privatePersonControl.PrivatePerson.PatrName = wars.Patronymic;
                privatePersonControl.PrivatePerson.Inn = wars.Inn;
                privatePersonControl.PrivatePerson.Snils = wars.Snils;
                privatePersonControl.PrivatePerson.BirthDate = wars.BirthDate;
                privatePersonControl.PrivatePerson.CitizenshipId = wars.CitizenshipId;

                // Address and certificate are copied with Clone rather than assigned directly.
                privatePersonControl.PrivatePerson.Address = wars.Address.Clone();
                privatePersonControl.PrivatePerson.IdentityCard = wars.Certificate.Clone();

                // Rebinding makes the control show the values written straight into the object.
                privatePersonControl.BindUi();
            }
            else
                OiDialogs.InfoMsgBox(@"В выбранной доверенности нет информации о доверенном лице.", @"Импорт доверенности");
        }
        

    }
}
