/*
 * Holds the shared static data of NdflDicts: fixed tables that come in year versions (budget code
 * lists, resident-status rate arrays, default rates, and month and notification lists) and the
 * collections and caches that other parts of the class fill and read. Every collection is created
 * by a field initializer, and C# runs these in text order before the static constructor body, so
 * the constructor's eight Init calls find each collection already allocated. The constructor runs
 * once, on the first access to any static member of NdflDicts, and from then on these objects are
 * shared by every caller for the life of the process. In each Relaxed/Strict pair of rate tables,
 * the only differing entries are those whose array holds 9 and 35: the Relaxed version adds a
 * trailing -1 there. Nothing in this part chooses between the year versions.
 */
using System;
using System.Collections.Generic;
using DrasaVex.CoreLib.Containers;
using DrasaVex.Domain.Enums;

namespace DrasaVex.Client.Main.Pfr.Dicts
{
    public static partial class NdflDicts
    {
        #region Константы

        /// <summary>
        /// Base list of four codes. Each later list is written out in full rather than built from
        /// this one, so a code that must change in several years has to be edited in every array
        /// that holds it. The array reference is readonly but its elements are not, so writing to
        /// an element changes the list for every reader.
        /// </summary>
        public static readonly string[] fKbks_2021 = new string[] {
            "18210102010011000110",
            "18210102060011000110",
            "18210102070011000110",
            "18210102080011000110"
        };

        /// <summary>
        /// Six codes: the four from fKbks_2021 in the same order at indexes 0–3, then two new ones
        /// after the blank line. A loop or lookup that relies on the first four positions therefore
        /// behaves the same for both arrays.
        /// </summary>
        public static readonly string[] fKbks_2023 = new string[] {
            "18210102010011000110",
            "18210102060011000110",
            "18210102070011000110",
            "18210102080011000110",

            "18210102130011000110",
            "18210102140011000110"
        };

        /// <summary>
        /// Eight codes: the six of fKbks_2023 unchanged, then two more. Each of the two new strings
        /// differs from the first or the fourth code in a single character, so an exact string
        /// comparison treats them as separate codes.
        /// </summary>
        public static readonly string[] fKbks_2024 = new string[] {
            "18210102010011000110",
            "18210102060011000110",
            "18210102070011000110",
            "18210102080011000110",

            "18210102130011000110",
            "18210102140011000110",

            "18210102010011010110",
            "18210102080011010110"
        };

        /// <summary>
        /// Fifteen codes, and not a superset of fKbks_2024. It drops 18210102060011000110 and both
        /// codes that were added to the 2024 list. It keeps five earlier codes and adds ten new
        /// ones whose distinguishing group runs from 150 to 240 in steps of 10. For example, a
        /// membership check on fKbks_2024 finds 18210102060011000110, while the same check on this
        /// array does not.
        /// </summary>
        public static readonly string[] fKbks_2025 = new string[] {
            "18210102010011000110",

            "18210102070011000110",
            "18210102080011000110",

            "18210102130011000110",
            "18210102140011000110",
            "18210102150011000110",
            "18210102160011000110",
            "18210102170011000110",
            "18210102180011000110",
            "18210102190011000110",

            "18210102200011000110",
            "18210102210011000110",
            "18210102220011000110",
            "18210102230011000110",
            "18210102240011000110"
        };

        #endregion

        #region Вычеты

        #region Кеши (ежемесячные вычеты)

