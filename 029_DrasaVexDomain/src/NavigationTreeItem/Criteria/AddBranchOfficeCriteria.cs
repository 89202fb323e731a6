/*
 * Criteria carrying one taxpayer Guid, set only in the constructor through LoadProperty and
 * exposed read-only, so its value cannot change after creation.
 */
using System;
using Csla;

namespace DrasaVex.Domain.NavigationTreeItem.Criteria
{
    [Serializable]
    public class AddBranchOfficeCriteria : CriteriaBase<AddBranchOfficeCriteria>
    {
        public static readonly PropertyInfo<Guid> TaxPayerIdProperty = RegisterProperty<Guid>(c => c.TaxPayerId);
        public Guid TaxPayerId
        {
            get { return ReadProperty(TaxPayerIdProperty); }
        }

        public AddBranchOfficeCriteria(Guid taxPayerId)
        {
            LoadProperty(TaxPayerIdProperty, taxPayerId);
        }
    }
}
