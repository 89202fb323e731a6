/*
 * Two pattern-input dialogs. PatternInputDialogForm is a frame: the caller injects its value
 * control, and SetProperties sets the caption and size and disables OK for a read-only model.
 * PaternGridInputDialogForm hosts a caller's GridControl bound to a DataTable. AddDataGridControl
 * must run before GetResult, which needs the delimiter it sets. Closing with OK is refused while
 * the table holds more rows than the limit, and GetResult joins the table column by column into
 * strings.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DrasaVex.Client.Main.Module.Interface.PatternInputDialog;
using DrasaVex.Client.Main.ViewModel.Pattern;

namespace DrasaVex.Client.Main.Controller.UserInterface.Dialog.PatternInputDialog
{
    /// <summary>Hosts the value controls of a pattern input; the values stay in the model, which builds the result string.</summary>
    public class PatternInputDialogForm : XtraForm
    {
        private readonly SimpleButton _ok = new SimpleButton { Text = "OK", DialogResult = DialogResult.OK, Dock = DockStyle.Bottom };

        public PatternInputDialogForm(B2PatternInput model)
        {
            StartPosition = FormStartPosition.CenterParent;
            var cancel = new SimpleButton { Text = "Отмена", DialogResult = DialogResult.Cancel, Dock = DockStyle.Bottom };
            Controls.Add(_ok);
            Controls.Add(cancel);
            AcceptButton = _ok;
            CancelButton = cancel;
            SetProperties(model);
        }

        /// <summary>
        /// Calling BringToFront after Add puts the control at the front, so it docks last and fills
        /// only the space the bottom buttons leave.
        /// </summary>
        public void InjectUserControl(XtraUserControl control)
        {
            control.Dock = DockStyle.Fill;
            Controls.Add(control);
            control.BringToFront();
        }

        public void SetProperties(B2PatternInput model)
        {
            Text = model.Caption;
            // Width is at least 300 and height at least 120, plus 50 for the buttons. For example,
            // a 200x100 model gives 300x170.
            ClientSize = new Size(Math.Max(model.Width, 300), Math.Max(model.Height, 120) + 50);
            _ok.Enabled = !model.IsReadOnly;
        }
    }

    /// <summary>A table pattern input: each column's values go back joined by the delimiter, one string per column.</summary>
    public class PaternGridInputDialogForm : XtraForm
    {
        private GridControl _grid;
        private string _delimiter;
        private short? _rowLimit;

        public PaternGridInputDialogForm()
        {
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(640, 400);
            var ok = new SimpleButton { Text = "OK", DialogResult = DialogResult.OK, Dock = DockStyle.Bottom };
            var cancel = new SimpleButton { Text = "Отмена", DialogResult = DialogResult.Cancel, Dock = DockStyle.Bottom };
            Controls.Add(ok);
            Controls.Add(cancel);
            AcceptButton = ok;
            CancelButton = cancel;
            FormClosing += (s, e) =>
            {
                // A missing grid or a source that is not a DataTable counts as 0 rows, so the
                // check passes.
                var rows = Table == null ? 0 : Table.Rows.Count;
                if (DialogResult == DialogResult.OK && _rowLimit.HasValue && rows > _rowLimit.Value)
                {
                    XtraMessageBox.Show(string.Format("Допускается не более {0} строк.", _rowLimit.Value), Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    // Cancelling FormClosing keeps the dialog open with its rows intact. Cancel,
                    // or a null limit, always lets it close.
                    e.Cancel = true;
                }
            };
        }

        /// <summary>
        /// Null when no grid is set or its DataSource is not a DataTable.
        /// </summary>
        private DataTable Table { get { return _grid == null ? null : _grid.DataSource as DataTable; } }

        public void AddDataGridControl(string caption, GridControl grid, bool isReadOnly, string delimiter, short? rowLimit, B2PatternGridInput model)
        {
            Text = caption;
            _grid = grid;
            // The delimiter is chosen in this order: the argument, then model.Delimiter, then ";".
            // For example, null with a model value of "|" gives "|". model is read whenever
            // delimiter is empty or rowLimit is null.
            _delimiter = string.IsNullOrEmpty(delimiter) ? (string.IsNullOrEmpty(model.Delimiter) ? ";" : model.Delimiter) : delimiter;
            // A limit passed in overrides model.RowLimit; both null means no limit.
            _rowLimit = rowLimit ?? model.RowLimit;
            grid.Dock = DockStyle.Fill;
            Controls.Add(grid);
            grid.BringToFront();
            // Read-only removes only Enter-as-OK; the OK button stays enabled.
            if (isReadOnly) AcceptButton = null;
        }

        public PatternInputDialogServiceResult GetResult()
        {
            var t = Table;
            var values = new List<string>();
            if (t != null)
            {
                // Rows marked Deleted are skipped, because reading their fields would throw.
                var rows = t.Rows.Cast<DataRow>().Where(r => r.RowState != DataRowState.Deleted).ToList();
                foreach (DataColumn c in t.Columns)
                    values.Add(string.Join(_delimiter.Substring(0, 1), rows.Select(r => r[c] is DateTime ? ((DateTime)r[c]).ToString("dd.MM.yyyy") : Convert.ToString(r[c]))));
            }
            // Value joins the column strings the same way, so that example gives "a;b;1;2".
            // Without a DataTable, both Values and Value are empty.
            return new PatternInputDialogServiceResult { Values = values, Value = string.Join(_delimiter.Substring(0, 1), values) };
        }
    }
}
