namespace DrasaVex.Domain.Value.Command {
	using System;

	using Csla;
	using Csla.Server;

	/// <summary>
	/// Команда записи значения настройки по ключу.
	/// </summary>
	[Serializable]
	[ObjectFactory("DrasaVex.Server.Factory.Main.SqlServer.Value.Command.UpdateValueFactory, DrasaVex.Server.Factory.Main.SqlServer")]
	public class UpdateValue : CommandBase<UpdateValue> {
		public static readonly PropertyInfo<string> propKey = RegisterProperty<string>(c => c.Key);
		public static readonly PropertyInfo<string> propValue = RegisterProperty<string>(c => c.Value);

		/// <summary>
		/// Записать значение настройки.
		/// </summary>
		/// <param name="key">Ключ настройки</param>
		/// <param name="value">Значение настройки</param>
		public static void Execute(string key, string value) {
			// The command runs through the DataPortal. The returned instance replaces the local
			// one, so AfterServer sees the server's state.
			var command = new UpdateValue(key, value);
			command.BeforeServer();
			command = DataPortal.Execute(command);
			command.AfterServer();
		}

		/// <summary>
		/// The properties are loaded without rule checks. The key and the value are stored as
		/// given, including null.
		/// </summary>
		public UpdateValue(string key, string value) {
			LoadProperty(propKey, key);
			LoadProperty(propValue, value);
		}

		/// <summary>
		/// Ключ настройки
		/// </summary>
		public string Key {
			get { return ReadProperty(propKey); }
		}

		/// <summary>
		/// Значение настройки
		/// </summary>
		public string Value {
			get { return ReadProperty(propValue); }
		}

		private void BeforeServer() {
		}

		private void AfterServer() {
		}
	}
}
