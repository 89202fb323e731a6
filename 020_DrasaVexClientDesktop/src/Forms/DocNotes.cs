/*
 * A multiline note editor with the report slot name above it and ОК and Отмена below. The
 * constructor fills the box, turning a null text into empty. GetResult reads the text back
 * trimmed.
 */
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace DrasaVex.Client.Desktop.Forms
{
    /// <summary>Edits the note of a document; the navigator stores what GetResult returns when the dialog ends with OK.</summary>
    public class DocNotes : XtraForm
    {
        /// <summary>
        /// AcceptsReturn lets Enter start a new line. No AcceptButton is set, so Enter never closes
        /// the form.
        /// </summary>
        private readonly TextBox note = new TextBox { Multiline = true, ScrollBars = ScrollBars.Vertical, AcceptsReturn = true, Dock = DockStyle.Fill };

        public DocNotes(string reportSlotName, string text)
        {
            Text = "Примечание к документу";
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = MaximizeBox = false;
            ClientSize = new System.Drawing.Size(460, 240);
            note.Text = text ?? "";
            var panel = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 36, FlowDirection = FlowDirection.RightToLeft };
            var cancel = new Button { Text = "Отмена", DialogResult = DialogResult.Cancel };
            panel.Controls.AddRange(new Control[] { cancel, new Button { Text = "ОК", DialogResult = DialogResult.OK } });
            // The Fill control is added first, so the top label and bottom panel are docked to
            // their edges before it takes the remaining space.
            Controls.AddRange(new Control[] { note, new Label { Text = reportSlotName, Dock = DockStyle.Top, Height = 24 }, panel });
            CancelButton = cancel;
        }

        public string GetResult()
        {
            // Trim removes leading and trailing spaces and blank lines, so a note made only of
            // whitespace comes back empty.
            return note.Text.Trim();
        }
    }
}
