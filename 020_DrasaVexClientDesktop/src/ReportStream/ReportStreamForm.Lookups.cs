/*
 * Keeps the report stream form's lookups, visible controls and receiver fields in step with the
 * edited entity. On load the form fills its reference lookups, binds the entity and calls
 * RefreshUiControls, which shows the panels for the stream type and loads the receiver office
 * lists through InitFnsLookup and InitOfficeLookup. EntityOnPropertyChanged resolves a new
 * receiver id to a code and name from the list bound to the matching lookup, refreshes the display
 * name when its inputs change, and on a type change clears the receivers and reruns
 * RefreshUiControls with clearAll. FnsLookup_Stream_Type records which type the shared office list
 * was loaded for, so the list is reloaded only when needed.
 */
using System;
using System.Data;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Linq;
using DevExpress.XtraEditors;
using DrasaVex.Client.Main.Common;
using Csla;
using DrasaVex.Core;
using DrasaVex.Domain.Enums;
using DrasaVex.Domain.ReportStream.Edit;
using DrasaVex.Domain.ReportStreamType.Info;
using DrasaVex.Domain.StateAgencyOffice.Criteria;
using DrasaVex.Domain.StateAgencyOffice.Info;
using DrasaVex.Domain.TaxPayer.Edit;
using DrasaVex.Domain.Employee.Info;
using DrasaVex.Domain.Employee.Criteria;
using DrasaVex.Domain.ReportStream.Criteria;
using DrasaVex.Domain.WarrantPerson.Criteria;
using DrasaVex.Domain.WarrantPerson.Info;
using DrasaVex.Domain.ReportStream;

namespace DrasaVex.Client.Desktop.ReportStream
{
    /// <summary>
    /// Форма создания/редактирования комплекта документов.
    /// </summary>
    public partial class ReportStreamForm : XtraForm
    {
        #region Заполнение свойств компонентов для синхронизации

        /// <summary>
        /// Обработка изменений свойств сущности.
        /// </summary>
        /// <param name="sender">Отправитель события.</param>
        /// <param name="e">Аргументы события.</param>
       private void EntityOnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Mono's binding does not push a member changed by the program to its controls: the controls bound to it read it here.
            if (reportStreamEditBindingSource.Current == _entity)
                foreach (Binding b in reportStreamEditBindingSource.CurrencyManager.Bindings) if (b.BindingMemberInfo.BindingField == e.PropertyName) b.ReadValue();
            #region Выбор Кода и Наименования получателя
            // First receiver, Fns and FinMarket: the id is matched against the office list bound
            // to FnsLookup. For other stream types this block leaves code and name as they are.
            if (e.PropertyName == ReportStreamEdit.ReceiverIdProperty.Name)
            {
                if (_entity.ReportStreamTypeValue != null &&
                    (_entity.ReportStreamTypeValue == ReportStreamType.Fns ||
                     _entity.ReportStreamTypeValue == ReportStreamType.FinMarket))
                {
                    // Shared fallback for every miss below: an empty id, no bound list, an empty
                    // list or an id absent from the list all blank both code and name.
                    var nuller = new Action(() =>
                    {
                        _entity.ReceiverCode = _entity.ReceiverName = string.Empty;
                    });

                    // ReceiverId is a Guid, so only Guid.Empty counts as no receiver here; the
                    // second receiver below is nullable and checks null as well.
                    var id = _entity.ReceiverId;
                    if (id != Guid.Empty)
                    {
                        var data = FnsLookup.Properties.DataSource as StateAgencyOfficeInfoList;
                        if (data != null && data.Any())
                        {
                            // Example: if ReceiverId matches an office in the list, that office's
                            // Code and Name are copied onto the entity; a stale id left from an
                            // earlier type finds nothing and blanks both.
                            var item = data.FirstOrDefault(i => i.Id == id);
                            if (item != null)
                            {
                                _entity.ReceiverCode = item.Code;
                                _entity.ReceiverName = item.Name;
                            }
                            else nuller();
                        }
                        else nuller();
                    }
                    else nuller();
                }
            }
            #endregion

            #region Выбор Кода и Наименования получателя 2 (только для ФНС)

