/*
 * Pastes tab-separated clipboard text into the cells of a DevExpress grid that is bound to report
 * cells. It also supplies the grid's tooltip and cell editors, tracks which grid binding is active
 * in the main form, and moves focus to the next cell or editor control. DoPasteFromClipboard
 * parses the clipboard into rows, checks every target cell with ValidatePaste before writing any
 * value, may add rows to a dynamic row group, and then writes each value through SetPasteValue,
 * collecting formulas for one refresh at the end. _nRefresh stays false for the whole paste,
 * SetPasteValue raises _pastTruncate for the final warning, and the Ctrl+V handler clears
 * _mustShowEditor while a paste runs.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using CsvHelper;
using CsvHelper.Configuration;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.BandedGrid;
using DevExpress.XtraGrid.Views.Grid;
using CommonServiceLocator;
using NLog;
using DrasaVex.Client.Main.Common;
using DrasaVex.Client.Main.Controller.Calculate.Formula;
using DrasaVex.Client.Main.Controller.Event;
using DrasaVex.Client.Main.Controller.Helpers;
using DrasaVex.Client.Main.Controller.Properties;
using DrasaVex.Client.Main.Controller.UserInterface;
using DrasaVex.Client.Main.Module.Interface;
using DrasaVex.Client.Main.ViewModel;
using DrasaVex.Client.Main.ViewModel.DataGrid;
using DrasaVex.Client.Main.ViewModel.DataGridSource;
using DrasaVex.Client.Main.ViewModel.Enums;
using DrasaVex.Client.Main.ViewModel.Interfaces;
using DrasaVex.Client.Main.ViewModel.Utils;
using DrasaVex.Client.PrintDoc.Visual;
using DrasaVex.Core;
using DrasaVex.Domain;
using Prism.Commands;
using Prism.Events;
using B2Formula = DrasaVex.Client.Main.Controller.Calculate.Formula.B2Formula;
using CsvConfiguration = CsvHelper.Configuration.Configuration;

namespace DrasaVex.Client.Main.Controller.Bindings
{
    /// <summary>
    /// Predstavlja vezu izmedju control-a i pogleda.
    /// </summary>
    public partial class B2GridBinding : IB2Binding, IDisposable, IB2GridBinding
    {
        #region Paste

        /// <summary>
        /// Paste from clipboard
        /// </summary>
        private bool DoPasteFromClipboard()
        {
            // Set to true once parsed rows exist and the focused column is visible, even when
            // validation then rejects the paste. It reports that a paste was attempted, not that
            // any value changed.
            var ret = false;
            // Becomes true as soon as any SetPasteValue call reports a model change. Only then
            // does the final RefreshList run.
            var valueChange = false;
            // Formulas returned by every SetPasteValue call are gathered here and passed to
            // RefreshList once, after all cells are written.
            var recalculateList = new List<B2Formula>();

            try
            {
                // Kept false for the whole paste. The finally block sets it back on every exit
                // path, including the early returns and the catch block.
                _nRefresh = false;
                // Without a focused data row and column there is no cell to anchor the pasted
                // block to.
                if (GridView.FocusedRowHandle < 0 || GridView.FocusedColumn == null)
                {
                    return false;
                }

                if (Clipboard.ContainsData(DataFormats.Text))
                {
                    var csvRows = new List<string[]>();
                    var text = Clipboard.GetText();
                    if (!string.IsNullOrEmpty(text))
                    {
                        using (var textReader = (TextReader)new StringReader(text))
                        {
                            // Each clipboard line becomes a row and each tab starts a new cell,
                            // which matches how a spreadsheet copies a block of cells. Blank lines
                            // are kept so an empty clipboard row still takes up one target row.
                            // Quote characters are kept as literal text. Read returns null at the
                            // end of the input.
                            using (var csvParser = new CsvParser(textReader, new CsvConfiguration { Delimiter = "\t", IgnoreBlankLines = false, IgnoreQuotes = true }))
                            {
                                String[] row;
                                while ((row = csvParser.Read()) != null)
                                {
                                    csvRows.Add(row);
                                }
                            }
                        }
                    }

                    // Empty clipboard text leaves csvRows empty, so nothing is done and the method
                    // returns false.
                    if (csvRows.Count > 0)
                    {
                        var validateError = false;
                        int newRow;
                        var invalidateRow = false;
                        _pastTruncate = false;
                        // A single clipboard value together with more than one selected cell means
                        // the same value is written into every selected cell. For example, copying
                        // "5" and selecting three cells gives each of them 5.
                        var selectOneCell = csvRows.Count == 1 && csvRows[0].Count() == 1;
                        var selectMore = GridView.GetSelectedCells().Count() > 1;
                        // Stays 0 unless the focused row belongs to a dynamic row group. It later
                        // decides whether the whole report part or only the grid data is
                        // refreshed.
                        long numOfRowsToAdd = 0;
                        // Despite its name, this becomes true once ValidatePaste reports no error
                        // for at least one target cell. If it stays false, nothing is written.
                        var allSelectedOneRow = false;

                        int focRow = GridView.FocusedRowHandle;
                        int focCol = GridView.FocusedColumn.VisibleIndex;

                        // When the whole row is selected, the block is laid out from the first
                        // visible column instead of the focused column.
                        if (EntireRowSelected())
                        {
                            focCol = 0;
                        }

                        // VisibleIndex is negative for a column that is not visible, and the paste
                        // is then skipped.
                        if (focRow >= 0 && focCol >= 0)
                        {
                            if (selectOneCell && selectMore)
                            {
                                // First pass: checks every selected cell against the single value
                                // csvRows[0][0]. It stops at the first error, so a rejected value
                                // leaves every cell unchanged.
                                foreach (var curCell in GridView.GetSelectedCells())
                                {
                                    // The grid's "Id" column holds the key of the matching row in
                                    // the control's data source.
                                    var rowId = GridView.GetRowCellValue(curCell.RowHandle, "Id");
                                    var cell = _b2Control.DataSource.Rows[rowId.ToString()][curCell.Column.FieldName];
                                    validateError = ValidatePaste(cell, csvRows, 0, 0);
                                    if (!allSelectedOneRow && !validateError)
                                    {
                                        allSelectedOneRow = true;
                                    }

                                    if (validateError)
                                    {
                                        break;
                                    }
                                }

                                // Second pass: runs only after every selected cell passed
                                // validation. It skips rows without an Id and read-only cells.
                                if (!validateError)
                                {
                                    if (allSelectedOneRow)
                                    {
                                        // spasi ga za obradu formi
                                        B2ReportPart control = null;
                                        // The report part is looked up so SetPasteValue can update
                                        // its caption when a pasted cell feeds that caption.
                                        // control stays null when there is no binding.
                                        var binding = B2BindingContainer.Instance.GetBindingForReportPart(ReportId, ReportPartId);
                                        if (binding != null)
                                        {
                                            control = (B2ReportPart)binding.B2Control;
                                        }

                                        foreach (var curCell in GridView.GetSelectedCells())
                                        {
                                            var rowId = GridView.GetRowCellValue(curCell.RowHandle, "Id");
                                            if (rowId == null)
                                            {
                                                continue;
                                            }

                                            var cell = _b2Control.DataSource.Rows[rowId.ToString()][curCell.Column.FieldName];
                                            if (cell.IsReadOnly || GridView.OptionsBehavior.ReadOnly)
                                            {
                                                continue;
                                            }

                                            List<B2Formula> rezl;
                                            // SetPasteValue comes first in the expression so it
                                            // runs for every cell, even after valueChange is
                                            // already true.
                                            valueChange = SetPasteValue(cell, csvRows, 0, 0, control, out rezl) || valueChange;
                                            recalculateList.AddRange(rezl);

                                            // A cell that names a RecalculateCell triggers that
                                            // recalculation right after its own value is written.
                                            if (!string.IsNullOrWhiteSpace(cell.Properties.RecalculateCell))
                                            {
                                                ReportKeyBindingContainer.RecalculateCell(cell.Key, cell.Properties.RecalculateCell);
                                            }
                                        }
                                    }
                                }
                            }
                            else
                            {
                                // obrada za tabelu unutar pripadajuce max smene
                                var rowRepeatMax = 0L;
                                // Block path: clipboard row i goes to grid row focRow+i, and
                                // clipboard field j goes to visible column focCol+j.
                                var dataRow = GridView.GetRowCellValue(focRow, "Id");
                                if (dataRow == null)
                                {
                                    return false;
                                }

                                var currRow = _b2Control.DataSource.Rows[dataRow.ToString()];
                                // A group row counts as already covered when some clipboard row
                                // has an empty first field or a first field equal to that row's
                                // RowId. An empty first field therefore makes every group row
                                // count. The number of rows to add is the smaller of the uncovered
                                // clipboard rows and the room left under MaxOccurs. Example: 5
                                // clipboard rows, a group with 2 rows, none covered, and MaxOccurs
                                // 4 give min(5, 2) = 2 new rows. A negative result adds none.
                                if (currRow.DynamicRowGroup != null)
                                {
                                    var currRowCount =
                                        _b2Control.DataSource.Rows.Count(
                                            c =>
                                                c.Value.DynamicRowGroup != null &&
                                                c.Value.DynamicRowGroup.Code == currRow.DynamicRowGroup.Code);
                                    var selectedRowCount =
                                        _b2Control.DataSource.Rows.Count(
                                            c =>
                                                c.Value.DynamicRowGroup != null &&
                                                c.Value.DynamicRowGroup.Code == currRow.DynamicRowGroup.Code &&
                                                csvRows.Select(
                                                    o =>
                                                        o.Length == 0 || (o.Length > 0 && string.IsNullOrEmpty(o[0])) ||
                                                        o[0] == c.Value.DynamicRowGroup.RowId).Any());

                                    numOfRowsToAdd = Math.Min(csvRows.Count - selectedRowCount,
                                        currRow.DynamicRowGroup.MaxOccurs - currRowCount);
                                    rowRepeatMax = numOfRowsToAdd;
                                }

                                // Holds the Ids of rows added during validation, so they can be
                                // deleted if the paste is abandoned.
                                var rows = new List<string>();

                                // First pass over the block: validation only. Clipboard rows past
                                // the last valid grid row and fields past the last visible column
                                // are dropped.
                                for (var i = 0; i < csvRows.Count && !validateError; i++)
                                {
                                    if (!GridView.IsValidRowHandle(focRow + i))
                                    {
                                        break;
                                    }

                                    var rowId = GridView.GetRowCellValue(focRow + i, "Id");
                                    for (var j = 0; j < csvRows[i].Length && !validateError; j++)
                                    {
                                        if (focCol + j >= GridView.VisibleColumns.Count)
                                        {
                                            break;
                                        }

                                        var cell = _b2Control.DataSource.Rows[rowId.ToString()][GridView.VisibleColumns[focCol + j].FieldName];
                                        // Read-only cells are neither validated nor written, but
                                        // they still use up a column offset, so the remaining
                                        // fields stay lined up with their columns.
                                        if (cell.IsReadOnly || GridView.OptionsBehavior.ReadOnly)
                                        {
                                            continue;
                                        }

                                        // ValidatePaste may rewrite csvRows[i][j] with normalized
                                        // number separators. The second pass then writes that
                                        // rewritten text.
                                        validateError = ValidatePaste(cell, csvRows, i, j);
                                        if (!allSelectedOneRow && !validateError)
                                        {
                                            allSelectedOneRow = true;
                                        }
                                    }

                                    // dodavanje reda
                                    if (!validateError && rowRepeatMax > 0)
                                    {
                                        rowRepeatMax--;
                                        if (!DoAddRow(out newRow, false))
                                        {
                                            validateError = true;
                                            invalidateRow = true;
                                        }
                                        else
                                        {
                                            rows.Add(GridView.GetRowCellValue(newRow, "Id").ToString());
                                        }
                                    }
                                }

                                // Rollback: rows added above are deleted when validation failed or
                                // no cell passed validation.
                                if (validateError || !allSelectedOneRow)
                                {
                                    foreach (var row in rows)
                                    {
                                        DeleteRow(row);
                                    }
                                }

                                // Second pass over the block: writes values with the same row and
                                // column bounds as the first pass. First throws if the row has no
                                // column with that field name, and the outer catch handles it.
                                if (!validateError)
                                {
                                    if (allSelectedOneRow)
                                    {
                                        // spasi ga za obradu formi
                                        var binding = B2BindingContainer.Instance.GetBindingForReportPart(ReportId, ReportPartId);
                                        B2ReportPart control = null;
                                        if (binding != null)
                                        {
                                            control = (B2ReportPart)binding.B2Control;
                                        }

                                        for (var i = 0; i < csvRows.Count; i++)
                                        {
                                            if (!GridView.IsValidRowHandle(focRow + i))
                                            {
                                                break;
                                            }

                                            var rowId = GridView.GetRowCellValue(focRow + i, "Id").ToString();

                                            for (var j = 0; j < csvRows[i].Length; j++)
                                            {
                                                if (focCol + j >= GridView.VisibleColumns.Count)
                                                {
                                                    break;
                                                }

                                                var cell = _b2Control.DataSource.Rows[rowId].Columns.First(c => c.Name == GridView.VisibleColumns[focCol + j].FieldName);
                                                if (cell.IsReadOnly || GridView.OptionsBehavior.ReadOnly)
                                                {
                                                    continue;
                                                }

                                                List<B2Formula> rezl;
                                                valueChange = SetPasteValue(cell, csvRows, i, j, control, out rezl) || valueChange;
                                                recalculateList.AddRange(rezl);

                                                if (!string.IsNullOrWhiteSpace(cell.Properties.RecalculateCell))
                                                {
                                                    ReportKeyBindingContainer.RecalculateCell(cell.Key, cell.Properties.RecalculateCell);
                                                }
                                            }
                                        }
                                    }
                                }
                            }

                            // When rows were added to a dynamic group, the whole report part is
                            // refreshed. Otherwise only the grid data is reloaded.
                            if (numOfRowsToAdd > 0)
                            {
                                RefreshReportPart();
                            }
                            else
                            {
                                GridView.RefreshData();
                            }

                            if (validateError)
                            {
                                // The key handler is detached and _mustShowEditor cleared while
                                // the warning is up, then both are restored in reverse order.
                                _uiControl.ProcessGridKey -= GridControl1OnProcessGridKey;
                                _mustShowEditor = false;

                                // invalidateRow is set only when DoAddRow failed. In that case the
                                // format warning is not shown.
                                if (!invalidateRow)
                                {
                                    XtraMessageBox.Show(
                                        "Невозможно выполнить вставку, так как формат одной или нескольких ячеек\nне совпадает с форматом вставляемых данных.",
                                        "Предупреждение", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                }

                                _mustShowEditor = true;
                                _uiControl.ProcessGridKey += GridControl1OnProcessGridKey;
                            }
                            else if (_pastTruncate)
                            {
                                XtraMessageBox.Show(
                                    "Некоторые данные при вставке были усечены, так как превышали установленную XSD-схемой длину.",
                                    "Предупреждение", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            }

                            GridView.HideEditor();

                            ret = true;
                        }
                    }
                }

                // The active part code is read before RefreshList. BeginInvoke then reactivates
                // that part after the current message is processed, so it happens after the
                // refresh.
                if (valueChange)
                {
                    var part = _reportBinding.GetActivePartCode();
                    _reportBinding.RefreshList(recalculateList);
                    if (!string.IsNullOrWhiteSpace(part))
                    {
                        _reportBinding.DocumentForm.BeginInvoke(new Action(() =>
                        {
                            _reportBinding.ActivateExistingReportPart(part);
                        }));
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception during the paste is logged and shown, and the method returns
                // false. The finally block still restores _nRefresh.
                var message = "Ошибка при вставке из буфера обмена.";
                _logger.Error(ex, message);
                XtraMessageBox.Show(message + Environment.NewLine + ex.Message, "Ошибка", MessageBoxButtons.OK, MessageBoxIcon.Error);

                return false;
            }
            finally
            {
                _nRefresh = true;
            }
            
            return ret;
        }

        /// <summary>
        /// Writes one clipboard value into the report key of the cell, in the way its editor type
        /// requires. It then updates a dependent report part caption and returns RefreshModel's
        /// result. The formulas handed back in rezl are the ones RefreshModel produces.
        /// </summary>
        private bool SetPasteValue(B2Cell cell, List<string[]> csvRows, int i, int j, B2ReportPart part, out List<B2Formula> rezl)
        {
            rezl = new List<B2Formula>();
            // A cell without properties or a key gets nothing written, and the method returns
            // false with an empty list.
            if (cell.Properties == null || string.IsNullOrEmpty(cell.Key))
            {
                return false;
            }

            switch (cell.Properties.EditorTypeEnum)
            {
                case CellEditorTypeEnum.Calc:
                    // A Calc value is reformatted with the cell's FormatMask before it is stored.
                    // Without a mask it uses up to 29 fractional digits, so "1.50" becomes "1.5"
                    // before TrimZero. Empty text is stored as is, which clears the cell.
                    // Non-empty text that does not parse is not written.
                    if (!string.IsNullOrEmpty(csvRows[i][j]))
                    {
                        decimal dec;
                        if (decimal.TryParse(csvRows[i][j], out dec))
                        {
                            var formated = NumberFormatHelper.TrimZero(
                                dec.ToString(cell.Properties.FormatMask ?? "0.#############################"), cell.Properties.FormatMask);
                            ReportKeyBindingContainer.SetValue(cell.Key, formated, false, false, false, true);
                        }
                    }
                    else
                    {
                        ReportKeyBindingContainer.SetValue(cell.Key, csvRows[i][j], false, false, false, true);
                    }

                    break;

                case CellEditorTypeEnum.DateTime:
                    // Stored unchanged, because ValidatePaste has already required the dd.MM.yyyy
                    // form.
                    ReportKeyBindingContainer.SetValue(cell.Key, csvRows[i][j], false, false, false, true);
                    break;

                default:
                    // Text longer than MaxLength is cut in csvRows itself, and the truncation
                    // warning is flagged. For example, MaxLength 3 turns "abcdef" into "abc". In
                    // the same-value path, later cells receive the already-cut text.
                    if (cell.Properties.MaxLength > 0 && csvRows[i][j] != null && csvRows[i][j].Length > cell.Properties.MaxLength)
                    {
                        csvRows[i][j] = csvRows[i][j].Substring(0, cell.Properties.MaxLength);
                        _pastTruncate = true;
                    }

                    ReportKeyBindingContainer.SetValue(cell.Key, csvRows[i][j], false, false, false, true);

                    break;
            }
            
            ReportKeyBindingContainer.SetDictionarySetCell(cell, out rezl);

            // When the part's KeyCaption contains this cell's KeyTemplate, the caption is rebuilt
            // for the cell's sheet number. The change is then published through
            // B2ReportPartCaptionChangeEvent. Temporary bindings are skipped.
            if (part != null && !string.IsNullOrWhiteSpace(part.KeyCaption) && part.KeyCaption.Contains(cell.KeyTemplate))
            {
                var keyBind = ReportKeyBindingContainer.GetBinding(cell.Key);
                if (keyBind != null && !keyBind.IsTemp)
                {
                    part.Caption = _reportBinding.GetCaption(part.KeyCaption, keyBind.SheetNumber);

                    var eventAggregator = ServiceLocator.Current.GetInstance<EventAggregator>();
                    var eventKey = eventAggregator.GetEvent<B2ReportPartCaptionChangeEvent>();
                    eventKey.Publish(new B2ReportPartCaptionChangeEventArgs { Caption = part.Caption, ReportPartId = part.Id });
                }
            }

            return ReportKeyBindingContainer.RefreshModel(cell.Key, out rezl);
        }

        /// <summary>
        /// Returns true when the value is invalid. Cells without properties and read-only cells
        /// return false so they never block a paste. Only Calc and DateTime cells are checked;
        /// every other type passes and is truncated later if needed.
        /// </summary>
        private static bool ValidatePaste(B2Cell cell, List<string[]> csvRows, int i, int j)
        {
            var invalid = false;
            if (cell.Properties == null || cell.IsReadOnly)
            {
                return false;
            }

            switch (cell.Properties.EditorTypeEnum)
            {
                case CellEditorTypeEnum.Calc:
                    // An empty value is accepted because it clears the cell.
                    if (string.IsNullOrEmpty(csvRows[i][j]))
                    {
                        return false;
                    }

                    decimal dec;

                    // If parsing with the current culture fails, ReplaceNumberSeparators rewrites
                    // the value inside csvRows and parsing is tried again. The rewritten text
                    // stays in the list for SetPasteValue.
                    if (!decimal.TryParse(csvRows[i][j], out dec))
                    {
                        csvRows[i][j] = DrasaVex.Client.Main.ViewModel.Utils.NumberFormatHelper.ReplaceNumberSeparators(csvRows[i][j]);
                        if (!decimal.TryParse(csvRows[i][j], out dec))
                        {
                            invalid = true;
                        }
                    }

                    if (!invalid)
                    {
                        // Any non-empty result from ValidateFormatMask counts as a rejection of
                        // the value against the cell's mask.
                        var toHigher = NumberFormatHelper.ValidateFormatMask(csvRows[i][j], cell.Properties.FormatMask, cell.Properties.EditorTypeEnum);
                        if (!string.IsNullOrEmpty(toHigher))
                        {
                            invalid = true;
                        }
                    }

                    break;

                case CellEditorTypeEnum.DateTime:
                    {
                        if (string.IsNullOrEmpty(csvRows[i][j]))
                        {
                            return false;
                        }

                        DateTime dat;
                        // Only the exact dd.MM.yyyy pattern under the client culture is accepted.
                        // A one-digit day or month, or a different separator, fails.
                        var parsed = DateTime.TryParseExact(csvRows[i][j], "dd.MM.yyyy", B2Culture.ClientCulture, System.Globalization.DateTimeStyles.None, out dat);
                        if (!parsed)
                        {
                            invalid = true;
                        }
                        
                        break;
                    }
            }

            return invalid;
        }

        /// <summary>
        /// Ctrl v za editor
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void GridControl1OnProcessGridKey(object sender, KeyEventArgs e)
        {
            // Every Ctrl+V is swallowed, even when nothing can be pasted. The read-only notice
            // appears only when no cell has IsReadOnlyParent set. The paste itself still depends
            // on PasteFromClipboardCanExecute.
            if (e.Control && e.KeyCode == Keys.V)
            {
                _mustShowEditor = false;

                if (GridView.OptionsBehavior.ReadOnly)
                {
                    if (_b2Control.DataSource.Rows.All(c => c.Value.Columns.All(cc => !cc.IsReadOnlyParent)))
                    {
                        XtraMessageBox.Show("Документ открыт только для чтения", "Редактирование документа",
                            MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                }

                if (PasteFromClipboardCanExecute())
                {
                    DoPasteFromClipboard();
                }

                e.SuppressKeyPress = true;
                e.Handled = true;
                _mustShowEditor = true;
            }
        }
        #endregion

        #region Ostalo

        /// <summary>
        /// Prikazuje tooltip
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TtGetActiveObjectInfo(object sender, ToolTipControllerGetActiveObjectInfoEventArgs e)
        {
            // Tooltips are given only for this grid's control and only while hints are enabled.
            if (e.SelectedControl != _uiControl || !B2LocalContext.ShowHint)
            {
                return;
            }

            var view = _uiControl.FocusedView as GridView;
            if (view == null)
            {
                return;
            }

            // The hit test uses the focused view, but the row is read from GridView through its
            // "Id" column. Cells without a key get no tooltip. The tooltip text shows the cell's
            // KeyTemplate and key under a title made of the row handle and column.
            var info = view.CalcHitInfo(e.ControlMousePosition);
            if (info.InRowCell)
            {
                var row = GridView.GetDataRow(info.RowHandle);
                var cells = _b2Control.DataSource.Rows[(string)row["Id"]].Columns.Where(c => c.Name == info.Column.FieldName).ToList();

                if (cells.Any())
                {
                    var cell = cells.FirstOrDefault();
                    var title = info.RowHandle + " - " + info.Column;

                    if (!string.IsNullOrEmpty(cell.Key))
                    {
                        e.Info = new ToolTipControlInfo(title, "(" + cell.KeyTemplate + ") - " + cell.Key);
                    }
                }
            }
        }

        /// <summary>
        /// Povlaci koman za copy/paste
        /// </summary>
        private void UnregisterClipboardCommands()
        {
            // Removes this grid's copy and paste commands from the document form's shared
            // commands. It is called when the editor loses focus.
            _reportBinding.DocumentForm.CopyToClipboardCommand.UnregisterCommand(CopyToClipboardCommand);
            _reportBinding.DocumentForm.PasteFromClipboardCommand.UnregisterCommand(PasteFromClipboardCommand);
        }

        /// <summary>
        /// Dobavlja editor za celiju.
        /// </summary>
        private RepositoryItemTextEdit GetEditorForCell(B2Cell cell)
        {
            try
            {
                // The default text editor is used when there is no cell or no properties, or when
                // the report shows only keys. It is also returned after an error has been logged
                // and shown.
                if (cell == null || cell.Properties == null || _reportBinding.OnlyKeys)
                {
                    return _defaulTextEditor;
                }

                // Cells without an image get an editor from ReuseEditorForCell. Cells with an
                // image get an editor from CreateEditorForCell that shows the image on the near
                // side.
                if (string.IsNullOrEmpty(cell.Properties.ImageResourceName))
                {
                    return ReuseEditorForCell(cell);
                }

                var editor = CreateEditorForCell(cell);
                editor.ContextImageAlignment = ContextImageAlignment.Near;
                editor.ContextImage = Resources.ResourceManager.GetObject(cell.Properties.ImageResourceName) as Image;
                return editor;
            }
            catch (Exception ex)
            {
                var message = "Ошибка при редактировании или просмотре значения ячейки.";
                _logger.Error(ex, message);
                XtraMessageBox.Show(message + Environment.NewLine + ex.Message, "Ошибка", MessageBoxButtons.OK, MessageBoxIcon.Error);

                return _defaulTextEditor;
            }
        }

        /// <summary>
        /// Sakriva komande za menija
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="eventArgs"></param>
        private void RepositoryItemOnLeave(object sender, EventArgs eventArgs)
        {
            // Leaving the editor clears the main form's active grid binding and unregisters the
            // clipboard commands. Entering it sets the binding again.
            var mainMenuForm = Application.OpenForms["MainForm"] as IMainMenuForm;
            if (mainMenuForm != null)
            {
                mainMenuForm.ActiveGridBinding = null;
            }

            UnregisterClipboardCommands();
        }

        /// <summary>
        /// Prikazuje komande
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="eventArgs"></param>
        private void RepositoryItemOnEnter(object sender, EventArgs eventArgs)
        {
            var mainMenuForm = Application.OpenForms["MainForm"] as IMainMenuForm;
            if (mainMenuForm != null)
            {
                mainMenuForm.ActiveGridBinding = this;
            }
        }

        # endregion Ostalo

        /// <summary>
        /// First asks GetNextCellLR or GetNextCellUD for the next cell inside this grid, starting
        /// from the focused row's Id and the focused cell's key. If there is none, it walks the
        /// following editor controls to the first one that can take input. It then focuses that
        /// control after the current message is processed.
        /// </summary>
        public void SetNextCell(bool isLeftRight, bool includeCalcCell)
        {
            var next = false;
            string key = null, pKey = null, rkey = null, pois = null;
            if (GridView.FocusedRowHandle >= 0 && GridView.FocusedColumn != null)
            {
                var id = GridView.GetRowCellValue(GridView.FocusedRowHandle, "Id");
                if (id == null)
                {
                    return;
                }

                rkey = id.ToString();
                // pois is the key of the focused cell, which is where the search for the next cell
                // starts.
                pois = _b2Control.DataSource.Rows[id.ToString()][GridView.FocusedColumn.FieldName].Key;
            }
            else
            {
                return;
            }

            if (isLeftRight)
            {
                next = GetNextCellLR(includeCalcCell, rkey, pois, out key, out pKey);
            }
            else
            {
                next = GetNextCellUD(includeCalcCell, rkey, pois, out key, out pKey);
            }
            
            if (next)
            {
                CurrSelectCell(pKey, key);
                return;
            }

            IB2Control currUi = _b2Control;
            IB2Control nextUi = null;
            bool rezl = false;
            while (B2ControlHelper.GetNextEditorControl(currUi, out nextUi))
            {
                // Steps over grids that FilterGrid rejects; stops at a button editor, a date editor
                // or a grid with a cell to fill, as the Enter loops of those editors do.
                if (!((nextUi.Type != ControlTypeEnum.DataGrid
                    || (nextUi.Type == ControlTypeEnum.DataGrid && !B2BindingContainer.FilterGrid((B2Grid)nextUi, includeCalcCell)))
                    &&
                    (nextUi.Type != ControlTypeEnum.ButtonEdit && nextUi.Type != ControlTypeEnum.DateEdit)))
                {
                    break;
                }

                currUi = nextUi;
            }

            // For a grid, GetFirstCell must find a cell to select. If it fails, focus returns to
            // this grid's control.
            if (nextUi != null)
            {
                var bind_ui = B2BindingContainer.Instance.GetBinding(nextUi);
                if (bind_ui != null)
                {
                    _reportBinding.DocumentForm.BeginInvoke(new Action(() =>
                    {
                        B2ControlHelper.FocusUiControl(nextUi);

                        if (nextUi is B2Grid)
                        {
                            rezl = ((B2GridBinding)bind_ui).GetFirstCell(isLeftRight, includeCalcCell);
                        }
                        else
                        {
                            rezl = true;
                        }

                        if (!rezl)
                        {
                            B2ControlHelper.FocusUiControl(_b2Control);
                        }
                    }));
                }
            }
        }
    }
}
