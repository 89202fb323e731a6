/*
 * Asks the server for an integer row count of one part of a document, identified by the document
 * Guid and a part code. Execute sends both through the CSLA data portal to the named factory and
 * returns the Result that factory set on the returned command.
 */
using System;
using System.ComponentModel.DataAnnotations;
using Csla;
using Csla.Server;
using Csla.Serialization;
using DrasaVex.CoreLib.Data;
using DrasaVex.Domain.BigData.ExportList;

namespace DrasaVex.Domain.BigData.Command
{
    [Serializable]
    [ObjectFactory("DrasaVex.Server.Factory.Main.SqlServer.BigData.Command.GetCountRowsCommandFactory, DrasaVex.Server.Factory.Main.SqlServer")]
    public class GetCountRowsCommand : CommandBase<GetCountRowsCommand>
    {
        /// <summary>
        /// Nothing here loads Result, so if the factory does not set it the caller gets 0 rather
        /// than an error.
        /// </summary>
        public static readonly PropertyInfo<int> ResultProperty = RegisterProperty<int>(p => p.Result);

        public static readonly PropertyInfo<Guid> DocumentIdProperty = RegisterProperty<Guid>(c => c.DocumentId);
        public static readonly PropertyInfo<string> PartCodeProperty = RegisterProperty<string>(c => c.PartCode);

        public static bool CanExecuteCommand()
        {
            return true;
        }

        public static int Execute(Guid documentId, string partCode)
        {
            // The check comes first, so a false result throws before any command is sent.
            if (!CanExecuteCommand())
                throw new System.Security.SecurityException("Недостаточно прав для выполнения команды");

            var cmd = new GetCountRowsCommand(documentId, partCode);

            cmd.BeforeServer();
            
            // The reassignment is needed because a remote portal returns a deserialized copy; the
            // original cmd would still hold Result 0.
            cmd = DataPortal.Execute<GetCountRowsCommand>(cmd);
            
            cmd.AfterServer();

            return cmd.Result;
        }

        public int Result
        {
            get { return ReadProperty<int>(ResultProperty); }
            set { LoadProperty<int>(ResultProperty, value); }
        }

        /// <summary>
        /// Only the inputs are loaded; a null partCode is stored as is and reaches the server
        /// unchanged.
        /// </summary>
        private GetCountRowsCommand(Guid documentId, string partCode)        {
            LoadProperty<Guid>(DocumentIdProperty, documentId);
            LoadProperty<string>(PartCodeProperty, partCode);
        }

        public Guid DocumentId { get { return ReadProperty<Guid>(DocumentIdProperty); } set { LoadProperty<Guid>(DocumentIdProperty, value); } }
        public string PartCode { get { return ReadProperty<string>(PartCodeProperty); } set { LoadProperty<string>(PartCodeProperty, value); } }



        private void BeforeServer()
        {
        }

        private void AfterServer()
        {
        }
    }
}
