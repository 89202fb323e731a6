/*
 * Fetches three reference tables in one data-portal round trip: state agencies, their offices and
 * subjects, each as an OiDataTable. The command carries no input. The factory named in the
 * ObjectFactory attribute fills the three properties on the server, and the static Execute hands
 * them back through out parameters. Because the constructor is private, Execute is the only way
 * for outside code to create and run the command.
 */
using System;
using System.Security;
using Csla;
using Csla.Server;
using DrasaVex.CoreLib.Data;

namespace DrasaVex.Domain.StateAgencyOffice.Command
{
    [Serializable]
    [ObjectFactory("DrasaVex.Server.Factory.Main.SqlServer.StateAgencyOffice.Command.StateAgencyOfficeCommandFactory, DrasaVex.Server.Factory.Main.SqlServer")]
    public class StateAgencyOfficeCommand : CommandBase<StateAgencyOfficeCommand>
    {
        private StateAgencyOfficeCommand() { }

        public static readonly PropertyInfo<OiDataTable> StateAgencyProperty = RegisterProperty<OiDataTable>(c => c.StateAgency);
        public OiDataTable StateAgency
        {
            get { return ReadProperty(StateAgencyProperty); }
            set { LoadProperty(StateAgencyProperty, value); }
        }

        public static readonly PropertyInfo<OiDataTable> StateOfficeProperty = RegisterProperty<OiDataTable>(c => c.StateOffice);
        public OiDataTable StateOffice
        {
            get { return ReadProperty(StateOfficeProperty); }
            set { LoadProperty(StateOfficeProperty, value); }
        }

        public static readonly PropertyInfo<OiDataTable> SubjectProperty = RegisterProperty<OiDataTable>(c => c.Subject);
        public OiDataTable Subject
        {
            get { return ReadProperty(SubjectProperty); }
            set { LoadProperty(SubjectProperty, value); }
        }

        /// <summary>
        /// Returns true in every case, so Execute never throws.
        /// </summary>
        public static bool CanExecuteCommand()
        {
            return true;
        }

        public static void Execute(out OiDataTable agency, out OiDataTable office, out OiDataTable subject)
        {
            if (!CanExecuteCommand())
                throw new SecurityException("Недостаточно прав для выполнения команды");

            var command = new StateAgencyOfficeCommand();

            command.BeforeServer();
            // The returned command may be a different instance, so the tables are read from the
            // reassigned variable.
            command = DataPortal.Execute(command);
            command.AfterServer();

            // A table the server left unset comes back as null.
            agency = command.StateAgency;
            office = command.StateOffice;
            subject = command.Subject;
        }

        private void BeforeServer()
        {
        }

        private void AfterServer()
        {
        }
    }
}
