/*
 * Describes one reporting period read through the data portal by Guid and keeps it in memory as
 * immutable data. Fetch copies the period's dates, level and name, then derives a year and a
 * B2WMonth code from the level and dates with ConvertPeriodToB2W. The year and code drive the
 * captions, quarter checks, timer values and lookups of sibling periods. Static helpers work
 * without a loaded record: LoadRecord turns a year and code into a Guid by query, and
 * RestorePeriodDates turns a year and code into the period's first and last dates.
 * YearAndMonthToString and MonthToString format a year and code with the month-name text supplied
 * by PeriodsDict.
 */
using System;
using System.Collections.Generic;
using DrasaVex.CoreLib;
using DrasaVex.Domain.Enums;
using DrasaVex.Domain.ReportPeriod.Criteria;
using DrasaVex.Domain.ReportPeriod.Info;
using DrasaVex.Client.Main.Common.Dicts;
using DrasaVex.Domain.Queries;
using Csla;

namespace DrasaVex.Client.Main.Common.Records
{
    public class Period : DrasaVex.Client.Main.Common.Records.Core.RecordBase<Period, Guid>, DrasaVex.Client.Main.Common.Records.Core.RecordBase<Period, Guid>.IDataProvider
    {
        #region Classes, enums etc
        #region enum CaptionType
        /// <summary>
        /// Формат строки признака (месяца)
        /// </summary>
        public enum CaptionType
        {
            /// <summary>
            /// ScopeAndMonth is declared equal to MonthFirst, so Caption(CaptionType) formats it as
            /// month, year.
            /// </summary>
            MonthFirst,     // месяц, год              
            YearFirst,      // год, месяц
            ScopeAndMonth = MonthFirst,
        }
        #endregion
        #endregion

        #region Properties
        private static readonly PropertyInfo<Nullable<DateTime>> PBeginDate;
        private static readonly PropertyInfo<Nullable<DateTime>> PEndDate;
        private static readonly PropertyInfo<int> PYear;
        private static readonly PropertyInfo<B2WMonth> PMonth;
        private static readonly PropertyInfo<string> PNameOfMonth;
        private static readonly PropertyInfo<PeriodType> PLevel;
        #endregion

        static Period()
        {
            #region Property definition and registration
            PBeginDate = SimpleProperty<Nullable<DateTime>>();
            PEndDate = SimpleProperty<Nullable<DateTime>>();
            PYear = SimpleProperty<int>();
            PMonth = SimpleProperty<B2WMonth>();
            PNameOfMonth = SimpleProperty<string>();
            PLevel = SimpleProperty<PeriodType>();
            #endregion
            // The shared instance set as Provider is the object whose Fetch fills Period records.
            Provider = new Period();
            IsDataImmutable = true;         // признак, что единожды считанную информацию об этом периоде модифицироания производиться не будет
            KeepInMemoryAfterUsage = true;  // признак, что при считывании данных, после использования данных их не выгружать из памяти
        }

        public Period()
        {}

        #region Calculated getters
        public Nullable<DateTime> BeginDate { get { return PBeginDate.Get(this); } }
        public Nullable<DateTime> EndDate { get { return PEndDate.Get(this); } }
        public int Year { get { return PYear.Get(this); } }
        public B2WMonth Month { get { return PMonth.Get(this); } }
        public string NameOfMonth { get { return PNameOfMonth.Get(this); } }
        public PeriodType Level { get { return PLevel.Get(this); } }
        /// <summary>
        /// This is the plain integer value of Month, so (B2WMonth)3 gives 3.
        /// </summary>
        public int B2WMonthID { get { return (int)Month; } }
        #endregion

