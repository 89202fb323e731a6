using System;
using System.Reflection;
using System.Security;
using Csla;
using Csla.Server;

namespace DrasaVex.Domain.Warrant.Command
{
	/// <summary>
	/// Команда клонирования доверенности
	/// </summary>
    [Serializable]
    [ObjectFactory("DrasaVex.Server.Factory.Main.SqlServer.Warrant.Command.CloneWarrantCommandFactory, DrasaVex.Server.Factory.Main.SqlServer")]
	public class CloneWarrantCommand : CommandBase<CloneWarrantCommand>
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
			// Set only through the constructor, so the id to clone is fixed once the command
			// exists.
			get { return ReadProperty(WarrantIdProperty); }
		}

		/// <summary>
		/// Идентификатор новой доверенности.
		/// </summary>
		public static readonly PropertyInfo<Guid?> NewWarrantIdProperty = RegisterProperty<Guid?>(p => p.NewWarrantId);
		/// <summary>
		/// Идентификатор новой доверенности.
		/// </summary>
		public Guid? NewWarrantId
		{
			// Nullable; null after execution means the server produced no new warrant id.
			get { return ReadProperty(NewWarrantIdProperty); }
		}

	    /// <summary>
	    /// Конструктор
	    /// </summary>
	    /// <param name="id">Идентификатор доверенности</param>
	    public CloneWarrantCommand(Guid id)
	    {
	        LoadProperty(WarrantIdProperty, id);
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
		public static Guid? Execute(Guid id)
		{
			// Always true here, so the SecurityException branch is never reached unless this check
			// changes.
			if (!CanExecuteCommand())
				throw new SecurityException("Недостаточно полномочий для выполнения команды CloneWarrantCommand");

            var command = new CloneWarrantCommand(id);

            command = DataPortal.Execute(command);

            // The result must be read from the returned instance, since DataPortal.Execute gives
            // back a new object with the server result.
            return command.NewWarrantId;

		}
	}
}
