/*
 * Binds a taxpayer edit form to the taxpayer business object held in _taxPayer and runs its edit,
 * save and cancel cycle. On Load the reference lists are fetched, the lookups are filled and
 * BindUi runs: it hides or shows tab pages by the taxpayer's type, points each BindingSource at
 * the matching part of the object, and opens an undo level with BeginEdit. The apply button
 * validates the person data, then calls RebindUi(true, …), which detaches every BindingSource,
 * applies the edit and saves, keeping the object returned by Save. The cancel button calls
 * RebindUi(false, …), which rolls the edit back instead. Each BeginEdit in BindUi is closed by
 * ApplyEdit or CancelEdit in RebindUi, and _taxPayerSaveFailed carries the save outcome from
 * RebindUi back to the apply handler.
 */
#region The code

using System;
using System.Linq;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DrasaVex.Client.Desktop.Module.Interface;
using DrasaVex.Domain;
using DrasaVex.Domain.BankTaxPayer.Edit;
using DrasaVex.Domain.BudgetTaxPayer.Edit;
using DrasaVex.Domain.CertificateType.Info;
using DrasaVex.Domain.Enums;
using DrasaVex.Domain.Interfaces;
using DrasaVex.Domain.InsuranceTaxPayer.Edit;
using DrasaVex.Domain.LegalPerson.Edit;
using DrasaVex.Domain.NsiCountry.Info;
using DrasaVex.Domain.NsiOkopf.Info;
using DrasaVex.Domain.NsiOkved.Info;
using DrasaVex.Domain.NsiRegion.Info;
using Csla;
using Csla.Core;
using Csla.Rules;
using LogManager = NLog.LogManager;
using DrasaVex.Domain.ForeignOrgRepTaxPayer.Edit;
using DrasaVex.Domain.PrivatePerson.Edit;
using DrasaVex.Domain.SelfEmployedTaxPayer.Edit;
using DrasaVex.Domain.TaxPayer.Command;
using DrasaVex.Domain.TaxPayerType.Info;

namespace DrasaVex.Client.Desktop.TaxPayer
{
    public partial class TaxPayerEditForm : XtraForm
    {
        /// <summary>
        /// Set to true by RebindUi when Save throws. btnApply_Click clears it before saving and
        /// reads it afterwards to decide whether the form may close with OK.
        /// </summary>
        private bool _taxPayerSaveFailed;
        
        /// <summary>
        /// Loads every OKOPF record into the popup grid and focuses the first row (handle 0) so the
        /// grid opens with a current row.
        /// </summary>
        private void InitOkopfPopupContainer()
        {
            OkopfInfoList allOkopf = OkopfInfoList.GetAllOkopf();
            OkopfGrid.DataSource = allOkopf;
            OkopfGridView.FocusedRowHandle = 0;
        }

        /// <summary>
        /// Fills the activity (OKVED) popup grid with the full list. Here it is bound directly,
        /// with no display or value members set.
        /// </summary>
        private void InitActivityLookUpEdit()
        {
            OkvedInfoList allActivity = OkvedInfoList.GetAllOkved();
            ActivityGrid.DataSource = allActivity;
        }

        /// <summary>
        /// Sets up a country search lookup. The strings "ShortName" and "Id" must match property
        /// names on the list items. EditValue then holds the country Id, and the control shows its
        /// short name.
        /// </summary>
        private void InitCountrySearchLookUpEdit(SearchLookUpEdit obj, CountryInfoList countryInfoList)
        {
            obj.Properties.DataSource = countryInfoList;
            obj.Properties.DisplayMember = "ShortName";
            obj.Properties.ValueMember = "Id";
        }

        /// <summary>
        /// Same as the country lookup, but regions are shown by "FullName" and keyed by "Id".
        /// </summary>
        private void InitRegionSearchLookUpEdit(SearchLookUpEdit obj, RegionInfoList regionInfoList)
        {
            obj.Properties.DataSource = regionInfoList;
            obj.Properties.DisplayMember = "FullName";
            obj.Properties.ValueMember = "Id";
        }

