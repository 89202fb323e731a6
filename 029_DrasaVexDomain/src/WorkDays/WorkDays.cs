/*
 * Finds the first date, on or after a given one, that counts as a working day, using two fixed
 * date lists kept in static memory. The Workdays list names dates that count as working even
 * though they fall on a Saturday or Sunday. The Holidays list names dates that are skipped.
 * GetNextWorkDay applies these rules one day at a time and calls itself on the following day until
 * a date passes. GetNextWorkDayString formats that result as text. Both lists are built once, when
 * the class is first used, and the shown code only reads them, so every caller shares the same
 * calendar.
 */
using System;
using System.Collections.Generic;
using DrasaVex.Core;

namespace DrasaVex.Domain.WorkDays
{
    /// <summary>
    /// Work days class.
    /// </summary>
    public static class WorkDays
    {
        // обычная неподвижная (по дате) информация в статическом состоянии в памяти сервера.
        private static readonly List<DateTime> Workdays = new List<DateTime>
        {
            Convert.ToDateTime("20.02.2021", B2Culture.ClientCulture),
            Convert.ToDateTime("05.03.2022", B2Culture.ClientCulture),
            Convert.ToDateTime("27.04.2024", B2Culture.ClientCulture),
            Convert.ToDateTime("02.11.2024", B2Culture.ClientCulture),
            Convert.ToDateTime("28.12.2024", B2Culture.ClientCulture),
            Convert.ToDateTime("01.11.2025", B2Culture.ClientCulture),
            Convert.ToDateTime("20.02.2027", B2Culture.ClientCulture)

        };