        /// <summary>
        /// Created empty here. readonly fixes only the reference, so the contents are filled later;
        /// because field initializers run before the static constructor, the Init calls can already
        /// add to it. A HashSet ignores a second Add of the same id, so a repeated id ends up as a
        /// single entry.
        /// </summary>
        private static readonly HashSet<int> fMDeductIDs = new HashSet<int>();
        /// <summary>
        /// Same lifecycle as fMDeductIDs. It is a separate set, so an id may be present in one set,
        /// in both, or in neither.
        /// </summary>
        private static readonly HashSet<int> fYDeductIDs = new HashSet<int>();
        /// <summary>
        /// Unlike the two id sets, a List keeps insertion order and accepts duplicates. Code that
        /// reads it sees the records in the order they were added, and a repeated record appears
        /// twice.
        /// </summary>
        private static readonly List<TYDeductRec> fYDeducts = new List<TYDeductRec>();
        /// <summary>
        /// Keyed by int and allocated empty. It is shared by all readers once the static
        /// constructor has finished.
        /// </summary>
        private static readonly MultiMap<int, TDeductNameRec> fDeductNames = new MultiMap<int, TDeductNameRec>();
        /// <summary>
        /// Keyed by int like fDeductNames. It is a separate instance, so filling one of them does
        /// not affect the other.
        /// </summary>
        private static readonly MultiMap<int, TIncomeToDeductRec> fIncomeToDeductRecs = new MultiMap<int, TIncomeToDeductRec>();
        /// <summary>
        /// Keyed by int and allocated empty. It lives for the whole process, because a static
        /// readonly field is never replaced.
        /// </summary>
        private static readonly MultiMap<int, TYDeductSumsRec> fYDeductSumsRecs = new MultiMap<int, TYDeductSumsRec>();

        #endregion

        /// <summary>
        /// Кеш для GetMonthDeductsDict.
        /// </summary>
        private static readonly Dictionary<Tuple<int, DateTime>, IReadOnlyList<MDeductsDictItem>> fCache_GetMonthDeductsDict = new Dictionary<Tuple<int, DateTime>, IReadOnlyList<MDeductsDictItem>>();

        /// <summary>
        /// Кэширующий словарь для IsAnyMonthDeductsAllowed.
        /// </summary>
        private static readonly Dictionary<Tuple<int, DateTime>, bool> fCache_IsAnyMonthDeductsAllowed = new Dictionary<Tuple<int, DateTime>, bool>();

        /// <summary>
        /// Кэширующий словарь для IsMonthDeductAllowed.
        /// </summary>
        private static readonly Dictionary<Tuple<int/*incomeID*/, int /*deductID*/, DateTime>, bool> fCache_IsMonthDeductAllowed = new Dictionary<Tuple<int, int, DateTime>, bool>();

        #region Годовые вычеты (кеширую только полный словарь)

        /// <summary>
        /// Кэширующий словарь для GetYearDeductsDict.
        /// </summary>
        private static readonly Dictionary<DateTime, IReadOnlyList<YDeductsDictItem>> fCache_GetYearDeductsDict = new Dictionary<DateTime, IReadOnlyList<YDeductsDictItem>>();

        /// <summary>
        /// Кэширующий словарь для GetYearDeduct.
        /// </summary>
        private static readonly Dictionary<Tuple<int/*deductID*/, DateTime>, YDeductsDictItem> fCache_GetYearDeduct = new Dictionary<Tuple<int, DateTime>, YDeductsDictItem>();

        /// <summary>
        /// Кеш вызовов GetYearDeductCategory.
        /// </summary>
        private static readonly Dictionary<int /*deductID*/, int> fCache_GetYearDeductCategory = new Dictionary<int, int>();

        #endregion

        /// <summary>
        /// Кэширующий словарь для IsYearDeductAllowed.
        /// </summary>
        private static readonly Dictionary<Tuple<int, DateTime>, bool> fCache_IsYearDeductAllowed = new Dictionary<Tuple<int, DateTime>, bool>();

        #endregion

        #region Кеши (доходы)

        /// <summary>
        /// Keyed by int and allocated empty. It is one instance shared by every caller, because the
        /// field is static and its reference cannot be reassigned.
        /// </summary>
        private static readonly MultiMap<int, TIncomeNameRec> fIncomeNames = new MultiMap<int, TIncomeNameRec>();

