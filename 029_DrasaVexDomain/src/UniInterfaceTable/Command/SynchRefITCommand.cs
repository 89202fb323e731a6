/*
 * Carries no data: it only makes the data portal invoke the SQL Server command factory named in
 * the ObjectFactory attribute. A CanExecuteCommand check that returns true comes first, and empty
 * BeforeServer and AfterServer hooks surround the call.
 */
using System;

using Csla;
using Csla.Serialization;
using Csla.Server;

namespace DrasaVex.Domain.UniInterfaceTable.Command
{
    /// <summary>
    /// Синхронизация ссылочных таблиц между источником и таблицей импорта.
    /// </summary>
    [Serializable]
    [ObjectFactory("DrasaVex.Server.Factory.Main.SqlServer.UniInterfaceTable.Command.SynchRefITCommandFactory, DrasaVex.Server.Factory.Main.SqlServer")]
    public class SynchRefITCommand : CommandBase<SynchRefITCommand>
    {
        public static bool CanExecuteCommand()
        {
            return true;
        }

        public static void Execute()
        {
            if (!CanExecuteCommand())
                throw new System.Security.SecurityException("Not authorized to execute command");

            // The class declares no constructor, so the implicit public parameterless one is used
            // both here and by CSLA.
            var cmd = new SynchRefITCommand();
            cmd.BeforeServer();
            cmd = DataPortal.Execute(cmd);
            cmd.AfterServer();
        }

        #region Отложенный вызов методов сервера во входном пуле

        private void BeforeServer() { }

        private void AfterServer() { }

        #endregion
    }
}
