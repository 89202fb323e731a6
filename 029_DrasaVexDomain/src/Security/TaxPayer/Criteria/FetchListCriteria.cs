/*
 * Pairs a role id with a permission block id for one fetch. Both are set in the constructor but
 * stay publicly settable.
 */
using System;
using Csla;

namespace DrasaVex.Domain.Security.TaxPayer.Criteria
{
    #region Using

    #endregion

    [Serializable]
    public class FetchListCriteria : CriteriaBase<FetchListCriteria>
    {
        public Guid RoleId { get; set; }
        public Guid PermBlockId { get; set; }
        public FetchListCriteria(Guid roleId, Guid permBlockId)
        {
            this.RoleId = roleId;
            this.PermBlockId = permBlockId;
        }
    }
}