        /// <summary>
        /// The key is a Tuple, which compares by item values. A newly built Tuple with the same
        /// rate and int therefore finds the stored entry; it does not need the same object. Decimal
        /// compares numerically, so a rate of 13m and one of 13.00m select the same key.
        /// </summary>
        private static readonly MultiMap<Tuple<decimal, int>, TIncomeRateRec> fIncomeRates = new MultiMap<Tuple<decimal, int>, TIncomeRateRec>();

        /// <summary>
        /// Кеш для GetIncomesDict.
        /// </summary>
        private static readonly Dictionary<Tuple<decimal, DateTime, int>, IReadOnlyList<IncomesDictItem>> fCache_GetIncomesDict = new Dictionary<Tuple<decimal, DateTime, int>, IReadOnlyList<IncomesDictItem>>();

        /// <summary>
        /// Кеш для GetIncomeInfo (основывается на результатах GetIncomesDict).
        /// </summary>
        private static readonly Dictionary<Tuple<int, decimal, DateTime, int>, IncomesDictItem> fCache_GetIncomeInfo = new Dictionary<Tuple<int, decimal, DateTime, int>, IncomesDictItem>();

        /// <summary>
        /// Переменные для кеширования (ускорения) GetResidentKind(). Если метод вызывается много раз с одной и той же датой (Alt+Enter), то эти переменные ускоряют работу.
        /// </summary>
        private static DateTime gCached_LastGetResidentKindDate = DateTime.MinValue;
        /// <summary>
        /// Переменные для кеширования (ускорения) GetResidentKind(). Если метод вызывается много раз с одной и той же датой (Alt+Enter), то эти переменные ускоряют работу.
        /// </summary>
        private static int gCached_LastGetResidentKindYear = 0;

        /// <summary>
        /// Кэширующий словарь для IsIncomeAllowed().
        /// </summary>
        private static readonly Dictionary<Tuple<int/*incomeID*/, decimal/*rate*/, DateTime, int /*residentKind*/>, bool> fCache_IsIncomeAllowed = new Dictionary<Tuple<int, decimal, DateTime, int>, bool>();

        #endregion

        #region Словарики

        /// <summary>
        /// IDs 1 through 12 follow DateTime.Month numbering, so a date's Month value can be matched
        /// against ID directly. List position is ID minus 1; for example, ID 5 sits at index 4. The
        /// twelve MonthToString calls run only once, during type initialization, so the names do
        /// not follow any later change in what that method returns.
        /// </summary>
        public static readonly List<SimpleDictItem<int>> fMonthsList = new List<SimpleDictItem<int>>
        {
            new SimpleDictItem<int>() { ID =  1, Name = Common.Dicts.PeriodsDict.MonthToString(1, false, false) },
            new SimpleDictItem<int>() { ID =  2, Name = Common.Dicts.PeriodsDict.MonthToString(2, false, false) },
            new SimpleDictItem<int>() { ID =  3, Name = Common.Dicts.PeriodsDict.MonthToString(3, false, false) },
            new SimpleDictItem<int>() { ID =  4, Name = Common.Dicts.PeriodsDict.MonthToString(4, false, false) },
            new SimpleDictItem<int>() { ID =  5, Name = Common.Dicts.PeriodsDict.MonthToString(5, false, false) },
            new SimpleDictItem<int>() { ID =  6, Name = Common.Dicts.PeriodsDict.MonthToString(6, false, false) },
            new SimpleDictItem<int>() { ID =  7, Name = Common.Dicts.PeriodsDict.MonthToString(7, false, false) },
            new SimpleDictItem<int>() { ID =  8, Name = Common.Dicts.PeriodsDict.MonthToString(8, false, false) },
            new SimpleDictItem<int>() { ID =  9, Name = Common.Dicts.PeriodsDict.MonthToString(9, false, false) },
            new SimpleDictItem<int>() { ID = 10, Name = Common.Dicts.PeriodsDict.MonthToString(10, false, false) },
            new SimpleDictItem<int>() { ID = 11, Name = Common.Dicts.PeriodsDict.MonthToString(11, false, false) },
            new SimpleDictItem<int>() { ID = 12, Name = Common.Dicts.PeriodsDict.MonthToString(12, false, false) },
        };
        
