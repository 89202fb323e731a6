/*
 * Merges grid cells across columns or rows, and merges column headers, on a DevExpress GridView by
 * keeping lists of merged regions and painting them itself. The constructor hooks the view's draw,
 * paint and value-change events. The per-cell and per-header draw handlers skip default drawing
 * inside a region unless the painter is custom painting, and the control's Paint handler then has
 * MyGridPainter draw every region. An edit in any cell of a horizontal region is copied to the
 * rest of that region. Header regions are found from B2Grid's column flags, and Dispose detaches
 * the handlers and empties the lists.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DrasaVex.Client.Main.ViewModel.DataGrid;

namespace DrasaVex.Client.Main.Controller.Helpers.CellMergeHelper
{
    public class MyCellMergeHelper
    {
        /// <summary>
        /// Horizontal regions, each on one row handle spanning Column1 to Column2 by AbsoluteIndex,
        /// inclusive.
        /// </summary>
        private readonly List<MyHMergedCell> _hMergedCells = new List<MyHMergedCell>();
        /// <summary>
        /// Vertical regions, each in one column spanning RowHandle1 to RowHandle2, inclusive.
        /// </summary>
        private readonly List<MyVMergedCell> _vMergedCells = new List<MyVMergedCell>();
        private readonly List<MyMergedColumnHeader> _mergedColumnHeaders = new List<MyMergedColumnHeader>();

        /// <summary>
        /// Returns the live list, so entries a caller adds or removes change what is matched and
        /// drawn.
        /// </summary>
        public List<MyHMergedCell> HMergedCells
        {
            get { return _hMergedCells; }
        }

        public List<MyVMergedCell> VMergedCells
        {
            get { return _vMergedCells; }
        }

        public List<MyMergedColumnHeader> MergedColumnHeaders
        {
            get { return _mergedColumnHeaders; }
        }

        /// <summary>
        /// Supplies the Merge and MergeHeader column flags and is passed to the painter for
        /// horizontal cells. FindColumnHeadersForMerge needs it set, and GetVMergedColumns returns
        /// null without it.
        /// </summary>
        public B2Grid B2Grid { get; set; }

        private readonly MyGridPainter _painter;
        private readonly GridView _view;

        public MyCellMergeHelper(GridView view)
        {
            _view = view;
            _view.GridControl.Paint += GridControl_Paint;
            _view.CustomDrawCell += view_CustomDrawCell;
            _view.CustomDrawColumnHeader += ViewOnCustomDrawColumnHeader;
            _view.CellValueChanged += view_CellValueChanged;
            _painter = new MyGridPainter(view);
        }

        private void ViewOnCustomDrawColumnHeader(object sender, ColumnHeaderCustomDrawEventArgs e)
        {
            // Default header drawing is skipped for any column in a merged header, except while
            // the painter is custom painting.
            if (_mergedColumnHeaders.Any(h => h.Columns.Contains(e.Column)))
                e.Handled = !_painter.IsCustomPainting;
        }

        public Rectangle? GetHMergedCellRectangle(int rowHandle, GridColumn col)
        {
            // Uses the same inclusive AbsoluteIndex test as GetHMergedCell and returns null when
            // the cell is in no horizontal region.
            MyHMergedCell cell = HMergedCells.FirstOrDefault(
                mc => mc.RowHandle == rowHandle && col.AbsoluteIndex >= mc.Column1.AbsoluteIndex
                                             && col.AbsoluteIndex <= mc.Column2.AbsoluteIndex);
            if (cell == null)
                return null;
            return _painter.GetUnionRectangle(cell);
        }

        /// <summary>
        /// Shifts every horizontal region with RowHandle &gt;= rowHandle by offset. For example,
        /// regions on rows 3 and 7 with UpdateRowHandle(4, 1) become 3 and 8.
        /// </summary>
        public void UpdateRowHandle(int rowHandle, int offset)
        {
            foreach (MyHMergedCell cell in _hMergedCells.Where(c => c.RowHandle >= rowHandle))
            {
                cell.RowHandle = cell.RowHandle + offset;
            }
        }

        public void DeleteMergedCell(int rowHandle)
        {
            // Removing before shifting matters, or the deleted row's regions would move onto the
            // row above. With regions on rows 2 and 5, DeleteMergedCell(2) drops the first and
            // moves the second to row 4.
            _hMergedCells.RemoveAll(c => c.RowHandle == rowHandle);
            UpdateRowHandle(rowHandle, -1);
        }

        public MyHMergedCell AddHMergedCell(int rowHandle, GridColumn col1, GridColumn col2)
        {
            // Overlap with existing regions is not checked, and lookups take the first match in
            // list order.
            var cell = new MyHMergedCell(rowHandle, col1, col2);
            _hMergedCells.Add(cell);
            return cell;
        }

        public void AddHMergedCell(int rowHandle, int col1, int col2, object value)
        {
            AddHMergedCell(rowHandle, _view.Columns[col1], _view.Columns[col2], value);
        }

        public void AddHMergedCell(int rowHandle, GridColumn col1, GridColumn col2, object value)
        {
            MyHMergedCell cell = AddHMergedCell(rowHandle, col1, col2);
            SafeSetMergedCellValue(cell, value);
        }

        public void SafeSetMergedCellValue(MyHMergedCell cell, object value)
        {
            if (cell == null)
                return;
            // Walks every column from Column1 to Column2 inclusive, looked up by absolute index,
            // so all cells in the region end up holding the same value.
            for (int i = cell.Column1.AbsoluteIndex; i <= cell.Column2.AbsoluteIndex; i++)
            {
                SafeSetCellValue(cell.RowHandle, _view.Columns[i], value);
            }
        }

        public void SafeSetCellValue(int rowHandle, GridColumn column, object value)
        {
            // Writing only when the value differs stops the echo. SetRowCellValue raises
            // CellValueChanged, which routes back through SafeSetMergedCellValue, and that second
            // pass finds every cell already equal.
            if (!Equals(_view.GetRowCellValue(rowHandle, column), value))
                _view.SetRowCellValue(rowHandle, column, value);
        }

        private MyHMergedCell GetHMergedCell(int rowHandle, GridColumn column)
        {
            return HMergedCells.FirstOrDefault(cell => cell.RowHandle == rowHandle && (
                                                           column.AbsoluteIndex >= cell.Column1.AbsoluteIndex &&
                                                           column.AbsoluteIndex <= cell.Column2.AbsoluteIndex));
        }

        public bool IsHMergedCell(int rowHandle, GridColumn column)
        {
            return GetHMergedCell(rowHandle, column) != null;
        }

        private void DrawHMergedCells(PaintEventArgs e)
        {
            foreach (MyHMergedCell mergedCell in _hMergedCells)
            {
                _painter.DrawHMergedCell(mergedCell, e, B2Grid);
            }
        }

        private void view_CellValueChanged(object sender, CellValueChangedEventArgs e)
        {
            // Copies an edit to the whole horizontal region holding the cell. For an unmerged cell
            // GetHMergedCell gives null, which SafeSetMergedCellValue ignores.
            SafeSetMergedCellValue(GetHMergedCell(e.RowHandle, e.Column), e.Value);
        }

        private void GridControl_Paint(object sender, PaintEventArgs e)
        {
            DrawHMergedCells(e);
            DrawVMergedCells(e);
            DrawMergedColumnHeaders(e);
        }

        private void DrawMergedColumnHeaders(PaintEventArgs e)
        {
            foreach (MyMergedColumnHeader mergedHeader in _mergedColumnHeaders)
            {
                _painter.DrawMergedColumnHeader(mergedHeader, e);
            }
        }

        private void DrawVMergedCells(PaintEventArgs e)
        {
            foreach (MyVMergedCell mergedCell in _vMergedCells)
            {
                _painter.DrawVMergedCell(mergedCell, e);
            }
        }

        private void view_CustomDrawCell(object sender, RowCellCustomDrawEventArgs e)
        {
            // Both checks set the same flag, so a cell in either kind of region skips default
            // drawing unless the painter is custom painting.
            if (IsHMergedCell(e.RowHandle, e.Column))
                e.Handled = !_painter.IsCustomPainting;
            if (IsVertMergedCell(e.RowHandle, e.Column))
                e.Handled = !_painter.IsCustomPainting;
        }

        public bool IsValuedMergedCell(int rowHandle, int visibleColumnIdx)
        {
            // Takes a position in VisibleColumns, not an absolute index, and converts it before
            // running the same inclusive range test as GetHMergedCell.
            int absColumnIndex = _view.VisibleColumns[visibleColumnIdx].AbsoluteIndex;
            MyHMergedCell cell = HMergedCells.FirstOrDefault(m => m.RowHandle == rowHandle
                                                                  && m.Column1.AbsoluteIndex <= absColumnIndex &&
                                                                  m.Column2.AbsoluteIndex >= absColumnIndex);
            return cell != null;
        }

        public bool IsRowWithMerge(int rowHandle)
        {
            // True when any horizontal region lies on this row, whatever its columns.
            MyHMergedCell mergedCell = HMergedCells.FirstOrDefault(m => m.RowHandle == rowHandle);
            return mergedCell != null;
        }

        public void AddVMergedCell(int i1, int i2, string fieldName)
        {
            // Extends a region in the same field whose last row equals i1 instead of adding a new
            // one. With 3–5 stored, AddVMergedCell(5, 8, f) makes it 3–8; otherwise a new region
            // from i1 to i2 is added.
            MyVMergedCell mergedCell = _vMergedCells.FirstOrDefault(c => c.Column.FieldName == fieldName && c.RowHandle2 == i1);
            if (mergedCell == null)
                _vMergedCells.Add(new MyVMergedCell(_view.Columns[fieldName], i1, i2));
            else
                mergedCell.RowHandle2 = i2;
        }

        public List<B2GridColumn> GetVMergedColumns()
        {
            return B2Grid?.Columns.Where(c => c.Merge).ToList();
        }

        public bool IsVertMergedCell(int rowHandle, GridColumn column)
        {
            // Matches by column reference and an inclusive row range.
            return _vMergedCells.Any(mc => mc.Column == column && rowHandle >= mc.RowHandle1 && rowHandle <= mc.RowHandle2);
        }

        public Rectangle? GetVMergedCellRectangle(int rowHandle, GridColumn column)
        {
            MyVMergedCell mergedCell = _vMergedCells.FirstOrDefault(mc => mc.Column == column && rowHandle >= mc.RowHandle1 && rowHandle <= mc.RowHandle2);
            if (mergedCell != null)
                return _painter.GetUnionRectangle(mergedCell);
            return null;
        }

        public void AddMergedColumnHeaders(MyMergedColumnHeader mergedHeader)
        {
            _mergedColumnHeaders.Add(mergedHeader);
        }

        /// <summary>
        /// Walks the visible columns in _view.Columns order and groups runs of flagged columns
        /// whose captions equal the run's first caption, carrying the run through the three ref
        /// locals. Example: if A and B are captioned Qty and C is captioned Price, all flagged, A
        /// starts a run and B joins it. C breaks the run, so [A, B] is stored, and C's own
        /// one-column run is dropped at the end.
        /// </summary>
        public void FindColumnHeadersForMerge()
        {
            GridColumn mergedCol1 = null;
            GridColumn mergedCol2 = null;
            MyMergedColumnHeader mergedHeader = null;

            // Flags are matched to view columns by FieldName, and with no flagged columns nothing
            // is added.
            var mergedColumnHeaders = B2Grid.Columns.Where(c => c.MergeHeader).ToList();
            if (!mergedColumnHeaders.Any())
                return;

            foreach (GridColumn col in _view.Columns.Where(c => c.Visible))
            {
                // Blank or whitespace-only captions are skipped without ending the current run, so
                // a flagged column after one can still join it.
                if (!string.IsNullOrEmpty(col.Caption.Trim()))
                    TestColumnHeaderForMerge(col, mergedColumnHeaders, ref mergedCol1, ref mergedCol2, ref mergedHeader);
            }

            // A run is only stored when a later column breaks it, so the run still open after the
            // loop is stored here if it has more than one column.
            if (mergedHeader != null && mergedHeader.Columns.Count > 1)
                AddMergedColumnHeaders(mergedHeader);
        }

        private void TestColumnHeaderForMerge(GridColumn col, List<B2GridColumn> mergedColumnHeaders, ref GridColumn mergedCol1, ref GridColumn mergedCol2, ref MyMergedColumnHeader mergedHeader)
        {
            string colFieldName = col.FieldName;
            // A flag alone does not merge a column; it must also share the caption of the run's
            // first column.
            bool shouldBeMerged = mergedColumnHeaders.Any(c => c.FieldName == colFieldName);

            if (shouldBeMerged)
            {
                // startnuci mergovanie: col == mergedCol1
                if (mergedCol1 == null)
                {
                    mergedCol1 = col;
                    mergedHeader = new MyMergedColumnHeader();
                    mergedHeader.Columns.Add(mergedCol1);
                    return;
                }

                // pokracujesem v mergovani. col == mergedCol2
                if (mergedCol1.Caption == col.Caption)
                {
                    // mergedCol2 only marks that the run has grown past one column, and each
                    // joining column overwrites it.
                    mergedCol2 = col;
                    mergedHeader.Columns.Add(mergedCol2);
                    return;
                }
            }

            // stopnuci merge
            if (mergedCol2 != null)
                if (mergedHeader!=null && mergedHeader.Columns.Count>1)
                {
                    // A closing run is stored only when at least two columns joined it; a
                    // one-column run is discarded.
                    AddMergedColumnHeaders(mergedHeader);
                    mergedHeader = null;
                }

            if (shouldBeMerged)
            {
                // A flagged column with a different caption starts a fresh run of its own.
                mergedCol1 = col;
                mergedHeader = new MyMergedColumnHeader();
                mergedHeader.Columns.Add(mergedCol1);
                mergedCol2 = null;
            }
            else
            {
                // An unflagged column clears all state, so the next flagged column starts a new
                // run.
                mergedCol1 = null;
                mergedCol2 = null;
                mergedHeader = null;
            }
        }

        public void Dispose()
        {
            // Unsubscribes the handlers the constructor added; the lists are cleared either way.
            if (_view != null)
            {
                if (_view.GridControl != null)
                    _view.GridControl.Paint -= GridControl_Paint;
                _view.CustomDrawCell -= view_CustomDrawCell;
                _view.CustomDrawColumnHeader -= ViewOnCustomDrawColumnHeader;
                _view.CellValueChanged -= view_CellValueChanged;
            }
            _hMergedCells.Clear();
            _vMergedCells.Clear();
            _mergedColumnHeaders.Clear();
        }
    }
}
