using System;
using System.Collections.Generic;
using DrasaVex.Domain.DocumentGroup.Criteria;
using DrasaVex.Domain.Enums;

namespace DrasaVex.Client.Desktop.Forms.TreeContainer
{
    /// <summary>The document filter of a tree-container window; sent to the server as a DocumentGroupFilter.</summary>
    public class TreeContainerFilter
    {
        public DateTime? PeriodBegin { get; set; }
        public DateTime? PeriodEnd { get; set; }
        public bool IncludeEmptyDate { get; set; }
        public string Description { get; set; }
        public bool ShowUtoch { get; set; }
        public List<DocumentStatus> DocStatuss { get; set; }
        public int RowCount { get; set; }
        public Guid? PeriodId { get; set; }
        public Guid? DocTypeId { get; set; }
        public string PeriodName { get; set; }
        public Guid? ReportStreamId { get; set; }

        public DocumentGroupFilter GetServerFilter()
        {
            return new DocumentGroupFilter(PeriodBegin, PeriodEnd, rowCount: RowCount, docStatuss: DocStatuss,
                includeEmptyDate: IncludeEmptyDate, description: Description, showUtoch: ShowUtoch,
                periodId: PeriodId, docTypeId: DocTypeId);
        }

        /// <summary>Back to no filtering (the report stream the window belongs to stays).</summary>
        public void TreeContainerFilterDefault()
        {
            PeriodBegin = PeriodEnd = null;
            IncludeEmptyDate = ShowUtoch = false;
            Description = PeriodName = null;
            DocStatuss = null;
            RowCount = 0;
            PeriodId = DocTypeId = null;
        }
    }
}
