/*
 * Converts years and month or period identifiers into a single month counter, year * 12 + month -
 * 1, so that periods can be compared and shifted by plain integer arithmetic. For March 2020 the
 * counter is 2020 * 12 + 3 - 1 = 24242. Quarter, half-year and whole-year identifiers map to a
 * start month, an end month or both, depending on the helper called. Counts use -1 to mean
 * unlimited: Deinfinite turns -1 into 1000000000, while MaxInfinable and EnrichInfinable keep -1
 * dominant when merging two counts. NormalizeAnchor strips separator characters from a string.
 */
using DrasaVex.CoreLib;
using DrasaVex.Client.Interface;
using DrasaVex.Domain.Enums;


namespace DrasaVex.Solver.LicsCommon
{
  internal static class SolvUtils
  {
    //-----------------
    //    Тайингс
    //-----------------
    public static int YearAndMonthToTimer(int aYear, int aMonthNum)
    {
      return (aYear * 12 + aMonthNum - 1);
    }

    /// <summary>
    /// Uses GetMonthNum with aStart false, so a quarter maps to its last month: unknownKW2 of 2020
    /// gives 24240 + 6 - 1 = 24245.
    /// </summary>
    public static int YearAndMonthToTimer(int aYear, B2WMonth aMonthID)
    {
      return (aYear * 12 + SolvUtils.GetMonthNum(aMonthID) - 1);
    }

    /// <summary>
    /// GetMonthNum_Special maps quarters to their last month but half-years and the whole year to
    /// their first month, so unknownHY2 of 2020 gives 24240 + 7 - 1 = 24246.
    /// </summary>
    public static int YearAndMonthToTimer_Special(int aYear, B2WMonth aMonthID)
    {
      return (aYear * 12 + SolvUtils.GetMonthNum_Special(aMonthID) - 1);
    }

    /// <summary>
    /// aStart picks the first month of the period when true and the last month when false.
    /// </summary>
    public static int YearAndMonthToTimer(int aYear, B2WMonth aMonthID, bool aStart)
    {
      return (aYear * 12 + SolvUtils.GetMonthNum(aMonthID, aStart) - 1);
    }

    /// <summary>
    /// Because the counter runs in months, adding crosses year boundaries on its own: 24251
    /// (December 2020) shifted by 1 gives 24252 (January 2021).
    /// </summary>
    public static int ShiftTimerByMonth(int aTimer, int aShiftBy)
    {
      return (aTimer + aShiftBy);
    }

    /// <summary>
    /// A quarter is three months, so shifting by -2 quarters subtracts 6.
    /// </summary>
    public static int ShiftTimerByQuartal(int aTimer, int aShiftBy)
    {
      return (aTimer + aShiftBy*3);
    }

    /// <summary>
    /// Start and End are the counters of the first and last month of a period, both inclusive.
    /// </summary>
    public struct PeriodTimers
    {
      public int Start;
      public int End;
    }


    /// <summary>
    /// For unknownHY1 of 2020 this gives Start 24240 and End 24245.
    /// </summary>
    public static PeriodTimers PeriodToTimer(int aYear, B2WMonth aMonthID)
    {
      int tM1, tM2;
      SolvUtils.GetPeriodMonthNums(aMonthID, out tM1, out tM2);
      PeriodTimers tPT = new PeriodTimers{Start = aYear*12 + tM1 - 1, End = aYear*12 + tM2 - 1};

      return tPT;
    }

    /// <summary>
    /// Gives the same two counters as the struct version, returned through out parameters.
    /// </summary>
    public static void PeriodToTimer(int aYear, B2WMonth aMonthID, out int rTimer1, out int rTimer2)
    {
      int tM1, tM2;
      SolvUtils.GetPeriodMonthNums(aMonthID, out tM1, out tM2);
      rTimer1 = aYear * 12 + tM1 - 1;
      rTimer2 = aYear * 12 + tM2 - 1;
    }


    //-----------------------
    //   Не бесконечные числа
    //-----------------------
    public static int Deinfinite(int aCount)
    {
      if (aCount == -1)
      {
        return 1000000000;
      }

      return aCount;
    }

    /// <summary>
    /// -1 on either side wins over any number; otherwise the larger value is returned, so (3, -1)
    /// gives -1 and (3, 7) gives 7.
    /// </summary>
    public static int MaxInfinable(int aCount1, int aCount2)
    {
      if (aCount1 == -1)
      {
        return -1;
      }
      if (aCount2 == -1)
      {
        return -1;
      }

      if (aCount1 > aCount2)
      {
        return aCount1;
      }
      
      return aCount2;
    }

