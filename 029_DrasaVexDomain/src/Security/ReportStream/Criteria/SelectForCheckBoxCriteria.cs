/*
 * Serializable criteria pairing a role id with a permission block id for a data portal call; the
 * constructor only stores both values and does not check for empty Guids.
 */
using System;
using Csla;
using Csla.Serialization;

namespace DrasaVex.Domain.Security.ReportStream.Criteria
{
    [Serializable]
    public class SelectForCheckBoxCriteria : CriteriaBase<SelectForCheckBoxCriteria>
    {
        #region Параметры

        /// <summary>
        /// Идентификатор роли
        /// </summary>
        public Guid RoleId { get; set; }

        /// <summary>
        /// Идентификатор блока разрешений
        /// </summary>
        public Guid PermBlockId { get; set; }

        #endregion

        #region Инициализации

        /// <summary>
        /// Конструктор
        /// </summary>
        public SelectForCheckBoxCriteria(Guid roleId, Guid permBlockId)
        {
            RoleId = roleId;
            PermBlockId = permBlockId;
        }

        #endregion
    }
}