        /// <summary>
        /// Three entries, one for each EnNdflNotifType value listed. ShortName and FullName of each
        /// entry start with the same digit, 1 to 3, in list order. Because this is a List and not a
        /// dictionary, finding an entry by ID means scanning it.
        /// </summary>
        public static readonly List<NotifDictItem> fNotifsDict = new List<NotifDictItem>
        {
            new NotifDictItem { ID = EnNdflNotifType.PropertyNotif, ShortName = "1 - на имущественный вычет", FullName = "1 - Уведомление, подтверждающее право на имущественный налоговый вычет" },
            new NotifDictItem { ID = EnNdflNotifType.SocialNotif, ShortName = "2 - на социальный вычет", FullName = "2 - Уведомление, подтверждающее право на социальный налоговый вычет" },
            new NotifDictItem { ID = EnNdflNotifType.AdvancesNotif, ShortName = "3 - на авансовые платежи", FullName = "3 - Уведомление, подтверждающее право на уменьшение налога на фиксированные авансовые платежи" }
        };

        /// <summary>
        /// Ставки ПФР по видам резидентности. Если ставка 0, то выплаты через 1-е лицо не производятся.
        /// </summary>
        public static readonly Dictionary<PfrResidentStatus, decimal[]> fRatesByResidentStatus_2015_Relaxed = new Dictionary<PfrResidentStatus, decimal[]>
        {
            { PfrResidentStatus.Resident,  new decimal[] { 13, 9,  35, -1 } },
            { PfrResidentStatus.NonResident,  new decimal[] { 13, 30, 15, -1 } },
            { PfrResidentStatus.NRSpecialist,  new decimal[] { 13, 30, 15, -1 } },
            { PfrResidentStatus.NRAssistant,  new decimal[] { 13, 30, 15, -1 } },
            { PfrResidentStatus.NRRefugee,  new decimal[] { 13, 30, 15, -1 } },
            { PfrResidentStatus.Patent,  new decimal[] { 13, 30, 15, -1 } },
        };

        /// <summary>
        /// Ставки ПФР по видам резидентности. Если ставка 0, то выплаты через 1-е лицо не производятся.
        /// </summary>
        public static readonly Dictionary<PfrResidentStatus, decimal[]> fRatesByResidentStatus_2015_Strict = new Dictionary<PfrResidentStatus, decimal[]>
        {
            { PfrResidentStatus.Resident,  new decimal[] { 13, 9,  35     } },
            { PfrResidentStatus.NonResident,  new decimal[] { 13, 30, 15, -1 } },
            { PfrResidentStatus.NRSpecialist,  new decimal[] { 13, 30, 15, -1 } },
            { PfrResidentStatus.NRAssistant,  new decimal[] { 13, 30, 15, -1 } },
            { PfrResidentStatus.NRRefugee,  new decimal[] { 13, 30, 15, -1 } },
            { PfrResidentStatus.Patent,  new decimal[] { 13, 30, 15, -1 } },
        };

        /// <summary>
        /// Ставки ПФР по видам резидентности. Если ставка 0, то выплаты через 1-е лицо не производятся.
        /// </summary>
        public static readonly Dictionary<PfrResidentStatus, decimal[]> fRatesByResidentStatus_2021_Relaxed = new Dictionary<PfrResidentStatus, decimal[]>
        {
            { PfrResidentStatus.Resident,  new decimal[] { 13, 15, 9,  35, -1 } },
            { PfrResidentStatus.NonResident,  new decimal[] { 13, 15, 30, -1 } },
            { PfrResidentStatus.NRSpecialist,  new decimal[] { 13, 15, 30, -1 } },
            { PfrResidentStatus.NRAssistant,  new decimal[] { 13, 15, 30, -1 } },
            { PfrResidentStatus.NRRefugee,  new decimal[] { 13, 15, 30, -1 } },
            { PfrResidentStatus.Patent,  new decimal[] { 13, 15, 30, -1 } },
        };

