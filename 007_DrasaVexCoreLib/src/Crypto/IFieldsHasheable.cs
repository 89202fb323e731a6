namespace DrasaVex.CoreLib.Crypto
{
	/// <summary>
	/// Простой интерфейс, через который добавляется всё содержимое класса в
	/// расчёт его хэш-суммы.
	/// </summary>
	public interface IFieldsHasheable
	{
		/// <summary>
		/// Добавляет коды всех своих публичных полей в аргумент для дальнейшего
		/// подсчёта суммы.
		/// </summary>
		void AddToHasher(FieldsHasher aHasher);
	}
}
