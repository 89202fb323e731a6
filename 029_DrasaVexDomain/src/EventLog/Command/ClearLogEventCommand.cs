/*
 * Asks the server side to clear the event log through the CSLA data portal. The command carries no
 * data and returns none, and the factory type named in the ObjectFactory attribute does the work.
 */
using System;
using System.Security;
using Csla;

namespace DrasaVex.Domain.EventLog.Command
{
    [Serializable()]
    [Csla.Server.ObjectFactory("DrasaVex.Server.Factory.Main.SqlServer.EventLog.Command.ClearLogEventCommandFactory, DrasaVex.Server.Factory.Main.SqlServer")]
    public class ClearLogEventCommand : CommandBase<ClearLogEventCommand>
    {

        #region Authorization Rules
        public static bool CanExecuteCommand()
        {
            return true;
        }

        #endregion

        #region Execute methods

        /// <summary>
        /// CanExecuteCommand returns true, so the SecurityException branch is not reached. The
        /// method returns as soon as the asynchronous portal call has started.
        /// </summary>
        public static void ExecuteAsynch()
        {
            //Проверка безопаованости и корректности
            if (!CanExecuteCommand()) throw new SecurityException("Недостаточно полномочий для выполнения команды");
            var cmd = new ClearLogEventCommand();
            cmd.BeforeServer();

            DataPortal.ExecuteAsync(cmd);

            cmd.AfterServer();
        }

        #endregion

        #region DataAccess

        private ClearLogEventCommand()
        { /* require use of factory method*/ }


        #endregion

        #region Events
        private void BeforeServer() { }

        private void AfterServer() { }

        #endregion
    }


}
