/*
 * Handles editing of one account sheet and its child records in the CRS group control. Most
 * handlers follow one pattern: unless _readonly is set, the Delete key clears one field, or a
 * code-and-text pair of fields, on _oneAccount or on the focused grid row, and the key is then
 * passed to KeyDown. The sheet operations keep _list (the rows bound to gridView1) and _dictAll
 * (sheets keyed by Id) in step, with SyncSheetCrsDocCommand told about each added or removed
 * sheet. Child records live in six collections on _oneAccount, chosen by an integer code in
 * AddRecord and DeleteRecord, and each change reassigns the matching binding source. Documents
 * with a CorrectionNumber above zero block adding and deleting sheets and jurisdiction records.
 */
#define TRACE
#undef TRACE
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using System.Collections.Generic;
using DrasaVex.Client.Desktop.Module.Interface.LocalSettings;
using DrasaVex.Client.Main.Module.Interface;
using DrasaVex.Client.UserInterface;
using DrasaVex.Client.Main.Common.UiExtention;
using System.Linq;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DrasaVex.Client.Main.Module.Interface.CompositeCommands;
using DrasaVex.Domain.CrsDocument;
using DrasaVex.Domain.CrsDocument.Command;
using DrasaVex.Domain.CrsDocument.Massive;
using Csla;
using DrasaVex.Domain.CrsDocument.Edit;
using DevExpress.Utils;
using DrasaVex.Client.Main.Controller.StandardReport;


namespace DrasaVex.Client.Main.Controller.UserInterface.UserControl
{
    public partial class CrsGroupControl : XtraUserControl
    {
        

        #region EditRecords

        /// <summary>
        /// Delete clears Interest on the current account. The key is passed to KeyDown in every
        /// case, including read-only mode, so shared key handling still runs when the field cannot
        /// change.
        /// </summary>
        private void textEdit4_KeyDown(object sender, KeyEventArgs e)
        {
            if (_readonly == false)
            {
                if (e.KeyCode == Keys.Delete)
                    _oneAccount.Interest = null;
            }
            KeyDown(e);
        }

        /// <summary>
        /// Same Delete pattern as the other field editors, clearing Gross. Other keys only reach
        /// KeyDown.
        /// </summary>
        private void textEdit2_KeyDown(object sender, KeyEventArgs e)
        {
            if (_readonly == false)
            {
                if (e.KeyCode == Keys.Delete)
                    _oneAccount.Gross = null;
            }
            KeyDown(e);
        }

        /// <summary>
        /// Delete clears Other. Read-only mode skips the clearing but not the KeyDown call.
        /// </summary>
        private void textEdit5_KeyDown(object sender, KeyEventArgs e)
        {
            if (_readonly == false)
            {
                if (e.KeyCode == Keys.Delete)
                    _oneAccount.Other = null;
            }
            KeyDown(e);
        }

        /// <summary>
        /// The client type is held as a code and a display text, so both are cleared together.
        /// Clearing only one would leave the editor showing a caption for an empty code, or the
        /// reverse.
        /// </summary>
        private void buttonEdit5_KeyDown(object sender, KeyEventArgs e)
        {
            if (_readonly == false)
            {
                if (e.KeyCode == Keys.Delete)
                {
                    _oneAccount.TypeClient = null;
                    _oneAccount.TypeClientText = null;
                }
            }
            KeyDown(e);
        }

        /// <summary>
        /// Clears the B1000000 code together with its display text, for the same pairing reason as
        /// the client type editor.
        /// </summary>
        private void buttonEdit11_KeyDown(object sender, KeyEventArgs e)
        {
            if (_readonly == false)
            {
                if (e.KeyCode == Keys.Delete)
                {
                    _oneAccount.B1000000Text = null;
                    _oneAccount.B1000000 = null;
                }
            }
            KeyDown(e);
        }

        /// <summary>
        /// One editor serves both InnUl and InnFl, so Delete clears both whichever one the sheet
        /// actually uses.
        /// </summary>
        private void textEdit21_KeyDown(object sender, KeyEventArgs e)
        {
            if (_readonly == false)
            {
                if (e.KeyCode == Keys.Delete)
                {
                    _oneAccount.InnUl = null;
                    _oneAccount.InnFl = null;
                }
            }
            KeyDown(e);
        }
       
