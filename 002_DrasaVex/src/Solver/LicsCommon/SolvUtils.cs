/*
 * Helpers for license arithmetic over months, counts and anchors. A timer is an absolute month
 * index, year * 12 + month - 1, so consecutive months differ by one and shifting by months or
 * quarters is plain addition. The period helpers map a B2WMonth value (a single month, quarter,
 * half or year) to a first and last month before converting. Counts use -1 for unlimited, and the
 * Max and Enrich helpers either carry it through or replace it with 1000000000 so that ordinary
 * comparisons work. Anchor normalization, a global-period check and genitive count phrases round
 * out the class.
 */
using DrasaVex.CoreLib;
using DrasaVex.Domain.Enums;
using DrasaVex.Server.Solver.Server;
using System;

namespace DrasaVex.Solver.LicsCommon {
    internal static class SolvUtils
    {
        /// <summary>
        /// Inclusive start and end timers of one period.
        /// </summary>
        public struct PeriodTimers
        {
            public int Start;
            public int End;
        }

        /// <summary>
        /// Example: year 10 and month 3 give 120 + 3 - 1 = 122. January of year 11 gives 132, so
        /// December of year 10 is 131.
        /// </summary>
        public static int YearAndMonthToTimer(int aYear, int aMonthNum)
        {
            return (aYear * 12) + aMonthNum - 1;
        }
        /// <summary>
        /// Uses the period's last month, for example month 6 for Q2.
        /// </summary>
        public static int YearAndMonthToTimer(int aYear, B2WMonth aMonthID)
        {
            return (aYear * 12) + GetMonthNum(aMonthID) - 1;
        }
        /// <summary>
        /// Quarters resolve to their last month, but halves and the whole year resolve to their
        /// first month; for example, H2 gives month 7.
        /// </summary>
        public static int YearAndMonthToTimer_Special(int aYear, B2WMonth aMonthID)
        {
            return (aYear * 12) + GetMonthNum_Special(aMonthID) - 1;
        }
        /// <summary>
        /// When aStart is true the period's first month is used; otherwise its last month is used.
        /// </summary>
        public static int YearAndMonthToTimer(int aYear, B2WMonth aMonthID, bool aStart)
        {
            return (aYear * 12) + GetMonthNum(aMonthID, aStart) - 1;
        }

        public static int ShiftTimerByMonth(int aTimer, int aShiftBy)
        {
            return aTimer + aShiftBy;
        }

        public static int ShiftTimerByQuartal(int aTimer, int aShiftBy)
        {
            // Example: timer 122 shifted by -2 quarters gives 116, six months earlier.
            return aTimer + (aShiftBy * 3);
        }

        public static PeriodTimers PeriodToTimer(int aYear, B2WMonth aMonthID)
        {
            int xMonth1;
            int xMonth2;
            GetPeriodMonthNums(aMonthID, out xMonth1, out xMonth2);
            // Example: year 10 and H1 give months 1 and 6, so Start is 120 and End is 125.
            return new PeriodTimers() { Start = (aYear * 12) + xMonth1 - 1, End = (aYear * 12) + xMonth2 - 1 };
        }
        public static void PeriodToTimer(int aYear, B2WMonth aMonthID, out int rTimer1, out int rTimer2)
        {
            int xMonth1;
            int xMonth2;
            GetPeriodMonthNums(aMonthID, out xMonth1, out xMonth2);
            rTimer1 = (aYear * 12) + xMonth1 - 1;
            rTimer2 = (aYear * 12) + xMonth2 - 1;
        }

        /// <summary>
        /// Maps the unlimited marker -1 to 1000000000 and returns every other value as it is,
        /// including other negative values.
        /// </summary>
        public static int Deinfinite(this int aCount)
        {
            if (aCount == -1)
            {
                return 1000000000;
            }
            else
                return aCount;
        }

        /// <summary>
        /// Unlimited wins if either side is -1; otherwise the larger value is returned. For
        /// example, (5, 8) gives 8 and (5, -1) gives -1.
        /// </summary>
        public static int MaxInfinable(int aCount1, int aCount2)
        {
            if (aCount1 == -1)
            {
                return -1;
            }
            if (aCount2 == -1)
            {
                return -1;
            }
            if (aCount1 > aCount2)
                return aCount1;
            else
                return aCount2;
        }