            // Second receiver exists only for Fns; its values are resolved against the list bound
            // to FnsLookup2.
            if (e.PropertyName == ReportStreamEdit.ReceiverId2Property.Name)
            {
                if (_entity.ReportStreamTypeValue != null &&
                    _entity.ReportStreamTypeValue == ReportStreamType.Fns)
                {
                    var nuller = new Action(() =>
                    {
                        _entity.ReceiverCode2 = _entity.ReceiverName2 = string.Empty;
                    });

                    var id = _entity.ReceiverId2;
                    // ReceiverId2 is nullable, so both null and Guid.Empty take the blanking path.
                    if (id != null && id != Guid.Empty)
                    {
                        var data = FnsLookup2.Properties.DataSource as StateAgencyOfficeInfoList;
                        if (data != null && data.Any())
                        {
                            var item = data.FirstOrDefault(i => i.Id == id);
                            if (item != null)
                            {
                                _entity.ReceiverCode2 = item.Code;
                                _entity.ReceiverName2 = item.Name;
                            }
                            else nuller();
                        }
                        else nuller();
                    }
                    else nuller();
                }
            }
            #endregion

            #region Выбор Кода и Наименования получателя ПФР

            // Pfr reacts to the same ReceiverId property but looks it up in FnsPfrLookup's list.
            // InitFnsLookup binds one shared list instance to FnsLookup, FnsLookup2 and
            // FnsPfrLookup.
            if (e.PropertyName == ReportStreamEdit.ReceiverIdProperty.Name)
            {
                if (_entity.ReportStreamTypeValue != null &&
                    _entity.ReportStreamTypeValue == ReportStreamType.Pfr)
                {
                    var nuller = new Action(() =>
                    {
                        _entity.ReceiverCode = _entity.ReceiverName = string.Empty;
                    });

                    var id = _entity.ReceiverId;
                    if (id != Guid.Empty)
                    {
                        var data = FnsPfrLookup.Properties.DataSource as StateAgencyOfficeInfoList;
                        if (data != null && data.Any())
                        {
                            var item = data.FirstOrDefault(i => i.Id == id);
                            if (item != null)
                            {
                                _entity.ReceiverCode = item.Code;
                                _entity.ReceiverName = item.Name;
                            }
                            else nuller();
                        }
                        else nuller();
                    }
                    else nuller();
                }
            }
            #endregion

            // The display name depends on the type, both receivers' codes and names, the delivery
            // KPP, AutoName and the short name, so a change to any of them rebuilds it.
            if (e.PropertyName == ReportStreamEdit.ReportStreamTypeProperty.Name ||
                // ReSharper disable once PossibleUnintendedReferenceComparison
                e.PropertyName == ReportStreamEdit.ReceiverCodeProperty.Name ||
                // ReSharper disable once PossibleUnintendedReferenceComparison
                e.PropertyName == ReportStreamEdit.ReceiverNameProperty.Name ||
                // ReSharper disable once PossibleUnintendedReferenceComparison
                e.PropertyName == ReportStreamEdit.ReceiverCode2Property.Name ||
                // ReSharper disable once PossibleUnintendedReferenceComparison
                e.PropertyName == ReportStreamEdit.ReceiverName2Property.Name ||
                // ReSharper disable once PossibleUnintendedReferenceComparison
                e.PropertyName == ReportStreamEdit.DeliveryKppProperty.Name ||
                // ReSharper disable once PossibleUnintendedReferenceComparison
                e.PropertyName == ReportStreamEdit.AutoNameProperty.Name ||
                // ReSharper disable once PossibleUnintendedReferenceComparison
                e.PropertyName == ReportStreamEdit.ReportStreamShortNameProperty.Name)
                    _entity.RefreshDisplayName();
            
