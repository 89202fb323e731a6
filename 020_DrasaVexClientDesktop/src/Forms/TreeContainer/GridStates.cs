using System.Collections.Generic;
using System.Linq;
using DevExpress.XtraGrid.Views.Grid;

namespace DrasaVex.Client.Desktop.Forms.TreeContainer.GridStates
{
    /// <summary>
    /// Column layout (visibility, order, width, sorting) of a grid view, kept for the session under a key (the window's id).
    /// </summary>
    public class GridStates
    {
        private class ColumnState { public bool Visible; public int VisibleIndex; public int Width; public DevExpress.Data.ColumnSortOrder SortOrder; }

        private static readonly Dictionary<string, Dictionary<string, ColumnState>> States = new Dictionary<string, Dictionary<string, ColumnState>>();
        private readonly GridView _view;

        public GridStates(GridView view)
        {
            _view = view;
        }

        public bool IsExistState(string key) => States.ContainsKey(key);

        public void SaveState(string key)
        {
            States[key] = _view.Columns.ToDictionary(c => c.FieldName,
                c => new ColumnState { Visible = c.Visible, VisibleIndex = c.VisibleIndex, Width = c.Width, SortOrder = c.SortOrder });
        }
    }
}
