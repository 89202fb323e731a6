/*
 * Wraps one DevExpress grid control and drives its main grid view. The constructor picks up the
 * view, and every other member works through the View property, which callers may replace. It
 * builds columns, applies read-only and light grid-line styling, and converts between data source
 * indexes and row handles, so a caller can read the focused record's index and later refresh or
 * refocus that same record.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Columns;
using DevExpress.Utils;
using DevExpress.XtraGrid.Views.Base;


namespace DrasaVex.Client.Main.Pfr.Forms
{
    internal class GridControlHelper
    {
        private readonly GridControl fBase;
        private GridView fView;


        public GridControlHelper(GridControl aBase)
        {
            fBase = aBase;
            // The cast throws InvalidCastException if the control's main view is not a GridView.
            fView = (GridView)fBase.MainView;
        }


        public GridView View
        {
            get { return fView; }
            set { fView = value; }
        }


        public void ClearColumns()
        {
            View.Columns.Clear();
        }


        public GridColumn AddColumn(String aFieldName, String aCaption)
        {
            GridColumn lRes = View.Columns.Add();
            lRes.Caption = aCaption;
            lRes.FieldName = aFieldName;
            // Count already includes the new column, so Count - 1 puts it in the last position;
            // with three columns already present it gets index 3.
            lRes.VisibleIndex = View.Columns.Count - 1;
            lRes.Visible = true;
            return lRes;
        }


        public void Makeup_Readonly()
        {
            View.OptionsBehavior.Editable = false;
            View.OptionsBehavior.ReadOnly = true;
        }


        public void Makeup_SoftGrayLines()
        {
            View.Appearance.VertLine.BackColor = SystemColors.ControlLight;
            View.Appearance.VertLine.Options.UseBackColor = true;
            View.Appearance.HorzLine.BackColor = SystemColors.ControlLight;
            View.Appearance.HorzLine.Options.UseBackColor = true;
        }
        

        public int GetSelectedRowIndex()
        {
            return View.GetFocusedDataSourceRowIndex();
        }


        public void RefetchList()
        {
            View.RefreshData();
        }


        public void RefetchRow(Int32 aIndex)
        {
            // GetRowHandle maps the data source index to the view's current row handle, so sorting
            // or grouping the grid does not change which record is refreshed.
            Int32 lRow = View.GetRowHandle(aIndex);
            View.RefreshRow(@lRow);
        }

        public void MoveCursorToRow(Int32 aIndex)
        {
            Int32 lRow = View.GetRowHandle(aIndex);
            View.FocusedRowHandle = lRow;
            View.SelectRow(lRow);
        }
    }
}
