/*
 * Builds display names for report periods, either from a period row and its level type or from a
 * numeric period type, number and year.
 */
using Csla.Core;
using DrasaVex.Domain.Enums;
using DrasaVex.Server.Factory.Main.PgSqlServer;
using System;
using System.Globalization;
using System.Linq.Expressions;

namespace DrasaVex.Server.Factory.Main.PgSql.ReportPeriod.Utils
{
    public static class ReportPeriodUtils
    {
        /// <summary>
        /// Requires dto.B2NReportLevel to be loaded. A LevelType other than the five handled values
        /// returns an empty string.
        /// </summary>
        public static string GetFullName(B2NReportPeriod dto)
        {
            var fullName = "";

            if (dto.B2NReportLevel.LevelType == "Year" || dto.B2NReportLevel.LevelType == "Documents")
            {
                fullName = "Документы " + dto.PeriodAlias;
            }
            else if (dto.B2NReportLevel.LevelType == "Semester")
            {
                fullName = dto.B2NReportLevel.Name + " " + dto.PeriodAlias;
            }
            else if (dto.B2NReportLevel.LevelType == "Quarter")
            {
                // Only the text before the first comma of the level name is kept; a name without a
                // comma is used whole.
                var quarterName = dto.B2NReportLevel.Name.Split(',')[0];
                fullName = quarterName + " " + dto.PeriodAlias;
            }
            else if (dto.B2NReportLevel.LevelType == "Month")
            {
                // ToLower follows the current culture's casing rules.
                fullName = dto.B2NReportLevel.Name.ToLower() + " " + dto.PeriodAlias;
            }
            else if (dto.B2NReportLevel.LevelType == "Else")
            {
                fullName = "Иное " + dto.PeriodAlias;
            }

			return fullName;   
        }

		public static string GetFullName(short periodType, short periodNo, int periodYear)
		{
			string fullName = "";

			// periodType 1 means a month; every other value is formatted as a quarter.
			if (periodType == 1)
			{
                var culture = new CultureInfo("ru-RU");
                // Numbers 1 to 12 become the ru-RU month name, so 3 gives the name of the third
                // month; other numbers are written as digits, so 13 with year Y yields "13 Y
                // года".
                var monthName = periodNo >= 1 && periodNo <= 12
                    ? culture.DateTimeFormat.GetMonthName(periodNo)
                    : periodNo.ToString(culture);

				fullName = monthName + " " + periodYear + " года";
			}
			else
			{
				// For example periodType 2, periodNo 4 and periodYear Y yield "4 квартал Y года".
				fullName = periodNo + " квартал " + periodYear + " года";
			}

			return fullName;
		}
		
    }
}
