/*
 * Sends a taxpayer id and a new TaxPayerTypeEnum value to the server as a command object. Execute
 * builds the command through the private constructor and runs the client hook. It then hands the
 * command to DataPortal.Execute, which the attribute routes to the named factory, and runs the
 * after hook on the instance that comes back. Nothing is returned to the caller.
 */
using System;
using System.Security;
using Csla;
using Csla.Serialization;
using Csla.Server;
using DrasaVex.Domain.Enums;

namespace DrasaVex.Domain.TaxPayer.Command
{
    [Serializable]
    [ObjectFactoryAttribute("DrasaVex.Server.Factory.Main.SqlServer.TaxPayer.Command.ChangeTaxPayerTypeInTheAirCommandFactory, DrasaVex.Server.Factory.Main.SqlServer")]
    public class ChangeTaxPayerTypeInTheAirCommand : CommandBase<ChangeTaxPayerTypeInTheAirCommand>
    {
        public static readonly PropertyInfo<System.Guid> IdProperty = RegisterProperty<System.Guid>(c => c.Id);
        public System.Guid Id
        {
            get { return ReadProperty(IdProperty); }
        }

        public static readonly PropertyInfo<TaxPayerTypeEnum> TypeProperty = RegisterProperty<TaxPayerTypeEnum>(c => c.Type);
        public TaxPayerTypeEnum Type
        {
            get { return ReadProperty(TypeProperty); }
        }

        public static bool CanExecuteCommand()
        {
            return true;
        }

        public static void Execute(Guid id, TaxPayerTypeEnum type)
        {
            // CanExecuteCommand always returns true, so this SecurityException branch is never
            // taken as the code stands.
            if (!ChangeTaxPayerTypeInTheAirCommand.CanExecuteCommand())
            {
                throw new SecurityException("Not authorized to execute command");
            }
            
            var command = new ChangeTaxPayerTypeInTheAirCommand(id, type);

            command.BeforeServer();

            // The returned instance replaces the local one, so AfterServer works on the state that
            // came back from the server.
            command = DataPortal.Execute(command);

            command.AfterServer();
        }

        private ChangeTaxPayerTypeInTheAirCommand(Guid id, TaxPayerTypeEnum type)
        {
            LoadProperty(IdProperty, id);
            LoadProperty(TypeProperty, type);
        }

        private void BeforeServer()
        {
        }

        private void AfterServer()
        {
        }
    }
}
