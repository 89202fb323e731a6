/*
 * Maps each PfrCorrType value to its Russian display name. None yields null, and any value outside
 * the listed cases shows its number instead, e.g. numeric 42 gives "? (42)".
 */
using DrasaVex.CoreLib;
using DrasaVex.Domain.Enums;

namespace DrasaVex.Client.Main.Pfr.Dicts
{
  #region Словарь форм ПФР

  public static class PfrCommonDicts
  {
    public static string GetCorrTypeName(PfrCorrType aValue)
    {
      switch (aValue)
      {
        case PfrCorrType.None:      return null;
        case PfrCorrType.Source:     return "исходная";
        case PfrCorrType.Correcting:   return "корректирующая";
        case PfrCorrType.Cancelling:       return "отменяющая";
        case PfrCorrType.Additional:   return "дополняющая";
        case PfrCorrType.PensionSetting:   return "назначение пенсии";
        case PfrCorrType.Especial:       return "особая";
        case PfrCorrType.OssPayment:    return "назначение выплат ОСС";
      }

      return "? (" + ((int)aValue).ToString() + ")";
    }
  }

  #endregion
}
