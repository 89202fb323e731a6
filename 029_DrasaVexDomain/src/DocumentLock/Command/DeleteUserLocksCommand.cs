/*
 * Sends the caller's Windows user name and machine name through the CSLA data portal to the
 * factory type named in the ObjectFactory attribute. These two properties are the only data the
 * command carries. Execute and ExecuteAsync both check CanExecuteCommand first. They then build
 * the command, whose private constructor fills the properties, and hand it to DataPortal.
 */
using System;
using System.Security;
using System.Security.Permissions;
using Csla;
using Csla.Data;
using Csla.Server;

namespace DrasaVex.Domain.DocumentLock.Command
{
	/// <summary>
	/// Delete all document locks of the current user on this computer
	/// </summary>
	[Serializable]
	[ObjectFactory("DrasaVex.Server.Factory.Main.SqlServer.DocumentLock.Command.DeleteUserLocksCommandFactory, DrasaVex.Server.Factory.Main.SqlServer")]
	public class DeleteUserLocksCommand : CommandBase<DeleteUserLocksCommand>
	{
		#region Allowed Actions
		/// <summary>
		/// Verify user can perform operation
		/// </summary>
		/// <returns></returns>
		public static bool CanExecuteCommand()
		{
			// Returns true unconditionally, so the SecurityException branches in Execute and
			// ExecuteAsync are never taken.
			return true;
		}
		/// <summary>
		/// Execute the command
		/// </summary>
		public static void Execute()
		{
			if (!CanExecuteCommand())
				throw new SecurityException("Недостаточно полномочий для выполнения команды");

			DeleteUserLocksCommand cmd = new DeleteUserLocksCommand();
			// Blocks until the data portal call returns.
			cmd = DataPortal.Execute<DeleteUserLocksCommand>(cmd);
		}
		/// <summary>
		/// Execute the command
		/// </summary>
		public static void ExecuteAsync()
		{
			if (!CanExecuteCommand())
				throw new SecurityException("Недостаточно полномочий для выполнения команды ExecuteAsync");

			DeleteUserLocksCommand cmd = new DeleteUserLocksCommand();
			// The task returned by ExecuteAsync is not awaited, so control returns to the caller
			// before the server-side work finishes.
			DataPortal.ExecuteAsync<DeleteUserLocksCommand>(cmd);
		}
		#endregion

		#region Data Access
		/// <summary>
		/// Init instance
		/// </summary>
		private DeleteUserLocksCommand()
		{
			// The constructor runs on the calling side before the portal call, so the values sent
			// describe the client, not the server process.
			LoadProperty<string>(ComputerUserNameProperty, System.Environment.UserName);
			LoadProperty<string>(ComputerNameProperty, System.Environment.MachineName);
		}
		#endregion

		#region Properties
		/// <summary>
		/// Managed property registration; LoadProperty and ReadProperty bypass CSLA authorization
		/// and business rules, which is why the private setters use them.
		/// </summary>
		public static readonly PropertyInfo<string> ComputerUserNameProperty = RegisterProperty<string>(c => c.ComputerUserName);
		public string ComputerUserName
		{
			get { return ReadProperty<string>(ComputerUserNameProperty); }
			private set { LoadProperty<string>(ComputerUserNameProperty, value); }
		}

		public static readonly PropertyInfo<string> ComputerNameProperty = RegisterProperty<string>(c => c.ComputerName);
		public string ComputerName
		{
			get { return ReadProperty<string>(ComputerNameProperty); }
			private set { LoadProperty<string>(ComputerNameProperty, value); }
		}
		#endregion
	}
}
