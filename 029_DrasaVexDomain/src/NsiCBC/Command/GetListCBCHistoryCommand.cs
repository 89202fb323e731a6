/*
 * Runs a server-side command that returns a table with the change history of КБК codes. The
 * constructor is private, so Execute is the only way in: it checks access, sends a new command
 * through the data portal, where the factory named in the ObjectFactory attribute fills Rez, and
 * returns Rez from the instance the portal gives back.
 */
using System;
using System.Security;
using Csla;
using Csla.Server;
using DrasaVex.CoreLib.Data;

namespace DrasaVex.Domain.NsiCBC.Command
{
    /// <summary>
    /// Данные по истории изменений КБК
    /// </summary>
    [Serializable]
    [ObjectFactory(
        "DrasaVex.Server.Factory.Main.SqlServer.NsiCBC.Command.GetListCBCHistoryCommandFactory, DrasaVex.Server.Factory.Main.SqlServer")
    ]
    public class GetListCBCHistoryCommand : CommandBase<GetListCBCHistoryCommand>
    {
        #region Объявления
        public static readonly PropertyInfo<OiDataTable> RezProperty = RegisterProperty<OiDataTable>(c => c.Rez);
        public OiDataTable Rez
        {
            get => ReadProperty(RezProperty);
            set => LoadProperty(RezProperty, value);
        }

        #endregion

        #region Методы

        /// <summary>
        /// Проверка доступа к Методу
        /// </summary>
        /// <returns>Есть ли доступ к методу</returns>
        public static bool CanExecuteCommand()
        {
            // Access is always granted, so Execute never throws the SecurityException.
            return true;
        }

        /// <summary>
        /// Метод выполнения
        /// </summary>
        public static OiDataTable Execute()
        {
            if (!CanExecuteCommand())
                throw new SecurityException("Недостаточно прав для выполнения команды");

            var command = new GetListCBCHistoryCommand();
            command.BeforeServer();
            // Rez is read from the instance the portal returns, so this reassignment cannot be
            // dropped.
            command = DataPortal.Execute(command);
            command.AfterServer();
            return command.Rez;
        }

        private GetListCBCHistoryCommand()
        { /* require use of factory method */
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
