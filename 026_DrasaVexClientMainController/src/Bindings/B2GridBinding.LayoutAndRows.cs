/*
 * Chooses a shared editor for each grid cell, sizes the grid control and its layout item to fit
 * their content, and adds, deletes, clears and normalizes rows of dynamic row groups. A row change
 * is applied to several stores that must stay in step: the model row collection in
 * _b2Control.DataSource.Rows, the DataTable bound to _uiControl, the B2DynamicContainer singleton,
 * CellMergeHelper and ReportKeyBindingContainer. While AddRows inserts a batch, _notRecalcSize
 * stops GridViewOnRowCountChanged from resizing after each row, and RefreshReportPart runs once
 * after the batch. Normalized calls DeleteRows with refresh turned off and returns whether
 * dependencies need recalculating.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.Utils.Drawing;
using DevExpress.Utils.Menu;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.BandedGrid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using Unity;
using DrasaVex.Client.Main.Controller.Calculate.Dynamic;
using DrasaVex.Client.Main.Controller.Calculate.Formula;
using DrasaVex.Client.Main.Controller.Helpers;
using DrasaVex.Client.Main.Controller.Helpers.CellMergeHelper;
using DrasaVex.Client.Main.Controller.Properties;
using DrasaVex.Client.Main.Module.Interface;
using DrasaVex.Client.Main.ViewModel.Constants;
using DrasaVex.Client.Main.ViewModel.DataGrid;
using DrasaVex.Client.Main.ViewModel.DataGridSource;
using DrasaVex.Client.Main.ViewModel.Enums;
using DrasaVex.Client.Main.ViewModel.Interfaces;
using DrasaVex.Core;
using DrasaVex.Core.Utils;
using DrasaVex.Domain;
using DrasaVex.Domain.Enums;
using DrasaVex.Domain.Util;
using BandedGridHitInfo = DevExpress.XtraGrid.Views.BandedGrid.ViewInfo.BandedGridHitInfo;

namespace DrasaVex.Client.Main.Controller.Bindings
{
    public partial class B2GridBinding : IB2Binding, IDisposable, IB2GridBinding
    {
        /// <summary>
        /// Returns one of the editor instances the binding already holds, so the context image
        /// settings written at the end of this method change that shared editor for every cell that
        /// uses it. String cells are split by their type code, upper-cased, with a null code
        /// treated as empty so it falls to the default branch; cells coloured B2Color.Readonly
        /// always get the plain text editor.
        /// </summary>
        private RepositoryItemTextEdit ReuseEditorForCell(B2Cell cell)
        {
            var result = _defaulTextEditor;
            switch (cell.Properties.EditorTypeEnum)
            {
                case CellEditorTypeEnum.String:
                    switch ((cell.CellType ?? "").ToUpper())
                    {
                        case "SA":
                        case "SL":
                            result = _envelTextEditor;
                            break;
                        case "SP":
                        case "SF":
                        case "K":
                        case "C":
                            // A dictionary cell whose DictProperties allow dictionary input gets
                            // the editable dictionary editor, and one without DictProperties gets
                            // the plain dictionary editor.
                            result = cell.BColor == B2Color.Readonly
                                ? _defaulTextEditor
                                : (cell.DictProperties != null && cell.DictProperties.DictionaryInput)
                                    ? _dictEditTextEditor
                                    : _dictTextEditor;
                            break;
                        case "F":
                        case "F*":
                        case "F#":
                        case "FR":
                            result = cell.BColor == B2Color.Readonly
                                ? _defaulTextEditor
                                : _fileTextEditor;
                            break;
                        default:
                            result = cell.BColor == B2Color.Readonly
                                ? _defaulTextEditor
                                : _dictTextEditor;
                            break;
                    }
                    break;

                case CellEditorTypeEnum.DateTime:
                    result = _dateTimeEditor;
                    break;
                case CellEditorTypeEnum.Numeric:
                    result = _numericEditor;
                    break;
                case CellEditorTypeEnum.Memo:
                    result = _memoEditor;
                    break;
                // For any other editor type, read-only cells get a hint editor: a blank or
                // whitespace Hint selects _hintEditor and a non-blank Hint selects
                // _hintEditorWithHint.
                default:
                    if (cell.IsReadOnly)
                    {
                        if (string.IsNullOrWhiteSpace(cell.Properties.Hint))
                        {
                            result = _hintEditor;
                        }
                        else
                        {
                            result = _hintEditorWithHint;
                        }

                    }
                    else
                    {
                        result = _defaulTextEditor;
                    }
                    break;
            }

            // Because the editors are shared, the alignment is set again on every call. The date
            // editor gets the calendar image on the near side, and any other editor is aligned
            // Near for left-aligned cells and Far for every other alignment.
            if (result == _dateTimeEditor)
            {
                result.ContextImage = Resources.calendar;
                result.ContextImageAlignment = ContextImageAlignment.Near;
            }
            else
            {
                result.ContextImageAlignment = cell.Properties.Alignment == CellAlignmentEnum.Left
                    ? ContextImageAlignment.Near
                    : ContextImageAlignment.Far;
            }

            return result;
        }

        /// <summary>
        /// UnregisterClipboardCommands runs first on each call, and only then are this binding's
        /// copy and paste commands registered on the document form.
        /// </summary>
        private void RefreshClipboardCommands()
        {
            UnregisterClipboardCommands();
            _reportBinding.DocumentForm.CopyToClipboardCommand.RegisterCommand(CopyToClipboardCommand);
            _reportBinding.DocumentForm.PasteFromClipboardCommand.RegisterCommand(PasteFromClipboardCommand);
        }

        /// <summary>
        /// The locals hold the opposite of what their names say: widthForm is the computed height
        /// and height is the computed width, raised to at least 200. Equal minimum and maximum
        /// sizes fix the control at exactly width by height.
        /// </summary>
        public void UpdateGridSize()
        {
            int widthForm = CalculateGridHeight();
            int height = System.Math.Max(200, CalculateGridWidth());
            _uiControl.MaximumSize = new Size(height, widthForm);
            _uiControl.MinimumSize = new Size(height, widthForm);
            _gridView.LayoutChanged();
        }

        /// <summary>
        /// Reads GridView's non-public scrollInfo field by reflection to get the vertical scrollbar
        /// width, so this relies on that field existing in the DevExpress build in use. The width
        /// is indicator + visible column widths + scrollbar: for example, 30 + (100 + 150) + 17 =
        /// 297.
        /// </summary>
        private int CalculateGridWidth()
        {
            GridViewInfo viewInfo = (GridViewInfo)_gridView.GetViewInfo();
            FieldInfo scrollInfoProperty = typeof(DevExpress.XtraGrid.Views.Grid.GridView).GetField("scrollInfo", BindingFlags.NonPublic | BindingFlags.Instance);
            DevExpress.XtraGrid.Scrolling.ScrollInfo scrollInfo =
                (DevExpress.XtraGrid.Scrolling.ScrollInfo)scrollInfoProperty.GetValue(_gridView);
            int width = viewInfo.ViewRects.IndicatorWidth +
                        _gridView.Columns.Where(c => c.Visible).Sum(column => column.Width);
            width += scrollInfo.VScrollSize;
            return width;
        }

        /// <summary>
        /// Measuring against an unbounded rectangle makes the view count every row. The horizontal
        /// scrollbar height is added, and the doubled plus is only a unary plus. The result is
        /// capped at 1080, so a grid needing 1500 pixels reports 1080.
        /// </summary>
        private int CalculateGridHeight()
        {
            GridViewInfo viewInfo = (GridViewInfo)_gridView.GetViewInfo();
            FieldInfo scrollInfoProperty = typeof(DevExpress.XtraGrid.Views.Grid.GridView).GetField("scrollInfo", BindingFlags.NonPublic | BindingFlags.Instance);
            DevExpress.XtraGrid.Scrolling.ScrollInfo scrollInfo =
                (DevExpress.XtraGrid.Scrolling.ScrollInfo)scrollInfoProperty.GetValue(_gridView);
            int height = viewInfo.CalcRealViewHeight(new Rectangle(0, 0, Int32.MaxValue, Int32.MaxValue), true) + +scrollInfo.HScrollSize;
            height = System.Math.Min(height, 1080);
            return height;
        }

        /// <summary>
        /// Skipped while AddRows has _notRecalcSize set. A width of 0 in MaximumSize and
        /// MinimumSize leaves the control's width unconstrained, so only its height is fixed.
        /// </summary>
        private void GridViewOnRowCountChanged(object sender, EventArgs eventArgs)
        {
            if (_notRecalcSize)
                return;

            int height = CalculateGridHeight();
            _uiControl.Height = height;
            _uiControl.MaximumSize = new Size(0, height);
            _uiControl.MinimumSize = new Size(0, height);
            _gridView.LayoutChanged();

            // The layout item also needs its own top and bottom padding. When shrinking, MinSize
            // is lowered before MaxSize, and when growing, MaxSize is raised first, so the minimum
            // never passes the maximum midway. For example, with MaxSize 300 and a new height of
            // 250, MinSize becomes 250 and then MaxSize becomes 250.
            height += _item.Padding.Top + _item.Padding.Bottom;
            if (height < _item.MaxSize.Height)
            {
                _item.MinSize = new Size(_item.MinSize.Width, height);
                _item.MaxSize = new Size(_item.MaxSize.Width, height);
            }
            else
            {
                _item.MaxSize = new Size(_item.MaxSize.Width, height);
                _item.MinSize = new Size(_item.MinSize.Width, height);
            }
        }

        /// <summary>
        /// Applies the same ordering rule as the height handler to the layout item width, which is
        /// the grid width plus the item's horizontal padding plus 2 pixels.
        /// </summary>
        private void UpdateLayoutItemWidth()
        {
            int width = CalculateGridWidth();
            width += _item.Padding.Left + _item.Padding.Right + 2;
            if (width < _item.MaxSize.Width)
            {
                _item.MinSize = new Size(width, _item.MinSize.Height);
                _item.MaxSize = new Size(width, _item.MaxSize.Height);
            }
            else
            {
                _item.MaxSize = new Size(width, _item.MaxSize.Height);
                _item.MinSize = new Size(width, _item.MinSize.Height);
            }
        }

        /// <summary>
        /// A blank id returns false, and so does any exception raised while looking up the row or
        /// reading IsVisible.
        /// </summary>
        public bool IsRowVisible(string id)
        {
            if (string.IsNullOrWhiteSpace(id))
                return false;

            try
            {
                return _b2Control.DataSource.Rows[id].IsVisible;
            }
            catch (Exception)
            {
                return false;
            }
        }
        
        /// <summary>
        /// CurrentColumnIdx indexes the visible columns, not all columns. The selection is cleared
        /// so that only the found cell stays selected before the parent container scrolls to it.
        /// </summary>
        public void ShowSearchResult(FindSettings fs)
        {
            _uiControl.Focus();
            _gridView.FocusedRowHandle = fs.CurrentRowIdx;
            _gridView.FocusedColumn = _gridView.VisibleColumns[fs.CurrentColumnIdx];

            _gridView.ClearSelection();
            _gridView.SelectCell(_gridView.FocusedRowHandle, _gridView.FocusedColumn);

            ScrollHelper.ScrollToControl((Control)fs.CurrentControl.Parent, fs);
        }

        /// <summary>
        /// Returns silently when no row belongs to the group. A rowNumber other than -1 starts at
        /// the group row with that RowNumber, while -1 counts back from the group's end: with 5
        /// group rows and rowCount 2 it starts at rows[3], the second-to-last.
        /// </summary>
        public void DeleteRows(string groupKey, int rowNumber, int rowCount = 1, bool isRefresh = true)
        {
            if (!_b2Control.DataSource.Rows.Any(r => r.Value.DynamicRowGroup != null && r.Value.DynamicRowGroup.RowTemplate == groupKey)) return;

            var drg = _b2Control.DataSource.Rows.FirstOrDefault(r => r.Value.DynamicRowGroup != null && r.Value.DynamicRowGroup.RowTemplate == groupKey).Value.DynamicRowGroup;
            B2Row row = null;
            if (rowNumber != -1)
            {
                var fRow = _b2Control.DataSource.Rows.FirstOrDefault(r => r.Value.DynamicRowGroup != null && r.Value.DynamicRowGroup.RowTemplate == groupKey && r.Value.RowNumber == rowNumber);
                row = fRow.Value;
            }
            else
            {
                var rows = _b2Control.DataSource.Rows.Where(r => r.Value.DynamicRowGroup != null && r.Value.DynamicRowGroup.RowTemplate == groupKey).ToList();
                row = rows[rows.Count - rowCount].Value;
            }
            int index = _b2Control.DataSource.Rows.IndexOf(row.Id);
            DataRowCollection rowCollection = ((DataTable)_uiControl.DataSource).Rows;

            // Walks consecutive positions in the model collection and stops at its end. A deleted
            // or hidden row does not use up the count, because rowCount is raised by one to look
            // one row further.
            for (int i = 0; i < rowCount; i++)
            {
                if (index + i > _b2Control.DataSource.Rows.Count - 1)
                    break;
                var r = _b2Control.DataSource.Rows[index + i];
                if (r != null && (r.IsDeleted || !r.IsVisible))
                {
                    rowCount++;
                    continue;
                }

                if (r != null)
                {
                    // Если количество строк в группе = 1, то нет необходимости удаления строки. 
                    if (B2DynamicContainer.Instance.GetElement(drg.ReportId, drg.KeyTemplate, drg.RowTemplate, r.SheetNumber.ToString()).ElemCount != 1)
                    {
                        // Не удаляем строки, созданные вручную
                        if (r.Columns.All(c => (c.Value ?? "").Trim() == (c.Properties.TemplateValue ?? "").Trim()))
                        {
                            B2DynamicContainer.Instance.DeleteRow(drg.ReportId, drg.KeyTemplate, drg.RowTemplate, r.SheetNumber.ToString(), r.RowNumber);
                            r.IsDeleted = true;

                            // The merged-cell index is taken before the DataTable row is removed,
                            // because the row's position cannot be found afterwards. The model row
                            // is only flagged IsDeleted and stays in the collection.
                            CellMergeHelper.DeleteMergedCell(rowCollection.IndexOf(rowCollection.Find(r.Id)));

                            ((DataTable)_uiControl.DataSource).Rows.Remove(rowCollection.Find(r.Id));

                            ReportKeyBindingContainer.RemoveBindingRow(r.Id);
                        }
                    }
                }
            }

            // Passing isRefresh false lets a caller such as Normalized delete several rows and
            // refresh once.
            if (isRefresh)
                RefreshReportPart(false, false, false);
        }

        /// <summary>
        /// Rebuilds the whole DataTable from the model rows rather than patching it.
        /// </summary>
        public void RefreshGrid(B2GridController gc)
        {
            GridView.GridControl.DataSource = gc.CreateDataTable(_b2Control, _b2Control.DataSource.Rows, GridView, CellMergeHelper);
            GridView.GridControl.RefreshDataSource();
        }

        /// <summary>
        /// The finally block resets _notRecalcSize even if an insert throws, but RefreshReportPart
        /// runs only when the whole batch succeeds. Each new row goes after the group's last
        /// non-deleted row, so consecutive iterations append in order.
        /// </summary>
        public void AddRows(string groupKey, int rowCount = 1)
        {
            try
            {
                _notRecalcSize = true;
                B2DynamicRowGroup drg = _b2Control.DataSource.Rows.FirstOrDefault(r => r.Value.DynamicRowGroup != null && r.Value.DynamicRowGroup.RowTemplate == groupKey).Value.DynamicRowGroup;
                var gc = new B2GridController();
                for (int rowCount_I = 0; rowCount_I < rowCount; rowCount_I++)
                {
                    B2Row row = B2GridRowBuilder.Build(drg);
                    var lastRow = _b2Control.DataSource.Rows.Where(r => r.Value.DynamicRowGroup == drg && !r.Value.IsDeleted).LastOrDefault().Value;
                    var currentIndex = _b2Control.DataSource.Rows.IndexOf(lastRow.Id);
                    _b2Control.DataSource.Rows.Insert(currentIndex + 1, row.Id, row);
                    gc.InsertAfteDataTableRow((DataTable)_uiControl.DataSource, _b2Control.DataSource.Rows[row.Id], lastRow.Id, CellMergeHelper);
                    // Key bindings are registered only for cells that are editable, bound or
                    // calculated, excluding the Id column. The row and sheet numbers are parsed
                    // from each cell's key.
                    foreach (var c in row.Columns.Where(c => (!c.IsReadOnly || c.IsBind || c.IsCalculate) && c.Name != "Id"))
                    {
                        var b = new B2KeyBinding
                            {
                                Binding = this,
                                FieldName = c.Name,
                                RowId = row.Id,
                                Key = c.Key,
                                KeyTemplate = c.KeyTemplate,
                                Type = ControlTypeEnum.Cell,
                                Value = c.Value,
                                OldValue = c.OldValue,
                                RowNumber = Convert.ToInt32(CellKey.GetRow_N(c.Key)),
                                SheetNumber = Convert.ToInt32(CellKey.GetSheet_N(c.Key)),
                                IsCalculated = c.IsCalculate
                            };

                        ReportKeyBindingContainer.Register(b, false, true);
                    }

                    B2DynamicContainer.Instance.AddRow(ReportId, row.DynamicRowGroup.KeyTemplate, row.SheetNumber.ToString(), row.DynamicRowGroup.RowTemplate, true);

                    // The new row's grid handle comes from its position in the DataTable. The
                    // merge helper is given that handle with a delta of 1, and a horizontal merge
                    // is added only when the row's start and end merge indexes differ.
                    int rowHandle = GridView.GetRowHandle(((DataTable)_uiControl.DataSource).Rows.IndexOf(((DataTable)_uiControl.DataSource).Rows.Find(row.Id)));

                    CellMergeHelper.UpdateRowHandle(rowHandle, 1);
                    if (row.StartCellMergeIndex != row.EndCellMergeIndex)
                        CellMergeHelper.AddHMergedCell(rowHandle, row.StartCellMergeIndex, row.EndCellMergeIndex, row[row.StartCellMergeIndex]);

                }


            }
            finally
            {
                _notRecalcSize = false;
            }
            

            RefreshReportPart(false, false, false);
        }

        /// <summary>
        /// Walks non-deleted, visible rows in order, and groupState is 1 while inside a run of
        /// dynamic-group rows. Plain rows and the first row of each run are cleared, with their
        /// formulas gathered into rezl, and later rows of the same run are deleted. For plain A,
        /// then G1, G1, G1, then plain B: A is cleared (counter 1), the first G1 is cleared
        /// (counter 2), the next two G1 rows are deleted with counter 2, and B is cleared.
        /// </summary>
        public void ClearGrid(ref List<B2Formula> rezl)
        {
            int visibleRowCounter = 0;
            B2DynamicRowGroup group = null;
            int groupState = 0;

            var rows = _b2Control.DataSource.Rows.Where(r => !r.Value.IsDeleted && r.Value.IsVisible);
            foreach (var row in rows)
            {
                if (row.Value.DynamicRowGroup == null)
                {
                    ClearRow(row.Value, ref rezl);
                    if (groupState == 1)
                    {
                        groupState = 0;
                        group = null;
                    }
                    visibleRowCounter++;
                }
                else if (groupState == 0)
                {
                    groupState = 1;
                    group = row.Value.DynamicRowGroup;
                    ClearRow(row.Value, ref rezl);
                    visibleRowCounter++;
                }
                else if (row.Value.DynamicRowGroup != group)
                {
                    group = row.Value.DynamicRowGroup;
                    ClearRow(row.Value, ref rezl);
                    visibleRowCounter++;
                }
                else
                {
                    DeleteRow(row.Value, visibleRowCounter);
                }
            }
            _uiControl.RefreshDataSource();
        }

        /// <summary>
        /// Приводит динамические таблицы в нормализованный вид
        /// </summary>
        /// <returns>True - пересчет зависимостей требуется, false - не требуется</returns>
        public bool Normalized()
        {
            // Proceeds only for dynamic controls whose form number TemplateUtils.IsNotNormalized
            // does not report; otherwise returns false.
            if (!(_b2Control.IsDynamic && !TemplateUtils.IsNotNormalized(_reportBinding.DocumentForm.Report.ReportPar.DocFormNum)))
                return false;

            bool result = false;

            var groupRows = _b2Control.DataSource.Rows.Where(r => r.Value.DynamicRowGroup != null && !r.Value.IsDeleted);

            foreach (var gr in groupRows)
            {
                // A row is body data if any non-deleted cell that is editable or bound differs
                // from its template value. This comparison is exact, whereas DeleteRows compares
                // trimmed values.
                bool isbody = gr.Value.Columns.Any(c => !c.IsDeleted && (!c.IsReadOnly || c.IsBind) && (c.Value ?? "") != (c.Properties.TemplateValue ?? ""));

                if (isbody)
                    continue;

                // A template-only row is deleted only while its group still has more than one live
                // row, so one row always remains. The result is set to true even when DeleteRows
                // declines to remove the row.
                if (_b2Control.DataSource.Rows.Count(r => r.Value.DynamicRowGroup != null && !r.Value.IsDeleted && r.Value.DynamicRowGroup.RowTemplate == gr.Value.DynamicRowGroup.RowTemplate) > 1)
                {
                    DeleteRows(gr.Value.DynamicRowGroup.RowTemplate, gr.Value.RowNumber, 1, false);
                    result = true;
                }
            }

            return result;
        }
    }
}
