/*
 * Deletes a warrant by its Guid by wrapping the id in a command and passing it to the CSLA data
 * portal, which the ObjectFactory attribute directs to the named server factory.
 */
using System;
using System.Reflection;
using System.Security;
using Csla;
using Csla.Server;

namespace DrasaVex.Domain.Warrant.Command
{
	/// <summary>
	/// Команда удаления доверенности
	/// </summary>
    [Serializable]
    [ObjectFactory("DrasaVex.Server.Factory.Main.SqlServer.Warrant.Command.DeleteWarrantCommandFactory, DrasaVex.Server.Factory.Main.SqlServer")]
	public class DeleteWarrantCommand : CommandBase<DeleteWarrantCommand>
	{
		/// <summary>
		/// Идентификатор доверенности
		/// </summary>
		public static readonly PropertyInfo<Guid> WarrantIdProperty = RegisterProperty<Guid>(p => p.WarrantId);
		/// <summary>
		/// Идентификатор доверенности
		/// </summary>
		public Guid WarrantId
		{
			get { return ReadProperty(WarrantIdProperty); }
		}

	    public DeleteWarrantCommand(Guid id)
	    {
	        LoadProperty(WarrantIdProperty, id);
	    }

		/// <summary>
		/// Проверить возможность выполнения команды
		/// </summary>
		public static bool CanExecuteCommand()
		{
			// This always returns true, so the permission check in Execute never throws.
			return true;
		}

		/// <summary>
		/// Выполнить команду
		/// </summary>
		public static void Execute(Guid id)
		{
			if (!CanExecuteCommand())
				throw new SecurityException("Недостаточно полномочий для выполнения команды DeleteWarrantCommand");

			var command = new DeleteWarrantCommand(id);

			// The call returns no value to the caller; errors raised during execution on the
			// portal propagate as exceptions.
			command = DataPortal.Execute(command);
		}
	}
}