        /// <summary>
        /// Configures the whole form for the current _taxPayer. Load calls it, and RebindUi calls
        /// it again after a failed save.
        /// </summary>
        private void BindUi()
        {
            //Скрываем страницы дополнительных свойств. Используется свойство PageVisible
            BankPropertiesPage.PageVisible = false;
            // All four optional pages start hidden, so that only the page matching the taxpayer's
            // concrete type is turned back on further down.
            InsurancePropertiesPage.PageVisible = false;
            BudgetOrgPage.PageVisible = false;
            ForeignOrgRepPage.PageVisible = false;

            ((BusinessBase)_taxPayer).BeginEdit();

            //специальный случай: индивидуальный предприниматель
            if(_taxPayer.TaxPayerType == TaxPayerTypeEnum.Individual)
            {
                // An individual gets a fixed window title. Every other type takes its display name
                // from the taxpayer type list instead.
                Text = @"Сведения об индивидуальном предпринимателе";
            }
            else
            {
                //тип НП, берем имя, соответствующее его id
                TaxPayerTypeInfoList isBranchOffice =
                    TaxPayerTypeInfoList.GetReadOnlyList(_taxPayer.IsBranchOffice);

                // First() throws InvalidOperationException when no entry in the list has the
                // taxpayer's type id.
                this.TaxPayerTypeName = (from t in
                    isBranchOffice where t.Id == (int)_taxPayer.TaxPayerType select t).First().Name;
            }

            //в зависимости от типа налогоплатщика, настройка видимости и установка
            //источника данных для полей формы

            //если юридическое лицо, то форма для юр.лица
            var leger = _taxPayer as ILegalPersonTaxPayer;
            // Legal-person taxpayers get the legal-person pages. Anything else falls through to
            // the private-person branch.
            if (leger != null)
            {
                // Selects the first tab, then attaches the shared popup containers (activity,
                // OKFS, OKOPF) to the legal-person editors.
                TabPane1.SelectedPageIndex = 0;
                //определяем форму выбора ОКВЭД
                ActivityNameEdit.Properties.PopupControl = ActivityNamePopupContainer;
                //добавляем форму выбора ОКФС
                sluOkfs.Properties.PopupControl = OkfsPopupContainer;
                //добавляем форму выбора ОКОПФ
                sluOkopf.Properties.PopupControl = OkopfPopupContainer;

                //настройка поля "Страна"
                InitCountrySearchLookUpEdit(lueCountry, _countries);
                //настройка поля "Страна", почтовый адрес
                InitCountrySearchLookUpEdit(lueCountryPost, _countries);
                //настройка поля "Страна", лицевая панель, вкладка ИФНС
                InitCountrySearchLookUpEdit(RegCountryLookup, _countries);
                //настройка поля "Страна", лицевая панель, вкладка сведения о местонахождении.
                InitCountrySearchLookUpEdit(LocCountryLookup, _countries);
                //настройка поля "Регион"
                InitRegionSearchLookUpEdit(lueRegion, _regions);
                //Настройка поля "Регион", почтовый адрес
                InitRegionSearchLookUpEdit(lueRegionPost, _regions);

                //скрываем вкладки ФЛ
                PrivatePersonCommonPage.PageVisible = false;
                // Hides the private-person and self-employed pages so that only the legal-person
                // tabs remain visible.
                PrivatePersonLocationPage.PageVisible = false;
                SelfEmployedPage.PageVisible = false;

                //выбираем НП
                LegalPersonEdit legalPerson = leger.GetLegalPerson();
                //привязываем представление для общей части формы
                legalPersonEditBindingSource.DataSource = legalPerson;
                //привязываем представление для актуального адреса
                regAddressEditBindingSource.DataSource = legalPerson.RegAddress;
                //привязываем представление для почтового адреса
                if (legalPerson.PostAddress != null)
                {
                    // The postal address binding source is attached only when a postal address
                    // object exists.
                    postAddressEditBindingSource.DataSource = legalPerson.PostAddress;
                }
                else
                {
                    // With no postal address the postal lookups are cleared, so they don't show
                    // values left from an earlier binding.
                    lueCountryPost.EditValue = null;
                    lueRegionPost.EditValue = null;
                }
                //привязываем представление для свидетельства постановки на учет
                certificateEditBindingSource.DataSource = legalPerson.InnRegCertificate;

                //ограничиваем список типов налогоплательщиков типами юр.лиц
                slue.Properties.DataSource = TaxPayerTypeInfoList.GetReadOnlyList(_taxPayer.IsBranchOffice)
                    .Where(w => w.Id < (byte)TaxPayerTypeEnum.Individual).ToList();

                // Assigned before Load subscribes slue_EditValueChanged, so this initial value
                // does not trigger that handler.
                slue.EditValue = _taxPayer.TaxPayerType;


                //блокируем блок почтового адреса, если он совпадает с адресом регистрации
                lcgPostAddress.Enabled = !legalPerson.IsSameAddress;

                //если перед нами банк, устанавливаем дополнительные признаки для банка,
                //отображаем страницу

                var bankTaxPayerEdit = _taxPayer as BankTaxPayerEdit;
                // The type checks that follow are separate ifs, not else-ifs. Each cast that
                // succeeds shows its own page and binds its own source.
                if (bankTaxPayerEdit != null)
                {
                    BankPropertiesPage.PageVisible = true;
                    bankTaxPayerEditBindingSource.DataSource = bankTaxPayerEdit;
                }

                //если перед нами страховой
                var insuranceTaxPayerEdit = _taxPayer as InsuranceTaxPayerEdit;
                
                // Insurance taxpayers: shows the insurance page and binds it to the same _taxPayer
                // object.
                if (insuranceTaxPayerEdit != null)
                {
                    InsurancePropertiesPage.PageVisible = true;
                    insuranceTaxPayerEditBindingSource.DataSource = insuranceTaxPayerEdit;
                }

                //и так далее для всех типов НП
                var budgetTaxPayerEdit = _taxPayer as BudgetTaxPayerEdit;
                // Budget organisations: shows the budget page and binds it to _taxPayer.
                if (budgetTaxPayerEdit != null)
                {
                    BudgetOrgPage.PageVisible = true;
                    budgetTaxPayerEditBindingSource.DataSource = budgetTaxPayerEdit;
                }

                //и так далее для всех типов НП
                var foreignOrgRepTaxPayerEdit = _taxPayer as ForeignOrgRepTaxPayerEdit;
                // Foreign organisation representatives: shows their page and binds it to
                // _taxPayer.
                if (foreignOrgRepTaxPayerEdit != null)
                {
                    ForeignOrgRepPage.PageVisible = true;
                    foreignOrgRepTaxPayerEditBindingSource.DataSource = foreignOrgRepTaxPayerEdit;
                }
            }
            else
            {
                // If _taxPayer implements neither interface, no person pages are configured here.
                // Only the form-level binding and the checkbox subscription below still happen.
                var priv = _taxPayer as IPrivatePersonTaxPayer;

                //если перед нами самозанятый (тип ФЛ), настройка элементов его формы
                if (priv != null)
                {
                    //обставляем все списки для местонахождения, месторождения
                    //и гражданства для данной формы
                    TabPane1.SelectedPageIndex = 8; 

                    // The self-employed page reuses the same popup containers as the legal-person
                    // editors.
                    SEActivityNamePopup.Properties.PopupControl = ActivityNamePopupContainer;
                    SEOkfsNamePopup.Properties.PopupControl = OkfsPopupContainer;
                    SEOkopfNamePopup.Properties.PopupControl = OkopfPopupContainer;

                    // Location country, citizenship and region lookups all share the lists loaded
                    // in Load.
                    InitCountrySearchLookUpEdit(CountryLookUp, _countries);
                    InitCountrySearchLookUpEdit(CitizenshipLookUp, _countries);
                    InitRegionSearchLookUpEdit(RegionLookUp, _regions);

                    // The identity-document lookup lists only certificate types in the
                    // IdentityDocument group.
                    var certType = CertificateTypeInfoList.GetRecordsByGroup((byte)CertificateGroup.IdentityDocument);
                    InitCertificateTypeLookUp(PersonalIdentityTypeLookup, certType);


                    //скрываем вкладки юр.лица
                    LegalPersonCommonPage.PageVisible = false;
                    // Hides the legal-person pages, mirroring how the other branch hides the
                    // private-person ones.
                    LegalPersonRegPage.PageVisible = false;
                    LegalPersonLocationPage.PageVisible = false;
                    LegalPersonCodesPage.PageVisible = false;

                    // This is a direct cast. A private-person taxpayer that is not a
                    // SelfEmployedTaxPayerEdit throws InvalidCastException here.
                    selfEmployedTaxPayerEditBindingSource.DataSource = (SelfEmployedTaxPayerEdit)priv;
                    var pers = priv.GetPrivatePerson();
                    // Gender 0 checks IsMailGender and 1 checks IsFemailGender; any other value
                    // leaves both unchecked. The gender handlers are subscribed only after BindUi,
                    // so these assignments don't write back.
                    IsMailGender.Checked = pers.Gender == 0;
                    IsFemailGender.Checked = pers.Gender == 1;
                    privatePersonEditBindingSource.DataSource = pers;
                    // The address and identity card sources are bound only when those objects
                    // exist. Otherwise they keep whatever they held before.
                    if (pers.Address != null)
                    {
                        addressEditBindingSource.DataSource = pers.Address;
                    }
                    if (pers.IdentityCard != null)
                    {
                        certificateEditBindingSource1.DataSource = pers.IdentityCard;
                    }
                }
            }

            // Binds the form itself, so form-level properties such as TaxPayerTypeName reach their
            // controls.
            taxPayerEditFormBindingSource.DataSource = this;

            // Subscribed last, so that setting up the bindings above cannot fire the address-copy
            // handler.
            cedSameAsRegAddress.CheckedChanged += cedSameAsRegAddress_CheckedChanged;
        }



