/*
 * Sends a table of cells for one document to the server through the CSLA data portal, with an
 * OnlyMark flag that defaults to true, and returns nothing. The import itself is done by the
 * factory class named in the ObjectFactory attribute. Execute builds the command through the
 * private constructor, calls the empty BeforeServer hook, runs the command and calls AfterServer
 * on the returned instance.
 */
using System;
using System.Security;
using Csla;
using Csla.Server;
using DrasaVex.CoreLib.Data;
using DrasaVex.Domain.Security;

namespace DrasaVex.Domain.BigData.Command
{
    [Serializable]
    [ObjectFactory("DrasaVex.Server.Factory.Main.SqlServer.BigData.Command.ImportListCellsCommandFactory, DrasaVex.Server.Factory.Main.SqlServer")]
    public class ImportListCellsCommand : CommandBase<ImportListCellsCommand>
    {
        #region Свойства

        public static readonly PropertyInfo<Guid> DocIdProperty = RegisterProperty<Guid>(c => c.DocId);
        public static readonly PropertyInfo<OiDataTable> OiCellsProperty = RegisterProperty<OiDataTable>(p => p.OiCells);
        public static readonly PropertyInfo<bool> OnlyMarkProperty = RegisterProperty<bool>(c => c.OnlyMark);

        public Guid DocId
        {
            get { return ReadProperty(DocIdProperty); }
            private set { LoadProperty(DocIdProperty, value); }
        }

        public OiDataTable OiCells
        {
            get { return ReadProperty(OiCellsProperty); }
            set { LoadProperty(OiCellsProperty, value); }
        }

        public bool OnlyMark
        {
            get { return ReadProperty(OnlyMarkProperty); }
            set { LoadProperty(OnlyMarkProperty, value); }
        }

        #endregion

        #region Методы

        public static bool CanExecuteCommand()
        {
            // Always true, so Execute's permission check passes for every caller.
            return true;
        }
       
        /// <summary>Выполнить команду</summary>
        public static void Execute(Guid docId, OiDataTable listCells,bool onlyMark=true)
        {
            if (!CanExecuteCommand())
                throw new SecurityException("Недостаточно прав для выполнения команды");
            // onlyMark is true unless the caller passes false; the constructor repeats that
            // default, but Execute always supplies a value.
            var cmd = new ImportListCellsCommand(docId,listCells,onlyMark);
            cmd.BeforeServer();
            cmd = DataPortal.Execute(cmd);
            cmd.AfterServer();
            // The returned command is discarded here, so any values the server puts on it do not
            // reach the caller.
            return;
        }

        private ImportListCellsCommand(Guid docId, OiDataTable listCells, bool onlyMark = true)
        {
            LoadProperty(DocIdProperty, docId);
            LoadProperty(OiCellsProperty, listCells);
            LoadProperty(OnlyMarkProperty, onlyMark);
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
