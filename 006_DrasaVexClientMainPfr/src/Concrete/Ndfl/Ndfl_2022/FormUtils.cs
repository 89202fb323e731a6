using DrasaVex.Domain.Enums;


namespace DrasaVex.Client.Main.Pfr.Concrete.Ndfl.Ndfl_2022
  {
  /// <summary>
  /// Conversions between residency status and its numeric report code, plus the income rounding
  /// rule.
  /// </summary>
  internal static class FormUtils
  {
    /// <summary>
    /// Maps status to codes 1 to 7; None or any unlisted value gives 0, which NumToResidentStatus
    /// turns back into None.
    /// </summary>
    public static int ResidentStatusToNum(PfrResidentStatus aValue)
      {
      switch (aValue)
        {
        case PfrResidentStatus.Rus:
          return 1;
        case PfrResidentStatus.Eaes:
          return 2;
        case PfrResidentStatus.World:
          return 3;
        case PfrResidentStatus.WorldWithPatent:
          return 4;
        case PfrResidentStatus.WorldWithPermission:
          return 5;
        case PfrResidentStatus.Other:
          return 6;
        case PfrResidentStatus.OtherWithPermission:
          return 7;
        default:
          return 0;
        }
      }

    /// <summary>
    /// Like ResidentStatusToNum, but both a missing status and code 0 give null.
    /// </summary>
    public static int? ResidentStatusToNuNum(PfrResidentStatus? aValue)
      {
      if (!aValue.HasValue)
        return null;
      int wValue = ResidentStatusToNum(aValue.Value);
      return wValue == 0 ? (int?) null : wValue;
      }

    public static PfrResidentStatus NumToResidentStatus(int aValue)
      {
      switch (aValue)
        {
        case 1:
          return PfrResidentStatus.Rus;
        case 2:
          return PfrResidentStatus.Eaes;
        case 3:
          return PfrResidentStatus.World;
        case 4:
          return PfrResidentStatus.WorldWithPatent;
        case 5:
          return PfrResidentStatus.WorldWithPermission;
        case 6:
          return PfrResidentStatus.Other;
        case 7:
          return PfrResidentStatus.OtherWithPermission;
        default:
          return PfrResidentStatus.None;
        }
      }

    /// <summary>
    /// At rate 13 never rounds, at 15 rounds only income 1010, at any other rate always rounds; for
    /// example rate 30 with income 2000 gives true.
    /// </summary>
    public static bool Is2NdflMonthRoundingIncome(decimal aRate, int aIncomeID)
      {
      if (aRate == 13)
        {
        return false;
        }
      else if (aRate == 15)
        {
        if (aIncomeID == 1010)
          return true;
        else
          return false;
        }
      else
        return true;
      }
    }
  }
