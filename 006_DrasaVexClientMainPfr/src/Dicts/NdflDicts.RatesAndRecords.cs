/*
 * Serves NDFL tax rates by resident status and tax year, plus the month and notification lists,
 * and declares the record and item types used for the deduction and income dictionaries. A rate
 * lookup first picks a year-bracketed table, strict or relaxed, and then takes that status's rate
 * array. A year-based default array is passed as the fallback to GetValueDef. IsRateAllowed and
 * IsCustomRate both check a rate against the same array. The private records carry DateBeg/DateEnd
 * ranges, and the public items build a Caption from Code and a name.
 */
using DrasaVex.CoreLib;
using DrasaVex.CoreLib.Data;
using DrasaVex.Domain.Enums;
using DrasaVex.Domain.Queries;
using System.Collections.Generic;
using System.Linq;

namespace DrasaVex.Client.Main.Pfr.Dicts
{
  #region Словарь кодов вычетов

  public static partial class NdflDicts
  {
    #region Ставки налогообложения

    /// <summary>
    /// Returns the shared list instance itself, so a caller that modifies it changes what every
    /// later caller gets.
    /// </summary>
    public static List<SimpleDictItem<int>> GetMonthsList() { return fMonthsList; }

    public static IReadOnlyList<NotifDictItem> GetNotifsDict() { return fNotifsDict; }

    /// <summary>
    /// Linear search over the notification list; because NotifDictItem is a class, an ID with no
    /// matching item yields null.
    /// </summary>
    public static NotifDictItem GetNotifByID(EnNdflNotifType aID)
    {
      return fNotifsDict.FirstOrDefault(x => x.ID == aID);
    }

    /// <summary>
    /// Combines the year/strict table choice with the year's default array, which is passed to
    /// GetValueDef as the fallback for a status.
    /// </summary>
    public static decimal[] GetRatesByResidentStatus(PfrResidentStatus aStatus, int aYear, bool aStrict = false)
    {
      return GetActualRatesByResidentStatusDict(aYear, aStrict).GetValueDef(aStatus, RatesByResidentStatus_Default(aYear));
    }

    /// <summary>
    /// Brackets are checked from newest down: 2025 and later, 2024, then 2021–2023, which use the
    /// 2022 tables. Every earlier year, including years before 2015, gets the 2015 tables. Example:
    /// 2023 with aStrict true returns fRatesByResidentStatus_2022_Strict.
    /// </summary>
    private static Dictionary<PfrResidentStatus, decimal[]> GetActualRatesByResidentStatusDict(int aYear, bool aStrict)
    {
      if (aYear >= 2025)
      {                                 // Начиная с 2025 года
        return aStrict ? fRatesByResidentStatus_2025_Strict : fRatesByResidentStatus_2025_Relaxed;
      }
      else if (aYear >= 2024)
      {                                 // Начиная с 2024 года
        return aStrict ? fRatesByResidentStatus_2024_Strict : fRatesByResidentStatus_2024_Relaxed;
      }
      else if (aYear >= 2021)
      {                                 // Начиная с 2021 года
        return aStrict ? fRatesByResidentStatus_2022_Strict : fRatesByResidentStatus_2022_Relaxed;
      }
      else
      {                                 // До 2021 года (начиная с 2015, разумеется)
        return aStrict ? fRatesByResidentStatus_2015_Strict : fRatesByResidentStatus_2015_Relaxed;
      }
    }

    /// <summary>
    /// Only two defaults exist, so 2024 and all earlier years share the 2015 default array.
    /// </summary>
    private static decimal[] RatesByResidentStatus_Default(int aYear)
    {
      return aYear >= 2025 ? fRatesByResidentStatus_Default_2025 : fRatesByResidentStatus_Default_2015;
    }

    /// <summary>
    /// Scans in array order and returns on the first hit. An entry of -1m accepts any rate once the
    /// scan reaches it. Example: for rates {13, -1}, a rate of 30 fails against 13 and is then
    /// accepted at -1.
    /// </summary>
    public static bool IsRateAllowed(decimal aRate, PfrResidentStatus aStatus, int aYear, bool aStrict = false)
    {
      decimal[] lRates = GetRatesByResidentStatus(aStatus, aYear, aStrict);
      foreach (decimal lRate in lRates)
      {
        if (lRate == aRate)
          return true;
        if (lRate == -1m)
          return true;   // Отменяющая ставка
      }
      return false;
    }

