/*
 * Serializable pair of a role id and a permission block id, set once in the constructor for use as
 * data portal criteria. Neither value is checked, so Guid.Empty passes through to the server as
 * is.
 */
using System;
using Csla;

namespace DrasaVex.Domain.Security.BranchOffice.Criteria
{
    [Serializable]
    public class SelectForCheckBoxCriteria : CriteriaBase<SelectForCheckBoxCriteria>
    {
        #region Свойства

        /// <summary>
        /// Гуид роли, англоязычное название для не нарушения логики в процедурах
        /// </summary>
        public Guid RoleId { get; set; }

        /// <summary>
        /// Гуид блока прав, англоязычное название для не нарушения логики в процедурах
        /// </summary>
        public Guid PermBlockId { get; set; }
        #endregion Свойства

        #region Конструкторы

        public SelectForCheckBoxCriteria(Guid roleId, Guid permBlockId)
        {
            RoleId = roleId;
            PermBlockId = permBlockId;
        }

        #endregion Конструкторы
    }
}
