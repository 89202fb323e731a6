/*
 * Sends an unlock request for one document through the CSLA data portal to the factory type named
 * in the ObjectFactory attribute. Unlike the lock command, it reads no Environment values. The
 * caller supplies the document id, user name, computer name and an optional lock id, either
 * directly to Execute or by passing a LockDocumentCommand to unlock, which copies those fields
 * from it. Nothing is returned to the caller.
 */
using System;
using System.Security;
using System.Security.Permissions;
using Csla;
using Csla.Data;
using Csla.Server;

namespace DrasaVex.Domain.DocumentLock.Command
{
	///<summary>
	/// UnLock Document
	/// </summary>
	[Serializable]
	[ObjectFactory("DrasaVex.Server.Factory.Main.SqlServer.DocumentLock.Command.UnlockDocumentCommandFactory, DrasaVex.Server.Factory.Main.SqlServer")]
	public class UnlockDocumentCommand : CommandBase<UnlockDocumentCommand>
	{
		#region Properties
		public static readonly PropertyInfo<Guid> DocumentIdProperty = RegisterProperty<Guid>(c => c.DocumentId);
		public Guid DocumentId
		{
			get { return ReadProperty<Guid>(DocumentIdProperty); }
			private set { LoadProperty<Guid>(DocumentIdProperty, value); }
		}

		public static readonly PropertyInfo<string> UserNameProperty = RegisterProperty<string>(c => c.UserName);
		public string UserName
		{
			get { return ReadProperty<string>(UserNameProperty); }
			private set { LoadProperty<string>(UserNameProperty, value); }
		}

		public static readonly PropertyInfo<string> CompNameProperty = RegisterProperty<string>(c => c.CompName);
		public string CompName
		{
			get { return ReadProperty<string>(CompNameProperty); }
			private set { LoadProperty<string>(CompNameProperty, value); }
		}

		public static readonly PropertyInfo<Guid?> LockIdProperty = RegisterProperty<Guid?>(c => c.LockId);
		public Guid? LockId
		{
			get { return ReadProperty<Guid?>(LockIdProperty); }
			private set { LoadProperty<Guid?>(LockIdProperty, value); }
		}
		#endregion
		
		/// <summary>
		/// Reuses the user and computer names the lock command captured at construction, plus its
		/// Id; cmd must not be null. Id converts implicitly to Guid?, so this path always passes a
		/// value, never null.
		/// </summary>
		public static void unlock(LockDocumentCommand cmd)
		{
			Execute(cmd.DocumentId, cmd.ComputerUserName, cmd.ComputerName, cmd.Id);
		}
		#region Allowed Actions
		/// <summary>
		/// Verify user can perform operation
		/// </summary>
		/// <returns></returns>
		public static bool CanExecuteCommand()
		{
			// Returns true unconditionally, so the SecurityException below is never thrown.
			return true;
		}

		/// <summary>
		/// Execute the command
		/// </summary>
		/// <param name="docId">Id of the document</param>
		/// <param name="userName">User name</param>
		/// <param name="compName">Computer name</param>
		/// <param name="lockId">Id of the lock</param>
		public static void Execute(Guid docId, string userName, string compName, Guid? lockId = null)
		{
			if (!CanExecuteCommand())
				throw new SecurityException("Недостаточно прав для выполнения команды");

			UnlockDocumentCommand cmd = new UnlockDocumentCommand(docId, userName, compName, lockId);
			cmd.BeforeServer();
			// Synchronous; the returned instance is kept so that AfterServer runs on the command
			// as it came back from the portal.
			cmd = Csla.DataPortal.Execute<UnlockDocumentCommand>(cmd);
			cmd.AfterServer();
		}
		#endregion

		#region Data Access
		/// <summary>
		/// Values are stored exactly as given; a null user name, computer name or lockId is not
		/// checked here.
		/// </summary>
		private UnlockDocumentCommand(Guid dockId, string userName, string compName, Guid? lockId = null)
		{
			LoadProperty<Guid>(DocumentIdProperty, dockId);
			LoadProperty<string>(UserNameProperty, userName);
			LoadProperty<string>(CompNameProperty, compName);
			LoadProperty<Guid?>(LockIdProperty, lockId);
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