    /// <summary>
    /// A positive rate counts as custom only if it is absent from the same array IsRateAllowed
    /// uses. For rates {13, 15}, 20 is custom and 13 is not. Zero and negative rates always return
    /// true, and -1 entries get no special handling here.
    /// </summary>
    public static bool IsCustomRate(PfrResidentStatus aStatus, decimal aRate, int aYear, bool aStrict)
    {
      if (aRate > 0)
      {
        decimal[] lRates = GetActualRatesByResidentStatusDict(aYear, aStrict).GetValueDef(aStatus, RatesByResidentStatus_Default(aYear));
        return (System.Array.IndexOf(lRates, aRate) < 0);
      }                                 // Нулевой кастомный тариф разрешается
      return true;
    }

    /// <summary>
    /// Uses one year-independent table and falls back to a single default value.
    /// </summary>
    public static decimal GetDefaultRateByResidentStatus(PfrResidentStatus aStatus)
    {
      return fDefaultRateByResidentStatus.GetValueDef(aStatus, fDefaultRateByResidentStatus_Default);
    }

    #endregion

    #region Записи списка вычетов

    private class TYDeductRec
    {
      public int DeductID;
      public System.DateTime DateBeg;
      public System.DateTime DateEnd;
      public int Category;
    }

    public class MDeductsDictItem
    {
      public int ID { get; set; }
      public string Code { get; set; }
      public string ShortName { get; set; }
      public string FullName { get; set; }
      /// <summary>
      /// Same Code-plus-ShortName caption pattern as the other dictionary items, joined with a
      /// space through Stuff.Combine.
      /// </summary>
      public string Caption { get { return Stuff.Combine(Code, " ", ShortName); } }
    }

    private class TDeductNameRec
    {
      public int DeductID;
      public System.DateTime DateBeg;
      public System.DateTime DateEnd;
      public bool IsDefault;
      public string ShortName;
      /// <summary>
      /// Name is a read-only alias of ShortName, so it changes whenever ShortName does.
      /// </summary>
      public string Name { get { return ShortName; } }
      public string FullName;
    }

    private class TIncomeToDeductRec  // Соответствие Кода дохода и Кода вычета
    {
      public int IncomeID;
      public int DeductID;
      public System.DateTime DateBeg;
      public System.DateTime DateEnd;
    }

    private class TYDeductSumsRec
    {
      public int DeductID;
      public decimal Sum;
      public System.DateTime DateBeg;
      public System.DateTime DateEnd;
    }

    public class YDeductsDictItem
    {
      public int ID { get; set; }
      public string Code { get; set; }
      public string ShortName { get; set; }
      public string FullName { get; set; }
      public int Category { get; set; }
      public decimal Sum { get; set; }

      public string Caption { get { return Stuff.Combine(Code, " ", ShortName); } }
      /// <summary>
      /// These four properties are computed on every read from Category or from the names combined
      /// with Sum; nothing is cached.
      /// </summary>
      public string FullCategoryName { get { return GetYearDeductCategoryName(Category, false); } }
      public string ShortCategoryName { get { return GetYearDeductCategoryName(Category, true); } }
      public string ExplainedShortName { get { return ExplainYearDeductString(ShortName, Sum); } }
      public string ExplainedFullName { get { return ExplainYearDeductString(FullName, Sum); } }
    }

    #endregion

    #region Записи списка доходов

    private class TIncomeNameRec
    {
      public int IncomeID;
      public System.DateTime DateBeg;
      public System.DateTime DateEnd;
      public bool IsDefault;
      public string Name;
    }

    private class TIncomeRateRec  // Соответствие Кода дохода и Ставки
    {
      public int IncomeID;
      public int ResidentKind;
      public decimal Rate;
      public System.DateTime DateBeg;
      public System.DateTime DateEnd;
      public int TaxCode;
    }

    public class IncomesDictItem
    {
      public int ID { get; set; }
      public string Code { get; set; }
      public string Name { get; set; }
      public int TaxCode { get; set; }
      public string Caption { get { return Stuff.Combine(Code, " ", Name); } }
    }

    public class NotifDictItem
    {
      /// <summary>
      /// The internal setters mean only code in this assembly can fill notification items.
      /// </summary>
      public EnNdflNotifType ID { get; internal set; }
      public string ShortName { get; internal set; }
      public string FullName { get; internal set; }
    }

    #endregion
  }

  #endregion
}
