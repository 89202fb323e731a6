/*
 * Translates integer exchange period codes into B2WMonth values, gives each value its name, and
 * returns the months each value covers. The three methods share no state. A caller can chain
 * ConvertExchangePeriodToB2WMonth into GetB2WMonthBounds to go from a code to a month range; for
 * example, 22 gives Quartal2, which gives months 4 to 6.
 */
using System;
using DrasaVex.Domain.Enums;

namespace DrasaVex.Client.Main.Export.Dicts
  {
  public static class Periods
    {
    /// <summary>
    /// Many codes collapse onto one value. Unlisted codes, among them 13 to 16, 19 and 25 to 29,
    /// return None. No code here yields HalfYear1, HalfYear2 or PfrMasters.
    /// </summary>
    public static B2WMonth ConvertExchangePeriodToB2WMonth(Int32 aExchangePeriod)
      {
      switch (aExchangePeriod)
        {
        // Codes 1 to 12 give the month with the same number; codes 35 to 46 repeat that run
        // shifted by 34, so 40 gives Month06.
        case 1: return B2WMonth.Month01;
        case 2: return B2WMonth.Month02;
        case 3: return B2WMonth.Month03;
        case 4: return B2WMonth.Month04;
        case 5: return B2WMonth.Month05;
        case 6: return B2WMonth.Month06;
        case 7: return B2WMonth.Month07;
        case 8: return B2WMonth.Month08;
        case 9: return B2WMonth.Month09;
        case 10: return B2WMonth.Month10;
        case 11: return B2WMonth.Month11;
        case 12: return B2WMonth.Month12;
        // 20 and 21 both give Quartal1, and 22 to 24 give quarters 2 to 4 by their last digit.
        case 20: return B2WMonth.Quartal1;
        case 21: return B2WMonth.Quartal1;
        case 22: return B2WMonth.Quartal2;
        case 23: return B2WMonth.Quartal3;
        case 24: return B2WMonth.Quartal4;
        // The thirties do not follow that digit rule: 30 and 31 give Quartal2, 32 gives Quartal4,
        // 33 gives Quartal3 and 34 gives Quartal4.
        case 30: return B2WMonth.Quartal2;
        case 31: return B2WMonth.Quartal2;
        case 32: return B2WMonth.Quartal4;
        case 33: return B2WMonth.Quartal3;
        case 34: return B2WMonth.Quartal4;
        // Zero is a real code here and gives Quartal4, so it cannot stand for "no period". The
        // negative codes -1 to -5 select the non-quarter categories.
        case 0: return B2WMonth.Quartal4;
        case -1: return B2WMonth.OtherInYear;
        //месячные
        case 35: return B2WMonth.Month01;
        case 36: return B2WMonth.Month02;
        case 37: return B2WMonth.Month03;
        case 38: return B2WMonth.Month04;
        case 39: return B2WMonth.Month05;
        case 40: return B2WMonth.Month06;
        case 41: return B2WMonth.Month07;
        case 42: return B2WMonth.Month08;
        case 43: return B2WMonth.Month09;
        case 44: return B2WMonth.Month10;
        case 45: return B2WMonth.Month11;
        case 46: return B2WMonth.Month12;
        // 50 and 90 also give Quartal4, and 51 to 53 give quarters 1 to 3 by their last digit.
        case 50: return B2WMonth.Quartal4;
        //квартальные
        case 51: return B2WMonth.Quartal1;
        case 52: return B2WMonth.Quartal2;
        case 53: return B2WMonth.Quartal3;
        case -2: return B2WMonth.GlobalOther;
        case -3: return B2WMonth.PfrEndDocs;
        // 17 and 47 give Quartal2; 18 and 48 give Quartal3.
        case 17: return B2WMonth.Quartal2;
        case 18: return B2WMonth.Quartal3;
        case 47: return B2WMonth.Quartal2;
        case 48: return B2WMonth.Quartal3;
        case 90: return B2WMonth.Quartal4;
        case -5: return B2WMonth.RegDocs;
        case -4: return B2WMonth.ReqsLetters;
        default:
          return B2WMonth.None;
        }
      }

    /// <summary>
    /// Spells out each member by hand. A value outside the listed cases, such as an integer cast
    /// with no matching member, returns "Unknown" rather than a number.
    /// </summary>
    public static String GetB2WMonthEnumName(B2WMonth aValue)
      {
      switch (aValue)
        {
        case B2WMonth.None: return "None";
        case B2WMonth.Month01: return "Month01";
        case B2WMonth.Month02: return "Month02";
        case B2WMonth.Month03: return "Month03";
        case B2WMonth.Month04: return "Month04";
        case B2WMonth.Month05: return "Month05";
        case B2WMonth.Month06: return "Month06";
        case B2WMonth.Month07: return "Month07";
        case B2WMonth.Month08: return "Month08";
        case B2WMonth.Month09: return "Month09";
        case B2WMonth.Month10: return "Month10";
        case B2WMonth.Month11: return "Month11";
        case B2WMonth.Month12: return "Month12";
        case B2WMonth.Quartal1: return "Quartal1";
        case B2WMonth.Quartal2: return "Quartal2";
        case B2WMonth.Quartal3: return "Quartal3";
        case B2WMonth.Quartal4: return "Quartal4";
        case B2WMonth.OtherInYear: return "OtherInYear";
        case B2WMonth.GlobalOther: return "GlobalOther";
        case B2WMonth.HalfYear1: return "HalfYear1";
        case B2WMonth.HalfYear2: return "HalfYear2";
        case B2WMonth.ReqsLetters: return "ReqsLetters";
        case B2WMonth.PfrMasters: return "PfrMasters";
        case B2WMonth.PfrEndDocs: return "PfrEndDocs";
        case B2WMonth.RegDocs: return "RegDocs";
        }
      return "Unknown";
      }

    //Утилита
    public static void GetB2WMonthBounds(B2WMonth aValue, out Int32 rStartMonth, out Int32 rEndMonth)
      {
      // Both outputs start at 0 and stay 0 for any value without a case: None, GlobalOther,
      // ReqsLetters, PfrMasters, PfrEndDocs and RegDocs. A start of 0 therefore means there is no
      // month range. Otherwise months are 1-based and both ends are included: Month05 gives 5 and
      // 5, Quartal3 gives 7 and 9, HalfYear2 gives 7 and 12, and OtherInYear gives 1 and 12.
      rStartMonth = 0;
      rEndMonth = 0;
      switch (aValue)
        {
        case B2WMonth.Month01:
          {
          rStartMonth = 1;
          rEndMonth = 1;
          break;
          }
        case B2WMonth.Month02:
          {
          rStartMonth = 2;
          rEndMonth = 2;
          break;
          }
        case B2WMonth.Month03:
          {
          rStartMonth = 3;
          rEndMonth = 3;
          break;
          }
        case B2WMonth.Month04:
          {
          rStartMonth = 4;
          rEndMonth = 4;
          break;
          }
        case B2WMonth.Month05:
          {
          rStartMonth = 5;
          rEndMonth = 5;
          break;
          }
        case B2WMonth.Month06:
          {
          rStartMonth = 6;
          rEndMonth = 6;
          break;
          }
        case B2WMonth.Month07:
          {
          rStartMonth = 7;
          rEndMonth = 7;
          break;
          }
        case B2WMonth.Month08:
          {
          rStartMonth = 8;
          rEndMonth = 8;
          break;
          }
        case B2WMonth.Month09:
          {
          rStartMonth = 9;
          rEndMonth = 9;
          break;
          }
        case B2WMonth.Month10:
          {
          rStartMonth = 10;
          rEndMonth = 10;
          break;
          }
        case B2WMonth.Month11:
          {
          rStartMonth = 11;
          rEndMonth = 11;
          break;
          }
        case B2WMonth.Month12:
          {
          rStartMonth = 12;
          rEndMonth = 12;
          break;
          }
        case B2WMonth.Quartal1:
          {
          rStartMonth = 1;
          rEndMonth = 3;
          break;
          }
        case B2WMonth.Quartal2:
          {
          rStartMonth = 4;
          rEndMonth = 6;
          break;
          }
        case B2WMonth.Quartal3:
          {
          rStartMonth = 7;
          rEndMonth = 9;
          break;
          }
        case B2WMonth.Quartal4:
          {
          rStartMonth = 10;
          rEndMonth = 12;
          break;
          }
        case B2WMonth.OtherInYear:
          {
          rStartMonth = 1;
          rEndMonth = 12;
          break;
          }
        case B2WMonth.HalfYear1:
          {
          rStartMonth = 1;
          rEndMonth = 6;
          break;
          }
        case B2WMonth.HalfYear2:
          {
          rStartMonth = 7;
          rEndMonth = 12;
          break;
          }
        // Listed only to name it; it leaves both bounds at 0, the same as the unlisted values.
        case B2WMonth.GlobalOther:
          {
          break;
          }
        }
      }
    }
  }
