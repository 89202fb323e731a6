/*
 * Converts resident statuses to the numeric codes 1 to 7 and back, with 0 and None standing for
 * anything outside that set. It also answers Is2NdflMonthRoundingIncome from a rate and an income
 * ID.
 */
using DrasaVex.Domain.Enums;


namespace DrasaVex.Client.Main.Pfr.Concrete.Ndfl.Ndfl_2022
  {
  internal static class FormUtils
  {
    public static int ResidentStatusToNum(PfrResidentStatus aValue)
      {
      switch (aValue)
        {
        case PfrResidentStatus.Resident:
          return 1;
        case PfrResidentStatus.NonResident:
          return 2;
        case PfrResidentStatus.NRSpecialist:
          return 3;
        case PfrResidentStatus.NRAssistant:
          return 4;
        case PfrResidentStatus.NRRefugee:
          return 5;
        case PfrResidentStatus.Patent:
          return 6;
        case PfrResidentStatus.ResSpecialist:
          return 7;
        default:
          return 0;
        }
      }

    /// <summary>
    /// Null input gives null, and so does any status that maps to 0, such as None.
    /// </summary>
    public static int? ResidentStatusToNuNum(PfrResidentStatus? aValue)
      {
      if (!aValue.HasValue)
        return null;
      int wValue = ResidentStatusToNum(aValue.Value);
      return wValue == 0 ? (int?) null : wValue;
      }

    /// <summary>
    /// Inverse of ResidentStatusToNum for 1 to 7: 3 gives NRSpecialist, which maps back to 3, while
    /// 0 or 8 gives None.
    /// </summary>
    public static PfrResidentStatus NumToResidentStatus(int aValue)
      {
      switch (aValue)
        {
        case 1:
          return PfrResidentStatus.Resident;
        case 2:
          return PfrResidentStatus.NonResident;
        case 3:
          return PfrResidentStatus.NRSpecialist;
        case 4:
          return PfrResidentStatus.NRAssistant;
        case 5:
          return PfrResidentStatus.NRRefugee;
        case 6:
          return PfrResidentStatus.Patent;
        case 7:
          return PfrResidentStatus.ResSpecialist;
        default:
          return PfrResidentStatus.None;
        }
      }

    /// <summary>
    /// Decimal equality ignores scale, so 13.00 counts as 13. Rate 13 gives false; rate 15 gives
    /// true only for income 1010; any other rate, such as 30, gives true for every income.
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