            // ReSharper disable once PossibleUnintendedReferenceComparison
            if (e.PropertyName == ReportStreamEdit.ReportStreamTypeProperty.Name)
            {
                // A type change to null keeps the receivers; any real type resets the first id to
                // Guid.Empty and the nullable second id to null, with both codes and names
                // blanked.
                if (_entity.ReportStreamTypeValue != null)
                {
                    // чистим получателя(-ей), если изменяется тип комплекта документов
                    _entity.ReceiverId = Guid.Empty;
                    _entity.ReceiverCode = string.Empty;
                    _entity.ReceiverName = string.Empty;
                    _entity.ReceiverId2 = null;
                    _entity.ReceiverCode2 = string.Empty;
                    _entity.ReceiverName2 = string.Empty;
                }
                // clearAll lets RefreshUiControls reset the receivers again after it has reloaded
                // the lists for the new type.
                RefreshUiControls(true);
                // Every non-null type other than FinMarket blanks these editors through the
                // controls rather than the entity; a null type leaves them untouched.
                if (_entity.ReportStreamTypeValue != null &&
                    _entity.ReportStreamTypeValue != ReportStreamType.FinMarket)
                {
                    AbonentCodeEdit.EditValue = null;
                    DeclarantTypeLookUp.EditValue = null;
                    SwiftCodeEdit.EditValue = null;
                    NationalBicEdit.EditValue = null;
                    ForeignTaxCodeEdit.EditValue = null;
                }
            }
        }
        #endregion

        #region Заполнение компонентов

        /// <summary>
        /// Загрузка формы.
        /// </summary>
        /// <param name="sender">Отправитель события.</param>
        /// <param name="e">Аргументы события.</param>
        private void ReportStreamForm_Load(object sender, EventArgs e)
        {
            // The title depends only on IsNew, so it is set once per load.
            Text = _entity.IsNew ? "Добавление комплекта отчетности" : "Сведения о комплекте отчетности";

            // For an entrepreneur the TFOMS number is the one as employer (the other is his own), so the label says
            // so.
            if (_entity.TaxPayerTypeValue == TaxPayerTypeEnum.Individual)
            {
                TfomsLabel.Text = "Рег. номер в ТФОМС (работодатель)";
            }

            // The stream types are fetched here on the UI thread before the lookup is built.
            ReportStreamTypeInfoList reportTypes = DataPortal.Fetch<ReportStreamTypeInfoList>();
            InitReportTypeLookup(reportTypes);
            
            // These lookups must hold their data sources before BindUi attaches the entity, and
            // RefreshUiControls runs last to set the panels and receiver lists for the entity's
            // current type.
            InitSignersLookups();
            InitDeclarantTypeLookup();

            // The envoy checkbox and lookup are made visible on every load.
            IsEnvoySignCheckBox.Visible = true;
            EnvoyLookup.Visible = true;

            BindUi();
            RefreshUiControls();
        }

        private void InitDeclarantTypeLookup()
        {
            // The editor's value is the declarant type's Id and its text is the Name.
            DeclarantTypeLookUp.Properties.DataSource = B2References.OfrDeclarantTypes;
            DeclarantTypeLookUp.Properties.ValueMember = "Id";
            DeclarantTypeLookUp.Properties.DisplayMember = "Name";
        }

        private void InitSignersLookups()
        {
            // The wait form is opened only if none is showing, and closed again once both fetches
            // return.
            if (!splashScreenManager.IsSplashFormVisible)
            {
                splashScreenManager.ShowWaitForm();
            }
            // Both lists are fetched for the entity's TaxPayerSubjectId, so signers and envoys
            // belong to that tax payer.
            var signersList = DataPortal.Fetch<EmployeeInfoList>(new DocSignCriteria(_entity.TaxPayerSubjectId, 1));
            // The envoy list is also kept in _envoyList, not only bound to EnvoyLookup.
            _envoyList = DataPortal.Fetch<WarrantPersonInfoList>(new WarrantPersonCriteria(_entity.TaxPayerSubjectId, 1));
            if (splashScreenManager.IsSplashFormVisible)
            {
                splashScreenManager.CloseWaitForm();
            }
            // One signer list instance serves the head, executor and chief accountant lookups;
            // each stores the employee Id and shows FullName.
            HeadSignLookup.Properties.DataSource = signersList;
            HeadSignLookup.Properties.DisplayMember = "FullName";
            HeadSignLookup.Properties.ValueMember = "Id";

            ExecutorLookup.Properties.DataSource = signersList;
            ExecutorLookup.Properties.DisplayMember = "FullName";
            ExecutorLookup.Properties.ValueMember = "Id";

            AccGeneralLookup.Properties.DataSource = signersList;
            AccGeneralLookup.Properties.DisplayMember = "FullName";
            AccGeneralLookup.Properties.ValueMember = "Id";

            EnvoyLookup.Properties.DataSource = _envoyList;
            EnvoyLookup.Properties.DisplayMember = "Name";
            EnvoyLookup.Properties.ValueMember = "Id";
        }

