namespace DrasaVex.Domain.Enums
{
	/// <summary>
	/// The values start at 1, so 0 is not a valid search mode.
	/// </summary>
	public enum BigDataSearchType
	{
		/// <summary>
		/// Включает совпадение
		/// </summary>
		IncludeContext = 1,
		/// <summary>
		/// Начинается с запрашиваемой строки
		/// </summary>
		BeginContext = 2,
		/// <summary>
		/// Заканчивается на запрашиваемую строку
		/// </summary>
		EndContext = 3,
		/// <summary>
		/// Равенество
		/// </summary>
		EqualityContext = 4
	}
}
