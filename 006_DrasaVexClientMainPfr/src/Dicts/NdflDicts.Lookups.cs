/*
 * Holds the static lookup tables and translators for the NDFL dictionaries: budget-code and
 * tax-code mappings, year-dependent budget-code lists and descriptions, and display names for
 * correction types, payment indicators and residency statuses. The private Add_* helpers fill the
 * shared deduction stores (ID sets plus multi-value maps keyed by deduction or income ID, each
 * record carrying a date range), and InitYDeductSums is one such filler. The public
 * month-deduction queries then read those stores, filter records by a date falling within their
 * range, and optionally memoize results in per-method caches keyed by the arguments. The stores
 * must therefore be filled before any query runs, because a cached answer is never recomputed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DrasaVex.CoreLib;
using DrasaVex.CoreLib.Containers;
using DrasaVex.Domain.Enums;
using DrasaVex.Client.Main.Pfr.Concrete.Ndfl.Ndfl_2015;


namespace DrasaVex.Client.Main.Pfr.Dicts
{
  public static partial class NdflDicts
  {
    /// <summary>
    /// Registers yearly deduction sums; one deduction ID may be added several times with different
    /// date ranges, so the store must accept repeated keys. For example, 114 holds 1000 for its
    /// earlier range and 1400 for its later one, while 116 keeps 3000 in both. AncientDate and
    /// ForeverDate stand in for an open start or end, as with 620, which has no bounds on either
    /// side.
    /// </summary>
    private static void InitYDeductSums()
    {
      Add_YDeductSum(103, 400, Stuff.AncientDate, new DateTime(2011, 12, 31));
      Add_YDeductSum(104, 500, Stuff.AncientDate, new DateTime(2011, 12, 31));
      Add_YDeductSum(105, 3000, Stuff.AncientDate, new DateTime(2011, 12, 31));

      Add_YDeductSum(114, 1000, new DateTime(2011, 1, 1), new DateTime(2011, 12, 31));
      Add_YDeductSum(114, 1400, new DateTime(2012, 1, 1), new DateTime(2012, 12, 31));
      Add_YDeductSum(115, 1000, new DateTime(2011, 1, 1), new DateTime(2011, 12, 31));
      Add_YDeductSum(115, 1400, new DateTime(2012, 1, 1), new DateTime(2012, 12, 31));
      Add_YDeductSum(116, 3000, new DateTime(2011, 1, 1), new DateTime(2011, 12, 31));
      Add_YDeductSum(116, 3000, new DateTime(2012, 1, 1), new DateTime(2012, 12, 31));
      Add_YDeductSum(117, 3000, new DateTime(2011, 1, 1), new DateTime(2011, 12, 31));
      Add_YDeductSum(117, 3000, new DateTime(2012, 1, 1), new DateTime(2012, 12, 31));
      Add_YDeductSum(118, 2000, new DateTime(2011, 1, 1), new DateTime(2011, 12, 31));
      Add_YDeductSum(118, 2800, new DateTime(2012, 1, 1), new DateTime(2012, 12, 31));
      Add_YDeductSum(119, 2000, new DateTime(2011, 1, 1), new DateTime(2011, 12, 31));
      Add_YDeductSum(119, 2800, new DateTime(2012, 1, 1), new DateTime(2012, 12, 31));
      Add_YDeductSum(120, 6000, new DateTime(2011, 1, 1), new DateTime(2011, 12, 31));
      Add_YDeductSum(120, 6000, new DateTime(2012, 1, 1), new DateTime(2012, 12, 31));
      Add_YDeductSum(121, 6000, new DateTime(2011, 1, 1), new DateTime(2011, 12, 31));
      Add_YDeductSum(121, 6000, new DateTime(2012, 1, 1), new DateTime(2012, 12, 31));
      Add_YDeductSum(122, 2000, new DateTime(2011, 1, 1), new DateTime(2011, 12, 31));
      Add_YDeductSum(122, 2800, new DateTime(2012, 1, 1), new DateTime(2012, 12, 31));
      Add_YDeductSum(123, 2000, new DateTime(2011, 1, 1), new DateTime(2011, 12, 31));
      Add_YDeductSum(123, 2800, new DateTime(2012, 1, 1), new DateTime(2012, 12, 31));
      Add_YDeductSum(124, 6000, new DateTime(2011, 1, 1), new DateTime(2011, 12, 31));
      Add_YDeductSum(124, 6000, new DateTime(2012, 1, 1), new DateTime(2012, 12, 31));
      Add_YDeductSum(125, 6000, new DateTime(2011, 1, 1), new DateTime(2011, 12, 31));
      Add_YDeductSum(125, 6000, new DateTime(2012, 1, 1), new DateTime(2012, 12, 31));

      Add_YDeductSum(150, 18000, new DateTime(2025, 1, 1), Stuff.ForeverDate);

      Add_YDeductSum(620, 120000, Stuff.AncientDate, Stuff.ForeverDate);
    }


    /// <summary>
    /// Maps a numeric tax code to its budget code string; any code not listed yields null. The
    /// pairs must stay in step with GetTaxCodeByKbk, which is the exact inverse table: 1205 here
    /// and "18210102010011000110" there map to each other.
    /// </summary>
    public static string GetKbkByTaxCode(int aTaxCode)
    {
      switch (aTaxCode)
      {
        case 1205: return "18210102010011000110";
        case 1318: return "18210102060011000110";
        case 1319: return "18210102070011000110";
        case 1320: return "18210102080011000110";
        case 1343: return "18210102130011000110";
        case 1344: return "18210102140011000110";
        case 1361: return "18210102010011010110";
        case 1362: return "18210102080011010110";
      }

      return null;
    }

    /// <summary>
    /// Inverse of GetKbkByTaxCode. Matching is by exact string, so a code with extra spaces, or a
    /// null, falls to the default and returns 0.
    /// </summary>
    public static int GetTaxCodeByKbk(string aKbk)
    {
      switch (aKbk)
      {
        case "18210102010011000110": return 1205;
        case "18210102060011000110": return 1318;
        case "18210102070011000110": return 1319;
        case "18210102080011000110": return 1320;
        case "18210102130011000110": return 1343;
        case "18210102140011000110": return 1344;
        case "18210102010011010110": return 1361;
        case "18210102080011010110": return 1362;
      }

      return 0;
    }

    /// <summary>
    /// Picks the budget-code list for a year by testing thresholds from newest to oldest, so the
    /// first matching branch wins. A year of 2024 returns fKbks_2024, and any year below 2023
    /// (including 0 or negative) gets fKbks_2021.
    /// </summary>
    public static string[] GetKbks(int aYear)
    {
      if (aYear >= 2025)
        return fKbks_2025;
      if (aYear >= 2024)
        return fKbks_2024;
      if (aYear >= 2023)
        return fKbks_2023;
      return fKbks_2021;
    }

    public static string GetDefaultKbkByResidentStatus(PfrResidentStatus aStatus)
    {
      return "18210102010011000110";
    }

    /// <summary>
    /// Returns a human-readable description whose wording depends on the year. A year of zero or
    /// less is replaced with the current year.
    /// </summary>
    public static string GetKbkDescription(string aKbk, int aYear)
    {
      if (aYear <= 0)
        aYear = DateTime.Today.Year;

      aKbk = aKbk.Denull();

      // These checks are not exclusive. For a year of 2025 or later, a code missing from this
      // switch falls through to the 2024 switch below, and if it is missing there too the method
      // ends with an empty string.
      if (aYear >= 2025)
      {
        switch (aKbk)
        {
          case "18210102010011000110": return "Общий. НДФЛ с доходов, источником которых является налоговый агент…";
          case "18210102060011000110": return "(удалён) НДФЛ на проценты, полученные по вкладам (остаткам на счетах) в банках, находящихся на территории Российской Федерации…";
          case "18210102070011000110": return "Облигации. НДФЛ в отношении доходов в виде процента…";
          case "18210102080011000110": return "НДФЛ, превышающий 312 т.р. с налоговой базы 2,4 - 5 млн.р. с 2025 г. или превышающий 650 т.р.с налоговой базы свыше 5 млн.р. - до 2025 г.";
          case "18210102130011000110": return "НДФЛ с дивидендов до 312 т.р. с 2025г или до 650 т.р. - до 2025г. Налог на доходы физических лиц в отношении доходов от долевого участия в организации, полученных ФЛ - налоговым резидентом РФ в виде дивидендов";
          case "18210102140011000110": return "НДФЛ с дивидендов, превышающий 312 т.р. - с 2025г или превышающий 650 т.р. - до 2025г. Налог на доходы физических лиц в отношении доходов от долевого участия в организации, полученных ФЛ - налоговым резидентом РФ в виде дивидендов";
          case "18210102150011000110": return "НДФЛ, превышающий 702 т.р. с дохода 5 - 20 млн.р.";
          case "18210102160011000110": return "НДФЛ, превышающий 3402 т.р. с дохода 20 - 50 млн.р.";
          case "18210102170011000110": return "НДФЛ, превышающий 9402 т.р. с дохода свыше 50 млн.р.";
          case "18210102180011000110": return "НДФЛ, превышающий 312 т.р. относящийся к сумме налоговых баз, указанных в п.6 ст.210 НК, свыше 2,4 млн.р.";
          case "18210102190011000110": return "НДФЛ нерезидентов, превышающий 312 т.р. в отношении доходов, указанных в абз.9, п.3 ст.224 НК, свыше 2.4 млн. р.";
          case "18210102200011000110": return "НДФЛ, относящийся к сумме налоговых баз, указанных в п.6.1 ст.210 НК не превышающей 5 млн.р.";
          case "18210102210011000110": return "НДФЛ, относящийся к налоговой базе, указанной в п.6.2 ст.210 НК не превышающей 5 млн.р.";
          case "18210102220011000110": return "НДФЛ, превышающий 650 т.р, относящийся к сумме налоговых баз, указанных в п.6.1 ст.210 НК, свыше 5 млн.р.";
          case "18210102230011000110": return "НДФЛ, превышающий 650 т.р, относящийся к налоговой базе, указанной в п.6.2 ст.210 НК, свыше 5 млн.р.";
          case "18210102240011000110": return "НДФЛ, уплачиваемый при выполнении условий, предусм. ст.213.1, 217, 219.1 и 219.2 НК, если сумма всех налоговых баз НП превышает 50 млн. р.";

          // The two distribution codes are the only codes in this switch whose last segments
          // differ from the others.
          case "18210102010011010110": return "(удалён) НДФЛ (распр. между субъектами, в пределах 650 тыс) налогового агента, определенного Правительством РФ, при распределении между бюджетами субъектов РФ";
          case "18210102080011010110": return "(удалён) НДФЛ (распр. между субъектами, свыше 650 тыс), налогового агента, определенного Правительством РФ, при распределении между бюджетами субъектов РФ";
        }
      }

      if (aYear >= 2024)
      {
        switch (aKbk)
        {
          case "18210102010011000110": return "Общий. НДФЛ с доходов, источником которых является налоговый агент…";
          case "18210102060011000110": return "НДФЛ на проценты по вкладам (остаткам на счетах) в банках на территории РФ…";
          case "18210102070011000110": return "Облигации. НДФЛ в отношении доходов в виде процента…";
          case "18210102080011000110": return "Свыше 5 млн. НДФЛ части суммы налога, превышающей 650 000 рублей…";
          case "18210102130011000110": return "Дивиденды (по налогу в пределах 650 тыс., с 2023). НДФЛ в отношении доходов от долевого участия в организации, полученных в виде дивидендов (в части суммы налога, не превышающей 650 000 рублей)";
          case "18210102140011000110": return "Дивиденды (по налогу свыше 650 тыс., с 2023). НДФЛ в отношении доходов от долевого участия в организации, полученных в виде дивидендов (в части суммы налога, превышающей 650 000 рублей)";
          case "18210102010011010110": return "НДФЛ (распр. между субъектами, в пределах 650 тыс) налогового агента, определенного Правительством РФ, при распределении между бюджетами субъектов РФ";
          case "18210102080011010110": return "НДФЛ (распр. между субъектами, свыше 650 тыс), налогового агента, определенного Правительством РФ, при распределении между бюджетами субъектов РФ";
        }
      }
      else if (aYear >= 2022)
      {
        switch (aKbk)
        {
          case "18210102010011000110": return "Общий. НДФЛ с доходов, источником которых является налоговый агент…";
          case "18210102060011000110": return "НДФЛ на проценты по вкладам (остаткам на счетах) в банках на территории РФ…";
          case "18210102070011000110": return "Облигации. НДФЛ в отношении доходов в виде процента…";
          case "18210102080011000110": return "Свыше 5 млн. НДФЛ части суммы налога, превышающей 650 000 рублей…";
          case "18210102130011000110": return "Дивиденды (по налогу в пределах 650 тыс., с 2023). НДФЛ в отношении доходов от долевого участия в организации, полученных в виде дивидендов (в части суммы налога, не превышающей 650 000 рублей)";
          case "18210102140011000110": return "Дивиденды (по налогу свыше 650 тыс., с 2023). НДФЛ в отношении доходов от долевого участия в организации, полученных в виде дивидендов (в части суммы налога, превышающей 650 000 рублей)";
        }
      }

      return "";
    }

    /// <summary>
    /// Unknown enum values give "???" so they stand out in output. PfrCorrType.None deliberately
    /// gives null, the same result as the nullable overload returns for a missing value.
    /// </summary>
    public static string CorrTypeToName(PfrCorrType aValue)
    {
      switch (aValue)
      {
        case PfrCorrType.Source: return "исходная";
        case PfrCorrType.Correcting: return "корректирующая";
        case PfrCorrType.Cancelling: return "аннулирующая";
        case PfrCorrType.None: return null;
      }
      return "???";
    }

    /// <summary>
    /// A null value returns null; otherwise the call is delegated to the non-nullable overload, so
    /// its "???" and None rules apply.
    /// </summary>
    public static string CorrTypeToName(PfrCorrType? aValue)
    {
      if (!aValue.HasValue)
        return null;
      return CorrTypeToName(aValue.Value);
    }

    /// <summary>
    /// Abbreviated counterpart of CorrTypeToName with the same outcomes: null for None, "???" for
    /// any value not listed.
    /// </summary>
    public static string CorrTypeToAbbrevName(PfrCorrType aValue)
    {
      switch (aValue)
      {
        case PfrCorrType.Source: return "исх.";
        case PfrCorrType.Correcting: return "корр.";
        case PfrCorrType.Cancelling: return "анн.";
        case PfrCorrType.None: return null;
      }
      return "???";
    }

    public static string CorrTypeToAbbrevName(PfrCorrType? aValue)
    {
      if (!aValue.HasValue)
        return null;
      return CorrTypeToAbbrevName(aValue.Value);
    }

    /// <summary>
    /// Converts the payment indicator to its one-character code "1" to "4". Unlike the name
    /// converters above, an unlisted value returns null rather than "???".
    /// </summary>
    public static string PaymentIndicatorToCode(EnPaymentIndicator aValue)
    {
      switch (aValue)
      {
        case EnPaymentIndicator.Taken: return "1";
        case EnPaymentIndicator.NonTaken: return "2";
        case EnPaymentIndicator.ReorgTaken: return "3";
        case EnPaymentIndicator.ReorgNonTaken: return "4";
      }
      return null;
    }

    public static string PaymentIndicatorToCode(EnPaymentIndicator? aValue)
    {
      if (!aValue.HasValue)
        return null;
      return PaymentIndicatorToCode(aValue.Value);
    }

    /// <summary>
    /// Only the nullable form exists for full names. Both a missing value and
    /// PfrResidentStatus.None (which has no case here) return null, as does any unlisted value;
    /// this differs from the abbreviated form, which returns "???" for unlisted values.
    /// </summary>
    public static string ResidentshipToName(PfrResidentStatus? aValue)
    {
      if (aValue.HasValue)
      {
        switch (aValue.Value)
        {
          case PfrResidentStatus.Resident: return "резидент";
          case PfrResidentStatus.NonResident: return "нерезидент";
          case PfrResidentStatus.NRSpecialist: return "нерезидент - высококвалифицированный специалист";
          case PfrResidentStatus.NRAssistant: return "нерезидент - участник программы содействия";
          case PfrResidentStatus.NRRefugee: return "нерезидент - беженец";
          case PfrResidentStatus.Patent: return "иностранный гражданин, работающий по патенту";
          case PfrResidentStatus.ResSpecialist: return "резидент - высококвалифицированный специалист";
          case PfrResidentStatus.Remote: return "нерезидент – дистанционный работник / работы в сети Интернет";
          case PfrResidentStatus.NREaes: return "нерезидент – гражданин ЕАЭС";
          case PfrResidentStatus.ForAgent: return "иностранный агент";
        }
      }

      return null;
    }

    /// <summary>
    /// None maps to null, while a value with no case maps to "???". Adding a new residency status
    /// needs a case here and in ResidentshipToName.
    /// </summary>
    public static string ResidentshipToAbbreviatedName(PfrResidentStatus aValue)
    {
      switch (aValue)
      {
        case PfrResidentStatus.None: return null;
        case PfrResidentStatus.Resident: return "резидент";
        case PfrResidentStatus.NonResident: return "нерезидент";
        case PfrResidentStatus.NRSpecialist: return "нерез.-спец.";
        case PfrResidentStatus.NRAssistant: return "прогр. помощи";
        case PfrResidentStatus.NRRefugee: return "нерез. беженец";
        case PfrResidentStatus.Patent: return "иностр. патент";
        case PfrResidentStatus.ResSpecialist: return "рез.-спец.";
        case PfrResidentStatus.Remote: return "нерез.-дист.";
        case PfrResidentStatus.NREaes: return "нерез.-ЕАЭС";
        case PfrResidentStatus.ForAgent: return "иноагент";
      }

      return "???";
    }

    /// <summary>
    /// A missing value returns null; otherwise the call defers to the non-nullable overload.
    /// </summary>
    public static string ResidentshipToAbbreviatedName(PfrResidentStatus? aValue)
    {
      if (aValue.HasValue)
        return ResidentshipToAbbreviatedName(aValue.Value);
      return null;
    }

    /// <summary>
    /// Marks a deduction ID as a month deduction; IsMonthDeduct and every month-deduction query
    /// depend on this set.
    /// </summary>
    private static void Add_MDeductCode(int aDeductID, string aDeductCode)
    {
      fMDeductIDs.Add(aDeductID);
    }

    /// <summary>
    /// Marks the ID as a year deduction and stores its category (the number read by
    /// GetYearDeductCategoryName) together with its validity range.
    /// </summary>
    private static void Add_YDeductCode(int aDeductID, string aDeductDoce, int aCategory, DateTime aDateBeg, DateTime aDateEnd)
    {
      fYDeductIDs.Add(aDeductID);

      var rec = new TYDeductRec
      {
        DeductID = aDeductID,
        DateBeg = aDateBeg,
        DateEnd = aDateEnd,
        Category = aCategory
      };
      fYDeducts.Add(rec);
    }

    /// <summary>
    /// Adds a name record to the multi-value name store. With several records per ID,
    /// GetDeductNameTo chooses by date range, or by the IsDefault flag when no date is given.
    /// </summary>
    private static void Add_MDeductName(int aDeductID, DateTime aDateBeg, DateTime aDateEnd, bool aIsDefault, string aShortName, string aFullName)
    {
      var rec = new TDeductNameRec
      {
        DeductID = aDeductID,
        DateBeg = aDateBeg,
        DateEnd = aDateEnd,
        IsDefault = aIsDefault,
        ShortName = aShortName,
        FullName = aFullName
      };

      fDeductNames.Add(aDeductID, rec);
    }

    /// <summary>
    /// Writes into the same fDeductNames store as Add_MDeductName, so month and year deduction
    /// names share one map keyed by ID.
    /// </summary>
    private static void Add_YDeductName(int aDeductID, DateTime aDateBeg, DateTime aDateEnd, bool isForceForWoman, string name, string fullName)
    {
      var rec = new TDeductNameRec
      {
        DeductID = aDeductID,
        DateBeg = aDateBeg,
        DateEnd = aDateEnd,
        IsDefault = isForceForWoman,
        ShortName = name,
        FullName = fullName
      };

      fDeductNames.Add(aDeductID, rec);
    }

    /// <summary>
    /// Links an income ID to a deduction it permits within a date range, keyed by income ID. These
    /// records are the only input the month-deduction queries read.
    /// </summary>
    private static void Add_IncomeToDeduct(int aIncomeID, int aDeductID, DateTime aDateBeg, DateTime aDateEnd)
    {
      var rec = new TIncomeToDeductRec
      {
        IncomeID = aIncomeID,
        DeductID = aDeductID,
        DateBeg = aDateBeg,
        DateEnd = aDateEnd
      };

      fIncomeToDeductRecs.Add(aIncomeID, rec);
    }

    /// <summary>
    /// Stores one sum record per call under the deduction ID, so repeated IDs with different ranges
    /// accumulate rather than replace each other.
    /// </summary>
    private static void Add_YDeductSum(int aDeductID, decimal aSum, DateTime aDateBeg, DateTime aDateEnd)
    {
      var rec = new TYDeductSumsRec
      {
        DeductID = aDeductID,
        Sum = aSum,
        DateBeg = aDateBeg,
        DateEnd = aDateEnd
      };

      fYDeductSumsRecs.Add(aDeductID, rec);
    }


    /// <summary>
    /// IDs of zero or less return null without calling Stable.ToNumCode.
    /// </summary>
    public static string DeductIDToCode(int aID)
    {
      if (aID <= 0)
        return null;

      return Stable.ToNumCode(aID, 3); 
    }

    /// <summary>
    /// Parses the code back to an ID, using 0 as the fallback value given to Stable.StableToInt.
    /// </summary>
    public static int DeductCodeToID(string aCode)
    {
      return Stable.StableToInt(aCode, 0);
    }

    public static bool IsMonthDeduct(int aDeductID)
    {
      return fMDeductIDs.Contains(aDeductID);
    }

    public static bool IsYearDeduct(int aDeductID)
    {
      return fYDeductIDs.Contains(aDeductID);
    }

    /// <summary>
    /// With a date, takes the first name record whose range contains that date. Without a date,
    /// takes the first record flagged IsDefault. If nothing matches, both outputs are null and the
    /// method returns false, so callers can test the result instead of checking the strings.
    /// </summary>
    public static bool GetDeductNameTo(int aID, DateTime? aDate, out string rShortName, out string rFullName)
    {
      TDeductNameRec nameRec;

      nameRec = null;

      if (aDate != null)
        nameRec = fDeductNames.GetValues(aID).Where(x => aDate.Value.BetweenDates(x.DateBeg, x.DateEnd)).FirstOrDefault();
      else
        nameRec = fDeductNames.GetValues(aID).Where(x => x.IsDefault).FirstOrDefault();

      if (nameRec != null)
      {
        rShortName = nameRec.ShortName;
        rFullName = nameRec.FullName;

        return true;
      }
      else
      {
        rShortName = null;
        rFullName = null;

        return false;
      }
    }

    /// <summary>
    /// Builds the list of month deductions allowed for an income, sorted by deduction ID. A null
    /// date is cached under ForeverDate, so the dated and undated calls keep separate cache
    /// entries.
    /// </summary>
    public static IReadOnlyList<MDeductsDictItem> GetMonthDeductsDict(int aIncomeID, DateTime? aDate, bool aUseCache)
    {
      Tuple<int, DateTime> key;

      if (aDate != null)
        key = new Tuple<int, DateTime>(aIncomeID, aDate.Value);
      else
        key = new Tuple<int, DateTime>(aIncomeID, Stuff.ForeverDate);

      IReadOnlyList<MDeductsDictItem> res;

      res = null;
      // The cached list object is returned itself, so every caller with the same key shares one
      // instance.
      if (aUseCache && fCache_GetMonthDeductsDict.TryGetValue(key, out res))
        return res;


      int xIncomeID;

      xIncomeID = aIncomeID;

      IEnumerable<TIncomeToDeductRec> recs;

      // With a date, a link counts only if the date lies within its range; without one, links from
      // every range count. Both branches then keep only IDs registered by Add_MDeductCode.
      if (aDate != null)
        recs = fIncomeToDeductRecs.GetValues(xIncomeID).Where(x => aDate.Value.BetweenDates(x.DateBeg, x.DateEnd)).Where(x => IsMonthDeduct(x.DeductID));
      else
        recs = fIncomeToDeductRecs.GetValues(xIncomeID).Where(x => IsMonthDeduct(x.DeductID));

      List<MDeductsDictItem> list;

      list = new List<MDeductsDictItem>();

      foreach (TIncomeToDeductRec eachRec in recs)
      {
        string sn, fn;

        // The name lookup receives the same nullable date, so an undated call shows the default
        // name. The boolean result is ignored, which means a deduction with no name record still
        // appears, with null names.
        GetDeductNameTo(eachRec.DeductID, aDate, out sn, out fn);

        var item = new MDeductsDictItem
        {
          ID = eachRec.DeductID,
          Code = NdflDicts.DeductIDToCode(eachRec.DeductID),
          ShortName = sn,
          FullName = fn
        };

        list.Add(item);
      }

      // Sorting makes the order independent of the order in which links were registered; for
      // example, links added for IDs 503 and then 126 are listed as 126 and then 503.
      list.Sort((x, y) => x.ID.CompareTo(y.ID));

      res = list;

      // Reached only after a cache miss, so Add does not meet an existing key on this path.
      if (aUseCache)
        fCache_GetMonthDeductsDict.Add(key, res);

      return res;
    }

    /// <summary>
    /// Answers whether GetMonthDeductsDict would return a non-empty list for the same arguments,
    /// using the same filters without building items. It has its own cache, keyed the same way.
    /// </summary>
    public static bool IsAnyMonthDeductsAllowed(int aIncomeID, DateTime? aDate, bool aUseCache)
    {
      Tuple<int, DateTime> key;

      if (aDate != null)
        key = new Tuple<int, DateTime>(aIncomeID, aDate.Value);
      else
        key = new Tuple<int, DateTime>(aIncomeID, Stuff.ForeverDate);

      bool res = false;
      if (aUseCache && fCache_IsAnyMonthDeductsAllowed.TryGetValue(key, out res))
        return res;


      int xIncomeID;

      xIncomeID = aIncomeID;


      if (aDate != null)
      {
        res = fIncomeToDeductRecs
          .GetValues(xIncomeID)
          .Where(x => aDate.Value.BetweenDates(x.DateBeg, x.DateEnd))
          .Where(x => IsMonthDeduct(x.DeductID))
          .Any();
      }
      else
      {
        res = fIncomeToDeductRecs
          .GetValues(xIncomeID)
          .Where(x => IsMonthDeduct(x.DeductID))
          .Any();
      }


      if (aUseCache)
        fCache_IsAnyMonthDeductsAllowed.Add(key, res);

      return res;
    }

    /// <summary>
    /// Checks one specific deduction against an income. An ID that is not a month deduction skips
    /// the search and leaves the result false, and that false is cached like any other result.
    /// </summary>
    public static bool IsMonthDeductAllowed(int aIncomeID, int aDeductID, DateTime? aDate, bool aUseCache)
    {
      Tuple<int, int, DateTime> key;

      if (aDate != null)
        key = new Tuple<int, int, DateTime>(aIncomeID, aDeductID, aDate.Value);
      else
        key = new Tuple<int, int, DateTime>(aIncomeID, aDeductID, Stuff.ForeverDate);

      bool res = false;
      if (aUseCache && fCache_IsMonthDeductAllowed.TryGetValue(key, out res))
        return res;

      if (IsMonthDeduct(aDeductID))
      {
        int xIncomeID;
        int xDeductID;

        xIncomeID = aIncomeID;
        xDeductID = aDeductID;


        if (aDate != null)
        {
          // The deduction ID and the date are tested together on each link, so a link for the
          // right deduction but with a range that does not cover the date gives false.
          res = fIncomeToDeductRecs
            .GetValues(xIncomeID)
            .Any(x => (x.DeductID == xDeductID) && aDate.Value.BetweenDates(x.DateBeg, x.DateEnd));
        }
        else
        {
          res = fIncomeToDeductRecs
            .GetValues(xIncomeID)
            .Any(x => (x.DeductID == xDeductID));
        }
      }

      if (aUseCache)
        fCache_IsMonthDeductAllowed.Add(key, res);

      return res;
    }


    /// <summary>
    /// Category numbers 1 to 4 come from the value stored by Add_YDeductCode; any other number
    /// returns null in both the short and the long form.
    /// </summary>
    public static string GetYearDeductCategoryName(int aCategory, bool aShort)
    {
      switch (aCategory)
      {
        case 1: return aShort ? "станд." : "стандартный";
        case 2: return aShort ? "соц." : "социальный";
        case 3: return aShort ? "имущ." : "имущественный";
        case 4: return aShort ? "инвест." : "инвестиционный";
      }

      return null;
    }

    /// <summary>
    /// Fills the sum placeholders in a deduction text. Strings with no '{' are returned unchanged,
    /// which avoids the Replace calls entirely.
    /// </summary>
    private static string ExplainYearDeductString(string aString, decimal aSum)
    {
      if (aString.IsNullOrEmpty())
        return aString;

      if (aString.IndexOf('{') >= 0)
      {
        // "{s}" does not match inside "{s2}", so the order of the two Replace calls does not
        // matter. With a sum of 400, "{s}" becomes "400 руб. " and "{s2}" becomes "400 руб. - ".
        // With a zero sum both placeholders are removed. The number uses decimal.ToString with the
        // current culture.
        if (aSum != 0)
          return aString.Replace("{s}", aSum.ToString() + " руб. ").Replace("{s2}", aSum.ToString() + " руб. - ");
        else
          return aString.Replace("{s}", "").Replace("{s2}", "");
      }
      else
      {
        return aString;
      }
    }
  }
}