        /// <summary>
        /// Delete clears Kpp on the current account.
        /// </summary>
        private void textEdit22_KeyDown(object sender, KeyEventArgs e)
        {
            if (_readonly == false)
            {
                if (e.KeyCode == Keys.Delete)
                    _oneAccount.Kpp = null;
            }
            KeyDown(e);
        }

        /// <summary>
        /// Delete clears OrgNameCyr on the current account.
        /// </summary>
        private void textEdit24_KeyDown(object sender, KeyEventArgs e)
        {
            if (_readonly == false)
            {
                if (e.KeyCode == Keys.Delete)
                    _oneAccount.OrgNameCyr = null;
            }
            KeyDown(e);
        }

        /// <summary>
        /// A double-click acts as a press of the editor's first button, so it opens the same
        /// handler as a click on that button. It does nothing in read-only mode. The cast expects
        /// the sender to be a ButtonEdit with at least one button.
        /// </summary>
        private void beDel_DoubleClick(object sender, EventArgs e)
        {
            if (_readonly) { return; }
            ButtonEdit row = (ButtonEdit)sender;
            row.PerformClick(row.Properties.Buttons[0]);
        }

        /// <summary>
        /// Clears the focused cell of the address grid on Delete. The FocusedRowHandle &gt;= 0
        /// check skips XtraGrid's negative handles, which mark group rows, the new-item row or no
        /// focused row.
        /// </summary>
        private void repositoryItemButtonEdit3_KeyDown(object sender, KeyEventArgs e)
        {
            if (_readonly == false)
            {
                if (e.KeyCode == Keys.Delete)
                {
                    if (gridView4.FocusedRowHandle >= 0)
                    {
                        CrsAddressEdit addr = gridView4.GetFocusedRow() as CrsAddressEdit;
                        if (addr != null && gridView4.FocusedColumn != null)
                        {
                            // Both the code column and the text column of a pair map to the same
                            // case, so clearing either one empties both values. A column not
                            // listed here leaves the row unchanged, but the row is still posted
                            // below.
                            switch (gridView4.FocusedColumn.FieldName)
                            {
                                case "AddressTypeText":
                                case "AddressType":
                                    addr.AddressType = null;
                                    addr.AddressTypeText = null;
                                    break;
                                case "CountryText":
                                case "CountryCode":
                                    addr.CountryText = null;
                                    addr.CountryCode = null;
                                    break;
                                case "FixAddress":
                                    addr.FixAddress = null;
                                    break;
                                case "FixAddressAdd":
                                    addr.FixAddressAdd = null;
                                    break;
                                case "FreeAddress":
                                    addr.FreeAddress = null;
                                    break;
                            }
                            // PostEditor pushes the active editor's value into the row, and
                            // UpdateCurrentRow ends the row edit, so the grid shows the cleared
                            // values.
                            gridView4.PostEditor();
                            gridView4.UpdateCurrentRow();
                        }
                    }
                }
            }
            KeyDown(e);
        }

