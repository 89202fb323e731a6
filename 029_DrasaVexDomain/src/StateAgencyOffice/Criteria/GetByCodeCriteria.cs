/*
 * Carries the lookup key for fetching a single state agency office, its code and its
 * StateAgencyType, which StateAgencyOfficeInfo.GetByCodeAndType sends to the server.
 */
using System;
using Csla;
using DrasaVex.Domain.Enums;

namespace DrasaVex.Domain.StateAgencyOffice.Criteria
{
    [Serializable]
    public class GetByCodeCriteria : CriteriaBase<GetByCodeCriteria>
    {
        public static readonly PropertyInfo<string> CodeProperty = RegisterProperty<string>(c => c.Code);
        ///<summary>
        /// Get объекта GetByCodeCriteria. 
        ///</summary>
        public string Code
        {
            get { return ReadProperty(CodeProperty); }
            set { LoadProperty(CodeProperty, value); }
        }

        public static readonly PropertyInfo<StateAgencyType> SaTypeProperty = RegisterProperty<StateAgencyType>(c => c.SaType);
        ///<summary>
        /// Get объекта GetByCodeCriteria. 
        ///</summary>
        public StateAgencyType SaType
        {
            get { return ReadProperty(SaTypeProperty); }
            set { LoadProperty(SaTypeProperty, value); }
        }

        /// <summary>
        /// Конструктор для клиента.
        /// </summary>
        public GetByCodeCriteria(string code, StateAgencyType saType)
        {
           // A null code is stored as an empty string, so the server always receives a string. For
           // example, new GetByCodeCriteria(null, t) has an empty Code and SaType t.
           Code = code ?? string.Empty;
           SaType = saType;
        }
    }
}
