/*
 * Two-field dialog over a Filter. It shows CAcontext and CAtext of the given filter, or of a new
 * Filter when none is passed, and GetResult returns a clone holding the trimmed entries.
 */
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DrasaVex.Client.Main.Controller.StandardReport;
using DrasaVex.Domain.Filter;

namespace DrasaVex.Client.Main.Controller.UserInterface.Dialog.FilterDialog
{
    /// <summary>Edits the counterparty filter of a big-data sheet: the counterparty's code and its name.</summary>
    public class FilterDialog : XtraForm
    {
        private readonly Filter _filter;
        private readonly TextEdit _code = new TextEdit { Dock = DockStyle.Top };
        private readonly TextEdit _name = new TextEdit { Dock = DockStyle.Top };

        public FilterDialog(Filter filter, ReportParams rp)
        {
            _filter = filter ?? new Filter();
            // The caption gets ": " plus DocFormCaption only when rp is given and that caption is
            // non-empty.
            Text = "Фильтр" + (rp != null && !string.IsNullOrEmpty(rp.DocFormCaption) ? ": " + rp.DocFormCaption : "");
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(380, 150);
            _code.Text = _filter.CAcontext;
            _name.Text = _filter.CAtext;
            var ok = new SimpleButton { Text = "OK", DialogResult = DialogResult.OK, Dock = DockStyle.Bottom };
            var cancel = new SimpleButton { Text = "Отмена", DialogResult = DialogResult.Cancel, Dock = DockStyle.Bottom };
            // Top-docked controls added later sit higher, so the code label and box end up above
            // the name label and box.
            Controls.Add(_name);
            Controls.Add(new Label { Text = "Наименование контрагента", Dock = DockStyle.Top });
            Controls.Add(_code);
            Controls.Add(new Label { Text = "Код контрагента", Dock = DockStyle.Top });
            Controls.Add(ok);
            Controls.Add(cancel);
            AcceptButton = ok;
            CancelButton = cancel;
        }

        /// <summary>The filter as entered (a copy; the one passed in stays unchanged).</summary>
        public Filter GetResult()
        {
            // Cloning keeps the filter's other settings. GetResult ignores DialogResult, so
            // callers should check it themselves.
            var result = (Filter)_filter.Clone();
            // Null text becomes an empty string, and surrounding spaces are dropped.
            result.CAcontext = (_code.Text ?? "").Trim();
            result.CAtext = (_name.Text ?? "").Trim();
            return result;
        }
    }
}
