/*
 * Holds two period enums. PeriodType numbers reporting periods from 1 and has no member for 0, so
 * an unset field matches no name. PeriodTypeEx numbers months, quarters, half-years and the year
 * from 0 in calendar order, with each summary period placed right after the months it closes.
 */
namespace DrasaVex.Domain.Enums
{
    /// <summary> Периоды отправки документов в налоговую </summary>
    public enum PeriodType
    {
        /// <summary>Месяц</summary>
        Month = 1,

        /// <summary>
        /// Квартал
        /// </summary>
        Quarter = 2,

        /// <summary>
        /// Полугодие
        /// </summary>
        Semester = 3,

        /// <summary>
        /// Год
        /// </summary>
        Year = 4,

        RequestsAndLetters = 5,

        Others = 6,

        Else = 7,

        Documents = 8,
        /// <summary>
        /// Day to Semester_L continue the numbering at 9 to 12, after Documents (8).
        /// </summary>
        Day = 9, NoLimitC = 10, NoLimitE = 11, Semester_L = 12,
        QUARTER = Quarter, CalendarApril = 13, CalendarJuly = 14,
        Monthly = Month, Quarterly = Quarter, Halfyearly = Semester, Adj = Year,
        // names the desktop client (020) uses
        ptAll = 1000,
        /// <summary>
        /// ptCurr and ptOuter, like ptAll above, are their own numbers, 1001 and 1002, not aliases
        /// of the periods above.
        /// </summary>
        ptCurr = 1001,
        ptOuter = 1002,
        Год = Year,
        Квартал = Quarter,
        Месяц = Month,
        Полугодие = Semester,
    }

    public enum PeriodTypeEx
    {
        /// <summary>
        /// The values are not a month index: April is 4, not 3, because Quarter1 takes 3.
        /// </summary>
        January = 0,
        February = 1,
        March = 2,
        Quarter1 = 3,
        April = 4,
        May = 5,
        June = 6,
        Quarter2 = 7,
        FirstSemester = 8,
        July = 9,
        August = 10,
        September = 11,
        Quarter3 = 12,
        October = 13,
        November = 14,
        December = 15,
        Quarter4 = 16,
        SecondSemester = 17,
        Year = 18,
        Others = 19,
        Else = 20,
        RequestsAndLetters = 21,
        Documents = 22,
        // names the desktop client (020) uses
        pte10M = October,
        pte11M = November,
        /// <summary>
        /// pte13M to pte15M take the new numbers 1000 to 1002 instead of aliasing a period.
        /// </summary>
        pte13M = 1000,
        pte14M = 1001,
        pte15M = 1002,
        pte1M = January,
        pte2M = February,
        pte3M = March,
        pte4M = April,
        pte5M = May,
        pte6M = June,
        pte9M = September,
        /// <summary>
        /// pte_12M is Year (18). pte_9M is Quarter3 (12), unlike pte9M, which is September (11).
        /// </summary>
        pte_12M = Year,
        pte_3M = Quarter1,
        pte_6M = FirstSemester,
        pte_9M = Quarter3,
    }
}