        /// <summary>
        /// Dates that are never returned as working days, even when they fall on a weekday. Like
        /// Workdays, each entry is written day.month.year, is read with B2Culture.ClientCulture and
        /// lands at midnight. Dates after the last entry get no holiday handling, so there only the
        /// Saturday/Sunday rule applies.
        /// </summary>
        private static readonly List<DateTime> Holidays = new List<DateTime>
        {
            Convert.ToDateTime("01.01.2021", B2Culture.ClientCulture),
            Convert.ToDateTime("02.01.2021", B2Culture.ClientCulture),
            Convert.ToDateTime("03.01.2021", B2Culture.ClientCulture),
            Convert.ToDateTime("04.01.2021", B2Culture.ClientCulture),
            Convert.ToDateTime("05.01.2021", B2Culture.ClientCulture),
            Convert.ToDateTime("06.01.2021", B2Culture.ClientCulture),
            Convert.ToDateTime("07.01.2021", B2Culture.ClientCulture),
            Convert.ToDateTime("08.01.2021", B2Culture.ClientCulture),
            Convert.ToDateTime("22.02.2021", B2Culture.ClientCulture),
            Convert.ToDateTime("23.02.2021", B2Culture.ClientCulture),
            Convert.ToDateTime("08.03.2021", B2Culture.ClientCulture),
            Convert.ToDateTime("01.05.2021", B2Culture.ClientCulture),
            Convert.ToDateTime("03.05.2021", B2Culture.ClientCulture),
            Convert.ToDateTime("09.05.2021", B2Culture.ClientCulture),
            Convert.ToDateTime("10.05.2021", B2Culture.ClientCulture),
            Convert.ToDateTime("12.06.2021", B2Culture.ClientCulture),
            Convert.ToDateTime("14.06.2021", B2Culture.ClientCulture),
            Convert.ToDateTime("04.11.2021", B2Culture.ClientCulture),
            Convert.ToDateTime("05.11.2021", B2Culture.ClientCulture),
            Convert.ToDateTime("31.12.2021", B2Culture.ClientCulture),
            Convert.ToDateTime("01.01.2022", B2Culture.ClientCulture),
            Convert.ToDateTime("02.01.2022", B2Culture.ClientCulture),
            Convert.ToDateTime("03.01.2022", B2Culture.ClientCulture),
            Convert.ToDateTime("04.01.2022", B2Culture.ClientCulture),
            Convert.ToDateTime("05.01.2022", B2Culture.ClientCulture),
            Convert.ToDateTime("06.01.2022", B2Culture.ClientCulture),
            Convert.ToDateTime("07.01.2022", B2Culture.ClientCulture),
            Convert.ToDateTime("08.01.2022", B2Culture.ClientCulture),
            Convert.ToDateTime("10.01.2022", B2Culture.ClientCulture),
            Convert.ToDateTime("23.02.2022", B2Culture.ClientCulture),
            Convert.ToDateTime("07.03.2022", B2Culture.ClientCulture),
            Convert.ToDateTime("08.03.2022", B2Culture.ClientCulture),
            Convert.ToDateTime("01.05.2022", B2Culture.ClientCulture),
            Convert.ToDateTime("02.05.2022", B2Culture.ClientCulture),
            Convert.ToDateTime("03.05.2022", B2Culture.ClientCulture),
            Convert.ToDateTime("09.05.2022", B2Culture.ClientCulture),
            Convert.ToDateTime("10.05.2022", B2Culture.ClientCulture),
            Convert.ToDateTime("12.06.2022", B2Culture.ClientCulture),
            Convert.ToDateTime("13.06.2022", B2Culture.ClientCulture),
            Convert.ToDateTime("04.11.2022", B2Culture.ClientCulture),
            Convert.ToDateTime("01.01.2023", B2Culture.ClientCulture),
            Convert.ToDateTime("02.01.2023", B2Culture.ClientCulture),
            Convert.ToDateTime("03.01.2023", B2Culture.ClientCulture),
            Convert.ToDateTime("04.01.2023", B2Culture.ClientCulture),
            Convert.ToDateTime("05.01.2023", B2Culture.ClientCulture),
            Convert.ToDateTime("06.01.2023", B2Culture.ClientCulture),
            Convert.ToDateTime("23.02.2023", B2Culture.ClientCulture),
            Convert.ToDateTime("24.02.2023", B2Culture.ClientCulture),
            Convert.ToDateTime("08.03.2023", B2Culture.ClientCulture),
            Convert.ToDateTime("01.05.2023", B2Culture.ClientCulture),
            Convert.ToDateTime("08.05.2023", B2Culture.ClientCulture),
            Convert.ToDateTime("09.05.2023", B2Culture.ClientCulture),
            Convert.ToDateTime("12.06.2023", B2Culture.ClientCulture),
            Convert.ToDateTime("06.11.2023", B2Culture.ClientCulture),
            Convert.ToDateTime("01.01.2024", B2Culture.ClientCulture),
            Convert.ToDateTime("02.01.2024", B2Culture.ClientCulture),
            Convert.ToDateTime("03.01.2024", B2Culture.ClientCulture),
            Convert.ToDateTime("04.01.2024", B2Culture.ClientCulture),
            Convert.ToDateTime("05.01.2024", B2Culture.ClientCulture),
            Convert.ToDateTime("08.01.2024", B2Culture.ClientCulture),
            Convert.ToDateTime("23.02.2024", B2Culture.ClientCulture),
            Convert.ToDateTime("08.03.2024", B2Culture.ClientCulture),
            Convert.ToDateTime("29.04.2024", B2Culture.ClientCulture),
            Convert.ToDateTime("30.04.2024", B2Culture.ClientCulture),
            Convert.ToDateTime("01.05.2024", B2Culture.ClientCulture),
            Convert.ToDateTime("09.05.2024", B2Culture.ClientCulture),
            Convert.ToDateTime("10.05.2024", B2Culture.ClientCulture),
            Convert.ToDateTime("12.06.2024", B2Culture.ClientCulture),
            Convert.ToDateTime("04.11.2024", B2Culture.ClientCulture),
            Convert.ToDateTime("30.12.2024", B2Culture.ClientCulture),
            Convert.ToDateTime("31.12.2024", B2Culture.ClientCulture),
            Convert.ToDateTime("01.01.2025", B2Culture.ClientCulture),
            Convert.ToDateTime("02.01.2025", B2Culture.ClientCulture),
            Convert.ToDateTime("03.01.2025", B2Culture.ClientCulture),
            Convert.ToDateTime("06.01.2025", B2Culture.ClientCulture),
            Convert.ToDateTime("07.01.2025", B2Culture.ClientCulture),
            Convert.ToDateTime("08.01.2025", B2Culture.ClientCulture),
            Convert.ToDateTime("01.05.2025", B2Culture.ClientCulture),
            Convert.ToDateTime("02.05.2025", B2Culture.ClientCulture),
            Convert.ToDateTime("08.05.2025", B2Culture.ClientCulture),
            Convert.ToDateTime("09.05.2025", B2Culture.ClientCulture),
            Convert.ToDateTime("12.06.2025", B2Culture.ClientCulture),
            Convert.ToDateTime("13.06.2025", B2Culture.ClientCulture),
            Convert.ToDateTime("03.11.2025", B2Culture.ClientCulture),
            Convert.ToDateTime("04.11.2025", B2Culture.ClientCulture),
            Convert.ToDateTime("31.12.2025", B2Culture.ClientCulture),
            Convert.ToDateTime("01.01.2026", B2Culture.ClientCulture),
            Convert.ToDateTime("02.01.2026", B2Culture.ClientCulture),
            Convert.ToDateTime("05.01.2026", B2Culture.ClientCulture),
            Convert.ToDateTime("06.01.2026", B2Culture.ClientCulture),
            Convert.ToDateTime("07.01.2026", B2Culture.ClientCulture),
            Convert.ToDateTime("08.01.2026", B2Culture.ClientCulture),
            Convert.ToDateTime("09.01.2026", B2Culture.ClientCulture),
            Convert.ToDateTime("23.02.2026", B2Culture.ClientCulture),
            Convert.ToDateTime("09.03.2026", B2Culture.ClientCulture),
            Convert.ToDateTime("01.05.2026", B2Culture.ClientCulture),
            Convert.ToDateTime("11.05.2026", B2Culture.ClientCulture),
            Convert.ToDateTime("12.06.2026", B2Culture.ClientCulture),
            Convert.ToDateTime("04.11.2026", B2Culture.ClientCulture),
            Convert.ToDateTime("31.12.2026", B2Culture.ClientCulture),
            Convert.ToDateTime("01.01.2027", B2Culture.ClientCulture),
            Convert.ToDateTime("04.01.2027", B2Culture.ClientCulture),
            Convert.ToDateTime("05.01.2027", B2Culture.ClientCulture),
            Convert.ToDateTime("06.01.2027", B2Culture.ClientCulture),
            Convert.ToDateTime("07.01.2027", B2Culture.ClientCulture),
            Convert.ToDateTime("08.01.2027", B2Culture.ClientCulture),
            Convert.ToDateTime("22.02.2027", B2Culture.ClientCulture),
            Convert.ToDateTime("23.02.2027", B2Culture.ClientCulture),
            Convert.ToDateTime("08.03.2027", B2Culture.ClientCulture),
            Convert.ToDateTime("03.05.2027", B2Culture.ClientCulture),
            Convert.ToDateTime("10.05.2027", B2Culture.ClientCulture),
            Convert.ToDateTime("14.06.2027", B2Culture.ClientCulture),
            Convert.ToDateTime("04.11.2027", B2Culture.ClientCulture),
            Convert.ToDateTime("05.11.2027", B2Culture.ClientCulture),
            Convert.ToDateTime("31.12.2027", B2Culture.ClientCulture)
        };

