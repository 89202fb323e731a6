using Csla;

namespace DrasaVex.Domain.NavigationTreeItem.Criteria
{
    /// <summary>
    /// Has no properties, so it only picks out which fetch to run; unlike the other criteria it is
    /// not marked Serializable.
    /// </summary>
    public class DbQueryWarmCriteria : CriteriaBase<DbQueryWarmCriteria>
    {
    }
}