    /// <summary>
    /// Raises rDestCount to aSrcCount when the source is larger; once rDestCount is -1 it stays -1,
    /// and a source of -1 makes it -1.
    /// </summary>
    public static void EnrichInfinable(ref int rDestCount, int aSrcCount)
    {
      if (rDestCount == -1)
      {
        return;
      }
      if (aSrcCount == -1)
      {
        rDestCount = -1;
        return;
      }

      if (aSrcCount > rDestCount)
      {
        rDestCount = aSrcCount;
      }
    }

    /// <summary>
    /// An unlimited destination becomes 1000000000 and the source is ignored; otherwise the source
    /// is made finite before comparison, so a destination of 5 and a source of -1 give 1000000000.
    /// </summary>
    public static void EnrichAndDeinfinite(ref int rDestCount, int aSrcCount)
    {
      if (rDestCount == -1)
      {
        rDestCount = SolvUtils.Deinfinite(rDestCount);
        return;
      }

      int tSrc = SolvUtils.Deinfinite(aSrcCount);

      if (tSrc > rDestCount)
      {
        rDestCount = tSrc;
      }
    }

    /// <summary>
    /// Also accepts 1000000000 and above, so values already passed through Deinfinite still count
    /// as unlimited.
    /// </summary>
    public static bool IsUnlimited(int aCount)
    {
      return (aCount == -1) || (aCount >= 1000000000);
    }


    /// <summary>
    /// With aStart true a quarter, half-year or year maps to its first month, and otherwise to its
    /// last; single months return the same number either way. Identifiers not listed map to 1 or
    /// 12, the bounds of a whole year.
    /// </summary>
    public static int GetMonthNum(B2WMonth aMonthID, bool aStart = false)
    {
      if (aStart)
      {    
        switch (aMonthID)
        {
          case B2WMonth.unknownKW1:
            return 1;
          case B2WMonth.unknownKW2:
            return 4;
          case B2WMonth.unknownKW3:
            return 7;
          case B2WMonth.unknownKW4:
            return 10;

          case B2WMonth.January:
            return 1;
          case B2WMonth.February:
            return 2;
          case B2WMonth.March:
            return 3;
          case B2WMonth.April:
            return 4;
          case B2WMonth.May:
            return 5;
          case B2WMonth.June:
            return 6;
          case B2WMonth.July:
            return 7;
          case B2WMonth.August:
            return 8;
          case B2WMonth.September:
            return 9;
          case B2WMonth.October:
            return 10;
          case B2WMonth.November:
            return 11;
          case B2WMonth.December:
            return 12;

          case B2WMonth.unknownHY1:
            return 1;
          case B2WMonth.unknownHY2:
            return 7;

          case B2WMonth.unknownFY1:
            return 1;

          default:
            return 1;
        }
      }
      else
      {
        switch (aMonthID)
        {
          case B2WMonth.unknownKW1:
            return 3;
          case B2WMonth.unknownKW2:
            return 6;
          case B2WMonth.unknownKW3:
            return 9;
          case B2WMonth.unknownKW4:
            return 12;

          case B2WMonth.January:
            return 1;
          case B2WMonth.February:
            return 2;
          case B2WMonth.March:
            return 3;
          case B2WMonth.April:
            return 4;
          case B2WMonth.May:
            return 5;
          case B2WMonth.June:
            return 6;
          case B2WMonth.July:
            return 7;
          case B2WMonth.August:
            return 8;
          case B2WMonth.September:
            return 9;
          case B2WMonth.October:
            return 10;
          case B2WMonth.November:
            return 11;
          case B2WMonth.December:
            return 12;

          case B2WMonth.unknownHY1:
            return 6;
          case B2WMonth.unknownHY2:
            return 12;

          case B2WMonth.unknownFY1:
            return 12;

          default:
            return 12;
        }
      }
    }
    
