/*
 * Wraps a single user type as criteria. The value is set once in the constructor and has a private
 * setter.
 */
using System;
using Csla;
using DrasaVex.Domain.Security.Enum;

namespace DrasaVex.Domain.Security.User.Criteria
{
    [Serializable]
    public class UserTypeCriteria : CriteriaBase<UserTypeCriteria>
    {
        public UserType TypeOfUser { get; private set; }

        public UserTypeCriteria(UserType type)
        {
            TypeOfUser = type;
        }
    }
}
