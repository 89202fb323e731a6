// Stand-in for DevExpress WinForms (XtraGrid in the grid lookups): the popup view of grid and search lookups,
// shown in a grid control when the editor opens its popup; a click or Enter on a row takes its key value.
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;

namespace DevExpress.XtraEditors.Repository
{
    public partial class RepositoryItemGridLookUpEditBase
    {
        GridView _view;
        public GridView View { get => _view ?? (_view = new GridView()); set => _view = value; }
        public RepositoryItemCollection RepositoryItems { get; } = new RepositoryItemCollection();
    }
}

namespace DevExpress.XtraEditors
{
    public partial class GridLookUpEditBase
    {
        static GridLookUpEditBase()
        {
            GridPopup = CreateGridPopup;
            GridPopupValue = (edit, popup) =>
            {
                var row = ((popup as GridControl)?.MainView as ColumnView)?.GetFocusedRow();
                return row == null ? edit.EditValue : edit.Properties.GetKeyValue(row);
            };
        }

        static Control CreateGridPopup(GridLookUpEditBase edit)
        {
            var view = edit.Properties.View;
            var grid = new GridControl { Size = new Size(Math.Max(edit.Width, 420), 260) };
            grid.MainView = view;
            grid.DataSource = edit.Properties.DataSource;
            for (int h = 0; h < view.RowCount; h++)
                if (Equals(edit.Properties.GetKeyValue(view.GetRow(h)), edit.EditValue)) { view.FocusedRowHandle = h; break; }
            void Close(object s, EventArgs e) { if (view.GridControl == grid) edit.ClosePopup(); }
            // RowClick comes on the mouse press, before the grid moves its focus: the clicked row is the one taken.
            void Click(object s, RowClickEventArgs e) { view.FocusedRowHandle = e.RowHandle; Close(s, e); }
            view.RowClick += Click;
            grid.ProcessGridKey += (s, e) => { if (e.KeyCode == Keys.Enter) { e.Handled = true; Close(s, e); } };
            grid.Disposed += (s, e) => view.RowClick -= Click;
            return grid;
        }
    }
}
