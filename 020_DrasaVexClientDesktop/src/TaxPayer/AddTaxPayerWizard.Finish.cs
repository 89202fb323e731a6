/*
 * Builds and saves a new taxpayer from the wizard's pages, and keeps some of the wizard's editors
 * in step with user actions. The country, region and OKVED lists are bound to lookup editors, and
 * the postal-address block is switched on or off by the "same as registration address" checkbox.
 * On Finish, the value of the taxpayer-type radio group picks which domain object to create and
 * which type-specific editors to read. The shared legal-person or private-person data is then
 * copied in, depending on which interface the object implements, and the object is saved through
 * CSLA's ISavable. The same radio-group value also decides which editor pair the OKVED grid writes
 * its selected row into, so it must be set before any of these handlers run.
 */
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraWizard;
using DrasaVex.Domain;
using DrasaVex.Domain.Address.Edit;
using DrasaVex.Domain.BankTaxPayer.Edit;
using DrasaVex.Domain.BudgetTaxPayer.Edit;
using DrasaVex.Domain.Certificate.Edit;
using DrasaVex.Domain.Enums;
using DrasaVex.Domain.ForeignOrgRepTaxPayer.Edit;
using DrasaVex.Domain.InsuranceTaxPayer.Edit;
using DrasaVex.Domain.Interfaces;
using DrasaVex.Domain.LegalPerson.Edit;
using DrasaVex.Domain.NongovPfTaxPayer.Edit;
using DrasaVex.Domain.NsiCountry.Info;
using DrasaVex.Domain.NsiOkopf.Info;
using DrasaVex.Domain.NsiOkved.Info;
using DrasaVex.Domain.NsiRegion.Info;
using DrasaVex.Domain.OsnoTaxPayer.Edit;
using DrasaVex.Domain.PrivatePerson.Edit;
using DrasaVex.Domain.SelfEmployedTaxPayer.Edit;
using DrasaVex.Domain.UsnoTaxPayer.Edit;
using System;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace DrasaVex.Client.Desktop.TaxPayer
{
    /// <summary>
    /// Мастер добавления нового плательщика.
    /// </summary>
    public partial class AddTaxPayerWizard
    {
        /// <summary>
        /// Инициализация выпадающего списка стран.
        /// </summary>
        /// <param name="obj">SearchLookUpEdit</param>
        /// <param name="countryInfoList">Список стран.</param>
        private void InitCountrySearchLookUpEdit(SearchLookUpEdit obj, CountryInfoList countryInfoList)
        {
            // The list is bound by property names: ShortName is what the user sees and Id becomes
            // EditValue, which the Finish handler later converts with Convert.ToInt32.
            obj.Properties.DataSource = countryInfoList;
            obj.Properties.DisplayMember = "ShortName";
            obj.Properties.ValueMember = "Id";
            // A non-empty list preselects its first country; an empty list leaves EditValue as it
            // was, and a null EditValue is later stored as a null country id.
            if (countryInfoList.Any())
            {
                obj.EditValue = countryInfoList.First().Id;
            }
        }

        /// <summary>
        /// Инициализация выпадающего списка регионов.
        /// </summary>
        /// <param name="obj">SearchLookUpEdit</param>
        /// <param name="regionInfoList">Список регионов.</param>
        private void InitRegionSearchLookUpEdit(SearchLookUpEdit obj, RegionInfoList regionInfoList)
        {
            // Same binding scheme as the country editor, except that regions display FullName; the
            // first region is preselected only when the list has items.
            obj.Properties.DataSource = regionInfoList;
            obj.Properties.DisplayMember = "FullName";
            obj.Properties.ValueMember = "Id";
            if (regionInfoList.Any())
            {
                obj.EditValue = regionInfoList.First().Id;
            }
        }

        /// <summary>
        /// Инициализация списка ОКВЭД.
        /// </summary>
        private void InitActivityLookUpEdit()
        {
            // The full OKVED list is loaded on every call and bound to the grid that the activity
            // popups show.
            OkvedInfoList okvedInfoList = OkvedInfoList.GetAllOkved();
            ActivityGrid.DataSource = okvedInfoList;
            // Focusing row 0 means pressing Enter in the grid before any click picks the first
            // code, through the KeyDown handler below.
            ActivityGridView.FocusedRowHandle = 0;
        }

        /// <summary>
        /// CheckedChanged. Адреса фактического и адреса регистрации совпадают.
        /// </summary>
        private void cedSameAsRegAddress_CheckedChanged(object sender, EventArgs e)
        {
            // Every postal-address layout item and the KLADR button are disabled together while
            // the checkbox is on, so the user cannot edit a postal address that will not be saved.
            lciApartmentPost.Enabled = !cedSameAsRegAddress.Checked;
            lciAreaPost.Enabled = !cedSameAsRegAddress.Checked;
            lciBlockPost.Enabled = !cedSameAsRegAddress.Checked;
            lciBuildingPost.Enabled = !cedSameAsRegAddress.Checked;
            lciCityPost.Enabled = !cedSameAsRegAddress.Checked;
            lciCountryPost.Enabled = !cedSameAsRegAddress.Checked;
            lciDescriptionPost.Enabled = !cedSameAsRegAddress.Checked;
            lciLocalityPost.Enabled = !cedSameAsRegAddress.Checked;
            lciRegionPost.Enabled = !cedSameAsRegAddress.Checked;
            lciStreetPost.Enabled = !cedSameAsRegAddress.Checked;
            lciZipCodePost.Enabled = !cedSameAsRegAddress.Checked;
            btnKladrPost.Enabled = !cedSameAsRegAddress.Checked;
            // Checked: the postal fields are cleared. The Finish handler skips PostAddress
            // entirely when IsSameAddress is true, so these values would never be saved anyway.
            if (cedSameAsRegAddress.Checked)
            {
                lueCountryPost.EditValue = null;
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
            else
            {
                // Unchecked: both lookups are rebound, which resets them to the first country from
                // _countries and the first region from a fresh GetAllRegions call. Any earlier
                // postal country or region choice is replaced by these defaults.
                InitCountrySearchLookUpEdit(lueCountryPost, _countries);
                RegionInfoList regionInfoList = RegionInfoList.GetAllRegions();
                InitRegionSearchLookUpEdit(lueRegionPost, regionInfoList);
            }
        }

        // доп. ОКФС
        private void sluOkfs_KeyDown(object sender, KeyEventArgs e)
        {
            // Delete clears both the OKFS name lookup and its code box together, so Finish never
            // saves a name without its code or a code without its name.
            if (e.KeyCode == Keys.Delete)
            {
                sluOkfs.EditValue = null;
                tedOkfs.Text = string.Empty;
            }
        }

        /// <summary>
        /// Приветствие мастера.
        /// </summary>
        private void welcomeWizardPage1_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Проверка формата КПП.
        /// </summary>
        private bool ValidateKpp()
        {
            // Pattern: four digits, then two digits or two uppercase Latin letters, then three
            // digits. For example, "770101001" matches with "01" as the middle pair, and
            // "7701AB001" matches with "AB".
            Regex regex = new Regex(@"\d{4}(\d{2}|[A-Z]{2})\d{3}");
            // IsMatch looks for the pattern anywhere in the text, so a string with extra
            // characters around a matching nine-character run also returns true.
            return regex.IsMatch(tedKpp.Text);
        }

        private void wizardControl_FinishClick(object sender, System.ComponentModel.CancelEventArgs e)
        {
            ITaxPayer newTaxPayer = null;
            // The radio group's EditValue is unboxed directly to TaxPayerTypeEnum. Each case
            // creates the domain object and fills only the fields specific to that type; the
            // shared fields are filled after the switch.
            switch ((TaxPayerTypeEnum)rgTaxPayerType.EditValue)
            {
                // Osno, Usno and NongovPf have no fields of their own on the form. All their data
                // comes from the shared legal-person block below.
                case TaxPayerTypeEnum.Osno:
                    newTaxPayer = OsnoTaxPayerEdit.CreateTaxPayer();
                    break;
                // Credit creates a bank taxpayer and fills its registration number, BIK, MFO and
                // report receiver from the bank page.
                case TaxPayerTypeEnum.Credit:
                    var newBankTaxPayer = BankTaxPayerEdit.CreateTaxPayer();
                    newBankTaxPayer.RegNumber = tedBankRegNumber.Text;
                    newBankTaxPayer.Bik = tedBik.Text;
                    newBankTaxPayer.Mfo = tedMfo.Text;
                    newBankTaxPayer.ReportReceiver = tedReportReceiver.Text;
                    newTaxPayer = newBankTaxPayer;
                    break;
                case TaxPayerTypeEnum.Insurance:
                    var newInsuranceTaxPayer = InsuranceTaxPayerEdit.CreateTaxPayer();
                    newInsuranceTaxPayer.RegNumber = InsuranceRegNumberEdit.Text;
                    newTaxPayer = newInsuranceTaxPayer;
                    break;
                case TaxPayerTypeEnum.Budget:
                    var newBudgetTaxPayer = BudgetTaxPayerEdit.CreateTaxPayer();
                    newBudgetTaxPayer.RbsCode = RbsCodeEdit.Text;
                    newBudgetTaxPayer.RbsName = RbsNameEdit.Text;
                    newTaxPayer = newBudgetTaxPayer;
                    break;
                case TaxPayerTypeEnum.ForeignOrgRep:
                    var newForeignTaxPayer = ForeignOrgRepTaxPayerEdit.CreateTaxPayer();
                    newForeignTaxPayer.ForeignOrgName = ForeignOrgNameEdit.Text;
                    newForeignTaxPayer.ForeignTpCode = ForeignTpCodeEdit.Text;
                    newForeignTaxPayer.RegCountryAddress = RegCountryAddress.Text;
                    // A null lookup value becomes a null id; any other value goes through
                    // Convert.ToInt32. The same pattern is used for every country and region id in
                    // this method.
                    newForeignTaxPayer.RegCountryId = RegCountryLookup.EditValue != null ? Convert.ToInt32(RegCountryLookup.EditValue) : (int?)default(int?);
                    newForeignTaxPayer.LocCountryId = LocCountryLookup.EditValue != null ? Convert.ToInt32(LocCountryLookup.EditValue) : (int?)default(int?);
                    newTaxPayer = newForeignTaxPayer;
                    break;
                case TaxPayerTypeEnum.Usno:
                    newTaxPayer = UsnoTaxPayerEdit.CreateTaxPayer();
                    break;
                case TaxPayerTypeEnum.NongovPf:
                    newTaxPayer = NongovPfTaxPayerEdit.CreateTaxPayer();
                    break;
                // Individual creates a self-employed taxpayer. Its OKVED, OKFS and OKOPF values
                // come from the SE-prefixed editors, not from the legal-person editors used in the
                // shared block.
                case TaxPayerTypeEnum.Individual:
                    var selfEmployedTaxPayer = SelfEmployedTaxPayerEdit.CreateTaxPayer();
                    selfEmployedTaxPayer.Ogrnip = OgrnipTextEdit.Text;
                    selfEmployedTaxPayer.PfrRegnum = PfrRegnumTextEdit.Text;
                    selfEmployedTaxPayer.PfrRegnumSelf = PfrRegnumSelfTextEdit.Text;
                    selfEmployedTaxPayer.FssRegnum = FssRegnumTextEdit.Text;
                    selfEmployedTaxPayer.FssRegnumSelf = FssRegnumSelfTextEdit.Text;

                    selfEmployedTaxPayer.OkvedName = SEActivityNamePopup.Text;
                    selfEmployedTaxPayer.OkvedCode = SEActivityCodeTextEdit.Text;
                    selfEmployedTaxPayer.Okpo = OkpoTextEdit.Text;
                    selfEmployedTaxPayer.Oktmo = OktmoTextEdit.Text;

                    selfEmployedTaxPayer.OkfsName = SEOkfsNamePopup.Text;
                    selfEmployedTaxPayer.OkfsCode = SEOkfsCodeTextEdit.Text;
                    selfEmployedTaxPayer.OkopfName = SEOkopfNamePopup.Text;
                    selfEmployedTaxPayer.OkopfCode = SEOkopfTextEdit.Text;
                    selfEmployedTaxPayer.BookRegNumber = tedSeBookRegNumber.Text;
                    selfEmployedTaxPayer.BookOrderNumber = tedSeBookOrderNumber.Text;

                    newTaxPayer = selfEmployedTaxPayer;
                    break;
                // Any radio-group value not listed above aborts Finish with an exception before
                // anything is created or saved.
                default:
                    throw new Exception("Неверное значение типа налогоплательщика");
            }
            if (newTaxPayer != null)
            {
                // The object's interface decides which page's fields are copied:
                // ILegalPersonTaxPayer gets the organisation editors (ted*), and everything else
                // is treated as a private person.
                var legalPersonTaxPayer = newTaxPayer as ILegalPersonTaxPayer;
                if (legalPersonTaxPayer != null)
                {
                    var legalPerson = legalPersonTaxPayer.GetLegalPerson();
                    legalPerson.BookRegNumber = tedBookRegNumber.Text;
                    legalPerson.BookOrderNumber = tedBookOrderNumber.Text;
                    legalPerson.Inn = tedInn.Text;
                    legalPerson.Kpp = tedKpp.Text;
                    legalPerson.ShortName = tedShortName.Text;
                    legalPerson.FullName = tedFullName.Text;
                    legalPerson.Ogrn = tedOgrn.Text;

                    // The INN registration certificate is filled from the registration editors,
                    // and its CertificateType is set to 1 no matter what the form shows.
                    legalPerson.InnRegCertificate.Series = tedRegSeries.Text;
                    legalPerson.InnRegCertificate.CertificateNumber = tedRegNumber.Text;
                    legalPerson.InnRegCertificate.IssueDate = dedRegDate.DateTime;
                    legalPerson.InnRegCertificate.IssueOrg = tedRegDesc.Text;
                    legalPerson.InnRegCertificate.CertificateType = 1;
                    legalPerson.PfrNumber = tedPfrRegNumber.Text;
                    legalPerson.FssRegNumber = tedFssRegNumber.Text;
                    legalPerson.FssAddCode = tedFssAddCode.Text;

                    legalPerson.RegAddress.Apartment = tedApartment.Text;
                    legalPerson.RegAddress.Area = tedArea.Text;
                    legalPerson.RegAddress.Block = tedBlock.Text;
                    legalPerson.RegAddress.Building = tedBuilding.Text;
                    legalPerson.RegAddress.City = tedCity.Text;
                    legalPerson.RegAddress.CountryId = lueCountry.EditValue != null ? Convert.ToInt32(lueCountry.EditValue) : (int?)default(int?); ;
                    legalPerson.RegAddress.Locality = tedLocality.Text;
                    legalPerson.RegAddress.NonStruct = medDescription.Text;
                    legalPerson.RegAddress.RegionId = lueRegion.EditValue != null ? Convert.ToInt32(lueRegion.EditValue) : (int?)default(int?); ;
                    legalPerson.RegAddress.Street = tedStreet.Text;
                    legalPerson.RegAddress.ZipCode = tedZipCode.Text;
                    legalPerson.Email = tedEmail.Text;
                    legalPerson.Fax = tedFax.Text;
                    legalPerson.Phone = tedPhoneNumber.Text;

                    // When the checkbox is on, PostAddress is left exactly as GetLegalPerson
                    // returned it; only IsSameAddress records the choice.
                    legalPerson.IsSameAddress = cedSameAsRegAddress.Checked;
                    if (!legalPerson.IsSameAddress)
                    {
                        legalPerson.PostAddress.Apartment = tedApartmentPost.Text;
                        legalPerson.PostAddress.Area = tedAreaPost.Text;
                        legalPerson.PostAddress.Block = tedBlockPost.Text;
                        legalPerson.PostAddress.Building = tedBuildingPost.Text;
                        legalPerson.PostAddress.City = tedCityPost.Text;
                        legalPerson.PostAddress.CountryId = lueCountryPost.EditValue != null ? Convert.ToInt32(lueCountryPost.EditValue) : (int?)default(int?); ;
                        legalPerson.PostAddress.Locality = tedLocalityPost.Text;
                        legalPerson.PostAddress.NonStruct = medDescriptionPost.Text;
                        legalPerson.PostAddress.RegionId = lueRegionPost.EditValue != null ? Convert.ToInt32(lueRegionPost.EditValue) : (int?)default(int?); ;
                        legalPerson.PostAddress.Street = tedStreetPost.Text;
                        legalPerson.PostAddress.ZipCode = tedZipCodePost.Text;
                    }

                    legalPerson.Okpo = tedOkpo.Text;
                    legalPerson.IndustryName = tedIndustry.Text;
                    legalPerson.Okogu = tedOkogu.Text;
                    legalPerson.Okato = tedOkato.Text;
                    legalPerson.Oktmo = tedOktmo.Text;
                    legalPerson.OkvedName = ActivityNameEdit.Text;
                    legalPerson.OkvedCode = ActivityCodeEdit.Text;
                    legalPerson.OkfsName = sluOkfs.Text;
                    legalPerson.OkfsCode = tedOkfs.Text;
                    legalPerson.OkopfName = sluOkopf.Text;
                    legalPerson.OkopfCode = tedOkopf.Text;
                }
                else
                {
                    // This branch requires every type that does not implement ILegalPersonTaxPayer
                    // to implement IPrivatePersonTaxPayer. Otherwise the "as" cast yields null and
                    // the next line throws a NullReferenceException.
                    var privatePersonTaxPayer = newTaxPayer as IPrivatePersonTaxPayer;
                    var person = privatePersonTaxPayer.GetPrivatePerson();

                    person.LastName = LastNameTextEdit.Text;
                    person.FirstName = FirstNameTextEdit.Text;
                    person.PatrName = PatrNameTextEdit.Text;
                    person.Inn = InnTextEdit.Text;
                    // Gender is 0 when IsMailGender is checked and 1 otherwise.
                    person.Gender = IsMailGender.Checked ? (byte)0 : (byte)1;
                    // EditValue is cast straight to DateTime?, so an empty editor gives null, and
                    // a value of any other type would throw InvalidCastException.
                    person.BirthDate = (DateTime?)BirthDateEdit.EditValue;
                    person.BirthPlace = BirthPlaceTextEdit.Text;

                    // Citizenship, identity-document type, and address country and region all use
                    // the same null-to-null, otherwise Convert.ToInt32 conversion.
                    person.CitizenshipId = CitizenshipLookUp.EditValue != null ? Convert.ToInt32(CitizenshipLookUp.EditValue) : (int?)default(int?);

                    person.IdentityCard.CertificateType = PersonalIdentityTypeLookup.EditValue != null ? Convert.ToInt32(PersonalIdentityTypeLookup.EditValue) : (int?)default(int?); ;
                    person.IdentityCard.Series = IdCardSeriesText.Text;
                    person.IdentityCard.CertificateNumber = IdCardNumberText.Text;
                    person.IdentityCard.IssueDate = (DateTime?)IssueDateEdit.EditValue;
                    person.IdentityCard.IssueOrg = IssueOrgText.Text;
                    person.IdentityCard.IssueOrgCode = IssueCodeOrg.Text;

                    person.Address.Apartment = SEAppartmentTextEdit.Text;
                    person.Address.Area = SEAreaTextEdit.Text;
                    person.Address.Block = SEBlockTextEdit.Text;
                    person.Address.Building = SEBuildingTextEdit.Text;
                    person.Address.City = SECityTextEdit.Text;
                    person.Address.CountryId = CountryLookUp.EditValue != null ? Convert.ToInt32(CountryLookUp.EditValue) : (int?)default(int?); ;
                    person.Address.Locality = LocalityTextEdit.Text;
                    person.Address.NonStruct = NonStructMemo.Text;
                    person.Address.RegionId = RegionLookUp.EditValue != null ? Convert.ToInt32(RegionLookUp.EditValue) : (int?)default(int?); ;
                    person.Address.Street = StreetTextEdit.Text;
                    person.Address.ZipCode = ZipCodeTextEdit.Text;


                    person.HomePhone = HomePhoneTextEdit.Text;
                    person.WorkPhone = WorkPhoneTextEdit.Text;
                    person.ForeignAddress = ForeignAddressTextEdit.Text;
                    person.Snils = SnilsTextEdit.Text;
                }

                // CSLA's Save persists the object and returns the saved instance. Any exception it
                // throws leaves this handler, and e.Cancel is never set here.
                newTaxPayer = (ITaxPayer)((Csla.Core.ISavable)newTaxPayer).Save();
            }
        }

        /// <summary>
        /// Фокус ушёл с поля ИНН.
        /// </summary>
        private void tedInn_Leave(object sender, EventArgs e)
        {
            // The checksum check runs only after the mask check passes, so text in the wrong
            // format never reaches InnCrcValidate.
            var isMatch = InnMaskValidate(tedInn.Text);
            if (isMatch)
            {
                InnCrcValidate(tedInn.Text);
            }
        }

        private void tedInn_Validated(object sender, EventArgs e)
        {
        }

        private void wizardControl_CustomizeCommandButtons(object sender,
            CustomizeCommandButtonsEventArgs e)
        {
            // On the last page the Finish button is relabelled "Готово" ("Done"). On the
            // taxpayer-type page, the first step of the wizard, Back is hidden.
            if (e.Page == wzpLastChance)
            {
                e.FinishButton.Text = "Готово";
            }
            else if (e.Page == wpTaxPayerType)
            {
                e.PrevButton.Visible = false;
            }
        }

        /// <summary>
        /// Click мастера.
        /// </summary>
        private void wizardControl_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// DobleClick грида ОКВЭД.
        /// </summary>
        private void ActivityGridView_DoubleClick(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// KeyDown грида ОКВЭД.
        /// </summary>
        private void ActivityGridView_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter copies the focused row's Name and Code columns into an editor pair and closes
            // that popup.
            if (e.KeyCode == Keys.Return)
            {
                var gridView = (GridView)sender;
                // One OKVED grid serves two popups, so the current taxpayer type picks the target:
                // the SE editors for Individual, and ActivityNameEdit/ActivityCodeEdit for every
                // other type.
                if((TaxPayerTypeEnum)rgTaxPayerType.EditValue == TaxPayerTypeEnum.Individual)
                {
                    SEActivityNamePopup.EditValue = gridView.GetRowCellValue(gridView.FocusedRowHandle, gridView.Columns["Name"]).ToString();
                    SEActivityCodeTextEdit.EditValue = gridView.GetRowCellValue(gridView.FocusedRowHandle, gridView.Columns["Code"]).ToString();
                    SEActivityNamePopup.ClosePopup();
                }
                else
                {
                    ActivityNameEdit.EditValue = gridView.GetRowCellValue(
                    gridView.FocusedRowHandle, gridView.Columns["Name"]).ToString();
                    ActivityCodeEdit.EditValue = gridView.GetRowCellValue(
                        gridView.FocusedRowHandle, gridView.Columns["Code"]).ToString();
                    // The popup is closed only after both the name and the code are set, so the
                    // pair is always updated together.
                    ActivityNameEdit.ClosePopup();
                }
            }
        }

        /// <summary>
        /// KeyDown контрола ActivityCodeEdit.
        /// </summary>
        private void ActivityCodeEdit_KeyDown(object sender, KeyEventArgs e)
        {
        }

        /// <summary>
        /// Click грида ОКВЭД.
        /// </summary>
        private void ActivityGridView_Click(object sender, EventArgs e)
        {
            var gridView = (GridView)sender;
            // Control.MousePosition is in screen coordinates. It is converted to the grid
            // control's client coordinates before CalcHitInfo can tell what was clicked.
            var point = gridView.GridControl.PointToClient(Control.MousePosition);
            GridHitInfo info = gridView.CalcHitInfo(point);
            // Only clicks on a row or a row cell select a code; clicks on headers, scroll bars or
            // empty space do nothing.
            if (info.InRow || info.InRowCell)
            {
                // Same target choice as the Enter handler, but the row comes from the hit test's
                // RowHandle instead of the focused row.
                if ((TaxPayerTypeEnum)rgTaxPayerType.EditValue == TaxPayerTypeEnum.Individual)
                {
                    SEActivityNamePopup.EditValue = gridView.GetRowCellValue(info.RowHandle, gridView.Columns["Name"]).ToString();
                    SEActivityCodeTextEdit.EditValue = gridView.GetRowCellValue(info.RowHandle, gridView.Columns["Code"]).ToString();
                    SEActivityNamePopup.ClosePopup();
                }
                else
                {
                    ActivityNameEdit.EditValue = gridView.GetRowCellValue(
                    info.RowHandle, gridView.Columns["Name"]).ToString();
                    ActivityCodeEdit.EditValue = gridView.GetRowCellValue(
                        info.RowHandle, gridView.Columns["Code"]).ToString();
                    // The popup is closed only after both ActivityNameEdit and ActivityCodeEdit
                    // are set.
                    ActivityNameEdit.ClosePopup();
                }
            }
        }

        private void ForeignOrgRepTaxPayerPage_Paint(object sender, PaintEventArgs e)
        {

        }
    }
}
