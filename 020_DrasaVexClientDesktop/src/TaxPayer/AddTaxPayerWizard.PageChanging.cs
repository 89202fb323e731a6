/*
 * Controls how a DevExpress wizard moves between pages when registering a taxpayer, which is
 * either an organization of one of several kinds or an individual entrepreneur. When the user
 * leaves the type-selection page going forward, the page-changing handler clears every editor and
 * reloads the reference lists into lookups and popups. It then shows only the extra properties
 * page that matches the chosen type and sends the wizard to either the organization page or the
 * entrepreneur page. Moving forward from either of those pages runs INN, KPP, PFR and SNILS checks
 * and a duplicate-taxpayer lookup, and any failed check cancels the move. The type selected in
 * rgTaxPayerType is state shared by the handler and both INN validators, which use it to pick the
 * INN rules and the error label to update. A separate button fetches registry data by INN and
 * copies XML elements from the reply into the organization fields.
 */
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Unity;
using DrasaVex.Client.Desktop.Module.Interface;
using DrasaVex.Domain.NsiOkfs.Info;
using DrasaVex.Domain.NsiOkopf.Info;
using DrasaVex.Domain.NsiRegion.Info;
using DrasaVex.Domain.TaxPayer;
using DrasaVex.Domain.TaxPayer.Command;
using DrasaVex.Domain.Enums;
using DrasaVex.Domain.CertificateType.Info;
using System.Xml.Linq;

namespace DrasaVex.Client.Desktop.TaxPayer
{
    public partial class AddTaxPayerWizard
    {
        #region Event Handlers

