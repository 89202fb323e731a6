/*
 * Event handlers for the taxpayer add/edit form. A row picked in the OKFS or OKOPF popup grid, by
 * mouse click or Enter, copies its Name and Code into one of two editor pairs, chosen by whether
 * rgTaxPayerType holds Individual. Delete clears several lookups, Up/Down arrows move focus by
 * simulating Tab, and several editors get custom invalid-value messages. Three address buttons
 * copy form fields into an AddressEdit, show KladrForm, and write the object back on OK. Two
 * buttons either open or copy a string made of a constant prefix plus the INN text.
 */
namespace DrasaVex.Client.Desktop.TaxPayer
{
    #region << Using >>

    using System;
    using System.Windows.Forms;
    using DevExpress.XtraEditors.Controls;
    using Domain.Enums;
    using Forms.Kladr;
    using DrasaVex.Client.UserInterface;
    using DrasaVex.Core;
    using DrasaVex.Domain.Address.Edit;

    #endregion

    /// <summary>
    /// Add/Edit taxpayer dialog.
    /// </summary>
    public partial class AddTaxPayerWizard : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Only Enter commits the focused row; other keys are left to the grid. The cast assumes
        /// this handler is attached only to a GridView.
        /// </summary>
        private void OkfsGridView_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                var view = (DevExpress.XtraGrid.Views.Grid.GridView)sender;
                // The selected taxpayer type picks the target editors: Individual fills the SE*
                // popup and code box, and every other type fills sluOkfs and tedOkfs.
                if ((TaxPayerTypeEnum)rgTaxPayerType.EditValue == TaxPayerTypeEnum.Individual)
                {
                    // ToString needs non-null Name and Code cells in that row. The popup is closed
                    // only after both editors have been set.
                    SEOkfsNamePopup.EditValue = view.GetRowCellValue(view.FocusedRowHandle, view.Columns["Name"]).ToString();
                    SEOkfsCodeTextEdit.EditValue = view.GetRowCellValue(view.FocusedRowHandle, view.Columns["Code"]).ToString();
                    SEOkfsNamePopup.ClosePopup();
                }
                else
                {
                    sluOkfs.EditValue = view.GetRowCellValue(view.FocusedRowHandle, view.Columns["Name"]).ToString();
                    tedOkfs.EditValue = view.GetRowCellValue(view.FocusedRowHandle, view.Columns["Code"]).ToString();
                    sluOkfs.ClosePopup();
                }
            }
        }



        /// <summary>
        /// Click carries no coordinates, so the clicked row is found from the current mouse
        /// position. The position is converted from screen to grid-control client space before
        /// hit-testing.
        /// </summary>
        private void OkfsGridView_Click(object sender, EventArgs e)
        {
            var view = (DevExpress.XtraGrid.Views.Grid.GridView)sender;
            var pt = view.GridControl.PointToClient(System.Windows.Forms.Control.MousePosition);
            var info = view.CalcHitInfo(pt);

            // Clicks on headers, empty area or scrollbars are neither InRow nor InRowCell, so they
            // are ignored and the popup stays open.
            if (info.InRow || info.InRowCell)
            {
                if ((TaxPayerTypeEnum)rgTaxPayerType.EditValue == TaxPayerTypeEnum.Individual)
                {
                    // This handler reads the hit-tested row handle, unlike the Enter handler,
                    // which uses FocusedRowHandle.
                    SEOkfsNamePopup.EditValue = view.GetRowCellValue(info.RowHandle, view.Columns["Name"]).ToString();
                    SEOkfsCodeTextEdit.EditValue = view.GetRowCellValue(info.RowHandle, view.Columns["Code"]).ToString();
                    SEOkfsNamePopup.ClosePopup();
                }
                else
                {
                    sluOkfs.EditValue = view.GetRowCellValue(info.RowHandle, view.Columns["Name"]).ToString();
                    tedOkfs.EditValue = view.GetRowCellValue(info.RowHandle, view.Columns["Code"]).ToString();
                    sluOkfs.ClosePopup();
                }
            }
        }

        /// <summary>
        /// Same hit-test and taxpayer-type branching as the OKFS click handler, but it fills the
        /// OKOPF editor pairs.
        /// </summary>
        private void OkopfGridView_Click(object sender, EventArgs e)
        {
            var view = (DevExpress.XtraGrid.Views.Grid.GridView)sender;

            var pt = view.GridControl.PointToClient(System.Windows.Forms.Control.MousePosition);
            var info = view.CalcHitInfo(pt);

            if (info.InRow || info.InRowCell)
            {
                if ((TaxPayerTypeEnum)rgTaxPayerType.EditValue == TaxPayerTypeEnum.Individual)
                {
                    SEOkopfNamePopup.EditValue = view.GetRowCellValue(info.RowHandle, view.Columns["Name"]).ToString();
                    SEOkopfTextEdit.EditValue = view.GetRowCellValue(info.RowHandle, view.Columns["Code"]).ToString();
                    SEOkopfNamePopup.ClosePopup();
                }
                else
                {
                    sluOkopf.EditValue = view.GetRowCellValue(info.RowHandle, view.Columns["Name"]).ToString();
                    tedOkopf.EditValue = view.GetRowCellValue(info.RowHandle, view.Columns["Code"]).ToString();
                    sluOkopf.ClosePopup();
                }
            }
        }

        /// <summary>
        /// Enter-key counterpart for the OKOPF grid. It takes the focused row and the same
        /// Individual versus other split.
        /// </summary>
        private void OkopfGridView_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                var view = (DevExpress.XtraGrid.Views.Grid.GridView)sender;
                if ((TaxPayerTypeEnum)rgTaxPayerType.EditValue == TaxPayerTypeEnum.Individual)
                {
                    SEOkopfNamePopup.EditValue = view.GetRowCellValue(view.FocusedRowHandle, view.Columns["Name"]).ToString();
                    SEOkopfTextEdit.EditValue = view.GetRowCellValue(view.FocusedRowHandle, view.Columns["Code"]).ToString();
                    SEOkopfNamePopup.ClosePopup();
                }
                else
                {
                    sluOkopf.EditValue = view.GetRowCellValue(view.FocusedRowHandle, view.Columns["Name"]).ToString();
                    tedOkopf.EditValue = view.GetRowCellValue(view.FocusedRowHandle, view.Columns["Code"]).ToString();
                    sluOkopf.ClosePopup();
                }
            }
        }

        /// <summary>
        /// Runs when focus leaves InnTextEdit. The boolean from the mask check only gates the
        /// check-digit call, and the result of that second call is not used here.
        /// </summary>
        private void InnTextEdit_Leave(object sender, EventArgs e)
        {
            var mask = InnMaskValidate(InnTextEdit.Text);
            if(mask) // сначала маска
                InnCrcValidate(InnTextEdit.Text); // потом контр. разряды
        }

        private void OgrnipTextEdit_EditValueChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Delete sets EditValue to null, leaving the lookup with no selection. Other keys keep
        /// their normal lookup behavior, and the handlers below follow the same pattern.
        /// </summary>
        private void PersonalIdentityTypeLookup_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Delete) PersonalIdentityTypeLookup.EditValue = null;
        }

        private void CitizenshipLookUp_MouseDown(object sender, MouseEventArgs e)
        {
        }

        private void CitizenshipLookUp_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Delete) CitizenshipLookUp.EditValue = null;
        }

        private void PersonalIdentityTypeLookup_EditValueChanged(object sender, EventArgs e)
        {
        }

        private void CountryLookUp_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Delete) CountryLookUp.EditValue = null;
        }

        private void RegionLookUp_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Delete) RegionLookUp.EditValue = null;
        }

        /// <summary>
        /// Replaces the editor's default message with custom text when the editor rejects the
        /// entered value as invalid for its format.
        /// </summary>
        private void tedPfrRegNumber_InvalidValue(object sender, InvalidValueExceptionEventArgs e)
        {
            e.ErrorText = "Неверный формат регистрационного номера в ПФР";
        }




        private void tabNavigationPage2_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
        {

        }


        private void PfrRegnumTextEdit_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
        }

        private void PfrRegnumSelfTextEdit_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
        }

        private void SnilsTextEdit_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
        }




        /// <summary>
        /// Same message as the tedPfrRegNumber handler, for the PfrRegnumTextEdit editor.
        /// </summary>
        private void PfrRegnumTextEdit_InvalidValue(object sender, DevExpress.XtraEditors.Controls.InvalidValueExceptionEventArgs e)
        {
            e.ErrorText = "Неверный формат регистрационного номера в ПФР";
        }

        /// <summary>
        /// Same custom message again, for the PfrRegnumSelfTextEdit editor.
        /// </summary>
        private void PfrRegnumSelfTextEdit_InvalidValue(object sender, DevExpress.XtraEditors.Controls.InvalidValueExceptionEventArgs e)
        {
            e.ErrorText = "Неверный формат регистрационного номера в ПФР";

        }

        /// <summary>
        /// Custom error text shown when SnilsTextEdit rejects a value.
        /// </summary>
        private void SnilsTextEdit_InvalidValue(object sender, DevExpress.XtraEditors.Controls.InvalidValueExceptionEventArgs e)
        {
            e.ErrorText = "Неверный формат СНИЛС";
        }






        /// <summary>
        /// Makes arrow keys act as Tab navigation: Down sends Tab, and Up sends Shift+Tab, because
        /// "+" is the SendKeys Shift modifier. Setting Handled keeps the editor from also acting on
        /// the arrow. Any other key passes through untouched.
        /// </summary>
        private static void UpDownHandler(System.Windows.Forms.KeyEventArgs e)
        {
            if (e.KeyCode == System.Windows.Forms.Keys.Down)
            {
                System.Windows.Forms.SendKeys.Send("{TAB}");
                e.Handled = true;
            }
            else if (e.KeyCode == System.Windows.Forms.Keys.Up)
            {
                System.Windows.Forms.SendKeys.Send("+{TAB}");
                e.Handled = true;
            }
        }

        /// <summary>
        /// Instance-signature wrapper, so any number of editors can subscribe the same static
        /// Up/Down logic as a KeyDown handler.
        /// </summary>
        private void KeyDownHandler(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            UpDownHandler(e);
        }

        /// <summary>
        /// Handles Down only, so Up keeps the editor's default behavior here.
        /// </summary>
        private void tedOkpo_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (e.KeyCode == System.Windows.Forms.Keys.Down)
            {
                System.Windows.Forms.SendKeys.Send("{TAB}");
                e.Handled = true;

            }
        }

        /// <summary>
        /// The mirror case: only Up moves focus backward, and Down keeps its default behavior in
        /// this editor.
        /// </summary>
        private void tedOkopf_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (e.KeyCode == System.Windows.Forms.Keys.Up)
            {
                System.Windows.Forms.SendKeys.Send("+{TAB}");
                e.Handled = true;
            }
        }

        #region Обработчики событий для кнопок КЛАДР



        /// <summary>
        /// Snapshots the address editors into an AddressEdit. Country and region lookup values are
        /// converted with Convert.ToInt32, and a null EditValue stays null.
        /// </summary>
        private void btnKladr_Click(object sender, EventArgs e)
        {
            AddressEdit address = new AddressEdit
            {
                Apartment = tedApartment.Text,
                Area = tedArea.Text,
                Block = tedBlock.Text,
                Building = tedBuilding.Text,
                City = tedCity.Text,
                CountryId =
                    lueCountry.EditValue != null ? (int?)Convert.ToInt32(lueCountry.EditValue) : null,
                Locality = tedLocality.Text,
                NonStruct = medDescription.Text,
                RegionId =
                    lueRegion.EditValue != null ? (int?)Convert.ToInt32(lueRegion.EditValue) : null,
                Street = tedStreet.Text,
                ZipCode = tedZipCode.Text
            };

            // The values later written back are read from this same address object after the
            // dialog closes.
            var kladrForm = new KladrForm(address, false);

            // Any result other than OK leaves every editor unchanged.
            if (kladrForm.ShowDialog() == DialogResult.OK)
            {
                tedApartment.Text = address.Apartment;
                tedArea.Text = address.Area;
                tedBlock.Text = address.Block;
                tedBuilding.Text = address.Building;
                tedCity.Text = address.City;
                // CountryId and RegionId go back as int?; a null value leaves the lookup with no
                // selection.
                lueCountry.EditValue = address.CountryId;
                tedLocality.Text = address.Locality;
                medDescription.Text = address.NonStruct;
                lueRegion.EditValue = address.RegionId;
                tedStreet.Text = address.Street;
                tedZipCode.Text = address.ZipCode;
            }
        }

        /// <summary>
        /// Same round-trip through KladrForm as btnKladr_Click, but over the editors with the Post
        /// suffix.
        /// </summary>
        private void btnKladrPost_Click(object sender, EventArgs e)
        {
            AddressEdit address = new AddressEdit
            {
                Apartment = tedApartmentPost.Text,
                Area = tedAreaPost.Text,
                Block = tedBlockPost.Text,
                Building = tedBuildingPost.Text,
                City = tedCityPost.Text,
                CountryId =
                    lueCountryPost.EditValue != null ? (int?)Convert.ToInt32(lueCountryPost.EditValue) : null,
                Locality = tedLocalityPost.Text,
                NonStruct = medDescriptionPost.Text,
                RegionId =
                    lueRegionPost.EditValue != null ? (int?)Convert.ToInt32(lueRegionPost.EditValue) : null,
                Street = tedStreetPost.Text,
                ZipCode = tedZipCodePost.Text
            };

            // As in btnKladr_Click, the fields are read back from the same address instance after
            // the dialog closes.
            var kladrForm = new KladrForm(address, false);

            // Cancel leaves the Post editors unchanged.
            if (kladrForm.ShowDialog() == DialogResult.OK)
            {
                tedApartmentPost.Text = address.Apartment;
                tedAreaPost.Text = address.Area;
                tedBlockPost.Text = address.Block;
                tedBuildingPost.Text = address.Building;
                tedCityPost.Text = address.City;
                lueCountryPost.EditValue = address.CountryId;
                tedLocalityPost.Text = address.Locality;
                medDescriptionPost.Text = address.NonStruct;
                lueRegionPost.EditValue = address.RegionId;
                tedStreetPost.Text = address.Street;
                tedZipCodePost.Text = address.ZipCode;
            }
        }

        private void lueCountry_EditValueChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Same round-trip for the individual's editors, which mix the SE* prefix with unprefixed
        /// names such as LocalityTextEdit and StreetTextEdit.
        /// </summary>
        private void butKladrIndivid_Click(object sender, EventArgs e)
        {
            AddressEdit address = new AddressEdit
            {
                Apartment = SEAppartmentTextEdit.Text,
                Area = SEAreaTextEdit.Text,
                Block = SEBlockTextEdit.Text,
                Building = SEBuildingTextEdit.Text,
                City = SECityTextEdit.Text,
                CountryId =
                    CountryLookUp.EditValue != null ? (int?)Convert.ToInt32(CountryLookUp.EditValue) : null,
                Locality = LocalityTextEdit.Text,
                NonStruct = NonStructMemo.Text,
                RegionId =
                    RegionLookUp.EditValue != null ? (int?)Convert.ToInt32(RegionLookUp.EditValue) : null,
                Street = StreetTextEdit.Text,
                ZipCode = ZipCodeTextEdit.Text
            };

            var kladrForm = new KladrForm(address, false);

            // Only OK writes the edited address back. For example, a null CountryId clears
            // CountryLookUp.
            if (kladrForm.ShowDialog() == DialogResult.OK)
            {
                SEAppartmentTextEdit.Text = address.Apartment;
                SEAreaTextEdit.Text = address.Area;
                SEBlockTextEdit.Text = address.Block;
                SEBuildingTextEdit.Text = address.Building;
                SECityTextEdit.Text = address.City;
                CountryLookUp.EditValue = address.CountryId;
                LocalityTextEdit.Text = address.Locality;
                NonStructMemo.Text = address.NonStruct;
                RegionLookUp.EditValue = address.RegionId;
                StreetTextEdit.Text = address.Street;
                ZipCodeTextEdit.Text = address.ZipCode;
            }
        }

        #endregion 

        #region Обработчики событий для кнопок по работе с ФНС

        /// <summary>
        /// Opens the prefix plus the INN text through Process.Start, which hands the string to the
        /// shell's default handler. The INN text is appended exactly as typed, without trimming.
        /// </summary>
        private void simpleButton2_Click(object sender, EventArgs e)
        {
            // A null, empty or whitespace-only INN shows an error and returns before anything is
            // launched.
            if (string.IsNullOrWhiteSpace(tedInn.Text))

            {
                OiDialogs.ErrorMsgBox(@"Необходимо заполнить поле ИНН.", null);
                return;
            }
            System.Diagnostics.Process.Start(B2Constants.KonturFocus + tedInn.Text);
        }

        private void simpleButton1_Click(object sender, EventArgs e)
        {
            // Puts the same prefix-plus-INN string on the clipboard as plain text. No blank check
            // is done here, so an empty tedInn gives just the prefix.
            System.Windows.Forms.Clipboard.SetData(System.Windows.Forms.DataFormats.Text, B2Constants.KonturFocus + tedInn.Text);

        }
        

        #endregion 

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Designer dispose pattern: components holds designer-created non-control components
            // and is released only on an explicit Dispose call, not from a finalizer. base.Dispose
            // still runs in both cases.
            if(disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
