using Csla;
using Csla.Server;
using System;
using System.Security;

namespace DrasaVex.Domain.UniInterfaceTable.Command
{
    /// <summary>
    /// Exports an interface table document on the server, addressed both by an integer load
    /// document id and by a document Guid.
    /// </summary>
    [Serializable]
    [ObjectFactory("DrasaVex.Server.Factory.Main.SqlServer.UniInterfaceTable.Command.ExportUniITCommandFactory, DrasaVex.Server.Factory.Main.SqlServer")]
    public class ExportUniITCommand : CommandBase<ExportUniITCommand>
    {
        #region Business Properties

        /// <summary>
        /// LoadDocId has no setter and is filled only by the constructor.
        /// </summary>
        public static readonly PropertyInfo<int> LoadDocIdProperty = RegisterProperty<int>(c => c.LoadDocId);
        public int LoadDocId
        {
            get { return ReadProperty(LoadDocIdProperty); }
        }

        public static readonly PropertyInfo<Guid> DocIdProperty = RegisterProperty<Guid>(c => c.DocId);
        public Guid DocId
        {
            get { return ReadProperty(DocIdProperty); }
            private set { LoadProperty(DocIdProperty, value); }
        }

        #endregion

        #region Common

        /// <summary>
        /// Gets a value indicating whether the current user is authorized to execute the command.
        /// </summary>
        /// <returns>
        /// true if the user can execute the command, otherwise false.
        /// </returns>
        public static bool CanExecuteCommand()
        {
            return true;
        }

        /// <summary>
        /// Both ids are passed through as given; a zero id or Guid.Empty is not rejected here and
        /// reaches the server as is.
        /// </summary>
        public static void Execute(int loadDocId, Guid docId)
        {
            if (!CanExecuteCommand())
                throw new SecurityException("Not authorized to execute command");

            var cmd = new ExportUniITCommand(loadDocId, docId);
            cmd.BeforeServer();

            // The result is reassigned because a remote data portal hands back a different
            // instance from the one sent.
            cmd = DataPortal.Execute(cmd);
            cmd.AfterServer();
        }

        #endregion


        #region  Constructors

        /// <summary>
        /// Parameterless constructor kept for the data portal.
        /// </summary>
        private ExportUniITCommand()
        { }

        public ExportUniITCommand(int loadDocId, Guid docId)
        {
            LoadProperty(LoadDocIdProperty, loadDocId);
            LoadProperty(DocIdProperty, docId);
        }

        #endregion

        #region Client-side methods

        /// <summary>
        /// The method invoked before call to the server's code
        /// </summary>
        private void BeforeServer()
        { }

        /// <summary>
        /// The method invoked after call to the server's code
        /// </summary>
        private void AfterServer()
        { }

        #endregion

    }
}
