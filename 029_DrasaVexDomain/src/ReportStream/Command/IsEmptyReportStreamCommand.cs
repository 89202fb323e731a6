/*
 * Asks the server for a yes/no answer about one report stream identified by a Guid. Execute wraps
 * the id in a new command through the private constructor and runs the empty BeforeServer hook. It
 * then sends the command through the CSLA data portal to the factory named in the ObjectFactory
 * attribute, runs AfterServer and returns the Result flag carried on the command that comes back.
 */
using System;
using Csla;
using Csla.Serialization;
using DrasaVex.Domain.Enums;

namespace DrasaVex.Domain.ReportStream.Command
{
    [Serializable]
    [Csla.Server.ObjectFactory("DrasaVex.Server.Factory.Main.SqlServer.ReportStream.Command.IsEmptyReportStreamCommandFactory, DrasaVex.Server.Factory.Main.SqlServer")]
    public class IsEmptyReportStreamCommand : CommandBase<IsEmptyReportStreamCommand>
    {
        public static readonly PropertyInfo<bool> ResultProperty = RegisterProperty<bool>(p => p.Result);

        public static readonly PropertyInfo<Guid> ReportStreamIdProperty =
            RegisterProperty<Guid>(c => c.ReportStreamId);

        public static bool CanExecuteCommand()
        {
            return true;
        }

        public static bool Execute(Guid id)
        {
            if (!CanExecuteCommand())
            {
                throw new System.Security.SecurityException("Недостаточно прав для выполнения команды");
            }

            var cmd = new IsEmptyReportStreamCommand(id);
            cmd.BeforeServer();
            // Reassigning cmd matters because Result is read from the instance the data portal
            // returns, not from the one that was sent.
            cmd = DataPortal.Execute(cmd);
            cmd.AfterServer();
            return cmd.Result;
        }

        private IsEmptyReportStreamCommand(Guid id)
        {
            LoadProperty(ReportStreamIdProperty, id);
        }

        public bool Result
        {
            get { return ReadProperty(ResultProperty); }
            set { LoadProperty(ResultProperty, value); }
        }

        public Guid ReportStreamId
        {
            get { return ReadProperty(ReportStreamIdProperty); }
            set { LoadProperty(ReportStreamIdProperty, value); }
        }

        private void BeforeServer()
        {
        }

        private void AfterServer()
        {
        }
    }
}
