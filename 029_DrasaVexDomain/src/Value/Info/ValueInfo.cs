/*
 * Holds one setting's key and value as a read-only CSLA object; the ObjectFactory attribute points
 * the data portal at a server factory, given by type name, that builds it, and both properties are
 * set once in the constructor.
 */
namespace DrasaVex.Domain.Value.Info {
	using System;

	using Csla;
	using Csla.Server;

	/// <summary>
	/// Значение настройки, прочитанное по ключу.
	/// </summary>
	[Serializable]
	[ObjectFactory("DrasaVex.Server.Factory.Main.SqlServer.Value.Info.ValueInfoFactory, DrasaVex.Server.Factory.Main.SqlServer")]
	public class ValueInfo : ReadOnlyBase<ValueInfo> {
		public static readonly PropertyInfo<string> propKey = RegisterProperty<string>(c => c.Key);
		public static readonly PropertyInfo<string> propValue = RegisterProperty<string>(c => c.Value);

		/// <summary>
		/// LoadProperty writes the registered fields directly, since the read-only class exposes no
		/// setters.
		/// </summary>
		public ValueInfo(string key, string value) {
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
	}
}
