/*
 * Checklist dialog over a key-to-text dictionary. _keys keeps the keys in the order the items are
 * added, so a checked index maps back to its key. Read-only mode freezes the checks and disables
 * OK.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace DrasaVex.Client.Main.Controller.UserInterface.Dialog.MultiSelectFromList
{
    /// <summary>Picks several entries of a list (key -> shown text); the keys in isSelected start checked.</summary>
    public class MultiSelectFromListForm : Form
    {
        private readonly CheckedListBox _list = new CheckedListBox { Dock = DockStyle.Fill, CheckOnClick = true };
        private readonly List<string> _keys;

        public MultiSelectFromListForm(string caption, Dictionary<string, string> list, List<string> isSelected, bool readOnly)
        {
            Text = caption ?? "";
            StartPosition = FormStartPosition.CenterParent;
            Width = 500; Height = 450;
            // A null list gives an empty form. A null isSelected leaves everything unchecked.
            _keys = (list ?? new Dictionary<string, string>()).Keys.ToList();
            foreach (var key in _keys)
                _list.Items.Add(list[key], isSelected != null && isSelected.Contains(key));
            // Setting NewValue back to CurrentValue undoes every click while the form is
            // read-only.
            if (readOnly) _list.ItemCheck += (s, e) => e.NewValue = e.CurrentValue;
            // Cancel, added later, docks first at the right edge, and OK sits to its left.
            var ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Enabled = !readOnly, Dock = DockStyle.Right };
            var cancel = new Button { Text = "Отмена", DialogResult = DialogResult.Cancel, Dock = DockStyle.Right };
            var buttons = new Panel { Dock = DockStyle.Bottom, Height = 30 };
            buttons.Controls.Add(ok);
            buttons.Controls.Add(cancel);
            Controls.Add(_list);
            Controls.Add(buttons);
            // With no AcceptButton in read-only mode, Enter cannot close the dialog with OK.
            AcceptButton = readOnly ? null : ok;
            CancelButton = cancel;
        }

        /// <summary>The keys of the checked entries, in list order.</summary>
        public List<string> GetResult() => _list.CheckedIndices.Cast<int>().Select(i => _keys[i]).ToList();
    }
}
