/*
 * Asks the server whether a branch office exists for a given Inn and Kpp pair and returns the
 * answer as a bool. Execute loads both codes into a new command and passes it through
 * DataPortal.Execute to the factory named in the attribute. It then reads Result from the instance
 * the portal returns. The codes are passed on as given, including null.
 */
using System;
using System.Security;
using Csla;
using Csla.Serialization;
using Csla.Server;

namespace DrasaVex.Domain.TaxPayer.Command
{
    [Serializable]
    [ObjectFactoryAttribute("DrasaVex.Server.Factory.Main.SqlServer.TaxPayer.Command.IsExistBranchOfficeCommandFactory, DrasaVex.Server.Factory.Main.SqlServer")]
    public class IsExistBranchOfficeCommand : CommandBase<IsExistBranchOfficeCommand>
    {
        public static readonly PropertyInfo<bool> ResultProperty = RegisterProperty<bool>(p => p.Result);
        public static readonly PropertyInfo<string> InnProperty = RegisterProperty<string>(c => c.Inn);

        public static readonly PropertyInfo<string> KppProperty = RegisterProperty<string>(c => c.Kpp);

        public static bool CanExecuteCommand()
        {
            return true;
        }

        public static bool Execute(string inn, string kpp)
        {
            if (!IsExistBranchOfficeCommand.CanExecuteCommand())
            {
                throw new SecurityException("Not authorized to execute command");
            }

            var command = new IsExistBranchOfficeCommand(inn, kpp);

            command.BeforeServer();

            command = DataPortal.Execute(command);

            command.AfterServer();
            // Result is read from the returned instance; a bool field that was never loaded reads
            // as false, so if nothing set it, Execute returns false.
            return command.Result;
        }

        private IsExistBranchOfficeCommand(String inn, String kpp)
        {
            LoadProperty(InnProperty, inn);
            LoadProperty(KppProperty, kpp);
        }

        public bool Result
        {
            get { return ReadProperty(ResultProperty); }
            // The setter is public and goes through LoadProperty, so whatever fills in the result
            // writes it without authorization or rule checks.
            set { LoadProperty(ResultProperty, value); }
        }

        public string Inn
        {
            get { return ReadProperty(InnProperty); }
        }

        public string Kpp
        {
            get { return ReadProperty(KppProperty); }
        }

        private void BeforeServer()
        {
        }

        private void AfterServer()
        {
        }
    }
}
