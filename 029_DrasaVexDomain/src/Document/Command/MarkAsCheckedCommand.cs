/*
 * Sends a document identifier to the server, through the CSLA data portal and the factory type
 * named in the ObjectFactory attribute, to mark that document as checked; nothing is returned to
 * the caller.
 */
using System;
using System.Security;
using Csla;
using Csla.Server;

namespace DrasaVex.Domain.Document.Command
{
    [Serializable]
    [ObjectFactory("DrasaVex.Server.Factory.Main.SqlServer.Document.Command.MarkAsCheckedCommandFactory, DrasaVex.Server.Factory.Main.SqlServer")]
    public class MarkAsCheckedCommand : CommandBase<MarkAsCheckedCommand>
    {
        /// <summary>
        /// Идентификатор документа
        /// </summary>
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

        /// <summary>
        /// CanExecuteCommand always returns true, so the SecurityException below is not thrown.
        /// </summary>
        public static void Execute(Guid docId)
        {
            if (!CanExecuteCommand())
                throw new SecurityException("Недостаточно прав для выполнения команды");

            var result = new MarkAsCheckedCommand(docId);

            result.BeforeServer();

            // The returned instance is assigned only so AfterServer runs on it; Execute returns
            // nothing, so any state the server sets on the command is not passed to the caller.
            result = DataPortal.Execute<MarkAsCheckedCommand>(result);

            result.AfterServer();
        }


        private MarkAsCheckedCommand(Guid docId)
        {
            LoadProperty(DocIdProperty, docId);
        }


        private void BeforeServer()
        { }

        private void AfterServer()
        { }
    }
}
