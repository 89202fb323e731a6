namespace DrasaVex.Server.Solver.Gears
{
	#region Константы

	internal static class IntSolverConsts
	{
		/// <summary>
		/// Первый месяц доступной таблицы лимитов.
		/// </summary>
		public const int cMinLicTableYear = 2018;
		public const int cMinLicTableMonth = 1;
		/// <summary>
		/// Months counted from year zero with a zero-based month: 2018 * 12 + 1 - 1 = 24216. The
		/// last timer is 24216 + 121 - 1 = 24336, which is January 2028, and both ends are
		/// included. Subtracting cLicTableOffset turns these timers into table indices 0 to 120.
		/// </summary>
		public const int cMinLicTableTimer = cMinLicTableYear * 12 + cMinLicTableMonth - 1;
		
		/// <summary>
		/// Количество месяцев, в которых есть информация в таблице лимитов.
		/// </summary>
		public const int cLicTableLength = 121;

		/// <summary>
		/// Последний месяц доступной таблицы лимитов. 
		/// </summary>
		public const int cMaxLicTableTimer = cMinLicTableTimer + cLicTableLength - 1;

		/// <summary>
		/// Смещение для таблицы лимитов. 
		/// Месячный таймер будет считаться исходя из него.
		/// </summary>
		public const int cLicTableOffset = cMinLicTableTimer;
			
		/// <summary>
		/// Период оперативной оплаты.
		/// </summary>
		public const int cPaymentGap = 2;
		
		/// <summary>
		/// Документы за пределом таблицы лимитов.
		/// В месяцах.
		/// </summary>
		public const int cOtherDocsDelta = 12;

		/// <summary>
		/// Документы за пределом таблицы лимитов, но не превышающие указанного периода. 
		/// В месяцах.
		/// </summary>
		public const int cOldPeriodDelta = 6;

		/// <summary>
		/// Количество свободных потоков доступа.
		/// </summary>
		public const int cMaximumFreeAccStreams_Moscow = 1;
		public const int cMaximumFreeAccStreams_NonMoscow = 2;

		/// <summary>
		/// Стандартные значения лимитов на количество документов.
		/// </summary>
		
		public const int cDocsLimit_Default_Month = 1;
		public const int cDocsLimit_Default_Quartal_Moscow = 6;
		public const int cDocsLimit_Default_Quartal_NonMoscow = 7;
		public const int cDocsLimit_Default_Year = 11;
		/// <summary>
		/// These use a large finite count, not the -1 used below for no limit, so they stay
		/// ordinary positive numbers.
		/// </summary>
		public const int cDocsLimit_Default_OtherInYear = 1000000000;
		public const int cDocsLimit_Default_ReqsLetters = 1000000000;
		public const int cDocsLimit_Default_GlobalOther = 1000000000;
		
		public const int cDocsLimit_PfrMasters = 1000000000;
		
		/// <summary>
		/// Zero here is a real quota of no documents and is not the -1 no-limit marker. The two
		/// mean opposite things, so they must not be swapped.
		/// </summary>
		public const int cDocsLimit_Imns_Month = 0;
		public const int cDocsLimit_Imns_Quartal_Moscow = 2;
		public const int cDocsLimit_Imns_Quartal_NonMoscow = 2;
		public const int cDocsLimit_Imns_Year = 3;
		
		public const int cDocsLimit_PfrFss_Month = 1;
		public const int cDocsLimit_PfrFss_Quartal_Moscow = 1;
		public const int cDocsLimit_PfrFss_Quartal_NonMoscow = 1;
		public const int cDocsLimit_PfrFss_Year = 1;
		
		public const int cDocsLimit_Rosstat_Month = 1;
		public const int cDocsLimit_Rosstat_Quartal_Moscow = 1;
		public const int cDocsLimit_Rosstat_Quartal_NonMoscow = 1;
		public const int cDocsLimit_Rosstat_Year = 1;
		
		public const int cDocsLimit_Alcohol_Month = 2;
		public const int cDocsLimit_Alcohol_Quartal = 2;
		public const int cDocsLimit_Alcohol_Year = 2;
		
		public const int cDocsLimit_RosTech_Month = 1000000000;
		public const int cDocsLimit_RosTech_Quartal = 1000000000;
		public const int cDocsLimit_RosTech_Year = 1000000000;
		
		public const int cDocsLimit_Ofr_Quartal = 2;

		/// <summary>
		/// Лимиты на динамику.
		/// </summary>
		public const int cDynamicLimit_Rows = 1;
		public const int cDynamicLimit_Tables = 1;
		
		public const int cAlcoDynamicLimit_Rows = 5;
		public const int cAlcoDynamicLimit_Tables = 2;
		
		public const int cUsnoFuksDynamicsLimit_Rows = 4;
		public const int cUsnoFuksDynamicsLimit_Tables = 4;
		
		public const int cImnsFuksDynamicsLimit_Rows = 4;
		public const int cImnsFuksDynamicsLimit_Tables = 4;
		
		/// <summary>
		/// Значения лимита НДС (в рублях).
		/// -1 (inf) означает, что источник данных не ограничивается.
		/// </summary>
		public const int cNdsLimit_Free = 1;
		public const int cNdsLimit_Plus = 10_000;
		public const int cNdsLimit_Prof = 100_000;
		public const int cNdsLimit_Premium = 250_000;
		public const int cNdsLimit_BigData = -1;
		
		/// <summary>
		/// Значения лимита по прибыли.
		/// -1 (inf) означает, что источник данных не ограничивается.
		/// </summary>
		public const int cProfitLimit_Free = 1;
		public const int cProfitLimit_Light = 1_000;
		public const int cProfitLimit_Standard = 50_000;
		public const int cProfitLimit_Prof = -1;
		
		/// <summary>
		/// Значения лимитов в Фатке и Кредите.
		/// </summary>
		public const int cFatcaLimit_Free = 0;
		public const int cFatcaLimit_Minimal = 1;
		public const int cFatcaLimit_Standard = 20;
		public const int cFatcaLimit_Advanced = -1;
		public const int cFatcaLimit_BigData = -1;
		
		public const int cCrsLimit_Free = 4;
		public const int cCrsLimit_Minimal = 100;
		public const int cCrsLimit_Standard = 500;
		public const int cCrsLimit_Advanced = -1;
		public const int cCrsLimit_BigData = -1;

		/// <summary>
		/// Параметры совместного доступа к документам.
		/// </summary>
		public const int cSharingStatRange = 90;
		public const int cSharingUsersGap = 1;
		public const int cSharingGrayUsersCount = 1;
		
		/// <summary>
		/// Лимиты на количество документов. -1 (inf) означает отсутствие ограничения.
		/// </summary>
		public const int cTaxmonDocLimit_Free = 0;
		public const int cTaxmonDocLimit_Gray = 1;
		public const int cTaxmonDocLimit_Start = 3;
		public const int cTaxmonDocLimit_Plus = 6;
		public const int cTaxmonDocLimit_Prof = 9;
		public const int cTaxmonDocLimit_Premium = -1;

		/// <summary>
		/// Лимит на количество просматриваемых персон.
		/// </summary>
		public const int cPfrGrayPersonsLimit = 1;
		public const int cTaxmonDynLimit_Free = 1;
	
		/// <summary>
		/// Лимит на количество просматриваемых КПП в спиртовом реестре.		
		/// </summary>
		public const int cAlcoGrayKppsLimit = 1;
	}
	
	/// <summary>
	/// Unnumbered members take 0 to 4 in declaration order, so None is the default value. New
	/// members go at the end to keep the values of existing ones. DontChange is pinned to -1 to
	/// stay outside that range.
	/// </summary>
	internal enum PeriodItemType 
	{ 
		None, 
		Gray, 
		SingleProf, 
		MultiProf, 
		Gift, 
		DontChange = -1 
	};

	#endregion
}
