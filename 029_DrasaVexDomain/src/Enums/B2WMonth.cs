namespace DrasaVex.Domain.Enums
{
	public enum B2WMonth
	{
		/// <summary>
		/// Months are 1 to 12 and quarters are 13 to 16. The values from 17 upward are period
		/// buckets that are not calendar dates.
		/// </summary>
		None = 0,
		Any = None,
		mvNone = None,
		Month01 = 1,
		Month1 = Month01,
		January = Month01,
		Month02 = 2,
		Month2 = Month02,
		February = Month02,
		Month03 = 3,
		Month3 = Month03,
		March = Month03,
		Martch = Month03,
		Month04 = 4,
		Month4 = Month04,
		April = Month04,
		Month05 = 5,
		Month5 = Month05,
		May = Month05,
		Month06 = 6,
		Month6 = Month06,
		June = Month06,
		Month07 = 7,
		Month7 = Month07,
		July = Month07,
		Month08 = 8,
		Month8 = Month08,
		August = Month08,
		Month09 = 9,
		Month9 = Month09,
		September = Month09,
		Month10 = 10,
		October = Month10,
		Month11 = 11,
		November = Month11,
		Month12 = 12,
		December = Month12,
		Quartal1 = 13,
		Q1 = Quartal1,
		Quartal2 = 14,
		Q2 = Quartal2,
		Quartal3 = 15,
		Q3 = Quartal3,
		Quartal4 = 16,
		Q4 = Quartal4,
		OtherInYear = 17, //  6] 23.08.2017 Пер. лет квартал прочее за год
		Year = OtherInYear,
		GlobalOther = 18,
		GlobalOtherPeriod = GlobalOther,
		OtherPokazateli = GlobalOther,
		/// <summary>
		/// The half-year values come after the other-period values, so numeric order is not
		/// chronological order.
		/// </summary>
		HalfYear1 = 19, //  4] 23.08.2017 Пер. лет квартал 1 полугодие
		H1 = HalfYear1,
		HalfYear2 = 20, //  5] 23.08.2017 Пер. лет квартал 2 полугодие
		H2 = HalfYear2,
		ReqsLetters = 21,
		PfrMasters = 22,
		PfrEndDocs = 23,
		RegDocs = 24,
		MonthZero = 25,
		QZero = 26
	}
}