        /// <summary>
        /// Sets up a certificate-type lookup that shows "Name" and stores "Id".
        /// </summary>
        private void InitCertificateTypeLookUp(SearchLookUpEdit obj, CertificateTypeInfoList list)
        {
            obj.Properties.DataSource = list;
            obj.Properties.DisplayMember = "Name";
            obj.Properties.ValueMember = "Id";
        }

        private void ApplyAuthorizationRules()
        {
            bool save = true;

            btnSave.Enabled = save;
        }

        //спецметод, обеспечивающий контроль установки флага "идентичность адреса" в контроле формы
        private void cedSameAsRegAddress_CheckedChanged(object sender, EventArgs e)
        {
            LegalPersonEdit legalPersonEdit = AsLegalPersonEdit();
            if (cedSameAsRegAddress.IsModified)
            {
                // Acts only when the editor reports IsModified, so that programmatic changes of
                // the check state are ignored. The group is enabled exactly when the box is
                // unchecked.
                lcgPostAddress.Enabled = !cedSameAsRegAddress.Checked;
                if (cedSameAsRegAddress.Checked)
                {
                    //очищаем контролы почтового адреса
                    lueCountryPost.EditValue = null;
                    // Ticking the box blanks every postal-address control, country and region
                    // included.
                    tedZipCodePost.Text = string.Empty;
                    lueRegionPost.EditValue = null;
                    tedAreaPost.Text = string.Empty;
                    tedCityPost.Text = string.Empty;
                    tedLocalityPost.Text = string.Empty;
                    tedStreetPost.Text = string.Empty;
                    tedBuildingPost.Text = string.Empty;
                    tedBlockPost.Text = string.Empty;
                    tedApartmentPost.Text = string.Empty;
                    medDescriptionPost.Text = string.Empty;
                }


                // Only legal persons own a postal address, so other taxpayer kinds skip the model
                // update.
                if (legalPersonEdit != null)
                {
                    if(cedSameAsRegAddress.Checked)
                    {
                        //если галочка поставлена и адрес задан,
                        //отвязываем источник и очищаем почтовый адрес,
                        //иначе создаем новый адрес
                        if (legalPersonEdit.PostAddress != null)
                        {
                            // List-change events are turned off before detaching, so that clearing
                            // the address does not push empty values through the binding source.
                            postAddressEditBindingSource.RaiseListChangedEvents = false;
                            postAddressEditBindingSource.DataSource = null;
                            legalPersonEdit.ClearPostAddress();
                        }
                    }
                    else
                    {
                        // Unticking turns events back on and always creates a new postal address,
                        // which is then bound. Previously entered postal data is not restored.
                        postAddressEditBindingSource.RaiseListChangedEvents = true;
                        legalPersonEdit.SetNewPostAddress();
                        postAddressEditBindingSource.DataSource = legalPersonEdit.PostAddress;
                    }
                }
            }
        }

