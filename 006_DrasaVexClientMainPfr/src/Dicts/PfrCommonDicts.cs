using DrasaVex.CoreLib;
using DrasaVex.Domain.Enums;

namespace DrasaVex.Client.Main.Pfr.Dicts
{
  #region Словарь форм ПФР

  /// <summary>
  /// Display names for correction types shown in forms and lists.
  /// </summary>
  public static class PfrCommonDicts
  {
    public static string GetCorrTypeName(PfrCorrType aValue)
    {
      switch (aValue)
      {
        // Unknown gives null rather than text, so callers can show an empty value.
        case PfrCorrType.eUnknown:      return null;
        case PfrCorrType.eOriginal:     return "исходная";
        case PfrCorrType.eCorrection:   return "корректирующая";
        case PfrCorrType.eCancel:       return "отменяющая";
        case PfrCorrType.eAdditional:   return "дополняющая";
        case PfrCorrType.eInitiation:   return "назначение пенсии";
        case PfrCorrType.eCommon:       return "особая";
        case PfrCorrType.eAssignOSS:    return "назначение выплат ОСС";
      }

      // Any value with no case shows its number, for example "? (9)", so new enum members still
      // show up instead of disappearing.
      return "? (" + ((int)aValue).ToString() + ")";
    }
  }

  #endregion
}
