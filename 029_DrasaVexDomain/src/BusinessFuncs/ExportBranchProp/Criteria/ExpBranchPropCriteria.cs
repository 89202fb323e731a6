/*
 * Serializable criteria that carry the taxpayer, period and document-type ids to the data portal
 * fetch of ExpBranchPropDocEditList.
 */
using System;
using Csla;

namespace DrasaVex.Domain.BusinessFuncs.ExportBranchProp.Criteria
{
    [Serializable]
    public class ExpBranchPropCriteria : CriteriaBase<ExpBranchPropCriteria>
    {
        public Guid TaxPayerId { get; set; }
        public Guid PeriodId { get; set; }
        public Guid DocTypeId { get; set; }
    }
}
