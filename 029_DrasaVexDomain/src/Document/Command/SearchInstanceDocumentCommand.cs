/*
 * Sends a report id and up to four optional GUID filters to a server-side command and returns the
 * string the server puts in Result. Execute builds a command object, runs it through
 * DataPortal.Execute, and reads Result from the instance that comes back. The ObjectFactory
 * attribute makes CSLA pass the command to the named factory type instead of to methods on this
 * class.
 */
using System;
using Csla;
using Csla.Server;

namespace DrasaVex.Domain.Document.Command
{
    [Serializable]
    [ObjectFactory("DrasaVex.Server.Factory.Main.SqlServer.Document.Command.SearchInstanceDocumentCommandFactory, DrasaVex.Server.Factory.Main.SqlServer")]
    public class SearchInstanceDocumentCommand : CommandBase<SearchInstanceDocumentCommand>
    {
        /// <summary>
        /// ReportId has no setter. Its value is written once, by the constructor through
        /// LoadProperty.
        /// </summary>
        public static readonly PropertyInfo<string> ReportIdProperty = RegisterProperty<string>(c => c.ReportId);
        public string ReportId
        {
            get { return ReadProperty(ReportIdProperty); }
        }

        /// <summary>
        /// Nothing in this class writes Result. The data portal side has to set it on the command
        /// before returning it.
        /// </summary>
        public static readonly PropertyInfo<string> ResultProperty = RegisterProperty<string>(c => c.Result);
        public string Result
        {
            get { return ReadProperty(ResultProperty); }
            set { LoadProperty(ResultProperty, value); }
        }

        /// <summary>
        /// TaxPayerId and the three GUIDs below it default to null when Execute is called without
        /// them.
        /// </summary>
        public static readonly PropertyInfo<Guid?> TaxPayerIdProperty = RegisterProperty<Guid?>(c => c.TaxPayerId);
        public Guid? TaxPayerId
        {
            get { return ReadProperty(TaxPayerIdProperty); }
            set { LoadProperty(TaxPayerIdProperty, value); }
        }

        public static readonly PropertyInfo<Guid?> ReportStreamIdProperty = RegisterProperty<Guid?>(c => c.ReportStreamId);
        public Guid? ReportStreamId
        {
            get { return ReadProperty(ReportStreamIdProperty); }
            set { LoadProperty(ReportStreamIdProperty, value); }
        }

        public static readonly PropertyInfo<Guid?> ReportPeriodIdProperty = RegisterProperty<Guid?>(c => c.ReportPeriodId);
        public Guid? ReportPeriodId
        {
            get { return ReadProperty(ReportPeriodIdProperty); }
            set { LoadProperty(ReportPeriodIdProperty, value); }
        }

        public static readonly PropertyInfo<Guid?> DocTypeIdProperty = RegisterProperty<Guid?>(c => c.DocTypeId);
        public Guid? DocTypeId
        {
            get { return ReadProperty(DocTypeIdProperty); }
            set { LoadProperty(DocTypeIdProperty, value); }
        }

        /// <summary>
        /// The constructor is private, so Execute is the only way to create and run this command.
        /// LoadProperty stores the values without running CSLA authorization or rule checks.
        /// </summary>
        private SearchInstanceDocumentCommand(string reportId, Guid? taxPayerId = null, Guid? reportStreamId = null, Guid? reportPeriodId = null, Guid? docTypeId = null)
        {
            LoadProperty(ReportIdProperty, reportId);
            LoadProperty(TaxPayerIdProperty, taxPayerId);
            LoadProperty(ReportStreamIdProperty, reportStreamId);
            LoadProperty(ReportPeriodIdProperty, reportPeriodId);
            LoadProperty(DocTypeIdProperty, docTypeId);
        }

        /// <summary>
        /// Always returns true, so the throw in Execute cannot happen as written.
        /// </summary>
        public static bool CanExecuteCommand()
        {
            return true;
        }

        public static string Execute(string reportId, Guid? taxPayerId = null, Guid? reportStreamId = null, Guid? reportPeriodId = null, Guid? docTypeId = null)
        {
            if (!CanExecuteCommand())
                throw new Exception();

            var cmd = new SearchInstanceDocumentCommand(reportId, taxPayerId, reportStreamId, reportPeriodId, docTypeId);
            BeforeServer();
            // DataPortal.Execute can return a different instance, for example after serialization
            // to a remote portal. Reassigning cmd makes Result come from the returned object
            // rather than the local copy.
            cmd = DataPortal.Execute(cmd);
            AfterServer();

            // The null-conditional gives null if the portal returned no command.
            return cmd?.Result;
        }

        /// <summary>
        /// Both hooks are empty, static and run around the portal call without access to cmd.
        /// </summary>
        private static void AfterServer() { }
        private static void BeforeServer() { }
    }
}
