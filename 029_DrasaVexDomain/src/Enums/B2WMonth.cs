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
		RegDocs = 24
	}
}
