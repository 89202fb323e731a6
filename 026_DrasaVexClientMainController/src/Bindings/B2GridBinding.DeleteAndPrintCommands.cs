/*
 * Implements the row and cell commands of a dynamic report grid: inserting several copies of a
 * row, deleting rows, clearing selected cells, printing a row and filling a row through a pattern
 * dialog. Each command is a lazily created Prism DelegateCommand with a can-execute predicate. The
 * predicate reads the focused or selected grid rows and maps their "Id" cell to a B2Row in
 * _b2Control.DataSource. Row changes are applied in step to the model rows, the DataTable bound to
 * _uiControl, the shared key binding and dynamic row containers, and CellMergeHelper. Failures are
 * logged and shown in a message box.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Controls;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.Utils;

using DrasaVex.Client.Main.ViewModel;
using DrasaVex.Client.Main.ViewModel.Interfaces;
using DrasaVex.Client.Main.ViewModel.Constants;
using DrasaVex.Client.Main.ViewModel.DataGrid;
using DrasaVex.Client.Main.Controller.Calculate;
using DrasaVex.Client.Main.Controller.Calculate.Dynamic;
using DrasaVex.Client.Main.Controller.Calculate.Formula;
using DrasaVex.Client.Desktop.Module.Interface;
using DrasaVex.Client.UserInterface;

using Prism.Regions;
using Prism.Commands;
using Prism.Events;
using CommonServiceLocator;

using DevExpress.XtraGrid.Views.BandedGrid;
using DrasaVex.Client.Main.Controller.Helpers;
using DrasaVex.Core;
using DrasaVex.Domain.Util;
using DrasaVex.Client.Main.Controller.Event;
using DrasaVex.Client.Main.Controller.PatternDialog;
using DrasaVex.Client.Main.Controller.StandardReport;
using DrasaVex.Client.Main.Controller.UserInterface.Dialog.InputNumber;
using DrasaVex.Client.Main.Module.Interface;
using DrasaVex.Client.Main.Module.Interface.PrintDoc;
using DrasaVex.Client.Main.PrintDoc;
using DrasaVex.Client.Main.ViewModel.DataGridSource;
using DrasaVex.Client.Main.ViewModel.Enums;
using DrasaVex.Client.Main.ViewModel.Parsing.B2W.PatternRow;
using DrasaVex.Client.PrintDoc.Visual;
using DrasaVex.Client.Main.Controller.Helpers.CellMergeHelper;

namespace DrasaVex.Client.Main.Controller.Bindings
{
    public partial class B2GridBinding : IB2Binding, IDisposable, IB2GridBinding
    {
        #region Public Properties
        /// <summary>
        /// Created on first access and cached in _insertRowsCommand, so every later get returns the
        /// same command instance.
        /// </summary>
        public DelegateCommand InsertRowsCommand
        {
            get { return _insertRowsCommand ?? (_insertRowsCommand = new DelegateCommand(OnInsertRowsCommand, InsertRowsCanExecute)); }
        }

        /// <summary>
        /// Inserting is allowed only when the part is dynamic and editable and a row has focus. The
        /// focused row must also belong to a dynamic group that has a reference row, and the
        /// group's NoAdding setting, evaluated through B2Calculate, must not forbid adding.
        /// </summary>
        protected bool InsertRowsCanExecute()
        {
            if (!_b2Control.IsDynamic || _b2Control.IsReadOnly) return false;
            // int.MinValue is the grid's invalid row handle, meaning no row is focused.
            if (GridView != null && GridView.FocusedRowHandle == int.MinValue) return false;

            var id = this.GetIdFromFocusedRow(GridView);
            if (id == null) return false;
            // The string form of the grid's "Id" cell is the key into the model row collection.
            var rw = _b2Control.DataSource.Rows[id.ToString()];
            return rw.DynamicRowGroup != null && rw.DynamicRowGroup.ReferenceRow != null && !B2Calculate.GetNewItem(ReportId, null).NoAdding(rw.DynamicRowGroup.NoAdding);
        }

        protected void OnInsertRowsCommand()
        {
            // Asks for a row count and then repeats one insertion per requested row. Each
            // insertion covers the model collection, the UI DataTable, merge data, key bindings,
            // the dynamic container and the CalcAfterAdd formula. Focus and the report refresh are
            // handled once, after the loop.
            try
            {
                // Очищаем формулы
                B2FormulaList.Instance.ClearFormulaValues(ReportId);

                // Выход, если ни одна ячейка не выделена
                if (GridView.FocusedRowHandle == Int32.MinValue) return;

                // Завершаем редактирование в ячейке
                GridView.PostEditor();

                // Получаем Id выделенной строки
                var id = GridView.GetRowCellValue(GridView.FocusedRowHandle, "Id");
                // Rows without an Id value have no model row, so nothing can be copied.
                if (id == null) return;
                // Получаем новое количество строк
                var frm = new InputNumberForm("Вставка нескольких строк", "Введите количество строк", 5, 100, 1);
                // The dialog is modal and owned by the first open form; cancelling leaves the
                // report untouched.
                if (frm.ShowDialog(Application.OpenForms[0]) == DialogResult.OK)
                {
                    var num = frm.GetResult();
                    // Holds the grid handle of the first inserted row so focus can move there
                    // after the loop; -1 means nothing has been inserted yet.
                    int firstHandle = -1;

                    // The source row is looked up again by its Id on each pass, so each copy is
                    // built from the same group and positioned relative to that source row.
                    for (int j = 0; j < num; j++)
                    {
                        // Заново получаем строку DataTable, т.к. на следующем шаге после создания новая строка реально находится под другим номером
                        var row = _b2Control.DataSource.Rows[id.ToString()];

                        // Проверяем на максимальное количество вхождений
                        if (!this.ValidateMaxOccurs(row, num)) return;

                        // Создаём новую строку(следующую после переданной строки)
                        var newRow = B2GridRowBuilder.Build(row.DynamicRowGroup);

                        // Получаем номер "образца" в DataColumnCollection
                        var repeatingRowGroupKeyIndex = _b2Control.DataSource.Rows.IndexOf(row.Id);

                        // Получаем кол-во всех динамических строк
                        var countAllRow = _b2Control.DataSource.Rows.Where(r => !r.Value.IsDeleted && r.Value.RowTemplate == row.RowTemplate).ToList().IndexOf(new KeyValuePair<string, B2Row>(row.Id, row));
                        // Добавляем новую строку после нужной
                        _b2Control.DataSource.Rows.Insert(repeatingRowGroupKeyIndex, newRow.Id, newRow);

                        // Создаём контроллер, чтобы добавить столбцы в таблицу для UI(не через DataSource)
                        var controller = new B2GridController();

                        // The new model row and the Id of its source row are passed along with
                        // CellMergeHelper. The call returns the DataRow it added to the UI table,
                        // which is used next to find the grid handle.
                        var addedRow = controller.InsertAtDataTableRow((DataTable)_uiControl.DataSource, _b2Control.DataSource.Rows[newRow.Id], row.Id,  CellMergeHelper);

                        // The DataTable position is a data source index; GetRowHandle converts it
                        // to the view's row handle, which can differ when the view is sorted or
                        // grouped.
                        var handle = GridView.GetRowHandle(((DataTable)_uiControl.DataSource).Rows.IndexOf(addedRow));
                        // Only the first pass sets firstHandle, so focus lands on the first copy
                        // rather than the last.
                        if (firstHandle == -1) firstHandle = handle;

                        // Passes the new row's handle and a count of one, so merge records that
                        // depend on row handles account for the inserted row.
                        CellMergeHelper.UpdateRowHandle(handle, 1);

                        // A horizontal merge is added only when the start and end merge indexes
                        // differ. For example, start 2 and end 5 merge columns 2 through 5,
                        // showing the value of column 2.
                        if (newRow.StartCellMergeIndex != newRow.EndCellMergeIndex)
                        {
                            CellMergeHelper.AddHMergedCell(handle, newRow.StartCellMergeIndex, newRow.EndCellMergeIndex,
                                newRow[newRow.StartCellMergeIndex]);
                        }
                        // Во вновь созданной строке ищем все ячейки, которые НЕ ReadOnly и создаём для них новый binding
                        foreach (
                            var c in newRow.Columns.Where(c => (!c.IsReadOnly || c.IsBind || c.IsCalculate) && c.Name != "Id")
                            )
                        {
                            // Each editable, bound or calculated column except Id gets a key
                            // binding, so edits in the new row reach the key-based report model.
                            // The row and sheet numbers are parsed from the cell key; if these
                            // parts are not numeric, Convert.ToInt32 throws and the outer catch
                            // reports it.
                            ReportKeyBindingContainer.Register(new B2KeyBinding()
                            {
                                Binding = this,
                                FieldName = c.Name,
                                RowId = newRow.Id,
                                Key = c.Key,
                                KeyTemplate = c.KeyTemplate,
                                Type = ControlTypeEnum.Cell,
                                Value = c.Value,
                                OldValue = c.OldValue,
                                RowNumber = Convert.ToInt32(CellKey.GetRow_N(c.Key)),
                                SheetNumber = Convert.ToInt32(CellKey.GetSheet_N(c.Key)),
                                IsCalculated = c.IsCalculate,
                            });
                        }

                        // Заполняем DynamicContainer
                        B2DynamicContainer.Instance.AddRow(ReportId, newRow.DynamicRowGroup.KeyTemplate, newRow.SheetNumber.ToString(),
                            newRow.DynamicRowGroup.RowTemplate, true, countAllRow);

                        // Вычисляем CalcAfterAdd
                        if (!string.IsNullOrWhiteSpace(row.DynamicRowGroup.CalcAfterAdd))
                        {
                            // Runs the group's CalcAfterAdd expression against the cell number
                            // built from the group's key template and the new row's sheet and row
                            // numbers.
                            B2Calculate.GetNewItem(ReportId).CalcAfterAddPage(
                            newRow.DynamicRowGroup.CalcAfterAdd,
                            CellKey.ConvertCellNumber(newRow.DynamicRowGroup.KeyTemplate, null, newRow.SheetNumber, newRow.RowNumber));
                        }

                    }
                    // RefreshReportPart runs once for the whole batch, after focus moves to the
                    // first inserted row.
                    GridView.FocusedRowHandle = firstHandle;
                    RefreshReportPart();
                }
            }
            catch (Exception ex)
            {
                // Any exception aborts the rest of the batch; rows inserted before the failure
                // stay in place.
                var message = $"Ошибка при вставке строки.";
                _logger.Error(ex, message);
                XtraMessageBox.Show(message + Environment.NewLine + ex.Message, "Ошибка", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Cached like the other commands; the same instance is returned on each access.
        /// </summary>
        public DelegateCommand DeleteRowCommand
        {
            get { return _deleteRowCommand ?? (_deleteRowCommand = new DelegateCommand(OnDeleteRowCommand, DeleteRowCanExecute)); }
        }

        /// <summary>
        /// Collects the Ids of the selected rows, or of the focused row when nothing is selected,
        /// and asks for confirmation when there is more than one. Each row in a dynamic group is
        /// then removed if other live rows remain in its group; otherwise it is cleared. Rows
        /// outside a dynamic group are skipped.
        /// </summary>
        protected  async void OnDeleteRowCommand()
        {
            try
            {
                var ids = new List<string>();
                foreach (var r in GridView.GetSelectedRows())
                {
                    Object id = GridView.GetRowCellValue(r, "Id");
                    if (id != null) ids.Add(id.ToString());
                }
                // Falls back to the focused row only when the selection yielded no Ids and the
                // handle is a real data row (non-negative).
                if (ids.Count == 0 && GridView.FocusedRowHandle >= 0)
                {
                    Object fR = GridView.GetRowCellValue(GridView.FocusedRowHandle, "Id");
                    if (fR != null) ids.Add(fR.ToString());
                }
                // Confirmation is only requested for group deletion; a single row is deleted
                // without a prompt.
                if (ids.Count > 1 && !OiDialogs.YesNoMsgBox("Подтвердите удаление группы строк. В дальнейшем для отмены этой операции необходимо выйти из документа без сохранения. " +
                        Environment.NewLine + Environment.NewLine +
                        "Продолжить?", "Удаление строк", MessageBoxDefaultButton.Button1))
                {
                    return;
                }
                foreach (var id in ids)
                {
                    var rw = _b2Control.DataSource.Rows[id.ToString()];
                    if (rw.DynamicRowGroup != null)
                    {
                        // Если их больше 1 -> необходимо очистить ячейки и удалить строку
                        var ccount = _b2Control.DataSource.Rows.Count(r =>
                                    r.Value.DynamicRowGroup == rw.DynamicRowGroup
                                    && !r.Value.IsDeleted);
                        
                        // Rows.Find looks the row up through the DataTable's primary key. Its
                        // index is read before removal, so CellMergeHelper receives the position
                        // the row held.
                        var row = ((DataTable)_uiControl.DataSource).Rows.Find(id);
                        var index = ((DataTable)_uiControl.DataSource).Rows.IndexOf(row);
                        // ccount counts the live rows of the group, including this one. With two
                        // live rows it is 2 and the row is removed; with one it is 1 and the row
                        // is cleared instead. Rows removed earlier in this loop are already
                        // flagged IsDeleted, so deleting a whole group leaves its last row
                        // cleared.
                        if (ccount > 1)
                        {

                            // The model row is only flagged, not removed from the collection; the
                            // counts here and in the insert command filter on IsDeleted.
                            rw.IsDeleted = true;
                            if (CellMergeHelper != null)
                            {
                                // Merge data for the row is dropped before the DataTable row
                                // disappears.
                                CellMergeHelper.DeleteMergedCell(index);
                            }
                            ((DataTable)_uiControl.DataSource).Rows.Remove(row);
                            // Drops every key binding registered for this row Id, so later value
                            // changes no longer target the removed row.
                            ReportKeyBindingContainer.RemoveBindingRow(id);
                            // The dynamic container entry is identified by the group's report Id
                            // and templates plus the row's sheet and row numbers.
                            B2DynamicContainer.Instance.DeleteRow(rw.DynamicRowGroup.ReportId, rw.DynamicRowGroup.KeyTemplate, rw.DynamicRowGroup.RowTemplate,
                                rw.SheetNumber.ToString(), rw.RowNumber);


                            // Чистим RecalculateCell
                            var clist = rw.Columns;
                            // Only cells that have a key and a RecalculateCell expression trigger
                            // recalculation of their dependents.
                            foreach (var c in clist.Where(c => !string.IsNullOrWhiteSpace(c.Key)))
                            {
                                if (!string.IsNullOrWhiteSpace(c.Properties.RecalculateCell))
                                {
                                    ReportKeyBindingContainer.RecalculateCell(c.Key,
                                    c.Properties.RecalculateCell);
                                }
                            }
                            // Вычисляем CalcAfterDel
                            if (!string.IsNullOrWhiteSpace(rw.DynamicRowGroup.CalcAfterDel))
                            {
                                // Runs the group's CalcAfterDel expression for the deleted row's
                                // cell number, built the same way as CalcAfterAdd in the insert
                                // command.
                                B2Calculate.GetNewItem(ReportId).CalcAfterDelPage(
                                rw.DynamicRowGroup.CalcAfterDel,
                                CellKey.ConvertCellNumber(rw.DynamicRowGroup.KeyTemplate, null, rw.SheetNumber, rw.RowNumber));
                            }                           
                        } else if (ClearRowCommand != null) {
                            // The last live row of a group is cleared rather than removed, so the
                            // group keeps at least one row; this happens only when ClearRowCommand
                            // exists.
                            ClearRowCommandInt(id);
                        }
                    }
                }
                // After all deletions, dynamic rows are renumbered, command states are
                // re-evaluated against the new row set, and the report part is refreshed.
                ShowDynamicRowNumber();
                RaiseCanExecuteChanged();
                RefreshReportPart();
            }
            catch (Exception ex)
            {
                var message = $"Ошибка при удалении строки.";
                _logger.Error(ex, message);
                XtraMessageBox.Show(message + Environment.NewLine + ex.Message, "Ошибка", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// When selected cells span more than one row, the command is enabled if any of those rows
        /// passes the group test. For example, if row 3 is outside a group and row 5 qualifies, the
        /// result is true. Otherwise the focused row alone decides, using the same ReferenceRow and
        /// NoAdding test as the insert command.
        /// </summary>
        protected bool DeleteRowCanExecute()
        {
            if (!_b2Control.IsDynamic || _b2Control.IsReadOnly || GridView == null) return false;

            bool res = false;
            if (GridView.GetSelectedCells().Length > 0)
            {
                // A selection inside a single row falls through to the focused-row check below.
                if (GridView.GetSelectedCells().Select(s => s.RowHandle).Distinct().Count() > 1)
                {

                    // Handles may repeat once per selected cell; the loop stops at the first
                    // qualifying row.
                    foreach (var r in GridView.GetSelectedCells().Select(s => s.RowHandle))
                    {
                        Object id = GridView.GetRowCellValue(r, "Id");
                        if (id == null) continue;
                        var rw = _b2Control.DataSource.Rows[id.ToString()];
                        if (rw.DynamicRowGroup != null && rw.DynamicRowGroup.ReferenceRow != null && !B2Calculate.GetNewItem(ReportId).NoAdding(rw.DynamicRowGroup.NoAdding))
                        {
                            res = true;
                            break;
                        }
                    }
                    return res;
                }
            }

            if (GridView.FocusedRowHandle == Int32.MinValue) return false;
            var obj = GetIdFromFocusedRow(GridView);
            if (obj == null) return false;
            var rw1 = _b2Control.DataSource.Rows[obj.ToString()];
            if (rw1.DynamicRowGroup != null)
            {
                res = rw1.DynamicRowGroup.ReferenceRow != null && !B2Calculate.GetNewItem(ReportId).NoAdding(rw1.DynamicRowGroup.NoAdding);
            }

            return res;
        }

        /// <summary>
        /// Cached on first access in _clearCellCommand.
        /// </summary>
        public DelegateCommand ClearCellCommand
        {
            get { return _clearCellCommand ?? (_clearCellCommand = new DelegateCommand(OnClearCellCommand, OnClearCellCanExecute)); }
        }

        /// <summary>
        /// Collects the selected cells that may be edited and resets keyed cells to null. It also
        /// clears dictionary-set cells, updates the part caption when a cleared cell feeds it, and
        /// triggers recalculation. All affected formulas are gathered into one list and refreshed
        /// together.
        /// </summary>
        protected async void OnClearCellCommand()
        {
            try
            {
                string currentDocCaption;
                Action a = null;

                if (_gridView == null || _gridView.FocusedColumn == null || _gridView.FocusedRowHandle == Int32.MinValue)
                    return;

                // The active part code is captured before any formula refresh, so that tab can be
                // reactivated afterwards.
                currentDocCaption = _reportBinding.GetActivePartCode();

                List<B2Cell> cells = new List<B2Cell>();
                // If nothing is selected, the focused cell is selected, so a single cell goes
                // through the same loop as a range.
                GridView.Focus();
                GridCell[] gridCells = GridView.GetSelectedCells();
                if (gridCells.Length == 0 && GridView.FocusedColumn != null && GridView.FocusedRowHandle >= 0)
                    GridView.SelectCell(GridView.FocusedRowHandle, GridView.FocusedColumn);
                foreach (GridCell s in GridView.GetSelectedCells())
                {
                    var id = GridView.GetRowCellValue(s.RowHandle, "Id");
                    if (id == null) continue;

                    var selectedCell = _b2Control.DataSource.Rows[id.ToString()][s.Column.FieldName];
                    // Cells without Properties are kept as well as cells that are not read-only.
                    if (selectedCell.Properties == null || !selectedCell.IsReadOnly)
                        cells.Add(selectedCell);
                }

                List<B2Formula> mintForm;
                List<B2Formula> formulaList = new List<B2Formula>();
                foreach (B2Cell cell in cells)
                {
                    // Cells with this fixed template literal skip the value reset but still pass
                    // through ClearDictionarySetCell below.
                    if (cell.KeyTemplate != "000000000000")
                    {
                        // Bound cells are reset even when read-only.
                        if (!cell.IsReadOnly || cell.IsBind)
                        {
                            this.ReportKeyBindingContainer.SetValue(cell.Key, null);
                            ReportKeyBindingContainer.MarkIsEdit(cell.Key, false);
                            
                            // RefreshModel returns, through mintForm, the formulas affected by the
                            // key; they are added to formulaList so recalculation happens in one
                            // batch.
                            this.ReportKeyBindingContainer.RefreshModel(cell.Key, out mintForm);
                            formulaList.AddRange(mintForm);
                        }
                    }
                    this.ReportKeyBindingContainer.ClearDictionarySetCell(cell, out mintForm, true);
                    formulaList.AddRange(mintForm);
                    // The lookup uses only ReportId and ReportPartId, so it yields the same
                    // binding for every cell in the loop.
                    var binding = B2BindingContainer.Instance.GetBindingForReportPart(ReportId, ReportPartId);
                    if (binding is B2DynamicReportPartBinding)
                    {
                        var b2Control = (ViewModel.B2ReportPart)((B2DynamicReportPartBinding)binding).B2Control;
                        // When the part caption expression contains the cleared cell's template, a
                        // caption change event is published with the caption rebuilt for that
                        // cell's sheet.
                        if (!string.IsNullOrWhiteSpace(b2Control.KeyCaption) && b2Control.KeyCaption.Contains(cell.KeyTemplate))
                        {
                            var eventAggregator = ServiceLocator.Current.GetInstance<EventAggregator>();
                            var evt =
                                    eventAggregator.GetEvent<B2ReportPartCaptionChangeEvent>();

                            evt.Publish(new B2ReportPartCaptionChangeEventArgs
                            {
                                Caption = _reportBinding.GetCaption(b2Control.KeyCaption,
                                    Convert.ToInt32(CellKey.GetSheet_N(cell.Key))),
                                ReportPartId = ReportPartId
                            });
                        }
                    }

                    if (cell.Properties != null && !string.IsNullOrWhiteSpace(cell.Properties.RecalculateCell))
                    {
                        this.ReportKeyBindingContainer.RecalculateCell(cell.Key,
                            cell.Properties.RecalculateCell, false, mintForm);
                        formulaList.AddRange(mintForm);
                    }

                }

                // Formulas are refreshed only when something was collected. BeginInvoke queues the
                // tab reactivation on the document form's UI thread, so it runs after the current
                // handler finishes.
                if (formulaList.Count > 0)
                {
                    _reportBinding.RefreshList(formulaList);
                    if (!string.IsNullOrWhiteSpace(currentDocCaption))
                    {
                        _reportBinding.DocumentForm.BeginInvoke(a = () =>
                        {
                            _reportBinding.ActivateTabForName(currentDocCaption);
                        });
                    }
     
                }
                // Reloads the grid so the cleared values show up.
                GridView.RefreshData();
            }
            catch (Exception ex)
            {
                var message = $"Ошибка при очистке ячейки.";
                _logger.Error(ex, message);
                XtraMessageBox.Show(message + Environment.NewLine + ex.Message, "Ошибка", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

        }

        /// <summary>
        /// Multi-cell selections are enabled without a read-only check, because the command filters
        /// read-only cells itself; a single cell must not be read-only.
        /// </summary>
        protected bool OnClearCellCanExecute()
        {
            if (_b2Control.IsReadOnly || _gridView == null || _gridView.FocusedColumn == null || _gridView.FocusedRowHandle == Int32.MinValue) return false;
            if (_gridView.GetSelectedCells().Length > 1) return true;

            var id = GetIdFromFocusedRow(_gridView);
            if (id == null) return false;
            var cell = _b2Control.DataSource.Rows[id.ToString()][_gridView.FocusedColumn.FieldName];
            return !cell.IsReadOnly;
        }

        /// <summary>
        /// Cached on first access in _printRow.
        /// </summary>
        public DelegateCommand PrintRow
        {
            get { return _printRow ?? (_printRow = new DelegateCommand(OnPrintRowCommand, OnPrintRowCanExecute)); }
        }

        /// <summary>
        /// Builds a print document for the focused row's RowTemplate and shows it. The row's
        /// RowNumber is passed as the parameters' SheetNumber.
        /// </summary>
        protected void OnPrintRowCommand()
        {
            B2StandardReport page = B2StandardReport.GetItem(ReportId);
            Object id = this.GetIdFromFocusedRow(GridView);
            if (id == null) return;
            var sd = _b2Control.DataSource.Rows[id.ToString()];
            var printingDocument = new PrintingDoc(page.Document.Id, new DynamicListPrintParameters { KeyTemplate = sd.RowTemplate, SheetNumber = sd.RowNumber});
            var printingDocWrapper = (IPrnProvider)printingDocument;

            Starter.MoldAndShowSingleDoc(printingDocWrapper);
        }

        /// <summary>
        /// Enabled only for the listed DocFormNum values, each paired with a RowTemplate prefix;
        /// the first four also require DocumentDataTurnMode 1. For example, form "624" in mode 1
        /// with a template starting "02" gives true. Substring needs a template of at least 2 or 7
        /// characters; a shorter one throws.
        /// </summary>
        protected bool OnPrintRowCanExecute()
        {
            B2StandardReport page = B2StandardReport.GetItem(ReportId);
            Object id = this.GetIdFromFocusedRow(GridView);
            if (id == null) return false;
            var sd = _b2Control.DataSource.Rows[id.ToString()];
            return (page.ReportPar.DocFormNum == "683" && page.DocumentDataTurnMode == 1
                     && (sd.RowTemplate.Substring(0, 2) == "02" || sd.RowTemplate.Substring(0, 2) == "01"))
                     || (page.ReportPar.DocFormNum == "624" && page.DocumentDataTurnMode == 1
                     && sd.RowTemplate.Substring(0, 2) == ("02"))
                     || (page.ReportPar.DocFormNum == "844" && page.DocumentDataTurnMode == 1
                     && sd.RowTemplate.Substring(0, 2) == ("07"))
                     || (page.ReportPar.DocFormNum == "846" && page.DocumentDataTurnMode == 1
                     && sd.RowTemplate.Substring(0, 2) == ("07"))
                     || (page.ReportPar.DocFormNum == "971"
                     && sd.RowTemplate.Substring(0, 7) == ("7000001"))
                     || (page.ReportPar.DocFormNum == "1002"
                     && sd.RowTemplate.Substring(0, 7) == ("0100002"))
                     || (page.ReportPar.DocFormNum == "1038"
                     && sd.RowTemplate.Substring(0, 7) == ("0100002"));
        }

        /// <summary>
        /// Cached on first access in _turnRow.
        /// </summary>
        public DelegateCommand TurnRow
        {
            get { return _turnRow ?? (_turnRow = new DelegateCommand(OnTurnRowCommand, OnTurnRowCanExecute)); }
        }

        /// <summary>
        /// Reads the focused row's values for each pattern item, joins them with the pattern
        /// delimiter and shows the pattern dialog. It then splits the returned string and writes
        /// each piece back to the item at the same position.
        /// </summary>
        protected void OnTurnRowCommand()
        {
            Object id = GetIdFromFocusedRow(GridView);
            if (id == null) return;

            var sd = _b2Control.DataSource.Rows[id.ToString()];
            if (sd == null || string.IsNullOrWhiteSpace(sd.PatternRow)) return;

            var row = B2PatternList.Instance.GetPatternRow(ReportId, sd.PatternRow);
            if (row == null) return;

            string exValues = "";
            // When the pattern header has no delimiter, "~" is assigned to it, on the header
            // object returned by GetPatternRow.
            if (row.Header.Delimiter == null)
            {
                row.Header.Delimiter = "~";
            }
            // A delimiter is added only once exValues is non-empty. For example, item values "1",
            // "" and "x" give "1", then "1~", then "1~~x".
            foreach (var itm in row.Items)
            {
                if (!string.IsNullOrWhiteSpace(exValues))
                    exValues += row.Header.Delimiter;
                exValues += ReportKeyBindingContainer.GetValue2(itm.KeyCell, sd.SheetNumber, sd.RowNumber);
            }


            string result = B2PatternManager.ShowPattern(row.Header.Key, ReportId, exValues);
            if (!string.IsNullOrWhiteSpace(result))
            {
                var i = 0;
                // Only the first character of the delimiter is used to split. The i-th piece goes
                // to the i-th item, and a blank piece is stored as null.
                foreach (var v in result.Split(row.Header.Delimiter[0]))
                {
                    ReportKeyBindingContainer.SetValue2(row.Items[i].KeyCell,
                        (string.IsNullOrWhiteSpace(v)) ? null : v, sd.SheetNumber, sd.RowNumber, true, true, false, true, false, false, true);
                    i++;
                }
            }
        }

        /// <summary>
        /// Available only when the row has a pattern row and B2LocalContext.IsDebug is set.
        /// </summary>
        protected bool OnTurnRowCanExecute()
        {
            Object id = GetIdFromFocusedRow(GridView);
            if (id == null) return false;

            var sd = _b2Control.DataSource.Rows[id.ToString()];

            return sd != null && !string.IsNullOrWhiteSpace(sd.PatternRow) && B2LocalContext.IsDebug;
        }
        #endregion

        /// <summary>
        /// Makes bound controls re-query can-execute for the listed commands after the row set
        /// changes.
        /// </summary>
        private void RaiseCanExecuteChanged()
        {
            InsertRowCommand.RaiseCanExecuteChanged();
            AddRowCommand.RaiseCanExecuteChanged();
            AddRowsCommand.RaiseCanExecuteChanged();
            DeleteRowCommand.RaiseCanExecuteChanged();
            ClearRowCommand.RaiseCanExecuteChanged();
            PrintRow.RaiseCanExecuteChanged();
        }

        // Are all cells in the row selected?
        private bool EntireRowSelected()
        {
            if (GridView.GetSelectedCells().Length == 0) return false;

            // Exactly one row must hold the selection.
            int selectedRowCount = GridView.GetSelectedRows().Length;
            if (selectedRowCount != 1) return false;

            int selectedCellCount = GridView.GetSelectedCells().Length;
            // For example, with 8 visible columns, 8 selected cells give true and 7 give false.
            return (selectedCellCount == GridView.VisibleColumns.Count);
        }
    }
}
