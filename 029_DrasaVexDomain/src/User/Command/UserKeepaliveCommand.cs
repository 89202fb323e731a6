/*
 * Collects the calling machine's Windows user name, machine name, domain, local IP address and
 * current UTC time into a serializable CSLA command, then sends it through the data portal.
 * Execute checks CanExecuteCommand and builds the command with the private constructor, which
 * captures all five values on the client. It then calls DataPortal.Execute, which routes the
 * command to the factory type named in the ObjectFactory attribute.
 */
using Csla;
using Csla.Server;
using DrasaVex.Core;
using System;

namespace DrasaVex.Domain.User.Command
{
    [Serializable]
    [ObjectFactory("DrasaVex.Server.Factory.Main.SqlServer.User.Command.UserKeepaliveCommandFactory, DrasaVex.Server.Factory.Main.SqlServer")]
    public class UserKeepaliveCommand : CommandBase<UserKeepaliveCommand>
    {
        #region Фабричные методы

        public static void Execute()
        {
            // CanExecuteCommand returns true as written, so this exception is reached only if that
            // method changes.
            if (!CanExecuteCommand())
                throw new System.Security.SecurityException("Недостаточно полномочий для выполнения команды");

            var cmd = new UserKeepaliveCommand();

            // Execute returns void, so the caller never sees any values the portal writes into the
            // returned command.
            cmd = DataPortal.Execute(cmd);
        }

        #endregion Фабричные методы

        #region Методы

        public static bool CanExecuteCommand()
        {
            return true;
        }

        #endregion Методы

        #region Свойства

        /// <summary>
        /// The constructor fills every property with LoadProperty, which stores a value without
        /// running business rules. The getters use ReadProperty, which skips read authorization.
        /// </summary>
        public static readonly PropertyInfo<string> ComputerUserNameProperty = RegisterProperty<string>(c => c.ComputerUserName);
        public string ComputerUserName
        {
            get { return ReadProperty(ComputerUserNameProperty); }
            private set { LoadProperty(ComputerUserNameProperty, value); }
        }

        public static readonly PropertyInfo<string> DomainProperty = RegisterProperty<string>(c => c.Domain);
        public string Domain
        {
            get { return ReadProperty(DomainProperty); }
            private set { LoadProperty(DomainProperty, value); }
        }

        public static readonly PropertyInfo<string> IpAddressProperty = RegisterProperty<string>(c => c.IpAddress);
        public string IpAddress
        {
            get { return ReadProperty(IpAddressProperty); }
            private set { LoadProperty(IpAddressProperty, value); }
        }

        public static readonly PropertyInfo<string> ComputerNameProperty = RegisterProperty<string>(c => c.ComputerName);
        public string ComputerName
        {
            get { return ReadProperty(ComputerNameProperty); }
            private set { LoadProperty(ComputerNameProperty, value); }
        }

        public static readonly PropertyInfo<DateTime> LastActiveTimeProperty = RegisterProperty<DateTime>(c => c.LastActiveTime);
        public DateTime LastActiveTime
        {
            get { return ReadProperty(LastActiveTimeProperty); }
            private set { LoadProperty(LastActiveTimeProperty, value); }
        }

        #endregion Свойства

        #region Конструкторы

        /// <summary>
        /// Запрет публичного создания экземпляра
        /// </summary>
        private UserKeepaliveCommand()
        {
            LoadProperty(ComputerUserNameProperty, System.Environment.UserName);
            LoadProperty(ComputerNameProperty, System.Environment.MachineName);
            LoadProperty(DomainProperty, System.Environment.UserDomainName);
            LoadProperty(IpAddressProperty, NetworkHelper.GetLocalIpAddress());
            // UtcNow gives DateTimeKind.Utc, so the timestamp does not depend on the client's time
            // zone. ActiveUserInfo converts its own LastActiveTime back with ToLocalTime.
            LoadProperty(LastActiveTimeProperty, DateTime.UtcNow);
        }

        #endregion Конструкторы
    }
}
