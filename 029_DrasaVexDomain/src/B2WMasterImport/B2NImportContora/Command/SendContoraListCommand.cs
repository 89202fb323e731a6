/*
 * Wraps a list of ImportB2WContora items in a command and sends it through the data portal to the
 * factory named by the ObjectFactory attribute. No result is read back. Execute checks permission,
 * builds the command and runs it, and the private constructor stores the list.
 */
namespace DrasaVex.Domain.B2WMasterImport.B2NImportContora.Command
{
    using System;
    using System.Collections.Generic;
    using System.Security;
    using Csla;
    using Csla.Server;
    using Security;
    using B2WContoraSearch;

    [Serializable]
    [ObjectFactory("DrasaVex.Server.Factory.Main.SqlServer.B2WMasterImport.B2NImportContora.Command.SendContoraListCommandFactory, DrasaVex.Server.Factory.Main.SqlServer")]
    public class SendContoraListCommand : CommandBase<SendContoraListCommand>
    {
        #region Свойства и поля

        public static readonly PropertyInfo<List<ImportB2WContora>> ListProperty =
            RegisterProperty<List<ImportB2WContora>>(c => c.List);

        /// <summary>
        /// The command holds the caller's list reference, so items added or removed before
        /// execution are part of what gets sent.
        /// </summary>
        public List<ImportB2WContora> List
        {
            get { return ReadProperty(ListProperty); }
            private set { LoadProperty(ListProperty, value); }
        }

        #endregion

        #region Методы

        #region Execute

        public static bool CanExecuteCommand()
        {
            return true;
        }

        public static void Execute(List<ImportB2WContora> list)
        {
            if (!CanExecuteCommand())
                throw new SecurityException("Недостаточно полномочий для выполнения команды");

            var cmd = new SendContoraListCommand(list);
            // The object the portal returns is discarded, because this command returns nothing to
            // the caller.
            DataPortal.Execute(cmd);
        }

        #endregion

        #endregion

        #region Конструкторы и деструкторы

        /// <summary>
        /// A null list is stored as it is; nothing here rejects it.
        /// </summary>
        private SendContoraListCommand(List<ImportB2WContora> list)
        {
            LoadProperty(ListProperty, list);
        }

        #endregion
    }
}
