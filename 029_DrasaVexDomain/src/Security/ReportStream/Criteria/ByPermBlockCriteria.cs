/*
 * Criteria object carrying a permission block id and a list of report stream ids.
 * ReportStreamInfoList.GetByPermBlock passes it to CSLA's data portal, which serializes it over to
 * the factory.
 */
using System;
using System.Collections.Generic;
using Csla;
using Csla.Serialization;

namespace DrasaVex.Domain.Security.ReportStream.Criteria
{
    [Serializable]
    public class ByPermBlockCriteria : CriteriaBase<ByPermBlockCriteria>
    {
        #region Параметры

        /// <summary>
        /// Идентификатор блока разрешений
        /// </summary>
        public Guid PermBlockId { get; set; }

        /// <summary>
        /// Идентификаторы потоков отчетов
        /// </summary>
        public List<Guid> ReportStreamIds { get; set; }

        #endregion

        #region Инициализации

        /// <summary>
        /// Конструктор
        /// </summary>
        public ByPermBlockCriteria(Guid permBlockId, List<Guid> reportStreamIds)
        {
            PermBlockId = permBlockId;
            // The caller's list reference is stored as is, without a copy, so later changes by the
            // caller still show through; it may be null.
            ReportStreamIds = reportStreamIds;
        }

        #endregion
    }
}
