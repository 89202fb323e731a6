/*
 * Sends a subject Guid through the CSLA data portal, which hands the command to the server factory
 * named in the ObjectFactory attribute.
 */
using System;

using System.Security;
using Csla;
using Csla.Server;

namespace DrasaVex.Domain.Envoy.Command
{
	[Serializable]
	[ObjectFactory("DrasaVex.Server.Factory.Main.SqlServer.Envoy.Command.DeleteInvoyCommandFactory, DrasaVex.Server.Factory.Main.SqlServer")]
	public class DeleteInvoyCommand : CommandBase<DeleteInvoyCommand>
	{
		public static readonly PropertyInfo<Guid> IdProperty = RegisterProperty<Guid>(c => c.SubjectId);

		public static bool CanExecuteCommand()
		{
			return true;
		}

		/// <summary>
		/// CanExecuteCommand always returns true, so the SecurityException branch cannot trigger.
		/// BeforeServer and AfterServer are empty hooks around the portal call.
		/// </summary>
		public static void Execute(Guid subjectId )
		{
			if (!CanExecuteCommand())
				throw new SecurityException("Недостаточно полномочий для выполнения команды");

			DeleteInvoyCommand cmd = new DeleteInvoyCommand(subjectId);

			cmd.BeforeServer();
			// The returned instance replaces cmd because a remote portal sends the executed
			// command back as a separate object.
			cmd = DataPortal.Execute(cmd);

			cmd.AfterServer();
		}

		private DeleteInvoyCommand(Guid id)
		{
			this.LoadProperty(IdProperty, id);
		}

		public Guid SubjectId
		{
			get { return ReadProperty(IdProperty); }
			set { LoadProperty(IdProperty, value); }
		}

		private void BeforeServer()
		{ }

		private void AfterServer()
		{ }
	}
}