        #region Getters
        /// <summary>
        /// Получить строковое представление данных
        /// </summary>
        /// <returns></returns>
        public string Caption()
        {
            // A year of 0 means none was derived, and the caption is then the month name alone.
            // Otherwise a March 2023 period gives "March 2023", and Trim drops the leading space
            // when the name part is empty.
            if (Year > 0)
                return (Stuff.Denull(NameOfMonth) + " " + Year.ToString()).Trim();
            return Stuff.Denull(this.NameOfMonth);
        }

        /// <summary>
        /// Получить строковое представление данных в формате указанного типа
        /// </summary>
        /// <param name="aType"></param>
        /// <returns></returns>
        public string Caption(CaptionType aType)
        {
            // YearFirst puts a comma after the year, for example "2023, March". MonthFirst,
            // ScopeAndMonth and any other value give the same result as Caption().
            switch (aType)
            {
                case CaptionType.YearFirst:
                    if (this.Year > 0)
                        return (Year.ToString() + ", " + Stuff.Denull(NameOfMonth)).Trim();
                    return Stuff.Denull(this.NameOfMonth);
                case CaptionType.MonthFirst:
                default:
                    if (this.Year > 0)
                        return (Stuff.Denull(NameOfMonth) + " " + Year.ToString()).Trim();
                    return Stuff.Denull(this.NameOfMonth);
            };
        }

        /// <summary>
        /// Получить строковое представление периода
        /// </summary>
        /// <param name="aOptions"></param>
        /// <returns></returns>
        public string Caption(YearAndMonthToStringOptions aOptions)
        {
            // The year and month are passed to the static formatter, so this caption follows its
            // flag rules and not the name fetched into NameOfMonth.
            return YearAndMonthToString(this.Year, this.Month, aOptions);
        }
        #endregion

        #region IDataProvider
        public void Fetch(Guid aID, Data aData)
        {
            // A single ReportPeriodInfo is fetched by ID, and its members are read straight away.
            ReportPeriodInfo reportPeriodInfo = Csla.DataPortal.Fetch<ReportPeriodInfo>(new ReportPeriodByID(aID));
            aData.Set(PBeginDate, reportPeriodInfo.BeginDate);
            aData.Set(PEndDate, reportPeriodInfo.EndDate);
            aData.Set(PLevel, reportPeriodInfo.ReportLevelType);
            aData.Set(PNameOfMonth, reportPeriodInfo.PeriodName);
            int vYear = 0; B2WMonth vMonth = B2WMonth.None;
            // The converter's boolean result is not checked. Whatever it wrote to vYear and vMonth
            // is stored, so an unconvertible period can keep a year with B2WMonth.None.
            ConvertPeriodToB2W(reportPeriodInfo.ReportLevelType, reportPeriodInfo.BeginDate, reportPeriodInfo.EndDate, out vYear, out vMonth);
            aData.Set(PYear, vYear);
            aData.Set(PMonth, vMonth);
        }
        #endregion

        #region LoadRecord
        /// <summary>
        /// Загрузить по "старому" ключу
        /// </summary>
        /// <param name="aYear"></param>
        /// <param name="aMonth"></param>
        /// <returns></returns>
        public static Period LoadRecord(int aYear, B2WMonth aMonth)
        {
            // Returns null when the query finds no period for that year and code. Otherwise the
            // record is loaded by the Guid that was found.
            Nullable<Guid> vID = WcfPeriodQueries.FindPeriodByYearAndB2WMonth_Solo(aYear, aMonth);
            return vID.HasValue ? LoadRecord(vID.Value) : null;
        }
        #endregion

