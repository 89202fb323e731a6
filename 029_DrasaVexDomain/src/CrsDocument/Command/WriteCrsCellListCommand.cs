using System;
using System.Collections.Generic;
using Csla;
using Csla.Serialization;
using Csla.Server;
using DrasaVex.Domain.CrsDocument.Massive;

namespace DrasaVex.Domain.CrsDocument.Command
{
    /// <summary>
    /// The data portal runs this command through the named server factory; the factory does the
    /// saving.
    /// </summary>
    [ObjectFactory("DrasaVex.Server.Factory.Main.SqlServer.CrsDocument.Command.WriteCrsCellListCommandFactory, DrasaVex.Server.Factory.Main.SqlServer")]
    [Serializable]
    public class WriteCrsCellListCommand : CommandBase<WriteCrsCellListCommand>
    {
        public static readonly PropertyInfo<Guid> DocumentIdProperty = RegisterProperty<Guid>(c => c.DocumentId);
        public static readonly PropertyInfo<List<CrsCell>> cellsProperty = RegisterProperty<List<CrsCell>>(c => c.Cells);

        /// <summary>
        /// Saves the given cell list for the document in one server call. The returned command is
        /// reassigned to data but is not otherwise used.
        /// </summary>
        public static void Execute(Guid documentId, List<CrsCell> cells)
        {
            var data = new WriteCrsCellListCommand(documentId, cells);

            // invoked on client
            data.BeforeServer();

            // invoked between client and application server
            data = DataPortal.Execute(data);

            // invoked on client
            data.AfterServer();
        }

        /// <summary>
        /// The cells list is stored as given and is not copied, so it has to stay serializable for
        /// the data portal call.
        /// </summary>
        public WriteCrsCellListCommand(Guid documentId, List<CrsCell> list)
        {
            LoadProperty(DocumentIdProperty, documentId);
            LoadProperty(cellsProperty, list);
        }

        public Guid DocumentId
        {
            get { return ReadProperty(DocumentIdProperty); }
            private set { LoadProperty(DocumentIdProperty, value); }
        }

        public List<CrsCell> Cells
        {
            get { return ReadProperty(cellsProperty); }
            private set { LoadProperty(cellsProperty, value); }
        }

        // invoked before server call, typically used to capture client-side data
        void BeforeServer()
        {
            // do nothing
        }

        // invoked after server call, typically used to update client-side data
        void AfterServer()
        {
            // do nothing
        }

    }
}
