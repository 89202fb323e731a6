using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace DrasaVex.Client.Main.Controller
{
    /// <summary>Shows the log of the schema check of a document and asks whether to go on despite its errors.</summary>
    public class ValidateBySchemeForm : XtraForm
    {
        readonly RichTextBox _log = new RichTextBox { Dock = DockStyle.Fill, ReadOnly = true, BackColor = SystemColors.Window };

        public ValidateBySchemeForm()
        {
            Text = "Проверка по схеме";
            StartPosition = FormStartPosition.CenterParent;
            Size = new Size(700, 500);
            var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, Height = 36 };
            var cancel = new Button { Text = "Отмена", DialogResult = DialogResult.Cancel, Width = 90 };
            var ok = new Button { Text = "Продолжить", DialogResult = DialogResult.OK, Width = 90 };
            buttons.Controls.Add(cancel);
            buttons.Controls.Add(ok);
            Controls.Add(_log);
            Controls.Add(buttons);
            AcceptButton = ok;
            CancelButton = cancel;
        }

        /// <summary>Shows the log (RTF or plain text); true when the user chooses to go on.</summary>
        public bool Execute(string log)
        {
            if (log != null && log.StartsWith(@"{\rtf")) _log.Rtf = log; else _log.Text = log ?? "";
            return ShowDialog() == DialogResult.OK;
        }
    }
}