        /// <summary>
        /// Get next workday.
        /// </summary>
        /// <param name="day"> Day. </param>
        /// <returns> Day. </returns>
        public static DateTime GetNextWorkDay(DateTime day)
        {
            // The time of day is kept in the result, and the lookups compare only the date part
            // against the midnight entries in both lists.
            DayOfWeek dow = day.DayOfWeek;

            // This check runs before the weekend test, so a listed Saturday counts as a working
            // day. For example, 27.04.2024 is a Saturday, but it is in Workdays and so it is
            // returned unchanged. A date that appears in both lists also resolves here as a
            // working day.
            if (Workdays.Contains(day.Date))
            {
                // The original value is returned, not day.Date, so the caller's time of day stays
                // in the result.
                return day;
            }

            // Only Saturday and Sunday are treated as non-working days by default. Every other
            // weekday falls through to the holiday lookup below.
            switch (dow)
            {
                // The weekend case moves forward one day at a time, and each step re-enters the
                // whole method. This means the next day is checked again against Workdays, the
                // weekend rule and Holidays.
                case DayOfWeek.Saturday:
                case DayOfWeek.Sunday:
                    // AddDays keeps the time component, so every later step carries the same time
                    // of day. Each skipped day adds one recursion frame, so the depth equals the
                    // length of the run of non-working days. For example, starting on Sunday
                    // 29.12.2024, the method skips the holidays 30.12 to 03.01, the weekend 04.01
                    // to 05.01 and the holidays 06.01 to 08.01. It returns Thursday 09.01.2025
                    // after ten recursive calls.
                    return GetNextWorkDay(day.AddDays(1));
            }

            // Reached only for a Monday-to-Friday date that is not in Workdays. A holiday sends
            // the search on to the next day, and otherwise the given day itself is the answer.
            return (Holidays.Contains(day.Date)) ? GetNextWorkDay(day.AddDays(1)) : day;
        }

        /// <summary>
        /// Get next workday string.
        /// </summary>
        /// <param name="day"> Day. </param>
        /// <returns> Day. </returns>
        public static string GetNextWorkDayString(DateTime day)
        {
            // The dots in this custom format are literal characters, and the time part is dropped.
            // A result of 09.01.2025 14:30 becomes "09.01.2025", the same day.month.year layout
            // used for the list entries above.
            return GetNextWorkDay(day).ToString("dd.MM.yyyy");
        }
    }
}
