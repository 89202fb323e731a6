/*
 * Fetches the current BigDataDbType from the server through the CSLA data portal and the factory
 * named in the ObjectFactory attribute. The command carries no inputs, only the Result it brings
 * back.
 */
using System;
using System.Security;
using Csla;
using Csla.Server;
using DrasaVex.Domain.Enums;
using DrasaVex.Domain.Security;

namespace DrasaVex.Domain.BigData.Command
{
	[Serializable]
    [ObjectFactory("DrasaVex.Server.Factory.Main.SqlServer.BigData.Command.RefreshWorkModeCommandFactory, DrasaVex.Server.Factory.Main.SqlServer")]
	public class RefreshWorkModeCommand : CommandBase<RefreshWorkModeCommand>
	{
        #region Свойства

        /// <summary>
        /// Holds the mode the server reports; if nothing sets it, the caller gets the enum's zero
        /// value.
        /// </summary>
        public static readonly PropertyInfo<BigDataDbType> ResultProperty = RegisterProperty<BigDataDbType>(p => p.Result);

        public BigDataDbType Result
        {
            get { return ReadProperty(ResultProperty); }
            set { LoadProperty(ResultProperty, value); }
        }

        #endregion

        #region Методы

        public static bool CanExecuteCommand()
        {
            return true;
        }

        /// <summary>Выполнить команду</summary>
        public static BigDataDbType  Execute()
        {
            if (!CanExecuteCommand())
                throw new SecurityException("Недостаточно прав для выполнения команды");
            var cmd = new RefreshWorkModeCommand();
            cmd.BeforeServer();
            // Result is read from the command the portal returns, so this reassignment is what
            // delivers the server's value.
            cmd = DataPortal.Execute(cmd);
            cmd.AfterServer();
            return cmd.Result;
        }

        private RefreshWorkModeCommand()
        {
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
