/*
 * Defines the e-filing status values and a small modal dialog that asks the user to pick one
 * option from a list of captions, returning the option's position.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;

namespace DrasaVex.Client.Main.Controller.UserInterface.Dialog.SelectRadioGroup
{
    /// <summary>Statuses of a document sent through the e-filing channel, as the workflow sets them.</summary>
    public enum TKSStatus : short
    {
        ReadyForSend = 1,
        SendedByTGS = 2,
    }

    /// <summary>Asks for one of the given options; GetResult is its index.</summary>
    public class SelectRadioGroup : XtraForm
    {
        private readonly RadioGroup _group = new RadioGroup { Dock = DockStyle.Fill };

        public SelectRadioGroup(string caption, List<string> items, int selected = 0)
        {
            Text = caption;
            StartPosition = FormStartPosition.CenterParent;
            // The height grows with the number of options: three options give 60 + 24 × 3 = 132
            // pixels.
            ClientSize = new Size(420, 60 + 24 * items.Count);
            for (int i = 0; i < items.Count; i++)
                _group.Properties.Items.Add(new RadioGroupItem(i, items[i]));
            _group.EditValue = selected;
            var ok = new SimpleButton { Text = "OK", DialogResult = DialogResult.OK, Dock = DockStyle.Bottom };
            var cancel = new SimpleButton { Text = "Отмена", DialogResult = DialogResult.Cancel, Dock = DockStyle.Bottom };
            Controls.Add(_group);
            Controls.Add(ok);
            Controls.Add(cancel);
            AcceptButton = ok;
            CancelButton = cancel;
        }

        public int GetResult()
        {
            // Returns -1 whenever EditValue does not hold an int.
            return _group.EditValue is int ? (int)_group.EditValue : -1;
        }
    }
}