        /// <summary>
        /// Returns the legal-person part of _taxPayer, or null when the taxpayer does not implement
        /// ILegalPersonTaxPayer.
        /// </summary>
        private LegalPersonEdit AsLegalPersonEdit()
        {
            var leg = _taxPayer as ILegalPersonTaxPayer;
            return leg != null ? leg.GetLegalPerson() : null;
        }

        /// <summary>
        /// Shared KeyDown handler: pressing Delete in a SearchLookUpEdit sets its value to null.
        /// Other senders and other keys are ignored.
        /// </summary>
        private void SearchLookupDeleteKeyDownHandler(object sender, KeyEventArgs e)
        {
            //очищаем значение поля поиска по клавише Delete

            var searchLookUp = sender as SearchLookUpEdit;
            if (searchLookUp != null && e.KeyCode == Keys.Delete)
            {
                searchLookUp.EditValue = null;
            }
        }

        /// <summary>
        /// Ends or cancels the edit on the source's current item. When isRoot is true, the source
        /// is also detached from its data first.
        /// </summary>
        protected void UnbindBindingSource(BindingSource source, bool apply, bool isRoot)
        {
            // Current is read before DataSource can be set to null. After detaching, Current would
            // no longer give the edited object.
            var e = source.Current as IEditableObject;

            if (isRoot)
            {
                source.DataSource = null;
            }

            // Items that don't implement IEditableObject are left alone. apply chooses EndEdit
            // (keep the values) or CancelEdit (discard them).
            if (e != null)
            {
                if (apply)
                {
                    
                    e.EndEdit();
                }
                else
                {
                    e.CancelEdit();
                }
            }
        }

