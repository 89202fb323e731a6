/*
 * Lets the user view or edit a multi-line text, optionally length-capped and with the cell's typed
 * key appended; the caller reads the result back through GetResultText.
 */
using System.Windows.Forms;

namespace DrasaVex.Client.Main.Controller.UserInterface.Dialog.MemoDialog
{
    /// <summary>Edits the long text of a cell; maxSize (when positive) limits its length.</summary>
    public class MemoDialogForm : Form
    {
        private readonly TextBox _text;

        public MemoDialogForm(string text, int maxSize, bool isX, bool isReadOnly, string caption, string lastKey)
        {
            Text = caption ?? "";
            StartPosition = FormStartPosition.CenterParent;
            Width = 600; Height = 400;
            MinimizeBox = MaximizeBox = false;
            _text = new TextBox { Multiline = true, Dock = DockStyle.Fill, ScrollBars = ScrollBars.Vertical, ReadOnly = isReadOnly, AcceptsReturn = true };
            // A zero or negative maxSize keeps the default limit; MaxLength only limits typing, so
            // the text set below is not cut.
            if (maxSize > 0) _text.MaxLength = maxSize;
            // a key typed into the cell that opened the dialog goes on the end of the text
            _text.Text = (text ?? "") + (isReadOnly ? "" : lastKey ?? "");
            var ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Enabled = !isReadOnly, Dock = DockStyle.Right };
            var cancel = new Button { Text = "Отмена", DialogResult = DialogResult.Cancel, Dock = DockStyle.Right };
            var buttons = new Panel { Dock = DockStyle.Bottom, Height = 30 };
            buttons.Controls.Add(ok);
            buttons.Controls.Add(cancel);
            Controls.Add(_text);
            Controls.Add(buttons);
            // In read-only mode OK is disabled and Enter does nothing, so only Cancel closes the
            // form.
            AcceptButton = isReadOnly ? null : ok;
            CancelButton = cancel;
            // The caret goes to the end so typing continues after the appended key.
            Shown += (s, e) => { _text.SelectionStart = _text.TextLength; _text.Focus(); };
        }

        /// <summary>
        /// Returns the box text whichever button closed the form.
        /// </summary>
        public string GetResultText() => _text.Text;
    }
}
