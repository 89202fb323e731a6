/*
 * Display helpers for NDFL forms. They format resident statuses through NdflDicts, and months as a
 * numeric code followed by a name from PeriodsDict.
 */
using DrasaVex.Client.Main.Common.Dicts;
using DrasaVex.Client.Main.Pfr.Dicts;
using DrasaVex.CoreLib;
using DrasaVex.Domain.Enums;

namespace DrasaVex.Client.Main.Pfr.Utils
{
  internal static class NdflUtils
  {
    #region GetResidentStatusAbbreviatedName

    public static string GetResidentStatusAbbreviatedName(this PfrResidentStatus aValue)
    {
      return NdflDicts.ResidentshipToAbbreviatedName(aValue);
    }

    public static string GetResidentStatusAbbreviatedName(this PfrResidentStatus? aValue)
    {
      return NdflDicts.ResidentshipToAbbreviatedName(aValue);
    }

    #endregion GetResidentStatusAbbreviatedName

    #region GetMonthDictName

    /// <summary>
    /// The result is the Stable.ToNumCode(aMonth, 2) code, then " - ", then the PeriodsDict month
    /// name. Zero or negative months return null.
    /// </summary>
    public static string GetMonthDictName(int aMonth)
    {
      if (aMonth > 0)
        return Stable.ToNumCode(aMonth, 2) + " - " + PeriodsDict.MonthToString(aMonth, true, false);

      return null;
    }

    #endregion GetMonthDictName
  }
}