        private void BindUi()
        {
            // BeginEdit opens a CSLA edit level on the entity before the controls are bound, so
            // later edits made through the form can be cancelled back to this point.
            _entity.BeginEdit();
            // Three sources are bound: the entity's Licenses collection, the entity itself, and
            // the form for controls bound to its own properties.
            reportStreamOfrLicTypeBindingSource.DataSource = _entity.Licenses;
            reportStreamEditBindingSource.DataSource = _entity;
            reportStreamFormBindingSource.DataSource = this;
        }

        /// <summary>
        /// Тип комплекта для которого заполнены справочники получателей
        /// </summary>
        private ReportStreamType FnsLookup_Stream_Type { get; set; }

        /// <summary>
        /// Wrapper used by RefreshUiControls for a new entity; its body is a plain call to
        /// InitFnsLookup.
        /// </summary>
        private async void InitFnsLookupAsync(ReportStreamType reportStreamType)
        {
            InitFnsLookup(reportStreamType);
        }

        /// <summary>
        /// Wrapper used by RefreshUiControls for every office-based type; it runs InitOfficeLookup.
        /// </summary>
        private async void InitOfficeLookupAsync(ReportStreamType reportStreamType)
        {
            try
            {
                InitOfficeLookup(reportStreamType);
            }
            finally
            {
            }
        }

        private void InitFnsLookup(ReportStreamType reportStreamType)
        {
            if (!splashScreenManager.IsSplashFormVisible)
            {
                splashScreenManager.ShowWaitForm();
            }
            
            // Fns and Pfr fetch with an empty begin code, every other type with "9965"; the string
            // is passed as given to StateAgencyTypeCriteria.
            var beginTypeCode = reportStreamType == ReportStreamType.Fns ||
                                reportStreamType == ReportStreamType.Pfr
                ? ""
                : "9965";

            // The agency type is always Fns here, whatever the stream type; only the begin code
            // varies.
            StateAgencyOfficeInfoList lookupData =
                DataPortal.Fetch<StateAgencyOfficeInfoList>(new StateAgencyTypeCriteria(StateAgencyType.Fns,
                    beginTypeCode));
            FnsLookup.Properties.DataSource = lookupData;
            // Recorded right after the list is bound, so the next RefreshUiControls sees which
            // type this list serves.
            FnsLookup_Stream_Type = reportStreamType;
            FnsLookup.Properties.DisplayMember = "Name";
            FnsLookup.Properties.ValueMember = "Id";

            // FnsLookup2 and FnsPfrLookup get the same list instance as FnsLookup, each keyed by
            // office Id with Name shown.
            FnsLookup2.Properties.DataSource = lookupData;
            FnsLookup2.Properties.DisplayMember = "Name";
            FnsLookup2.Properties.ValueMember = "Id";

            FnsPfrLookup.Properties.DataSource = lookupData;
            FnsPfrLookup.Properties.DisplayMember = "Name";
            FnsPfrLookup.Properties.ValueMember = "Id";

            // FinMarket takes the first office of its filtered list as the receiver, then locks
            // the lookup and hides the second receiver; an empty list leaves ReceiverId unchanged
            // but still locks.
            if (FnsLookup_Stream_Type == ReportStreamType.FinMarket)
            {
                if (lookupData.Any())
                {
                    _entity.ReceiverId = lookupData.First().Id;
                }

                FnsLookup.ReadOnly = true;
                Fns2Vis(false);
            }
            else
            {
                // Fns and Pfr unlock both first-receiver lookups and show the second receiver.
                FnsLookup.ReadOnly = false;
                Fns2Vis(true);
                FnsPfrLookup.ReadOnly = false;
            }

            if (splashScreenManager.IsSplashFormVisible)
            {
                splashScreenManager.CloseWaitForm();
            }
        }

        /// <summary>
        /// Offices of the stream's agency: Pfr fills the PFR popup (second receiver), the others the office popup.
        /// </summary>
        private void InitOfficeLookup(ReportStreamType reportStreamType)
        {
            // The agency type comes from RSTtoSAT applied to the stream type, with no begin code.
            StateAgencyOfficeInfoList lookupData =
                DataPortal.Fetch<StateAgencyOfficeInfoList>(new StateAgencyTypeCriteria(reportStreamType.RSTtoSAT()));
            if (reportStreamType == ReportStreamType.Pfr)
                gcPFR.DataSource = lookupData;
            else
                FssOfficeGrid.DataSource = lookupData;
        }

