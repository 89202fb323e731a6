/*
 * Turns reporting periods into Russian display captions and into integer month counters used for
 * ordering and comparison. A period is a year plus a B2WMonth value, which can be a month, a
 * quarter, a half-year or one of several special kinds. Period rows read through
 * WcfPeriodQueries.GetAllPeriodsList are cached on first use in static maps keyed by Guid and by
 * (year, period) pair, plus one slot for the GlobalOther period, which has no year. Lookups call
 * EnsurePopulated first, and a miss by Guid or by pair returns a shared empty CachedPeriod instead
 * of null.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DrasaVex.CoreLib;
using DrasaVex.CoreLib.Data;
using DrasaVex.Domain.Enums;
using DrasaVex.Domain.Queries;

namespace DrasaVex.Client.Main.Common.Dicts
{
    /// <summary> Словарь для работы с отчётными периодами СМП </summary>
    public static class PeriodsDict
    {
        /// <summary>
        /// Sets the order of year and period in captions. MonthFirst is 0 and is the default for
        /// every optional parameter of this type.
        /// </summary>
        public enum CaptionType
        {
            MonthFirst = 0,
            YearFirst = 1,
        }

        #region Presentation

        /// <summary> Текстовое обозначение периода, как правило - месяца. Предназначено для отображения. </summary>
        public static string MonthToString (B2WMonth aMonth, bool aShortVersion = false, bool aLowerCase = false)
        {
            // Picks one of four tables by letter case and by length. In every table, None,
            // PfrMasters, RegDocs and any unlisted value give "", so callers get an empty string
            // and never an exception. Quarter and half-year names are the same in both cases; only
            // month names and the special kinds are lowercased.
            if (!aLowerCase)
            {
                if (!aShortVersion)
                {
                    switch (aMonth)
                    {
                        case B2WMonth.None:
                            return "";
                        case B2WMonth.Month01:
                            return "Январь";
                        case B2WMonth.Month02:
                            return "Февраль";
                        case B2WMonth.Month03:
                            return "Март";
                        case B2WMonth.Month04:
                            return "Апрель";
                        case B2WMonth.Month05:
                            return "Май";
                        case B2WMonth.Month06:
                            return "Июнь";
                        case B2WMonth.Month07:
                            return "Июль";
                        case B2WMonth.Month08:
                            return "Август";
                        case B2WMonth.Month09:
                            return "Сентябрь";
                        case B2WMonth.Month10:
                            return "Октябрь";
                        case B2WMonth.Month11:
                            return "Ноябрь";
                        case B2WMonth.Month12:
                            return "Декабрь";
                        case B2WMonth.Quartal1:
                            return "I квартал";
                        case B2WMonth.Quartal2:
                            // The full Quartal2 caption also names the half-year, and Quartal3 and
                            // Quartal4 name nine months and the year, in line with the cumulative
                            // months 6, 9 and 12 that YMTimer gives them.
                            return "II квартал, полугодие";
                        case B2WMonth.Quartal3:
                            return "III квартал, 9 месяцев";
                        case B2WMonth.Quartal4:
                            return "IV квартал, год";
                        case B2WMonth.OtherInYear:
                            return "Иное";
                        case B2WMonth.GlobalOther:
                            return "Прочее";
                        case B2WMonth.HalfYear1:
                            return "1-е полугодие";
                        case B2WMonth.HalfYear2:
                            return "2-е полугодие";
                        case B2WMonth.ReqsLetters:
                            return "Запросы и переписка";
                        case B2WMonth.PfrMasters:
                            return "";
                        case B2WMonth.PfrEndDocs:
                            return "(Конечные документы)";
                        case B2WMonth.RegDocs:
                            return "";
                        default:
                            return "";
                    };
                }
                else
                {
                    // The short forms are three-letter month abbreviations, "N кв" for quarters
                    // and "N п/г" for half-years.
                    switch (aMonth)
                    {
                        case B2WMonth.None:
                            return "";
                        case B2WMonth.Month01:
                            return "Янв";
                        case B2WMonth.Month02:
                            return "Фев";
                        case B2WMonth.Month03:
                            return "Мар";
                        case B2WMonth.Month04:
                            return "Апр";
                        case B2WMonth.Month05:
                            return "Май";
                        case B2WMonth.Month06:
                            return "Июн";
                        case B2WMonth.Month07:
                            return "Июл";
                        case B2WMonth.Month08:
                            return "Авг";
                        case B2WMonth.Month09:
                            return "Сен";
                        case B2WMonth.Month10:
                            return "Окт";
                        case B2WMonth.Month11:
                            return "Ноя";
                        case B2WMonth.Month12:
                            return "Дек";
                        case B2WMonth.Quartal1:
                            return "1 кв";
                        case B2WMonth.Quartal2:
                            return "2 кв";
                        case B2WMonth.Quartal3:
                            return "3 кв";
                        case B2WMonth.Quartal4:
                            return "4 кв";
                        case B2WMonth.OtherInYear:
                            return "Иное";
                        case B2WMonth.GlobalOther:
                            return "Проч";
                        case B2WMonth.HalfYear1:
                            return "1 п/г";
                        case B2WMonth.HalfYear2:
                            return "2 п/г";
                        case B2WMonth.ReqsLetters:
                            return "Запр";
                        case B2WMonth.PfrMasters:
                            return "";
                        case B2WMonth.PfrEndDocs:
                            return "(кд)";
                        case B2WMonth.RegDocs:
                            return "";
                        default:
                            return "";
                    };
                }
            }
            else
            {
                if (!aShortVersion)
                {
                    switch (aMonth)
                    {
                        case B2WMonth.None:
                            return "";
                        case B2WMonth.Month01:
                            return "январь";
                        case B2WMonth.Month02:
                            return "февраль";
                        case B2WMonth.Month03:
                            return "март";
                        case B2WMonth.Month04:
                            return "апрель";
                        case B2WMonth.Month05:
                            return "май";
                        case B2WMonth.Month06:
                            return "июнь";
                        case B2WMonth.Month07:
                            return "июль";
                        case B2WMonth.Month08:
                            return "август";
                        case B2WMonth.Month09:
                            return "сентябрь";
                        case B2WMonth.Month10:
                            return "октябрь";
                        case B2WMonth.Month11:
                            return "ноябрь";
                        case B2WMonth.Month12:
                            return "декабрь";
                        case B2WMonth.Quartal1:
                            return "I квартал";
                        case B2WMonth.Quartal2:
                            return "II квартал, полугодие";
                        case B2WMonth.Quartal3:
                            return "III квартал, 9 месяцев";
                        case B2WMonth.Quartal4:
                            return "IV квартал, год";
                        case B2WMonth.OtherInYear:
                            return "иное";
                        case B2WMonth.GlobalOther:
                            return "прочее";
                        case B2WMonth.HalfYear1:
                            return "1-е полугодие";
                        case B2WMonth.HalfYear2:
                            return "2-е полугодие";
                        case B2WMonth.ReqsLetters:
                            return "запросы и переписка";
                        case B2WMonth.PfrMasters:
                            return "";
                        case B2WMonth.PfrEndDocs:
                            return "(конечные документы)";
                        case B2WMonth.RegDocs:
                            return "";
                        default:
                            return "";
                    };
                }
                else
                {
                    switch (aMonth)
                    {
                        case B2WMonth.None:
                            return "";
                        case B2WMonth.Month01:
                            return "янв";
                        case B2WMonth.Month02:
                            return "фев";
                        case B2WMonth.Month03:
                            return "мар";
                        case B2WMonth.Month04:
                            return "апр";
                        case B2WMonth.Month05:
                            return "май";
                        case B2WMonth.Month06:
                            return "июн";
                        case B2WMonth.Month07:
                            return "июл";
                        case B2WMonth.Month08:
                            return "авг";
                        case B2WMonth.Month09:
                            return "сен";
                        case B2WMonth.Month10:
                            return "окт";
                        case B2WMonth.Month11:
                            return "ноя";
                        case B2WMonth.Month12:
                            return "дек";
                        case B2WMonth.Quartal1:
                            return "1 кв";
                        case B2WMonth.Quartal2:
                            return "2 кв";
                        case B2WMonth.Quartal3:
                            return "3 кв";
                        case B2WMonth.Quartal4:
                            return "4 кв";
                        case B2WMonth.OtherInYear:
                            return "иное";
                        case B2WMonth.GlobalOther:
                            return "проч";
                        case B2WMonth.HalfYear1:
                            return "1 п/г";
                        case B2WMonth.HalfYear2:
                            return "2 п/г";
                        case B2WMonth.ReqsLetters:
                            return "запр";
                        case B2WMonth.PfrMasters:
                            return "";
                        case B2WMonth.PfrEndDocs:
                            return "(кд)";
                        case B2WMonth.RegDocs:
                            return "";
                        default:
                            return "";
                    };
                }
            }
        }

        public static string MonthToString(int aMonth, bool aShortVersion = false, bool aLowerCase = false)
        {
            // Casts without any range check, so an int that matches no named B2WMonth falls to the
            // default branch and gives "".
            return MonthToString((B2WMonth)aMonth, aShortVersion, aLowerCase);
        }

        public static string YearAndMonthToString (int aYear, int aMonthID, CaptionType aCaptionType = CaptionType.MonthFirst, bool aShortVersion = false)
        {
            return YearAndMonthToString(aYear, (B2WMonth)aMonthID, aCaptionType, aShortVersion);
        }

        public static string YearAndMonthToString(int aYear, B2WMonth aMonthID, CaptionType aCaptionType = CaptionType.MonthFirst, bool aShortVersion = false)
        {
            // GlobalOther and year 0 both drop the year and return only the period caption. This
            // path always uses the capitalised tables, because no lower-case flag is passed.
            if (aMonthID == B2WMonth.GlobalOther || aYear == 0)
                return MonthToString(aMonthID, aShortVersion).Denull();
            else
                switch (aCaptionType)
                {
                    case CaptionType.YearFirst:
                        // For 2023 and Month03 the parts are "2023", ", " and "Март".
                        return Stuff.Combine(aYear.ToString(), ", ", MonthToString(aMonthID, aShortVersion)).Denull();
                    case CaptionType.MonthFirst:
                    default:
                        // For 2023 and Month03 the parts are "Март", " " and "2023".
                        return Stuff.Combine(MonthToString(aMonthID, aShortVersion), " ", aYear.ToString()).Denull();
                }
        }
        #endregion Presentation

        #region Временные эквиваленты включения в период


        /// <summary>Таймер месяца года</summary>
        /// <returns>
        /// Сквозной номер последнего месяца периода: год * 12 + номер месяца - 1.
        /// Для периода "Прочее" возвращается 0.
        /// </returns>
        /// <param name="aMonthID">Месяц/квартал/год</param>
        /// <param name="aYear">Год</param>
        public static int YMTimer(int aYear, B2WMonth aMonthID)
        {
            // Holds the number of months from the start of the year to the end of the period, so
            // quarters and half-years count up to their last month.
            int xLength = 0;

            // Worked example: 2023 with Quartal2 gives 24276 + 6 - 1 = 24281. December 2022 gives
            // 24264 + 12 - 1 = 24275 and January 2023 gives 24276 + 1 - 1 = 24276, so the counters
            // run on across year ends without gaps.
            switch (aMonthID)
            {
                case B2WMonth.None:  // NULL - 0 таймер
                    xLength = 0;
                    break;
                case B2WMonth.Month01:  // январь- 1 таймер
                    xLength = 1;
                    break;
                case B2WMonth.Month02:  // февраль - 2 таймер
                    xLength = 2;
                    break;
                case B2WMonth.Month03:  // март - 3 таймер
                    xLength = 3;
                    break;
                case B2WMonth.Month04:
                    xLength = 4;
                    break;
                case B2WMonth.Month05:
                    xLength = 5;
                    break;
                case B2WMonth.Month06:
                    xLength = 6;
                    break;
                case B2WMonth.Month07:
                    xLength = 7;
                    break;
                case B2WMonth.Month08:
                    xLength = 8;
                    break;
                case B2WMonth.Month09:
                    xLength = 9;
                    break;
                case B2WMonth.Month10:
                    xLength = 10;
                    break;
                case B2WMonth.Month11:
                    xLength = 11;
                    break;
                case B2WMonth.Month12:
                    xLength = 12;
                    break;
                // Quarters map to their last month, so Quartal2, HalfYear1 and Month06 of the same
                // year share one counter. Code that must tell them apart has to compare MonthID as
                // well.
                case B2WMonth.Quartal1:
                    xLength = 3; // 1-й квартал
                    break;
                case B2WMonth.Quartal2:
                    xLength = 6; // 2-й квартал
                    break;
                case B2WMonth.Quartal3:
                    xLength = 9; // 3-й квартал
                    break;
                case B2WMonth.Quartal4:
                    xLength = 12; // 4-й квартал
                    break;
                // OtherInYear counts as December and sorts with the last month of its year.
                case B2WMonth.OtherInYear:
                    xLength = 12;
                    break;
                // GlobalOther returns 0 directly and skips the formula. None and unlisted values
                // reach the formula with 0 and give aYear * 12 - 1, the same counter as December
                // of the previous year.
                case B2WMonth.GlobalOther:
                    return 0;
                case B2WMonth.HalfYear1:
                    xLength = 6; // Полугодие - первая половина года
                    break;
                case B2WMonth.HalfYear2:
                    xLength = 12; // Полугодие - вторая половина года
                    break;
                default:
                    xLength = 0;
                    break;
            }

            // вычисляем 
            return aYear * 12 + xLength - 1;
        }


        /// <summary>Таймер квартала года</summary>
        /// <param name="aUseEndingMonth">Обычно таймер квартала ассоциируется с последним месяцем квартала,
        /// но в некоторых случаях (ручной ввод данных за квартал) бывает удобно ассоциировать квартал с первым месяцем</param>
        public static int YQTimer(int aYear, int aQuartalNum, bool aUseEndingMonth = true)
        {
            // aQuartalNum is not checked. Values 1 to 4 give the same numbers as YMTimer for
            // Quartal1 to Quartal4: for example, 2023 and 2 give 24276 + 6 - 1 = 24281. A value of
            // 0 gives December of the previous year, and larger values run on into the next year.
            int xResult = (aYear * 12) + (aQuartalNum * 3) - 1;
            // Subtracting 2 moves from the last month of the quarter to its first: 2023 with
            // quarter 2 gives 24279, which is the YMTimer of Month04 2023.
            if (!aUseEndingMonth)
                xResult -= 2;
            return xResult;
        }

        #endregion Временные эквиваленты включения в период

        #region Работа со словарём
        #region Populate

        /// <summary>
        /// Builds a new Guid-keyed map from the full period query each time it runs; only Populate
        /// calls it.
        /// </summary>
        static Dictionary<Guid, CachedPeriod> ReadPeriodsFromDb()
        {
            Dictionary<Guid, CachedPeriod> xResult = new Dictionary<Guid, CachedPeriod>();
            OiDataTable xTable = WcfPeriodQueries.GetAllPeriodsList();
            // Each column is looked up by name once, before the loop, and reused for every row.
            OiDataColumn xCol_ID = xTable.FindColumn("ID");
            OiDataColumn xCol_Year = xTable.FindColumn("Year");
            OiDataColumn xCol_MonthID = xTable.FindColumn("MonthID");
            OiDataColumn xCol_BegDate = xTable.FindColumn("BegDate");
            OiDataColumn xCol_EndDate = xTable.FindColumn("EndDate");
            OiDataColumn xCol_LevelID = xTable.FindColumn("LevelID");
            foreach (OiDataRow xRow in xTable.Rows)
            {
                CachedPeriod xAdding = new CachedPeriod();
                xAdding.ID = xRow.GetGuid(xCol_ID);
                xAdding.Year = xRow.GetInt32(xCol_Year);
                xAdding.MonthID = xRow.GetEnum32<B2WMonth>(xCol_MonthID);
                xAdding.BegDate = xRow.GetNuDateTime(xCol_BegDate);
                xAdding.EndDate = xRow.GetNuDateTime(xCol_EndDate);
                xAdding.LevelID = xRow.GetGuid(xCol_LevelID);
                xResult.Enrich(xAdding.ID, xAdding);
            }
            return xResult;
        }

        /// <summary>
        /// Skips GlobalOther rows and year-0 rows, in line with GetPeriod(int, B2WMonth), which
        /// sends GlobalOther to its own slot. A year-0 row of any other kind can then be found only
        /// by its Guid. The keys are Tuple values, which compare by content, so the new key built
        /// in GetPeriod finds the stored entry.
        /// </summary>
        static Dictionary<Tuple<int, int>, CachedPeriod> IndexPeriodsMyYearAndMonth(IEnumerable<CachedPeriod> aPeriods)
        {
            Dictionary<Tuple<int, int>, CachedPeriod> xResult = new Dictionary<Tuple<int, int>, CachedPeriod>();
            foreach (var xPeriod in aPeriods)
                if (xPeriod.MonthID != B2WMonth.GlobalOther && xPeriod.Year != 0)
                    xResult.Enrich(new Tuple<int, int>(xPeriod.Year, (int)xPeriod.MonthID), xPeriod);
            return xResult;
        }

        static CachedPeriod FindGlobalOtherPeriod(IEnumerable<CachedPeriod> aPeriods)
        {
            // Returns null when no row has GlobalOther. If several rows have it, the one picked
            // depends on the enumeration order of the dictionary.
            return aPeriods.FirstOrDefault(x => x.MonthID == B2WMonth.GlobalOther);
        }

        /// <summary>
        /// A shared marker returned for every miss. IsEmpty is true and the other fields keep their
        /// defaults: Guid.Empty, Year 0 and the default MonthID. Its fields are public and the one
        /// instance is shared, so any write to it shows up in every later miss.
        /// </summary>
        static CachedPeriod fEmptyPeriod;
        static IReadOnlyDictionary<Guid, CachedPeriod> fPeriods_ByID;
        static IReadOnlyDictionary<Tuple<int, int>, CachedPeriod> fPeriods_ByYearMonth;
        /// <summary>
        /// Can still be null after Populate if no GlobalOther row exists. GetPeriod for GlobalOther
        /// and the GlobalOtherPeriod property then return null, not fEmptyPeriod.
        /// </summary>
        static CachedPeriod fGlobalOtherPeriod;

        static void Populate()
        {
            // If the query throws, fPeriods_ByID stays null and the next lookup runs Populate
            // again from the start.
            fEmptyPeriod = new CachedPeriod { IsEmpty = true };
            var xPeriods_ByID = ReadPeriodsFromDb();
            fPeriods_ByYearMonth = IndexPeriodsMyYearAndMonth(xPeriods_ByID.Values);
            fGlobalOtherPeriod = FindGlobalOtherPeriod(xPeriods_ByID.Values);
            // The Guid map is assigned last because EnsurePopulated tests only this field.
            // Assigning it earlier would let a lookup skip loading while the pair map or the
            // GlobalOther slot is still unset.
            fPeriods_ByID = xPeriods_ByID;
        }

        /// <summary>
        /// There is no locking, so two threads that arrive before the first load can both run
        /// Populate, each replacing the fields with its own instances.
        /// </summary>
        static void EnsurePopulated()
        {
            if (fPeriods_ByID == null)
                Populate();
        }

        #endregion Populate

        /// <summary> Класс предназначен для представления кэшированных данных о периодах. </summary>
        /// <remarks> Используется для того, чтобы уменьшить число обращений к БД </remarks>
        public class CachedPeriod
        {
            /// <summary>
            /// True only on the shared miss marker; rows read from the database leave it false.
            /// </summary>
            public bool IsEmpty;
            public Guid ID;
            public int Year;
            public B2WMonth MonthID;
            public DateTime? BegDate;
            public DateTime? EndDate;
            public Guid LevelID;

            /// <summary>
            /// Uses the full, capitalised month names. Because it tests Year &gt; 0, a zero or
            /// negative year gives only the period caption, whereas YearAndMonthToString drops the
            /// year only for year 0.
            /// </summary>
            public string Caption()
            {
                if (Year > 0)
                    return Stuff.Combine(MonthToString(MonthID), " ", Year.ToString()).Denull();
                else
                    return MonthToString(MonthID).Denull();
            }

            /// <summary>
            /// Follows the same rules as Caption() but with a chosen order and length. Unlike
            /// YearAndMonthToString, it still shows the year for a GlobalOther period whose Year is
            /// positive.
            /// </summary>
            public string Caption(CaptionType aType, bool aShortVersion)
            {
                switch (aType)
                {
                    case CaptionType.YearFirst:
                        if (Year > 0)
                            return Stuff.Combine(Year.ToString(), ", ", MonthToString(MonthID, aShortVersion)).Denull();
                        else
                            return MonthToString(MonthID, aShortVersion).Denull();
                    case CaptionType.MonthFirst:
                    default:
                        if (Year > 0)
                            return Stuff.Combine(MonthToString(MonthID, aShortVersion), " ", Year.ToString()).Denull();
                        else
                            return MonthToString(MonthID, aShortVersion).Denull();
                }
            }
        }

        /// <summary>
        /// An unknown Guid returns fEmptyPeriod, so callers test IsEmpty instead of null.
        /// </summary>
        public static CachedPeriod GetPeriod(Guid aID)
        {
            EnsurePopulated();
            return fPeriods_ByID.GetValueDef(aID, fEmptyPeriod);
        }

        public static CachedPeriod GetPeriod(int aYear, B2WMonth aMonthID)
        {
            EnsurePopulated();
            // GlobalOther ignores aYear. For any other kind, a pair with no matching row,
            // including every year-0 pair, gives fEmptyPeriod.
            if (aMonthID != B2WMonth.GlobalOther)
                return fPeriods_ByYearMonth.GetValueDef(new Tuple<int, int>(aYear, (int)aMonthID), fEmptyPeriod);
            else
                return fGlobalOtherPeriod;
        }

        /// <summary>
        /// Triggers loading just as the lookups do, and returns null if no row has GlobalOther.
        /// </summary>
        public static CachedPeriod GlobalOtherPeriod
        {
            get
            {
                EnsurePopulated();
                return fGlobalOtherPeriod;
            }
        }

        public static bool IsGlobalOtherPeriodID (Guid aID)
        {
            EnsurePopulated();
            // Compares the argument with the ID of the cached GlobalOther row, loading the cache
            // on first use.
            return aID == fGlobalOtherPeriod.ID;
        }

        #endregion Методы для работы со словарём
    }
}
