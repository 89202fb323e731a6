/*
 * Parameterless server command. Execute builds an empty instance through the private constructor
 * and runs it on the server-side factory named in the attribute. The instance carries no
 * properties, so its whole effect lies in that factory. CanExecuteCommand always returns true, so
 * the SecurityException branch is never taken.
 */
using Csla;
using Csla.Server;
using System;
using System.Security;

namespace DrasaVex.Domain.Security.Command
{
    [Serializable]
    [ObjectFactory("DrasaVex.Server.Factory.Main.SqlServer.Security.Command.CreateBasePermissionsCommandFactory, DrasaVex.Server.Factory.Main.SqlServer")]
    public class CreateBasePermissionsCommand : CommandBase<CreateBasePermissionsCommand>
    {
        #region Методы

        /// <summary>
        /// Определяет, что команду CreateBasePermissionsCommand может выполнить любой лицо.
        /// </summary>
        public static bool CanExecuteCommand()
        {
            return true;
        }

        public static void Execute()
        {
            if (!CanExecuteCommand())
                throw new SecurityException("Недостаточно прав для выполнения команды CreateBasePermissionsCommand");

            var cmd = new CreateBasePermissionsCommand();

            cmd = DataPortal.Execute(cmd);
        }

        private CreateBasePermissionsCommand()
        { }
        #endregion Методы
    }
}
