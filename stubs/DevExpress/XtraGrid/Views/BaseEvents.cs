// Stand-in for DevExpress WinForms (XtraGrid.Views.Base): event arguments and small types of the column views.
using System;
using System.ComponentModel;
using System.Drawing;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.Utils.Drawing;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;

namespace DevExpress.XtraGrid.Views.Base
{
    public enum ShowButtonModeEnum { Default, ShowAlways, ShowForFocusedRow, ShowForFocusedCell, ShowOnlyInEditor }

    public class FocusedRowChangedEventArgs : EventArgs
    {
        public FocusedRowChangedEventArgs(int prevFocusedRowHandle, int focusedRowHandle)
        { PrevFocusedRowHandle = prevFocusedRowHandle; FocusedRowHandle = focusedRowHandle; }
        public int PrevFocusedRowHandle { get; }
        public int FocusedRowHandle { get; }
    }
    public delegate void FocusedRowChangedEventHandler(object sender, FocusedRowChangedEventArgs e);

    public class FocusedColumnChangedEventArgs : EventArgs
    {
        public FocusedColumnChangedEventArgs(GridColumn prev, GridColumn focused) { PrevFocusedColumn = prev; FocusedColumn = focused; }
        public GridColumn PrevFocusedColumn { get; }
        public GridColumn FocusedColumn { get; }
    }
    public delegate void FocusedColumnChangedEventHandler(object sender, FocusedColumnChangedEventArgs e);

    public class RowEventArgs : EventArgs
    {
        public RowEventArgs(int rowHandle) { RowHandle = rowHandle; }
        public int RowHandle { get; }
    }

    public class RowObjectEventArgs : RowEventArgs
    {
        public RowObjectEventArgs(int rowHandle, object row) : base(rowHandle) { Row = row; }
        public object Row { get; }
    }

    public class CellValueChangedEventArgs : EventArgs
    {
        public CellValueChangedEventArgs(int rowHandle, GridColumn column, object value) { RowHandle = rowHandle; Column = column; Value = value; }
        public int RowHandle { get; }
        public GridColumn Column { get; }
        public object Value { get; }
    }
    public delegate void CellValueChangedEventHandler(object sender, CellValueChangedEventArgs e);

    public class CustomColumnDataEventArgs : EventArgs
    {
        public CustomColumnDataEventArgs(GridColumn column, int listSourceRowIndex, object row, object value, bool isGetData)
        { Column = column; ListSourceRowIndex = listSourceRowIndex; Row = row; Value = value; IsGetData = isGetData; }
        public GridColumn Column { get; }
        public int ListSourceRowIndex { get; }
        public object Row { get; }
        public object Value { get; set; }
        public bool IsGetData { get; }
        public bool IsSetData => !IsGetData;
    }
    public delegate void CustomColumnDataEventHandler(object sender, CustomColumnDataEventArgs e);

    public class CustomColumnDisplayTextEventArgs : EventArgs
    {
        public CustomColumnDisplayTextEventArgs(GridColumn column, int listSourceRowIndex, object value, string displayText)
        { Column = column; ListSourceRowIndex = listSourceRowIndex; Value = value; DisplayText = displayText; }
        public GridColumn Column { get; }
        public int ListSourceRowIndex { get; }
        /// <summary>
        /// Always 0 in this stub, for data rows and group rows alike. In DevExpress it carries the
        /// group row's handle when the text is shown in a group row.
        /// </summary>
        public int GroupRowHandle => 0;
        public object Value { get; }
        public string DisplayText { get; set; }
    }
    public delegate void CustomColumnDisplayTextEventHandler(object sender, CustomColumnDisplayTextEventArgs e);

    public class RowFilterEventArgs : EventArgs
    {
        public RowFilterEventArgs(int listSourceRow, bool visible) { ListSourceRow = listSourceRow; Visible = visible; }
        public int ListSourceRow { get; }
        public bool Visible { get; set; }
        public bool Handled { get; set; }
    }
    public delegate void RowFilterEventHandler(object sender, RowFilterEventArgs e);

