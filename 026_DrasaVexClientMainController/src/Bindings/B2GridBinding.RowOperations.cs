/*
 * Handles row-level work and value selection for the grid that shows a report's table part.
 * Deleting a row takes it out of the model, the grid's DataTable, the key binding container and
 * the dynamic row manager, then recalculates cells tied to it. Clearing a row resets each editable
 * cell and gathers the formulas that need redrawing. The two dictionary dialogs write the chosen
 * code or name into a cell through ReportKeyBindingContainer, fill the dependent cells named by
 * DictionarySet, and refresh the grid. ChangeContainerScrollPosition scrolls the surrounding
 * LayoutControl so the focused cell is visible, and _lastKey is handed to each dialog and cleared
 * after the in-memory one.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Csla;
using DevExpress.Data;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.BandedGrid;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraLayout;
using DevExpress.XtraLayout.Scrolling;
using CommonServiceLocator;
using Unity;
using DrasaVex.Client.Main.Common;
using DrasaVex.Client.Main.Controller.Calculate;
using DrasaVex.Client.Main.Controller.Calculate.Dynamic;
using DrasaVex.Client.Main.Controller.Calculate.Enums;
using DrasaVex.Client.Main.Controller.Calculate.Formula;
using DrasaVex.Client.Main.Controller.Helpers.CellMergeHelper;
using DrasaVex.Client.Main.Controller.InteractionServices.SelectFromDictionary;
using DrasaVex.Client.Main.Controller.StandardReport;
using DrasaVex.Client.Main.Module.Interface;
using DrasaVex.Client.Main.Module.Interface.SelectFromBDDictionary;
using DrasaVex.Client.Main.ViewModel.DataGrid;
using DrasaVex.Client.Main.ViewModel.DataGridSource;
using DrasaVex.Client.Main.ViewModel.DictionaryGrid;
using DrasaVex.Client.Main.ViewModel.Parsing.Others;
using DrasaVex.Domain.Util;
using RENBERIO.SysLib;

namespace DrasaVex.Client.Main.Controller.Bindings
{
    /// <summary>
    /// Контрол (DevExpress.XtraGrid.GridControl) и грид (BandedGridView) для отображения табличной части отчета.
    /// </summary>
    public partial class B2GridBinding : IB2Binding, IDisposable, IB2GridBinding
    {
        /// <summary>
        /// Expects rowHandle to be the grid handle of rw. The model row is flagged deleted first,
        /// then its merged cells, grid DataRow, binding entry and dynamic-row record are removed,
        /// and finally dependent cells are recalculated.
        /// </summary>
        private void DeleteRow(B2Row rw, Int32 rowHandle)
        {
            rw.IsDeleted = true;
            if (CellMergeHelper != null)
            {
                CellMergeHelper.DeleteMergedCell(rowHandle);
            }

            // GetDataRow yields null for a handle that maps to no DataRow; the DataTable is then
            // left untouched, but the container and dynamic-row cleanup below still runs.
            DataRow r = GridView.GetDataRow(rowHandle);

            if (r != null)
            {
                ((DataTable)_uiControl.DataSource).Rows.Remove(r);
            }

            // The binding container is keyed by the row Id as a string, the same text the string
            // overload uses to find the grid row.
            ReportKeyBindingContainer.RemoveBindingRow(rw.Id.ToString());
            // The dynamic row record is found by report id, key template, row template, sheet
            // number (as a string) and row number, all taken from the deleted row.
            B2DynamicContainer.Instance.DeleteRow(rw.DynamicRowGroup.ReportId,
                                                     rw.DynamicRowGroup.KeyTemplate, rw.DynamicRowGroup.RowTemplate,
                                                     rw.SheetNumber.ToString(), rw.RowNumber);

            // Перерасчет привязок к удаляемой строке
            IEnumerable<B2Cell> cells = rw.Columns.Where(c => !string.IsNullOrWhiteSpace(c.Key));
            // Only keyed cells reach here. A cell triggers recalculation only when its
            // RecalculateCell property holds text, and that text is passed with the cell key.
            foreach (B2Cell cell in cells)
            {
                if (!string.IsNullOrWhiteSpace(cell.Properties.RecalculateCell))
                    ReportKeyBindingContainer.RecalculateCell(cell.Key, cell.Properties.RecalculateCell);

            }
        }

        /// <summary>
        /// Удаляет строку из DevExpress.data.DataTable (GridControl.DataSource), из контейнера биндингов B2KeyBindingOfReport и менеджера динамических строк
        /// </summary>
        /// <param name="b2RowId">идентификатор строки</param>
        private void DeleteRow(string b2RowId)
        {
            // A null id removes nothing.
            if (b2RowId == null) return;

            // The model row and the grid handle are looked up separately by the same id: one in
            // the control's row collection, the other in the grid's "Id" column.
            B2Row row = _b2Control.DataSource.Rows[b2RowId];
            Int32 rowHandle = _gridView.LocateByValue("Id", b2RowId);

            // Int32.MinValue is the handle LocateByValue reports when no row has that Id. If
            // either lookup fails, the method changes nothing.
            if (row == null || rowHandle == Int32.MinValue) return;

            DeleteRow(row, rowHandle);
        }

        /// <summary>
        /// rezl is the caller's accumulator; every formula reported for a cleared cell is appended
        /// to it, and nothing already in it is removed.
        /// </summary>
        private void ClearRow(B2Row rw, ref List<B2Formula> rezl)
        {
            List<B2Formula> lf = null;

            foreach (B2Cell c in rw.Columns)
            {
                // Null cells and cells without a key are skipped.
                if (c == null) continue;
                if (string.IsNullOrEmpty(c.Key)) continue;
                // Read-only cells are kept unless they are bound; a read-only but bound cell is
                // still reset.
                if (c.IsReadOnly && !c.IsBind) continue;

                // Ячейка может не быть занесенной в контейнер (ContainerValues)
                // когда например столбец скрыт функцией SetCellInvisible, не занесен в DataTable
                // а в списке ячеек отчетов остался из с соответствующим типом, инициализировались
                // тогда нет записей от инициализации данных в контейнер (ContainerValues)
                ReportKeyBindingContainer.SetValue(c.Key,
                    _reportKeyBindingContainer.GetOrnamentalValue(c.Key), false, false, false,
                    false, false, false,
                    true);

                // The formula list returned here is added to rezl before RefreshModel reuses lf.
                ReportKeyBindingContainer.ClearDictionarySetCell(c, out lf);
                // ClearDictionarySetCell may return no list, so only a non-null one is added.
                if (lf != null) rezl.AddRange(lf);

                ReportKeyBindingContainer.RefreshModel(c.Key, out lf);
                // The formulas from RefreshModel are appended too, so for each cleared cell rezl
                // gets both the dictionary-set formulas and the model refresh formulas.
                rezl.AddRange(lf);
            }
        }

        /// <summary>
        /// Returns null for a missing view; otherwise the "Id" column value of whichever row has
        /// focus.
        /// </summary>
        private object GetIdFromFocusedRow(ColumnView gridView)
        {
            if (gridView == null)
            {
                return null;
            }
            return gridView.GetRowCellValue(gridView.FocusedRowHandle, "Id");
        }

        /// <summary>
        /// Выделение ячейки под курсором в гриде и очистка всего выделенного. Это необходимо при открытии диалога обращения к БД для освещения ячейки курсором 
        /// </summary>
        private void MakeFocusedCellSelected()
        {
            // The selection is cleared before the focused cell is selected; reversing the order
            // would leave only nothing selected, and skipping the clear would add the focused cell
            // to the old selection.
            GridView.ClearSelection();
            GridView.SelectCell(GridView.FocusedRowHandle, GridView.FocusedColumn);
        }

        /// <summary>
        /// Увеличивает положение скрола контейнера на сколько скрыта текущая ячейка.
        /// </summary>
        public void ChangeContainerScrollPosition()
        {
            //Трюк, чтобы получить положение по экрану ячейки после выполнения ячейки
            var view = GridView.GetViewInfo() as GridViewInfo;

            // Scrolling is done only when the view info is a GridViewInfo and a cell info exists
            // for the focused cell; otherwise the method does nothing.
            if (view != null)
            {
                GridCellInfo cell = view.GetGridCellInfo(GridView.FocusedRowHandle, GridView.FocusedColumn);
                if (cell != null)
                {
                    GridControl control = GridView.GridControl;
                    // Only a grid placed directly in a LayoutControl is handled, because its
                    // Scroller is what gets moved.
                    var container = control.Parent as LayoutControl;
                    if (container != null)
                    {
                        ScrollInfo scroll = container.Scroller;
                        // The visible vertical band in screen coordinates runs from the
                        // container's screen top to that top plus its display height.
                        Point containerPoint = container.Parent.PointToScreen(container.Location);
                        int topBorder = containerPoint.Y;
                        int bottomBorder = topBorder + container.DisplayRectangle.Height;

                        Point point = control.Parent.PointToScreen(control.Location);
                        // Cell bounds are relative to the grid control, so the control's screen
                        // position is added to get the cell's screen top.
                        int top = point.Y + cell.Bounds.Y;
                        int bottom = top + cell.Bounds.Height;

                        // A visible horizontal scrollbar covers the bottom of the band, so its
                        // height is taken off the usable bottom border.
                        int hScrollHeight = scroll.HScrollVisible ? scroll.HScroll.Height : 0;

                        // Example: bottomBorder 500, scrollbar 17, cell top 480 and height 20 give
                        // bottom 500 ≥ 483, so deltaY = max(20, 500 − 500 + 17) = 20 and the view
                        // scrolls down 20. The shift is never less than one cell height.
                        if (bottom >= bottomBorder - hScrollHeight)
                        {
                            int deltaY = Math.Max(cell.Bounds.Height, bottom - bottomBorder + hScrollHeight);
                            scroll.VScrollPos += deltaY;
                        }
                        else if (top <= topBorder)
                        {
                            // Example: topBorder 100, cell top 90, height 20 give deltaY = max(20,
                            // 10) = 20, so the view scrolls up one cell height.
                            int deltaY = Math.Max(cell.Bounds.Height, topBorder - top);
                            scroll.VScrollPos -= deltaY;
                        }

                        // The horizontal check repeats the same screen mapping for the X axis.
                        Point containerPointLeft = container.Parent.PointToScreen(container.Location);
                        int leftBorder = containerPointLeft.X;
                        int rightBorder = leftBorder + container.DisplayRectangle.Width;

                        // The screen X of the cell's left edge is the grid control's screen X plus
                        // the cell's X offset.
                        int visibleIndicatorWidth = control.Parent.PointToScreen(control.Location).X +
                                                    cell.Bounds.X;
                        int left = visibleIndicatorWidth;
                        int right = left + cell.Bounds.Width;

                        // A visible vertical scrollbar covers the right edge, so its width is
                        // taken off the usable right border.
                        int vScrollWidth = scroll.VScrollVisible
                                               ? scroll.VScroll.Width
                                               : 0;

                        var viewInfo = (GridViewInfo)_gridView.GetViewInfo();
                        // The row indicator width counts only when the focused column is the first
                        // visible one, since that column is drawn next to the indicator.
                        int indicatorWidth = GridView.FocusedColumn.VisibleIndex == 0 ? viewInfo.ViewRects.IndicatorWidth : 0;

                        if (right >= rightBorder - vScrollWidth)
                        {
                            // A cell narrower than the usable width (display width minus indicator
                            // and scrollbar) is scrolled just enough to show its right edge.
                            // Example: rightBorder 800, scrollbar 17, right 850 give deltaX = 850
                            // − 800 + 17 = 67.
                            if (cell.Bounds.Width < container.DisplayRectangle.Width - indicatorWidth - vScrollWidth)
                            {
                                int deltaX = right - rightBorder + vScrollWidth;
                                scroll.HScrollPos += deltaX;
                            }
                            else if (left >= rightBorder)
                            {
                                // A cell at least as wide as the usable width is scrolled only
                                // when it starts past the right border. Example: left 900,
                                // rightBorder 800, display width 600, indicator 0 give deltaX =
                                // 100 + 600 = 700. A wide cell that is partly visible is not
                                // moved.
                                int deltaX = left - rightBorder + (container.DisplayRectangle.Width - indicatorWidth);
                                scroll.HScrollPos += deltaX;
                            }
                        }
                        else if (left <= leftBorder)
                        {
                            // Example: leftBorder 100, left 60, indicator 20 give deltaX = 100 −
                            // 60 + 20 = 60 to scroll back.
                            int deltaX = leftBorder - left + indicatorWidth;
                            scroll.HScrollPos -= deltaX;
                        }
                    }
                }
            }
        }

        // ShowDictionaryDialog ------------------------------------------------------------------------
        // По результатам выбора заполняем список полей, указанный в параметре словаря set

        void ShowDictionaryDialog(B2Cell cell, object sender, int nSheet = -1, int nRow = -1)
        {
            // The wait cursor is set here and the old one is restored in finally, including on the
            // early returns inside try.
            Cursor cursor = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;

            // refresh becomes true once any RefreshModel or RecalculateCell call reports a change
            // and stays true. formulasAll collects every formula to redraw at the end.
            bool refresh = false;
            List<B2Formula> formulas;
            List<B2Formula> formulasAll = new List<B2Formula>();

            try
            {
                // With no dictionary key, the method returns here. The finally block still runs,
                // but because the return is inside try, the closing editor, commit and focus steps
                // after it are skipped; the same holds for the unchanged-value returns below.
                if (string.IsNullOrEmpty(cell.DictProperties.DictionaryKey)) return;
                SelectFromDictionaryService service = new SelectFromDictionaryService();

                // The dictionary grid is fetched for this report under the key built from
                // DictionaryKey and the cell key, with the cell's preview and filter settings.
                B2DictionaryGrid grid = B2DictionaryContainer.Instance.GetDictionary(ReportId,
                                                                                        ReportCalculate.GetDictKey(
                                                                                            cell.DictProperties.
                                                                                                DictionaryKey, cell.Key),
                                                                                        cell.DictProperties != null
                                                                                            ? cell.DictProperties.
                                                                                                  DictionaryPreview
                                                                                            : null,
                                                                                        cell.DictProperties != null
                                                                                            ? cell.DictProperties.
                                                                                                  DictFilter
                                                                                            : null);
                grid.Cell = cell.Key;
                grid.OrderNums = _reportKeyBindingContainer.GetOrderNums(cell.Key);
                // The dialog receives the dictionary input, the cell's current value and the
                // pending _lastKey.
                SelectFromDictionaryServiceResult res = service.ShowDialog(grid,
                                                                           cell.DictProperties.DictionaryInput,
                                                                           cell.Value, _lastKey);
                // _lastKey is cleared once the dialog closes, whatever the result, so a stored key
                // is passed to at most one dialog.
                _lastKey = null;
                string val = "";

                if (res != null)
                {
                    // The method continues only when a row was picked or non-blank text was typed;
                    // otherwise nothing is written.
                    if ((res.Rows.Count > 0) || (!string.IsNullOrWhiteSpace(res.NewValue)))
                    {
                        //Пользователь выбрал элемент

                        //В строке N=наименование, K=код


                        //Определим колонки "код" и "наименование" в грид
                        //Они могут быть указаны в атрибутах словаря

                        B2DictionaryRow row = null;

                        // Only the first picked row is used.
                        if (res.Rows.Count > 0)
                        {
                            row = res.Rows.First();
                        }

                        //Эти индексы рассчитываются для строки grid
                        int colKey = 0;
                        // Default layout: column 0 holds the code and column 1 holds the name.
                        int colVal = 1;

                        // When the dictionary declares both AttrCode and AttrName, the two indices
                        // are found by those column names, and FindIndex gives -1 for a name that
                        // is absent.
                        if ((row != null) &&
                            (!string.IsNullOrWhiteSpace(grid.AttrCode)) &&
                            (!string.IsNullOrWhiteSpace(grid.AttrName)))
                        {
                            colKey = row.Columns.FindIndex(c => (c.Name == grid.AttrCode));
                            colVal = row.Columns.FindIndex(c => (c.Name == grid.AttrName));
                        }
                        //Определим имена колонок, как было раньше
                        else if ((row != null)&&(row.Columns.Any(c => (c.Name == "key"))))
                        {
                            // Fallback when a "key" column exists: the name column is "name", else
                            // "value", else whichever of columns 0 and 1 is not the key. Example:
                            // "key" at index 1 with no name or value column gives colVal 0.
                            colKey = row.Columns.FindIndex(c => (c.Name == "key"));
                            colVal = row.Columns.FindIndex(c => (c.Name == "name"));
                            if (colVal == -1) colVal = row.Columns.FindIndex(c => (c.Name == "value"));
                            if (colVal == -1) colVal = colKey != 0 ? 0 : 1;
                        }


                        //Это если из словаря возвращается Id - переносить на него текст
                        if (row != null)
                        {
                            // The indices are clamped to the last column. Example: a one-column
                            // row turns the default colVal 1 into 0.
                            if (colVal > row.Columns.Count - 1) colVal = row.Columns.Count - 1;
                            if (colKey > row.Columns.Count - 1) colKey = row.Columns.Count - 1;

                            // Example: columns ["Id", "Title"] with colKey 0 and colVal 1 make
                            // colKey 1, so both indices point at "Title".
                            if (row.Columns[colKey].Name == "Id") colKey = colVal;
                            else if (row.Columns[colVal].Name == "Id") colVal = colKey;
                        }

                        #region Заносим значения в контейнер

                        if (row != null) //выбрана строка из grid'а
                        {
                            //Определяем что переносить, в строке одно значение: К или Н
                            val = cell.CellType == "K" ? row.Columns[colKey].Value : row.Columns[colVal].Value;

                            // An unchanged value returns at once, skipping dependents, redraw and
                            // validation. The typed-text branch below differs from this call only
                            // in its third flag.
                            if (val != cell.Value)
                                ReportKeyBindingContainer.SetValue(cell.Key, val, false, false, false, true, false, false, true);
                            else return; //Список не менялся
                        }
                        else //пользователь просто ввел текст, записываем его
                        {
                            val = res.NewValue;

                            if (val != cell.Value)
                                ReportKeyBindingContainer.SetValue(cell.Key, val, true, false, false, true, false, false, true);
                            else return; //Список не менялся
                        }

                        //Новая версия обновляется по списку имен колонок
                        _reportBinding.UpdateListName();

                        // The OR keeps refresh true once set, and a non-empty formula list is
                        // added to formulasAll.
                        refresh = ReportKeyBindingContainer.RefreshModel(cell.Key, out formulas) || refresh;
                        if ((formulas != null) && (formulas.Count > 0))
                        {
                            formulasAll.AddRange(formulas);
                        }

                        #endregion

                        #region Задаем подчиненные значения, когда dictionary_set=положение этих ячеек относительно коренной
                        // Dependent cells are filled only for a picked row; typed text never fills
                        // them. DictionarySet takes one of three forms: a ';' list, an "="
                        // expression, or a single cell.
                        if (!string.IsNullOrEmpty(cell.DictProperties.DictionarySet) && (row != null))
                        {
                            //Заполнение связанных ячеек
                            //Здесь собираем список подчиненных ячеек и заносим в них значения из соответствующих ячеек grid

                            int i = 0;//Номер списка ячеек
                            if (cell.DictProperties.DictionarySet.IndexOf(";", StringComparison.Ordinal) != -1)
                            {
                                // Each list entry is a cell position relative to the root cell and
                                // gets the row column at the same index, not colKey or colVal.
                                foreach (string s in cell.DictProperties.DictionarySet.Split(';'))
                                {
                                    if (!string.IsNullOrEmpty(s.Trim()))
                                    {
                                        //ключ подчиненной ячейки
                                        string key = CellKey.ConvertCellNumber(s.Trim(), cell.Key);

                                        // A dependent cell is written with a different set of
                                        // flags from the root cell.
                                        ReportKeyBindingContainer.SetValue(key, row.Columns[i].Value, false, true, false, true, false, false, false);

                                        refresh = ReportKeyBindingContainer.RefreshModel(key, out formulas) || refresh;
                                        if ((formulas != null) && (formulas.Count > 0))
                                        {
                                            formulasAll.AddRange(formulas);
                                        }

                                        //Вызываем функции перерасчета подчиненных ячеек
                                        var cb = B2CellInfoList.Instance.GetCell(ReportId, DrasaVex.Domain.Util.CellKey.GetTemplate(key));

                                        // If the dependent cell's template declares a Recalculate
                                        // expression, it runs with formulasAll, and its result
                                        // feeds refresh.
                                        if ((cb != null) && !string.IsNullOrWhiteSpace(cb.Recalculate))
                                            refresh = ReportKeyBindingContainer.RecalculateCell(key, cb.Recalculate, false, formulasAll) || refresh;
                                    }

                                    // i advances even for blank entries, so positions stay
                                    // aligned: "a;;b" gives a column 0 and b column 2.
                                    i++;


                                }
                            }
                            else if (cell.DictProperties.DictionarySet.StartsWith("=")) //Вычисление выражения
                            {
                                //Вычисляем выражение и заносим результат в ячейку, затем перерисовываем модель
                                string nameProp = cell.DictProperties.DictionarySet.Substring(1,
                                                               cell.DictProperties.DictionarySet.Length - 1);
                                // The text after "=" names the target cell relative to the root.
                                // Its Value formula is looked up by that name, and when no formula
                                // exists nothing is written.
                                string key = CellKey.ConvertCellNumber(nameProp, cell.Key);

                                string exp = B2FormulaList.Instance.GetFormula(ReportId, DrasaVex.Domain.Util.CellKey.RemoveNNXXX(nameProp),
                                                                               CalculateAttributeEnum.Value);
                                if (!string.IsNullOrWhiteSpace(exp))
                                {
                                    // The formula is evaluated for the target key, written to that
                                    // cell, and every cell of the target's template code is
                                    // redrawn.
                                    string val1 = ReportCalculate.Express(exp, key);

                                    ReportKeyBindingContainer.SetValue(key, val1, false, true, false, true, false, false, false);

                                    _reportBinding.RefreshAll(DrasaVex.Domain.Util.CellKey.GetTemplateCode(key), true, false);
                                }
                            }
                            else
                            {
                                // A single target cell gets the opposite half of the pick: a "K"
                                // root passes the name column on, and any other root passes the
                                // code column.
                                string key = CellKey.ConvertCellNumber(cell.DictProperties.DictionarySet.Trim(),
                                    cell.Key);

                                if (cell.CellType == "K")
                                    ReportKeyBindingContainer.SetValue(key, row.Columns[colVal].Value, false, true, false, true, false, false, false);
                                else
                                    ReportKeyBindingContainer.SetValue(key, row.Columns[colKey].Value, false, true, false, true, false, false, false);

                                refresh = ReportKeyBindingContainer.RefreshModel(key, out formulas) || refresh;
                                if ((formulas != null) && (formulas.Count > 0))
                                {
                                    formulasAll.AddRange(formulas);
                                }

                                //Вызываем функции перерасчета подчиненных ячеек
                                var cb = B2CellInfoList.Instance.GetCell(ReportId, DrasaVex.Domain.Util.CellKey.GetTemplate(key));
                                if ((cb != null) && !string.IsNullOrWhiteSpace(cb.Recalculate))
                                    refresh = ReportKeyBindingContainer.RecalculateCell(key, cb.Recalculate, false, formulasAll) || refresh;


                            }
                        }
                        #endregion
                        #region Обновляем грид

                        // Formulas are redrawn only when some step reported a change and formulas
                        // were collected.
                        if (refresh && (formulasAll.Count > 0))
                        {
                            //Запоминаем вкладку
                            string doc = _reportBinding.GetActivePartCode();

                            //Получаем все формулы затронутые нами и перерисовываем их
                            _reportBinding.RefreshList(formulasAll);

                            //Возвращаем вкладку на место
                            ((Control)_reportBinding.DocumentForm).BeginInvoke(
                                (Action)(() => { _reportBinding.ActivateTabForName(doc); }));
                        }
                        #endregion

                        this.GridView.UpdateCurrentRow();

                        //Вызываем валидацию если ячейка была ранее проверена
                        if (cell.IsValidate)
                        {
                            // Validation is rerun only for a cell already marked IsValidate, using
                            // the Validate formula of its template.
                            this.ReportCalculate.Validate(B2FormulaList.Instance.GetFormula(this.ReportId,
                                            cell.KeyTemplate, CalculateAttributeEnum.Validate), cell.Key);
                        }

                        // The grid data is refreshed here after a successful write and again in
                        // finally, so an early return still repaints.
                        GridView.RefreshData();
                    }
                }
            }
            finally
            {
                Cursor.Current = cursor;
                GridView.RefreshData();
            }

            // These steps run only when the try block ends without returning: the editor is
            // closed, the row committed, and the binding focus moved back to the cell key.
            GridView.CloseEditor();
            GridView.UpdateCurrentRow();

            ReportKeyBindingContainer.SetKeyFocus(cell.Key);
        }

        void ShowDictionaryDbDialog(B2Cell cell)
        {
            // The wait cursor is restored in finally, even when an unknown reference name returns
            // early.
            Cursor cursor = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;

            try
            {
                // The standard report supplies the taxpayer id and stream type used by the
                // "kpp_imns" and "officials" cases.
                B2StandardReport sr = B2StandardReport.GetItem(this.ReportId);
                ISelectFromBdDictionaryService service = _container.Resolve<ISelectFromBdDictionaryService>();

                string headerGrid = "";
                string dictColumns = "";
                string input = "";
                string key = "";
                string num = null;
                // referenceName defaults to the whole trimmed key, and num stays null unless the
                // key carries a parenthesized argument.
                key = cell.DictProperties.DictionaryKey.Trim();
                string referenceName = key;
                if (key.Contains("("))
                {
                    // num is the text between the first "(" and the last character. Example:
                    // "kbk(3)" gives n = 3 and num = "3".
                    int n = key.IndexOf("(", StringComparison.Ordinal);
                    referenceName = key.Substring(0, n);

                    //По умолчанию числовой 
                    num = key.Substring(n + 1, key.Length - n - 2);

                    //Если это не число - то подразумевается выражение
                    if (!DrasaVex.CoreLib.Stable.IsDigit(num[0])) num = B2Calculate.GetNewItem(ReportId, null, null).Express(num, cell.Key);
                    else
                    {
                        // For a digit argument, the key is split on both brackets: "kbk(3)"
                        // becomes ["kbk", "3", ""], so referenceName is "kbk" and num is "3". An
                        // argument that does not start with a digit is instead evaluated as an
                        // expression for the cell.
                        var k = key.Split(new char[] { '(', ')' });
                        referenceName = k[0];
                        //Если указан второй параметр - берем его
                        if (k.Count() > 1) num = k[1];
                    }
                }

                // Each known reference name sets the dialog header, a comma-separated list of the
                // columns to show and an optional input. Any other name returns without a dialog.
                switch (referenceName)
                {
                    case "country":
                        headerGrid = "Страны"; dictColumns = "NumberCode,ShortName,FullName"; break;
                    case "tax_insp":
                        headerGrid = "Налоговые инспекции"; dictColumns = "Code,FullName"; input = "Fns"; break;
                    case "ListKBK":
                    case "kbk":
                        // For budget codes, the parsed argument is passed as the dialog input.
                        headerGrid = "Коды бюджетной классификации"; dictColumns = "Code,FullName"; input = num; break;
                    case "currency_dig":
                        headerGrid = "Коды валют"; dictColumns = "NumCode,CurrName"; break;
                    case "currency":
                        headerGrid = "Коды валют"; dictColumns = "IsoCode,CurrName"; break;
                    case "okved":
                        headerGrid = "ОКВЭД"; dictColumns = "Code,Name"; break;
                    case "okfs":
                        headerGrid = "ОКФС"; dictColumns = "Code,Name"; break;
                    case "okopf":
                        headerGrid = "ОКОПФ"; dictColumns = "Code,Name"; break;
                    case "okei":
                        headerGrid = "ОКЕИ"; dictColumns = "Code,Name"; break;
                    case "r_region":
                        headerGrid = "Регионы"; dictColumns = "Code,FullName,OrderNum"; break;
                    case "kpp_imns":
                        headerGrid = "КПП и коды инспекций комплектов"; dictColumns = "DeleveredKpp,StateOfficeCode";
                        // For "kpp_imns", num "1" or "2" narrows the grid to one column. The input
                        // is the taxpayer id and the stream type as an Int16, joined by ';'.
                        if (num == "1") dictColumns = "DeleveredKpp";
                        if (num == "2") dictColumns = "StateOfficeCode";
                        input = sr.ReportPar.TaxPayerId + ";" + (Int16)sr.ReportPar.ReportStreamType; break;
                    case "officials":
                        headerGrid = "Должностные лица"; dictColumns = "Id,FullName";
                        // The taxpayer info is fetched through DataPortal using the report's
                        // taxpayer id parsed as a Guid, and its SubjectId becomes the input.
                        Guid taxpayer = DataPortal.Fetch<Domain.TaxPayer.Info.TaxPayerInfo>(new Guid(sr.ReportPar.TaxPayerId)).SubjectId;
                        input = taxpayer.ToString();
                        break;
                    default: return;
                }
                // The dictionary name passed is the untrimmed DictionaryKey up to its first "(".
                SelectFromBdDictionaryServiceResult res = service.ShowDialog(ReportId, headerGrid,
                                                                            cell.DictProperties.DictionaryKey.Split(
                                                                                '(')[0], dictColumns,
                                                                            input, cell.Value,
                                                                            _lastKey, cell.DictProperties.DictionaryInput);
                if (res != null)
                {
                    // Values are written without comparison to the current value, and no formula
                    // list is gathered, unlike ShowDictionaryDialog.
                    if ((res.Row != null) || (!string.IsNullOrWhiteSpace(res.NewValue)))
                    {
                        string val = "";
                        string name = "";
                        string valKey = "";
                        string valName = "";
                        if (res.Row != null)
                        {
                            // Each case casts the returned row to its domain info type, putting
                            // the code into valKey and the display text into valName.
                            switch (referenceName)
                            {
                                case "country":
                                    valKey = ((Domain.NsiCountry.Info.CountryInfo)res.Row).NumberCode;
                                    valName = ((Domain.NsiCountry.Info.CountryInfo)res.Row).ShortName; break;
                                case "tax_insp":
                                    valKey = ((Domain.StateAgencyOffice.Info.StateAgencyOfficeInfo)res.Row).Code;
                                    valName = ((Domain.StateAgencyOffice.Info.StateAgencyOfficeInfo)res.Row).FullName; break;
                                case "ListKBK":
                                case "kbk":
                                    valKey = ((Domain.NsiCbc.Info.NsiCbcInfo)res.Row).Code;
                                    valName = ((Domain.NsiCbc.Info.NsiCbcInfo)res.Row).ShortName; break;
                                case "currency_dig":
                                    valName = ((Domain.NsiCurrency.Info.NsiCurrencyInfo)res.Row).CurrName;
                                    valKey = ((Domain.NsiCurrency.Info.NsiCurrencyInfo)res.Row).NumCode; break;
                                case "currency":
                                    valKey = ((Domain.NsiCurrency.Info.NsiCurrencyInfo)res.Row).IsoCode;
                                    valName = ((Domain.NsiCurrency.Info.NsiCurrencyInfo)res.Row).CurrName; break;
                                case "okved":
                                    valKey = ((Domain.NsiOkved.Info.OkvedInfo)res.Row).Code;
                                    valName = ((Domain.NsiOkved.Info.OkvedInfo)res.Row).Name; break;
                                case "okfs":
                                    valKey = ((Domain.NsiOkfs.Info.OkfsInfo)res.Row).Code;
                                    valName = ((Domain.NsiOkfs.Info.OkfsInfo)res.Row).Name; break;
                                case "okopf":
                                    valName = ((Domain.NsiOkopf.Info.OkopfInfo)res.Row).Name;
                                    valKey = ((Domain.NsiOkopf.Info.OkopfInfo)res.Row).Code; break;
                                case "okei":
                                    valName = ((Domain.NsiOkei.Info.OkeiInfo)res.Row).Name;
                                    valKey = ((Domain.NsiOkei.Info.OkeiInfo)res.Row).Code; break;
                                case "r_region":
                                    valName = ((Domain.NsiRegion.Info.RegionInfo)res.Row).FullName;
                                    valKey = ((Domain.NsiRegion.Info.RegionInfo)res.Row).Code; break;
                                case "kpp_imns":
                                    // With no argument both parts are filled; "1" fills only the
                                    // KPP into valName, and "2" fills only the office code into
                                    // valKey.
                                    if (num == null || num == "1")
                                    {
                                        valName = ((Domain.ReportStream.ReportStreamForlList)res.Row).DeleveredKpp;
                                    }
                                    if (num == null || num == "2")
                                    {
                                        valKey = ((Domain.ReportStream.ReportStreamForlList)res.Row).StateOfficeCode;
                                    }
                                    break;
                                case "officials":
                                    valName = ((Domain.Employee.Info.EmployeeInfo)res.Row).FullName;
                                    valKey = ((Domain.Employee.Info.EmployeeInfo)res.Row).Id.ToString(); break;
                                default: break;
                            }
                            // val goes into the cell itself and name is the other half for a
                            // single dependent. Example: a "K" cell gets the code and its
                            // dependent gets the text.
                            val = cell.CellType == "K" ? valKey : valName;
                            name = cell.CellType == "K" ? valName : valKey;
                        }
                        else //пользователь просто ввел текст, записываем его
                        {
                            // For typed text, name stays empty, so a single dependent cell is
                            // written with an empty string.
                            val = res.NewValue;
                        }

                        //Запись в ячейку значения выбранного из словаря или от пользователя
                        ReportKeyBindingContainer.SetValue(cell.Key, val, true, false, false, true, false, false, true);

                        // A single-target DictionarySet receives name, except when the cell's
                        // KeyTemplate is "000000000000".
                        if (!string.IsNullOrEmpty(cell.DictProperties.DictionarySet) && cell.DictProperties.DictionarySet.IndexOf(";", StringComparison.Ordinal) < 0 && cell.KeyTemplate != "000000000000")
                        {
                            ReportKeyBindingContainer.SetValue(CellKey.ConvertCellNumber(cell.DictProperties.DictionarySet.Trim(), cell.Key),
                                name, true, false, false, true, false, false, true);
                        }

                        if (!string.IsNullOrEmpty(cell.DictProperties.DictionarySet) && cell.DictProperties.DictionarySet.IndexOf(";", StringComparison.Ordinal) >= 0 && cell.KeyTemplate != "000000000000")
                        {
                            //cell.DictionarySet - список ячеек, разделенный ";" 
                            var cellSet = cell.DictProperties.DictionarySet.Split(';');
                            // Because the set contains ';', Split yields at least two entries, so
                            // cellSet[1] exists. The first entry gets valName unless num is "2",
                            // in which case it gets valKey.
                            if (!string.IsNullOrWhiteSpace(cellSet[0]))
                            {
                                var referVal = num == null || num == "1" ? valName : valKey;
                                ReportKeyBindingContainer.SetValue(CellKey.ConvertCellNumber(cellSet[0], cell.Key),
                                    referVal, true, false, false, true, false, false, true);
                            }
                            if (!string.IsNullOrWhiteSpace(cellSet[1]))
                            {
                                // The second entry always receives the code part.
                                var referKey = valKey;
                                ReportKeyBindingContainer.SetValue(CellKey.ConvertCellNumber(cellSet[1], cell.Key),
                                    referKey, true, false, false, true, false, false, true);
                            }

                        }
                        GridView.RefreshData();

                    }
                }

            }
            finally
            {
                Cursor.Current = cursor;
            }

            // These steps are skipped on the early return for an unknown reference name; otherwise
            // the editor is closed and the current row committed.
            GridView.CloseEditor();
            GridView.UpdateCurrentRow();
        }
    }
}
