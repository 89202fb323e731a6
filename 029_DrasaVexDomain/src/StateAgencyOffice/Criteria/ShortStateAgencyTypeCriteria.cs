/*
 * Carries only a StateAgencyType as criteria for a data-portal fetch. The value is loaded once in
 * the constructor and has no setter, so it cannot change after creation.
 */
using System;
using Csla;
using DrasaVex.Domain.Enums;

namespace DrasaVex.Domain.StateAgencyOffice.Criteria
{
    [Serializable]
    public class ShortStateAgencyTypeCriteria : CriteriaBase<ShortStateAgencyTypeCriteria>
    {
        public static readonly PropertyInfo<StateAgencyType> StateAgencyTypeProperty = RegisterProperty<StateAgencyType>(c => c.StateAgencyType);
        ///<summary>
        /// Тип органа исполнительной власти
        ///</summary>
        public StateAgencyType StateAgencyType
        {
            get { return ReadProperty(StateAgencyTypeProperty); }
        }

        /// <summary>
        /// Конструктор для клиента.
        /// </summary>
        public ShortStateAgencyTypeCriteria(StateAgencyType saType)
        {
            // LoadProperty is needed here because the property has no setter.
            LoadProperty(StateAgencyTypeProperty, saType);
        }
    }
}