        #region Utils
        /// <summary>
        /// Derives the year and B2WMonth code from the level first, then from the dates. Day-level
        /// periods, and levels not handled in the inner switch, fall through to the date comparison
        /// below. Outputs start at 0 and None, and a false result may leave the year already set.
        /// </summary>
        private static bool ConvertPeriodToB2W(PeriodType aLevelType, Nullable<DateTime> aStart, Nullable<DateTime> aEnd, out int rYear, out B2WMonth rMonth)
        {
            rYear = 0; rMonth = B2WMonth.None;
            if (aLevelType != PeriodType.Day)
            {
                if (!aStart.HasValue || !aStart.HasValue)
                    return false;
                // This level has no year: the code is GlobalOther and rYear stays 0.
                if (aLevelType == PeriodType.NoLimitC)
                {
                    rMonth = B2WMonth.GlobalOther;
                    return true;
                }
                rYear = aStart.Value.Year;
                switch (aLevelType)
                {
                    // The start month number is cast directly, so a month period starting in March
                    // 2023 gives year 2023 and (B2WMonth)3.
                    case PeriodType.Month: rMonth = (B2WMonth)aStart.Value.Month; return true;
                    case PeriodType.Quarter:
                        // A quarter must start in January, April, July or October. A start month
                        // of February returns false, with rYear already set.
                        switch (aStart.Value.Month)
                        {
                            case 1: rMonth = B2WMonth.Quartal1; return true;
                            case 4: rMonth = B2WMonth.Quartal2; return true;
                            case 7: rMonth = B2WMonth.Quartal3; return true;
                            case 10: rMonth = B2WMonth.Quartal4; return true;
                        };
                        return false;
                    case PeriodType.Semester:
                    case PeriodType.Semester_L:
                        switch (aStart.Value.Month)
                        {
                            case 1: rMonth = B2WMonth.HalfYear1; return true;
                            case 7: rMonth = B2WMonth.HalfYear2; return true;
                        };
                        return false;
                    case PeriodType.Year:
                        rMonth = B2WMonth.OtherInYear; return true;
                    case PeriodType.NoLimitE:
                        rMonth = B2WMonth.FROM_INITIAL; return true;
                };
            }
            // The date path needs both dates within one calendar year. For example, 2023-12-01 to
            // 2024-02-29 returns false with rYear 2023.
            if (!aStart.HasValue || !aStart.HasValue || !aEnd.HasValue || !aEnd.HasValue)
                return false;
            rYear = aStart.Value.Year;
            if (rYear != aEnd.Value.Year)
                return false;
            int A, B;
            A = aStart.Value.Month; B = aEnd.Value.Month;
            // A matching start and end month gives a single month, for example 2023-05-01 to
            // 2023-05-31 gives (B2WMonth)5.
            if (A == B)
            {
                rMonth = (B2WMonth)A;
                return true;
            }
            // A span of three months counts as a quarter only when it starts on a quarter
            // boundary, for example months 7 to 9 give Quartal3, while months 2 to 4 return false.
            if ((B - A) == 2)
            {
                switch (A)
                {
                    case 1: rMonth = B2WMonth.Quartal1; return true;
                    case 4: rMonth = B2WMonth.Quartal2; return true;
                    case 7: rMonth = B2WMonth.Quartal3; return true;
                    case 10: rMonth = B2WMonth.Quartal4; return true;
                };
                return false;
            }
            if ((A == 1) && (B == 6))
            {
                rMonth = B2WMonth.HalfYear1;
                return true;
            }
            if ((A == 7) && (B == 12))
            {
                rMonth = B2WMonth.HalfYear2;
                return true;
            }
            // The half-year checks above come first, and January to December maps to OtherInYear,
            // the same code the Year level gets.
            if ((A == 1) && (B == 12))
            {
                rMonth = B2WMonth.OtherInYear;
                return true;
            }
            return false;
        }
        #endregion

        #region YearAndMonthToString
        /// <summary>
        /// преобразовать месяц из B2WMonth в строку
        /// </summary>
        /// <param name="aMonth">месяц из справочника B2WMonth</param>
        /// <param name="aShortVersion">признак сокращенного представления</param>
        /// <returns>название месяца</returns>
        public static string MonthToString(B2WMonth aMonth, bool aShortVersion = false)
        {
            return PeriodsDict.MonthToString(aMonth, aShortVersion, false);
        }