        /// <summary>
        /// Ставки ПФР по видам резидентности. Если ставка 0, то выплаты через 1-е лицо не производятся.
        /// </summary>
        public static readonly Dictionary<PfrResidentStatus, decimal[]> fRatesByResidentStatus_2021_Strict = new Dictionary<PfrResidentStatus, decimal[]>
        {
            { PfrResidentStatus.Resident,  new decimal[] { 13, 15, 9,  35     } },
            { PfrResidentStatus.NonResident,  new decimal[] { 13, 15, 30, -1     } },
			{ PfrResidentStatus.NRSpecialist,  new decimal[] { 13, 15, 30, -1     } },
			{ PfrResidentStatus.NRAssistant,  new decimal[] { 13, 15, 30, -1     } },
			{ PfrResidentStatus.NRRefugee,  new decimal[] { 13, 15, 30, -1     } },
			{ PfrResidentStatus.Patent,  new decimal[] { 13, 15, 30, -1     } },
        };

        /// <summary>
        /// Ставки ПФР по видам резидентности. Если ставка 0, то выплаты через 1-е лицо не производятся.
        /// </summary>
        public static readonly Dictionary<PfrResidentStatus, decimal[]> fRatesByResidentStatus_2022_Relaxed = new Dictionary<PfrResidentStatus, decimal[]>
        {
            { PfrResidentStatus.Resident,  new decimal[] { 13, 15, 9,  35, -1 } },
            { PfrResidentStatus.NonResident,  new decimal[] { 13, 15, 30, -1 } },
            { PfrResidentStatus.NRSpecialist,  new decimal[] { 13, 15, 30, -1 } },
            { PfrResidentStatus.NRAssistant,  new decimal[] { 13, 15, 30, -1 } },
            { PfrResidentStatus.NRRefugee,  new decimal[] { 13, 15, 30, -1 } },
            { PfrResidentStatus.Patent,  new decimal[] { 13, 15, 30, -1 } },
            { PfrResidentStatus.ResSpecialist,  new decimal[] { 13, 15, 9,  35, -1 } },
        };

        /// <summary>
        /// Ставки ПФР по видам резидентности. Если ставка 0, то выплаты через 1-е лицо не производятся.
        /// </summary>
        public static readonly Dictionary<PfrResidentStatus, decimal[]> fRatesByResidentStatus_2022_Strict = new Dictionary<PfrResidentStatus, decimal[]>
        {
            { PfrResidentStatus.Resident,  new decimal[] { 13, 15, 9, 35 } },
            { PfrResidentStatus.NonResident,  new decimal[] { 13, 15, 30, -1 } },
            { PfrResidentStatus.NRSpecialist,  new decimal[] { 13, 15, 30, -1 } },
            { PfrResidentStatus.NRAssistant,  new decimal[] { 13, 15, 30, -1 } },
            { PfrResidentStatus.NRRefugee,  new decimal[] { 13, 15, 30, -1 } },
            { PfrResidentStatus.Patent,  new decimal[] { 13, 15, 30, -1 } },
            { PfrResidentStatus.ResSpecialist,  new decimal[] { 13, 15, 9,  35 }  },
        };

        /// <summary>
        /// Ставки ПФР по видам резидентности. Если ставка 0, то выплаты через 1-е лицо не производятся.
        /// </summary>
        public static readonly Dictionary<PfrResidentStatus, decimal[]> fRatesByResidentStatus_2024_Relaxed = new Dictionary<PfrResidentStatus, decimal[]>
        {
            { PfrResidentStatus.Resident,  new decimal[] { 13, 15, 9,  35, -1} },

            { PfrResidentStatus.NonResident,  new decimal[] { 13, 15, 30, -1 } },
            { PfrResidentStatus.NRSpecialist,  new decimal[] { 13, 15, 30, -1 } },
            { PfrResidentStatus.NRAssistant,  new decimal[] { 13, 15, 30, -1 } },
            { PfrResidentStatus.NRRefugee,  new decimal[] { 13, 15, 30, -1 } },
            { PfrResidentStatus.Patent,  new decimal[] { 13, 15, 30, -1 } },

            { PfrResidentStatus.ResSpecialist,  new decimal[] { 13, 15, 9,  35, -1 } },

            { PfrResidentStatus.Remote,  new decimal[] { 13, 15, 30, -1 } },

            { PfrResidentStatus.NREaes,  new decimal[] { 13, 15, 9,  35, -1 } },
			
            { PfrResidentStatus.ForAgent, new decimal[] { 13, 15, 30, -1 } },
        };

