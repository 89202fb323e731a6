/*
 * Deletes a PFR person by id by sending a command object through the CSLA data portal to the
 * server-side factory named in its attribute. Execute checks permission first, builds the command,
 * and then calls the client-side hooks before and after the server round trip.
 */
using System;
using Csla;
using Csla.Data;
using System.Security;

namespace DrasaVex.Domain.PfrPerson.Command {
    /// <summary>
    /// Удаление персоны Пфр
    /// </summary>
    [Serializable]
    [Csla.Server.ObjectFactory("DrasaVex.Server.Factory.Main.SqlServer.PfrPerson.Command.DeletePfrPersonCommandFactory, DrasaVex.Server.Factory.Main.SqlServer")]
    public class DeletePfrPersonCommand : CommandBase<DeletePfrPersonCommand> {
        public static readonly PropertyInfo<Guid> IdProperty = RegisterProperty<Guid>(c => c.Id);

        /// <summary>
        /// Returns true unconditionally, so the SecurityException in Execute cannot be reached as
        /// written.
        /// </summary>
        public static bool CanExecuteCommand() {
            return true;
        }

        public static void Execute(Guid aId) {
            if(!CanExecuteCommand()) {
                throw new SecurityException("Недостаточно прав для выполнения команды");
            }

            var aCmd = new DeletePfrPersonCommand(aId);
            aCmd.BeforeServer();
            // DataPortal.Execute returns the command as it came back from the server, so the
            // result is reassigned and AfterServer runs on that returned instance.
            aCmd = DataPortal.Execute(aCmd);
            aCmd.AfterServer();
        }

        private DeletePfrPersonCommand(Guid aId) {
            LoadProperty(IdProperty, aId);
        }

        #region Properties

        /// <summary>
        /// Id
        /// </summary>
        public Guid Id {
            get {
                return ReadProperty(IdProperty);
            }
            set {
                LoadProperty(IdProperty, value);
            }
        }

        #endregion

        #region Pre & Post DataPortal Methods

        private void BeforeServer() {
        }

        private void AfterServer() {
        }

        #endregion
    }
}
