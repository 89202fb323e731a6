/*
 * Runs a server-side lookup from a report id and a main-document flag, and returns the string
 * Result set by the factory named in ObjectFactory. Execute builds the command, passes it through
 * DataPortal.Execute, and reads Result from the returned instance.
 */
using System;
using Csla;
using Csla.Server;

namespace DrasaVex.Domain.Document.Command
{
    [Serializable]
    [ObjectFactory("DrasaVex.Server.Factory.Main.SqlServer.Document.Command.SearchUtochDocumentCommandFactory, DrasaVex.Server.Factory.Main.SqlServer")]
    public class SearchUtochDocumentCommand : CommandBase<SearchUtochDocumentCommand>
    {
        public static readonly PropertyInfo<string> ReportIdProperty = RegisterProperty<string>(c => c.ReportId);
        public string ReportId
        {
            get { return ReadProperty(ReportIdProperty); }
        }

        public static readonly PropertyInfo<string> ResultProperty = RegisterProperty<string>(c => c.Result);
        public string Result
        {
            get { return ReadProperty(ResultProperty); }
            set { LoadProperty(ResultProperty, value); }
        }

        /// <summary>
        /// IsMainDoc is false unless Execute is called with isMain set to true.
        /// </summary>
        public static readonly PropertyInfo<bool> IsMainDocProperty = RegisterProperty<bool>(c => c.IsMainDoc);
        public bool IsMainDoc
        {
            get { return ReadProperty(IsMainDocProperty); }
            set { LoadProperty(IsMainDocProperty, value); }
        }

        /// <summary>
        /// The constructor is private, so commands are only created inside Execute.
        /// </summary>
        private SearchUtochDocumentCommand(string reportId, bool isMain = false)
        {
            LoadProperty(ReportIdProperty, reportId);
            LoadProperty(IsMainDocProperty, isMain);
        }

        public static bool CanExecuteCommand()
        {
            return true;
        }

        public static string Execute(string reportId, bool isMain = false)
        {
            if (!CanExecuteCommand())
                throw new Exception();

            var cmd = new SearchUtochDocumentCommand(reportId, isMain);
            BeforeServer();
            // Reassigning cmd matters because Result is only filled on the instance the portal
            // returns.
            cmd = DataPortal.Execute(cmd);
            AfterServer();

            // Unlike the instance-document search, this reads Result without a null check on cmd.
            return cmd.Result;
        }

        private static void AfterServer() { }
        private static void BeforeServer() { }
    }
}
