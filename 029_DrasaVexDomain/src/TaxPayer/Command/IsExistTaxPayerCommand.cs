/*
 * Carries an Inn and a Kpp to the server and brings back a bool in Result. Execute builds the
 * command with the private two-argument constructor, runs BeforeServer and sends the command
 * through DataPortal.Execute to the factory named in the attribute. It then runs AfterServer on
 * the returned instance and returns that instance's Result, which is false unless something along
 * the way set it.
 */
using System;
using System.Security;
using Csla;
using Csla.Serialization;

namespace DrasaVex.Domain.TaxPayer.Command
{
    /// <summary>
    /// Asks whether a taxpayer with the given Inn and Kpp exists.
    /// </summary>
    [Serializable]
    [Csla.Server.ObjectFactory("DrasaVex.Server.Factory.Main.SqlServer.TaxPayer.Command.IsExistTaxPayerCommandFactory, DrasaVex.Server.Factory.Main.SqlServer")]
    public class IsExistTaxPayerCommand : CommandBase<IsExistTaxPayerCommand>
    {
        public static readonly PropertyInfo<string> InnProperty = RegisterProperty<string>(c => c.Inn);

        public string Inn
        {
            get { return ReadProperty(InnProperty); }
        }

        public static readonly PropertyInfo<string> KppProperty = RegisterProperty<string>(c => c.Kpp);

        public string Kpp
        {
            get { return ReadProperty(KppProperty); }
        }

        public static readonly PropertyInfo<bool> ResultProperty = RegisterProperty<bool>(p => p.Result);

        public static bool CanExecuteCommand()
        {
            return true;
        }

        public static bool Execute(string inn, string kpp)
        {
            if (!IsExistTaxPayerCommand.CanExecuteCommand())
            {
                throw new SecurityException("Not authorized to execute command");
            }

            var command = new IsExistTaxPayerCommand(inn, kpp);

            command.BeforeServer();

            command = DataPortal.Execute(command);

            command.AfterServer();
            return command.Result;
        }

        /// <summary>
        /// The parameterless constructor leaves both codes null and Result false.
        /// </summary>
        private IsExistTaxPayerCommand()
        {
        }

        private IsExistTaxPayerCommand(String inn, String kpp)
        {
            LoadProperty(InnProperty, inn);
            LoadProperty(KppProperty, kpp);
        }

        public bool Result
        {
            get { return ReadProperty(ResultProperty); }
            // LoadProperty writes without authorization or rule checks, and this setter is how the
            // answer is put into the command.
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
