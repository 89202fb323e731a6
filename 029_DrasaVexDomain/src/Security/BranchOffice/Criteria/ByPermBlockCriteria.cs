/*
 * Criteria object that BranchOfficeInfoList.GetBranchByPermBlock sends through the data portal. It
 * carries one permission block id and a list of branch office ids.
 */
using System;
using Csla;
using System.Collections.Generic;

namespace DrasaVex.Domain.Security.BranchOffice.Criteria
{
    [Serializable]
    public class ByPermBlockCriteria : CriteriaBase<ByPermBlockCriteria>
    {
        #region Свойства

        /// <summary>
        /// Гуид блока прав
        /// </summary>
        public Guid PermBlockId { get; set; }

        /// <summary>
        /// Гуиды отделений, англоязычное название для не нарушения логики в процедурах
        /// </summary>
        public List<Guid> BranchOfficeIds { get; set; }
        #endregion Свойства

        #region Конструкторы

        public ByPermBlockCriteria(Guid permBlockId, List<Guid> branchOfficeIds)
        {
            PermBlockId = permBlockId;
            // The list reference is stored as given, so a null or empty list reaches the server
            // factory unchanged.
            BranchOfficeIds = branchOfficeIds;
        }

        #endregion Конструкторы
    }
}