        /// <summary>
        /// преобразовать период по году и месяцу в строку
        /// </summary>
        /// <param name="aYear">год</param>
        /// <param name="aMonth">месяц</param>
        /// <param name="aOptions">опции представления</param>
        /// <returns>строковое представление периода</returns>
        public static string YearAndMonthToString(int aYear, B2WMonth aMonth, YearAndMonthToStringOptions aOptions = YearAndMonthToStringOptions.None)
        {
            // The options are flags, so ShortVersion and YearFirst can be combined.
            bool vShortVersion = ((aOptions & YearAndMonthToStringOptions.ShortVersion) == YearAndMonthToStringOptions.ShortVersion);
            bool vYearFirst = ((aOptions & YearAndMonthToStringOptions.YearFirst) == YearAndMonthToStringOptions.YearFirst);
            // Without YearFirst, the short form is separated by a space ("Mar 2023") and the long
            // form by a comma ("March, 2023"). With YearFirst, both forms use a comma ("2023,
            // Mar").
            if (!vYearFirst)
                return vShortVersion ? Stuff.Combine(MonthToString(aMonth, true), " ", aYear.ToString()) : Stuff.Combine(MonthToString(aMonth), ", ", aYear.ToString());
            return vShortVersion ? Stuff.Combine(aYear.ToString(), ", ", MonthToString(aMonth, true)) : Stuff.Combine(aYear.ToString(), ", ", MonthToString(aMonth));
        }
        #endregion

        #region Timer stuff
        public bool IsQuartalPeriod()
        {
            // Only the four Quartal codes count, while half-years and whole years return false.
            switch (Month)
            {
                case B2WMonth.Quartal1:
                case B2WMonth.Quartal2:
                case B2WMonth.Quartal3:
                case B2WMonth.Quartal4: return true;
            };
            return false;
        }

        public int GetTimer()
        {
            // The instance and static timers both use PeriodsDict.YMTimer, so they agree for the
            // same year and code.
            return PeriodsDict.YMTimer(Year, Month);
        }

        public static int YMTimer(int aYear, B2WMonth aMonthID)
        {
            return PeriodsDict.YMTimer(aYear, aMonthID);
        }
        #endregion

        #region GetMonthsOfQuartal
        public List<Period> GetMonthsOfQuartal()
        {
            List<Period> vResult = new List<Period>();
            Nullable<Guid> vID;
            B2WMonth A; B2WMonth B; B2WMonth C;
            // Any code other than a quarter returns an empty list without running a query.
            switch (Month)
            {
                case B2WMonth.Quartal1: A = B2WMonth.Month01; B = B2WMonth.Month02; C = B2WMonth.Month03; break;
                case B2WMonth.Quartal2: A = B2WMonth.Month04; B = B2WMonth.Month05; C = B2WMonth.Month06; break;
                case B2WMonth.Quartal3: A = B2WMonth.Month07; B = B2WMonth.Month08; C = B2WMonth.Month09; break;
                case B2WMonth.Quartal4: A = B2WMonth.Month10; B = B2WMonth.Month11; C = B2WMonth.Month12; break;
                default: return vResult;
            }
            // Each month is looked up separately and added only when found, so the list holds
            // between zero and three periods in calendar order.
            vID = WcfPeriodQueries.FindPeriodByYearAndB2WMonth_Solo(Year, A);
            if (!Stuff.IsNullOrEmpty(vID))
                vResult.Add(LoadRecord(vID.Value));
            vID = WcfPeriodQueries.FindPeriodByYearAndB2WMonth_Solo(Year, B);
            if (!Stuff.IsNullOrEmpty(vID))
                vResult.Add(LoadRecord(vID.Value));
            vID = WcfPeriodQueries.FindPeriodByYearAndB2WMonth_Solo(Year, C);
            if (!Stuff.IsNullOrEmpty(vID))
                vResult.Add(LoadRecord(vID.Value));
            return vResult;
        }
        #endregion

