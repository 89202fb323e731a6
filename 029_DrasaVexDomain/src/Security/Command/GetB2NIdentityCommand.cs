/*
 * Looks up a user by name on the server and turns the result into a B2NIdentity on the client.
 * Only UserName is sent; the server fills UserId, Disabled, UserType and Roles, and AfterServer
 * combines them into Identity. Unlike LoginCommand, no password is checked and
 * ApplicationContext.User is left alone, so the caller decides what to do with the identity.
 */
using System;
using System.Collections.Generic;
using Csla;
using Csla.Server;
using DrasaVex.Domain.Security.Enum;

namespace DrasaVex.Domain.Security.Command
{
    [Serializable]
    [ObjectFactory("DrasaVex.Server.Factory.Main.SqlServer.Security.Command.GetB2NIdentityCommandFactory, DrasaVex.Server.Factory.Main.SqlServer")]
    public class GetB2NIdentityCommand : CommandBase<GetB2NIdentityCommand>
    {
        #region Свойства

        public static readonly PropertyInfo<string> UserNameProperty =
            RegisterProperty(c => c.UserName, "Имя пользователя", null);
        public string UserName
        {
            get { return ReadProperty(UserNameProperty); }
        }

        public static readonly PropertyInfo<Guid> UserIdProperty = RegisterProperty(c => c.UserId);
        public Guid UserId
        {
            get { return ReadProperty(UserIdProperty); }
        }

        public static readonly PropertyInfo<bool> DisabledProperty =
            RegisterProperty(c => c.Disabled);
        public bool Disabled
        {
            get { return ReadProperty(DisabledProperty); }
        }

        public static readonly PropertyInfo<UserType> UserTypeProperty = RegisterProperty(c => c.UserType);
        public UserType UserType
        {
            get { return ReadProperty(UserTypeProperty); }
        }

        public static readonly PropertyInfo<List<Guid>> RolesProperty = RegisterProperty(c => c.Roles);
        public System.Collections.Generic.List<Guid> Roles
        {
            get { return ReadProperty(RolesProperty); }
        }

        public static readonly PropertyInfo<B2NIdentity> IdentityProperty =
            RegisterProperty(c => c.Identity);
        public B2NIdentity Identity
        {
            get { return ReadProperty(IdentityProperty); }
        }

        #endregion Свойства

        #region Конструкторы

        private GetB2NIdentityCommand(string userName)
        {
            LoadProperty(UserNameProperty, userName);
        }

        #endregion Конструкторы

        #region Методы

        /// <summary>
        /// Returns the whole command rather than only the identity, so callers can also read
        /// Disabled and the other server values.
        /// </summary>
        public static GetB2NIdentityCommand Execute(string userName)
        {
            GetB2NIdentityCommand cmd = new GetB2NIdentityCommand(userName);
            cmd.BeforeServer();

            // The data portal may return a different instance from the one it was given. The
            // result is reassigned so that AfterServer runs on the object that holds the server
            // values.
            cmd = DataPortal.Execute(cmd);

            cmd.AfterServer();

            return cmd;
        }

        private void BeforeServer()
        { }

        private void AfterServer()
        {
            // Guid.Empty means no user was found. Identity then keeps its default value, so
            // callers must check it before use.
            if (UserId == Guid.Empty)
                return;

            LoadProperty(IdentityProperty, new B2NIdentity(true, UserId, UserName, UserType, Roles));
        }

        #endregion Методы
    }
}
