/*
 * Carries the user type for a data portal create call. The constructor uses LoadProperty, so the
 * value is stored without running rules, and Type is read-only.
 */
using System;
using Csla;
using DrasaVex.Domain.Security.Enum;

namespace DrasaVex.Domain.Security.User.Criteria
{
    [Serializable]
    public class UserCreateCriteria : CriteriaBase<UserCreateCriteria>
    {
        public static readonly PropertyInfo<UserType> TypeProperty = RegisterProperty<UserType>(c => c.Type);

        public UserType Type
        {
            get { return ReadProperty(TypeProperty); }
        }

        public UserCreateCriteria(UserType type)
        {
            LoadProperty(TypeProperty, type);
        }
    }
}
