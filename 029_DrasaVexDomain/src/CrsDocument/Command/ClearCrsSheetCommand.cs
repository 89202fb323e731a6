/*
 * A CSLA command that carries a document id and a sheet id to the server factory named in its
 * ObjectFactory attribute. Execute is the only way to create it, because the constructor is
 * private. Execute checks CanExecuteCommand, fills both properties, runs the empty client hook
 * BeforeServer, passes the command through DataPortal.Execute and runs AfterServer on the instance
 * that comes back.
 */
using System;
using Csla;
using Csla.Server;

namespace DrasaVex.Domain.CrsDocument.Command
{
    [Serializable]
    [ObjectFactory("DrasaVex.Server.Factory.Main.SqlServer.CrsDocument.Command.ClearCrsSheetCommandFactory, DrasaVex.Server.Factory.Main.SqlServer")]
    public class ClearCrsSheetCommand : CommandBase<ClearCrsSheetCommand>
    {
        #region Выполнение команды

        /// <summary>
        /// Returns true unconditionally, so the security exception below is never thrown as
        /// written.
        /// </summary>
        public static bool CanExecuteCommand()
        {
            return true;
        }

        public static void Execute(Guid documentId, int sheetId)
        {
            if (!CanExecuteCommand())
            {
                throw new System.Security.SecurityException("Недостаточно прав для выполнения команды");
            }
            var cmd = new ClearCrsSheetCommand(documentId, sheetId);
            cmd.BeforeServer();
            // AfterServer is called on the returned instance, not on the one that was sent.
            cmd = DataPortal.Execute(cmd);
            cmd.AfterServer();
        }
        #endregion

        #region Конструкторы

        private ClearCrsSheetCommand(Guid documentId, int sheetId)
        {
            LoadProperty(DocumentIdProperty, documentId);
            // Both values are loaded before the portal call because the factory receives only this
            // object.
            LoadProperty(SheetIdProperty, sheetId);
        }
        #endregion


        #region Свойства

        public static readonly PropertyInfo<Guid> DocumentIdProperty = RegisterProperty<Guid>(c => c.DocumentId);

        public Guid DocumentId
        {
            get { return ReadProperty(DocumentIdProperty); }
            private set { LoadProperty(DocumentIdProperty, value); }
        }

        public static readonly PropertyInfo<int> SheetIdProperty = RegisterProperty<int>(c => c.SheetId);

        public int SheetId
        {
            get { return ReadProperty(SheetIdProperty); }
            // This setter is public, unlike the one for DocumentId, but the instance exists only
            // inside Execute, so callers cannot reach it.
            set { LoadProperty(SheetIdProperty, value); }
        }
        #endregion


        #region Переопределяемые методы выполнения команды

        /// <summary>
        /// Выполнение перед отправкой на сервер
        /// </summary>
        private void BeforeServer()
        {
            //Выполняется на клиенте перед отправкой на сервер.
        }


        /// <summary>
        /// Выполнение после отправки на сервер
        /// </summary>
        private void AfterServer()
        {
            //Выполняется на клиенте сразу после выполнения на сервере.
        }
        #endregion
    }
}
