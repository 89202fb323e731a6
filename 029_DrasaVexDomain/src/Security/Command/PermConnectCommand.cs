/*
 * Asks the server whether network connections are refused for a given domain and user name. Both
 * values go through the data portal; the server factory sets ConnectDenide on the returned
 * instance, and Execute hands that flag back. The constructor is public, so the command can also
 * be built and run directly instead of through Execute.
 */
using System;
using System.Security;
using Csla;
using Csla.Server;
using DrasaVex.Core;

namespace DrasaVex.Domain.Security.Command
{
    [Serializable]
    [ObjectFactory("DrasaVex.Server.Factory.Main.SqlServer.Security.Command.PermConnectCommandFactory, DrasaVex.Server.Factory.Main.SqlServer")]
    public class PermConnectCommand : CommandBase<PermConnectCommand>
    {
        #region Свойства

        public static readonly PropertyInfo<string> DomainNameProperty =
            RegisterProperty(c => c.DomainName);
        public string DomainName
        {
            get { return ReadProperty(DomainNameProperty); }
            set { LoadProperty(DomainNameProperty, value); }
        }

        public static readonly PropertyInfo<string> UserNameProperty =
            RegisterProperty(c => c.UserName);
        public string UserName
        {
            get { return ReadProperty(UserNameProperty); }
            set { LoadProperty(UserNameProperty, value); }
        }

        /// <summary>
        /// Запретить соединения по локальной сети
        /// </summary>
        public static readonly PropertyInfo<bool> ConnectDenideProperty =
            RegisterProperty(c => c.ConnectDenide);
        /// <summary>
        /// Like the other setters, this one uses LoadProperty, which in CSLA bypasses authorization
        /// and business rule checks.
        /// </summary>
        public bool ConnectDenide
        {
            get { return ReadProperty(ConnectDenideProperty); }
            set { LoadProperty(ConnectDenideProperty, value); }
        }

        #endregion Свойства

        #region Конструкторы

        public PermConnectCommand(string domain, string user)
        {
            DomainName = domain;
            UserName = user;
            // Starts as false, so if the server leaves the flag untouched, Execute returns false.
            ConnectDenide = false;
        }

        #endregion Конструкторы

        #region Методы

        public static bool CanExecuteCommand()
        {
            // Always true, so the SecurityException in Execute is never thrown.
            return true;
        }

        public static bool Execute(string domain, string user)
        {
            if (!CanExecuteCommand())
                throw new SecurityException("Команда не может быть выполнена.");

            var cmd = new PermConnectCommand(domain, user);

            cmd = DataPortal.Execute(cmd);

            return cmd.ConnectDenide;
        }

        #endregion Методы
    }
}
