/*
 * Carries the role type chosen by the caller to the data portal create call for a new role. The
 * value is loaded once in the constructor and exposed read-only.
 */
using System;
using Csla;
using DrasaVex.Domain.Security.Enum;

namespace DrasaVex.Domain.Security.Role.Criteria
{
    #region Using

    #endregion

    //Criteria для фабрики создания 

    [Serializable]
    public class RoleCreateCriteria : CriteriaBase<RoleCreateCriteria>
    {
        public static readonly PropertyInfo<RoleType> TypeProperty = RegisterProperty<RoleType>(c => c.Type);

        public RoleType Type
        {
            get { return ReadProperty(TypeProperty); }
        }

        #region Main

        public RoleCreateCriteria(RoleType type)
        {
            LoadProperty(TypeProperty, type);
        }

        #endregion
    }
}
