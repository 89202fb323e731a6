/*
 * Edits one PrivatePersonEdit together with its Address and IdentityCard through the binding
 * sources the designer wires to the editors. On Load it fills the country, region and
 * identity-type lookups from reference lists, binds the objects, and gives a new record default
 * lookup ids. Gender uses two radio buttons with no data binding, so BindUi and two CheckedChanged
 * handlers copy it by hand. The read-only flag is fixed in the constructor and reaches the editors
 * through privatePersonControlBindingSource. A host can suspend and reset the bindings, end or
 * cancel edits, and call CheckBusinessRules before saving.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using CommonServiceLocator;
using Unity;
using DrasaVex.Client.Desktop.Module.Interface;
using DrasaVex.Domain.NsiCountry.Info;
using DrasaVex.Domain.NsiRegion.Info;
using DrasaVex.Domain.PrivatePerson.Edit;
using DrasaVex.CoreLib;
using System.Text.RegularExpressions;
using Microsoft.Practices.Prism.Events;
using DrasaVex.Client.Interface;
using Csla;
using Csla.Core;
using Csla.Rules;
using DrasaVex.Client.Desktop.Forms.Kladr;
using DrasaVex.Domain.CertificateType.Info;
using DrasaVex.Domain.Address.Edit;
using CountryInfo = DrasaVex.Domain.NsiCountry.Info.CountryInfo;

namespace DrasaVex.Client.Desktop.PrivatePerson
{
    public partial class PrivatePersonControl : XtraUserControl
    {
        /// <summary>
        /// The object being edited. Only the two-argument constructor sets it.
        /// </summary>
        private PrivatePersonEdit _privatePerson;
        private IUnityContainer _container;
        private bool _isReadOnly;
        public PrivatePersonEdit PrivatePerson { get { return _privatePerson; } }
        public BindingSource PrivatePersonBindingSource { get { return privatePersonEditBindingSource; } }
        public BindingSource CertificateEditBindingSource { get { return certificateEditBindingSource; } }
        public BindingSource AddressEditBindingSource { get { return addressEditBindingSource; } }
        public BindingSource PrivatePersonControlBindingSource { get { return privatePersonControlBindingSource; } }
        /// <summary>
        /// Read by the designer's ReadOnly bindings through privatePersonControlBindingSource,
        /// which BindUi points at this control. It never changes after construction and raises no
        /// change notification.
        /// </summary>
        public bool IsReadOnly { get { return _isReadOnly; } }

        /// <summary>
        /// The Kladr button has no ReadOnly binding, so its enabled state comes from the read-only
        /// flag here instead.
        /// </summary>
        public PrivatePersonControl(PrivatePersonEdit edit,bool isReadOnly)
        {
            InitializeComponent();
            _privatePerson = edit;
            _isReadOnly = isReadOnly;
            sbuttonKladr.Enabled = !isReadOnly;
        }

        /// <summary>
        /// Leaves _privatePerson null and _isReadOnly false.
        /// </summary>
        public PrivatePersonControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Compares the current process name with "devenv". Any exception while reading the process
        /// counts as not design mode.
        /// </summary>
        public static bool InDesignMode()
        {
            try
            {
                return System.Diagnostics.Process.GetCurrentProcess().ProcessName == "devenv";
            }
            catch { return false; }
        }

        /// <summary>
        /// The lookups get their data sources before BindUi pushes the ids, so the bound ids can
        /// show as names. The gender handlers are attached only after BindUi, so its initial
        /// Checked assignments do not run them.
        /// </summary>
        private void PrivatePersonControl_Load(object sender, EventArgs e)
        {
            if (!InDesignMode())
            {
                _container = ServiceLocator.Current.GetInstance<IUnityContainer>();
                // The designer leaves the second tab selected, so the first tab is chosen here.
                tabPane1.SelectedPageIndex = 0;

                CountryInfoList countryInfoList = CountryInfoList.GetAllCountries();
                InitCountrySearchLookUpEdit(CitizenshipLookUp, countryInfoList);
                InitCountrySearchLookUpEdit(CountryLookUp, countryInfoList);
                RegionInfoList regionInfoList = RegionInfoList.GetAllRegions();
                

                InitRegionSearchLookUpEdit(RegionLookUp, regionInfoList);
                // Only certificate types from the group passed as 3 fill the identity-type lookup.
                CertificateTypeInfoList certificateTypeInfoList = CertificateTypeInfoList.GetRecordsByGroup(3);
                InitCertificateTypeLookUp(PersonalIdentityTypeLookup, certificateTypeInfoList);
                BindUi();
                IsMailGender.CheckedChanged += IsMailGender_CheckedChanged;
                IsFemailGender.CheckedChanged += IsFemailGender_CheckedChanged;
              
                // For a new record, citizenship, address country, region and certificate type each
                // take the first entry of their list. Each assignment is guarded by Any(), so an
                // empty list leaves that value as it was.
                if (_privatePerson.IsNew)
                {
                    if (countryInfoList.Any())
                        _privatePerson.CitizenshipId = countryInfoList.First().Id;
                    if (countryInfoList.Any())
                        _privatePerson.Address.CountryId = countryInfoList.First().Id;
                    if (regionInfoList.Any())
                        _privatePerson.Address.RegionId = regionInfoList.First().Id;
                    if (certificateTypeInfoList.Any())
                        _privatePerson.IdentityCard.CertificateType = certificateTypeInfoList.First().Id;
                }
            }
        }

        /// <summary>
        /// One country list serves both the citizenship and the address-country lookups. The lookup
        /// stores Id and shows ShortName, which match the designer's grid columns.
        /// </summary>
        private void InitCountrySearchLookUpEdit(SearchLookUpEdit obj, CountryInfoList countryInfoList)
        {
            obj.Properties.DataSource = countryInfoList;
            obj.Properties.DisplayMember = "ShortName";
            obj.Properties.ValueMember = "Id";
        }

        /// <summary>
        /// Binds the child sources first, then the person, then the control itself (for
        /// IsReadOnly). Gender 0 checks the male button and 1 the female one; any other value
        /// leaves both unchecked.
        /// </summary>
        public void BindUi()
        {
            addressEditBindingSource.DataSource = _privatePerson.Address;
            certificateEditBindingSource.DataSource = _privatePerson.IdentityCard;
            privatePersonEditBindingSource.DataSource = _privatePerson;
            privatePersonControlBindingSource.DataSource = this;

            IsMailGender.Checked = _privatePerson.Gender == 0;
            IsFemailGender.Checked = _privatePerson.Gender == 1;
        }

        private void InitRegionSearchLookUpEdit(SearchLookUpEdit obj, RegionInfoList regionInfoList)
        {
            obj.Properties.DataSource = regionInfoList;
            obj.Properties.DisplayMember = "FullName";
            obj.Properties.ValueMember = "Id";
        }

        private void InitCertificateTypeLookUp(SearchLookUpEdit obj, CertificateTypeInfoList list)
        {
            obj.Properties.DataSource = list;
            obj.Properties.DisplayMember = "Name";
            obj.Properties.ValueMember = "Id";
        }

        /// <summary>
        /// Only the change to checked writes Gender. The uncheck is ignored because, in the shared
        /// radio group, checking one button unchecks the other.
        /// </summary>
        private void IsMailGender_CheckedChanged(object sender, EventArgs e)
        {
            if (IsMailGender.Checked)
            {
                _privatePerson.Gender = 0;
            }
        }

        private void IsFemailGender_CheckedChanged(object sender, EventArgs e)
        {
            if (IsFemailGender.Checked)
            {
                _privatePerson.Gender = 1;
            }
        }

        private void groupControl2_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
        {

        }

        private void InnTextEdit_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
        }

        /// <summary>
        /// Turning this off stops ListChanged notifications from all four binding sources until it
        /// is turned back on. ResetBindings can then refresh the controls.
        /// </summary>
        public void BindingSetRaiseEvents(bool flag)
        {
            CertificateEditBindingSource.RaiseListChangedEvents = flag;
            AddressEditBindingSource.RaiseListChangedEvents = flag;
            PrivatePersonBindingSource.RaiseListChangedEvents = flag;
            PrivatePersonControlBindingSource.RaiseListChangedEvents = flag;

        }

        /// <summary>
        /// The flag is BindingSource.ResetBindings' metadataChanged argument: true also tells bound
        /// controls that the property schema changed.
        /// </summary>
        public void ResetBindings(bool flag)
        {
            CertificateEditBindingSource.ResetBindings(flag);
            AddressEditBindingSource.ResetBindings(flag);
            PrivatePersonBindingSource.ResetBindings(flag);
            PrivatePersonControlBindingSource.ResetBindings(flag);
        }

        /// <summary>
        /// Current is read before DataSource is cleared, because clearing it would leave nothing to
        /// end or cancel. Apply calls EndEdit and otherwise CancelEdit. isRoot only decides whether
        /// DataSource is cleared.
        /// </summary>
        protected void UnbindBindingSource(BindingSource source, bool apply, bool isRoot)
        {
            var item = source.Current as System.ComponentModel.IEditableObject;
            if (isRoot)
                source.DataSource = null;
            if (item != null)
            {
                if (apply)
                    item.EndEdit();
                else
                    item.CancelEdit();
            }
        }

        /// <summary>
        /// Each call passes isRoot false, so the data sources stay attached.
        /// privatePersonEditBindingSource is not part of this sequence.
        /// </summary>
        public void UnbindingSources(bool apply)
        {
            UnbindBindingSource(AddressEditBindingSource, apply, false);
            UnbindBindingSource(CertificateEditBindingSource, apply, false);
            UnbindBindingSource(PrivatePersonControlBindingSource, apply, false);
        }


        /// <summary>
        /// Attaches the error provider to the person source so broken rules show beside the bound
        /// editors, then reruns the rules. If the person is invalid, it shows the first
        /// error-severity rule and returns false. Warnings are joined and the user is asked whether
        /// to continue; No returns false. Otherwise it returns true.
        /// </summary>
        public bool CheckBusinessRules()
        {
            dxErrorProvider.DataSource = privatePersonEditBindingSource;
            _privatePerson.CheckBusinessRules();
            if (!_privatePerson.IsValid)
            {
                XtraMessageBox.Show(_privatePerson.GetBrokenRules().First(r => r.Severity == RuleSeverity.Error).Description,
                    "Ошибка", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }

            if (_privatePerson.GetBrokenRules().WarningCount>0)
            {
                string str = string.Empty;
                foreach (var rule in _privatePerson.GetBrokenRules().Where(r => r.Severity == RuleSeverity.Warning))
                {
                    // Warnings are joined with blank lines, e.g. warnings "A" and "B" give
                    // "A\n\nB", then the continue question is appended.
                    if (string.IsNullOrEmpty(str))
                        str += rule.Description;
                    else
                        str += "\n\n" + rule.Description;
                }
                var m = XtraMessageBox.Show(str + "\n\nПродолжить сохранение?", "Предупреждение", MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
                if (m == DialogResult.No)
                    return false;
            }
            return true;
        }


        private void dateEdit1_KeyPress(object sender, KeyPressEventArgs e)
        {
        }


        /// <summary>
        /// Delete clears the date to null while the editor is editable. The KeyDown handlers below
        /// follow the same pattern for the other date and lookup editors.
        /// </summary>
        private void dateEdit1_KeyDown(object sender, KeyEventArgs e)
        {
            if (BirthDateEdit.ReadOnly)
                return;
            if (e.KeyCode == Keys.Delete)
                BirthDateEdit.EditValue = null;
        }

        private void IssueDateEdit_KeyDown(object sender, KeyEventArgs e)
        {
            if (IssueDateEdit.ReadOnly)
                return;
            if (e.KeyCode == Keys.Delete)
                IssueDateEdit.EditValue = null;
        }

        private void CountryLookUp_KeyDown(object sender, KeyEventArgs e)
        {
            if (CountryLookUp.ReadOnly)
                return;
            if (e.KeyCode == Keys.Delete)
                CountryLookUp.EditValue = null;
        }

        private void RegionLookUp_KeyDown(object sender, KeyEventArgs e)
        {
            if (RegionLookUp.ReadOnly)
                return;
            if (e.KeyCode == Keys.Delete)
                RegionLookUp.EditValue = null;
        }

        private void CitizenshipLookUp_KeyDown(object sender, KeyEventArgs e)
        {
            if (CitizenshipLookUp.ReadOnly)
                return;
            if (e.KeyCode == Keys.Delete)
                CitizenshipLookUp.EditValue = null;
        }

        private void PersonalIdentityTypeLookup_KeyDown(object sender, KeyEventArgs e)
        {
            if (PersonalIdentityTypeLookup.ReadOnly)
                return;
            if (e.KeyCode == Keys.Delete)
                PersonalIdentityTypeLookup.EditValue = null;
        }

        private void LastNameTextEdit_EditValueChanging(object sender, ChangingEventArgs e)
        {
        }

        private void InnTextEdit_EditValueChanging(object sender, ChangingEventArgs e)
        {
        }

        /// <summary>
        /// Null or empty input passes. A value that fails the twelve-digit pattern is a Default
        /// error. A value that matches but fails IInnValidator's checksum is only a Warning.
        /// </summary>
        public class PrivatePersonInnValidationRule : DevExpress.XtraEditors.DXErrorProvider.ValidationRule
        {

            public override bool Validate(Control control, object value)
            {
                string inn = (string)value;
                Regex regex = new Regex(@"\d{12}");
                // Resolved through the service locator on every call, before the empty check.
                var validator = ServiceLocator.Current.GetInstance<IUnityContainer>().Resolve<IInnValidator>();
                if (string.IsNullOrEmpty(inn))
                    return true;
                if (!regex.IsMatch(inn))
                {
                    ErrorText = "ИНН должен состоять из 12 цифр";
                    ErrorType = DevExpress.XtraEditors.DXErrorProvider.ErrorType.Default;
                    return false;
                }
                if (!validator.InnCrcValidate(inn).IsValid)
                {
                    ErrorText = "Во введенном ИНН не совпадает контрольное число";
                    ErrorType = DevExpress.XtraEditors.DXErrorProvider.ErrorType.Warning;
                    return false;
                }
                return true;
            }
        }

        /// <summary>
        /// The Kladr dialog edits a clone, so Cancel leaves the bound address untouched. On OK the
        /// fields are copied one by one onto the instance the binding already holds, so the binding
        /// keeps the same object. NonStruct is not among the copied fields and keeps its value.
        /// </summary>
        private void sbuttonKladr_Click(object sender, EventArgs e)
        {
            AddressEdit edit = ((AddressEdit) AddressEditBindingSource.DataSource).Clone();
            KladrForm kladrForm = new KladrForm(edit, false);
            if (kladrForm.ShowDialog() == DialogResult.OK)
            {
                ((AddressEdit)AddressEditBindingSource.DataSource).Apartment = edit.Apartment;
                ((AddressEdit)AddressEditBindingSource.DataSource).Area = edit.Area;
                ((AddressEdit)AddressEditBindingSource.DataSource).Block = edit.Block;
                ((AddressEdit)AddressEditBindingSource.DataSource).Building = edit.Building;
                ((AddressEdit)AddressEditBindingSource.DataSource).City = edit.City;
                ((AddressEdit)AddressEditBindingSource.DataSource).CountryCode = edit.CountryCode;
                ((AddressEdit)AddressEditBindingSource.DataSource).CountryId = edit.CountryId;
                ((AddressEdit)AddressEditBindingSource.DataSource).CountryName = edit.CountryName;
                ((AddressEdit)AddressEditBindingSource.DataSource).RegionId = edit.RegionId;
                ((AddressEdit)AddressEditBindingSource.DataSource).RegionName = edit.RegionName;
                ((AddressEdit)AddressEditBindingSource.DataSource).RegionCode = edit.RegionCode;
                ((AddressEdit)AddressEditBindingSource.DataSource).ZipCode = edit.ZipCode;
                ((AddressEdit)AddressEditBindingSource.DataSource).Locality = edit.Locality;
                ((AddressEdit)AddressEditBindingSource.DataSource).Street = edit.Street;
            }
        }

        /// <summary>
        /// Shared by the name, INN, SNILS, certificate series, number and issuing-organisation
        /// editors. It trims the value, e.g. "  abc " becomes "abc". Setting EditValue can raise
        /// this event again, but trimming an already trimmed string gives the same value.
        /// </summary>
        private void SnilsTextEdit_EditValueChanged(object sender, EventArgs e)
        {
            TextEdit textEdit = sender as TextEdit;
            if (textEdit != null && textEdit.EditValue != null && !string.IsNullOrEmpty(textEdit.EditValue.ToString()))
            {
                textEdit.EditValue = textEdit.EditValue.ToString().Trim();
            }

        }
    }
}
