/*
 * Prompt for a whole number: a NumericUpDown bounded by min and max, with OK and Cancel, whose
 * value GetResult returns.
 */
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace DrasaVex.Client.Main.Controller.UserInterface.Dialog.InputNumber
{
    /// <summary>Asks for a whole number between min and max.</summary>
    public class InputNumberForm : XtraForm
    {
        private readonly NumericUpDown _number = new NumericUpDown { Dock = DockStyle.Top };

        /// <summary>
        /// Note that max comes before min in the parameter list.
        /// </summary>
        public InputNumberForm(string caption, string prompt, int value, int max, int min)
        {
            Text = caption;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(320, 110);
            _number.Minimum = min;
            _number.Maximum = max;
            // Value is clamped into range before it is set, so the setter never throws out of
            // range. For example, value 15 with min 1 and max 10 shows 10.
            _number.Value = value < min ? min : value > max ? max : value;
            var ok = new SimpleButton { Text = "OK", DialogResult = DialogResult.OK, Dock = DockStyle.Bottom };
            var cancel = new SimpleButton { Text = "Отмена", DialogResult = DialogResult.Cancel, Dock = DockStyle.Bottom };
            Controls.Add(_number);
            Controls.Add(new Label { Text = prompt, Dock = DockStyle.Top });
            Controls.Add(ok);
            Controls.Add(cancel);
            AcceptButton = ok;
            CancelButton = cancel;
        }

        public int GetResult()
        {
            // The control holds a decimal, and with integer bounds the cast to int stays in range.
            return (int)_number.Value;
        }
    }
}
