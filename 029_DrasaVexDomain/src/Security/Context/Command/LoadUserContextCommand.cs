/*
 * Sends a user identity to the server and returns a command that carries the user's security
 * context. Execute checks CanExecuteCommand, builds the command with the user, and runs the client
 * hooks BeforeServer and AfterServer around DataPortal.Execute. It returns the instance the portal
 * hands back. UserSc is never set on the client side here, so it holds whatever the server run
 * loaded.
 */
using System;
using System.Security;
using Csla;
using Csla.Server;
using DrasaVex.Domain.Security.Context.User;

namespace DrasaVex.Domain.Security.Context.Command
{
    /// <summary>
    /// Загрузка контекста пользователя.
    /// </summary>
    [Serializable]
    [ObjectFactory("DrasaVex.Server.Factory.Main.SqlServer.Security.Context.Command.LoadUserContextCommandFactory, DrasaVex.Server.Factory.Main.SqlServer")]
    public class LoadUserContextCommand : CommandBase<LoadUserContextCommand>
    {
        #region Свойства
        public static readonly PropertyInfo<B2NIdentity> UserProperty =
            RegisterProperty<B2NIdentity>(c => c.User);
        /// <summary> Пользователь с профилем. </summary>
        public B2NIdentity User
        {
            // ReadProperty and LoadProperty bypass CSLA authorization and business rules, so both
            // accessors read and store values directly.
            get { return ReadProperty(UserProperty); }
            set { LoadProperty(UserProperty, value); }
        }

        public static readonly PropertyInfo<SC> UserScProperty =
            RegisterProperty<SC>(c => c.UserSc);
        /// <summary> Контекст безопасности пользователя. </summary>
        public SC UserSc
        {
            get { return ReadProperty(UserScProperty); }
            set { LoadProperty(UserScProperty, value); }
        }
        #endregion

        #region Методы

        public static bool CanExecuteCommand()
        {
            // Returns true unconditionally, so Execute never reaches its SecurityException branch.
            return true;
        }

        /// <summary> Выполнить команду загрузки 
        /// контекста. </summary>
        /// <param name="user"> Пользователь с профилем. </param>
        public static LoadUserContextCommand Execute(B2NIdentity user)
        {
            if (!CanExecuteCommand())
                throw new SecurityException("Недостаточно прав для выполнения команды.");
            LoadUserContextCommand cmd = new LoadUserContextCommand(user);
            cmd.BeforeServer();
            // The portal may return a different instance after the server run. Reassigning cmd is
            // what makes server-set values such as UserSc visible to AfterServer and to the
            // caller.
            cmd = DataPortal.Execute<LoadUserContextCommand>(cmd);
            cmd.AfterServer();
            return cmd;
        }
        #endregion

        #region Конструктор и методы client side

        /// <summary>
        /// Private, so Execute is the only way to build and run the command.
        /// </summary>
        private LoadUserContextCommand(B2NIdentity user)
        {
            User = user;
        }

        private void BeforeServer()
        {

        }

        private void AfterServer()
        {

        }
        #endregion
    }
}
