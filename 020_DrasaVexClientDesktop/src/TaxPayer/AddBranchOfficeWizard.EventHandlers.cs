/*
 * Event handlers for a wizard form that creates a branch office under a head taxpayer. The
 * handlers pick classifier values from a grid, clear lookups with the Delete key, fill the postal
 * address through an address dialog, and, on Finish, check the input, build a taxpayer of the
 * chosen type and save it. Finish runs its checks in a fixed order, and any refusal sets e.Cancel
 * so the wizard stays open on its current page. Finish and the address button read the same postal
 * controls and turn an empty lookup into a null id, so a value cleared with Delete is stored as no
 * country or region.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DrasaVex.Client.Desktop.Forms.Kladr;
using DrasaVex.Client.Desktop.TaxPayer;
using DrasaVex.Domain;
using DrasaVex.Domain.Address.Edit;
using DrasaVex.Domain.Enums;
using DrasaVex.Domain.Interfaces;
using DrasaVex.Client.Main.ViewModel;
using DrasaVex.Domain.BankTaxPayer.Edit;
using DrasaVex.Domain.ForeignOrgRepTaxPayer.Edit;
using DrasaVex.Domain.InsuranceTaxPayer.Edit;
using DrasaVex.Domain.LegalPerson.Edit;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraWizard;
using DrasaVex.Domain.BranchOffice.Edit;
using DrasaVex.Domain.BudgetTaxPayer.Edit;
using DrasaVex.Domain.NongovPfTaxPayer.Edit;
using DrasaVex.Domain.OsnoTaxPayer.Edit;
using DrasaVex.Domain.TaxPayer.Command;
using TaxPayerTypeEnum = DrasaVex.Domain.Enums.TaxPayerTypeEnum;

namespace DrasaVex.Client.Desktop.TaxPayer
{
    public partial class AddBranchOfficeWizard : DevExpress.XtraEditors.XtraForm
    {
        #region ранний код
        /// <summary>
        /// Выбор ОКФС из списка на закладке Классификаторы
        /// </summary>
        private void OkfsGridView_Click(object sender, EventArgs e)
        {
            // The cast assumes this handler is attached only to a GridView; any other sender
            // throws InvalidCastException.
            GridView view = (GridView)sender;
            // Click carries no coordinates, so the global mouse position is converted into the
            // grid's client space before hit testing.
            Point pt = view.GridControl.PointToClient(Control.MousePosition);
            var hitInfo = view.CalcHitInfo(pt);
            // Clicks on headers, empty space or anything else that is not a data row leave both
            // OKFS editors unchanged.
            if (!hitInfo.InDataRow)
                return;

            // Takes the row under the cursor. A null Name or Code cell gives an empty string.
            sluOkfs.EditValue = System.Convert.ToString(view.GetRowCellValue(hitInfo.RowHandle, view.Columns["Name"]));
            tedOkfs.EditValue = System.Convert.ToString(view.GetRowCellValue(hitInfo.RowHandle, view.Columns["Code"]));
            // The popup is closed only after both editors are set, so the name and code always
            // come from the same row.
            sluOkfs.ClosePopup();
        }

        private void wizardControl_CustomizeCommandButtons(object sender, CustomizeCommandButtonsEventArgs e)
        {
            // On the organization page the Finish button gets its label from this handler.
            if (e.Page == OrganizationPage)
            {
                e.FinishButton.Text = "Готово";
            }
            else if (e.Page == BranchTaxPayerTypePage)
            {
                // Hiding Back here keeps the user from stepping back off the taxpayer type page.
                e.PrevButton.Visible = false;
            }
        }

        #region Работа с КПП

        private void tedKpp_Validating(object sender, CancelEventArgs e)
        {
        }

        private void tedKpp_KeyPress(object sender, KeyPressEventArgs e)
        {
        }

        #endregion Работа с КПП

        #region Create and Save BranchOffice

        private void wizardControl_FinishClick(object sender, CancelEventArgs e) // Кнопка готово в конце визарда
        {

            // The name check fails only when both names are blank or whitespace, so either name
            // alone is enough to pass.
            if (string.IsNullOrWhiteSpace(tedFullName.Text) && string.IsNullOrWhiteSpace(tedShortName.Text))
            {
                XtraMessageBox.Show("Хотя все поля в сведениях о подразделении сейчас заполнять и необязательно,\nнеобходимо указать хотя бы одно из его названий (краткое или полное).",
                    "Ошибка", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                e.Cancel = true;
                return;
            }

            // The prompt also appears whenever the KPP field is empty, whatever ValidateKpp
            // returns; answering Yes skips the KPP rule and continues with the next check.
            if (!ValidateKpp() || string.IsNullOrEmpty(tedKpp.Text))
            {
                if (XtraMessageBox.Show("КПП должен состоять ровно из 9 цифр.\n\nПродолжить, несмотря на ошибки?",
                    "Проверка перед записью в базу данных", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.No)
                {
                    tedKpp.Focus();
                    e.Cancel = true;
                    return;
                }
            }

            // Unlike the KPP check, a PFR number that does not match its mask cannot be
            // overridden: the only exit is cancelling.
            if (!tedPfrRegNumber.MaskBox.IsMatch)
            {
                // DoValidate makes the editor run its own validation, so its error text comes from
                // tedPfrRegNumber_InvalidValue and matches the message box.
                tedPfrRegNumber.DoValidate();
                DevExpress.XtraEditors.XtraMessageBox.Show("Неверный формат регистрационного номера в ПФР.",
                                     "Проверка перед записью в базу данных",
                                     MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                tedPfrRegNumber.Focus();
                e.Cancel = true;
                return;
            }
            // Duplicates are looked up by the head's INN plus the entered KPP; answering Yes
            // deliberately creates a second branch with the same KPP.
            if (IsExistBranchOfficeCommand.Execute(tedInn.Text, tedKpp.Text))
            {
                if (XtraMessageBox.Show(string.Format(
                    "У головной организации уже имеется обособленное подразделение\nс указанным КПП ({0}).\nРекомендуется использовать уже имеющееся подразделение.\n\nСоздавать новое обособленное подразделение (с дублирующимся КПП)?",
                    tedKpp.Text), "Проверка перед записью в базу данных", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) ==
                    DialogResult.No)
                {
                    e.Cancel = true;
                    return;
                }
            }
            ITaxPayer newTaxPayer = null;
            // The unbox requires EditValue to hold a boxed TaxPayerTypeEnum or its underlying
            // integer; a null value throws, and any value outside the six cases reaches the
            // default and throws.
            switch ((TaxPayerTypeEnum)rgTaxPayerType.EditValue) // для объединения
            {
                case TaxPayerTypeEnum.Osno:
                    newTaxPayer = OsnoTaxPayerEdit.CreateTaxPayer();
                    break;
                case TaxPayerTypeEnum.Credit:
                    // Only the credit, insurance, budget and foreign representative types copy
                    // extra fields; Osno and NongovPf use the created object as it is.
                    var bankTaxPayer = BankTaxPayerEdit.CreateTaxPayer();
                    bankTaxPayer.RegNumber = tedBankRegNumber.Text;
                    bankTaxPayer.Bik = tedBik.Text;
                    bankTaxPayer.Mfo = tedMfo.Text;
                    bankTaxPayer.ReportReceiver = tedReportReceiver.Text;
                    newTaxPayer = bankTaxPayer;
                    break;
                case TaxPayerTypeEnum.Insurance:
                    var insuranceTaxPayer = InsuranceTaxPayerEdit.CreateTaxPayer();
                    insuranceTaxPayer.RegNumber = InsuranceRegNumberEdit.Text;
                    newTaxPayer = insuranceTaxPayer;
                    break;
                case TaxPayerTypeEnum.Budget:
                    var budgetTaxPayer = BudgetTaxPayerEdit.CreateTaxPayer();
                    budgetTaxPayer.RbsCode = RbsCodeEdit.Text;
                    budgetTaxPayer.RbsName = RbsNameEdit.Text;
                    newTaxPayer = budgetTaxPayer;
                    break;
                case TaxPayerTypeEnum.ForeignOrgRep:
                    var foreignOrgRepTaxPayer = ForeignOrgRepTaxPayerEdit.CreateTaxPayer();
                    foreignOrgRepTaxPayer.ForeignOrgName = ForeignOrgNameEdit.Text;
                    foreignOrgRepTaxPayer.ForeignTpCode = ForeignTpCodeEdit.Text;
                    foreignOrgRepTaxPayer.RegCountryAddress = RegCountryAddress.Text;
                    // An empty country lookup becomes a null id rather than zero; a selected key
                    // is converted to int, e.g. a boxed 643 becomes 643.
                    foreignOrgRepTaxPayer.RegCountryId = RegCountryLookup.EditValue != null
                        ? System.Convert.ToInt32(RegCountryLookup.EditValue)
                        : (int?)null;
                    foreignOrgRepTaxPayer.LocCountryId = LocCountryLookup.EditValue != null
                        ? System.Convert.ToInt32(LocCountryLookup.EditValue)
                        : (int?)null;
                    newTaxPayer = foreignOrgRepTaxPayer;
                    break;
                case TaxPayerTypeEnum.NongovPf:
                    newTaxPayer = NongovPfTaxPayerEdit.CreateTaxPayer();
                    break;
                default:
                    throw new Exception("Неверное значение типа налогоплательщика");
            }

            // If the created object does not implement ILegalPersonTaxPayer, the handler returns
            // without saving and without setting e.Cancel, so the wizard finishes with nothing
            // stored.
            var legalPersonTaxPayer = newTaxPayer as ILegalPersonTaxPayer;
            if (legalPersonTaxPayer == null)
                return;

            // The legal person record is reached through the taxpayer object, so the fields below
            // are saved together with that taxpayer as part of the branch.
            LegalPersonEdit legalPerson = legalPersonTaxPayer.GetLegalPerson();
            legalPerson.BookRegNumber = BookRegNumberEdit.Text;
            legalPerson.BookOrderNumber = BookOrderNumberEdit.Text;
            legalPerson.Inn = tedInn.Text;
            legalPerson.Kpp = tedKpp.Text;
            legalPerson.ShortName = tedShortName.Text;
            legalPerson.FullName = tedFullName.Text;
            legalPerson.Ogrn = tedOgrn.Text;
            legalPerson.InnRegCertificate.Series = tedRegSeries.Text;
            legalPerson.InnRegCertificate.CertificateNumber = tedRegNumber.Text;
            legalPerson.InnRegCertificate.IssueDate = dedRegDate.DateTime;
            legalPerson.InnRegCertificate.IssueOrg = tedRegDesc.Text;
            // The certificate type is fixed at 1 and does not come from any control.
            legalPerson.InnRegCertificate.CertificateType = 1;
            legalPerson.PfrNumber = tedPfrRegNumber.Text;
            legalPerson.FssRegNumber = tedFssRegNumber.Text;
            legalPerson.FssAddCode = tedFssAddCode.Text;
            legalPerson.Email = tedEmail.Text;
            legalPerson.Fax = tedFax.Text;
            legalPerson.Phone = tedPhoneNumber.Text;
            legalPerson.PostAddress.Apartment = tedApartmentPost.Text;
            legalPerson.PostAddress.Area = tedAreaPost.Text;
            legalPerson.PostAddress.Block = tedBlockPost.Text;
            legalPerson.PostAddress.Building = tedBuildingPost.Text;
            legalPerson.PostAddress.City = tedCityPost.Text;
            // As in the foreign representative case, an empty lookup gives a null id and a
            // selected one is converted to int.
            legalPerson.PostAddress.CountryId = lueCountryPost.EditValue != null ? System.Convert.ToInt32(lueCountryPost.EditValue) : (int?) null;
            legalPerson.PostAddress.Locality = tedLocalityPost.Text;
            legalPerson.PostAddress.NonStruct = medDescriptionPost.Text;
            legalPerson.PostAddress.RegionId = lueRegionPost.EditValue != null ? System.Convert.ToInt32(lueRegionPost.EditValue) : (int?) null;
            legalPerson.PostAddress.Street = tedStreetPost.Text;
            legalPerson.PostAddress.ZipCode = tedZipCodePost.Text;
            legalPerson.Okpo = tedOkpo.Text;
            legalPerson.IndustryName = tedIndustry.Text;
            legalPerson.Okogu = tedOkogu.Text;
            legalPerson.Okato = tedOkato.Text;
            legalPerson.Oktmo = tedOktmo.Text;
            legalPerson.OkvedName = ActivityNameEdit.Text;
            legalPerson.OkvedCode = ActivityCodeEdit.Text;
            // The OKFS name and code come from the two editors that OkfsGridView_Click fills from
            // one grid row.
            legalPerson.OkfsName = sluOkfs.Text;
            legalPerson.OkfsCode = tedOkfs.Text;
            legalPerson.OkopfName = sluOkopf.Text;
            legalPerson.OkopfCode = tedOkopf.Text;

            // Guid.Parse throws if _taxPayerIdHead is null or not a GUID string, and that happens
            // before Save is called.
            _branch.HeadTaxPayerId = Guid.Parse(_taxPayerIdHead);
            _branch.TaxPayer = (Csla.IBusinessBase)newTaxPayer;
            // Save returns the saved object, which replaces _branch; any exception from Save
            // propagates out of the Finish handler.
            _branch = _branch.Save();
        }
        #endregion Create and Save BranchOffice

        #endregion ранний код

        private void lueCountryPost_KeyDown(object sender, KeyEventArgs e)
        {
            // Delete is the only key handled here; it sets the lookup to null, which the save and
            // address code map to a null id.
            if (e.KeyCode == Keys.Delete)
            {
                lueCountryPost.EditValue = null;
            }
        }

        private void lueRegionPost_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Delete)
            {
                lueRegionPost.EditValue = null;
            }
        }

        private void RegCountryLookup_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Delete)
            {
                RegCountryLookup.EditValue = null;
            }
        }

        private void LocCountryLookup_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Delete)
            {
                LocCountryLookup.EditValue = null;
            }
        }

        private void tedPfrRegNumber_InvalidValue(object sender, DevExpress.XtraEditors.Controls.InvalidValueExceptionEventArgs e)
        {
            // This text is also what the editor shows when DoValidate in the Finish handler fails.
            e.ErrorText = "Неверный формат регистрационного номера в ПФР.";
        }

        private void btnKladrPost_Click(object sender, EventArgs e)
        {
            // The address object is built from the current postal controls so the dialog opens
            // with what the user has already typed.
            AddressEdit passportAddress = new AddressEdit
            {
                Apartment = tedApartmentPost.Text,
                Area = tedAreaPost.Text,
                Block = tedBlockPost.Text,
                Building = tedBuildingPost.Text,
                City = tedCityPost.Text,
                CountryId = lueCountryPost.EditValue != null ? System.Convert.ToInt32(lueCountryPost.EditValue) : (int?) null,
                Locality = tedLocalityPost.Text,
                NonStruct = medDescriptionPost.Text,
                RegionId = lueRegionPost.EditValue != null ? System.Convert.ToInt32(lueRegionPost.EditValue) : (int?) null,
                Street = tedStreetPost.Text,
                ZipCode = tedZipCodePost.Text
            };

            // The dialog gets the same instance that is read back below, so its result reaches the
            // form only through that object.
            var form = new KladrForm(passportAddress, false);

            // If the dialog is closed any other way than OK, the postal controls keep their
            // previous values.
            if (form.ShowDialog() == DialogResult.OK)
            {
                tedApartmentPost.Text = passportAddress.Apartment;
                tedAreaPost.Text = passportAddress.Area;
                tedBlockPost.Text = passportAddress.Block;
                tedBuildingPost.Text = passportAddress.Building;
                tedCityPost.Text = passportAddress.City;
                // Assigning a null id clears the lookup, the same as pressing Delete on it.
                lueCountryPost.EditValue = passportAddress.CountryId;
                tedLocalityPost.Text = passportAddress.Locality;
                medDescriptionPost.Text = passportAddress.NonStruct;
                lueRegionPost.EditValue = passportAddress.RegionId;
                tedStreetPost.Text = passportAddress.Street;
                tedZipCodePost.Text = passportAddress.ZipCode;
            }
        }

        private void lueCountryPost_EditValueChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Container components are disposed only on an explicit Dispose call, not from a
            // finalizer.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
