/*
 * Deletes an employee by Id through the CSLA data portal. Execute checks CanExecuteCommand, builds
 * a command that holds only the Id, and passes it to DataPortal.Execute. The ObjectFactory
 * attribute sends that call to the named server factory type.
 */
using System;
using System.Security;

using Csla;
using Csla.Serialization;
using Csla.Server;

namespace DrasaVex.Domain.Employee.Command
{
	/// <summary>
	/// Command by EmployeeEdit.
	/// </summary>
	[Serializable]
	[ObjectFactory("DrasaVex.Server.Factory.Main.SqlServer.Employee.Command.DeleteEmployeeCommandFactory, DrasaVex.Server.Factory.Main.SqlServer")]
	public class DeleteEmployeeCommand : CommandBase<DeleteEmployeeCommand>
	{
		#region Business Methods

		/// <summary>
		/// Id объекта 
		/// </summary>
		public static readonly PropertyInfo<Guid> IdProperty = RegisterProperty<Guid>(c => c.Id);
		/// <summary>
		/// Id объекта
		/// </summary>
		public Guid Id
		{
			get { return ReadProperty(IdProperty); }
			// LoadProperty stores the value without authorization checks or rule runs.
			set { LoadProperty(IdProperty, value); }
		}

		#endregion

		#region Properties and Methods

		/// <summary>
		/// Returns true if the user can execute the command.
		/// </summary>
		public static bool CanExecuteCommand()
		{
			return true;
		}

		/// <summary>
		/// Executes the command.
		/// </summary>
		public static void Execute(Guid employeeId)
		{
			if (!CanExecuteCommand())
				throw new SecurityException("Недостаточно полномочий для выполнения команды");
			var cmd = new DeleteEmployeeCommand(employeeId);
			cmd.BeforeServer();
			// The portal returns the executed command object, so cmd is reassigned and AfterServer
			// runs on that returned instance.
			cmd = DataPortal.Execute(cmd);
			cmd.AfterServer();
		}

		private DeleteEmployeeCommand(Guid id)
		{
			LoadProperty(IdProperty, id);
		}

		private void BeforeServer()
		{
		}

		private void AfterServer()
		{
		}

		#endregion
	}
}
