/*
 * Asks the server a yes-or-no question that takes no input, returning Result from the command that
 * DataPortal.Execute sends back through the factory named in the attribute. Unlike the other
 * commands, it has no BeforeServer or AfterServer hooks.
 */
using System;
using System.Security;
using Csla;
using Csla.Serialization;
using Csla.Server;

namespace DrasaVex.Domain.TaxPayer.Command
{
    [Serializable]
    [ObjectFactoryAttribute("DrasaVex.Server.Factory.Main.SqlServer.TaxPayer.Command.IsExistTaxPayersCommandFactory, DrasaVex.Server.Factory.Main.SqlServer")]
    public class IsExistTaxPayersCommand : CommandBase<IsExistTaxPayersCommand>
    {
        public static readonly PropertyInfo<bool> ResultProperty = RegisterProperty<bool>(p => p.Result);

        public static bool CanExecuteCommand()
        {
            return true;
        }

        public static bool Execute()
        {
            if (!IsExistTaxPayersCommand.CanExecuteCommand())
            {
                throw new SecurityException("Not authorized to execute command");
            }
            
            var command = new IsExistTaxPayersCommand();

            command = DataPortal.Execute(command);

            // Result defaults to false, so the answer is false unless the returned instance had it
            // set.
            return command.Result;
        }

        public bool Result
        {
            get { return ReadProperty(ResultProperty); }
            set { LoadProperty(ResultProperty, value); }
        }


        public IsExistTaxPayersCommand()
        {
        }
    }
}