    public class CustomColumnSortEventArgs : EventArgs
    {
        public CustomColumnSortEventArgs(GridColumn column, int i1, int i2, object v1, object v2, object r1, object r2, ColumnSortOrder order)
        { Column = column; ListSourceRowIndex1 = i1; ListSourceRowIndex2 = i2; Value1 = v1; Value2 = v2; RowObject1 = r1; RowObject2 = r2; SortOrder = order; }
        public GridColumn Column { get; }
        public int ListSourceRowIndex1 { get; }
        public int ListSourceRowIndex2 { get; }
        public object Value1 { get; }
        public object Value2 { get; }
        public object RowObject1 { get; }
        public object RowObject2 { get; }
        public ColumnSortOrder SortOrder { get; }
        public int Result { get; set; }
        public bool Handled { get; set; }
    }
    public delegate void CustomColumnSortEventHandler(object sender, CustomColumnSortEventArgs e);

    public class RowCellCustomDrawEventArgs : EventArgs
    {
        public RowCellCustomDrawEventArgs(GraphicsCache cache, Rectangle bounds, AppearanceObject appearance, int rowHandle, GridColumn column, object cellValue, string displayText)
        { Cache = cache; Bounds = bounds; Appearance = appearance; RowHandle = rowHandle; Column = column; CellValue = cellValue; DisplayText = displayText; }
        public GraphicsCache Cache { get; }
        public Graphics Graphics => Cache.Graphics;
        public Rectangle Bounds { get; }
        public AppearanceObject Appearance { get; }
        public int RowHandle { get; }
        public GridColumn Column { get; }
        public object CellValue { get; }
        public string DisplayText { get; set; }
        public object Cell { get; set; }
        public bool Handled { get; set; }
        /// <summary>
        /// Draws nothing in this stub. In DevExpress it paints the cell the default way, so a
        /// handler can draw over it.
        /// </summary>
        public void DefaultDraw() { }
    }
    public delegate void RowCellCustomDrawEventHandler(object sender, RowCellCustomDrawEventArgs e);

    public class RowObjectCustomDrawEventArgs : EventArgs
    {
        public RowObjectCustomDrawEventArgs(GraphicsCache cache, int rowHandle, object info) { Cache = cache; RowHandle = rowHandle; Info = info; }
        public GraphicsCache Cache { get; }
        public Graphics Graphics => Cache.Graphics;
        public int RowHandle { get; }
        public object Info { get; }
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public bool Handled { get; set; }
    }
    public delegate void RowObjectCustomDrawEventHandler(object sender, RowObjectCustomDrawEventArgs e);

    public class GridCell
    {
        public GridCell(int rowHandle, GridColumn column) { RowHandle = rowHandle; Column = column; }
        public int RowHandle { get; }
        public GridColumn Column { get; }
    }

    public class ColumnEventArgs : EventArgs
    {
        public ColumnEventArgs(GridColumn column) { Column = column; }
        public GridColumn Column { get; }
    }
    public delegate void ColumnEventHandler(object sender, ColumnEventArgs e);

    public class RowAllowEventArgs : RowEventArgs
    {
        public RowAllowEventArgs(int rowHandle, bool allow) : base(rowHandle) { Allow = allow; }
        public bool Allow { get; set; }
    }
    public delegate void RowAllowEventHandler(object sender, RowAllowEventArgs e);

    public class PrintInitializeEventArgs : EventArgs
    {
        public PrintInitializeEventArgs(object printingSystem) { PrintingSystem = printingSystem; }
        public object PrintingSystem { get; }
    }
    public delegate void PrintInitializeEventHandler(object sender, PrintInitializeEventArgs e);

    public class InvalidRowExceptionEventArgs : EventArgs
    {
        public string ErrorText { get; set; }
        public int RowHandle { get; set; }
        public bool Valid { get; set; } = true;
    }
}

namespace DevExpress.XtraGrid.Views.Grid
{
    using DevExpress.XtraGrid.Columns;
    public class CustomRowCellEditEventArgs : EventArgs
    {
        public CustomRowCellEditEventArgs(int rowHandle, GridColumn column, RepositoryItem item) { RowHandle = rowHandle; Column = column; RepositoryItem = item; }
        public int RowHandle { get; }
        public GridColumn Column { get; }
        public RepositoryItem RepositoryItem { get; set; }
        public DevExpress.XtraEditors.BaseEdit Editor { get; set; }
    }
    public delegate void CustomRowCellEditEventHandler(object sender, CustomRowCellEditEventArgs e);

}
