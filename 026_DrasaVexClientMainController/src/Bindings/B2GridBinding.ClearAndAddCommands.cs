/*
 * Implements the grid binding's paste check and its commands for clearing a row or column and for
 * adding or inserting rows in a dynamic row group. Every DelegateCommand property here is created
 * on first access and paired with a CanExecute check, which reads the focused row's "Id" from the
 * DevExpress view and looks that row up in the control's own row dictionary. Clearing resets each
 * editable or bound cell through ReportKeyBindingContainer and collects the formulas those resets
 * return. Then either the list is rebuilt from those formulas or only its name is updated. Adding
 * and inserting build a row from the group's template, insert it into both the control's row
 * dictionary and the DevExpress DataTable, register its cells and record it in B2DynamicContainer.
 * They then run any CalcAfterAdd script and publish a report-part refresh event.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Menu;
using DevExpress.XtraGrid.Views.BandedGrid;
using DevExpress.XtraGrid.Views.BandedGrid.ViewInfo;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using CommonServiceLocator;
using NLog;
using DrasaVex.Client.Main.Controller.Calculate;
using DrasaVex.Client.Main.Controller.Calculate.Dynamic;
using DrasaVex.Client.Main.Controller.Calculate.Formula;
using DrasaVex.Client.Main.Controller.Event;
using DrasaVex.Client.Main.Controller.Helpers;
using DrasaVex.Client.Main.Controller.Helpers.CellMergeHelper;
using DrasaVex.Client.Main.Controller.StandardReport;
using DrasaVex.Client.Main.Controller.UserInterface;
using DrasaVex.Client.Main.Controller.UserInterface.Dialog.InputNumber;
using DrasaVex.Client.Main.ViewModel;
using DrasaVex.Client.Main.ViewModel.DataGridSource;
using DrasaVex.Client.Main.ViewModel.Enums;
using DrasaVex.Domain.Util;
using Prism.Commands;
using Prism.Events;

namespace DrasaVex.Client.Main.Controller.Bindings
{
    public partial class B2GridBinding : Module.Interface.IB2Binding, IDisposable, Module.Interface.IB2GridBinding
    {
        #region Вставка кземпляра

        /// <summary>
        /// Paste is allowed only when the view is editable, the clipboard holds text, and a real
        /// data row and a column are focused. Any exception thrown while the view or clipboard is
        /// checked is treated as "cannot paste" rather than passed to the command system.
        /// </summary>
        private bool PasteFromClipboardCanExecute()
        {
            try
            {
                if (GridView.OptionsBehavior.ReadOnly || !(Clipboard.ContainsData(DataFormats.Text)))
                {
                    return false;
                }
            }
            catch (Exception)
            {
                return false;
            }


            // DevExpress gives negative handles to group rows and special rows, and Int32.MinValue
            // means no row at all, so only handles of 0 or more count as a focused data row.
            if (GridView.FocusedRowHandle >= 0 && GridView.FocusedColumn != null)
            {
                // Skip readonly column for single cell copy
                var id = GridView.GetRowCellValue(GridView.FocusedRowHandle, "Id");
                if (id == null)
                {
                    return false;
                }
                // The control's rows are keyed by the string form of the row Id, and each row is
                // indexed by the focused column's FieldName.
                var cell = _b2Control.DataSource.Rows[id.ToString()][GridView.FocusedColumn.FieldName];

                // A read-only cell blocks paste only when fewer than two cells are selected. A
                // multi-cell range is still allowed, and a cell without Properties is not treated
                // as read-only here.
                if (GridView.GetSelectedCells().Length < 2 && cell != null && cell.Properties != null && cell.IsReadOnly)
                {
                    return false;
                }

                return true;
            }
            return false;
        }

        /// <summary>
        /// Execution is handled entirely by DoPasteFromClipboard, and nothing is checked again at
        /// this point.
        /// </summary>
        private void OnPasteFromClipboard()
        {
            DoPasteFromClipboard();
        }

        #endregion

        #region Команды очистки

        #region Очистить строку

        /// <summary>
        /// Cached in _clearRowCommand, so every binding that reads the property gets the same
        /// command instance.
        /// </summary>
        public DelegateCommand ClearRowCommand
            => _clearRowCommand ?? (_clearRowCommand = new DelegateCommand(OnClearRowCommand, ClearRowCanExecute));

        /// <summary>
        /// Clearing a row needs an editable grid, a focused row (Int32.MinValue is the "no row"
        /// handle) and a readable Id. The focused column plays no part.
        /// </summary>
        protected bool ClearRowCanExecute()
        {
            // Если грид readonly то очищать нельзя.
            if (_b2Control.IsReadOnly)
            {
                return false;
            }

            // Если строка не выбрана то отключаем кнопку
            if (_gridView.FocusedRowHandle == Int32.MinValue)
            {
                return false;
            }

            // Если не можем получить Id, то отключаем кнопку
            var id = GetIdFromFocusedRow(_gridView);
            if (id == null)
            {
                return false;
            }

            return true;
        }

        protected void OnClearRowCommand()
        {
            try
            {
                // Any open editor for this report is closed before values change. The active
                // report part code is captured now so that part can be activated again after the
                // refresh.
                B2BindingContainer.CloseEdit(ReportId);
                var activeDoc = _reportBinding.GetActivePartCode();

                if (GridView != null && GridView.FocusedRowHandle != Int32.MinValue)
                {
                    var id = GetIdFromFocusedRow(GridView);
                    if (id == null)
                    {
                        return;
                    }

                    // All value changes are made through the key binding container first.
                    // RefreshData then makes the grid show them, and the command states are
                    // re-evaluated.
                    ClearRowCommandInt(id);

                    // Обновить данные
                    GridView.RefreshData();
                    RaiseCanExecuteChanged();

                    if (activeDoc != null)
                    {
                        // BeginInvoke queues the re-activation on the form's message loop, so it
                        // runs after this handler and the refresh have returned rather than inside
                        // them.
                        _reportBinding.DocumentForm.BeginInvoke(
                            (Action)(() => _reportBinding.ActivateExistingReportPart(activeDoc)));
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors are logged and shown to the user, not rethrown, so a failed clear never
                // escapes the command.
                string message = "Ошибка при очистке строки.";
                _logger.Error(ex, message);
                XtraMessageBox.Show(message + Environment.NewLine + ex.Message, "Ошибка", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

        }

        /// <summary>
        /// Resets every cell in the row that has a key and is either editable or bound. A read-only
        /// bound cell is still cleared, while a read-only unbound cell such as Id is left alone.
        /// Formulas returned by the reset steps are pooled in restoreData for a single list refresh
        /// at the end.
        /// </summary>
        private void ClearRowCommandInt(object id)
        {
            bool modelRefreshed = false;
            List<B2Formula> restoreData = new List<B2Formula>();

            var row = _b2Control.DataSource.Rows[id.ToString()];
            foreach (var cell in row.Columns)
            {
                // Пропускаем пустые служебные ячейки
                if (cell == null || string.IsNullOrEmpty(cell.Key))
                {
                    continue;
                }

                // Очищаем редактируемую ячейку: Id может быть readonly
                if (!cell.IsReadOnly || cell.IsBind)
                {
                    // The cell's new value is its ornamental value from the container. Only the
                    // last of the boolean flags is passed as true.
                    ReportKeyBindingContainer.SetValue(cell.Key, ReportKeyBindingContainer.GetOrnamentalValue(cell.Key), false, false, false, false, false, false, true);
                    ReportKeyBindingContainer.MarkIsEdit(cell.Key, false);
                    List<B2Formula> restoreCellData;
                    ReportKeyBindingContainer.ClearDictionarySetCell(cell, out restoreCellData, true);
                    restoreData.AddRange(restoreCellData);
                    // The |= makes one refreshed model anywhere in the row enough to mark the
                    // whole row as refreshed. The same out variable is reused for the formulas
                    // RefreshModel returns.
                    modelRefreshed |= ReportKeyBindingContainer.RefreshModel(cell.Key, out restoreCellData);
                    if (restoreCellData != null && restoreCellData.Count > 0)
                    {
                        restoreData.AddRange(restoreCellData);
                    }
                    // A cell that names a RecalculateCell target has that recalculation started
                    // right after it is cleared.
                    if (!string.IsNullOrWhiteSpace(cell.Properties.RecalculateCell))
                    {
                        ReportKeyBindingContainer.RecalculateCell(cell.Key, cell.Properties.RecalculateCell);
                    }
                }
            }
            // The list is rebuilt only when a model was refreshed and at least one formula was
            // collected. For example, two cleared cells that return three formulas together, with
            // one model refresh, call RefreshList with those three. Otherwise only the list name
            // is updated.
            if (modelRefreshed && restoreData.Count > 0)
            {
                _reportBinding.RefreshList(restoreData);
            }
            else
            {
                _reportBinding.UpdateListName();
            }
        }

        #endregion

        #region Очистить колонку

        /// <summary>
        /// Cached in _clearColCommand on first access, like the row command.
        /// </summary>
        public DelegateCommand ClearColCommand
            => _clearColCommand ?? (_clearColCommand = new DelegateCommand(OnClearColCommand, ClearColCanExecute));

        /// <summary>
        /// Unlike row clearing, this needs only an editable grid and a focused column. No row has
        /// to be focused, because every row is processed.
        /// </summary>
        protected bool ClearColCanExecute()
        {
            // Если грид readonly то очищать нельзя.
            if (_b2Control.IsReadOnly)
            {
                return false;
            }

            // Если не определена колонка то отключаем кнопку
            if (GridView == null || GridView.FocusedColumn == null)
            {
                return false;
            }

            return true;
        }

        protected void OnClearColCommand()
        {
            try
            {
                B2BindingContainer.CloseEdit(ReportId);
                var activeDoc = _reportBinding.GetActivePartCode();

                if (GridView != null && GridView.FocusedColumn != null)
                {
                    // The focused column's FieldName is matched against each row cell's Name.
                    var field = GridView.FocusedColumn.FieldName;

                    bool modelRefreshed = false;
                    List<B2Formula> restoreData = new List<B2Formula>();

                    // Walks every non-deleted row in the control's data source, not only the rows
                    // visible in the view. Rows without a matching cell are skipped. Each matched
                    // cell gets the same reset as in row clearing, except that no RecalculateCell
                    // step is run.
                    foreach (var row in _b2Control.DataSource.Rows.Where(r => !r.Value.IsDeleted))
                    {
                        var column = row.Value.Columns.FirstOrDefault(c => c.Name == field);
                        if (column == null)
                        {
                            continue;
                        }

                        // Очищаем редактируемую ячейку: Id может быть readonly
                        if (!column.IsReadOnly || column.IsBind)
                        {
                            ReportKeyBindingContainer.SetValue(column.Key, ReportKeyBindingContainer.GetOrnamentalValue(column.Key), false, false, false, false, false, false, true);
                            ReportKeyBindingContainer.MarkIsEdit(column.Key, false);
                            List<B2Formula> restoreCellData;
                            ReportKeyBindingContainer.ClearDictionarySetCell(column, out restoreCellData, true);
                            restoreData.AddRange(restoreCellData);
                            modelRefreshed |= ReportKeyBindingContainer.RefreshModel(column.Key, out restoreCellData);
                            if (restoreCellData != null && restoreCellData.Count > 0)
                            {
                                restoreData.AddRange(restoreCellData);
                            }
                        }
                    }

                    // Обновить данные
                    GridView.RefreshData();
                    // Here the grid is refreshed before the list refresh below. Row clearing does
                    // it the other way round, because its list refresh happens inside
                    // ClearRowCommandInt.
                    RaiseCanExecuteChanged();

                    // Same choice as in row clearing: the list is rebuilt from the pooled formulas
                    // only when some model was refreshed, and otherwise only the name is updated.
                    if (modelRefreshed && restoreData.Count > 0)
                    {
                        _reportBinding.RefreshList(restoreData);
                    }
                    else
                    {
                        _reportBinding.UpdateListName();
                    }

                    if (activeDoc != null)
                    {
                        _reportBinding.DocumentForm.BeginInvoke(
                            (Action)(() => _reportBinding.ActivateExistingReportPart(activeDoc)));
                    }
                }
            }
            catch (Exception ex)
            {
                string message = "Ошибка при очистке колонки.";
                _logger.Error(ex, message);
                XtraMessageBox.Show(message + Environment.NewLine + ex.Message, "Ошибка", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        #endregion

        #endregion

        #region Команды контекстного меню

        #region Добавить строку

        /// <summary>
        /// Cached in _addRowCommand on first access. AddRowCanExecute decides when it is enabled.
        /// </summary>
        public DelegateCommand AddRowCommand
            => _addRowCommand ?? (_addRowCommand = new DelegateCommand(OnAddRowCommand, AddRowCanExecute));

        /// <summary>
        /// A false result from DoAddRow means nothing was added, so no focus change or refresh
        /// follows. On success the new row is focused first, so the refresh event carries its
        /// handle.
        /// </summary>
        protected void OnAddRowCommand()
        {
            try
            {
                int rowHandle;
                if (!DoAddRow(out rowHandle))
                {
                    return;
                }
                GridView.FocusedRowHandle = rowHandle;

                // Обновляем состав отчетной формы, а именно динамическую часть
                RefreshReportPart(true, true, true);

            }
            catch (Exception ex)
            {
                string message = "Ошибка при добавлении строки.";
                _logger.Error(ex, message);
                XtraMessageBox.Show(message + Environment.NewLine + ex.Message, "Ошибка", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Appends one row, built from the focused row's dynamic group, after the last non-deleted
        /// row of that group, whichever group row is focused. The new row's handle is returned
        /// through rowHandle, which stays Int32.MinValue whenever false is returned. isGroupOper
        /// changes only the wording of the limit warning.
        /// </summary>
        private bool DoAddRow(out int rowHandle, bool isGroupOper = false)
        {
            rowHandle = Int32.MinValue;

            // Очищаем переменные формул
            B2FormulaList.Instance.ClearFormulaValues(ReportId);

            if (GridView.FocusedRowHandle == Int32.MinValue)
            {
                return false;
            }

            // PostEditor writes any pending editor value to the data source before the focused
            // row's Id is read and the row is copied.
            GridView.PostEditor();

            var id = GridView.GetRowCellValue(GridView.FocusedRowHandle, "Id");
            if (id == null)
            {
                return false;
            }
            var refRow = _b2Control.DataSource.Rows[id.ToString()];

            // Check for oveflow maxoccurs
            if (!ValidateMaxOccurs(refRow, 1, isGroupOper))
            {
                return false;
            }

            // Create row from reference row
            var newRow = B2GridRowBuilder.Build(refRow.DynamicRowGroup);
            // Insert row on last place in the selected dynamic part
            B2GridController controller = new B2GridController();
            // The new row goes directly after the group's last live row. For example, with live
            // group rows at indexes 4, 5 and 6 and a deleted one at 7, lastIndex is 6 and the new
            // row takes index 7, moving the deleted row to 8.
            var last = _b2Control.DataSource.Rows.LastOrDefault(r => r.Value.DynamicRowGroup == refRow.DynamicRowGroup && !r.Value.IsDeleted).Value;
            var lastIndex = _b2Control.DataSource.Rows.IndexOf(last.Id);
            // Insert into B2GridControl.DataSource
            _b2Control.DataSource.Rows.Insert(lastIndex + 1, newRow.Id, newRow);
            // Insert into DevExpress.DataTable
            var newDataRow = controller.InsertAfteDataTableRow(_uiControl.DataSource as DataTable, _b2Control.DataSource.Rows[newRow.Id], last.Id, CellMergeHelper);

            // The handle comes from the new DataRow's position in the DataTable, which is separate
            // from its position in the control's row dictionary.
            rowHandle = GridView.GetRowHandle((_uiControl.DataSource as DataTable).Rows.IndexOf(newDataRow));

            // The merge helper receives the new row's handle and 1, the number of rows added.
            CellMergeHelper.UpdateRowHandle(rowHandle, 1);

            // Update DevExpress.GridControl
            if (newRow.StartCellMergeIndex != newRow.EndCellMergeIndex)
            {
                // When the start and end merge indexes differ, the new row carries a horizontal
                // merge across that range, registered with the value of its start cell.
                CellMergeHelper.AddHMergedCell(rowHandle, newRow.StartCellMergeIndex, newRow.EndCellMergeIndex, newRow[newRow.StartCellMergeIndex]);
            }

            // Добавили строку в словарь формул
            foreach (var cell in newRow.Columns.Where(c =>
                c.Name != "Id" &&
                (!c.IsReadOnly || c.IsCalculate || c.IsBind)))
            {
                // Регистрируем ячейку в контейнере
                ReportKeyBindingContainer.Register(new B2KeyBinding
                {
                    Binding = this,
                    FieldName = cell.Name,
                    RowId = newRow.Id,
                    Key = cell.Key,
                    KeyTemplate = cell.KeyTemplate,
                    Type = ControlTypeEnum.GridControlCell,
                    Value = cell.Value,
                    OldValue = cell.OldValue,
                    RowNumber = Convert.ToInt32(CellKey.GetRow_N(cell.Key)),
                    SheetNumber = Convert.ToInt32(CellKey.GetSheet_N(cell.Key)),
                    IsCalculated = cell.IsCalculate
                }, false, true);
            }

            // The new row is recorded in the dynamic container under the report, the group key
            // template and the sheet number. Unlike the insert path, no position argument is
            // passed.
            B2DynamicContainer.Instance.AddRow(ReportId, newRow.DynamicRowGroup.KeyTemplate, newRow.SheetNumber.ToString(),
                newRow.DynamicRowGroup.RowTemplate, true);

            // refRow and newRow share the same dynamic group, so the CalcAfterAdd script checked
            // here is the one for the new row's group.
            if (!string.IsNullOrWhiteSpace(refRow.DynamicRowGroup.CalcAfterAdd))
            {
                // The sheet reference passed to the script is built from the group's row template
                // and the new row's sheet and row numbers.
                var currSheet = CellKey.ConvertCellNumber(newRow.DynamicRowGroup.RowTemplate, null, newRow.SheetNumber,
                    newRow.RowNumber);
                // На закладке выполнить скрипт CalcAfterAdd
                B2Calculate.GetNewItem(ReportId).CalcAfterAddPage(newRow.DynamicRowGroup.CalcAfterAdd, currSheet);
            }

            return true;
        }

        #endregion

        #region Добавить строки

        /// <summary>
        /// Cached in _addRowsCommand on first access. It uses the same conditions as the single-row
        /// add.
        /// </summary>
        public DelegateCommand AddRowsCommand
            => _addRowsCommand ?? (_addRowsCommand = new DelegateCommand(OnAddRowsCommand, AddRowsCanExecute));

        /// <summary>
        /// Enabled only for an editable dynamic grid with a focused row whose Id resolves to a row
        /// with a group and a reference row. B2Calculate also evaluates the group's NoAdding
        /// expression for this report, and a true result disables the command.
        /// </summary>
        protected bool AddRowsCanExecute()
        {
            // Если грид не динамический или readonly то добавлять строки нельзя.
            if (!_b2Control.IsDynamic || _b2Control.IsReadOnly)
            {
                return false;
            }

            // Если строка не выбрана то отключаем кнопку
            if (_gridView.FocusedRowHandle == Int32.MinValue)
            {
                return false;
            }

            // Если не можем получить Id, то отключаем кнопку
            var id = GetIdFromFocusedRow(_gridView);
            if (id == null)
            {
                return false;
            }

            var row = _b2Control.DataSource.Rows[id.ToString()];
            return row.DynamicRowGroup != null &&
                   row.DynamicRowGroup.ReferenceRow != null &&
                   !B2Calculate.GetNewItem(ReportId).NoAdding(row.DynamicRowGroup.NoAdding);
        }

        protected void OnAddRowsCommand()
        {
            // The dialog is shown modally, owned by the first open form. Rows are added only after
            // OK.
            var numberForm = new InputNumberForm("Добавление нескольких строк", "Введите количество строк", 5, 100, 1);
            if (numberForm.ShowDialog(Application.OpenForms[0]) == DialogResult.OK)
            {
                try
                {
                    int firstHandle = -1;
                    // GetResult is read on every pass. Each DoAddRow call counts again against the
                    // limits, so a request that overflows adds what fits and then stops at the
                    // warning. For example, asking for 10 rows in a group with MaxOccurs 8 and 5
                    // live rows adds 3.
                    for (int k = 0; k < numberForm.GetResult(); k++)
                    {
                        int rowHandle;
                        if (!DoAddRow(out rowHandle, true))
                        {
                            // Stopping here still focuses and refreshes below when rows were
                            // already added.
                            break;
                        }

                        // The first added row's handle is kept so focus lands on the start of the
                        // new block, not its end.
                        if (firstHandle == -1)
                        {
                            firstHandle = rowHandle;
                        }
                    }
                    // If not even the first row could be added, the method returns without
                    // changing focus or publishing a refresh.
                    if (firstHandle == -1)
                    {
                        return;
                    }
                    GridView.FocusedRowHandle = firstHandle;

                    // Обновляем состав отчетной формы, а именно динамическую часть
                    RefreshReportPart(true, true, true);

                }
                catch (Exception ex)
                {
                    string message = "Ошибка при добавлении строки.";
                    _logger.Error(ex, message);
                    XtraMessageBox.Show(message + Environment.NewLine + ex.Message, "Ошибка", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        #endregion

        /// <summary>
        /// Publishes B2ReportPartRefreshEvent through the Prism EventAggregator. The event carries
        /// the report, part and group ids, the grid, the focused row handle, the focused column's
        /// visible index (-1 when no column is focused) and the horizontal scroll offset. The three
        /// flags are passed through unchanged.
        /// </summary>
        private void RefreshReportPart(bool activateAfterRefrech = true, bool forceRefrechDynamicPart = false, bool newModelForStaticPart = false)
        {
            // Если динамическая нет вычисляемых для объединения ячеек, то пропускаем подготовку, будет отрисована нормально
            if (!_b2Control.AutoHeight && CellMergeHelper != null && CellMergeHelper.VMergedCells.Count == 0)
            {
                return;
            }

            Guid reportPartGroupId = Guid.Empty;
            // Finds the report-part binding for this grid's part. Only a dynamic part supplies its
            // group id, and every other case sends Guid.Empty. Guid.Parse throws on a non-GUID
            // string, and callers' catch blocks report that.
            var binding = B2BindingContainer.Instance.Bindings.FirstOrDefault(
                b => b.B2ControlType == ControlTypeEnum.ReportPart &&
                     b.ReportPartId == ReportPartId);
            if (binding != null)
            {
                var reportPart = (B2ReportPart)binding.B2Control;
                // Если часть динамическая, то передаем GroupId, иначе в GroupId пустота
                if (reportPart.IsDynamic)
                {
                    reportPartGroupId = Guid.Parse(reportPart.ReportPartGroupId);
                }
            }

            // The EventAggregator is resolved from the common service locator each time this
            // method runs.
            var ea = ServiceLocator.Current.GetInstance<EventAggregator>();
            var updateContentEvent = ea.GetEvent<B2ReportPartRefreshEvent>();
            updateContentEvent.Publish(new B2ReportPartRefreshEventArgs
            {
                ReportId = Guid.Parse(ReportId),
                ReportPartId = Guid.Parse(ReportPartId),
                ReportPartGroupId = reportPartGroupId,
                B2Grid = _b2Control,
                FocusedRowHandle = GridView.FocusedRowHandle,
                FucusedColumnVisibleIdx = (GridView.FocusedColumn != null) ? GridView.FocusedColumn.VisibleIndex : -1,
                LeftCoord = GridView.LeftCoord,
                ActivateAfterRefrech = activateAfterRefrech,
                ForceRefrechDynamicPart = forceRefrechDynamicPart,
                NewModelForStaticPart = newModelForStaticPart,
                IdGrid = _b2Control.IdGrid,
            });
        }

        /// <summary>
        /// Counts the live (non-deleted) rows of the given row's dynamic group and checks two
        /// limits, showing a warning and returning false when either is reached. The group's
        /// MaxOccurs applies only when it is positive. For example, MaxOccurs 3 with 3 live rows
        /// refuses. The same group count is then compared with the report's RowsLimit, and that
        /// check shows the report's own message.
        /// </summary>
        private bool ValidateMaxOccurs(B2Row row, int needRowCount = 1, bool isGroupOper = false)
        {
            // Check for MaxOccurs and B2Doc Limits
            int curCountDynRow =
                _b2Control.DataSource.Rows.Count(
                    r => r.Value.DynamicRowGroup == row.DynamicRowGroup && !r.Value.IsDeleted);

            if (row.DynamicRowGroup.MaxOccurs > 0)
            {
                // isGroupOper switches to the multi-row wording, and {0} is filled with MaxOccurs.
                var message = "Нельзя добавить строку. Достигнуто максимально возможное количество динамических строк равное {0}.";
                if (isGroupOper)
                {
                    message = "Нельзя добавить указанное число строк. Максимально возможное количество динамических строк равно {0}.";
                }
                if (curCountDynRow >= row.DynamicRowGroup.MaxOccurs)
                {
                    XtraMessageBox.Show(string.Format(message, row.DynamicRowGroup.MaxOccurs), "Предупреждение", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return false;
                }
            }

            // Если ограничение на сумму строк от B2Doc
            var obj = B2StandardReport.GetItem(ReportId);
            if (curCountDynRow >= obj.DynLimits.RowsLimit)
            {
                XtraMessageBox.Show(obj.DynLimits.RowsErrorMessage, "Предупреждение", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }

            return true;
        }

        #endregion

        #region Вставить строку

        #region Add Row

        /// <summary>
        /// Same conditions as AddRowsCanExecute. The group must have a reference row, and the
        /// NoAdding expression, evaluated per report, must not forbid adding.
        /// </summary>
        protected bool AddRowCanExecute()
        {
            // Если грид не динамический или readonly то добавлять строки нельзя.
            if (!_b2Control.IsDynamic || _b2Control.IsReadOnly)
            {
                return false;
            }

            // Если строка не выбрана то отключаем кнопку
            if (_gridView.FocusedRowHandle == Int32.MinValue)
            {
                return false;
            }

            // Если не можем получить Id, то отключаем кнопку
            var id = GetIdFromFocusedRow(_gridView);
            if (id == null)
            {
                return false;
            }

            var row = _b2Control.DataSource.Rows[id.ToString()];
            return row.DynamicRowGroup != null &&
                   row.DynamicRowGroup.ReferenceRow != null &&
                   !B2Calculate.GetNewItem(ReportId).NoAdding(row.DynamicRowGroup.NoAdding);
        }

        #endregion Add Row

        #region Insert Row

        /// <summary>
        /// Cached in _insertRowCommand on first access.
        /// </summary>
        public DelegateCommand InsertRowCommand
            => _insertRowCommand ?? (_insertRowCommand = new DelegateCommand(OnInsertRowCommand, InsertRowCanExecute));

        /// <summary>
        /// Unlike DoAddRow, this places the new row directly before the focused row. Inserting at
        /// the focused row's own index pushes that row down by one. The same limit check, cell
        /// registration, container record and CalcAfterAdd steps follow.
        /// </summary>
        protected void OnInsertRowCommand()
        {
            try
            {
                B2FormulaList.Instance.ClearFormulaValues(ReportId);

                if (GridView.FocusedRowHandle == Int32.MinValue)
                {
                    return;
                }

                GridView.PostEditor();
                var id = GridView.GetRowCellValue(GridView.FocusedRowHandle, "Id");
                if (id == null)
                {
                    return;
                }
                // refRow supplies both the group template for the new row and the insertion point.
                var refRow = _b2Control.DataSource.Rows[id.ToString()];

                // Check for oveflow maxoccurs
                if (!ValidateMaxOccurs(refRow))
                {
                    return;
                }

                // Create row from reference row
                var newRow = B2GridRowBuilder.Build(refRow.DynamicRowGroup);
                // currIdx is taken before the insert, so it becomes the new row's index and the
                // focused row moves to currIdx + 1.
                var currIdx = _b2Control.DataSource.Rows.IndexOf(refRow.Id);

                // Вычисление порядкового номера строки динамической группы
                // Считаем, сколько перед нами строк из текущей группы и их количество добавляется к номеру строки динамической группы
                int nRows =
                    _b2Control.DataSource.Rows.Where(
                        r => !r.Value.IsDeleted && r.Value.RowTemplate == refRow.RowTemplate)
                        .ToList().IndexOf(
                            new KeyValuePair<string, B2Row>(refRow.Id, refRow));

                // Insert into B2GridControl.DataSource
                _b2Control.DataSource.Rows.Insert(currIdx, newRow.Id, newRow);
                // Insert into DevExpress.DataTable
                B2GridController controller = new B2GridController();
                // The DataTable row is placed relative to refRow.Id, mirroring the insert into the
                // control's row dictionary above.
                var newDataRow = controller.InsertAtDataTableRow(_uiControl.DataSource as DataTable, _b2Control.DataSource.Rows[newRow.Id], refRow.Id, CellMergeHelper);

                var rowHandle = GridView.GetRowHandle((_uiControl.DataSource as DataTable).Rows.IndexOf(newDataRow));

                // As in the append path, the merge helper receives the new handle and a count of
                // 1.
                CellMergeHelper.UpdateRowHandle(rowHandle, 1);

                // Update DevExpress.GridControl
                if (newRow.StartCellMergeIndex != newRow.EndCellMergeIndex)
                {
                    CellMergeHelper.AddHMergedCell(rowHandle, newRow.StartCellMergeIndex, newRow.EndCellMergeIndex, newRow[newRow.StartCellMergeIndex]);
                }

                // Добавили строку в словарь формул
                foreach (var cell in newRow.Columns.Where(c =>
                    (!c.IsReadOnly || c.IsBind || c.IsCalculate) &&
                    c.Name != "Id")
                    )
                {
                    // Регистрируем ячейку в контейнере
                    ReportKeyBindingContainer.Register(new B2KeyBinding
                    {
                        Binding = this,
                        FieldName = cell.Name,
                        RowId = newRow.Id,
                        Key = cell.Key,
                        KeyTemplate = cell.KeyTemplate,
                        Type = ControlTypeEnum.GridControlCell,
                        Value = cell.Value,
                        OldValue = cell.OldValue,
                        RowNumber = Convert.ToInt32(CellKey.GetRow_N(cell.Key)),
                        SheetNumber = Convert.ToInt32(CellKey.GetSheet_N(cell.Key)),
                        IsCalculated = cell.IsCalculate
                    }, false, true);
                }

                // nRows is the focused row's position among live rows sharing its row template,
                // found by matching its key and row object. If it is the third such row, nRows is
                // 2. That value is passed as the extra position argument that the append path
                // omits.
                B2DynamicContainer.Instance.AddRow(ReportId, newRow.DynamicRowGroup.KeyTemplate, newRow.SheetNumber.ToString(),
                    newRow.DynamicRowGroup.RowTemplate, true, nRows);

                if (!string.IsNullOrWhiteSpace(refRow.DynamicRowGroup.CalcAfterAdd))
                {
                    var currSheet = CellKey.ConvertCellNumber(newRow.DynamicRowGroup.RowTemplate, null, newRow.SheetNumber,
                        newRow.RowNumber);
                    // На закладке выполнить скрипт CalcAfterAdd
                    B2Calculate.GetNewItem(ReportId).CalcAfterAddPage(newRow.DynamicRowGroup.CalcAfterAdd, currSheet);
                }

                #region "+++"

                // Устанавливаем фокус на новой строке
                GridView.FocusedRowHandle = rowHandle;

                // Обновляем состав отчетной формы, а именно динамическую часть
                RefreshReportPart(true, true, true);

                #endregion
            }
            catch (Exception ex)
            {
                string message = "Ошибка при вставке строки.";
                _logger.Error(ex, message);
                XtraMessageBox.Show(message + Environment.NewLine + ex.Message, "Ошибка", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Same conditions as adding. Only the focus check guards against a null GridView, and an
        /// Int32.MinValue handle disables the command.
        /// </summary>
        protected bool InsertRowCanExecute()
        {
            // Если грид не динамический или readonly то вставлять строки нельзя.
            if (!_b2Control.IsDynamic || _b2Control.IsReadOnly)
            {
                return false;
            }

            // Если строка не выбрана то отключаем кнопку
            if (GridView != null && GridView.FocusedRowHandle == Int32.MinValue)
            {
                return false;
            }

            // Если не можем получить Id, то отключаем кнопку
            var id = GetIdFromFocusedRow(GridView);
            if (id == null)
            {
                return false;
            }

            var row = _b2Control.DataSource.Rows[id.ToString()];
            return row.DynamicRowGroup != null &&
                   row.DynamicRowGroup.ReferenceRow != null &&
                   !B2Calculate.GetNewItem(ReportId).NoAdding(row.DynamicRowGroup.NoAdding);
        }

        #endregion Insert Row

        #endregion
    }
}
