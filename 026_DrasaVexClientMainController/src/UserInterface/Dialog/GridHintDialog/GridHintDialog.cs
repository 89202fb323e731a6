using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace DrasaVex.Client.Main.Controller.UserInterface.Dialog.GridHintDialog
{
    /// <summary>Shows a hint text (plain or RTF) read-only, under the given caption.</summary>
    public class GridHintDialog : XtraForm
    {
        private readonly RichTextBox _text = new RichTextBox { Dock = DockStyle.Fill, ReadOnly = true };

        public GridHintDialog(string caption)
        {
            Text = caption ?? "Подсказка";
            StartPosition = FormStartPosition.CenterScreen;
            ClientSize = new Size(520, 300);
            var ok = new SimpleButton { Text = "OK", DialogResult = DialogResult.OK, Dock = DockStyle.Bottom };
            Controls.Add(_text);
            Controls.Add(ok);
            AcceptButton = ok;
        }

        /// <summary>Text with RTF control words (\line) is wrapped into an RTF document; other text is shown as it is.</summary>
        public void SetRichText(string text)
        {
            text = text ?? "";
            if (text.StartsWith("{\\rtf"))
                _text.Rtf = text;
            else if (text.Contains("\\"))
                _text.Rtf = "{\\rtf1\\ansi " + text + "}";
            else
                _text.Text = text;
        }
    }
}
