/*
 * Sends a document id and a sheet list to the server-side factory named in the ObjectFactory
 * attribute, through the CSLA data portal. Execute checks CanExecuteCommand, builds the command
 * through the private constructor, wraps the call in the empty BeforeServer and AfterServer hooks,
 * and returns nothing.
 */
using System;
using System.Security;
using Csla;
using Csla.Server;
using DrasaVex.Domain.CrsDocument.List;
using DrasaVex.Domain.CrsDocument.Massive;

namespace DrasaVex.Domain.CrsDocument.Command
{
    /// <summary>
    /// Команда загрузки листов документа
    /// </summary>
    [Serializable]
    [ObjectFactory("DrasaVex.Server.Factory.Main.SqlServer.CrsDocument.Command.LoadCrsDocCommandFactory, DrasaVex.Server.Factory.Main.SqlServer")]
    public class LoadCrsDocCommand : CommandBase<LoadCrsDocCommand>
    {
        #region Свойства

        public static readonly PropertyInfo<Guid> DocumentIdProperty = RegisterProperty<Guid>(c => c.DocumentId);

        public static readonly PropertyInfo<CrsSheetList> ListSheetProperty =
            RegisterProperty<CrsSheetList>(c => c.ListSheet);
        

        #endregion

        #region Методы

        /// <summary>
        /// Проверка прав выполнения команды
        /// </summary>
        /// <returns></returns>
        public static bool CanExecuteCommand()
        {
            // Returns true for every caller. Execute throws SecurityException only when it returns
            // false.
            return true;
        }

        /// <summary>
        /// Выполнить команду
        /// </summary>
        public static void Execute(Guid documentId, CrsSheetList list)
        {
            if (!CanExecuteCommand())
                throw new SecurityException("Недостаточно прав для выполнения команды");

            // The list is stored in ListSheet as passed, null included, with no check here.
            var cmd = new LoadCrsDocCommand(documentId, list);

            cmd.BeforeServer();
            // The returned instance is assigned to cmd, but none of its properties are read
            // afterwards, so Execute hands no result back to its caller.
            cmd = DataPortal.Execute(cmd);
            cmd.AfterServer();
        }

        #region Конструкторы

        /// <summary>
        /// Private, so Execute is the only way to create and run this command.
        /// </summary>
        private LoadCrsDocCommand(Guid documentId, CrsSheetList list)
        {
            LoadProperty(DocumentIdProperty, documentId);
            LoadProperty(ListSheetProperty, list);
        }

        #endregion

        #region Поля

        public Guid DocumentId
        {
            get { return ReadProperty(DocumentIdProperty); }
            private set { LoadProperty(DocumentIdProperty, value); }
        }

        public CrsSheetList ListSheet
        {
            get { return ReadProperty(ListSheetProperty); }
            private set { LoadProperty(ListSheetProperty, value); }
        }

        #endregion

        #region События

        private void BeforeServer() { }
        private void AfterServer() { }

        #endregion

        #endregion
    }
}
