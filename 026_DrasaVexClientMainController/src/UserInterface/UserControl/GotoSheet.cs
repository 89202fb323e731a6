/*
 * Modal dialog that asks for a sheet number. The caller shows it, and after OK reads the choice
 * through GetResult.
 */
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace DrasaVex.Client.Main.Controller.UserInterface.UserControl
{
    /// <summary>Asks for the number of the sheet to go to, 1 to the number of sheets.</summary>
    public class GotoSheet : XtraForm
    {
        private readonly NumericUpDown _number = new NumericUpDown { Dock = DockStyle.Top, Minimum = 1 };

        public GotoSheet(int count)
        {
            Text = "Переход к листу";
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(280, 100);
            // A count below 1 still gives the range 1 to 1, so the minimum never exceeds the
            // maximum. The label still shows the raw count, for example "1 - 0".
            _number.Maximum = count < 1 ? 1 : count;
            var ok = new SimpleButton { Text = "Перейти", DialogResult = DialogResult.OK, Dock = DockStyle.Bottom };
            var cancel = new SimpleButton { Text = "Отмена", DialogResult = DialogResult.Cancel, Dock = DockStyle.Bottom };
            Controls.Add(_number);
            Controls.Add(new Label { Text = string.Format("Номер листа (1 - {0})", count), Dock = DockStyle.Top });
            Controls.Add(ok);
            Controls.Add(cancel);
            AcceptButton = ok;
            CancelButton = cancel;
        }

        public int GetResult()
        {
            // The value is 1-based and always lies within the spinner's range of 1 to the maximum.
            return (int)_number.Value;
        }
    }
}
