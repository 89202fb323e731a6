/*
 * Serializable criteria for import documents: a document type, a taxpayer, a report level alias
 * string and an integer report period index.
 */
using System;
using Csla;

namespace DrasaVex.Domain.BusinessFuncs.ImportBranchProp.ImpBranchPropDoc.Criteria
{
    [Serializable]
    public class ImpBranchPropDocCriteria : CriteriaBase<ImpBranchPropDocCriteria>
    {
        public Guid DocTypeId { get; set; }

        public Guid TaxPayerId { get; set; }

        public string ReportLevelAlias { get; set; }

        public int ReportPeriodIndex { get; set; } 

    }
}