    /// <summary>
    /// Only quarters take their last month here; half-years, the whole year and unlisted
    /// identifiers take their first month.
    /// </summary>
    public static int GetMonthNum_Special(B2WMonth aMonthID)
    {
      switch (aMonthID)
      {
        case B2WMonth.unknownKW1:
          return 3;
        case B2WMonth.unknownKW2:
          return 6;
        case B2WMonth.unknownKW3:
          return 9;
        case B2WMonth.unknownKW4:
          return 12;

        case B2WMonth.January:
          return 1;
        case B2WMonth.February:
          return 2;
        case B2WMonth.March:
          return 3;
        case B2WMonth.April:
          return 4;
        case B2WMonth.May:
          return 5;
        case B2WMonth.June:
          return 6;
        case B2WMonth.July:
          return 7;
        case B2WMonth.August:
          return 8;
        case B2WMonth.September:
          return 9;
        case B2WMonth.October:
          return 10;
        case B2WMonth.November:
          return 11;
        case B2WMonth.December:
          return 12;

        case B2WMonth.unknownHY1:
          return 1;
        case B2WMonth.unknownHY2:
          return 7;

        case B2WMonth.unknownFY1:
          return 1;

        default:
          return 1;
      }
    }
    
    /// <summary>
    /// Both out parameters are assigned on every path; unlisted identifiers give the whole year, 1
    /// to 12.
    /// </summary>
    public static void GetPeriodMonthNums(B2WMonth aMonthID, out int rMonth1, out int rMonth2)
    {
      switch (aMonthID)
      {
        case B2WMonth.unknownKW1:
          rMonth1 = 1;
          rMonth2 = 3;
          return;
        case B2WMonth.unknownKW2:
          rMonth1 = 4;
          rMonth2 = 6;
          return;
        case B2WMonth.unknownKW3:
          rMonth1 = 7;
          rMonth2 = 9;
          return;
        case B2WMonth.unknownKW4:
          rMonth1 = 10;
          rMonth2 = 12;
          return;

        case B2WMonth.January:
          rMonth1 = 1;
          rMonth2 = 1;
          return;
        case B2WMonth.February:
          rMonth1 = 2;
          rMonth2 = 2;
          return;
        case B2WMonth.March:
          rMonth1 = 3;
          rMonth2 = 3;
          return;
        case B2WMonth.April:
          rMonth1 = 4;
          rMonth2 = 4;
          return;
        case B2WMonth.May:
          rMonth1 = 5;
          rMonth2 = 5;
          return;
        case B2WMonth.June:
          rMonth1 = 6;
          rMonth2 = 6;
          return;
        case B2WMonth.July:
          rMonth1 = 7;
          rMonth2 = 7;
          return;
        case B2WMonth.August:
          rMonth1 = 8;
          rMonth2 = 8;
          return;
        case B2WMonth.September:
          rMonth1 = 9;
          rMonth2 = 9;
          return;
        case B2WMonth.October:
          rMonth1 = 10;
          rMonth2 = 10;
          return;
        case B2WMonth.November:
          rMonth1 = 11;
          rMonth2 = 11;
          return;
        case B2WMonth.December:
          rMonth1 = 12;
          rMonth2 = 12;
          return;

        case B2WMonth.unknownHY1:
          rMonth1 = 1;
          rMonth2 = 6;
          return;
        case B2WMonth.unknownHY2:
          rMonth1 = 7;
          rMonth2 = 12;
          return;

        case B2WMonth.unknownFY1:
          rMonth1 = 1;
          rMonth2 = 12;
          return;

        default:
          rMonth1 = 1;
          rMonth2 = 12;
          return;
      }
    }

    /// <summary>
    /// Null or empty input returns an empty string instead of null.
    /// </summary>
    public static string NormalizeAnchor(string aAnchor)
    {
      if (Stuff.IsNullOrEmpty(aAnchor))
      {
        return "";
      }

      //  Удалить CR, LF, TAB, пробелы, запятые, минусы, двоеточия, точки, косые черты
      aAnchor = Stuff.DeleteChars(aAnchor, fCharsToDeleteFromAnchor);

      //  Удалить начальные и конечные пробелы
      aAnchor = Stuff.XTrim(aAnchor);

      // Input made only of removed characters, such as " - ", ends up empty here and returns an
      // empty string.
      if (Stuff.IsNullOrEmpty(aAnchor))
      {
        return "";
      }

      return aAnchor;
    }

    /// <summary>
    /// One shared array is used by every call to NormalizeAnchor, so changing its contents changes
    /// what all callers strip.
    /// </summary>
    private static char[]  fCharsToDeleteFromAnchor = {' ', '-', ':', '.', ',', '/', '\t', '\r', '\n' };
  }
}