        private void InitReportTypeLookup(ReportStreamTypeInfoList reportTypes)
        {
            // FsRar, RosFinMon and Fss are dropped from the list; the next line adds the Fss entry
            // back, so Fss shows last and FsRar and RosFinMon are not offered.
            var reportTypesVisible =
                reportTypes.Where(rt =>
                        (rt.TypeEnum != ReportStreamType.FsRar 
                        &&
                        rt.TypeEnum != ReportStreamType.RosFinMon
                        && rt.TypeEnum != ReportStreamType.Fss
                        )
                        ).ToList()
                    ;

            reportTypesVisible.Add(reportTypes.FirstOrDefault(rt => rt.TypeEnum == ReportStreamType.Fss));
            ReportStreamTypeLookup.Properties.DataSource = reportTypesVisible;
            ReportStreamTypeLookup.Properties.DisplayMember = "Name";
            // The value member is TypeEnum, so the lookup's value is the ReportStreamType enum
            // itself.
            ReportStreamTypeLookup.Properties.ValueMember = "TypeEnum";
        }

        private void RefreshUiControls(bool clearAll = false)
        {
            // Runs before the null check, so the month and year controls refresh even when no type
            // is chosen; everything below needs a type.
            RefreshLastMonthYearUi();
            ReportStreamType curComplectType;
            if (_entity.ReportStreamTypeValue == null) return;
            curComplectType = (ReportStreamType) _entity.ReportStreamTypeValue;

            switch (curComplectType)
            {
                case ReportStreamType.Fns:
                {
                        // Fns reloads only when nothing is bound yet or the list was loaded for
                        // another type, so repeated refreshes reuse the list.
                        if (FnsLookup.Properties.DataSource == null ||
                            !ReportStreamType.Fns.Equals(FnsLookup_Stream_Type))
                        {
                            // Both branches end in InitFnsLookup; a new entity reaches it through
                            // the async wrapper.
                            if (!_entity.IsNew)
                                InitFnsLookup(curComplectType);
                            else
                                InitFnsLookupAsync(curComplectType);
                        }
                    // Set after any reload, so the Fns lookup is editable whichever path ran.
                    FnsLookup.ReadOnly = false;
                    break;
                }
                case ReportStreamType.FinMarket:
                {
                    if (FnsLookup.Properties.DataSource == null ||
                        !ReportStreamType.FinMarket.Equals(FnsLookup_Stream_Type))
                    {
                        if (!_entity.IsNew)
                            InitFnsLookup(curComplectType);
                        else
                            InitFnsLookupAsync(curComplectType);
                    }
                    else
                    {
                        // FinMarket with its list already loaded skips the fetch: the lookup is
                        // set to the first office and locked, as InitFnsLookup does when it loads.
                        if (((StateAgencyOfficeInfoList) FnsLookup.Properties.DataSource).Any())
                            FnsLookup.EditValue = ((StateAgencyOfficeInfoList) FnsLookup.Properties.DataSource).First().Id;
                        FnsLookup.ReadOnly = true;
                    }

                    break;
                }
                case ReportStreamType.Pfr:
                {
                        // Pfr reloads when nothing is bound or the "9965"-filtered Ofr list is
                        // bound, so it reuses only a list loaded for Fns or Pfr.
                        if (FnsLookup.Properties.DataSource == null ||
                            ReportStreamType.FinMarket.Equals(FnsLookup_Stream_Type))
                        {
                            if (!_entity.IsNew)
                                InitFnsLookup(curComplectType);
                            else
                                InitFnsLookupAsync(curComplectType);
                        }
                        // Pfr also loads its office grid, so it uses both the shared office list
                        // and the PFR grid.
                        InitOfficeLookupAsync(curComplectType);
                        break;
                }
                case ReportStreamType.Fss:
                {
                    // Fss, RosStat, FsRar and RosFinMon share the office panel and grid; only the
                    // label text differs.
                    OfficeLabel.Text = "Отделение ФСС";
                    InitOfficeLookupAsync(curComplectType);
                    break;
                }
                case ReportStreamType.RosStat:
                {
                    OfficeLabel.Text = "Отделение Росстата (заполняется, если необходимо)";
                    InitOfficeLookupAsync(curComplectType);
                    break;
                }
                case ReportStreamType.FsRar:
                {
                    OfficeLabel.Text = "Отделение Росалкогольрегулирования";
                    InitOfficeLookupAsync(curComplectType);
                    break;
                }
                case ReportStreamType.RosFinMon:
                {
                    OfficeLabel.Text = "Федеральная служба по финансовому мониторингу";
                    InitOfficeLookupAsync(curComplectType);
                    break;
                }
            }


            // The FSS sub code and TFOMS employer number are shown only for Fss.
            FssSubCodeLabel.Visible = FssSubCodeTextEdit.Visible = TfomsLabel.Visible = TfomsTextEdit.Visible =
                      curComplectType == ReportStreamType.Fss;

            // Delivery KPP is hidden only for an entrepreneur, who has no KPP.
            DeliveryKppLabel.Visible = DeliveryKppTextEdit.Visible = !EditObject.TaxPayerTypeValue.Equals(TaxPayerTypeEnum.Individual);

            // The entrepreneur's own TFOMS number appears only when the tax payer is Individual
            // and the type is Fss.
            TfomsSelfLabel.Visible = TfomsSelfEdit.Visible = _entity.TaxPayerTypeValue == TaxPayerTypeEnum.Individual 
                                                            && curComplectType == ReportStreamType.Fss;

            // Exactly one receiver area shows per type: the Fns panel for Fns and FinMarket, the
            // PFR control for Pfr, the agency panel for the four office-based types.
            FnsPanel.Visible = curComplectType == ReportStreamType.Fns || curComplectType == ReportStreamType.FinMarket;
            PfrControl.Visible = curComplectType == ReportStreamType.Pfr;
            StateAgencyPanel.Visible = curComplectType == ReportStreamType.Fss ||
                                       curComplectType == ReportStreamType.RosStat ||
                                       curComplectType == ReportStreamType.FsRar ||
                                       curComplectType == ReportStreamType.RosFinMon;

            // The OFR and IRS tabs both follow FinMarket.
            OfrTabPage.PageVisible = curComplectType == ReportStreamType.FinMarket;
            IrsTabPage.PageVisible = curComplectType == ReportStreamType.FinMarket;

            // With clearAll both receivers are reset unless ReceiverCode is "9965", the same
            // string InitFnsLookup passes as the FinMarket begin code.
            if (clearAll && _entity.ReceiverCode != "9965")
            {
                _entity.ReceiverId2 = null;
                _entity.ReceiverId = Guid.Empty;
                _entity.ReceiverCode = string.Empty;
                _entity.ReceiverCode2 = string.Empty;
                _entity.ReceiverName = string.Empty;
                _entity.ReceiverName2 = string.Empty;
            }
            else if (curComplectType == ReportStreamType.Fss)
            {
                // Without clearAll, an Fss stream with a second receiver set copies its id, code
                // and name into the first receiver.
                var receiver2 = _entity.ReceiverId2;
                if (receiver2 != null)
                {
                    _entity.ReceiverId = _entity.ReceiverId2.Value;
                    _entity.ReceiverCode = _entity.ReceiverCode2;
                    _entity.ReceiverName = _entity.ReceiverName2;
                }
            }

            var showRosFinMon = curComplectType == ReportStreamType.RosFinMon;
            if (showRosFinMon)
            {//расположить код РосФинМон на месте кода суб фсс
                // The target spot is free because the FSS sub code controls are hidden for every
                // type but Fss; the label sits 5 pixels above the sub code label's row.
                lblRosFinMon.Location =new Point( lblRosFinMon.Location.X, FssSubCodeLabel.Location.Y -5);
                edtRosFinMon.Location = new Point(edtRosFinMon.Location.X, FssSubCodeTextEdit.Location.Y);
            }
            lblRosFinMon.Visible = edtRosFinMon.Visible = showRosFinMon;
            
            // Edit permissions are applied last, after all visibility changes; it is skipped when
            // the type is null.
            ApplyEditPermissions();
        }
        #endregion
    }
}
