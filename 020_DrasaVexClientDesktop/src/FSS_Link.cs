/*
 * A fixed dialog with a text box for the identifier and a check box for the test server. Execute
 * shows it modally and returns both values through out parameters.
 */
using System.Windows.Forms;

namespace DrasaVex.Client.Desktop
{
    /// <summary>Asks for the file id the social-insurance gateway gave the report and whether its test server is meant.</summary>
    public class FSS_Link : Form
    {
        private readonly TextBox fileId = new TextBox { Left = 12, Top = 30, Width = 376 };
        private readonly CheckBox test = new CheckBox { Text = "Тестовый сервер", Left = 12, Top = 60, Width = 200 };

        public FSS_Link()
        {
            Text = "Связь с отчетом на шлюзе ФСС";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = MaximizeBox = false;
            ClientSize = new System.Drawing.Size(400, 130);
            var ok = new Button { Text = "ОК", Left = 232, Top = 92, DialogResult = DialogResult.OK };
            var cancel = new Button { Text = "Отмена", Left = 313, Top = 92, DialogResult = DialogResult.Cancel };
            Controls.AddRange(new Control[] { new Label { Text = "Идентификатор файла на шлюзе:", Left = 12, Top = 10, Width = 376 }, fileId, test, ok, cancel });
            AcceptButton = ok;
            CancelButton = cancel;
        }

        /// <summary>The id is empty when the dialog is cancelled.</summary>
        public void Execute(out bool testMode, out string srvFileId)
        {
            // Only OK counts. Cancel, Esc or the close box give testMode false and an empty id,
            // whatever was typed or ticked.
            bool done = ShowDialog() == DialogResult.OK;
            testMode = done && test.Checked;
            // Leading and trailing whitespace is trimmed, so an id made only of spaces also comes
            // back empty.
            srvFileId = done ? fileId.Text.Trim() : "";
        }
    }
}
