/*
 * Deletes a power source record by its Guid. Execute builds a command holding the id and runs it
 * through the CSLA data portal, which the ObjectFactory attribute routes to the named server-side
 * factory.
 */
using System;
using System.Reflection;
using System.Security;
using Csla;
using Csla.Server;

namespace DrasaVex.Domain.Warrant.Command
{
	/// <summary>
	/// Команда удаления истока полномочия
	/// </summary>
    [Serializable]
    [ObjectFactory("DrasaVex.Server.Factory.Main.SqlServer.Warrant.Command.DeletePowerPlaceCommandFactory, DrasaVex.Server.Factory.Main.SqlServer")]
    public class DeletePowerPlaceCommand : CommandBase<DeletePowerPlaceCommand>
	{
		/// <summary>
		/// Идентификатор
		/// </summary>
		public static readonly PropertyInfo<Guid> PowerPlaceIdProperty = RegisterProperty<Guid>(p => p.PowerPlaceId);
		/// <summary>
		/// Идентификатор
		/// </summary>
		public Guid PowerPlaceId
		{
			get { return ReadProperty(PowerPlaceIdProperty); }
		}

		public DeletePowerPlaceCommand(Guid id)
		{
			// LoadProperty stores the id directly, bypassing CSLA authorization and business-rule
			// checks, so any Guid is accepted, Guid.Empty included.
			LoadProperty(PowerPlaceIdProperty, id);
		}

		/// <summary>
		/// Проверить возможность выполнения команды
		/// </summary>
		public static bool CanExecuteCommand()
		{
			return true;
		}

		/// <summary>
		/// Выполнить команду
		/// </summary>
		public static void Execute(Guid id)
		{
			if (!CanExecuteCommand())
				throw new SecurityException("Недостаточно полномочий для выполнения команды DeletePowerPlaceCommand");

			var command = new DeletePowerPlaceCommand(id);

			// Nothing is returned; failures from the portal surface as exceptions to the caller.
			command = DataPortal.Execute(command);
		}
	}
}
