/*
 * Command that sends a position name through the CSLA data portal to the factory named on the
 * class, and returns the Guid that the factory puts in Id. Execute builds the command through the
 * private constructor, so PositionName is set once and cannot be changed from outside.
 */
using System;
using Csla;
using Csla.Server;

using System.Data.SqlClient;

namespace DrasaVex.Domain.EmployeePosition.Command
{
    [Serializable]
    [ObjectFactory("DrasaVex.Server.Factory.Main.SqlServer.EmployeePosition.Command.GetOrCreatePositionCommandFactory, DrasaVex.Server.Factory.Main.SqlServer")]
    public class GetOrCreatePositionCommand : CommandBase<GetOrCreatePositionCommand>
    {
        public static readonly PropertyInfo<string> PositionNameProperty = RegisterProperty<string>(c => c.PositionName);
        public string PositionName
        {
            get { return ReadProperty(PositionNameProperty); }
            private set { LoadProperty(PositionNameProperty, value); }
        }

        public static readonly PropertyInfo<Guid> IdProperty = RegisterProperty<Guid>(c => c.Id);
        public Guid Id
        {
            get { return ReadProperty(IdProperty); }
            set { LoadProperty(IdProperty, value); }
        }

        /// <summary>
        /// Always returns true, so the SecurityException branch in Execute is never taken as
        /// written.
        /// </summary>
        public static bool CanExecuteCommand() {
            return true;
        }

        public static Guid Execute(string positionName) {
            if (!CanExecuteCommand())
                throw new System.Security.SecurityException("Недостаточно полномочий для выполнения команды");

            var cmd = new GetOrCreatePositionCommand(positionName);

            // Id is read from the object that DataPortal.Execute returns, because that is the
            // instance the factory ran on.
            cmd = DataPortal.Execute(cmd);

            return cmd.Id;
        }

        private GetOrCreatePositionCommand(string positionName) {
            LoadProperty(PositionNameProperty, positionName);
        }
    }
}
