/*
 * Find dialog working on a caller's FindSettings. The constructor copies the settings into the
 * controls, and Apply writes them back only when the form closes with OK, so Cancel leaves the
 * object untouched.
 */
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DrasaVex.Client.Main.Module.Interface;

namespace DrasaVex.Client.Main.Controller.BigData.Forms
{
    /// <summary>The find dialog of a sheet: the text, how it matches and the direction, written into the FindSettings on OK.</summary>
    public class SearchInBigPart : XtraForm
    {
        private readonly FindSettings _settings;
        private readonly TextEdit _query = new TextEdit { Dock = DockStyle.Top };
        private readonly RadioGroup _match = new RadioGroup { Dock = DockStyle.Top, Height = 100 };
        private readonly CheckEdit _backward = new CheckEdit { Dock = DockStyle.Top, Text = "Искать назад" };
        private readonly CheckEdit _column = new CheckEdit { Dock = DockStyle.Top, Text = "Только в текущей колонке" };

        public SearchInBigPart(FindSettings settings)
        {
            _settings = settings;
            Text = "Поиск";
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(380, 250);
            // Item values 0 to 3 are the codes that the constructor and Apply translate to and
            // from the flags: 0 contains, 1 whole string, 2 starts with, 3 ends with.
            _match.Properties.Items.Add(new DevExpress.XtraEditors.Controls.RadioGroupItem(0, "содержит"));
            _match.Properties.Items.Add(new DevExpress.XtraEditors.Controls.RadioGroupItem(1, "совпадает целиком"));
            _match.Properties.Items.Add(new DevExpress.XtraEditors.Controls.RadioGroupItem(2, "начинается с"));
            _match.Properties.Items.Add(new DevExpress.XtraEditors.Controls.RadioGroupItem(3, "заканчивается на"));
            _query.Text = settings.Query;
            // Flags are tested in the order whole, start, end, so if several are set the first
            // wins. If none is set, 0 (contains) is chosen whatever Contains holds.
            _match.EditValue = settings.WholeString ? 1 : settings.StartWith ? 2 : settings.EndWith ? 3 : 0;
            _backward.Checked = settings.Backward;
            _column.Checked = settings.ForCurrColumn;
            var ok = new SimpleButton { Text = "Найти", DialogResult = DialogResult.OK, Dock = DockStyle.Bottom };
            var cancel = new SimpleButton { Text = "Отмена", DialogResult = DialogResult.Cancel, Dock = DockStyle.Bottom };
            // Top-docked controls added earlier sit lower, so the order from the top is query,
            // match, backward, column.
            Controls.Add(_column);
            Controls.Add(_backward);
            Controls.Add(_match);
            Controls.Add(_query);
            Controls.Add(ok);
            Controls.Add(cancel);
            AcceptButton = ok;
            CancelButton = cancel;
            // FormClosing runs for every way of closing, including Enter through AcceptButton, and
            // DialogResult is already set when it runs.
            FormClosing += (s, e) => { if (DialogResult == DialogResult.OK) Apply(); };
        }

        private void Apply()
        {
            // A non-int EditValue, such as null, falls back to contains.
            int m = _match.EditValue is int ? (int)_match.EditValue : 0;
            _settings.Query = _query.Text;
            // Exactly one of the four match flags becomes true. Forward and ForRows are always set
            // to the opposite of Backward and ForCurrColumn.
            _settings.Contains = m == 0;
            _settings.WholeString = m == 1;
            _settings.StartWith = m == 2;
            _settings.EndWith = m == 3;
            _settings.Backward = _backward.Checked;
            _settings.Forward = !_backward.Checked;
            _settings.ForCurrColumn = _column.Checked;
            _settings.ForRows = !_column.Checked;
        }
    }
}
