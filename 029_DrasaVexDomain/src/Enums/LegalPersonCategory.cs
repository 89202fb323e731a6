namespace DrasaVex.Domain.Enums
{
	/// <summary>
	/// Категории юр лиц
	/// </summary>
	public enum LegalPersonCategory
	{
		/// <summary>
		/// Ор. юр.
		/// </summary>
		Osno = 0,
		/// <summary>
		/// Кредитная организация (банк)
		/// </summary>
		Credit = 1,
		/// <summary>
		/// СК
		/// </summary>
		Insurance = 2,
		/// <summary>
		/// Бюджетная организация
		/// </summary>
		Budget = 3,
		/// <summary>
		/// Представительство ин. орг.
		/// </summary>
		ForeignOrgRep = 4,
		/// <summary>
		/// Упрощеное юр.лицо
		/// </summary>
		Usno = 5,
		/// <summary>
		/// Негосударственный пенсионный фонд
		/// </summary>
		NongovPf = 6,
		None = -1,
	}
}
