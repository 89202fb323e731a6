/*
 * Asks the server for a boolean answer keyed by a taxpayer Guid, going through the CSLA data
 * portal and the factory named in the ObjectFactory attribute. Execute builds the command, runs
 * the empty hooks around DataPortal.Execute and returns Result from the instance the portal hands
 * back.
 */
using System;
using Csla;
using DrasaVex.Domain.Enums;

namespace DrasaVex.Domain.ReportStream.Command
{
    [Serializable]
    [Csla.Server.ObjectFactory("DrasaVex.Server.Factory.Main.SqlServer.ReportStream.Command.IsExistReportStreamByTaxPayerCommandFactory, DrasaVex.Server.Factory.Main.SqlServer")]
    public class IsExistReportStreamByTaxPayerCommand : CommandBase<IsExistReportStreamByTaxPayerCommand>
    {
        public static readonly PropertyInfo<Guid> TaxPayerIdProperty =
            RegisterProperty<Guid>(c => c.TaxPayerId);
        public static readonly PropertyInfo<bool> ResultProperty =
            RegisterProperty<bool>(p => p.Result);

        /// <summary>
        /// Read-only from outside; the value is fixed by the public constructor through
        /// LoadProperty.
        /// </summary>
        public Guid TaxPayerId
        {
            get { return ReadProperty(TaxPayerIdProperty); }
        }

        public static bool CanExecuteCommand()
        {
            return true;
        }

        public static bool Execute(Guid taxPayerId)
        {
            if (!CanExecuteCommand())
            {
                throw new System.Security.SecurityException("Not authorized to execute command");
            }

            var cmd = new IsExistReportStreamByTaxPayerCommand(taxPayerId);
            cmd.BeforeServer();
            cmd = DataPortal.Execute(cmd);
            cmd.AfterServer();
            return cmd.Result;
        }

        private IsExistReportStreamByTaxPayerCommand()
        { }

        /// <summary>
        /// Public, so callers may also create the command and send it to the data portal directly,
        /// in which case Execute's CanExecuteCommand check and hooks are not run.
        /// </summary>
        public IsExistReportStreamByTaxPayerCommand(Guid taxPayerId)
        {
            LoadProperty(TaxPayerIdProperty, taxPayerId);
        }

        public bool Result
        {
            get { return ReadProperty(ResultProperty); }
            set { LoadProperty(ResultProperty, value); }
        }

        private void BeforeServer()
        {
        }

        private void AfterServer()
        {
        }
    }
}
