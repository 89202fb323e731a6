/*
 * Offers every report period, fetched through the CSLA DataPortal with the latest end date first.
 * The periods sit in a non-editable combo preselected with the filter's current PeriodId. Each
 * entry wraps its period so the combo shows a readable name. The read-only properties read the
 * chosen period back after the dialog closes, and all of them are null when nothing is selected.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Csla;
using DevExpress.XtraEditors;
using DrasaVex.Domain.ReportPeriod.Info;

namespace DrasaVex.Client.Desktop.Forms.TreeContainer
{
    /// <summary>
    /// Фильтр на список документов: выбор отчетного периода.
    /// </summary>
    public class FormFilter : XtraForm
    {
        private readonly ComboBoxEdit _periods = new ComboBoxEdit { Location = new Point(16, 36), Size = new Size(360, 20) };

        public FormFilter(TreeContainerFilter filter)
        {
            Text = "Фильтр на список документов";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MaximizeBox = MinimizeBox = ShowInTaskbar = false;
            ClientSize = new Size(392, 110);
            // With typing disabled, the value can only be one of the PeriodItem entries or
            // nothing.
            _periods.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            var periods = DataPortal.Fetch<ReportPeriodInfoList>().OrderByDescending(p => p.EndDate).ToList();
            foreach (var p in periods)
                _periods.Properties.Items.Add(new PeriodItem(p));
            // No match, including a null PeriodId, leaves the combo empty.
            _periods.SelectedItem = _periods.Properties.Items.Cast<PeriodItem>().FirstOrDefault(i => i.Period.Id == filter.PeriodId);
            var ok = new SimpleButton { Text = "OK", DialogResult = DialogResult.OK, Location = new Point(208, 72), Size = new Size(80, 25) };
            var cancel = new SimpleButton { Text = "Отмена", DialogResult = DialogResult.Cancel, Location = new Point(296, 72), Size = new Size(80, 25) };
            Controls.AddRange(new Control[] { new LabelControl { Text = "Отчетный период:", Location = new Point(16, 16) }, _periods, ok, cancel });
            AcceptButton = ok;
            CancelButton = cancel;
        }

        private class PeriodItem
        {
            public readonly ReportPeriodInfo Period;
            public PeriodItem(ReportPeriodInfo period) { Period = period; }
            /// <summary>
            /// Falls back to the short name when the full name is null; PeriodName returns this
            /// same text.
            /// </summary>
            public override string ToString() => Period.PeriodFullName ?? Period.PeriodName;
        }

        private ReportPeriodInfo Selected => (_periods.SelectedItem as PeriodItem)?.Period;

        /// <summary>Дата окончания выбранного периода.</summary>
        public DateTime? Period => Selected?.EndDate;
        public string PeriodName => _periods.SelectedItem?.ToString();
        public Guid? PeriodId => Selected?.Id;
    }
}
