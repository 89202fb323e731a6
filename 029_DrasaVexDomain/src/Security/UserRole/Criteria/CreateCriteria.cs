/*
 * Pairs a user id with a role id for creating a user-role link. It is a plain serializable class,
 * not a CSLA criteria type, and has public setters.
 */
using System;
namespace DrasaVex.Domain.Security.UserRole.Criteria
{
    #region Using
    #endregion

    //Criteria для фабрики создания 

    [Serializable]
    public class CreateCriteria
    {
        public Guid UserId
        {
            get;
            set;
        }

        public Guid RoleId
        {
            get;
            set;
        }

        #region Main

        public CreateCriteria(Guid userId, Guid roleId)
        {
            UserId = userId;
            RoleId = roleId;
        }
        #endregion
    }
}
