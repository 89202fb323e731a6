/*
 * Carries an entity id and entity type to the data portal as the key for fetching that entity's
 * genealogy record.
 */
using System;
using Csla;
using DrasaVex.Domain.Security.Enum;

namespace DrasaVex.Domain.Security.Context.B2NEntity.Criteria
{
    /// <summary>
    /// Критерии для выбора генеалогии объекта.
    /// </summary>
    [Serializable]
    public class GenealogyCriteria : CriteriaBase<GenealogyCriteria>
    {
        public Guid Id { get; set; }
        public B2NEntityType EntityType { get; set; }
    }
}