        /// <summary>
        /// Ставки ПФР по видам резидентности. Если ставка 0, то выплаты через 1-е лицо не производятся.
        /// </summary>
        public static readonly Dictionary<PfrResidentStatus, decimal[]> fRatesByResidentStatus_2024_Strict = new Dictionary<PfrResidentStatus, decimal[]>
        {
            { PfrResidentStatus.Resident,  new decimal[] { 13, 15, 9,  35 }     },
                  
            { PfrResidentStatus.NonResident,  new decimal[] { 13, 15, 30, -1  }    },
            { PfrResidentStatus.NRSpecialist,  new decimal[] { 13, 15, 30, -1  }    },
            { PfrResidentStatus.NRAssistant,  new decimal[] { 13, 15, 30, -1  }    },
            { PfrResidentStatus.NRRefugee,  new decimal[] { 13, 15, 30, -1  }    },
            { PfrResidentStatus.Patent,  new decimal[] { 13, 15, 30, -1  }    },
            
            { PfrResidentStatus.ResSpecialist,  new decimal[] { 13, 15, 9,  35 }      },

            { PfrResidentStatus.Remote,  new decimal[] { 13, 15, 30, -1  }    },

            { PfrResidentStatus.NREaes,  new decimal[] { 13, 15, 9,  35 }    },

            { PfrResidentStatus.ForAgent, new decimal[] { 13, 15, 30, -1  }    },
        };

        /// <summary>
        /// Ставки ПФР по видам резидентности. Если ставка 0, то выплаты через 1-е лицо не производятся.
        /// </summary>
        public static readonly Dictionary<PfrResidentStatus, decimal[]> fRatesByResidentStatus_2025_Relaxed = new Dictionary<PfrResidentStatus, decimal[]>
        {
            { PfrResidentStatus.Resident,  new decimal[] { 13, 15, 18, 20, 22, 9,  35, -1 } },

            { PfrResidentStatus.NonResident,  new decimal[] { 13, 15, 18, 20, 22, 30, -1 } },
            { PfrResidentStatus.NRSpecialist,  new decimal[] { 13, 15, 18, 20, 22, 30, -1 } },
            { PfrResidentStatus.NRAssistant,  new decimal[] { 13, 15, 18, 20, 22, 30, -1 } },
            { PfrResidentStatus.NRRefugee,  new decimal[] { 13, 15, 18, 20, 22, 30, -1 } },
            { PfrResidentStatus.Patent,  new decimal[] { 13, 15, 30, 18, 20, 22, -1 } },

            { PfrResidentStatus.ResSpecialist,  new decimal[] { 13, 15, 18, 20, 22, 9,  35, -1 } },

            { PfrResidentStatus.Remote,  new decimal[] { 13, 15, 18, 20, 22, 30, -1 } },

            { PfrResidentStatus.NREaes,  new decimal[] { 13, 15, 18, 20, 22, 9,  35, -1 } },

            { PfrResidentStatus.ForAgent, new decimal[] { 13, 15, 18, 20, 22, 30, -1 } }
        };


