/*
 * Signs a user in, in two stages around one data portal call. Only the user name and login mode go
 * to the server; the factory fills UserId, Password, Disabled, UserType and Roles. Back on the
 * client, AfterServer checks the password for native logins. On success it installs a B2NPrincipal
 * as ApplicationContext.User and stores the login mode and user id in the CSLA contexts. Execute
 * then reports the outcome as 0, 1 or 2.
 */
using System;
using Csla;
using Csla.Server;
using DrasaVex.Core;
using Csla.Security;
using DrasaVex.Domain.Security.Enum;
using System.Security;

namespace DrasaVex.Domain.Security.Command
{
    [Serializable]
    [ObjectFactory("DrasaVex.Server.Factory.Main.SqlServer.Security.Command.LoginCommandFactory, DrasaVex.Server.Factory.Main.SqlServer")]
    public class LoginCommand : CommandBase<LoginCommand>
    {
        #region Свойства

        public static readonly PropertyInfo<string> UserNameProperty =
           RegisterProperty(c => c.UserName, "Имя пользователя", null);
        public string UserName
        {
            get { return ReadProperty(UserNameProperty); }
        }

        /// <summary>
        /// Свойство пароля
        /// </summary>
        public static readonly PropertyInfo<string> PasswordProperty =
            RegisterProperty(c => c.Password, "Пароль пользователя", null);
        public string Password
        {
            get { return ReadProperty(PasswordProperty); }
        }

        public static readonly PropertyInfo<Guid> UserIdProperty = RegisterProperty(c => c.UserId);
        public Guid UserId
        {
            get { return ReadProperty(UserIdProperty); }
        }

        /// <summary>
        /// заблокирован?
        /// </summary>
        public static readonly PropertyInfo<bool> DisabledProperty =
            RegisterProperty(c => c.Disabled);

        public bool Disabled
        {
            get { return ReadProperty(DisabledProperty); }
        }

        /// <summary>
        /// тип пользователя
        /// </summary>
        public static readonly PropertyInfo<Enum.UserType> UserTypeProperty = RegisterProperty(c => c.UserType);
        public UserType UserType
        {
            get { return ReadProperty(UserTypeProperty); }
        }

        /// <summary>
        /// Режим входа пользователя. Доменный или с помощью логина/пароля
        /// </summary>
        public static readonly PropertyInfo<Enum.LoginMode> LoginModeValueProperty = RegisterProperty(c => c.LoginModeValue);
        public LoginMode LoginModeValue
        {
            get { return ReadProperty(LoginModeValueProperty); }
        }

        /// <summary>
        /// идентификаторы всех ролей, входящих в роли пользователей
        /// </summary>
        public static readonly PropertyInfo<System.Collections.Generic.List<Guid>> RolesProperty = RegisterProperty(c => c.Roles);
        public System.Collections.Generic.List<Guid> Roles
        {
            get { return ReadProperty(RolesProperty); }
        }

        #endregion Свойства

        #region Конструкторы

        private LoginCommand(string userName, LoginMode loginMode)
        {
            LoadProperty(UserNameProperty, userName);
            LoadProperty(LoginModeValueProperty, loginMode);
        }

        #endregion Конструкторы

        #region Методы

        /// <summary>
        /// A login is allowed only while the current identity is unauthenticated, such as the
        /// principal from B2NPrincipal.CreateEmpty. A second login without signing out first throws
        /// in Execute.
        /// </summary>
        public static bool CanExecuteCommand()
        {
            return !ApplicationContext.User.Identity.IsAuthenticated;
        }

        /// <summary>
        /// Метод запускает команду на входа в ПЗ.
        /// </summary>
        /// <param name="userName">Имя пользователя</param>
        /// <param name="password">Пароль</param>
        /// <param name="loginMode">Режим входа</param>
        /// <returns>Результат входа: 0 - вход выполнен, 1 - пользователь заблокирован, 2 - вход не выполнен</returns>
        public static int Execute(string userName, string password, LoginMode loginMode)
        {
            if (!CanExecuteCommand())
                throw new SecurityException("Пользователь уже выполнил вход.");

            // The password parameter is never put into the command, so it does not cross the data
            // portal; it is used only in AfterServer on the client.
            var cmd = new LoginCommand(userName, loginMode);
            cmd.BeforeServer();

            // The server values exist only on the instance the data portal returns, hence the
            // reassignment before AfterServer.
            cmd = DataPortal.Execute(cmd);

            cmd.AfterServer(password);

            // Success is judged by whether AfterServer installed an authenticated principal. For
            // example, an unknown user gives an empty UserId, no principal and Disabled false, so
            // the result is 2. A user the server marks Disabled, with no principal set, gives 1.
            if (ApplicationContext.User.Identity.IsAuthenticated)
                return 0;
            return (cmd.Disabled == true) ? 1 : 2;
        }

        private void BeforeServer()
        { }

        /// <summary>
        /// Метод реализует хранение идентификатора пользователя в статическом классе
        /// </summary>
        private void AfterServer(string password)
        {
            if (UserId == Guid.Empty)
                return;

            string passwordHash;

            // In Native mode, the hash of the user id string and the entered password must equal
            // the Password value returned by the server. A mismatch returns before any principal
            // is set. Other modes rely only on the server having returned a user id.
            if (LoginModeValue == LoginMode.Native)
            {
                passwordHash = B2NSecurity.GetPasswordHash(UserId.ToString(), password);

                if (passwordHash != Password) return;
            }

            var identity = new B2NIdentity(true, UserId, UserName, UserType, Roles);
            var principal = new B2NPrincipal(identity);
            // From here the user counts as signed in, which is what Execute checks next. CSLA
            // sends ClientContext with every later data portal call, so the user id reaches server
            // code from then on; LocalContext stays on the client.
            ApplicationContext.User = principal;
            ApplicationContext.LocalContext.SetLoginMode(LoginModeValue);
            ApplicationContext.ClientContext.SetUserKey(UserId);
            Context.User.SC.InitClientSc(identity);
        }
        #endregion Методы
    }
}
