/*
 * Event handlers for the account editors of CrsGroupControl. Each lookup button fills one field of
 * the current account (_oneAccount) or of the focused row in gridView2 to gridView5, and each
 * paired KeyDown handler clears that field when Delete is pressed. Reference-list fields go
 * through _crsOthers.GetRefChoiceValues, called with a list key and _rp.ReportId, which returns a
 * code and its display text. Free-form fields go through GetPattern or GetPatternGrid, which wrap
 * B2PatternManager.ShowPattern. Edits are gated by _readonly, either in the handler or inside the
 * pattern helpers, and a field is written only when the dialog confirms a choice. gridView1 is the
 * account list: its focus-change handler passes the previous row to Bind and then restores or
 * clears error highlighting, and its style handler marks excluded, focused and erroneous rows.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DrasaVex.Client.Main.Controller.Crs;
using DrasaVex.Client.Main.Controller.PatternDialog;
using DrasaVex.Client.Main.Controller.StandardReport;
using DrasaVex.Domain.CrsDocument.Edit;
using DrasaVex.Domain.CrsDocument.Massive;

namespace DrasaVex.Client.Main.Controller.UserInterface.UserControl
{
    public partial class CrsGroupControl : XtraUserControl
    {
        /// <summary>
        /// Builds a caption from _oneAccount, not from the row at the focused handle. The handle
        /// only decides whether a caption is made at all, so a negative handle (no data row
        /// focused) gives "". A legal-entity account shows its organisation name after its prefix.
        /// Any other account shows the comma-separated person name, split into three parts.
        /// </summary>
        string UpdateCaption()
        {
            int index = (gridView1 as GridView).FocusedRowHandle;
            string caption = "";
            if (index >= 0)
            {
                if (_oneAccount.IsUl)
                {
                    // A null organisation name becomes "", so the prefix is always present for
                    // legal entities, even when the name is missing.
                    caption = "ЮЛ: " + (_oneAccount.OrgNameCyr ?? "");
                }
                else
                {
                    // A blank or whitespace-only person name leaves the caption as "", and only
                    // the account part is appended below.
                    string nameFL = _oneAccount.FlNameCyr;
                    if (!string.IsNullOrWhiteSpace(nameFL))
                    {
                        // Splits on commas and pads to three entries so that nl[1] and nl[2]
                        // always exist; any parts past the third are dropped. Example: "A,B"
                        // splits into ["A","B"] and is padded to ["A","B",""], so the caption
                        // becomes the person prefix plus "A B " with a trailing space.
                        List<string> nl = nameFL.Split(',').ToList();
                        while (nl.Count < 3)
                        {
                            nl.Add("");
                        }
                        // The three parts are always joined with single spaces, even when some are
                        // empty, so missing name parts show as extra spaces rather than being
                        // collapsed.
                        caption = "ФЛ: " + nl[0] + " " + nl[1] + " " + nl[2];
                    }
                }
                // The account is appended after " - " in every branch. Continuing the example,
                // "A,B" with account "123" yields the person prefix, then "A B  - 123" with two
                // spaces before the dash.
                caption = caption + " - " + (_oneAccount.Account ?? "");
                // When the person name is blank and the account is null or empty, the text is just
                // " - ", which trims to "-", so the caption is reset to "". A legal entity with a
                // missing name keeps its prefix and never reaches this case.
                if (caption.Trim() == "-") caption = "";
            }
            return caption;
        }
        void gridView1_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
        {
            // The handle of the previously focused row goes to Bind with false before the new row
            // is looked at, so this step runs on every focus change, whatever the new row is.
            Bind(e.PrevFocusedRowHandle, false);
            // Error highlighting is restored only when the new row's Id equals the sheet recorded
            // in _sheetCurrentF8 and _listErrorCell holds at least one cell. A negative handle
            // skips the _list lookup through short-circuit evaluation. Every case that does not
            // match goes to ClearColorSheet(false).
            if (e.FocusedRowHandle >= 0 && _list[e.FocusedRowHandle].Id == _sheetCurrentF8 && _listErrorCell != null && _listErrorCell.Any())
            {
                ReColorSheet(_sheetCurrentF8, _listErrorCell);
                // After the sheet is recoloured, focus moves to the first listed error cell, using
                // the Id of the newly focused row.
                SetFocusCell(_listErrorCell[0], _list[e.FocusedRowHandle].Id);
            }
            else
                ClearColorSheet(false);
        }
        /// <summary>
        /// Opens the pattern dialog for one string value, seeded with the current val. In read-only
        /// mode it returns false without opening anything. A null result from the dialog also
        /// returns false and leaves val unchanged. Only a non-null result overwrites val and
        /// returns true. Callers write back only on true, so a cancelled dialog never clears a
        /// field.
        /// </summary>
        bool GetPattern(string keyPattern, string reportId, ref string val)
        {
            if (_readonly) return false;

            // The dialog is keyed by the pattern name and the report id; a null return is treated
            // as no choice.
            var str = B2PatternManager.ShowPattern(keyPattern, reportId, val);
            if (str != null)
            {
                val = str;
                return true;
            }
            return false;
        }
        /// <summary>
        /// List version of GetPattern. On success the caller's list is replaced as a whole by the
        /// list the dialog returns. Callers pass a two-element list (code, then text) and read
        /// indexes 0 and 1 back, so the returned list must have at least two entries.
        /// </summary>
        bool GetPatternGrid(string keyPattern, string reportId, ref List<string> vals)
        {
            if (_readonly) return false;

            // The list overload of ShowPattern is seeded with the caller's values, and null again
            // means no choice.
            List<string> strs = B2PatternManager.ShowPattern(keyPattern, reportId, vals);
            if (strs != null)
            {
                vals = strs;
                return true;
            }
            return false;
        }

        /// <summary>
        /// Account type lookup on "dict_tipns". The current code seeds the dialog so it can
        /// preselect the existing value; if no code is set, the display text is used instead. On
        /// confirmation the text and the code are both stored, which keeps the pair in step. The
        /// same shape recurs in most of the single-field lookup buttons below, each with its own
        /// list key and field pair.
        /// </summary>
        private void buttonEdit8_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            if (!_readonly)
            {
                string id;
                string text;
                if (_crsOthers.GetRefChoiceValues("dict_tipns", _rp.ReportId, out id, out text, _oneAccount.AccType ?? _oneAccount.AccTypeText))
                {
                    _oneAccount.AccTypeText = text;
                    _oneAccount.AccType = id;
                }
            }
        }

        /// <summary>
        /// Styles each gridView1 cell from the row's Excluded and HasError values.
        /// Convert.ToBoolean turns a null cell value into false, so rows without these values keep
        /// default styling. Excluded rows are struck through, the focused row and any selected row
        /// both get a Khaki background, and rows with errors get red text. The three effects are
        /// applied independently and can combine on one row.
        /// </summary>
        private void gridView1_RowCellStyle(object sender, RowCellStyleEventArgs e)
        {
            bool pk = Convert.ToBoolean(gridView1.GetRowCellValue(e.RowHandle, "Excluded"));
            if(pk)
                e.Appearance.FontStyleDelta = FontStyle.Strikeout;
            // Focus and selection are tested separately because the focused row need not be among
            // the selected rows; either one is enough for the highlight.
            if (gridView1.FocusedRowHandle == e.RowHandle)
                e.Appearance.BackColor = Color.Khaki;
            else if (gridView1.IsRowSelected(e.RowHandle))
                e.Appearance.BackColor = Color.Khaki;
            // The error flag is read for every cell, so the red text covers the whole row and not
            // only the faulty cell.
            bool hasErr = Convert.ToBoolean(gridView1.GetRowCellValue(e.RowHandle, "HasError"));
            if (hasErr)
                e.Appearance.ForeColor = Color.Red;
        }
        /// <summary>
        /// Client type lookup on "dict_vlad_type". Like buttonEdit8, it seeds with the code or the
        /// text and stores both on confirmation.
        /// </summary>
        private void buttonEdit5_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            if (!_readonly)
            {
                string id;
                string text;
                if (_crsOthers.GetRefChoiceValues("dict_vlad_type", _rp.ReportId, out id, out text, _oneAccount.TypeClient ?? _oneAccount.TypeClientText))
                {
                    _oneAccount.TypeClientText = text;
                    _oneAccount.TypeClient = id;
                }
            }
        }
        /// <summary>
        /// Beneficiary confirmation lookup on "ConfirmBeneficiary", written into the B1000000 code
        /// and its text.
        /// </summary>
        private void buttonEdit11_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            if (!_readonly)
            {
                string id;
                string text;
                if (_crsOthers.GetRefChoiceValues("ConfirmBeneficiary", _rp.ReportId, out id, out text, _oneAccount.B1000000 ?? _oneAccount.B1000000Text))
                {
                    _oneAccount.B1000000Text = text;
                    _oneAccount.B1000000 = id;
                }
            }
        }

        /// <summary>
        /// Delete clears both the account type code and its text, so no stale display text is left
        /// next to an empty code. KeyDown(e) is forwarded for every key, including in read-only
        /// mode, so the shared key handling still runs after the clear. Each KeyDown handler below
        /// follows this shape for its own fields.
        /// </summary>
        private void buttonEdit8_KeyDown(object sender, KeyEventArgs e)
        {
            if (!_readonly && e.KeyCode == Keys.Delete)
            {
                _oneAccount.AccType = null;
                _oneAccount.AccTypeText = null;
            }
            KeyDown(e);
        }

        /// <summary>
        /// Handles the ellipsis button in gridView2, whose rows are CrsCitizenshipFlEdit, by
        /// dispatching on the focused column's field name. An unlisted column returns at once
        /// without posting anything.
        /// </summary>
        private void repositoryItemButtonEdit1_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            if (_readonly)
                return;
            // The focused column's field name picks which dialog opens; the edited object is the
            // focused row.
            string fieldName = gridView2.FocusedColumn.FieldName;
            string id;
            string text;
            var row = gridView2.GetFocusedRow() as CrsCitizenshipFlEdit;
            // Citizenship can be chosen through the dialog only while the report's
            // CorrectionNumber is 0. On a correction the field name matches no later branch, so
            // the handler returns without posting.
            if (fieldName == "CitizenShipText" && _rp.CorrectionNumber == 0)
            {
                if (_crsOthers.GetRefChoiceValues("d02", _rp.ReportId, out id, out text, row.CitizenShip ?? row.CitizenShipText))
                {
                    row.CitizenShipText = text;
                    row.CitizenShip = id;
                }
            }
            else if (fieldName == "ReasonNoIdText")
            {
                if (_crsOthers.GetRefChoiceValues("ReasonNoTinFL", _rp.ReportId, out id, out text, row.ReasonNoIdCode ?? row.ReasonNoIdText))
                {
                    row.ReasonNoIdText = text;
                    row.ReasonNoIdCode = id;
                }
            }
            else if (fieldName == "Id")
            {
                // The identifier is edited as free text with the "INN_FL" pattern. On cancel or in
                // read-only mode, GetPattern leaves row.Id untouched.
                string st = row.Id;
                if (GetPattern("INN_FL", _rp.ReportId, ref st))
                {
                    row.Id = st;
                }
            }
            else if (fieldName == "IdType")
            {
                // For IdType only the code is kept. The returned text is discarded, and the code
                // alone seeds the dialog.
                if (_crsOthers.GetRefChoiceValues("Type_TIN", _rp.ReportId, out id, out text, row.IdType))
                {
                    row.IdType = id;
                }
            }
            else if (fieldName == "DetectionCode")
            {
                if (_crsOthers.GetRefChoiceValues("ResIndiciaInd", _rp.ReportId, out id, out text, row.DetectionCode))
                {
                    row.DetectionCode = id;
                }
            }
            else if (fieldName == "ResultCode")
            {
                // The result keeps both the code and ResultText, but only the code seeds the
                // dialog.
                if (_crsOthers.GetRefChoiceValues("RequestResult", _rp.ReportId, out id, out text, row.ResultCode))
                {
                    row.ResultText = text;
                    row.ResultCode = id;
                }
            }
            else if (fieldName == "ResultCodeOffshore")
            {
                // The offshore result is a code/text pair edited together in one grid pattern
                // dialog. Index 0 holds the code and index 1 the text, both going in and coming
                // back.
                List<string> list = new List<string>() { row.ResultCodeOffshore, row.ResultTextOffshore};
                if (GetPatternGrid("ClientRequestOffshoreResult", _rp.ReportId, ref list))
                {
                    row.ResultCodeOffshore = list[0];
                    row.ResultTextOffshore = list[1];
                }
            }
            else if (fieldName == "IsSpy")
            {
                // IsSpy uses the same "ResIndiciaInd" list as DetectionCode and stores only the
                // code.
                if (_crsOthers.GetRefChoiceValues("ResIndiciaInd", _rp.ReportId, out id, out text, row.IsSpy))
                {
                    row.IsSpy = id;
                }
            }
            else
                return;
            // Reached after any recognised column, whether or not a value was chosen. PostEditor
            // commits the open in-cell editor and UpdateCurrentRow pushes the current row, so the
            // grid shows values that were set directly on the row object.
            gridView2.PostEditor();
            gridView2.UpdateCurrentRow();
        }

        /// <summary>
        /// Same dispatch for gridView3, whose rows are CrsCitizenshipUlEdit. It differs from
        /// gridView2 in using the UL reason and identifier lists, "ResIndiciaEnt" for detection,
        /// and having no offshore column.
        /// </summary>
        private void repositoryItemButtonEdit2_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            if (_readonly)
                return;
            string fieldName = gridView3.FocusedColumn.FieldName;
            string id;
            string text;
            var row = gridView3.GetFocusedRow() as CrsCitizenshipUlEdit;
            // Same CorrectionNumber gate as in gridView2: on a correction this column falls
            // through to the final return.
            if (fieldName == "CitizenShipText" && _rp.CorrectionNumber == 0)
            {
                if (_crsOthers.GetRefChoiceValues("d02", _rp.ReportId, out id, out text, row.CitizenShip ?? row.CitizenShipText))
                {
                    row.CitizenShipText = text;
                    row.CitizenShip = id;
                }
            }
            else if (fieldName == "ReasonNoIdText")
            {
                if (_crsOthers.GetRefChoiceValues("ReasonNoTinUL", _rp.ReportId, out id, out text, row.ReasonNoIdCode ?? row.ReasonNoIdText))
                {
                    row.ReasonNoIdText = text;
                    row.ReasonNoIdCode = id;
                }
            }
            else if (fieldName == "Id")
            {
                string st = row.Id;
                if (GetPattern("INN_UL", _rp.ReportId, ref st))
                {
                    row.Id = st;
                }
            }
            else if (fieldName == "IdType")
            {
                if (_crsOthers.GetRefChoiceValues("Type_TIN", _rp.ReportId, out id, out text, row.IdType))
                {
                    row.IdType = id;
                }
            }
            else if (fieldName == "DetectionCode")
            {
                if (_crsOthers.GetRefChoiceValues("ResIndiciaEnt", _rp.ReportId, out id, out text, row.DetectionCode))
                {
                    row.DetectionCode = id;
                }
            }
            else if (fieldName == "ResultCode")
            {
                if (_crsOthers.GetRefChoiceValues("RequestResult", _rp.ReportId, out id, out text, row.ResultCode))
                {
                    row.ResultText = text;
                    row.ResultCode = id;
                }
            }
            else
                return;
            // Posts the editor and refreshes the row only for recognised columns, as in gridView2.
            gridView3.PostEditor();
            gridView3.UpdateCurrentRow();
        }

        /// <summary>
        /// Special account type lookup on "dict_acc_typeC", storing the code and its text.
        /// </summary>
        private void buttonEdit9_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            if (!_readonly)
            {
                string id;
                string text;
                if (_crsOthers.GetRefChoiceValues("dict_acc_typeC", _rp.ReportId, out id, out text, _oneAccount.AccSpecialType ?? _oneAccount.AccSpecialTypeText))
                {
                    _oneAccount.AccSpecialTypeText = text;
                    _oneAccount.AccSpecialType = id;
                }
            }
        }

        /// <summary>
        /// Delete clears the special account type code and its text as a pair.
        /// </summary>
        private void buttonEdit9_KeyDown(object sender, KeyEventArgs e)
        {
            if (!_readonly && e.KeyCode == Keys.Delete)
            {
                _oneAccount.AccSpecialType = null;
                _oneAccount.AccSpecialTypeText = null;
            }
            KeyDown(e);
        }
        /// <summary>
        /// Account number class lookup on "AcctNumberClass", storing the category code and its
        /// text.
        /// </summary>
        private void buttonEdit1_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            if (!_readonly)
            {
                string id;
                string text;
                if (_crsOthers.GetRefChoiceValues("AcctNumberClass", _rp.ReportId, out id, out text, _oneAccount.CategoryAcc ?? _oneAccount.CategoryAccText))
                {
                    _oneAccount.CategoryAccText = text;
                    _oneAccount.CategoryAcc = id;
                }
            }
        }

        /// <summary>
        /// Delete clears the account category code and its text.
        /// </summary>
        private void buttonEdit1_KeyDown(object sender, KeyEventArgs e)
        {
            if (!_readonly && e.KeyCode == Keys.Delete)
            {
                _oneAccount.CategoryAcc = null;
                _oneAccount.CategoryAccText = null;
            }
            KeyDown(e);
        }

        /// <summary>
        /// Account state lookup on "dict_sost_acc", storing the state code and its text.
        /// </summary>
        private void buttonEdit7_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            if (!_readonly)
            {
                string id;
                string text;
                if (_crsOthers.GetRefChoiceValues("dict_sost_acc", _rp.ReportId, out id, out text, _oneAccount.AccState ?? _oneAccount.AccStateText))
                {
                    _oneAccount.AccStateText = text;
                    _oneAccount.AccState = id;
                }
            }
        }

        /// <summary>
        /// Delete clears the account state code and its text.
        /// </summary>
        private void buttonEdit7_KeyDown(object sender, KeyEventArgs e)
        {
            if (!_readonly && e.KeyCode == Keys.Delete)
            {
                _oneAccount.AccState = null;
                _oneAccount.AccStateText = null;
            }
            KeyDown(e);
        }

        /// <summary>
        /// Account currency from the "d07" list. Only the code is stored, and the code alone seeds
        /// the dialog. The read-only test comes first in the condition, so short-circuit evaluation
        /// keeps the dialog closed in read-only mode. The four currency buttons that follow behave
        /// the same way for their own fields.
        /// </summary>
        private void buttonEdit6_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            string id;
            string text;
            if (!_readonly && _crsOthers.GetRefChoiceValues("d07", _rp.ReportId, out id, out text, _oneAccount.CurrencyCode))
            {
                _oneAccount.CurrencyCode = id;
            }
        }
        /// <summary>
        /// Delete clears only CurrencyCode, because this field keeps a code without a paired text.
        /// </summary>
        private void buttonEdit6_KeyDown(object sender, KeyEventArgs e)
        {
            if (!_readonly && e.KeyCode == Keys.Delete)
            {
                _oneAccount.CurrencyCode = null;
            }
            KeyDown(e);
        }

        /// <summary>
        /// Currency of the dividends, picked from "d07" like the account currency.
        /// </summary>
        private void buttonEdit12_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            string id;
            string text;
            if (!_readonly && _crsOthers.GetRefChoiceValues("d07", _rp.ReportId, out id, out text, _oneAccount.DividendsCurrCode))
            {
                _oneAccount.DividendsCurrCode = id;
            }
        }

        /// <summary>
        /// Delete clears the dividends currency code.
        /// </summary>
        private void buttonEdit12_KeyDown(object sender, KeyEventArgs e)
        {
            if (!_readonly && e.KeyCode == Keys.Delete)
            {
                _oneAccount.DividendsCurrCode = null;
            }
            KeyDown(e);
        }

        /// <summary>
        /// Currency of the interest amount, same "d07" lookup.
        /// </summary>
        private void buttonEdit3_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            string id;
            string text;
            if (!_readonly && _crsOthers.GetRefChoiceValues("d07", _rp.ReportId, out id, out text, _oneAccount.InterestCurrCode))
            {
                _oneAccount.InterestCurrCode = id;
            }
        }

        /// <summary>
        /// Delete clears the interest currency code.
        /// </summary>
        private void buttonEdit3_KeyDown(object sender, KeyEventArgs e)
        {
            if (!_readonly && e.KeyCode == Keys.Delete)
            {
                _oneAccount.InterestCurrCode = null;
            }
            KeyDown(e);
        }

        /// <summary>
        /// Currency of the gross proceeds, same "d07" lookup.
        /// </summary>
        private void buttonEdit4_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            string id;
            string text;
            if (!_readonly && _crsOthers.GetRefChoiceValues("d07", _rp.ReportId, out id, out text, _oneAccount.GrossCurrCode))
            {
                _oneAccount.GrossCurrCode = id;
            }
        }

        /// <summary>
        /// Delete clears the gross currency code.
        /// </summary>
        private void buttonEdit4_KeyDown(object sender, KeyEventArgs e)
        {
            if (!_readonly && e.KeyCode == Keys.Delete)
            {
                _oneAccount.GrossCurrCode = null;
            }
            KeyDown(e);
        }

        /// <summary>
        /// Currency of the other income, same "d07" lookup.
        /// </summary>
        private void buttonEdit2_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            string id;
            string text;
            if (!_readonly && _crsOthers.GetRefChoiceValues("d07", _rp.ReportId, out id, out text, _oneAccount.OtherCurrCode))
            {
                _oneAccount.OtherCurrCode = id;
            }
        }
        /// <summary>
        /// Delete clears the other-income currency code.
        /// </summary>
        private void buttonEdit2_KeyDown(object sender, KeyEventArgs e)
        {
            if (!_readonly && e.KeyCode == Keys.Delete)
            {
                _oneAccount.OtherCurrCode = null;
            }
            KeyDown(e);
        }

        /// <summary>
        /// Reporting person lookup on "ReportingPersonCode", written into ForClient and its text.
        /// </summary>
        private void buttonEdit10_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            if (!_readonly)
            {
                string id;
                string text;
                if (_crsOthers.GetRefChoiceValues("ReportingPersonCode", _rp.ReportId, out id, out text, _oneAccount.ForClient ?? _oneAccount.ForClientText))
                {
                    _oneAccount.ForClientText = text;
                    _oneAccount.ForClient = id;
                }
            }
        }

        /// <summary>
        /// Delete clears the ForClient code and its text.
        /// </summary>
        private void buttonEdit10_KeyDown(object sender, KeyEventArgs e)
        {
            if (!_readonly && e.KeyCode == Keys.Delete)
            {
                _oneAccount.ForClientText = null;
                _oneAccount.ForClient = null;
            }
            KeyDown(e);
        }

        /// <summary>
        /// Delete clears the legal-entity reason-no-INN pair that buttonEdit13_ButtonClick fills.
        /// </summary>
        private void buttonEdit13_KeyDown(object sender, KeyEventArgs e)
        {
            if (!_readonly && e.KeyCode == Keys.Delete)
            {
                _oneAccount.ReasonNonInnUlText = null;
                _oneAccount.ReasonNonInnUl = null;
            }
            KeyDown(e);
        }

        /// <summary>
        /// Delete clears the OrgType pair that buttonEdit15_ButtonClick fills from "dict_prenum".
        /// </summary>
        private void buttonEdit15_KeyDown(object sender, KeyEventArgs e)
        {
            if (!_readonly && e.KeyCode == Keys.Delete)
            {
                _oneAccount.OrgTypeText = null;
                _oneAccount.OrgType = null;
            }
            KeyDown(e);
        }

        /// <summary>
        /// Organisation name type lookup on "dict_tipname_UL".
        /// </summary>
        private void buttonEdit14_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            if (!_readonly)
            {
                string id;
                string text;
                if (_crsOthers.GetRefChoiceValues("dict_tipname_UL", _rp.ReportId, out id, out text, _oneAccount.OrgNameType ?? _oneAccount.OrgNameTypeText))
                {
                    _oneAccount.OrgNameTypeText = text;
                    _oneAccount.OrgNameType = id;
                }
            }
        }

        /// <summary>
        /// Delete clears the organisation name type code and its text.
        /// </summary>
        private void buttonEdit14_KeyDown(object sender, KeyEventArgs e)
        {
            if (!_readonly && e.KeyCode == Keys.Delete)
            {
                _oneAccount.OrgNameTypeText = null;
                _oneAccount.OrgNameType = null;
            }
            KeyDown(e);
        }

        /// <summary>
        /// Reason for a missing person INN, from "ReasonNoINNFL".
        /// </summary>
        private void buttonEdit18_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            if (!_readonly)
            {
                string id;
                string text;
                if (_crsOthers.GetRefChoiceValues("ReasonNoINNFL", _rp.ReportId, out id, out text, _oneAccount.ReasonNonInnFl ?? _oneAccount.ReasonNonInnFlText))
                {
                    _oneAccount.ReasonNonInnFlText = text;
                    _oneAccount.ReasonNonInnFl = id;
                }
            }
        }

        /// <summary>
        /// Delete clears the person reason-no-INN code and its text.
        /// </summary>
        private void buttonEdit18_KeyDown(object sender, KeyEventArgs e)
        {
            if (!_readonly && e.KeyCode == Keys.Delete)
            {
                _oneAccount.ReasonNonInnFlText = null;
                _oneAccount.ReasonNonInnFl = null;
            }
            KeyDown(e);
        }

        /// <summary>
        /// Person name type lookup on "dict_tipname_FL".
        /// </summary>
        private void buttonEdit19_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            if (!_readonly)
            {
                string id;
                string text;
                if (_crsOthers.GetRefChoiceValues("dict_tipname_FL", _rp.ReportId, out id, out text, _oneAccount.FlTypeName ?? _oneAccount.FlTypeNameText))
                {
                    _oneAccount.FlTypeNameText = text;
                    _oneAccount.FlTypeName = id;
                }
            }
        }

        /// <summary>
        /// Reason for a missing legal-entity INN, from "ReasonNoINNUL".
        /// </summary>
        private void buttonEdit13_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            if (!_readonly)
            {
                string id;
                string text;
                if (_crsOthers.GetRefChoiceValues("ReasonNoINNUL", _rp.ReportId, out id, out text, _oneAccount.ReasonNonInnUl ?? _oneAccount.ReasonNonInnUlText))
                {
                    _oneAccount.ReasonNonInnUlText = text;
                    _oneAccount.ReasonNonInnUl = id;
                }
            }
        }


        /// <summary>
        /// Organisation type lookup on "dict_prenum", storing OrgType and its text.
        /// </summary>
        private void buttonEdit15_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            if (!_readonly)
            {
                string id;
                string text;
                if (_crsOthers.GetRefChoiceValues("dict_prenum", _rp.ReportId, out id, out text, _oneAccount.OrgType ?? _oneAccount.OrgTypeText))
                {
                    _oneAccount.OrgTypeText = text;
                    _oneAccount.OrgType = id;
                }
            }
        }

        /// <summary>
        /// Delete clears the person name type code and its text.
        /// </summary>
        private void buttonEdit19_KeyDown(object sender, KeyEventArgs e)
        {
            if (!_readonly && e.KeyCode == Keys.Delete)
            {
                _oneAccount.FlTypeNameText = null;
                _oneAccount.FlTypeName = null;
            }
            KeyDown(e);
        }

        /// <summary>
        /// Birth information is free text edited through the "BirthInfo" pattern. There is no
        /// _readonly test here because GetPattern returns false in read-only mode before any dialog
        /// opens.
        /// </summary>
        private void buttonEdit20_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            string st = _oneAccount.BirthData;
            if (GetPattern("BirthInfo", _rp.ReportId, ref st))
            {
                _oneAccount.BirthData = st;
            }
        }

        /// <summary>
        /// Delete clears the birth information text.
        /// </summary>
        private void buttonEdit20_KeyDown(object sender, KeyEventArgs e)
        {
            if (!_readonly && e.KeyCode == Keys.Delete)
            {
                _oneAccount.BirthData = null;
            }
            KeyDown(e);
        }

        /// <summary>
        /// Reason for missing birth data, from "ReasonNoBirth", stored as a code and its text.
        /// </summary>
        private void buttonEdit21_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            if (!_readonly)
            {
                string id;
                string text;
                if (_crsOthers.GetRefChoiceValues("ReasonNoBirth", _rp.ReportId, out id, out text, _oneAccount.ReasonNonBirthData ?? _oneAccount.ReasonNonBirthDataText))
                {
                    _oneAccount.ReasonNonBirthDataText = text;
                    _oneAccount.ReasonNonBirthData = id;
                }
            }
        }

        /// <summary>
        /// Delete clears the reason-no-birth-data code and its text.
        /// </summary>
        private void buttonEdit21_KeyDown(object sender, KeyEventArgs e)
        {
            if (!_readonly && e.KeyCode == Keys.Delete)
            {
                _oneAccount.ReasonNonBirthDataText = null;
                _oneAccount.ReasonNonBirthData = null;
            }
            KeyDown(e);
        }

        /// <summary>
        /// Confirmation of a differing country, from "ConfirmCountryCode", stored in ConfirmDiff
        /// and its text.
        /// </summary>
        private void buttonEdit22_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            if (!_readonly)
            {
                string id;
                string text;
                if (_crsOthers.GetRefChoiceValues("ConfirmCountryCode", _rp.ReportId, out id, out text, _oneAccount.ConfirmDiff ?? _oneAccount.ConfirmDiffText))
                {
                    _oneAccount.ConfirmDiffText = text;
                    _oneAccount.ConfirmDiff = id;
                }
            }
        }

        /// <summary>
        /// Delete clears the ConfirmDiff code and its text.
        /// </summary>
        private void buttonEdit22_KeyDown(object sender, KeyEventArgs e)
        {
            if (!_readonly && e.KeyCode == Keys.Delete)
            {
                _oneAccount.ConfirmDiffText = null;
                _oneAccount.ConfirmDiff = null;
            }
            KeyDown(e);
        }

        /// <summary>
        /// Dispatch for the address rows of gridView4. Address type and country are list lookups
        /// that store both the code and the text, and the fixed address is free text through the
        /// "AddressFix" pattern. Any other column returns without posting.
        /// </summary>
        private void repositoryItemButtonEdit3_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            if (_readonly)
                return;
            string fieldName = gridView4.FocusedColumn.FieldName;
            string id;
            string text;
            var row = gridView4.GetFocusedRow() as CrsAddressEdit;
            if (fieldName == "AddressTypeText")
            {
                if (_crsOthers.GetRefChoiceValues("dict_vidaddress", _rp.ReportId, out id, out text, row.AddressType ?? row.AddressTypeText))
                {
                    row.AddressTypeText = text;
                    row.AddressType = id;
                }
            }
            else if (fieldName == "CountryText")
            {
                if (_crsOthers.GetRefChoiceValues("d02", _rp.ReportId, out id, out text, row.CountryCode ?? row.CountryText))
                {
                    row.CountryText = text;
                    row.CountryCode = id;
                }
            }
            else if (fieldName == "FixAddress")
            {
                string st = row.FixAddress;
                if (GetPattern("AddressFix", _rp.ReportId, ref st))
                {
                    row.FixAddress = st;
                }
            }
            else
                return;
            gridView4.PostEditor();
            gridView4.UpdateCurrentRow();
        }

        /// <summary>
        /// Dispatch for the control-person rows of gridView5, the widest of the grid handlers. Some
        /// columns store a code/text pair, some store only a code (AddressCountryCode, IdType,
        /// DetectionCode, ResultCode, TranslitType), and name, address, birth data and document
        /// columns are free text through patterns.
        /// </summary>
        private void repositoryItemButtonEdit5_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            if (_readonly)
                return;
            string fieldName = gridView5.FocusedColumn.FieldName;
            string id;
            string text;
            var row = gridView5.GetFocusedRow() as CrsControlPersonEdit;
            if (fieldName == "VidClText")
            {
                if (_crsOthers.GetRefChoiceValues("dict_vidkl", _rp.ReportId, out id, out text, row.VidCl ?? row.VidClText))
                {
                    row.VidClText = text;
                    row.VidCl = id;
                }
            }
            else if (fieldName == "CitizenShipText" && _rp.CorrectionNumber == 0)
            {
                // Reached only while CorrectionNumber is 0. On a correction a click on this column
                // matches nothing later and returns without posting.
                if (_crsOthers.GetRefChoiceValues("d02", _rp.ReportId, out id, out text, row.CitizenShip ?? row.CitizenShipText))
                {
                    row.CitizenShipText = text;
                    row.CitizenShip = id;
                }
            }
            else if (fieldName == "Id")
            {
                string st = row.Id;
                if (GetPattern("INN_FL", _rp.ReportId, ref st))
                {
                    row.Id = st;
                }
            }
            else if (fieldName == "ReasonNoIdText")
            {
                if (_crsOthers.GetRefChoiceValues("ReasonNoTinFL", _rp.ReportId, out id, out text, row.ReasonNoId ?? row.ReasonNoIdText))
                {
                    row.ReasonNoIdText = text;
                    row.ReasonNoId = id;
                }
            }
            else if (fieldName == "ClNameTypeText")
            {
                if (_crsOthers.GetRefChoiceValues("dict_tipname_FL", _rp.ReportId, out id, out text, row.ClNameType ?? row.ClNameTypeText))
                {
                    row.ClNameTypeText = text;
                    row.ClNameType = id;
                }
            }
            else if (fieldName == "ClNameLat")
            {
                string st = row.ClNameLat;
                if (GetPattern("Name_FL", _rp.ReportId, ref st))
                {
                    row.ClNameLat = st;
                }
            }
            else if (fieldName == "AddressTypeText")
            {
                if (_crsOthers.GetRefChoiceValues("dict_vidaddress", _rp.ReportId, out id, out text, row.AddressType ?? row.AddressTypeText))
                {
                    row.AddressTypeText = text;
                    row.AddressType = id;
                }
            }
            else if (fieldName == "AddressCountryCode")
            {
                // The AddressCountryCode column holds the code itself, so only the id is stored
                // and the returned text is dropped.
                if (_crsOthers.GetRefChoiceValues("d02", _rp.ReportId, out id, out text, row.AddressCountryCode))
                {
                    row.AddressCountryCode = id;
                }
            }
            else if (fieldName == "AddressFix")
            {
                string st = row.AddressFix;
                if (GetPattern("AddressFix", _rp.ReportId, ref st))
                {
                    row.AddressFix = st;
                }
            }
            else if (fieldName == "BirthData")
            {
                string st = row.BirthData;
                if (GetPattern("BirthInfo", _rp.ReportId, ref st))
                {
                    row.BirthData = st;
                }
            }
            else if (fieldName == "ReasonNoBirthData")
            {
                // In this pair the column named ReasonNoBirthData receives the text, and the code
                // goes to ReasonNoBirthDataCode.
                if (_crsOthers.GetRefChoiceValues("ReasonNoBirth", _rp.ReportId, out id, out text, row.ReasonNoBirthDataCode ?? row.ReasonNoBirthData))
                {
                    row.ReasonNoBirthData = text;
                    row.ReasonNoBirthDataCode = id;
                }
            }
            else if (fieldName == "ReasonNoInnText")
            {
                if (_crsOthers.GetRefChoiceValues("ReasonNoINNFL", _rp.ReportId, out id, out text, row.ReasonNoInnCode ?? row.ReasonNoInnText))
                {
                    row.ReasonNoInnText = text;
                    row.ReasonNoInnCode = id;
                }
            }
            else if (fieldName == "NameClCyr")
            {
                string st = row.NameClCyr;
                if (GetPattern("NameFL_Cyr", _rp.ReportId, ref st))
                {
                    row.NameClCyr = st;
                }
            }
            else if (fieldName == "ConfirmDiffCountryText")
            {
                if (_crsOthers.GetRefChoiceValues("ConfirmCountryCode", _rp.ReportId, out id, out text, row.ConfirmDiffCountry ?? row.ConfirmDiffCountryText))
                {
                    row.ConfirmDiffCountryText = text;
                    row.ConfirmDiffCountry = id;
                }
            }
            else if (fieldName == "IdType")
            {
                if (_crsOthers.GetRefChoiceValues("Type_TIN", _rp.ReportId, out id, out text, row.IdType))
                {
                    row.IdType = id;
                }
            }
            else if (fieldName == "DetectionCode")
            {
                if (_crsOthers.GetRefChoiceValues("ResIndiciaInd", _rp.ReportId, out id, out text, row.DetectionCode))
                {
                    row.DetectionCode = id;
                }
            }
            else if (fieldName == "ResultCode")
            {
                // Only the result code is written here; the dialog's text is not stored for this
                // grid.
                if (_crsOthers.GetRefChoiceValues("RequestResult", _rp.ReportId, out id, out text, row.ResultCode))
                {
                    row.ResultCode = id;
                }
            }
            else if (fieldName == "Dul")
            {
                // The identity document is free text through the "DUL_FL" pattern.
                string st = row.Dul;
                if (GetPattern("DUL_FL", _rp.ReportId, ref st))
                {
                    row.Dul = st;
                }
            }
            else if (fieldName == "TranslitType")
            {
                if (_crsOthers.GetRefChoiceValues("TranslitType_ind", _rp.ReportId, out id, out text, row.TranslitType))
                {
                    row.TranslitType = id;
                }
            }
            else if (fieldName == "ResultOffshorCode")
            {
                // Same two-element code/text exchange as the gridView2 offshore column, using the
                // "CPersonRequestOffshoreResult" pattern.
                List<string> list = new List<string>() { row.ResultOffshorCode, row.ResultOffshorText};
                if (GetPatternGrid("CPersonRequestOffshoreResult", _rp.ReportId, ref list))
                {
                    row.ResultOffshorCode = list[0];
                    row.ResultOffshorText = list[1];
                }
            }
            else
                return;
            // Commits the editor and refreshes the focused row, reached only for the columns
            // listed above.
            gridView5.PostEditor();
            gridView5.UpdateCurrentRow();
        }

        /// <summary>
        /// Delete clears the account open date; every key is still passed to KeyDown.
        /// </summary>
        private void dateEdit1_KeyDown(object sender, KeyEventArgs e)
        {
            if (!_readonly && e.KeyCode == Keys.Delete)
            {
                _oneAccount.OpenDate = null;
            }
            KeyDown(e);
        }

        /// <summary>
        /// Delete clears the dividends amount; every key is still passed to KeyDown.
        /// </summary>
        private void textEdit3_KeyDown(object sender, KeyEventArgs e)
        {
            if (!_readonly && e.KeyCode == Keys.Delete)
            {
                _oneAccount.Dividends = null;
            }
            KeyDown(e);
        }
    }
}