        /// <summary>
        /// Raises rDestCount to aSrcCount in place. A destination of -1 stays -1, and a source of
        /// -1 turns the destination into -1.
        /// </summary>
        public static void EnrichInfinable(ref int rDestCount, int aSrcCount)
        {
            if (rDestCount == -1)
            {
                return;
            }
            if (aSrcCount == -1)
            {
                rDestCount = -1;
                return;
            }
            if (aSrcCount > rDestCount)
                rDestCount = aSrcCount;
        }

        /// <summary>
        /// Like EnrichInfinable, but the result is always finite. A -1 destination becomes
        /// 1000000000 without looking at the source, and a -1 source competes as 1000000000; for
        /// example, destination 5 and source -1 give 1000000000.
        /// </summary>
        public static void EnrichAndDeinfinite(ref int rDestCount, int aSrcCount)
        {
            if (rDestCount == -1)
            {
                rDestCount = Deinfinite(rDestCount);
                return;
            }
            aSrcCount = Deinfinite(aSrcCount);
            if (aSrcCount > rDestCount)
                rDestCount = aSrcCount;
        }

        /// <summary>
        /// Accepts both the -1 marker and the values Deinfinite produces, so a count is recognized
        /// as unlimited both before and after conversion.
        /// </summary>
        public static bool IsUnlimited(this int aCount)
        {
            return (aCount == -1) || (aCount >= 1000000000);
        }

        /// <summary>
        /// Example: Q3 gives 7 when aStart is true and 9 otherwise. Values not listed fall back to
        /// 1 or 12, the bounds of a whole year.
        /// </summary>
        public static int GetMonthNum(B2WMonth aMonthID, bool aStart = false)
        {
            if (aStart)
            {
                switch (aMonthID)
                {
                    case B2WMonth.Q1: return 1;
                    case B2WMonth.Q2: return 4;
                    case B2WMonth.Q3: return 7;
                    case B2WMonth.Q4: return 10;
                    case B2WMonth.January: return 1;
                    case B2WMonth.February: return 2;
                    case B2WMonth.March: return 3;
                    case B2WMonth.April: return 4;
                    case B2WMonth.May: return 5;
                    case B2WMonth.June: return 6;
                    case B2WMonth.July: return 7;
                    case B2WMonth.August: return 8;
                    case B2WMonth.September: return 9;
                    case B2WMonth.October: return 10;
                    case B2WMonth.November: return 11;
                    case B2WMonth.December: return 12;
                    case B2WMonth.H1: return 1;
                    case B2WMonth.H2: return 7;
                    case B2WMonth.Year: return 1;
                    default: return 1;
                }
            }
            else
            {
                switch (aMonthID)
                {
                    case B2WMonth.Q1: return 3;
                    case B2WMonth.Q2: return 6;
                    case B2WMonth.Q3: return 9;
                    case B2WMonth.Q4: return 12;
                    case B2WMonth.January: return 1;
                    case B2WMonth.February: return 2;
                    case B2WMonth.March: return 3;
                    case B2WMonth.April: return 4;
                    case B2WMonth.May: return 5;
                    case B2WMonth.June: return 6;
                    case B2WMonth.July: return 7;
                    case B2WMonth.August: return 8;
                    case B2WMonth.September: return 9;
                    case B2WMonth.October: return 10;
                    case B2WMonth.November: return 11;
                    case B2WMonth.December: return 12;
                    case B2WMonth.H1: return 6;
                    case B2WMonth.H2: return 12;
                    case B2WMonth.Year: return 12;
                    default: return 12;
                }
            }
        }

        /// <summary>
        /// Differs from GetMonthNum with aStart false only for H1, H2, Year and values not listed,
        /// which here return the first month of their period.
        /// </summary>
        public static int GetMonthNum_Special(B2WMonth aMonthID)
        {
            switch (aMonthID)
            {
                case B2WMonth.Q1: return 3;
                case B2WMonth.Q2: return 6;
                case B2WMonth.Q3: return 9;
                case B2WMonth.Q4: return 12;
                case B2WMonth.January: return 1;
                case B2WMonth.February: return 2;
                case B2WMonth.March: return 3;
                case B2WMonth.April: return 4;
                case B2WMonth.May: return 5;
                case B2WMonth.June: return 6;
                case B2WMonth.July: return 7;
                case B2WMonth.August: return 8;
                case B2WMonth.September: return 9;
                case B2WMonth.October: return 10;
                case B2WMonth.November: return 11;
                case B2WMonth.December: return 12;
                case B2WMonth.H1: return 1;
                case B2WMonth.H2: return 7;
                case B2WMonth.Year: return 1;
                default: return 1;
            }
        }

