/*
 * Criteria for fetching a list of state agency offices, used by
 * StateAgencyOfficeInfoList.GetAllStateAgencyOffice, made up of an agency type plus an optional
 * office code. Both values are read-only and set once by the constructor.
 */
using System;
using Csla;
using DrasaVex.Domain.Enums;

namespace DrasaVex.Domain.StateAgencyOffice.Criteria
{
    [Serializable]
    public class StateAgencyTypeCriteria : CriteriaBase<StateAgencyTypeCriteria>
    {
        public static readonly PropertyInfo<StateAgencyType> StateAgencyTypeProperty = RegisterProperty<StateAgencyType>(c => c.StateAgencyType);
        ///<summary>
        /// Тип органа исполнительной власти
        ///</summary>
        public StateAgencyType StateAgencyType
        {
            get { return ReadProperty(StateAgencyTypeProperty); }
        }

        public static readonly PropertyInfo<string> AgencyOfficeCodeProperty = RegisterProperty<string>(c => c.AgencyOfficeCode);
        ///<summary>
        /// Код подразделения органа
        ///</summary>
        public string AgencyOfficeCode
        {
            get { return ReadProperty(AgencyOfficeCodeProperty); }
        }

        /// <summary>
        /// Конструктор для клиента.
        /// </summary>
        public StateAgencyTypeCriteria(StateAgencyType saType, string AgencyOfficeCode = "")
        {
            LoadProperty(StateAgencyTypeProperty, saType);
            // Omitting the code stores an empty string, but an explicit null is stored as null.
            // GetByCodeCriteria differs here, since it turns null into an empty string.
            LoadProperty(AgencyOfficeCodeProperty, AgencyOfficeCode);
        }
    }
}
