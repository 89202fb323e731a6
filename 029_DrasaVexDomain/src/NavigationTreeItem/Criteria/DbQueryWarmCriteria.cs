using System;
using Csla;

namespace DrasaVex.Domain.NavigationTreeItem.Criteria
{
    /// <summary>
    /// Has no properties, so it only picks out which fetch to run.
    /// </summary>
    [Serializable]
    public class DbQueryWarmCriteria : CriteriaBase<DbQueryWarmCriteria>
    {
    }
}
