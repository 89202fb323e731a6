/*
 * Handles editor events for a form that edits one CRS account (_oneAccount) and its related grids
 * of citizenships, addresses and controlling persons. Lookup buttons call
 * _crsOthers.GetRefChoiceValues with a dictionary name and the report id. When that call returns
 * true, the chosen key goes into a code property and, for most fields, the display name into the
 * matching Text property. Pattern-backed fields go through GetPattern, which shows an input dialog
 * resolved from the Unity container and writes back only when the dialog returns a result.
 * Delete-key handlers set the same properties back to null. Grid handlers then post the in-place
 * editor and update the focused row so the grid shows the new values.
 */
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Grid;
using DrasaVex.Client.Main.Controller.PatternDialog;
using DrasaVex.Client.Main.Controller.StandardReport;
using DrasaVex.Client.Main.Module.Interface.PatternInputDialog;
using DrasaVex.Client.Main.ViewModel.Parsing.B2W.Pattern;
using DrasaVex.Client.Main.ViewModel.Pattern;
using DrasaVex.Domain.CrsDocument.Edit;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace DrasaVex.Client.Desktop.ConvertExcelXml.Forms
{
    public partial class CrsErrorAccount : XtraForm
    {
        /// <summary>
        /// Returns true and puts the entered text in val only when the dialog gives back a result.
        /// On cancel it returns false and val keeps the value passed in, so callers can always pass
        /// the current field value as both seed and target.
        /// </summary>
        private bool GetPattern(string keyPattern, string reportId, ref string val)
        {
            B2Pattern pattern;
            // The "SF" key is looked up with null in place of the report id. Every other key is
            // looked up for the current report.
            pattern = (keyPattern != "SF") ? B2PatternList.Instance.GetPattern(reportId, keyPattern) : B2PatternList.Instance.GetPattern(null, "SF");
            // The current value of val goes into the pattern input, so the dialog opens with what
            // the field already holds.
            var patternInput = B2PatternManager.GetPatternInput(pattern, reportId, keyPattern, val);
            // The dialog service is resolved through the global service locator's Unity container
            // on every call, not cached on the form.
            var dlg = global::Unity.UnityContainerExtensions.Resolve<IPatternInputDialogService>(CommonServiceLocator.ServiceLocator.Current.GetInstance<global::Unity.IUnityContainer>());
            // A null result means nothing was accepted. Only a non-null result has its Value
            // copied back.
            var r = dlg.ShowDialog(patternInput, null);
            if (r != null)
            {
                val = r.Value;
                return true;
            }
            return false;
        }

        private void CrsErrorAccount_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Clears what B2StandardReport holds for this form's report id once the form has
            // closed, so that report's data does not outlive the editor.
            B2StandardReport.ClearReport(_rp.ReportId);
        }

        private void buttonEdit8_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            // Same pattern as the other lookup buttons: a false return from GetRefChoiceValues
            // leaves both properties untouched. On true, the key goes to the code field and the
            // name to its Text twin.
            string valKey;
            string valName;
            if (_crsOthers.GetRefChoiceValues("dict_tipns", _rp.ReportId, out valKey, out valName))
            {
                _oneAccount.AccTypeText = valName;
                _oneAccount.AccType = valKey;
            }
        }

        /// <summary>
        /// Runs for every painted cell, so the GetFromDict lookup below repeats once per cell of
        /// each row.
        /// </summary>
        private void gridView1_RowCellStyle(object sender, RowCellStyleEventArgs e)
        {
            // The focused row and any selected rows get the same Khaki background. Other rows keep
            // the grid's default background.
            if (gridView1.FocusedRowHandle == e.RowHandle)
            {
                e.Appearance.BackColor = Color.Khaki;
            }
            else if (gridView1.IsRowSelected(e.RowHandle))
            {
                e.Appearance.BackColor = Color.Khaki;
            }
            // Convert.ToInt32 on a null cell value gives 0, so a row with no NumSheet is looked up
            // as sheet 0.
            var i = Convert.ToInt32(gridView1.GetRowCellValue(e.RowHandle, "NumSheet"));
            // Uses the sheet number as the key into that dictionary and colours the text by the
            // description it returns. For example, a sheet whose description is any text other
            // than the no-errors message is shown in red.
            var desc = GetFromDict("010099900099", Convert.ToInt32(i), 0);
            // Only an empty or null description, or exactly the no-errors text "Ошибок нет.",
            // gives green. Any other text, including a slightly different spelling, is treated as
            // an error.
            if (!string.IsNullOrEmpty(desc) && desc != "Ошибок нет.")
            {
                e.Appearance.ForeColor = Color.Red;
            }
            else
            {
                e.Appearance.ForeColor = Color.LimeGreen;
            }
        }

        private void buttonEdit5_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            string valKey;
            string valName;
            if (_crsOthers.GetRefChoiceValues("dict_vlad_type", _rp.ReportId, out valKey, out valName))
            {
                _oneAccount.TypeClientText = valName;
                _oneAccount.TypeClient = valKey;
            }
        }

        private void buttonEdit11_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            string valKey;
            string valName;
            if (_crsOthers.GetRefChoiceValues("ConfirmBeneficiary", _rp.ReportId, out valKey, out valName))
            {
                _oneAccount.B1000000Text = valName;
                _oneAccount.B1000000 = valKey;
            }
        }

        /// <summary>
        /// Delete clears both the code and its display text together, so the pair never shows a
        /// name without a key.
        /// </summary>
        private void buttonEdit8_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Delete)
            {
                _oneAccount.AccType = null;
                _oneAccount.AccTypeText = null;
            }
        }

        private void repositoryItemButtonEdit1_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            // The focused column's field name decides which dictionary or pattern is used for the
            // clicked cell.
            var fn = gridView2.FocusedColumn.FieldName;
            string valKey;
            string valName;
            // A focused row that is not a CrsCitizenshipFlEdit gives null here.
            var one = gridView2.GetFocusedRow() as CrsCitizenshipFlEdit;
            // Citizenship uses the "d02" list and stores the name in CitizenShipText and the key
            // in CitizenShip.
            if (fn == "CitizenShipText")
            {
                if (_crsOthers.GetRefChoiceValues("d02", _rp.ReportId, out valKey, out valName))
                {
                    one.CitizenShipText = valName;
                    one.CitizenShip = valKey;
                }
            }
            else if (fn == "ReasonNoIdText")
            {
                if (_crsOthers.GetRefChoiceValues("ReasonNoTinFL", _rp.ReportId, out valKey, out valName))
                {
                    one.ReasonNoIdText = valName;
                    one.ReasonNoIdCode = valKey;
                }
            }
            else if (fn == "Id")
            {
                var val = one.Id;
                if (GetPattern("INN_FL", _rp.ReportId, ref val))
                {
                    one.Id = val;
                }
            }
            else if (fn == "IdType")
            {
                // IdType passes the current IdType as an extra argument and stores only the
                // returned key. No text column is kept for it.
                if (_crsOthers.GetRefChoiceValues("Type_TIN", _rp.ReportId, out valKey, out valName, one.IdType))
                {
                    one.IdType = valKey;
                }
            }
            else return;
            // Runs for every recognised column even when the choice was cancelled. PostEditor
            // saves the active cell editor's value, and UpdateCurrentRow pushes the focused row's
            // values to the data source.
            gridView2.PostEditor();
            gridView2.UpdateCurrentRow();
        }

        /// <summary>
        /// Same scheme as the gridView2 handler, for CrsCitizenshipUlEdit rows. The reason and
        /// identifier lists are the UL ones.
        /// </summary>
        private void repositoryItemButtonEdit2_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            var fn = gridView3.FocusedColumn.FieldName;
            string valKey;
            string valName;
            var one = gridView3.GetFocusedRow() as CrsCitizenshipUlEdit;
            if (fn == "CitizenShipText")
            {
                if (_crsOthers.GetRefChoiceValues("d02", _rp.ReportId, out valKey, out valName))
                {
                    one.CitizenShipText = valName;
                    one.CitizenShip = valKey;
                }
            }
            else if (fn == "ReasonNoIdText")
            {
                // The reason list here is "ReasonNoTinUL" and the Id pattern below is "INN_UL".
                // The citizenship list and the IdType handling are the same as for the FL rows.
                if (_crsOthers.GetRefChoiceValues("ReasonNoTinUL", _rp.ReportId, out valKey, out valName))
                {
                    one.ReasonNoIdText = valName;
                    one.ReasonNoIdCode = valKey;
                }
            }
            else if (fn == "Id")
            {
                var val = one.Id;
                if (GetPattern("INN_UL", _rp.ReportId, ref val))
                {
                    one.Id = val;
                }
            }
            else if (fn == "IdType")
            {
                if (_crsOthers.GetRefChoiceValues("Type_TIN", _rp.ReportId, out valKey, out valName, one.IdType))
                {
                    one.IdType = valKey;
                }
            }
            else return;
            // As in the FL grid, posting happens for every recognised column whether or not a
            // value was chosen.
            gridView3.PostEditor();
            gridView3.UpdateCurrentRow();
        }

        private void buttonEdit9_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            string valKey;
            string valName;
            // The "dict_no_number" choice fills AccNo and its text AccNoText.
            if (_crsOthers.GetRefChoiceValues("dict_no_number", _rp.ReportId, out valKey, out valName))
            {
                _oneAccount.AccNoText = valName;
                _oneAccount.AccNo = valKey;
            }
        }

        private void buttonEdit9_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Delete)
            {
                _oneAccount.AccNo = null;
                _oneAccount.AccNoText = null;
            }
        }

        private void buttonEdit1_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            string valKey;
            string valName;
            // The "AcctNumberClass" choice fills CategoryAcc and CategoryAccText.
            if (_crsOthers.GetRefChoiceValues("AcctNumberClass", _rp.ReportId, out valKey, out valName))
            {
                _oneAccount.CategoryAccText = valName;
                _oneAccount.CategoryAcc = valKey;
            }
        }

        private void buttonEdit1_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Delete)
            {
                _oneAccount.CategoryAcc = null;
                _oneAccount.CategoryAccText = null;
            }
        }

        private void buttonEdit7_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            string valKey;
            string valName;
            // The "dict_sost_acc" choice fills AccState and AccStateText.
            if (_crsOthers.GetRefChoiceValues("dict_sost_acc", _rp.ReportId, out valKey, out valName))
            {
                _oneAccount.AccStateText = valName;
                _oneAccount.AccState = valKey;
            }
        }

        private void buttonEdit7_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Delete)
            {
                _oneAccount.AccState = null;
                _oneAccount.AccStateText = null;
            }
        }

        /// <summary>
        /// Currency buttons use the "d07" list and store only the key. The chosen name is discarded
        /// because these fields have no Text twin.
        /// </summary>
        private void buttonEdit6_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            string valKey;
            string valName;
            if (_crsOthers.GetRefChoiceValues("d07", _rp.ReportId, out valKey, out valName))
            {
                _oneAccount.CurrencyCode = valKey;
            }
        }

        private void buttonEdit6_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Delete)
            {
                _oneAccount.CurrencyCode = null;
            }
        }

        /// <summary>
        /// Same "d07" lookup as the main currency, stored in DividendsCurrCode.
        /// </summary>
        private void buttonEdit12_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            string valKey;
            string valName;
            if (_crsOthers.GetRefChoiceValues("d07", _rp.ReportId, out valKey, out valName))
            {
                _oneAccount.DividendsCurrCode = valKey;
            }
        }

        private void buttonEdit12_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Delete)
            {
                _oneAccount.DividendsCurrCode = null;
            }
        }

        /// <summary>
        /// Same "d07" lookup, stored in InterestCurrCode.
        /// </summary>
        private void buttonEdit3_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            string valKey;
            string valName;
            if (_crsOthers.GetRefChoiceValues("d07", _rp.ReportId, out valKey, out valName))
            {
                _oneAccount.InterestCurrCode = valKey;
            }
        }

        private void buttonEdit3_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Delete)
            {
                _oneAccount.InterestCurrCode = null;
            }
        }

        /// <summary>
        /// Same "d07" lookup, stored in GrossCurrCode.
        /// </summary>
        private void buttonEdit4_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            string valKey;
            string valName;
            if (_crsOthers.GetRefChoiceValues("d07", _rp.ReportId, out valKey, out valName))
            {
                _oneAccount.GrossCurrCode = valKey;
            }
        }

        private void buttonEdit4_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Delete)
            {
                _oneAccount.GrossCurrCode = null;
            }
        }

        /// <summary>
        /// Same "d07" lookup, stored in OtherCurrCode. Five account currency fields share this one
        /// list.
        /// </summary>
        private void buttonEdit2_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            string valKey;
            string valName;
            if (_crsOthers.GetRefChoiceValues("d07", _rp.ReportId, out valKey, out valName))
            {
                _oneAccount.OtherCurrCode = valKey;
            }
        }

        private void buttonEdit2_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Delete)
            {
                _oneAccount.OtherCurrCode = null;
            }
        }

        private void buttonEdit10_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            string valKey;
            string valName;
            // The "ReportingPersonCode" choice fills ForClient and ForClientText.
            if (_crsOthers.GetRefChoiceValues("ReportingPersonCode", _rp.ReportId, out valKey, out valName))
            {
                _oneAccount.ForClientText = valName;
                _oneAccount.ForClient = valKey;
            }
        }

        private void buttonEdit10_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Delete)
            {
                _oneAccount.ForClientText = null;
                _oneAccount.ForClient = null;
            }
        }

        /// <summary>
        /// Clears the pair that buttonEdit13_ButtonClick fills from "ReasonNoINNUL".
        /// </summary>
        private void buttonEdit13_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Delete)
            {
                _oneAccount.ReasonNonInnUlText = null;
                _oneAccount.ReasonNonInnUl = null;
            }
        }

        /// <summary>
        /// Clears the pair that buttonEdit15_ButtonClick fills from "dict_prenum".
        /// </summary>
        private void buttonEdit15_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Delete)
            {
                _oneAccount.OrgTypeText = null;
                _oneAccount.OrgType = null;
            }
        }

        private void buttonEdit14_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            string valKey;
            string valName;
            // The "dict_tipname_UL" choice fills OrgNameType and OrgNameTypeText.
            if (_crsOthers.GetRefChoiceValues("dict_tipname_UL", _rp.ReportId, out valKey, out valName))
            {
                _oneAccount.OrgNameTypeText = valName;
                _oneAccount.OrgNameType = valKey;
            }
        }

        private void buttonEdit14_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Delete)
            {
                _oneAccount.OrgNameTypeText = null;
                _oneAccount.OrgNameType = null;
            }
        }

        private void buttonEdit18_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            string valKey;
            string valName;
            // The "ReasonNoINNFL" choice fills ReasonNonInnFl and its text.
            if (_crsOthers.GetRefChoiceValues("ReasonNoINNFL", _rp.ReportId, out valKey, out valName))
            {
                _oneAccount.ReasonNonInnFlText = valName;
                _oneAccount.ReasonNonInnFl = valKey;
            }
        }

        private void buttonEdit18_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Delete)
            {
                _oneAccount.ReasonNonInnFlText = null;
                _oneAccount.ReasonNonInnFl = null;
            }
        }

        private void buttonEdit19_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            string valKey;
            string valName;
            // The "dict_tipname_FL" choice fills FlTypeName and FlTypeNameText. The Delete handler
            // for this editor is buttonEdit19_KeyDown.
            if (_crsOthers.GetRefChoiceValues("dict_tipname_FL", _rp.ReportId, out valKey, out valName))
            {
                _oneAccount.FlTypeNameText = valName;
                _oneAccount.FlTypeName = valKey;
            }
        }

        private void buttonEdit13_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            string valKey;
            string valName;
            // The "ReasonNoINNUL" choice fills ReasonNonInnUl and its text.
            if (_crsOthers.GetRefChoiceValues("ReasonNoINNUL", _rp.ReportId, out valKey, out valName))
            {
                _oneAccount.ReasonNonInnUlText = valName;
                _oneAccount.ReasonNonInnUl = valKey;
            }
        }

        private void buttonEdit15_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            string valKey;
            string valName;
            // The "dict_prenum" choice is stored in the OrgType pair.
            if (_crsOthers.GetRefChoiceValues("dict_prenum", _rp.ReportId, out valKey, out valName))
            {
                _oneAccount.OrgTypeText = valName;
                _oneAccount.OrgType = valKey;
            }
        }

        private void buttonEdit19_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Delete)
            {
                _oneAccount.FlTypeNameText = null;
                _oneAccount.FlTypeName = null;
            }
        }

        /// <summary>
        /// Birth data is free text entered through the "BirthInfo" pattern dialog, starting from
        /// the current value. Cancelling leaves BirthData as it was.
        /// </summary>
        private void buttonEdit20_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            var val = _oneAccount.BirthData;
            if (GetPattern("BirthInfo", _rp.ReportId, ref val))
            {
                _oneAccount.BirthData = val;
            }
        }

        private void buttonEdit20_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Delete)
            {
                _oneAccount.BirthData = null;
            }
        }

        private void buttonEdit21_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            string valKey;
            string valName;
            // The "ReasonNoBirth" choice fills ReasonNonBirthData and its text.
            if (_crsOthers.GetRefChoiceValues("ReasonNoBirth", _rp.ReportId, out valKey, out valName))
            {
                _oneAccount.ReasonNonBirthDataText = valName;
                _oneAccount.ReasonNonBirthData = valKey;
            }
        }

        private void buttonEdit21_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Delete)
            {
                _oneAccount.ReasonNonBirthDataText = null;
                _oneAccount.ReasonNonBirthData = null;
            }
        }

        private void buttonEdit22_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            string valKey;
            string valName;
            // The "ConfirmCountryCode" choice is stored in the ConfirmDiff pair.
            if (_crsOthers.GetRefChoiceValues("ConfirmCountryCode", _rp.ReportId, out valKey, out valName))
            {
                _oneAccount.ConfirmDiffText = valName;
                _oneAccount.ConfirmDiff = valKey;
            }
        }

        private void buttonEdit22_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Delete)
            {
                _oneAccount.ConfirmDiffText = null;
                _oneAccount.ConfirmDiff = null;
            }
        }

        private void repositoryItemButtonEdit3_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            // Address grid: three clickable columns. Any other focused column returns before
            // posting.
            var fn = gridView4.FocusedColumn.FieldName;
            string valKey;
            string valName;
            var one = gridView4.GetFocusedRow() as CrsAddressEdit;
            if (fn == "AddressTypeText")
            {
                // The "dict_vidaddress" choice fills AddressType and AddressTypeText on the
                // focused address row.
                if (_crsOthers.GetRefChoiceValues("dict_vidaddress", _rp.ReportId, out valKey, out valName))
                {
                    one.AddressTypeText = valName;
                    one.AddressType = valKey;
                }
            }
            else if (fn == "CountryText")
            {
                // Country uses the same "d02" list as citizenship, stored in CountryCode and
                // CountryText.
                if (_crsOthers.GetRefChoiceValues("d02", _rp.ReportId, out valKey, out valName))
                {
                    one.CountryText = valName;
                    one.CountryCode = valKey;
                }
            }
            else if (fn == "FixAddress")
            {
                // The fixed address is edited through the "AddressFix" pattern, seeded with the
                // row's current FixAddress.
                var val = one.FixAddress;
                if (GetPattern("AddressFix", _rp.ReportId, ref val))
                {
                    one.FixAddress = val;
                }
            }
            else return;
            gridView4.PostEditor();
            gridView4.UpdateCurrentRow();
        }

        /// <summary>
        /// Controlling-person grid, with the widest set of columns. Each branch either picks from a
        /// named list or opens a pattern dialog, then the row is posted. Any unlisted column
        /// returns early without posting.
        /// </summary>
        private void repositoryItemButtonEdit5_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            var fn = gridView5.FocusedColumn.FieldName;
            string valKey;
            string valName;
            var one = gridView5.GetFocusedRow() as CrsControlPersonEdit;
            if (fn == "VidClText")
            {
                if (_crsOthers.GetRefChoiceValues("dict_vidkl", _rp.ReportId, out valKey, out valName))
                {
                    one.VidClText = valName;
                    one.VidCl = valKey;
                }
            }
            else if (fn == "CitizenShipText")
            {
                if (_crsOthers.GetRefChoiceValues("d02", _rp.ReportId, out valKey, out valName))
                {
                    one.CitizenShipText = valName;
                    one.CitizenShip = valKey;
                }
            }
            else if (fn == "Id")
            {
                var val = one.Id;
                if (GetPattern("INN_FL", _rp.ReportId, ref val))
                {
                    one.Id = val;
                }
            }
            else if (fn == "ReasonNoIdText")
            {
                // On this row type the reason key goes to ReasonNoId, not to a property with a
                // Code suffix as on the citizenship rows.
                if (_crsOthers.GetRefChoiceValues("ReasonNoTinFL", _rp.ReportId, out valKey, out valName))
                {
                    one.ReasonNoIdText = valName;
                    one.ReasonNoId = valKey;
                }
            }
            else if (fn == "ClNameTypeText")
            {
                if (_crsOthers.GetRefChoiceValues("dict_tipname_FL", _rp.ReportId, out valKey, out valName))
                {
                    one.ClNameTypeText = valName;
                    one.ClNameType = valKey;
                }
            }
            else if (fn == "ClNameLat")
            {
                // The Latin name goes through the "Name_FL" pattern. The Cyrillic name further
                // down uses "NameFL_Cyr".
                var val = one.ClNameLat;
                if (GetPattern("Name_FL", _rp.ReportId, ref val))
                {
                    one.ClNameLat = val;
                }
            }
            else if (fn == "AddressTypeText")
            {
                if (_crsOthers.GetRefChoiceValues("dict_vidaddress", _rp.ReportId, out valKey, out valName))
                {
                    one.AddressTypeText = valName;
                    one.AddressType = valKey;
                }
            }
            else if (fn == "AddressCountryCode")
            {
                // AddressCountryCode stores only the key. This row has no country text property,
                // so the name is dropped.
                if (_crsOthers.GetRefChoiceValues("d02", _rp.ReportId, out valKey, out valName))
                {
                    one.AddressCountryCode = valKey;
                }
            }
            else if (fn == "AddressFix")
            {
                // Uses the same "AddressFix" pattern as the address grid, applied to this row's
                // AddressFix.
                var val = one.AddressFix;
                if (GetPattern("AddressFix", _rp.ReportId, ref val))
                {
                    one.AddressFix = val;
                }
            }
            else if (fn == "BirthData")
            {
                var val = one.BirthData;
                if (GetPattern("BirthInfo", _rp.ReportId, ref val))
                {
                    one.BirthData = val;
                }
            }
            else if (fn == "ReasonNoBirthData")
            {
                // Here the display name goes into ReasonNoBirthData and the key into
                // ReasonNoBirthDataCode, so the column shows the name while the code is kept
                // alongside it.
                if (_crsOthers.GetRefChoiceValues("ReasonNoBirth", _rp.ReportId, out valKey, out valName))
                {
                    one.ReasonNoBirthData = valName;
                    one.ReasonNoBirthDataCode = valKey;
                }
            }
            else if (fn == "ReasonNoInnText")
            {
                // The "ReasonNoINNFL" list is separate from the "ReasonNoTinFL" list used for
                // ReasonNoIdText above. The two columns fill different property pairs.
                if (_crsOthers.GetRefChoiceValues("ReasonNoINNFL", _rp.ReportId, out valKey, out valName))
                {
                    one.ReasonNoInnText = valName;
                    one.ReasonNoInnCode = valKey;
                }
            }
            else if (fn == "NameClCyr")
            {
                var val = one.NameClCyr;
                if (GetPattern("NameFL_Cyr", _rp.ReportId, ref val))
                {
                    one.NameClCyr = val;
                }
            }
            else if (fn == "ConfirmDiffCountryText")
            {
                // The "ConfirmCountryCode" choice fills ConfirmDiffCountry and its text, as the
                // account-level ConfirmDiff button does.
                if (_crsOthers.GetRefChoiceValues("ConfirmCountryCode", _rp.ReportId, out valKey, out valName))
                {
                    one.ConfirmDiffCountryText = valName;
                    one.ConfirmDiffCountry = valKey;
                }
            }
            else if (fn == "IdType")
            {
                // As in the citizenship grids, the current IdType is passed in and only the key is
                // stored.
                if (_crsOthers.GetRefChoiceValues("Type_TIN", _rp.ReportId, out valKey, out valName, one.IdType))
                {
                    one.IdType = valKey;
                }
            }
            else return;
            gridView5.PostEditor();
            gridView5.UpdateCurrentRow();
        }

        /// <summary>
        /// Plain text and date editors clear their single bound property on Delete. There is no
        /// text twin to reset.
        /// </summary>
        private void textEdit12_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Delete)
            {
                _oneAccount.Account = null;
            }
        }

        private void dateEdit1_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Delete)
            {
                _oneAccount.OpenDate = null;
            }
        }

        private void textEdit1_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Delete)
            {
                _oneAccount.Ballance = null;
            }
        }

        private void textEdit3_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Delete)
            {
                _oneAccount.Dividends = null;
            }
        }

        private void textEdit4_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Delete)
            {
                _oneAccount.Interest = null;
            }
        }

        private void textEdit2_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Delete)
            {
                _oneAccount.Gross = null;
            }
        }

        private void textEdit5_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Delete)
            {
                _oneAccount.Other = null;
            }
        }

        private void buttonEdit5_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Delete)
            {
                _oneAccount.TypeClient = null;
                _oneAccount.TypeClientText = null;
            }
        }

        private void buttonEdit11_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Delete)
            {
                _oneAccount.B1000000Text = null;
                _oneAccount.B1000000 = null;
            }
        }

        /// <summary>
        /// One editor serves both identifiers, so Delete clears the UL and FL values together.
        /// </summary>
        private void textEdit21_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Delete)
            {
                _oneAccount.InnUl = null;
                _oneAccount.InnFl = null;
            }
        }

        private void textEdit22_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Delete)
            {
                _oneAccount.Kpp = null;
            }
        }

        private void textEdit23_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Delete)
            {
                _oneAccount.OrgNameLat = null;
            }
        }

        private void textEdit24_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Delete)
            {
                _oneAccount.OrgNameCyr = null;
            }
        }

        private void textEdit40_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Delete)
            {
                _oneAccount.FlNameLat = null;
            }
        }

        private void textEdit41_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Delete)
            {
                _oneAccount.FlNameCyr = null;
            }
        }

        /// <summary>
        /// Lets a double-click stand in for pressing the editor's first button, which raises that
        /// editor's ButtonClick handler. It assumes the sender is a ButtonEdit with at least one
        /// button: the cast and the index both throw otherwise.
        /// </summary>
        private void beDel_DoubleClick(object sender, EventArgs e)
        {
            var edit = (DevExpress.XtraEditors.ButtonEdit)sender;
            edit.PerformClick(edit.Properties.Buttons[0]);
        }

        private void repositoryItemButtonEdit3_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Delete)
            {
                // Negative row handles are not data rows in the grid, so Delete does nothing
                // unless a real row is focused.
                if (gridView4.FocusedRowHandle >= 0)
                {
                    var one = gridView4.GetFocusedRow() as CrsAddressEdit;
                    // The null checks cover a focused row of another type and a grid with no
                    // focused column. In those cases nothing is cleared or posted.
                    if (one != null && gridView4.FocusedColumn != null)
                    {
                        switch (gridView4.FocusedColumn.FieldName)
                        {
                            // The text column and the code column both clear the same pair, so
                            // clearing from either column leaves key and name in step.
                            case "AddressTypeText":
                            case "AddressType":
                                one.AddressType = null;
                                one.AddressTypeText = null;
                                break;
                            case "CountryText":
                            case "CountryCode":
                                one.CountryText = null;
                                one.CountryCode = null;
                                break;
                            // FixAddress and FixAddressAdd are cleared together from either
                            // column.
                            case "FixAddress":
                            case "FixAddressAdd":
                                one.FixAddress = null;
                                one.FixAddressAdd = null;
                                break;
                            case "FreeAddress":
                                one.FreeAddress = null;
                                break;
                        }

                        // Posting runs after the switch even when the focused column matched no
                        // case. This differs from the click handlers, which return before posting.
                        gridView4.PostEditor();
                        gridView4.UpdateCurrentRow();
                    }

                }

            }
        }
    }
}
