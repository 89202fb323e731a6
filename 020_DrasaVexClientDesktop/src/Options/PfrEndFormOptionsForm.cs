/*
 * Builds a modal dialog for one PfrEndFormDicts item and writes the item back only when OK changes
 * something; the limit spinner is enabled only while the checkbox is ticked.
 */
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DrasaVex.Client.Main.Pfr.Dicts;

namespace DrasaVex.Client.Desktop.Options
{
    /// <summary>Лимит листов в пачке for one PFR form type: the default or a value of the user's.</summary>
    public static class PfrEndFormOptionsForm
    {
        /// <summary>True when the user changed the item (OK with another mode or limit).</summary>
        public static bool Execute(PfrEndFormDicts.TEndFormsListItem item)
        {
            using (var form = new XtraForm { Text = item.Caption, FormBorderStyle = FormBorderStyle.FixedDialog, StartPosition = FormStartPosition.CenterParent,
                                             MinimizeBox = false, MaximizeBox = false, ShowInTaskbar = false, ClientSize = new Size(360, 110) })
            {
                var custom = new CheckBox { Text = "Свой лимит листов в пачке (по умолчанию " + item.DefaultPerSheafLimit + "):", Location = new Point(12, 12), Width = 260, Checked = item.IsNotDefault };
                // NumericUpDown rejects a Value below Minimum, so a stored custom limit of 0 is
                // shown as 1.
                var limit = new NumericUpDown { Location = new Point(275, 12), Width = 70, Minimum = 1, Maximum = 100000, Value = System.Math.Max(1, item.CustomPerSheafLimit) };
                limit.Enabled = custom.Checked;
                custom.CheckedChanged += (s, e) => limit.Enabled = custom.Checked;
                var ok = new SimpleButton { Text = "OK", DialogResult = DialogResult.OK, Location = new Point(160, 70), Size = new Size(90, 25) };
                var cancel = new SimpleButton { Text = "Отмена", DialogResult = DialogResult.Cancel, Location = new Point(258, 70), Size = new Size(90, 25) };
                form.Controls.AddRange(new Control[] { custom, limit, ok, cancel });
                form.AcceptButton = ok;
                form.CancelButton = cancel;
                // False on Cancel or when nothing changed: the same checkbox state and, when it is
                // ticked, the same number. For example, IsNotDefault false with the box still
                // unticked gives false whatever the spinner shows.
                if (form.ShowDialog() != DialogResult.OK || (custom.Checked == item.IsNotDefault && (!custom.Checked || (int)limit.Value == item.CustomPerSheafLimit)))
                    return false;
                item.IsNotDefault = custom.Checked;
                // Unticking puts DefaultPerSheafLimit back into the custom limit, so a stale
                // custom value is not kept.
                item.CustomPerSheafLimit = custom.Checked ? (int)limit.Value : item.DefaultPerSheafLimit;
                return true;
            }
        }
    }
}