        public static void GetPeriodMonthNums(B2WMonth aMonthID, out int rMonth1, out int rMonth2)
        {
            switch (aMonthID)
            {
                case B2WMonth.Q1: rMonth1 = 1; rMonth2 = 3; return;
                case B2WMonth.Q2: rMonth1 = 4; rMonth2 = 6; return;
                case B2WMonth.Q3: rMonth1 = 7; rMonth2 = 9; return;
                case B2WMonth.Q4: rMonth1 = 10; rMonth2 = 12; return;
                case B2WMonth.January: rMonth1 = 1; rMonth2 = 1; return;
                case B2WMonth.February: rMonth1 = 2; rMonth2 = 2; return;
                case B2WMonth.March: rMonth1 = 3; rMonth2 = 3; return;
                case B2WMonth.April: rMonth1 = 4; rMonth2 = 4; return;
                case B2WMonth.May: rMonth1 = 5; rMonth2 = 5; return;
                case B2WMonth.June: rMonth1 = 6; rMonth2 = 6; return;
                case B2WMonth.July: rMonth1 = 7; rMonth2 = 7; return;
                case B2WMonth.August: rMonth1 = 8; rMonth2 = 8; return;
                case B2WMonth.September: rMonth1 = 9; rMonth2 = 9; return;
                case B2WMonth.October: rMonth1 = 10; rMonth2 = 10; return;
                case B2WMonth.November: rMonth1 = 11; rMonth2 = 11; return;
                case B2WMonth.December: rMonth1 = 12; rMonth2 = 12; return;
                case B2WMonth.H1: rMonth1 = 1; rMonth2 = 6; return;
                case B2WMonth.H2: rMonth1 = 7; rMonth2 = 12; return;
                case B2WMonth.Year: rMonth1 = 1; rMonth2 = 12; return;
                // Values not listed are treated as the whole year.
                default: rMonth1 = 1; rMonth2 = 12; return;
            }
        }

        /// <summary>
        /// Separator and whitespace characters that are stripped from anchors.
        /// </summary>
        private static char[] fCharsToDeleteFromAnchor = new char[] {' ', '-', ':', '.', ',', '/', '\t', '\r', '\n'};
        public static string NormalizeAnchor(string aAnchor)
        {
            // Null or empty input gives an empty string rather than null.
            if (aAnchor.IsNullOrEmpty())
            {
                return "";
            }
            // Example: "12-34 56:78" becomes "12345678". Input made only of listed separators ends
            // up empty and returns an empty string.
            aAnchor = aAnchor.DeleteChars(fCharsToDeleteFromAnchor).XTrim();
            if (aAnchor.IsNullOrEmpty())
            {
                return "";
            }
            else
                return aAnchor;
        }

        public static bool IsGlobalOtherPeriod(Guid aPeriodID)
        {
            // Queries the server portal on every call and returns false when the server reports no
            // global other period.
            var xOtherPeriod = DrasaVex.Server.Solver.Server.SolverToServerPortal.Server.GetGlobalOtherPeriod();
            return (xOtherPeriod != null) && (xOtherPeriod.ID == aPeriodID);
        }

        /// <summary>
        /// For 1 the phrase is spelled out in the singular genitive. Any other value gives the
        /// number followed by the plural noun; for example, 5 gives "5 строк".
        /// </summary>
        public static string RowsCountToString_Genitive(int aValue)
        {
            if (aValue == 1)
            {
                return "одной строки";
            }
            else
                return aValue.ToString() + " строк";
        }

        /// <summary>
        /// The same rule as for rows, applied to sheets.
        /// </summary>
        public static string SheetsCountToString_Genitive(int aValue)
        {
            if (aValue == 1)
            {
                return "одного листа";
            }
            else
                return aValue.ToString() + " листов";
        }
    }
}
