namespace DrasaVex.Domain.Enums
{
	/// <summary>
	/// Единый прикладной справочник для перечислений
	/// </summary>
	/// <remarks>
	/// Обновлять только после согласования
	/// Версия прикладного перечня: 2012 г.
	/// </remarks>
	public enum DocumentUnit
	{
		/// <summary>
		/// Рубли
		/// </summary>
		Rubles,
		/// <summary>
		/// Тыс. руб.
		/// </summary>
		ThousandRubles,
		/// <summary>
		/// Млн. руб.
		/// </summary>
		MillionRubles,
		/// <summary>
		/// Пустое значение
		/// </summary>
		Empty,
		All = 100,
		None = Empty, Undefined = Empty, Rb = Rubles, ThousandRb = ThousandRubles,
		NonNumeric = Empty,
		RESNOMINATION = Rubles, THSRUB = ThousandRubles, THSUSD = MillionRubles,
		Ones = Rubles, Thousands = ThousandRubles, Millions = MillionRubles,
		// names the desktop client (020) uses
		Unknown = Empty,
		Мил = MillionRubles,
		Млрд = 1000,
		Рубли = Rubles,
		Тыс = ThousandRubles,
		Rubbles = Rubles,
	}
}
