/*
 * A log window for an Excel load. Each written line is appended in its own colour. The single
 * Close button serves as both the Accept and the Cancel button, so Enter and Esc both close the
 * window with OK.
 */
using System.Drawing;
using System.Windows.Forms;

namespace DrasaVex.Core
{
    /// <summary>Log of a load from Excel: the lines in the colours they were written with.</summary>
    public class ExcelLoadReport : Form
    {
        private readonly RichTextBox fText = new RichTextBox { Dock = DockStyle.Fill, ReadOnly = true, BackColor = SystemColors.Window, WordWrap = true };

        public ExcelLoadReport()
        {
            Text = "Протокол загрузки из Excel";
            StartPosition = FormStartPosition.CenterParent;
            Size = new Size(700, 450);
            ShowInTaskbar = false;
            var close = new Button { Text = "Закрыть", DialogResult = DialogResult.OK, Dock = DockStyle.Bottom };
            Controls.Add(fText);
            Controls.Add(close);
            AcceptButton = CancelButton = close;
        }

        public void WriteLine(string text, Color color)
        {
            // The caret is moved to the end with an empty selection before SelectionColor is set.
            // This way the colour applies only to the appended text and leaves earlier lines
            // unchanged.
            fText.SelectionStart = fText.TextLength;
            fText.SelectionLength = 0;
            fText.SelectionColor = color;
            // A null text writes an empty line.
            fText.AppendText((text ?? string.Empty) + "\n");
        }
    }
}
