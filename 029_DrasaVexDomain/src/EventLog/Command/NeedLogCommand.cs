/*
 * Runs a synchronous round trip through the CSLA data portal to the factory named in the
 * ObjectFactory attribute. It sends no input and returns the single boolean that the server side
 * sets on Result.
 */
using System;
using System.Security;
using Csla;

namespace DrasaVex.Domain.EventLog.Command
{
    [Serializable()]
    [Csla.Server.ObjectFactory("DrasaVex.Server.Factory.Main.SqlServer.EventLog.Command.NeedLogCommandFactory, DrasaVex.Server.Factory.Main.SqlServer")]
    public class NeedLogCommand : CommandBase<NeedLogCommand>
    {

        /// <summary>
        /// Starts as false, the bool default, and keeps that value if the server side never sets
        /// it.
        /// </summary>
        public static readonly PropertyInfo<bool> ResultProperty = RegisterProperty(c => c.Result);
        public bool Result
        {
            get { return ReadProperty(ResultProperty); }
            set { LoadProperty(ResultProperty, value); }
        }
        #region Authorization Rules
        public static bool CanExecuteCommand()
        {
            return true;
        }

        #endregion

        #region Execute methods

        public static bool Execute()
        {
            //Проверка безопаованости и корректности
            if (!CanExecuteCommand()) throw new SecurityException("Недостаточно полномочий для выполнения команды");
            var cmd = new NeedLogCommand();
            cmd.BeforeServer();

            // Result is read from the command the portal returns, so cmd is reassigned rather than
            // kept.
            cmd = DataPortal.Execute(cmd);

            cmd.AfterServer();
            return cmd.Result;
        }

        #endregion

        #region DataAccess

        private NeedLogCommand()
        { /* require use of factory method*/ }


        #endregion

        #region Events
        private void BeforeServer() { }

        private void AfterServer() { }

        #endregion
    }
}
