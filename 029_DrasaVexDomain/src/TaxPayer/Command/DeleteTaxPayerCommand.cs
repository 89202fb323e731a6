/*
 * Wraps one taxpayer id in a command that Execute sends through DataPortal.Execute to the factory
 * named in the attribute. The id is set only by the public constructor and exposed read-only, and
 * no result comes back to the caller.
 */
using System;
using System.Security;
using Csla;
using Csla.Serialization;

namespace DrasaVex.Domain.TaxPayer.Command
{
    /// <summary>
    /// Deletes a taxpayer by id.
    /// </summary>
    [Serializable]
    [Csla.Server.ObjectFactory("DrasaVex.Server.Factory.Main.SqlServer.TaxPayer.Command.DeleteTaxPayerCommandFactory, DrasaVex.Server.Factory.Main.SqlServer")]
    public class DeleteTaxPayerCommand : CommandBase<DeleteTaxPayerCommand>
    {
        public static readonly PropertyInfo<System.Guid> IdProperty = RegisterProperty<System.Guid>(c => c.Id);
        public System.Guid Id
        {
            get { return ReadProperty(IdProperty); }
        }

        public static bool CanExecuteCommand()
        {
            return true;
        }

        public static void Execute(Guid taxPayerId)
        {
            if (!DeleteTaxPayerCommand.CanExecuteCommand())
            {
                throw new SecurityException("Not authorized to execute command");
            }

            var command = new DeleteTaxPayerCommand(taxPayerId);

            command.BeforeServer();

            // BeforeServer runs on the original object and AfterServer on the one the portal
            // returns.
            command = DataPortal.Execute(command);

            command.AfterServer();
        }

        private DeleteTaxPayerCommand()
        {
        }
        
        /// <summary>
        /// Because this constructor is public, callers can also build the command and pass it to
        /// the data portal themselves, skipping the CanExecuteCommand check in Execute.
        /// </summary>
        public DeleteTaxPayerCommand(Guid taxPayerId)
        {
            LoadProperty(IdProperty, taxPayerId);
        }

        private void BeforeServer()
        {
        }

        private void AfterServer()
        {
        }
    }

}
