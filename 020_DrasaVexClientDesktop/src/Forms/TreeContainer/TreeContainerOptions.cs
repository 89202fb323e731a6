/*
 * Carries the settings passed into TreeContainerForm as settable properties. The shown handlers
 * read TaxPayerId only when FormType is TaxPayer; otherwise it is ignored.
 */
using System;
using DrasaVex.Domain.NavigatorReportSlot.Info;
using DrasaVex.Domain.Enums;

namespace DrasaVex.Client.Desktop.Forms.TreeContainer
{
    public class TreeContainerOptions
    {
        public TreeContainerNodeTypes FormType { get; set; }
        public Guid? DocId { get; set; }
        public NavigatorReportSlotInfo Slot { get; set; }
        public Guid? TaxPayerId { get; set; }
        public bool OnlyExist { get; set; }
        public Guid? ReportStreamId { get; set; }
        public TreeContainerFilter Filter { get; set; }
    }
}
