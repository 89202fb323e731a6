/*
 * Sends a load-document id and a document Guid through the CSLA data portal to the SQL Server
 * factory named in the ObjectFactory attribute. The static Execute checks CanExecuteCommand,
 * builds the command and calls the empty BeforeServer and AfterServer hooks around
 * DataPortal.Execute.
 */
using System;

using Csla;
using Csla.Serialization;
using Csla.Server;
using DrasaVex.Domain.DocumentLight.Info;

namespace DrasaVex.Domain.UniInterfaceTable.Command
{
    /// <summary>
    /// Загрузка документа из таблицы импорта в целевые таблицы.
    /// </summary>
    [Serializable]
    [ObjectFactory("DrasaVex.Server.Factory.Main.SqlServer.UniInterfaceTable.Command.ImportUniITCommandFactory, DrasaVex.Server.Factory.Main.SqlServer")]
    public class ImportUniITCommand : CommandBase<ImportUniITCommand>
    {
        #region Business Properties and Methods

        /// <summary>
        /// Read-only from outside; the public constructor sets both values with LoadProperty, and
        /// nothing in the class changes them afterwards.
        /// </summary>
        public static readonly PropertyInfo<Int32> LoadDocIdProperty = RegisterProperty<Int32>(c => c.LoadDocId);
        public Int32 LoadDocId
        {
            get { return ReadProperty(LoadDocIdProperty); }
        }

        public static readonly PropertyInfo<Guid> DocIdProperty = RegisterProperty<Guid>(c => c.DocId);
        public Guid DocId
        {
            get { return ReadProperty(DocIdProperty); }
            private set { LoadProperty(DocIdProperty, value); }
        }

        public static bool CanExecuteCommand()
        {
            return true;
        }

        public static void Execute(int loadDocId, Guid docId)
        {
            if (!CanExecuteCommand())
                throw new System.Security.SecurityException("Not authorized to execute command");

            var cmd = new ImportUniITCommand(loadDocId, docId);
            cmd.BeforeServer();
            // cmd is replaced by the instance coming back from the factory, so AfterServer sees
            // the server-side result.
            cmd = DataPortal.Execute(cmd);
            cmd.AfterServer();
        }

        #endregion

        #region Constructors

        /// <summary>
        /// CSLA needs this to create the instance during deserialization; the public constructor is
        /// the one that fills the properties.
        /// </summary>
        private ImportUniITCommand()
        { }

        public ImportUniITCommand(Int32 loadDocId, Guid docId)
        {
            LoadProperty(LoadDocIdProperty, loadDocId);
            LoadProperty(DocIdProperty, docId);
        }

        #endregion

        #region Отложенный вызов методов сервера во входном пуле

        private void BeforeServer() { }

        private void AfterServer() { }

        #endregion
    }
}
