/*
 * Sends a document id and three check statuses (calculation, check and XSD) to a server factory
 * through the CSLA data portal. Execute defaults every status it is not given to
 * DocCheckStatus.DontChange, so callers can use named arguments to pass only the statuses they
 * need. Nothing is returned to the caller, and the command object the portal returns is discarded
 * after the empty AfterServer hook runs.
 */
using System;
using System.Security;
using Csla;
using Csla.DataPortalClient;
using Csla.Server;
using DrasaVex.Domain.Enums;

namespace DrasaVex.Domain.Document.Command
{
    /// <summary>
    /// Команда для проставления документа статуса проверки документа
    /// </summary>
    [Serializable]
    [ObjectFactory("DrasaVex.Server.Factory.Main.SqlServer.Document.Command.SetCheckStatusCommandFactory, DrasaVex.Server.Factory.Main.SqlServer")]
    public class SetCheckStatusCommand : CommandBase<SetCheckStatusCommand>
    {
        public static readonly PropertyInfo<Guid> DocumentIdProperty = RegisterProperty<Guid>(c => c.DocumentId);
        public Guid DocumentId
        {
            get { return ReadProperty(DocumentIdProperty); }
            set { LoadProperty(DocumentIdProperty, value); }
        }

        /// <summary>
        /// CalcStatusProperty, CheckStatusProperty and XsdCheckStatusProperty share the
        /// DocCheckStatus type. Only their names tell them apart on the server side.
        /// </summary>
        public static readonly PropertyInfo<DocCheckStatus> CalcStatusProperty = RegisterProperty<DocCheckStatus>(c => c.CalcStatus);

        public DocCheckStatus CalcStatus
        {
            get { return ReadProperty(CalcStatusProperty); }
            set { LoadProperty(CalcStatusProperty, value); }
        }

        public static readonly PropertyInfo<DocCheckStatus> CheckStatusProperty = RegisterProperty<DocCheckStatus>(c => c.CheckStatus);

        public DocCheckStatus CheckStatus
        {
            get { return ReadProperty(CheckStatusProperty); }
            set { LoadProperty(CheckStatusProperty, value); }
        }

        public static readonly PropertyInfo<DocCheckStatus> XsdCheckStatusProperty = RegisterProperty<DocCheckStatus>(c => c.XsdCheckStatus);

        public DocCheckStatus XsdCheckStatus
        {
            get { return ReadProperty(XsdCheckStatusProperty); }
            set { LoadProperty(XsdCheckStatusProperty, value); }
        }

        /// <summary>
        /// Always returns true, so the SecurityException branch in Execute is never taken as
        /// written.
        /// </summary>
        public static bool CanExecuteCommand()
        {
            return true;
        }

        /// <summary>
        /// For example, Execute(id, checkStatus: DocCheckStatus.DontChange) leaves all three
        /// statuses at DontChange. Execute(id, xsdCheckStatus: s) changes only the XSD value that
        /// is sent.
        /// </summary>
        public static void Execute(Guid documentId, DocCheckStatus calcStatus = DocCheckStatus.DontChange, DocCheckStatus checkStatus = DocCheckStatus.DontChange, DocCheckStatus xsdCheckStatus = DocCheckStatus.DontChange)
        {
            if (!CanExecuteCommand())
            {
                throw new SecurityException("Недостаточно прав для выполнения команды.");
            }

            var cmd = new SetCheckStatusCommand(documentId, calcStatus, checkStatus, xsdCheckStatus);
            cmd.BeforeServer();
            // The returned command is assigned but no property is read from it. The method's only
            // outcome is the server-side work or an exception from the portal.
            cmd = DataPortal.Execute(cmd);
            cmd.AfterServer();
        }

        /// <summary>
        /// The constructor assigns through the public setters, which call LoadProperty. The order
        /// of the four assignments has no effect.
        /// </summary>
        private SetCheckStatusCommand(Guid documentId, DocCheckStatus calcStatus, DocCheckStatus checkStatus, DocCheckStatus xsdCheckStatus)
        {
            CalcStatus = calcStatus;
            CheckStatus = checkStatus;
            XsdCheckStatus = xsdCheckStatus;
            DocumentId = documentId;
        }

        /// <summary>
        /// BeforeServer and AfterServer are instance hooks with empty bodies. They run on the local
        /// command, before and after the portal call.
        /// </summary>
        private void BeforeServer()
        {
        }

        private void AfterServer()
        {
        }
    }
}
