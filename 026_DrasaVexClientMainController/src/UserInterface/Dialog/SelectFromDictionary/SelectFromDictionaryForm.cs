/*
 * Hosts a grid built elsewhere as a modal picker. The caller constructs the form and calls
 * AddDataGridControl once before showing it; that call docks the grid, applies the search text and
 * focuses the row for lastKey. After the dialog closes, GetSelectedRows and GetNewValue read the
 * result from that same grid and text box.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;

namespace DrasaVex.Client.Main.Controller.UserInterface.Dialog.SelectFromDictionary
{
    /// <summary>Picks rows of a dictionary grid, or takes a new value typed in when the dictionary allows it.
    /// The search text filters the grid; the last key focuses its row.</summary>
    public class SelectFromDictionaryForm : XtraForm
    {
        private GridControl _grid;
        private readonly TextEdit _newValue = new TextEdit { Dock = DockStyle.Top };
        private readonly SimpleButton _ok = new SimpleButton { Text = "OK", DialogResult = DialogResult.OK, Dock = DockStyle.Bottom };

        /// <summary>
        /// Set by AddDataGridControl; it decides whether GetNewValue returns the typed text.
        /// </summary>
        public bool IsInputNewValue { get; private set; }

        public SelectFromDictionaryForm()
        {
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(640, 420);
            var cancel = new SimpleButton { Text = "Отмена", DialogResult = DialogResult.Cancel, Dock = DockStyle.Bottom };
            Controls.Add(_ok);
            Controls.Add(cancel);
            AcceptButton = _ok;
            CancelButton = cancel;
        }

        public void AddDataGridControl(string caption, GridControl grid, bool isInputNewValue, string searchText, string lastKey)
        {
            Text = caption;
            IsInputNewValue = isInputNewValue;
            _grid = grid;
            grid.Dock = DockStyle.Fill;
            Controls.Add(grid);
            // BringToFront moves the grid to the front of the docking order, so it is laid out
            // last and fills the space that the bottom buttons and the top text box leave.
            grid.BringToFront();
            if (isInputNewValue)
            {
                Controls.Add(_newValue);
                _newValue.Text = searchText ?? "";
            }
            var view = grid.DefaultView as GridView;
            if (view == null) return;
            // When new values are allowed, the search text goes into the text box instead and the
            // grid stays unfiltered.
            if (!string.IsNullOrEmpty(searchText) && !isInputNewValue)
                view.FindFilterText = searchText;
            // lastKey is compared with the text of the Id column exactly and case-sensitively; the
            // first matching row is focused.
            if (!string.IsNullOrEmpty(lastKey) && view.Columns["Id"] != null)
                for (int i = 0; i < view.RowCount; i++)
                    if (string.Equals(view.GetRowCellValue(i, view.Columns["Id"])?.ToString(), lastKey))
                    {
                        view.FocusedRowHandle = i;
                        break;
                    }
            // A double click accepts only while OK is enabled and a data row is focused; a
            // negative handle means no data row.
            view.DoubleClick += (s, e) => { if (_ok.Enabled && view.FocusedRowHandle >= 0) DialogResult = DialogResult.OK; };
        }

        public string GetNewValue()
        {
            return IsInputNewValue ? _newValue.Text : null;
        }

        /// <summary>The selected row handles (the focused row when nothing is selected).</summary>
        public int[] GetSelectedRows()
        {
            var view = _grid?.DefaultView as GridView;
            if (view == null) return new int[0];
            var rows = view.GetSelectedRows().Where(r => r >= 0).ToArray();
            // Negative handles are dropped. With nothing selected, the focused row is returned
            // alone: focused handle 3 gives [3], and a negative focused handle gives an empty
            // array.
            return rows.Length > 0 || view.FocusedRowHandle < 0 ? rows : new[] { view.FocusedRowHandle };
        }
    }
}