        /// <summary>
        /// Tears down all bindings, then applies and saves (saveObject true) or cancels (false).
        /// BindUi runs again when rebind is true or the save failed.
        /// </summary>
        private void RebindUi(bool saveObject, bool rebind)
        {


            // Every source stops raising list-change events during teardown, so controls aren't
            // refreshed while edits are ending and objects are being swapped.
            certificateEditBindingSource.RaiseListChangedEvents = false;
            legalPersonEditBindingSource.RaiseListChangedEvents = false;
            postAddressEditBindingSource.RaiseListChangedEvents = false;
            regAddressEditBindingSource.RaiseListChangedEvents = false;
            taxPayerEditFormBindingSource.RaiseListChangedEvents = false;
            bankTaxPayerEditBindingSource.RaiseListChangedEvents = false;
            insuranceTaxPayerEditBindingSource.RaiseListChangedEvents = false;
            budgetTaxPayerEditBindingSource.RaiseListChangedEvents = false;
            foreignOrgRepTaxPayerEditBindingSource.RaiseListChangedEvents = false;
            selfEmployedTaxPayerEditBindingSource.RaiseListChangedEvents = false;
            privatePersonEditBindingSource.RaiseListChangedEvents = false;
            certificateEditBindingSource1.RaiseListChangedEvents = false;
            addressEditBindingSource.RaiseListChangedEvents = false;

            try
            {
                //сбрасываем все источники данных у контролов в зависимости от типа НП.
                UnbindBindingSource(certificateEditBindingSource, saveObject, false);
                // These sources are unbound as non-root: only their current item's edit is ended
                // or cancelled, and they stay attached.
                UnbindBindingSource(postAddressEditBindingSource, saveObject, false);
                UnbindBindingSource(regAddressEditBindingSource, saveObject, false);
                UnbindBindingSource(taxPayerEditFormBindingSource, saveObject, false);
                UnbindBindingSource(privatePersonEditBindingSource, saveObject, false);
                UnbindBindingSource(certificateEditBindingSource1, saveObject, false);
                UnbindBindingSource(addressEditBindingSource, saveObject, false);
                // Сохранение доп. свойств.
                UnbindBindingSource(legalPersonEditBindingSource, saveObject, _taxPayer.TaxPayerType == TaxPayerTypeEnum.FederalGovCountry
                                                                               || _taxPayer.TaxPayerType == TaxPayerTypeEnum.RegionalGov
                                                                               || _taxPayer.TaxPayerType == TaxPayerTypeEnum.LocalGov);
                // For example, a Credit taxpayer detaches bankTaxPayerEditBindingSource, while the
                // insurance, budget and other type sources only end their item edits.
                UnbindBindingSource(bankTaxPayerEditBindingSource, saveObject, _taxPayer.TaxPayerType == TaxPayerTypeEnum.Credit);
                UnbindBindingSource(insuranceTaxPayerEditBindingSource, saveObject, _taxPayer.TaxPayerType == TaxPayerTypeEnum.Insurance);
                UnbindBindingSource(budgetTaxPayerEditBindingSource, saveObject, _taxPayer.TaxPayerType == TaxPayerTypeEnum.Budget);
                UnbindBindingSource(foreignOrgRepTaxPayerEditBindingSource, saveObject,
                                                        _taxPayer.TaxPayerType == TaxPayerTypeEnum.ForeignOrgRep);
                UnbindBindingSource(selfEmployedTaxPayerEditBindingSource, saveObject,
                                                            _taxPayer.TaxPayerType == TaxPayerTypeEnum.Individual);
                
                // The object's own undo level, opened by BeginEdit in BindUi, is closed here:
                // ApplyEdit commits it before saving, CancelEdit rolls it back.
                if (saveObject)
                {
                    
                    ((BusinessBase)_taxPayer).ApplyEdit();
                    try
                    {
                        // Save runs only when the object implements ISavable.
                        var save = _taxPayer as ISavable;
                        if (save != null)
                        {
                            // Save returns the saved object, and the form keeps that return value
                            // in place of the old reference.
                            _taxPayer = (ITaxPayer) save.Save();
                        }
                    }
                    catch (DataPortalException ex)
                    {
                        const string msg = @"Ошибка при сохранении налогоплательщика.";
                        // For a DataPortalException the logged and displayed detail is the wrapped
                        // BusinessException rather than the portal wrapper.
                        _logger.Error(ex.BusinessException, msg);
                        // Setting the flag and forcing rebind makes the finally block call BindUi.
                        // That reattaches the controls and opens a fresh edit level, so the user
                        // can correct the data and retry.
                        _taxPayerSaveFailed = true;
                        rebind = true;
                        XtraMessageBox.Show(msg + "\n" + ex.BusinessException, "Ошибка", MessageBoxButtons.OK,
                                            MessageBoxIcon.Error);
                    }
                    catch (Exception ex)
                    {
                        // Any other exception is handled the same way, but the full exception is
                        // logged and shown.
                        const string msg = @"Ошибка при сохранении налогоплательщика.";
                        _logger.Error(ex, msg);
                        _taxPayerSaveFailed = true;
                        rebind = true;
                        XtraMessageBox.Show(msg + "\n" + ex, "Ошибка", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
                else
                {
                    ((BusinessBase)_taxPayer).CancelEdit();
                }
            }


            finally
            {
                // BindUi runs before list-change events are re-enabled, so the rebinding itself
                // raises no intermediate updates.
                if (rebind)
                {
                    BindUi();
                }

                // Events are re-enabled on every path, including after an exception escapes the
                // try block.
                certificateEditBindingSource.RaiseListChangedEvents = true;
                legalPersonEditBindingSource.RaiseListChangedEvents = true;
                postAddressEditBindingSource.RaiseListChangedEvents = true;
                regAddressEditBindingSource.RaiseListChangedEvents = true;
                taxPayerEditFormBindingSource.RaiseListChangedEvents = true;
                bankTaxPayerEditBindingSource.RaiseListChangedEvents = true;
                insuranceTaxPayerEditBindingSource.RaiseListChangedEvents = true;
                budgetTaxPayerEditBindingSource.RaiseListChangedEvents = true;
                foreignOrgRepTaxPayerEditBindingSource.RaiseListChangedEvents = true;
                privatePersonEditBindingSource.RaiseListChangedEvents = true;
                certificateEditBindingSource1.RaiseListChangedEvents = true;
                addressEditBindingSource.RaiseListChangedEvents = true;
                selfEmployedTaxPayerEditBindingSource.RaiseListChangedEvents = true;

                // ResetBindings(false) refreshes the displayed values only. The false argument
                // means the item schema is unchanged, so the controls keep their bindings.
                if (rebind)
                {
                    certificateEditBindingSource.ResetBindings(false);
                    legalPersonEditBindingSource.ResetBindings(false);
                    postAddressEditBindingSource.ResetBindings(false);
                    regAddressEditBindingSource.ResetBindings(false);
                    taxPayerEditFormBindingSource.ResetBindings(false);
                    bankTaxPayerEditBindingSource.ResetBindings(false);
                    insuranceTaxPayerEditBindingSource.ResetBindings(false);
                    budgetTaxPayerEditBindingSource.ResetBindings(false);
                    foreignOrgRepTaxPayerEditBindingSource.ResetBindings(false);
                    privatePersonEditBindingSource.ResetBindings(false);
                    certificateEditBindingSource1.ResetBindings(false);
                    addressEditBindingSource.ResetBindings(false);
                    selfEmployedTaxPayerEditBindingSource.ResetBindings(false);
                }
            }
        }

        /// <summary>
        /// Validates the taxpayer's person data before saving. Errors block the save, and warnings
        /// ask the user whether to continue.
        /// </summary>
        private void btnApply_Click(object sender, EventArgs e)
        {
            //если это НП, синхронизируем проверку данных для него.
            var law = _taxPayer as ILegalPersonTaxPayer;

            //если это self employed (то есть физ лицо), тоже обеспечиваем сихронизацию проверок
            var priv = _taxPayer as IPrivatePersonTaxPayer;

            if (law != null)
            {
                // The error provider is pointed at the source being validated, so broken rules
                // show next to that person's controls.
                dxErrorProvider.DataSource = legalPersonEditBindingSource;
                LegalPersonEdit person = law.GetLegalPerson();
                // Rules are re-run explicitly, so that IsValid and the broken-rules list reflect
                // the current values.
                person.CheckBusinessRules();

                if (!person.IsValid)
                {
                    // Only the first error-severity rule's description is shown, and the save is
                    // abandoned.
                    XtraMessageBox.Show(
                        person.GetBrokenRules().First(r =>
                        r.Severity == RuleSeverity.Error).Description, 
                        "Ошибка", 
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Warning);
                    return;
                }

                // When there are warnings, the first one is shown with a Yes/No prompt. Answering
                // No stops the save, and Yes falls through to saving.
                if (person.GetBrokenRules().WarningCount > 0)
                {
                    if (XtraMessageBox.Show(person.GetBrokenRules().First(r =>
                        r.Severity == RuleSeverity.Warning).Description + "\nПродолжить сохранение?", "Предупреждение",
                         MessageBoxButtons.YesNo,
                        MessageBoxIcon.Warning) == DialogResult.No)
                    {
                        return;
                    }
                }
            }
            else if (priv != null)
            {
                // Private persons get the same checks against privatePersonEditBindingSource.
                dxErrorProvider.DataSource = privatePersonEditBindingSource;
                PrivatePersonEdit person = priv.GetPrivatePerson();
                person.CheckBusinessRules();

                if (!person.IsValid)
                {
                    XtraMessageBox.Show(
                        person.GetBrokenRules().First(r =>
                        r.Severity == RuleSeverity.Error).Description,
                        "Ошибка",
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Warning);
                    return;
                }

                if (person.GetBrokenRules().WarningCount > 0)
                {
                    if (XtraMessageBox.Show(person.GetBrokenRules().First(r =>
                        r.Severity == RuleSeverity.Warning).Description + "\nПродолжить сохранение?", "Предупреждение",
                         MessageBoxButtons.YesNo,
                        MessageBoxIcon.Warning) == DialogResult.No)
                    {
                        return;
                    }
                }

                // A self-employed taxpayer is then validated as a whole, after its person part has
                // passed.
                var self = _taxPayer as SelfEmployedTaxPayerEdit;
                if (self != null)
                {
                    // The error provider is switched to the self-employed source, so these rule
                    // messages attach to that page.
                    dxErrorProvider.DataSource = selfEmployedTaxPayerEditBindingSource;
                    self.CheckBusinessRules();

                    if (!self.IsValid)
                    {
                        XtraMessageBox.Show(
                            self.GetBrokenRules().First(r =>
                            r.Severity == RuleSeverity.Error).Description,
                            "Ошибка",
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Warning);
                        return;
                    }

                    if (self.GetBrokenRules().WarningCount > 0)
                    {
                        if (XtraMessageBox.Show(self.GetBrokenRules().First(r =>
                            r.Severity == RuleSeverity.Warning).Description + "\nПродолжить сохранение?", "Предупреждение",
                             MessageBoxButtons.YesNo,
                            MessageBoxIcon.Warning) == DialogResult.No)
                        {
                            return;
                        }
                    }
                }
            }

            // The flag is cleared first, because RebindUi only ever sets it. After a failed save
            // the form stays open and DialogResult is left unset.
            _taxPayerSaveFailed = false;
            RebindUi(true, false);
            if (_taxPayerSaveFailed)
            {
                return;
            }

            // Setting DialogResult to OK closes the form when it is shown modally.
            DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Discards the edits and closes with Cancel.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            // If the taxpayer's type differs from the one the form started with
            // (_incomeTaxPayerType), the command is run with the taxpayer id and that starting
            // type before the edit is rolled back.
            if (_incomeTaxPayerType != _taxPayer.TaxPayerType)
            {
                ChangeTaxPayerTypeInTheAirCommand.Execute(_taxPayer.Id, _incomeTaxPayerType);
            }
            
            // With saveObject false every source cancels its item edit and the object's edit level
            // is cancelled. rebind false means the controls are not rebound before the form
            // closes.
            RebindUi(false, false);

            DialogResult = DialogResult.Cancel;
        }

        private void dedRegDate_KeyDown(object sender, KeyEventArgs e)
        {
            // The Delete key clears the registration date editor.
            if (e.KeyCode == Keys.Delete)
            {
                dedRegDate.EditValue = null;
            }
        }

        private void ActivityGridView_DoubleClick(object sender, EventArgs e)
        {
           
        }

        private void ActivityNameEdit_MouseClick(object sender, MouseEventArgs e)
        {
            
        }

        private void TaxPayerEditForm_Load(object sender, EventArgs e)
        {
            // Start and end times are logged around the form's loading work.
            var logger = LogManager.GetCurrentClassLogger();
            logger.Info(" Начало события LOAD " + DateTime.Now);

            // The country and region lists must be loaded before BindUi, which hands them to the
            // lookups.
            _countries = CountryInfoList.GetAllCountries();
            _regions = RegionInfoList.GetAllRegions();
            
            InitActivityLookUpEdit();
            InitOkfsPopupContainer();
            InitOkopfPopupContainer();
            
            // Gender and taxpayer-type handlers are subscribed only after BindUi, so its initial
            // assignments don't fire them.
            BindUi();

            IsMailGender.CheckedChanged += IsMailGender_CheckedChanged;
            IsFemailGender.CheckedChanged += IsFemailGender_CheckedChanged;
            slue.EditValueChanged += slue_EditValueChanged;

            // For a branch office the postal group is relabelled, and both the same-address
            // checkbox and the legal address group are locked.
            if (_taxPayer.IsBranchOffice)
            {
                lcgPostAddress.Text = @"Адрес обособленного подразделения";
                cedSameAsRegAddress.Enabled = false;
                legalAddressGroup.Enabled = false;
            }

            // Fixes which layout items are shown: the lookup item and both KLADR items are
            // visible, and the text item is hidden.
            lcItemLookup.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Always;
            lcItemText.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
            layoutControlItemKladr.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Always;
            layoutControlItemKladrPost.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Always;

            logger.Info(" Конец события Load " + DateTime.Now);
        }

        /// <summary>
        /// Writes gender 0 only when this box becomes checked. The cast assumes a
        /// SelfEmployedTaxPayerEdit and throws InvalidCastException for any other type.
        /// </summary>
        private void IsMailGender_CheckedChanged(object sender, EventArgs e)
        {
            if(IsMailGender.Checked)
                ((SelfEmployedTaxPayerEdit) _taxPayer).PrivatePerson.Gender = 0;
        }

        /// <summary>
        /// Writes gender 1 only when this box becomes checked, with the same cast assumption as the
        /// other gender handler.
        /// </summary>
        private void IsFemailGender_CheckedChanged(object sender, EventArgs e)
        {
            if(IsFemailGender.Checked)
                ((SelfEmployedTaxPayerEdit)_taxPayer).PrivatePerson.Gender = 1;
        }
    }

}

#endregion
