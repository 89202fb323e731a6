/*
 * Turns report period data into Russian display names, either from a period row with its report
 * level or from a numeric type, number and year.
 */
using DrasaVex.Domain.Enums;
using System;
using System.Globalization;

namespace DrasaVex.Server.Factory.Main.SqlServer.ReportPeriod.Utils
{
    public static class ReportPeriodUtils
    {
        /// <summary>
        /// The text is chosen by the level's LevelType, and any type not listed gives an empty
        /// string. For Quarter, only the part of Name before the first comma is kept, so a Name of
        /// "Q1, extra" with alias "2020" gives "Q1 2020".
        /// </summary>
        public static string GetFullName(B2NReportPeriod dto)
        {
            string strName = "";
            if (dto.B2NReportLevel.LevelType == "Year" || dto.B2NReportLevel.LevelType == "Documents")
            {
                strName = "Документы " + dto.PeriodAlias;
            }
            else if (dto.B2NReportLevel.LevelType == "Semester")
            {
                strName = dto.B2NReportLevel.Name + " " + dto.PeriodAlias;
            }
            else if (dto.B2NReportLevel.LevelType == "Quarter")
            {
                string strRes = dto.B2NReportLevel.Name.Split(',')[0];
                strName = strRes + " " + dto.PeriodAlias;
            }
            else if (dto.B2NReportLevel.LevelType == "Month")
            {
                // Month names are lowercased before the alias is appended.
                strName = dto.B2NReportLevel.Name.ToLower() + " " + dto.PeriodAlias;
            }
            else if (dto.B2NReportLevel.LevelType == "Else")
            {
                strName = "Иное " + dto.PeriodAlias;
            }
            return strName;
        }

        public static string GetFullName(short periodType, short periodNo, int periodYear)
        {
            string strName = "";
            // Type 1 means a month, and every other value is treated as a quarter, so type 2,
            // number 3 and year 2021 give "3 квартал 2021 года".
            if (periodType == 1)
            {
                IFormatProvider culture = new CultureInfo("ru-RU");
                // The fixed year 2000 only carries the month so that its name can be formatted
                // with the ru-RU culture.
                string month = (periodNo >= 1 && periodNo <= 12)
                    ? new DateTime(2000, periodNo, 1).ToString("MMMM", culture)
                    : periodNo.ToString("MMMM", culture);

                strName = month + " " + periodYear + " года";
            }
            else
            {
                strName = periodNo + " квартал " + periodYear + " года";
            }

            return strName;
        }
    }
}
