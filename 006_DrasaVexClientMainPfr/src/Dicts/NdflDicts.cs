using System;
using System.Collections.Generic;
using DrasaVex.CoreLib.Containers;
using DrasaVex.Domain.Enums;

namespace DrasaVex.Client.Main.Pfr.Dicts
{
    public static partial class NdflDicts
    {
        // Параметры:
        private static string[] fKbks_2021 = { "182 1 01 01010 01 0000 110",    // НДФЛ
                                               "182 1 01 01012 01 1000 110",    // Перерасчеты недоимки за предыдущие периоды и по судебным решениям
                                               "182 1 01 01020 04 1000 110",    // Поручительство физических лиц
                                               "182 1 01 01030 02 1000 110",    // На дивиденды
                                               "182 1 01 01050 04 1000 110" };  // По кассационным определениям
        /// <summary>
        /// From 2023 this single code replaces the per-purpose codes of the 2021 list; the
        /// remaining lists follow the same year-keyed pattern.
        /// </summary>
        private static string[] fKbks_2023 = { "182 1 01 02080 04 1000 110" };   // ЕНС
        /// <summary>
        /// Repeats three entries of the 2021 list verbatim, so a change to any of those codes must
        /// be made in both arrays.
        /// </summary>
        private static string[] fKbks_2024 = { "182 1 01 01020 04 1000 110",    // Поручительство физических лиц
                                               "182 1 01 01030 02 1000 110",    // На дивиденды
                                               "182 1 01 01050 04 1000 110" };  // По кассационным определениям
        private static string[] fKbks_2025 = { "182 1 01 21080 04 1000 110" };   // ЕНП
        private static HashSet<int> fMDeductIDs;
        private static HashSet<int> fYDeductIDs;
        private static List<TYDeductRec> fYDeducts;

        private static MultiMap<int, TDeductNameRec> fDeductNames;

        private static MultiMap<int, TIncomeToDeductRec> fIncomeToDeductRecs;
        private static MultiMap<int, TYDeductSumsRec> fYDeductSumsRecs;

        /// <summary>
        /// Lookup results are memoized per key and never evicted here, so each distinct date passed
        /// in adds an entry for the life of the process.
        /// </summary>
        private static Dictionary<Tuple<int, DateTime>, IReadOnlyList<MDeductsDictItem>> fCache_GetMonthDeductsDict;
        private static Dictionary<Tuple<int, DateTime>, bool> fCache_IsAnyMonthDeductsAllowed;
        private static Dictionary<Tuple<int, int, DateTime>, bool> fCache_IsMonthDeductAllowed;

        private static Dictionary<DateTime, IReadOnlyList<YDeductsDictItem>> fCache_GetYearDeductsDict;
        /// <summary>
        /// Keyed by deduction ID and date, since the same ID can resolve to a different record
        /// depending on the period.
        /// </summary>
        private static Dictionary<Tuple<int, DateTime>, YDeductsDictItem> fCache_GetYearDeduct;
        private static Dictionary<int, int> fCache_GetYearDeductCategory;
        private static Dictionary<Tuple<int, DateTime>, bool> fCache_IsYearDeductAllowed;

        private static MultiMap<int, TIncomeNameRec> fIncomeNames;
        /// <summary>
        /// Keyed by a decimal and an ID together, so two rates that differ only in decimal scale
        /// compare equal as keys.
        /// </summary>
        private static MultiMap<Tuple<decimal, int>, TIncomeRateRec> fIncomeRates;

        private static Dictionary<Tuple<decimal, DateTime, int>, IReadOnlyList<IncomesDictItem>> fCache_GetIncomesDict;
        private static Dictionary<Tuple<int, decimal, DateTime, int>, IncomesDictItem> fCache_GetIncomeInfo;

        /// <summary>
        /// Single-entry cache: holds only the last date and its computed year, so alternating
        /// between two dates recomputes every time.
        /// </summary>
        private static DateTime gCached_LastGetResidentKindDate;
        private static int gCached_LastGetResidentKindYear;

        private static Dictionary<Tuple<int, decimal, DateTime, int>, bool> fCache_IsIncomeAllowed;

        private static readonly List<SimpleDictItem<int>> fMonthsList;
        private static readonly IReadOnlyList<NotifDictItem> fNotifsDict;

        /// <summary>
        /// Each period has a Relaxed and a Strict variant of the same residency-to-rates map; both
        /// must be kept in step when rates change.
        /// </summary>
        private static Dictionary<PfrResidentStatus, Decimal[]> fRatesByResidentStatus_2015_Relaxed;
        private static Dictionary<PfrResidentStatus, Decimal[]> fRatesByResidentStatus_2015_Strict;

        private static Dictionary<PfrResidentStatus, Decimal[]> fRatesByResidentStatus_2021_Relaxed;
        private static Dictionary<PfrResidentStatus, Decimal[]> fRatesByResidentStatus_2021_Strict;

        private static Dictionary<PfrResidentStatus, Decimal[]> fRatesByResidentStatus_2022_Relaxed;
        private static Dictionary<PfrResidentStatus, Decimal[]> fRatesByResidentStatus_2022_Strict;

        private static Dictionary<PfrResidentStatus, Decimal[]> fRatesByResidentStatus_2024_Relaxed;
        private static Dictionary<PfrResidentStatus, Decimal[]> fRatesByResidentStatus_2024_Strict;

        private static Dictionary<PfrResidentStatus, Decimal[]> fRatesByResidentStatus_2025_Relaxed;
        private static Dictionary<PfrResidentStatus, Decimal[]> fRatesByResidentStatus_2025_Strict;

        /// <summary>
        /// Fallback rate arrays, used when a residency status has no entry in the period maps.
        /// </summary>
        private static Decimal[] fRatesByResidentStatus_Default_2015;
        private static Decimal[] fRatesByResidentStatus_Default_2025;

        private static Dictionary<PfrResidentStatus, Decimal> fDefaultRateByResidentStatus;
        private static Decimal fDefaultRateByResidentStatus_Default;
    }
}