        /// <summary>
        /// Handles every page change as a series of separate if blocks rather than else-if
        /// branches, so more than one block can match the same transition. Going forward from the
        /// type page sends the individual type to SelfEmployedWizardPage and every other type to
        /// wpOrganizationInfo. Going back from the entrepreneur page returns straight to the type
        /// page. Going back from the final page returns to whichever data page fits the selected
        /// type. Setting e.Cancel stops the move even if e.Page was already changed.
        /// </summary>
        private void wizardControl_SelectedPageChanging(object sender, DevExpress.XtraWizard.WizardPageChangingEventArgs e)
        {
            #region Страница выбора вида орг.структуры (налогоплательщики/банковские)

            // Runs on each forward pass from the type page, so going back and choosing again
            // throws away everything entered so far.
            if (e.PrevPage == wpTaxPayerType && e.Direction == DevExpress.XtraWizard.Direction.Forward)
            {
                // Очистить введенные данные и заполнить справочники
                ClearAllEditors();
                // Must follow ClearAllEditors: InitEditors rebinds the lookup data sources and
                // then clears several lookup values again.
                InitEditors();

                // Инициализировать страницы для отображения дополнительных свойств
                tabPane1.SelectedPageIndex = 0;
                // Resets both tab panes to their first tab so that a previous run of the wizard
                // does not leave a later tab open.
                tabPane2.SelectedPageIndex = 0;
                // Hides all four type-specific pages first, so that the switch below shows at most
                // one of them.
                BankPropertiesPage.PageVisible = false;
                InsurancePropertiesPage.PageVisible = false;
                BudgetOrgPage.PageVisible = false;
                ForeignOrgRepPage.PageVisible = false;

                // The organization page's activity, OKFS and OKOPF editors use popup containers,
                // which are filled with grids by InitEditors.
                ActivityNameEdit.Properties.PopupControl = ActivityPopupContainer;
                sluOkfs.Properties.PopupControl = OkfsPopupContainer;
                sluOkopf.Properties.PopupControl = OkopfPopupContainer;

                // Определить страницу, которая будет следующей в зависимости от выбранного типа
                switch ((TaxPayerTypeEnum)rgTaxPayerType.EditValue)
                {
                    // Types with no case here, the plain organization type among them, keep all
                    // four extra pages hidden.
                    case TaxPayerTypeEnum.Credit:
                        BankPropertiesPage.PageVisible = true;
                        break;
                    case TaxPayerTypeEnum.Insurance:
                        InsurancePropertiesPage.PageVisible = true;
                        break;
                    case TaxPayerTypeEnum.Budget:
                        BudgetOrgPage.PageVisible = true;
                        break;
                    case TaxPayerTypeEnum.ForeignOrgRep:
                        // иностранная компания
                        ForeignOrgRepPage.PageVisible = true;
                        // The foreign-representative country lookups are bound here as well as in
                        // InitEditors, and both use the same _countries list.
                        InitCountrySearchLookUpEdit(RegCountryLookup, _countries);
                        InitCountrySearchLookUpEdit(LocCountryLookup, _countries);
                        break;
                    case TaxPayerTypeEnum.Individual:
                        // индивидуальный предприниматель
                        SEActivityNamePopup.Properties.PopupControl = ActivityPopupContainer;
                        SEOkfsNamePopup.Properties.PopupControl = OkfsPopupContainer;
                        SEOkopfNamePopup.Properties.PopupControl = OkopfPopupContainer;

                        InitCountrySearchLookUpEdit(CitizenshipLookUp, _countries);
                        InitCountrySearchLookUpEdit(CountryLookUp, _countries);

                        // Получение списка типов удостоверений личности
                        const CertificateGroup pasportIdentity = CertificateGroup.IdentityDocument;
                        // Asks for certificate types by their identity-document group, and
                        // InitCertificateTypeLookUp then preselects the first one returned.
                        CertificateTypeInfoList certificates = CertificateTypeInfoList.GetRecordsByGroup((int)pasportIdentity);
                        InitCertificateTypeLookUp(PersonalIdentityTypeLookup, certificates);

                        // Список регионов
                        RegionInfoList allRegions = RegionInfoList.GetAllRegions();
                        // Fetches a separate region list for the entrepreneur address lookup.
                        // InitEditors loads its own list for the organization address lookups.
                        InitRegionSearchLookUpEdit(RegionLookUp, allRegions);
                        break;
                }



                // Опредялем страницу, с которой будет имитация выбора 1-ой страницы
                if ((TaxPayerTypeEnum)rgTaxPayerType.EditValue == TaxPayerTypeEnum.Individual)
                {
                    // если выбрали "Физическое лицо и ИП" ("Индивидуальный предприниматель"), переходим на страницу для ИП
                    e.Page = SelfEmployedWizardPage;
                }
                else
                {
                    // В противном случае - на страницу ввода общей информации об организации
                    e.Page = wpOrganizationInfo;
                }
            }
            #endregion

            #region Страница "Физическое лицо и ИП Сведения о предпринимателе" Кнопка "Назад"
            // со страницы "Индивидуальный предприниматель" при нажатии на кнопку "Назад"
            if (e.PrevPage == SelfEmployedWizardPage && e.Direction == DevExpress.XtraWizard.Direction.Backward)
            {
                // возвращаемся на страницу выбора типа организациии
                e.Page = wpTaxPayerType;
            }
            #endregion

            #region Последний шанс Кнопка "Назад"
            // Со страницы финальной проверки при нажатии на кнопку "Назад"
            if (e.PrevPage == wzpLastChance && e.Direction == DevExpress.XtraWizard.Direction.Backward)
            {
                // Определить, какую страницу предоставить для просмотра
                e.Page = (TaxPayerTypeEnum)rgTaxPayerType.EditValue != TaxPayerTypeEnum.Individual
                    ? wpOrganizationInfo
                    : SelfEmployedWizardPage;
            }
            #endregion

            #region Сведения об организации Кнопка "Далее"

            // Points the next page at the final confirmation page before the checks run. Any
            // cancelled check below still keeps the wizard on the organization page.
            if (e.PrevPage == wpOrganizationInfo && e.Direction == DevExpress.XtraWizard.Direction.Forward)
            {
                e.Page = wzpLastChance;
            }
            #endregion

            #region Сведения об организации Кнопка "Далее" проверка

            // The checks run in order and the first failure returns at once. A blank INN passes
            // both INN validators, because they return true on whitespace, and is rejected only by
            // the required-fields check further down.
            if (e.PrevPage == wpOrganizationInfo && e.Direction == DevExpress.XtraWizard.Direction.Forward)
            {
                // For organizations the validator gets true as its second argument and the message
                // asks for 10 digits. It also shows or hides the inline error on the organization
                // page.
                if (!InnMaskValidate(tedInn.Text))
                {
                    XtraMessageBox.Show("ИНН должен содержать ровно 10 цифр", "Ошибка", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    e.Cancel = true;
                    return;
                }

                // Runs only after the digit-count check has passed. Its result replaces the inline
                // error text that the mask check set.
                if (!InnCrcValidate(tedInn.Text))
                {
                    XtraMessageBox.Show("Во введенном Вами ИНН не совпадает контрольное число.\n" +
                    "Скорее всего, ИНН содержит ошибку в каких-то цифрах.\n" +
                    "После создания записи об организации ИНН изменить будет уже нельзя, поэтому правильный ИНН необходимо указать сейчас.",
                    "Ошибка", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    e.Cancel = true;
                    return;
                }

                // Requires an INN and at least one of the two names. For example, an INN with only
                // a short name passes, while an INN with neither name is stopped here.
                if (String.IsNullOrWhiteSpace(tedInn.Text) || (String.IsNullOrWhiteSpace(tedFullName.Text) && String.IsNullOrWhiteSpace(tedShortName.Text)))
                {
                    XtraMessageBox.Show("Хотя все поля в сведениях об организации сейчас заполнять\nнеобязательно,необходимо указать ИНН\nи одно из ее названий (краткое или полное)." , "Ошибка", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    e.Cancel = true;
                    return;
                }

                // Shows a warning for a KPP that fails ValidateKpp or is empty. This is a soft
                // check: answering Yes lets the wizard go on with that KPP.
                if (!ValidateKpp() || String.IsNullOrEmpty(tedKpp.Text))
                {
                    if (XtraMessageBox.Show("КПП должен состоять ровно из 9 цифр или 4 цифр, 2 букв и 3 цифр.\n\nПродолжить, несмотря на ошибки?", "Проверка перед записью в базу данных", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.No)
                    {
                        tedKpp.Focus();
                        e.Cancel = true;
                        return;
                    }
                }                
                // Here the mask match is read first, and DoValidate is called only after a
                // mismatch, to mark the editor before the message is shown.
                if (!tedPfrRegNumber.MaskBox.IsMatch)
                {
                    tedPfrRegNumber.DoValidate();
                    XtraMessageBox.Show("Неверный формат регистрационного номера в ПФР.", "Проверка перед записью в базу данных", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    tedPfrRegNumber.Focus();
                    e.Cancel = true;
                    return;
                }

                // The && short-circuits, so the question appears only when a taxpayer with this
                // INN and KPP already exists. Answering Yes accepts the duplicate.
                if (IsExistTaxPayerCommand.Execute(tedInn.Text, tedKpp.Text) &&
                    XtraMessageBox.Show("В базе данных уже присутствует организация с указанными ИНН и КПП.\n\n Все равно продолжить?", "Проверка перед записью в базу данных", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                {
                    e.Cancel = true;
                    return;
                }

                // Copies the INN onto the final page only after every organization check has
                // passed.
                tedLastChanceInn.Text = tedInn.Text;
            }
            #endregion
            #region обработка страницы предпринимателя

            // The entrepreneur checks follow the same order as the organization ones. The
            // validator gets false as its second argument here, and the message asks for 12
            // digits.
            if (e.PrevPage == SelfEmployedWizardPage && e.Direction == DevExpress.XtraWizard.Direction.Forward)
            {
                if (!InnMaskValidate(InnTextEdit.Text))
                {
                    XtraMessageBox.Show("ИНН должен состоять из 12 цифр", "Ошибка", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    e.Cancel = true;
                    return;
                }

                // A failure here shows its text through SEInnErrorLabel, because the selected type
                // is individual.
                if (!InnCrcValidate(InnTextEdit.Text))
                {
                    XtraMessageBox.Show("Во введенном Вами ИНН не совпадает контрольное число.\n" +
                    "Скорее всего, ИНН содержит ошибку в каких-то цифрах.\n" +
                    "После создания записи о предпринимателе ИНН изменить будет уже нельзя, поэтому правильный ИНН необходимо указать сейчас.",
                    "Ошибка", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    e.Cancel = true;
                    return;
                }

                // Проверка номера ПФР
                PfrRegnumTextEdit.DoValidate();
                // Each masked editor calls DoValidate first, so that the editor shows its own
                // error state, and then its MaskBox match is read.
                if (!PfrRegnumTextEdit.MaskBox.IsMatch)
                {
                    XtraMessageBox.Show("Неверный формат регистрационного номера в ПФР.", "Проверка перед записью в базу данных", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    PfrRegnumTextEdit.Focus();
                    e.Cancel = true;
                    return;
                }

                // Проверка номера ПФР (для ИП)
                PfrRegnumSelfTextEdit.DoValidate();
                // Runs the same check as above on the second PFR number field. Both fields must
                // match their masks before the wizard can move on.
                if (!PfrRegnumSelfTextEdit.MaskBox.IsMatch)
                {
                    XtraMessageBox.Show("Неверный формат регистрационного номера в ПФР.", "Проверка перед записью в базу данных", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    PfrRegnumSelfTextEdit.Focus();
                    e.Cancel = true;
                    return;
                }

                // Проверка номера Снилс
                SnilsTextEdit.DoValidate();
                // The mask state is read from SnilsTextEdit, but the focus goes to
                // SnilsTextEditold.
                if (!SnilsTextEdit.MaskBox.IsMatch)
                {
                    XtraMessageBox.Show("Неверный формат СНИЛС.", "Проверка перед записью в базу данных", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    SnilsTextEditold.Focus();
                    e.Cancel = true;
                    return;
                }

                // Ввел ИНН и Фамилию для ИП
                if (String.IsNullOrWhiteSpace(InnTextEdit.Text) || String.IsNullOrWhiteSpace(LastNameTextEdit.Text))
                {
                    XtraMessageBox.Show("Хотя все поля в сведениях о предпринимателе сейчас заполнять\nнеобязательно, необходимо указать ИНН и хотя бы фамилию."
                        , "Ошибка", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    e.Cancel = true;
                    return;
                }

                // The duplicate check for an entrepreneur passes an empty KPP, so the lookup uses
                // the INN alone.
                if (IsExistTaxPayerCommand.Execute(InnTextEdit.Text, string.Empty) &&
                    XtraMessageBox.Show("В базе данных уже присутствует налогоплательщик с указанным ИНН.\n\n Все равно продолжить?", "Проверка перед записью в базу данных", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                {
                    e.Cancel = true;
                    return;
                }

                // Both branches write to tedLastChanceInn, so the final page shows the INN of
                // whichever kind of taxpayer was checked.
                tedLastChanceInn.Text = InnTextEdit.Text;
            }
            #endregion
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Binds the organization address lookups and the activity, OKFS and OKOPF selectors. It
        /// reloads reference data from the domain lists on every call.
        /// </summary>
        private void InitEditors()
        {
            InitCountrySearchLookUpEdit(lueCountry, _countries);
            InitCountrySearchLookUpEdit(lueCountryPost, _countries);

            // Loads the region list once and binds it to both the registration and postal region
            // lookups.
            RegionInfoList allRegions = RegionInfoList.GetAllRegions();
            InitRegionSearchLookUpEdit(lueRegion, allRegions);
            InitRegionSearchLookUpEdit(lueRegionPost, allRegions);

            InitActivityLookUpEdit();

            // Clears the postal and foreign-country selections after binding, so that none of them
            // starts with a value selected.
            lueCountryPost.EditValue = null;
            lueRegionPost.EditValue = null;
            RegCountryLookup.EditValue = null;
            LocCountryLookup.EditValue = null;

            // Refills the OKFS and OKOPF grids used by the popup containers and moves focus to
            // their first row.
            InitOkfsPopupContainer();
            InitOkopfPopupContainer();
        }

        /// <summary>
        /// Resets the editors on every page, including the ones hidden for the current type, so no
        /// value from an earlier run can reach a different taxpayer type.
        /// </summary>
        private void ClearAllEditors()
        {
            // Clear Banking requisites
            tedBankRegNumber.Text = string.Empty;
            tedBik.Text = string.Empty;
            tedMfo.Text = string.Empty;
            tedReportReceiver.Text = string.Empty;
            tedBookRegNumber.Text = string.Empty;
            tedBookOrderNumber.Text = string.Empty;

            // Clear Insurance requisites
            InsuranceRegNumberEdit.Text = string.Empty;

            // Clear Budget organization requisites
            RbsCodeEdit.Text = string.Empty;
            RbsNameEdit.Text = string.Empty;

            // Clear Foreign Org requisites
            ForeignOrgNameEdit.Text = string.Empty;
            ForeignTpCodeEdit.Text = string.Empty;
            RegCountryAddress.Text = string.Empty;
            RegCountryLookup.EditValue = null;
            LocCountryLookup.EditValue = null;

            // ИП (часть 2)
            OgrnipTextEdit.Text = string.Empty;
            PfrRegnumTextEdit.Text = string.Empty;
            PfrRegnumSelfTextEdit.Text = string.Empty;
            SnilsTextEdit.Text = string.Empty;
            FssRegnumTextEdit.Text = string.Empty;
            FssRegnumSelfTextEdit.Text = string.Empty;
            SEActivityNamePopup.Text = string.Empty;
            SEActivityCodeTextEdit.Text = string.Empty;
            OkpoTextEdit.Text = string.Empty;
            OktmoTextEdit.Text = string.Empty;
            // Заменен DropDown List на PopUp Control по следующей причине:           
            // Возникла проблема по заполнению ОКФС, а именно сравнение нека возвращалка к нулвому значению, к той же проблеме могут 
            // привести и выпадающие списки для справочников ОКПО и ОКВЭД 2 ред. 
            // На данный момент одним из быстрыых решений проблемы является эмуляция выпадающего списка, а именно PopUP Control.
            SEOkfsNamePopup.Text = string.Empty;
            SEOkfsCodeTextEdit.Text = string.Empty;
            SEOkopfNamePopup.Text = string.Empty;
            SEOkopfTextEdit.Text = string.Empty;
            tedSeBookRegNumber.Text = string.Empty;
            tedSeBookOrderNumber.Text = string.Empty;

            // Organization info
            tedInn.Text = string.Empty;
            tedKpp.Text = string.Empty;
            tedShortName.Text = string.Empty;
            tedFullName.Text = string.Empty;
            tedOgrn.Text = string.Empty;
            tedRegSeries.Text = string.Empty;
            tedRegNumber.Text = string.Empty;
            dedRegDate.EditValue = null;
            tedRegDesc.Text = string.Empty;
            tedPfrRegNumber.Text = string.Empty;
            tedFssRegNumber.Text = string.Empty;
            tedFssAddCode.Text = string.Empty;
            tedApartment.Text = string.Empty;
            tedArea.Text = string.Empty;
            tedBlock.Text = string.Empty;
            tedBuilding.Text = string.Empty;
            tedCity.Text = string.Empty;
            lueCountry.EditValue = null;
            tedLocality.Text = string.Empty;
            medDescription.Text = string.Empty;
            lueRegion.EditValue = null;
            tedStreet.Text = string.Empty;
            tedZipCode.Text = string.Empty;
            tedEmail.Text = string.Empty;
            tedFax.Text = string.Empty;
            tedPhoneNumber.Text = string.Empty;
            // Starts with the postal address marked as the same as the registration address. Every
            // other field is left blank or null.
            cedSameAsRegAddress.Checked = true;
            tedApartmentPost.Text = string.Empty;
            tedAreaPost.Text = string.Empty;
            tedBlockPost.Text = string.Empty;
            tedBuildingPost.Text = string.Empty;
            tedCityPost.Text = string.Empty;
            lueCountryPost.EditValue = null;
            tedLocalityPost.Text = string.Empty;
            medDescriptionPost.Text = string.Empty;
            lueRegionPost.EditValue = null;
            tedStreetPost.Text = string.Empty;
            tedZipCodePost.Text = string.Empty;
            tedOkpo.Text = string.Empty;
            tedIndustry.Text = string.Empty;
            tedOkogu.Text = string.Empty;
            tedOkato.Text = string.Empty;
            tedOktmo.Text = string.Empty;
            ActivityNameEdit.Text = string.Empty;
            ActivityCodeEdit.Text = string.Empty;
            sluOkfs.Text = string.Empty;
            tedOkfs.Text = string.Empty;
            sluOkopf.Text = string.Empty;
            tedOkopf.Text = string.Empty;

            // Individual entrepreneur requisites
            LastNameTextEdit.Text = string.Empty;
            FirstNameTextEdit.Text = string.Empty;
            PatrNameTextEdit.Text = string.Empty;
            InnTextEdit.Text = string.Empty;
            // Sets the gender check box back to its checked default instead of clearing it.
            IsMailGender.Checked = true;
            BirthDateEdit.EditValue = null;
            BirthPlaceTextEdit.Text = string.Empty;
            CitizenshipLookUp.EditValue = null;
            PersonalIdentityTypeLookup.EditValue = null;
            IdCardSeriesText.Text = string.Empty;
            IdCardNumberText.Text = string.Empty;
            IssueDateEdit.EditValue = null;
            IssueOrgText.Text = string.Empty;
            IssueCodeOrg.Text = string.Empty;
            SEAppartmentTextEdit.Text = string.Empty;
            SEAreaTextEdit.Text = string.Empty;
            SEBlockTextEdit.Text = string.Empty;
            SEBuildingTextEdit.Text = string.Empty;
            SECityTextEdit.Text = string.Empty;
            CountryLookUp.EditValue = null;
            LocalityTextEdit.Text = string.Empty;
            NonStructMemo.Text = string.Empty;
            RegionLookUp.EditValue = null;
            StreetTextEdit.Text = string.Empty;
            ZipCodeTextEdit.Text = string.Empty;
            HomePhoneTextEdit.Text = string.Empty;
            WorkPhoneTextEdit.Text = string.Empty;
            ForeignAddressTextEdit.Text = string.Empty;

            // Hides both INN error indicators, because the validators only show them again after a
            // non-blank INN fails a check.
            lciInnError.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
            SEInnErrorLabel.Visible = false;
        }

        /// <summary>
        /// Binds the lookup so that it shows Name and stores Id, taken from the
        /// CertificateTypeInfoList items.
        /// </summary>
        private void InitCertificateTypeLookUp(SearchLookUpEdit obj, CertificateTypeInfoList list)
        {
            obj.Properties.DataSource = list;
            obj.Properties.DisplayMember = "Name";
            obj.Properties.ValueMember = "Id";

            // With an empty list no value is preselected, and EditValue keeps what it had, which
            // is null after ClearAllEditors.
            if (list.Any())
            {
                // Заранее заполняем профампом значение "Паспорт"
                obj.EditValue = list.First().Id;
            }
        }

        /// <summary>
        /// Проверка ИНН на количество цифр
        /// </summary>
        /// <param name="inn">ИНН пользователя</param>
        /// <returns>True, если ИНН соответствует количеству цифр</returns>
        private bool InnMaskValidate(string inn)
        {
            // Treats blank input as valid and returns without touching the error labels, leaving
            // the missing-INN case to the required-fields checks.
            if (string.IsNullOrWhiteSpace(inn))
                return true;

            var taxPayerTypeEnum = (TaxPayerTypeEnum)rgTaxPayerType.EditValue;
            // Resolves the validator from the Unity container on each call instead of keeping it
            // in a field.
            var validator = _container.Resolve<IInnValidator>();
            // The second argument is true for every type except individual, which is how the
            // validator knows to apply the organization rules.
            var validationResult = validator.InnMaskValidate(inn, taxPayerTypeEnum != TaxPayerTypeEnum.Individual);

            if ((TaxPayerTypeEnum)rgTaxPayerType.EditValue != TaxPayerTypeEnum.Individual)
            {
                // Sets the error text even when the INN is valid, but then the layout item is
                // hidden, so the text is not shown.
                lciInnError.Visibility = validationResult.IsValid ? DevExpress.XtraLayout.Utils.LayoutVisibility.Never : DevExpress.XtraLayout.Utils.LayoutVisibility.Always;
                lblInnError.Text = validationResult.ErrorMessage;
            }
            else
            {
                SEInnErrorLabel.Visible = !validationResult.IsValid;
                SEInnErrorLabel.Text = validationResult.ErrorMessage;
            }

            return validationResult.IsValid;
        }

        /// <summary>
        /// Follows the same pattern as InnMaskValidate: blank input passes, and the result updates
        /// the error label of the current type's page.
        /// </summary>
        private bool InnCrcValidate(string inn)
        {
            if (string.IsNullOrWhiteSpace(inn))
                return true;

            var validator = _container.Resolve<IInnValidator>();
            // Gets no taxpayer type, unlike the mask check, so whatever the validator does depends
            // only on the INN string.
            var validationResult = validator.InnCrcValidate(inn);

            // The handler calls this after InnMaskValidate has passed, so the label ends up
            // showing the checksum result.
            if ((TaxPayerTypeEnum)rgTaxPayerType.EditValue != TaxPayerTypeEnum.Individual)
            {
                lciInnError.Visibility = validationResult.IsValid ? DevExpress.XtraLayout.Utils.LayoutVisibility.Never : DevExpress.XtraLayout.Utils.LayoutVisibility.Always;
                lblInnError.Text = validationResult.ErrorMessage;
            }
            else
            {
                SEInnErrorLabel.Visible = !validationResult.IsValid;
                SEInnErrorLabel.Text = validationResult.ErrorMessage;
            }

            return validationResult.IsValid;
        }

        /// <summary>
        /// Обработчик нажатия кнопки "Загрузить данные из ЕГРЮЛ (ФРС)"
        /// </summary>
        private async void btnEgrulRequest_Click(object sender, EventArgs e)
        {
            // запрос возвращает результат парсинга страницы на наличие информации об организации
            // или строку с сообщением об ошибке.
            string parsingResult = await PassportDataManager.RetrieveEgrulInfoAsync(tedInn.Text);

            // According to the comment above the request, a non-empty result is either the parsed
            // organization data or an error message. Any non-empty string goes on to XML parsing.
            if (parsingResult != string.Empty)
            {
                // PreserveWhitespace keeps whitespace text nodes in the tree, and this affects
                // which node comes first under the root.
                XDocument doc = XDocument.Parse(parsingResult, LoadOptions.PreserveWhitespace);

                if (doc.Root != null)
                {
                    // Reads the root's first child node. If that node is not an element, the cast
                    // gives null and every field below is set to an empty string.
                    XElement root = doc.Root.FirstNode as XElement;
                    // Each field is overwritten, including with an empty string when its tag is
                    // missing, so a partial reply clears values the user had already typed.
                    tedOgrn.Text = GetXmlElemOrDefault(root, "ОГРН");
                    tedKpp.Text = GetXmlElemOrDefault(root, "КПП");
                    tedShortName.Text = GetXmlElemOrDefault(root, "СокрНаимЮЛ");
                    tedFullName.Text = GetXmlElemOrDefault(root, "НаимЮЛПолн");
                    dedRegDate.Text = GetXmlElemOrDefault(root, "ДатаРег");
                    tedRegSeries.Text = GetXmlElemOrDefault(root, "Всерия");
                    tedRegNumber.Text = GetXmlElemOrDefault(root, "Внмр");
                    tedRegDesc.Text = GetXmlElemOrDefault(root, "НаимОргРег");
                    tedPfrRegNumber.Text = GetXmlElemOrDefault(root, "РегНомПФ");
                    tedFssRegNumber.Text = GetXmlElemOrDefault(root, "РегНомФСС");
                }
            }
        }

        /// <summary>
        /// Returns the text of the first element with this name at any depth under root, or an
        /// empty string when root is null or no element matches.
        /// </summary>
        private string GetXmlElemOrDefault(XElement root, string name)
        {
            if (root == null)
                return string.Empty;

            // Descendants searches in document order, so when the same tag appears more than once,
            // the first one wins.
            XElement element = root.Descendants(name).FirstOrDefault();
            if (element != null)
            {
                // XElement.Value joins the text of all descendant nodes, so an element with child
                // elements returns their combined text.
                return element.Value;
            }

            return string.Empty;
        }




        #endregion
        /// <summary>
        /// Makes the registration and postal address blocks and the address panel visible when the
        /// form loads.
        /// </summary>
        private void AddTaxPayerWizard_Load(object sender, EventArgs e)
        {
            // Блоки с формами КЛАДР 3.0 теперь видимы всегда
            layoutControlKladr.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Always;
            layoutControlKladrPost.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Always;
            panelKladr.Visible = true;
        }
        /// <summary>
        /// Loads all OKFS records into the popup grid. It runs on each forward pass from the type
        /// page, so the list is rebuilt every time.
        /// </summary>
        private void InitOkfsPopupContainer()
        {
            OkfsInfoList okfs = OkfsInfoList.GetAllOkfs();
            OkfsGrid.DataSource = okfs;
            // Row handle 0 is the first data row, so the popup opens with the first record
            // focused.
            OkfsGridView.FocusedRowHandle = 0;
        }

        private void InitOkopfPopupContainer()
        {
            OkopfInfoList okopf = OkopfInfoList.GetAllOkopf();
            // Binds all OKOPF records the same way as the OKFS grid, and the focus below also
            // moves to the first row.
            OkopfGrid.DataSource = okopf;

            OkopfGridView.FocusedRowHandle = 0;
        }

        /// <summary>
        /// Lets the Delete key clear any SearchLookUpEdit this handler is attached to.
        /// </summary>
        private void SearchLookupDeleteKeyDownHandler(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            DevExpress.XtraEditors.SearchLookUpEdit searchLookupEdit = sender as DevExpress.XtraEditors.SearchLookUpEdit;
            // Senders that are not SearchLookUpEdit give null from the as-cast and are ignored,
            // and so is every key other than Delete.
            if (searchLookupEdit != null && e.KeyCode == System.Windows.Forms.Keys.Delete)
            {
                searchLookupEdit.EditValue = null;
            }
        }
    }
}