        /// <summary>
        /// Same Delete handling for the control-person grid, with many more columns.
        /// </summary>
        private void repositoryItemButtonEdit5_KeyDown(object sender, KeyEventArgs e)
        {
            if (_readonly == false)
            {
                if (e.KeyCode == Keys.Delete)
                {
                    if (gridView5.FocusedRowHandle >= 0)
                    {
                        CrsControlPersonEdit cpers = gridView5.GetFocusedRow() as CrsControlPersonEdit;
                        if (cpers != null && gridView5.FocusedColumn != null)
                        {
                            switch (gridView5.FocusedColumn.FieldName)
                            {
                                case "VidClText":
                                case "VidCl":
                                    cpers.VidClText = null;
                                    cpers.VidCl = null;
                                    break;
                                case "CitizenShipText":
                                case "CitizenShip":
                                    cpers.CitizenShipText = null;
                                    cpers.CitizenShip = null;
                                    break;
                                case "Id":
                                    cpers.Id = null;
                                    break;
                                case "ReasonNoIdDesc":
                                    cpers.ReasonNoIdDesc = null;
                                    break;
                                case "ReasonNoIdText":
                                case "ReasonNoId":
                                    cpers.ReasonNoIdText = null;
                                    cpers.ReasonNoId = null;
                                    break;
                                case "ClNameTypeText":
                                case "ClNameType":
                                    cpers.ClNameTypeText = null;
                                    cpers.ClNameType = null;
                                    break;
                                case "ClNameLat":
                                    cpers.ClNameLat = null;
                                    break;
                                case "AddressTypeText":
                                case "AddressType":
                                    cpers.AddressTypeText = null;
                                    cpers.AddressType = null;
                                    break;
                                // AddressCountryCode has no paired text column here, so only the
                                // code is cleared.
                                case "AddressCountryCode":
                                    cpers.AddressCountryCode = null;
                                    break;
                                case "AddressFix":
                                    cpers.AddressFix = null;
                                    break;
                                case "AddressFixAdd":
                                    cpers.AddressFixAdd = null;
                                    break;
                                case "AddressFree":
                                    cpers.AddressFree = null;
                                    break;
                                case "BirthData":
                                    cpers.BirthData = null;
                                    break;
                                case "ReasonNoBirthData":
                                case "ReasonNoBirthDataCode":
                                    cpers.ReasonNoBirthData = null;
                                    cpers.ReasonNoBirthDataCode = null;
                                    break;
                                case "Inn":
                                    cpers.Inn = null;
                                    break;
                                case "ReasonNoInnText":
                                case "ReasonNoInnCode":
                                    cpers.ReasonNoInnText = null;
                                    cpers.ReasonNoInnCode = null;
                                    break;
                                case "NameClCyr":
                                    cpers.NameClCyr = null;
                                    break;
                                case "ConfirmDiffCountry":
                                case "ConfirmDiffCountryText":
                                    cpers.ConfirmDiffCountry = null;
                                    cpers.ConfirmDiffCountryText = null;
                                    break;
                                case "IdType":
                                    cpers.IdType = null;
                                    break;
                                case "DetectionCode":
                                    cpers.DetectionCode = null;
                                    break;
                                case "ResultCode":
                                    cpers.ResultCode = null;
                                    break;
                                case "Dul":
                                    cpers.Dul = null;
                                    break;
                                case "TranslitType":
                                    cpers.TranslitType = null;
                                    break;
                                // Clearing the offshore result code also clears ResultOffshorText,
                                // although only the code column is listed as a case.
                                case "ResultOffshorCode":
                                    cpers.ResultOffshorCode = null;
                                    cpers.ResultOffshorText = null;
                                    break;
                            }
                            gridView5.PostEditor();
                            gridView5.UpdateCurrentRow();
                        }
                    }
                }
            }
            KeyDown(e);
        }

        /// <summary>
        /// Delete handling for the individual's citizenship grid. Apart from the citizenship
        /// columns, it follows the address-grid pattern.
        /// </summary>
        private void repositoryItemButtonEdit1_KeyDown(object sender, KeyEventArgs e)
        {
            if (_readonly == false)
            {
                if (e.KeyCode == Keys.Delete)
                {

                    if (gridView2.FocusedRowHandle >= 0)
                    {
                        CrsCitizenshipFlEdit citfl = gridView2.GetFocusedRow() as CrsCitizenshipFlEdit;
                        if (citfl != null && gridView2.FocusedColumn != null)
                        {
                            switch (gridView2.FocusedColumn.FieldName)
                            {
                                case "CitizenShipText":
                                case "CitizenShip":
                                    // Citizenship cannot be cleared in a corrected document. The
                                    // return leaves the whole handler, so neither PostEditor nor
                                    // KeyDown(e) runs for this key press.
                                    if (_rp.CorrectionNumber > 0) { return; }
                                    citfl.CitizenShipText = null;
                                    citfl.CitizenShip = null;
                                    break;
                                case "ReasonNoIdText":
                                case "ReasonNoIdCode":
                                    citfl.ReasonNoIdText = null;
                                    citfl.ReasonNoIdCode = null;
                                    break;
                                case "ReasonNoIdDesc":
                                    citfl.ReasonNoIdDesc = null;
                                    break;
                                case "Id":
                                    citfl.Id = null;
                                    break;
                                case "IdType":
                                    citfl.IdType = null;
                                    break;
                                case "DetectionCode":
                                    citfl.DetectionCode = null;
                                    break;
                                case "ResultCode":
                                case "ResultText":
                                    citfl.ResultCode = null;
                                    citfl.ResultText = null;
                                    break;
                                case "ResultCodeOffshore":
                                case "ResultTextOffshore":
                                    citfl.ResultCodeOffshore = null;
                                    citfl.ResultTextOffshore = null;
                                    break;
                                case "IsSpy":
                                    citfl.IsSpy = null;
                                    break;
                            }
                            gridView2.PostEditor();
                            gridView2.UpdateCurrentRow();
                        }
                    }
                }
            }
            KeyDown(e);
        }

