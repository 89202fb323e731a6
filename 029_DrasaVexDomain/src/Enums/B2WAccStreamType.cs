namespace DrasaVex.Domain.Enums
{
	public enum B2WAccStreamType
	{
		/// <summary>
		/// Value 13 is skipped, and Warrants is 14. Do not assume the values are contiguous.
		/// </summary>
		None = 0,
		/// <summary>
		/// ФНС: декларации и бухгалтерская и СЧА
		/// </summary>
		Imns = 1,
		/// <summary>
		/// Ф2,3,6НДФЛ,ЕРСВ
		/// </summary>
		IndNdfl = 2,
		/// <summary>
		/// Росстат
		/// </summary>
		RosStat = 3,
		/// <summary>
		/// ПФР
		/// </summary>
		PfrFss = 4,
		/// <summary>
		/// ФСРАР
		/// </summary>
		Alcohol = 5,
		/// <summary>
		/// ИТ
		/// </summary>
		RosTech = 6,
		/// <summary>
		/// Регистары
		/// </summary>
		Registar = 7,
		/// <summary>
		/// HuntHub
		/// </summary>
		HuntHub = 8,
		/// <summary>
		/// Офр
		/// </summary>
		Ofr = 9,
		/// <summary>
		/// Финмониторинг (Росфинмониторинг)
		/// </summary>
		RFinMon = 10,
		/// <summary>
		/// Налоговый мониторинг
		/// </summary>
		TaxMon = 11,
		/// <summary>
		/// B2B-file
		/// </summary>
		B2B = 12,
		/// <summary>
		/// Доверительный управляющий (Warrants)
		/// </summary>
		Warrants = 14,
		Nalogovaya = Imns, ImnsReporting = Imns, FSSSvoda = PfrFss, PFRSvoda = IndNdfl, Statistika = RosStat, Pribrodnadzor = RosTech, Alcocontrol = Alcohol, BuhReporting = Alcohol, Registraciya = Registar, Edo = HuntHub, TnoMonitoring = TaxMon, Edo_B2B = B2B, MCh = Warrants,
	}
}
