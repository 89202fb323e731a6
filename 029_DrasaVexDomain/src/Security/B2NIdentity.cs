/*
 * An identity that carries the user id, user type and a list of role ids next to the standard CSLA
 * IsAuthenticated and Name. Everything is set once in the constructor through LoadProperty, and
 * the properties only expose getters. LoginCommand and GetB2NIdentityCommand create it as
 * authenticated; B2NPrincipal.CreateEmpty creates it as unauthenticated.
 */
using System;
using Csla;
using Csla.Security;
using DrasaVex.Domain.Security.Enum;

namespace DrasaVex.Domain.Security
{
    [Serializable]
    public class B2NIdentity : CslaIdentityBase<B2NIdentity>
    {
        #region Поля

        public static readonly PropertyInfo<Guid> UserIdProperty = RegisterProperty(c => c.UserId);
        public Guid UserId
        {
            get { return GetProperty(UserIdProperty); }
        }

        public static readonly PropertyInfo<UserType> UserTypeProperty = RegisterProperty(c => c.UserType);
        public UserType UserType
        {
            // ReadProperty skips the CSLA authorization check that GetProperty applies to UserId
            // and UserRoles.
            get { return ReadProperty(UserTypeProperty); }
        }

        public static readonly PropertyInfo<System.Collections.Generic.List<Guid>> UserRolesProperty = RegisterProperty(c => c.UserRoles);
        public System.Collections.Generic.List<Guid> UserRoles
        {
            get { return GetProperty(UserRolesProperty); }
        }

        #endregion Поля

        #region Конструкторы

        public B2NIdentity(bool isAuth, Guid userId, string userName, UserType userType, System.Collections.Generic.List<Guid> roles)
        {
            IsAuthenticated = isAuth;
            LoadProperty(UserIdProperty, userId);
            LoadProperty(UserTypeProperty, userType);
            LoadProperty(UserRolesProperty, roles);
            Name = userName;
        }

        #endregion Конструкторы
    }
}