        /// <summary>
        /// Delete handling for the legal entity's citizenship grid. It has the same correction lock
        /// as the individual grid but no offshore or IsSpy columns.
        /// </summary>
        private void repositoryItemButtonEdit2_KeyDown(object sender, KeyEventArgs e)
        {
            if (_readonly == false)
            {
                if (e.KeyCode == Keys.Delete)
                {

                    if (gridView3.FocusedRowHandle >= 0)
                    {
                        CrsCitizenshipUlEdit citul = gridView3.GetFocusedRow() as CrsCitizenshipUlEdit;
                        if (citul != null && gridView3.FocusedColumn != null)
                        {
                            switch (gridView3.FocusedColumn.FieldName)
                            {
                                case "CitizenShipText":
                                case "CitizenShip":
                                    // As in the individual grid, this return also skips posting
                                    // the row and the KeyDown call.
                                    if (_rp.CorrectionNumber > 0) { return; }
                                    citul.CitizenShipText = null;
                                    citul.CitizenShip = null;
                                    break;
                                case "ReasonNoIdText":
                                case "ReasonNoIdCode":
                                    citul.ReasonNoIdText = null;
                                    citul.ReasonNoIdCode = null;
                                    break;
                                case "ReasonNoIdDesc":
                                    citul.ReasonNoIdDesc = null;
                                    break;
                                case "Id":
                                    citul.Id = null;
                                    break;
                                case "IdType":
                                    citul.IdType = null;
                                    break;
                                case "DetectionCode":
                                    citul.DetectionCode = null;
                                    break;
                                case "ResultCode":
                                case "ResultText":
                                    citul.ResultCode = null;
                                    citul.ResultText = null;
                                    break;

                            }
                            gridView3.PostEditor();
                            gridView3.UpdateCurrentRow();
                        }
                    }
                }
            }
            KeyDown(e);
        }

        /// <summary>
        /// Gives grid button editors the same double-click behaviour as beDel_DoubleClick: in
        /// editable mode it presses the first button.
        /// </summary>
        private void repositoryItemButtonEdit3_DoubleClick(object sender, EventArgs e)
        {
            if (_readonly) { return; }
            ButtonEdit row = (ButtonEdit)sender;
            row.PerformClick(row.Properties.Buttons[0]);
        }

        /// <summary>
        /// Passes the current Latin name to GetPattern under the key "Name_FL" for this report. The
        /// value is written back only when GetPattern returns true, so otherwise the name keeps its
        /// old value. This handler does not check _readonly.
        /// </summary>
        private void buttonEdit16_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            var pat = _oneAccount.FlNameLat;
            if (GetPattern("Name_FL", _rp.ReportId, ref pat))
            {
                _oneAccount.FlNameLat = pat;
            }
        }

        /// <summary>
        /// Delete clears the Latin name that the pattern button above fills.
        /// </summary>
        private void buttonEdit16_KeyDown(object sender, KeyEventArgs e)
        {
            if (_readonly == false)
            {
                if (e.KeyCode == Keys.Delete)
                    _oneAccount.FlNameLat = null;
            }
            KeyDown(e);
        }

