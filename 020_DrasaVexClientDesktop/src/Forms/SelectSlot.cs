/*
 * Modal picker of report slots. The constructor loads the items of the given slot's stream and
 * period, keeps only ReportSlot items and sets noChoice when none are left. Double-click or OK
 * closes the form with DialogResult.OK. GetResult then copies the selected slot's stream, period
 * and form number into a Result. GetResult needs a selected item, which exists only when noChoice
 * is false.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DrasaVex.Domain.Enums;
using DrasaVex.Domain.NavigatorReportSlot.Criteria;
using DrasaVex.Domain.NavigatorReportSlot.Info;

namespace DrasaVex.Client.Desktop.Forms
{
    /// <summary>Lets the user pick the report slot of the clicked slot's stream and period in which to create the document.</summary>
    public class SelectSlot : XtraForm
    {
        /// <summary>The picked slot, named as NavigatorReportSlotCriteria looks it up.</summary>
        public class Result
        {
            public Guid ReportStreamId { get; set; }
            public Guid PeriodId { get; set; }
            public string DocFormNum { get; set; }
            public string FolderName { get; set; }
        }

        private readonly ListBox slots = new ListBox { Dock = DockStyle.Fill, DisplayMember = "ReportSlotName" };

        /// <param name="noChoice">True when the stream and period hold no slot, so there is nothing to show.</param>
        public SelectSlot(NavigatorReportSlotInfo slot, bool isBranch, out bool noChoice)
        {
            Text = "Выбор отчетной формы";
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = MaximizeBox = false;
            ClientSize = new System.Drawing.Size(460, 320);
            // The clicked slot's PeriodId is passed twice, and the other arguments are fixed, so
            // only the stream, the period and isBranch change between calls.
            var list = NavigatorReportSlotInfoList.GetList(new NavigatorReportSlotByPeriodCriteria(slot.ReportStreamId, slot.PeriodId, null, false,
                Guid.Empty, null, slot.PeriodId, false, NavigatorItemType.Navigation, false, NavigatorSlotSortTypeEnum.ByName, isBranch));
            // Items of any other NavigatorItemType are dropped here, so only ReportSlot items
            // count toward noChoice.
            slots.Items.AddRange(list.Where(s => s.ItemType == NavigatorItemType.ReportSlot).Cast<object>().ToArray());
            noChoice = slots.Items.Count == 0;
            // With no slots, the message appears from inside the constructor and nothing is
            // selected. Otherwise the first slot is preselected, so OK always has a selection.
            if (noChoice)
                XtraMessageBox.Show("В отчетном периоде нет отчетных форм.", Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
            else
                slots.SelectedIndex = 0;
            // Setting DialogResult closes a modal form, so a double-click acts like the OK button.
            slots.DoubleClick += (s, e) => { DialogResult = DialogResult.OK; };
            var panel = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 36, FlowDirection = FlowDirection.RightToLeft };
            var cancel = new Button { Text = "Отмена", DialogResult = DialogResult.Cancel };
            // With right-to-left flow, Cancel, added first, sits at the right edge and OK to its
            // left.
            panel.Controls.AddRange(new Control[] { cancel, new Button { Text = "ОК", DialogResult = DialogResult.OK } });
            Controls.AddRange(new Control[] { slots, panel });
            CancelButton = cancel;
        }

        public Result GetResult()
        {
            var s = (NavigatorReportSlotInfo)slots.SelectedItem;
            return new Result { ReportStreamId = s.ReportStreamId, PeriodId = s.PeriodId, DocFormNum = s.DocFormNum };
        }
    }
}
