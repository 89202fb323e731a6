namespace DrasaVex.Domain.Enums
{
	public enum B2WMonth
	{
		/// <summary>
		/// Months are 1 to 12 and quarters are 13 to 16. The values from 17 upward are period
		/// buckets that are not calendar dates.
		/// </summary>
		None = 0,
		Month01 = 1,
		Month02 = 2,
		Month03 = 3,
		Month04 = 4,
		Month05 = 5,
		Month06 = 6,
		Month07 = 7,
		Month08 = 8,
		Month09 = 9,
		Month10 = 10,
		Month11 = 11,
		Month12 = 12,
		Quartal1 = 13,
		Quartal2 = 14,
		Quartal3 = 15,
		Quartal4 = 16,
		OtherInYear = 17, //  6] 23.08.2017 Пер. лет квартал прочее за год
		GlobalOther = 18,
		/// <summary>
		/// The half-year values come after the other-period values, so numeric order is not
		/// chronological order.
		/// </summary>
		HalfYear1 = 19, //  4] 23.08.2017 Пер. лет квартал 1 полугодие
		HalfYear2 = 20, //  5] 23.08.2017 Пер. лет квартал 2 полугодие
		ReqsLetters = 21,
		PfrMasters = 22,
		PfrEndDocs = 23,
		RegDocs = 24,
		// other names the callers use for the same codes
		January = Month01, Jan = Month01, I = Month01, Month01_Jan = Month01,
		February = Month02, Feb = Month02, II = Month02, Month02_Feb = Month02,
		March = Month03, Mar = Month03, III = Month03, Month03_Mar = Month03,
		April = Month04, Apr = Month04, IV = Month04, Month04_Apr = Month04,
		May = Month05, V = Month05, Month05_May = Month05,
		June = Month06, Jun = Month06, VI = Month06, Month06_Jun = Month06,
		July = Month07, Jul = Month07, VII = Month07, Month07_Jul = Month07,
		August = Month08, Aug = Month08, VIII = Month08, Month08_Aug = Month08,
		September = Month09, Sep = Month09, IX = Month09, Month09_Sep = Month09,
		October = Month10, Oct = Month10, X = Month10, Month10_Oct = Month10,
		November = Month11, Nov = Month11, XI = Month11, Month11_Nov = Month11,
		December = Month12, Dec = Month12, XII = Month12, Month12_Dec = Month12,
		Q1 = Quartal1, Quarter_1 = Quartal1, I_QUARTAL = Quartal1, Month13_Q1 = Quartal1,
		Q2 = Quartal2, Quarter_2 = Quartal2, II_QUARTAL = Quartal2, Month14_Q2 = Quartal2,
		Q3 = Quartal3, Quarter_3 = Quartal3, III_QUARTAL = Quartal3, Month15_Q3 = Quartal3,
		Q4 = Quartal4, Quarter_4 = Quartal4, IV_QUARTAL = Quartal4, Month16_Q4 = Quartal4,
		NULL = None, NONE = None, Nothing = GlobalOther, NO_LIMIT = GlobalOther,
		Other = OtherInYear, Year = OtherInYear, YEAR = OtherInYear, Month17_Year = OtherInYear,
		First_Half_year = HalfYear1, I_PART_YEAR = HalfYear1, Second_Half_year = HalfYear2, II_PART_YEAR = HalfYear2,
		Correspondence = ReqsLetters, Template = PfrMasters, Definitive = PfrEndDocs, HistorySales = RegDocs,
		// a period counted from the start (no year limit at its beginning)
		FROM_INITIAL = 25,
	}
}
