/*
 * Builds dated lookups of annual tax deductions and income types from static record tables
 * (fYDeducts, fYDeductSumsRecs, fIncomeNames, fIncomeRates). It filters each table by date range
 * with Stuff.BetweenDates and stores the answers in static fCache_* tables keyed by the call's
 * parameters. Income queries first turn the resident status and date into a resident kind. They
 * then look up rate records under a (rate, kind) key, and any rate that IsCustomRate flags is
 * folded to -1. The Add_ helpers write the name and rate records that these queries read. The KBK
 * and tax-code getters all go through GetIncomeInfo, so they share its cache.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DrasaVex.CoreLib;
using DrasaVex.CoreLib.Containers;
using DrasaVex.Domain.Enums;

namespace DrasaVex.Client.Main.Pfr.Dicts
{
    //--1----|----2----|----3----|----4----|----5----|----6----|----7----|----8----|----9----|----0----|----1----|----2----|----3----|----4----|
    /// <summary>Вспомогательный класс для доступа к различным видам НДФЛ-информации</summary>
    //--------------------------------------------------------------------------------

    public static partial class NdflDicts
    //===========================
    {

        //---- Справочник по вычетам резидентов
        public static IReadOnlyList<YDeductsDictItem> GetYearDeductsDict(DateTime aDate, bool aUseCache)
        //===============================================================================================
        {
            DateTime date = aDate;

            IReadOnlyList<YDeductsDictItem> result = null;

            // On a cache hit the stored list object is returned, so every caller asking for the
            // same date gets the same instance.
            if (aUseCache && fCache_GetYearDeductsDict.TryGetValue(date, out result))
                return result;

            // Keeps only deduct records whose DateBeg..DateEnd range covers aDate, judged by
            // Stuff.BetweenDates, and each matching record becomes one item.
            IEnumerable<TYDeductRec> deductRecs = fYDeducts.Where(x => Stuff.BetweenDates(aDate, x.DateBeg, x.DateEnd));

            var list = new List<YDeductsDictItem>();
            foreach (TYDeductRec deduct in deductRecs)
            {
                string shortName, fullName;
                GetDeductNameTo(deduct.DeductID, aDate, out shortName, out fullName);
                // The names, code and sum are all resolved for the same aDate, so an item reflects
                // only records valid on that day; the category is taken from the record itself.
                list.Add(new YDeductsDictItem { ID = deduct.DeductID, Code = DeductIDToCode(deduct.DeductID), ShortName = shortName, FullName = fullName, Category = deduct.Category, Sum = IntGetYDeductSum(deduct.DeductID, aDate) });
            }
            // Sorting by ID makes the order independent of the order in which records sit in
            // fYDeducts.
            list.Sort((x, y) => x.ID.CompareTo(y.ID));
            result = list;

            // With aUseCache false the list is still built but is not stored, so a later cached
            // call recomputes it.
            if (aUseCache)
                fCache_GetYearDeductsDict.Add(date, result);

            return result;
        }

        //---- Получить вычет года по заданному идентификатору и для заданной даты
        public static YDeductsDictItem GetYearDeduct(int aDeductID, DateTime aDate, bool aUseCache)
        //==========================================================================================
        {
            var key = Tuple.Create(aDeductID, aDate);

            YDeductsDictItem result = null;

            if (aUseCache && fCache_GetYearDeduct.TryGetValue(key, out result))
                return result;

            // Takes the first record for this ID whose range covers the date; if none does, the
            // result stays null.
            TYDeductRec rec = fYDeducts.Where(x => x.DeductID == aDeductID).Where(x => Stuff.BetweenDates(aDate, x.DateBeg, x.DateEnd)).FirstOrDefault();
            YDeductsDictItem res = null;
            if (rec != null)
            {
                string shortName, fullName;
                GetDeductNameTo(rec.DeductID, aDate, out shortName, out fullName);
                res = new YDeductsDictItem { ID = rec.DeductID, Code = DeductIDToCode(rec.DeductID), ShortName = shortName, FullName = fullName, Category = rec.Category, Sum = IntGetYDeductSum(rec.DeductID, aDate) };
            }
            result = res;

            // A null result is cached too, so repeated lookups of an unknown or expired deduct
            // skip the scan.
            if (aUseCache)
                fCache_GetYearDeduct.Add(key, result);

            return result;
        }

        //---- Получить сумму к вычету по заданному идентификатору для заданной даты
        private static decimal IntGetYDeductSum(int aDeductID, DateTime aDate)
        //===================================================================
        {
            // Fetches the sum records stored under this deduct ID and keeps the first one valid on
            // aDate; with no such record the sum is 0.00.
            TYDeductSumsRec rec = fYDeductSumsRecs.GetValues(aDeductID).Where(x => Stuff.BetweenDates(aDate, x.DateBeg, x.DateEnd)).FirstOrDefault();
            return (rec == null ? 0.00M : rec.Sum);
        }

        //---- Получить категорию вычета по его идентификатору независимо от даты
        public static int GetYearDeductCategory(int aDeductID)
        //====================================================
        {
            int key = aDeductID;
            int deductCategory = 0;

            // This cache is used unconditionally, with no aUseCache switch, and its key is only
            // the ID because the date plays no part.
            if (fCache_GetYearDeductCategory.TryGetValue(key, out deductCategory))
                return deductCategory;

            // Takes the first record for the ID in table order, whatever its date range; an
            // unknown ID yields category 0, and that 0 is cached as well.
            TYDeductRec rec = fYDeducts.Where(x => x.DeductID == aDeductID).FirstOrDefault();
            if (rec != null)
            {
                deductCategory = rec.Category;
            }
            fCache_GetYearDeductCategory.Add(key, deductCategory);
            return deductCategory;
        }

        //---- Получить сумму к вычету года по заданному идентификатору и для заданной даты
        public static decimal GetYearDeductSum(int aDeductID, DateTime aDate, bool aUseCache)
        //===================================================================================
        {
            // Reuses GetYearDeduct and its caching, so a deduct that is missing or not valid on
            // aDate gives a sum of 0.
            YDeductsDictItem deduct = GetYearDeduct(aDeductID, aDate, aUseCache);
            return (deduct == null ? 0.00M : deduct.Sum);
        }

        //---- Проверить, может ли резидент ИЛИ нерезидент получить какие-либо вычеты в заданном году с заданной ставкой
        public static bool IsAnyYearDeductAllowed(decimal aRate)
        //======================================================
        {
            // Only a rate exactly equal to 13 qualifies, so for example 15 or 30 returns false.
            return aRate == 13;
        }

        //---- Проверить, может ли резидент ИЛИ нерезидент получить какие-либо вычеты в заданном году с заданной ставкой
        public static bool IsAnyYearDeductAllowedEx(int aYear, decimal aRate, string aKbk)
        //================================================================================
        {
            // From 2025 on, every rate passes and aRate is not looked at; for earlier years the
            // rate-13 rule applies, so (2024, 15) gives false and (2025, 15) gives true.
            if (aYear >= 2025)
            {
                return true;
            }

            return IsAnyYearDeductAllowed(aRate);
        }

        //---- Проверить, может ли резидент ИЛИ нерезидент получить заданный вычет в заданный день
        public static bool IsYearDeductAllowed(int aDeductID, DateTime aDate, bool aUseCache)
        //===================================================================================
        {
            var key = Tuple.Create(aDeductID, aDate);

            bool res;

            if (aUseCache && fCache_IsYearDeductAllowed.TryGetValue(key, out res))
                return res;

            // True if any record for the ID covers aDate; unlike GetYearDeduct, it builds no item
            // and computes no name or sum.
            res = fYDeducts.Any(x => x.DeductID == aDeductID && Stuff.BetweenDates(aDate, x.DateBeg, x.DateEnd));

            if (aUseCache)
                fCache_IsYearDeductAllowed.Add(key, res);

            return res;
        }

        //---- Требуется ли уведомление при указании вычета
        public static bool IsYearDeductRequireNotification(int aDeductID)
        //===============================================================
        {
            // IDs 326 and 327 are the only ones reported as needing no notification; every other
            // ID, unknown ones included, returns true.
            switch (aDeductID)
            {
                case 326:
                case 327: return false;
                default: return true;
            }
        }



        //---- Добавить информацию о наименовании вида дохода
        private static void Add_IncomeName(int aIncomeID, DateTime aDateBeg, DateTime aDateEnd, bool aIsDefault, string aName)
        //======================================================================================================================
        {
            // Appends rather than replaces, so one income ID can hold several name records with
            // different date ranges; IsDefault marks the one that GetIncomeName uses when no date
            // is given.
            fIncomeNames.Add(aIncomeID, new TIncomeNameRec { IncomeID = aIncomeID, DateBeg = aDateBeg, DateEnd = aDateEnd, IsDefault = aIsDefault, Name = aName });
        }

        //---- Добавить информацию о виде дохода для заданной ставки и вида НП
        private static void Add_IncomeRate(int aIncomeID, int aResidentKind, decimal aRate, DateTime aDateBeg, DateTime aDateEnd, int aTaxCode = 0)
        //=========================================================================================================
        {
            // Records are grouped under (rate, resident kind), not under income ID, so lookups
            // fetch every income for a rate and kind and then filter by IncomeID. aTaxCode
            // defaults to 0, the same value GetTaxCodeByIncome returns when nothing is found.
            fIncomeRates.Add(Tuple.Create(aRate, aResidentKind), new TIncomeRateRec { IncomeID = aIncomeID, ResidentKind = aResidentKind, Rate = aRate, DateBeg = aDateBeg, DateEnd = aDateEnd, TaxCode = aTaxCode });
        }

        //---- Получить код вида дохода по его идентификатору
        public static string IncomeIDToCode(int aID)
        //==========================================
        {
            // Non-positive IDs have no code and give null; all others are formatted by
            // Stable.ToNumCode with width 4.
            return (aID <= 0 ? null : Stable.ToNumCode(aID, 4));
        }

        //---- Получить идентификатор вида дохода по его коду
        public static int IncomeCodeToID(string aCode)
        //===========================================
        {
            // Passes 0 as the second argument of Stable.StableToInt; 0 is also the ID that
            // IncomeIDToCode maps to null.
            return Stable.StableToInt(aCode, 0);
        }

        //---- Получить наименование вида дохода по его идентификатору
        public static string GetIncomeName(int aID, DateTime? aDate)
        //==========================================================
        {
            TIncomeNameRec rec = null;

            // With a date, the first name record valid on that day wins; without one, the first
            // record flagged IsDefault is used.
            if (aDate != null)
            {
                rec = fIncomeNames.GetValues(aID).Where(x => Stuff.BetweenDates(aDate.Value, x.DateBeg, x.DateEnd)).FirstOrDefault();
            }
            else
            {
                rec = fIncomeNames.GetValues(aID).Where(x => x.IsDefault).FirstOrDefault();
            }

            // Returns null when the ID has no matching name record, and that null ends up as the
            // item's Name.
            return rec == null ? null : rec.Name;
        }

        //---- Получить список видов доходов для заданной ставки, даты и вида НП
        public static IReadOnlyList<IncomesDictItem> GetIncomesDict(PfrResidentStatus aResidentStatus, decimal aRate, DateTime? aDate, bool aUseCache)
        //=========================================================================================================
        {
            // The resident kind is worked out before the cache key is built because it is part of
            // the key.
            int residentKind = GetResidentKind(aResidentStatus, aDate);

            // An undated query uses Stuff.ForeverDate in place of a date, which keeps its cache
            // slot apart from dated queries.
            var key = aDate == null ? Tuple.Create(aRate, Stuff.ForeverDate, residentKind) : Tuple.Create(aRate, aDate.Value, residentKind);

            IReadOnlyList<IncomesDictItem> result = null;

            if (aUseCache && fCache_GetIncomesDict.TryGetValue(key, out result))
            {
                return result;
            }

            // IsCustomRate needs a year, and an undated query takes the current calendar year.
            int year = aDate == null ? DateTime.Today.Year : aDate.Value.Year;
            // Rates that IsCustomRate flags are folded to -1, so all of them read the rate records
            // stored under -1 for this kind.
            decimal rateKey = IsCustomRate(aResidentStatus, aRate, year, true) ? -1 : aRate;
            var key2 = Tuple.Create(rateKey, residentKind);
            // Without a date, every record under the key is returned whatever its range; with a
            // date, only records valid on that day.
            IEnumerable<TIncomeRateRec> incomeRates = aDate == null
                ? fIncomeRates.GetValues(key2)
                : fIncomeRates.GetValues(key2).Where(x => Stuff.BetweenDates(aDate.Value, x.DateBeg, x.DateEnd));

            var list = new List<IncomesDictItem>();
            foreach (TIncomeRateRec rec in incomeRates)
            {
                // The name is looked up with the same optional date, so an undated list shows
                // default names.
                list.Add(new IncomesDictItem() { ID = rec.IncomeID, Code = IncomeIDToCode(rec.IncomeID), Name = GetIncomeName(rec.IncomeID, aDate), TaxCode = rec.TaxCode });
            }
            list.Sort((x, y) => x.ID.CompareTo(y.ID));
            result = list;

            if (aUseCache)
                fCache_GetIncomesDict.Add(key, result);

            return result;
        }

        //---- Получить информацию по заданному виду дохода
        public static IncomesDictItem GetIncomeInfo(int aIncomeID, PfrResidentStatus aResidentStatus, decimal aRate, DateTime? aDate, bool aUseCache)
        //======================================================================================================
        {
            int residentKind = GetResidentKind(aResidentStatus, aDate);

            var key = aDate == null ? Tuple.Create(aIncomeID, aRate, Stuff.ForeverDate, residentKind) : Tuple.Create(aIncomeID, aRate, aDate.Value, residentKind);

            IncomesDictItem result = null;

            if (aUseCache && fCache_GetIncomeInfo.TryGetValue(key, out result))
            {
                return result;
            }

            int year = aDate == null ? DateTime.Today.Year : aDate.Value.Year;
            decimal rateKey = IsCustomRate(aResidentStatus, aRate, year, true) ? -1 : aRate;
            var key2 = Tuple.Create(rateKey, residentKind);
            // Only the first matching record counts; with a date it must also be valid on that
            // day.
            TIncomeRateRec rec = aDate == null
                ? fIncomeRates.GetValues(key2).Where(x => x.IncomeID == aIncomeID).FirstOrDefault()
                : fIncomeRates.GetValues(key2).Where(x => x.IncomeID == aIncomeID).Where(x => Stuff.BetweenDates(aDate.Value, x.DateBeg, x.DateEnd)).FirstOrDefault();

            if (rec != null)
            {
                result = new IncomesDictItem() { ID = rec.IncomeID, Code = IncomeIDToCode(rec.IncomeID), Name = GetIncomeName(rec.IncomeID, aDate), TaxCode = rec.TaxCode };
            }

            // A null result is cached as well, so a missing income is not searched for again.
            if (aUseCache)
                fCache_GetIncomeInfo.Add(key, result);

            return result;
        }

        //---- Получить код КБК даты
        public static string GetKbkByIncome(int aIncomeID, PfrResidentStatus aResidentStatus, decimal aRate, DateTime? aDate, bool aUseCache)
        //===================================================
        {
            IncomesDictItem income = GetIncomeInfo(aIncomeID, aResidentStatus, aRate, aDate, aUseCache);
            // The KBK depends only on the income's TaxCode through GetKbkByTaxCode; an unknown
            // income gives null.
            return income != null ? GetKbkByTaxCode(income.TaxCode) : null;
        }

        // ---- Получить код НП даты
        public static int GetTaxCodeByIncome(int aIncomeID, PfrResidentStatus aResidentStatus, decimal aRate, DateTime? aDate, bool aUseCache)
        //===================================================
        {
            IncomesDictItem income = GetIncomeInfo(aIncomeID, aResidentStatus, aRate, aDate, aUseCache);
            // A missing income and an income stored with tax code 0 both return 0 here;
            // GetKbkAndTaxCodeByIncome tells them apart through its bool result.
            return income != null ? income.TaxCode : 0;
        }

        //---- Получить код КБК и код НП даты
        public static bool GetKbkAndTaxCodeByIncome(int aIncomeID, PfrResidentStatus aResidentStatus, decimal aRate, DateTime? aDate, bool aUseCache, out int rTaxCode, out string rKbk)
        //=============================================================================================
        {
            IncomesDictItem income = GetIncomeInfo(aIncomeID, aResidentStatus, aRate, aDate, aUseCache);

            // Both out values are set before returning false, as an out parameter requires, so
            // callers can rely on 0 and null on failure.
            if (income == null)
            {
                rTaxCode = 0;
                rKbk = null;
                return false;
            }

            rTaxCode = income.TaxCode;
            rKbk = GetKbkByTaxCode(rTaxCode);
            return true;
        }

		//---- получить вид НП по резиденству и дате
        private static int GetResidentKind(PfrResidentStatus aResidentStatus, DateTime? aDate)
        //===================================================================
        {
            // The year is taken from a one-entry static cache: when aDate equals the last date
            // seen, the stored year is reused instead of being read again.
            int aDateYear = 0;
            if (aDate != null)
            {
                if (aDate.Value != gCached_LastGetResidentKindDate)
                {
                    gCached_LastGetResidentKindDate = aDate.Value;
                    gCached_LastGetResidentKindYear = gCached_LastGetResidentKindDate.Year;
                    aDateYear = aDate.Value.Year;
                }
                aDateYear = gCached_LastGetResidentKindYear;
            }
            else
            {
                // A missing date counts as year 3000, so undated calls always use the mapping for
                // 2025 and later.
                aDateYear = 3000;
            }

            // From 2025 there are only two kinds, 0 and 3; kinds 1 and 2 exist only for earlier
            // years. For example, NRSpecialist gives 1 in 2024 and 3 in 2025.
            if (aDateYear >= 2025)
            {
                switch (aResidentStatus)
                {
                    case PfrResidentStatus.None: // условный расчет pfrododft = 0
                    case PfrResidentStatus.Resident:
                    case PfrResidentStatus.Remote:
                    case PfrResidentStatus.ResSpecialist:
                    case PfrResidentStatus.NREaes: return 0; // Резидент 
                    default: return 3; // Нерезидент
                }
            }

            // Statuses not listed, including any added later to PfrResidentStatus, fall to the
            // default and are treated as kind 2.
            switch (aResidentStatus)
            {
                case PfrResidentStatus.None: // условный расчет pfrododft = 0
                case PfrResidentStatus.Resident:
                case PfrResidentStatus.Remote:
                case PfrResidentStatus.ResSpecialist:
                case PfrResidentStatus.NREaes: return 0; // Резидент 
                case PfrResidentStatus.NRSpecialist: return 1; // Служащий
                case PfrResidentStatus.NRAssistant:
                case PfrResidentStatus.NonResident:
                case PfrResidentStatus.NRRefugee:
                default: return 2; // Нерезидент
            }
        }

        //---- Проверить, может ли резидент ИЛИ нерезидент получить заданный доход в заданный день с заданной ставкой
        public static bool IsIncomeAllowed(int aIncomeID, PfrResidentStatus aResidentStatus, decimal aRate, DateTime? aDate, bool aUseCache)
        //------------------------------------------------------------------------------------------------
        {
            int residentKind = GetResidentKind(aResidentStatus, aDate);

            // The cache key combines the income, the rate, the date (or ForeverDate) and the
            // resident kind, matching the key used by GetIncomeInfo.
            var key = aDate == null ? Tuple.Create(aIncomeID, aRate, Stuff.ForeverDate, residentKind) : Tuple.Create(aIncomeID, aRate, aDate.Value, residentKind);

            bool result = false;

            if (aUseCache && fCache_IsIncomeAllowed.TryGetValue(key, out result))
                return result;

            int year = aDate == null ? DateTime.Today.Year : aDate.Value.Year;
            decimal rateKey = IsCustomRate(aResidentStatus, aRate, year, true) ? -1 : aRate;
            var key2 = Tuple.Create(rateKey, residentKind);

            // Same lookup as GetIncomeInfo, except that only the existence of a match is checked
            // and no item is built.
            result = aDate == null
                ? fIncomeRates.GetValues(key2).Any(x => x.IncomeID == aIncomeID)
                : fIncomeRates.GetValues(key2).Any(x => x.IncomeID == aIncomeID && Stuff.BetweenDates(aDate.Value, x.DateBeg, x.DateEnd));

            if (aUseCache)
                fCache_IsIncomeAllowed.Add(key, result);

            return result;
        }

        //---- Проверить, может ли налогоплательщик иметь коллизионные бухгалтерские блоки по резидентам и нерезидентам
        public static bool IsIncomingCollisionsAllowed(PfrResidentStatus aResidentStatus, decimal aRate)
        //===============================================================================================
        {
            // Both conditions must hold: the status must be Resident or NREaes and the rate
            // exactly 13, so a Resident at 15 returns false.
            return (aResidentStatus == PfrResidentStatus.Resident || aResidentStatus == PfrResidentStatus.NREaes) && aRate == 13;
        }

    }
}