        #region RestorePeriodDates
        /// <summary>
        /// Both outputs start as null and stay null when false is returned for a code outside the
        /// months, quarters, half-years and OtherInYear. A year outside the range DateTime accepts
        /// makes the constructor throw.
        /// </summary>
        public static bool RestorePeriodDates(int aYear, B2WMonth aMonthID, out Nullable<DateTime> rStartDate, out Nullable<DateTime> rEndDate)
        {
            rStartDate = null; rEndDate = null;
            switch (aMonthID)
            {
                case B2WMonth.Month01: rStartDate = new DateTime(aYear, 1, 1); rEndDate = new DateTime(aYear, 1, 31); return true;
                // February's last day comes from DaysInMonth, so 2024 gives the 29th and 2023
                // gives the 28th.
                case B2WMonth.Month02: rStartDate = new DateTime(aYear, 2, 1); rEndDate = new DateTime(aYear, 2, DateTime.DaysInMonth(aYear, 2)); return true;
                case B2WMonth.Month03: rStartDate = new DateTime(aYear, 3, 1); rEndDate = new DateTime(aYear, 3, 31); return true;
                case B2WMonth.Month04: rStartDate = new DateTime(aYear, 4, 1); rEndDate = new DateTime(aYear, 4, 30); return true;
                case B2WMonth.Month05: rStartDate = new DateTime(aYear, 5, 1); rEndDate = new DateTime(aYear, 5, 31); return true;
                case B2WMonth.Month06: rStartDate = new DateTime(aYear, 6, 1); rEndDate = new DateTime(aYear, 6, 30); return true;
                case B2WMonth.Month07: rStartDate = new DateTime(aYear, 7, 1); rEndDate = new DateTime(aYear, 7, 31); return true;
                case B2WMonth.Month08: rStartDate = new DateTime(aYear, 8, 1); rEndDate = new DateTime(aYear, 8, 31); return true;
                case B2WMonth.Month09: rStartDate = new DateTime(aYear, 9, 1); rEndDate = new DateTime(aYear, 9, 30); return true;
                case B2WMonth.Month10: rStartDate = new DateTime(aYear, 10, 1); rEndDate = new DateTime(aYear, 10, 31); return true;
                case B2WMonth.Month11: rStartDate = new DateTime(aYear, 11, 1); rEndDate = new DateTime(aYear, 11, 30); return true;
                case B2WMonth.Month12: rStartDate = new DateTime(aYear, 12, 1); rEndDate = new DateTime(aYear, 12, 31); return true;
                case B2WMonth.Quartal1: rStartDate = new DateTime(aYear, 1, 1); rEndDate = new DateTime(aYear, 3, 31); return true;
                case B2WMonth.Quartal2: rStartDate = new DateTime(aYear, 4, 1); rEndDate = new DateTime(aYear, 6, 30); return true;
                case B2WMonth.Quartal3: rStartDate = new DateTime(aYear, 7, 1); rEndDate = new DateTime(aYear, 9, 30); return true;
                case B2WMonth.Quartal4: rStartDate = new DateTime(aYear, 10, 1); rEndDate = new DateTime(aYear, 12, 31); return true;
                // OtherInYear is restored as the whole calendar year, the reverse of the
                // January-to-December mapping in ConvertPeriodToB2W.
                case B2WMonth.OtherInYear: rStartDate = new DateTime(aYear, 1, 1); rEndDate = new DateTime(aYear, 12, 31); return true;
                case B2WMonth.HalfYear1: rStartDate = new DateTime(aYear, 1, 1); rEndDate = new DateTime(aYear, 6, 30); return true;
                case B2WMonth.HalfYear2: rStartDate = new DateTime(aYear, 7, 1); rEndDate = new DateTime(aYear, 12, 31); return true;
            };
            return false;
        }
        #endregion
    }
}
