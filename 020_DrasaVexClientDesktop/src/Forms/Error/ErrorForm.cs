/*
 * A modal error dialog that stays on top and shows the message in a read-only, scrollable text box
 * that can be selected and copied. It returns the DialogResult of the button pressed.
 */
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace DrasaVex.Client.Desktop.Forms.Error
{
    /// <summary>Error dialog with a scrollable, copyable message and the given buttons.</summary>
    public class ErrorForm : XtraForm
    {
        public static DialogResult ShowForm(string message, string caption, MessageBoxButtons buttons)
        {
            using (var form = new ErrorForm { Text = caption, Width = 560, Height = 320, StartPosition = FormStartPosition.CenterScreen, TopMost = true })
            {
                var panel = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 36, FlowDirection = FlowDirection.RightToLeft };
                // YesNo and OKCancel get two buttons, and every other MessageBoxButtons value gets
                // OK alone. The negative answer is listed first so the right-to-left panel places
                // it on the right; YesNo therefore shows Да then Нет.
                var results = buttons == MessageBoxButtons.YesNo ? new[] { DialogResult.No, DialogResult.Yes }
                    : buttons == MessageBoxButtons.OKCancel ? new[] { DialogResult.Cancel, DialogResult.OK } : new[] { DialogResult.OK };
                foreach (var r in results)
                    panel.Controls.Add(new Button { Text = r == DialogResult.Yes ? "Да" : r == DialogResult.No ? "Нет" : r == DialogResult.Cancel ? "Отмена" : "OK", DialogResult = r });
                // Line breaks become CRLF because a multiline TextBox does not break on a bare LF.
                // Existing CRLF is first reduced to LF so it is not doubled. A null message leaves
                // the box empty.
                form.Controls.Add(new TextBox { Text = message?.Replace("\r\n", "\n").Replace("\n", "\r\n"), Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Vertical, Dock = DockStyle.Fill, BackColor = SystemColors.Window });
                form.Controls.Add(panel);
                // No cancel button is assigned; closing with the close box returns Cancel.
                return form.ShowDialog();
            }
        }
    }
}