        /// <summary>
        /// Same pattern flow as buttonEdit16, using the "NameFL_Cyr" key and the Cyrillic name.
        /// </summary>
        private void buttonEdit17_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            var pat = _oneAccount.FlNameCyr;
            if (GetPattern("NameFL_Cyr", _rp.ReportId, ref pat))
            {
                _oneAccount.FlNameCyr = pat;
            }
        }

        /// <summary>
        /// Delete clears the Cyrillic name.
        /// </summary>
        private void buttonEdit17_KeyDown(object sender, KeyEventArgs e)
        {
            if (_readonly == false)
            {
                if (e.KeyCode == Keys.Delete)
                    _oneAccount.FlNameCyr = null;
            }
            KeyDown(e);
        }

        #endregion EditRecords

        #region Scroll
        /// <summary>
        /// Wraps the scrollable panel in a ScrollHelper and turns on mouse-wheel scrolling. Each
        /// call replaces _scr with a new helper.
        /// </summary>
        public void InitScroll()
        {
            _scr = new ScrollHelper(xtraScrollableControl1);
            _scr.EnableScrollOnMouseWheel();
        }

        /// <summary>
        /// Turns off mouse-wheel scrolling on the helper stored by InitScroll, so it expects
        /// InitScroll to have run first.
        /// </summary>
        public void DisposeScroll()
        {
            _scr.DisableScrollOnMouseWheel();
        }

        /// <summary>
        /// Wheel scrolling is set up when the control loads.
        /// </summary>
        private void CrsErrorAccount_Load(object sender, EventArgs e)
        {
            InitScroll();
        }
        #endregion



        /// <summary>
        /// Cancels opening an in-place editor on a column marked ReadOnly, so such cells cannot be
        /// entered. The type test lets the handler ignore senders that are not a GridView.
        /// </summary>
        private void gridView2_ShowingEditor(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (sender is GridView view)
            {
                GridColumn col = view.FocusedColumn;
                if (col != null && col.ReadOnly)
                {
                    e.Cancel = true;
                }
            }
        }

     

        #region Sheets


        /// <summary>
        /// Runs sheet validation through the shared document command. Nothing happens when the
        /// command is not set or reports that it cannot execute. The parameter is always null.
        /// </summary>
        void VerifyOneAccount()
        {
            if (DocumentCommands.SheetValidateCommand != null && DocumentCommands.SheetValidateCommand.CanExecute(null))
            {
                DocumentCommands.SheetValidateCommand.Execute(null);
            }
        }

        /// <summary>
        /// Runs XSD validation of the sheet under the same null and CanExecute guards as
        /// VerifyOneAccount.
        /// </summary>
        void XsdVerifyOneAccount()
        {
            if (DocumentCommands.SheetXsdValidateCommand != null && DocumentCommands.SheetXsdValidateCommand.CanExecute(null))
            {
                DocumentCommands.SheetXsdValidateCommand.Execute(null);
            }
        }

        /// <summary>
        /// Removes the focused sheet. A corrected document cannot lose a sheet and gets a message
        /// instead. With more than one sheet the user confirms the deletion, and with exactly one
        /// the sheet can only be cleared through ClearPage.
        /// </summary>
        private void DeleteAccount()
        {
            if (_readonly) { return; }
            if (_rp.CorrectionNumber > 0)
            {
                XtraMessageBox.Show("Операция удаления листа для уточненного документа недоступна. " + Environment.NewLine + "Необходимо заполнить признак удаления листа", "Отчёт по уведомлениям ОЭСР", MessageBoxButtons.OK);
                return;
            }

            // i is a view row handle. Because sorting or filtering can make it differ from the
            // position in _list, it is converted with GetDataSourceRowIndex before any list
            // access.
            int i = gridView1.FocusedRowHandle;
            if (i >= 0)
            {
                if (_dictAll.Count > 1)
                {
                    if (XtraMessageBox.Show("Удалить счет - " + gridView1.GetFocusedRowCellValue("Caption") + "?", "Отчёт по уведомлениям ОЭСР", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                    {
                        // The command receives the sheet before it leaves the local collections.
                        // _dictAll.Remove reads _list[idx].Id, so it must run before
                        // _list.RemoveAt(idx).
                        int idx = gridView1.GetDataSourceRowIndex(i);
                        SyncSheetCrsDocCommand.Execute((CrsSheet)_list[idx], 3);
                        _dictAll.Remove(_list[idx].Id);
                        _list.RemoveAt(idx);
                        // If the list is now empty, the filter is cleared. Otherwise the grid is
                        // rebound and focus stays near the old position.
                        if (_list.Count == 0)
                        {
                            ClearFilter();
                        }
                        else
                        {
                            crsErrorOneSheetList.DataSource = _list;
                            gridView1.RefreshData();
                            // Keeps focus at the same handle, or on the new last row if the
                            // deleted sheet was last. For example, deleting handle 4 of five rows
                            // leaves four rows, so focus moves to 3.
                            if (_list.Count >= 0) { gridView1.FocusedRowHandle = Math.Min(i, _list.Count - 1); }
                            Bind(-1);
                        }
                    }
                }
                else if (_dictAll.Count == 1)
                {
                    if (XtraMessageBox.Show("Нельзя удалить единственный лист. Вы хотите очистить данные листа \"" + gridView1.GetFocusedRowCellValue("Caption") + "\"?", "Отчёт по уведомлениям ОЭСР", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                    {
                        ClearPage();
                    }
                }
            }
            // The sheet count and caption are refreshed after every path that gets past the first
            // two checks, including a declined confirmation.
            RefreshCount();
            SetCaption();
        }

        /// <summary>
        /// Clears the data of the focused sheet through ClearCrsSheetCommand instead of deleting
        /// it. It does nothing when no row is focused (negative id). new Guid throws a
        /// FormatException if DocId is not a valid GUID string.
        /// </summary>
        public void ClearPage()
        {
            int id = GetFocusedRowId();
            if (id >= 0)
            {
                    ClearCrsSheetCommand.Execute(new Guid(_rp.DocId), id);
                    // Both the person flag and the organisation flag are reset, so the cleared
                    // sheet is marked as neither kind of owner. The sheet is then rebound.
                    if (_oneAccount.PersonSign)
                    {
                        _oneAccount.PersonSign = false;
                    }

                    if (_oneAccount.OrgSign)
                    {
                        _oneAccount.OrgSign = false;
                    }
                    Bind(-1, true);
            }
        }

        /// <summary>
        /// Returns the caption of the sheet whose Id matches the focused row, or null when no row
        /// is focused.
        /// </summary>
        public string GetCurrentSheetName()
        {
            var sheetId = GetFocusedRowId();
            if (sheetId >= 0)
            {
                return _list.Where(l => l.Id == sheetId).FirstOrDefault().Caption;
            }
            return null;
        }

        /// <summary>
        /// Reads the thousands-separator setting again into _showThrsep and repaints the five
        /// amount editors so they pick up the new value.
        /// </summary>
        public void RefreshDecimal()
        {
            _showThrsep = LocalSettings.Instance.ShowThousandsSeparator;
            textEdit1.Refresh();
            textEdit2.Refresh();
            textEdit3.Refresh();
            textEdit4.Refresh();
            textEdit5.Refresh();
        }

        /// <summary>
        /// Adds a new sheet. It is blocked in read-only mode, for corrected documents, and once the
        /// sheet count in _dictAll has reached SheetsLimit, so a limit of 10 allows at most 10
        /// sheets.
        /// </summary>
        private void AddAccount()
        {
            if (_readonly) { return; }
            if (_rp.CorrectionNumber > 0)
            {
                XtraMessageBox.Show("Операция добавления листа для уточненного документа недоступна. " + Environment.NewLine + "Изменения вносятся в новый экземпляр.", "Отчёт по уведомлениям ОЭСР", MessageBoxButtons.OK);
                return;
            }
            if (_dictAll.Count >= _rep.DynLimits.SheetsLimit)
            {
                XtraMessageBox.Show(_rep.DynLimits.SheetsErrorMessage, "Предупреждение", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            int? idFromCopy = null;
           
            int i = gridView1.FocusedRowHandle;
            if (i >= 0)
            {
                // The focused sheet is saved before the question, so a copy made from it includes
                // any unsaved edits.
                SavePrev(i, true);
                // Yes copies the current owner into the new sheet through idFromCopy. No creates
                // an empty sheet. Cancel stops without adding anything.
                DialogResult res = OiDialogs.YesNoCancelMsgBox("Копировать данные владельца текущего счёта в новый?", "Добавление счета", MessageBoxDefaultButton.Button1);
                if (res == DialogResult.Yes)
                {
                    idFromCopy = _list[i].Id;
                }
                else if (res == DialogResult.Cancel)
                {
                    return;
                }
            }
            CrsSheet newSheet = new CrsSheet();
            newSheet.Caption = "";
            newSheet.DocId = new Guid(_rp.DocId);
            // The reference is "RU", the four-digit year of PeriodEnd, "-", the taxpayer Inn, "-"
            // and a new GUID. The GUID keeps each sheet's reference unique within the same report.
            newSheet.DocRefId = "RU" + _rp.PeriodEnd.ToString("yyyy") + "-" + _tp.Inn + "-" + Guid.NewGuid();
            // Sheet numbers start at 0 and otherwise continue from the highest number in use. With
            // numbers 0, 1 and 4 the new sheet gets 5, so gaps left by deletions are not reused.
            if (_dictAll.Count == 0)
            {
                newSheet.NumSheet = 0;
            }
            else
            {
                newSheet.NumSheet = _dictAll.Values.Max(l => l.NumSheet) + 1;
            }
            // The Id returned by the command becomes the key in _dictAll. It must be assigned
            // before the sheet is added and focused.
            newSheet.Id = SyncSheetCrsDocCommand.Execute(newSheet, 1, idFromCopy);
            _list.Add(newSheet);
            _dictAll[newSheet.Id] = newSheet;
            SetFocusedRow(newSheet.Id);
            newSheet.Caption = UpdateCaption();
            // If a filter is active it is cleared, so the new sheet is visible. Otherwise only the
            // filter order is reapplied.
            if (_isFiltered)
            {
                ClearFilter();
            }
            else
            {
                SetFilterOrder();
            }
            RefreshCount();
            SetCaption();
        }
        #endregion

        #region Other
        /// <summary>
        /// Deletes the focused record from one of six collections on _oneAccount, chosen by i: 1
        /// individual citizenship, 2 entity citizenship, 3 addresses, 4 control persons, 5
        /// auditors, 6 identity documents. The nam argument is only appended to the confirmation
        /// text.
        /// </summary>
        private void DeleteRecord(int i, string nam, GridView view)
        {
            // Jurisdiction records (codes 1 and 2) are locked in corrected documents. The other
            // codes can be deleted there.
            if (i == 1 || i == 2)
            {
                if (_rp.CorrectionNumber > 0)
                {
                    OiDialogs.ErrorMsgBox("В уточненном документе нельзя удалять информацию о юрисдикции.", "Отчёт по уведомлениям ОЭСР");
                    return;
                }
            }
            if (XtraMessageBox.Show("Удалить выбранную информацию " + nam + "?", "Отчёт по уведомлениям ОЭСР", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                // The focused view handle is used directly as the index passed to RemoveAt.
                int f = view.FocusedRowHandle;
                switch (i)
                {
                    case 1:
                        _oneAccount.CitizenShipFl.RemoveAt(f);
                        // Reassigning the DataSource makes the binding source, and the grid behind
                        // it, pick up the changed collection.
                        citizenShipFlBindingSource.DataSource = _oneAccount.CitizenShipFl;
                        break;
                    case 2:
                        _oneAccount.CitizenShipUl.RemoveAt(f);
                        citizenshipUlBindingSource.DataSource = _oneAccount.CitizenShipUl;
                        break;
                    case 3:
                        _oneAccount.Address.RemoveAt(f);
                        addressBindingSource.DataSource = _oneAccount.Address;
                        break;
                    case 4:
                        _oneAccount.ControlPersons.RemoveAt(f);
                        controlPersonBindingSource.DataSource = _oneAccount.ControlPersons;
                        break;
                    case 5:
                        _oneAccount.Auditors.RemoveAt(f);
                        crsAuditSource.DataSource = _oneAccount.Auditors;
                        break;
                    case 6:
                        _oneAccount.Duls.RemoveAt(f);
                        crsDulSource.DataSource = _oneAccount.Duls;
                        break;
                }
                // Focus moves to the same handle, or to the new last row. For example, deleting
                // handle 2 of three rows leaves two rows and focuses handle 1. When no rows
                // remain, the handle becomes -1.
                if (view.RowCount >= 0) { view.FocusedRowHandle = Math.Min(f, view.RowCount - 1); }
                view.RefreshData();
            }
        }

        /// <summary>
        /// Appends a new, empty child record to the collection chosen by i, using the same codes as
        /// DeleteRecord, with the same correction lock on codes 1 and 2.
        /// </summary>
        private void AddRecord(int i, string nam, GridView view)
        {
            if (i == 1 || i == 2)
            {
                if (_rp.CorrectionNumber > 0)
                {
                    OiDialogs.ErrorMsgBox("В уточненном документе нельзя добавлять информацию о юрисдикции.", "Отчёт по уведомлениям ОЭСР");
                    return;
                }
            }
            // An unknown code leaves count at 0, so the limit check passes but the second switch
            // adds nothing.
            int count = 0;
            switch (i)
            {
                case 1:
                    count = _oneAccount.CitizenShipFl.Count;
                    break;
                case 2:
                    count = _oneAccount.CitizenShipUl.Count;
                    break;
                case 3:
                    count = _oneAccount.Address.Count;
                    break;
                case 4:
                    count = _oneAccount.ControlPersons.Count;
                    break;
                case 5:
                    count = _oneAccount.Auditors.Count;
                    break;
                case 6:
                    count = _oneAccount.Duls.Count;
                    break;
            }
            // The row limit comes from the standard report looked up by _rep.ReportId. A
            // collection that already holds RowsLimit records, or more, gets the warning instead
            // of a new row.
            B2StandardReport stdRep = B2StandardReport.GetItem(_rep.ReportId);
            if (count >= stdRep.DynLimits.RowsLimit)
            {
                XtraMessageBox.Show(stdRep.DynLimits.RowsErrorMessage, "Предупреждение", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            switch (i)
            {
                case 1:
                    // CSLA's DataPortal.CreateChild builds the record through its child-create
                    // logic instead of a plain constructor, so it starts in the state CSLA expects
                    // for a new child.
                    var citfl = Csla.DataPortal.CreateChild  <CrsCitizenshipFlEdit>();
                    _oneAccount.CitizenShipFl.Add(citfl);
                    citizenShipFlBindingSource.DataSource = _oneAccount.CitizenShipFl;
                    break;
                case 2:
                    var citul = Csla.DataPortal.CreateChild < CrsCitizenshipUlEdit>();
                    _oneAccount.CitizenShipUl.Add(citul);
                    citizenshipUlBindingSource.DataSource = _oneAccount.CitizenShipUl;
                    break;
                case 3:
                    var addr = Csla.DataPortal.CreateChild < CrsAddressEdit>();
                    _oneAccount.Address.Add(addr);
                    addressBindingSource.DataSource = _oneAccount.Address;
                    break;
                case 4:
                    var contrp = Csla.DataPortal.CreateChild<CrsControlPersonEdit>();
                    _oneAccount.ControlPersons.Add(contrp);
                    controlPersonBindingSource.DataSource = _oneAccount.ControlPersons;
                    break;
                case 5:
                    var aud = Csla.DataPortal.CreateChild<CrsAuditEdit>();
                    _oneAccount.Auditors.Add(aud);
                    crsAuditSource.DataSource = _oneAccount.Auditors;
                    break;
                case 6:
                    var dul = Csla.DataPortal.CreateChild<CrsDulEdit>();
                    _oneAccount.Duls.Add(dul);
                    crsDulSource.DataSource = _oneAccount.Duls;
                    break;
            }
            // Focuses the last row, which shows the new record because it was appended to the end
            // of the collection. The view is then refreshed.
            view.FocusedRowHandle = view.RowCount - 1;
            view.RefreshData();
        }
        #endregion

    }

}