        /// <summary>
        /// Ставки ПФР по видам резидентности. Если ставка 0, то выплаты через 1-е лицо не производятся.
        /// </summary>
        public static readonly Dictionary<PfrResidentStatus, decimal[]> fRatesByResidentStatus_2025_Strict = new Dictionary<PfrResidentStatus, decimal[]>
        {
            { PfrResidentStatus.Resident,  new decimal[] { 13, 15, 18, 20, 22, 9,  35 }     },

            { PfrResidentStatus.NonResident,  new decimal[] { 13, 15, 18, 20, 22, 30, -1  }    },
            { PfrResidentStatus.NRSpecialist,  new decimal[] { 13, 15, 18, 20, 22, 30, -1  }    },
            { PfrResidentStatus.NRAssistant,  new decimal[] { 13, 15, 18, 20, 22, 30, -1  }    },
            { PfrResidentStatus.NRRefugee,  new decimal[] { 13, 15, 18, 20, 22, 30, -1  }    },
            { PfrResidentStatus.Patent,  new decimal[] { 13, 15, 30, 18, 20, 22, -1  }    },

            { PfrResidentStatus.ResSpecialist,  new decimal[] { 13, 15, 18, 20, 22, 9,  35  }    },

            { PfrResidentStatus.Remote,  new decimal[] { 13, 15, 18, 20, 22, 30, -1  }    },

            { PfrResidentStatus.NREaes,  new decimal[] { 13, 15, 18, 20, 22, 9,  35 }    },

            { PfrResidentStatus.ForAgent, new decimal[] { 13, 15, 18, 20, 22, 30, -1  }    },
        };


        /// <summary>
        /// Дефолтное значение для ставки (дефолтное = ставки по ID вида резидентности не существует).
        /// </summary>
        public static readonly decimal[] fRatesByResidentStatus_Default_2015 = new decimal[] { 13, 15, 30, -1 };

        /// <summary>
        /// Дефолтное значение для ставки (дефолтное = ставки по ID вида резидентности не существует).
        /// </summary>
        public static readonly decimal[] fRatesByResidentStatus_Default_2025 = new decimal[] { 13, 15, 18,20, 22, 30, -1 };

        

        /// <summary>
        /// У каждого вида резидентности - дефолтная ставка.
        /// </summary>
        public static readonly Dictionary<PfrResidentStatus, decimal> fDefaultRateByResidentStatus = new Dictionary<PfrResidentStatus, decimal>
        {
            { PfrResidentStatus.Resident,  13 },
            { PfrResidentStatus.NonResident,  30 },
            { PfrResidentStatus.NRSpecialist,  13 },
            { PfrResidentStatus.NRAssistant,  13 },
            { PfrResidentStatus.NRRefugee,  13 },
            { PfrResidentStatus.Patent,  13 },
            { PfrResidentStatus.ResSpecialist,  13 },
            { PfrResidentStatus.Remote,  13 },
            { PfrResidentStatus.NREaes,  13 },
            { PfrResidentStatus.ForAgent,  30 },
        };

        /// <summary>
        /// Дефолтное значение для дефолтной ставки (если по ID вида резидентности ставки не найдено) (если в момент поиска дефолтной ставки по ID вида резидентности указан InitDate до 01.01.2015)
        /// </summary>
        public static readonly decimal fDefaultRateByResidentStatus_Default = 13;
        
        #endregion

        /// <summary>
        /// Static constructor. The runtime calls it exactly once, before the first use of any
        /// static member of the class, and by then every field above has been initialized. If any
        /// Init call throws, type initialization fails, and every later access to NdflDicts throws
        /// TypeInitializationException instead of retrying.
        /// </summary>
        static NdflDicts()
        {
            // The eight Init calls run one after another, in the order written. An Init call can
            // only see data that earlier calls have already put into the shared collections, so
            // when you insert a new call, check what the calls before it have filled.
            InitIncomeNames();
            InitIncomeRates();
            InitMDeductCodes();
            InitMDeductNames();
            InitYDeductCodes();
            InitYDeductNames();
            // Runs after all the income and deduction setup calls above. Moving it earlier changes
            // which of those have already run when it executes.
            InitIncomeToDeduct();
            // Last step. Once it returns, type initialization is complete, and any thread that was
            // waiting on its first access to NdflDicts continues.
            InitYDeductSums();
        }
    }
}
