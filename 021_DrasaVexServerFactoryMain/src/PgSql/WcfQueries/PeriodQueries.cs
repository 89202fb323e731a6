/*
 * Reads report periods and their levels from the database, either per call or through a
 * process-wide in-memory cache. FindPeriodByYearAndB2WMonth and GetAllPeriodsList query the
 * database on every call. The cached accessors all call EnsurePeriodsCached first. It loads every
 * period once into two dictionaries, one keyed by ID and one by (year, month), plus a single
 * "global other" item, then publishes them together. After that first load, lookups never touch
 * the database again, because nothing in this class resets the cached flag.
 */
using System;
using System.Collections.Concurrent;
using System.Data.Entity;
using System.Linq;
using DrasaVex.CoreLib;
using DrasaVex.CoreLib.Data;
using DrasaVex.Domain.Enums;
using DrasaVex.Server.Factory.Main.PgSql.WcfQueryDispatcher;
using DrasaVex.Server.Factory.Main.PgSqlServer;

namespace DrasaVex.Server.Factory.Main.PgSql.WcfQueries
{
  internal static class PeriodQueries
  {
    public static Guid? FindPeriodByYearAndB2WMonth(IWcfQueryContext aCtx, int aYear, int aB2WMonthID)
    {
      using (var db = aCtx.GetDbManager())
      {
        // The Where filters on the level's B2WLevelId, so the year/month pair is matched on both
        // tables. FirstOrDefault returns just one row if several match.
        var period =
            db.DbContext.B2NReportPeriod
                .Include(x => x.B2NReportLevel)
                .Where(x => x.PeriodIndex == aYear && x.B2NReportLevel.B2WLevelId == aB2WMonthID)
                .FirstOrDefault();

        if (period != null)
          return period.Id;

        return null;
      }
    }

    /// <summary>
    /// Returns table { ID, Year, MonthID, BegDate, EndDate, LevelID }
    /// </summary>
    public static OiDataTable GetAllPeriodsList(IWcfQueryContext aCtx)
    {
      // The column names and types here must line up, in order, with the AddRow arguments below.
      var result = new OiDataTable(
        "ID", typeof(Guid),
        "Year", typeof(int),
        "MonthID", typeof(int),
        "BegDate", typeof(DateTime?),
        "EndDate", typeof(DateTime?),
        "LevelID", typeof(Guid)
      );
      
      using (var db = aCtx.GetDbManager())
      {
        var dbPeriods =
            db.DbContext.B2NReportPeriod
                .Include(x => x.B2NReportLevel);

        foreach (var dbPeriod in dbPeriods)
        {
          var id = (Guid)dbPeriod.Id;
          int year = dbPeriod.PeriodIndex.Denull();
          // The "MonthID" column is the level's B2WLevelId, not a calendar month number. LevelID,
          // by contrast, is the foreign key to that level.
          int monthID = dbPeriod.B2NReportLevel.B2WLevelId.Denull();
          var begDate = dbPeriod.BeginDate;
          var endDate = dbPeriod.EndDate;
          var levelID = dbPeriod.ReportLevelId;
          result.AddRow(id, year, monthID, begDate, endDate, levelID);
        }

        return result;
      }
    }

    #region In-memory cached period data access

    /// <summary>
    /// A detached, in-memory copy of one period row, built only by EnsurePeriodsCached. It has no
    /// level ID, unlike the GetAllPeriodsList table.
    /// </summary>
    public class TPeriodItem
    {
      public Guid ID;
      public int Year;
      public B2WMonth MonthID;
      public DateTime? BegDate;
      public DateTime? EndDate;

      public bool IsQuartal()
      {
        switch (MonthID)
        {
          case B2WMonth.Quartal1:
          case B2WMonth.Quartal2:
          case B2WMonth.Quartal3:
          case B2WMonth.Quartal4:
            return true;

          default:
            return false;
        }
      }

      public bool IsMonth()
      {
        switch (MonthID)
        {
          case B2WMonth.Month01:
          case B2WMonth.Month02:
          case B2WMonth.Month03:
          case B2WMonth.Month04:
          case B2WMonth.Month05:
          case B2WMonth.Month06:
          case B2WMonth.Month07:
          case B2WMonth.Month08:
          case B2WMonth.Month09:
          case B2WMonth.Month10:
          case B2WMonth.Month11:
          case B2WMonth.Month12:
            return true;

          default:
            return false;
        }
      }
    }

    /// <summary>
    /// Marked volatile so a thread that sees true also sees the three fields that were assigned
    /// before it.
    /// </summary>
    private static volatile bool fPeriodsCached = false;
    private static object fPeriodsLock = new object();
    private static ConcurrentDictionary<Guid, TPeriodItem> fPeriods_ByID = null;
    /// <summary>
    /// Keys are (year, (int)month). Tuple compares by value, so a freshly built tuple in a lookup
    /// finds the stored entry.
    /// </summary>
    private static ConcurrentDictionary<Tuple<int,int>, TPeriodItem> fPeriods_ByYearMonth = null;
    private static TPeriodItem fOtherPeriod = null;
    
    public static TPeriodItem GetPeriodInfo(IWcfQueryContext aCtx, Guid aPeriodID)
    {
      EnsurePeriodsCached(aCtx);
      return fPeriods_ByID.GetValueDef(aPeriodID);
    }
    
    public static TPeriodItem[] GetAllQuartalsOfYear(IWcfQueryContext aCtx, int aYear)
    {
      // The array always has four slots, in order Q1 to Q4. Each slot holds whatever the (year,
      // quarter) lookup returns for that key.
      return new TPeriodItem[] {
        GetPeriodByYearAndMonth(aCtx, aYear, B2WMonth.Quartal1),
        GetPeriodByYearAndMonth(aCtx, aYear, B2WMonth.Quartal2),
        GetPeriodByYearAndMonth(aCtx, aYear, B2WMonth.Quartal3),
        GetPeriodByYearAndMonth(aCtx, aYear, B2WMonth.Quartal4)
      };
    }

    public static TPeriodItem[] GetAllMonthsOfYear(IWcfQueryContext aCtx, int aYear)
    {
      return new TPeriodItem[] {
        GetPeriodByYearAndMonth(aCtx, aYear, B2WMonth.Month01),
        GetPeriodByYearAndMonth(aCtx, aYear, B2WMonth.Month02),
        GetPeriodByYearAndMonth(aCtx, aYear, B2WMonth.Month03),
        GetPeriodByYearAndMonth(aCtx, aYear, B2WMonth.Month04),
        GetPeriodByYearAndMonth(aCtx, aYear, B2WMonth.Month05),
        GetPeriodByYearAndMonth(aCtx, aYear, B2WMonth.Month06),
        GetPeriodByYearAndMonth(aCtx, aYear, B2WMonth.Month07),
        GetPeriodByYearAndMonth(aCtx, aYear, B2WMonth.Month08),
        GetPeriodByYearAndMonth(aCtx, aYear, B2WMonth.Month09),
        GetPeriodByYearAndMonth(aCtx, aYear, B2WMonth.Month10),
        GetPeriodByYearAndMonth(aCtx, aYear, B2WMonth.Month11),
        GetPeriodByYearAndMonth(aCtx, aYear, B2WMonth.Month12)
      };
    }

    internal static TPeriodItem GetPeriodByYearAndMonth(IWcfQueryContext aCtx, int aYear, B2WMonth aMonthID)
    {
      EnsurePeriodsCached(aCtx);
      // For example, year 2023 with Quartal2 looks up the key Tuple(2023, (int)B2WMonth.Quartal2).
      // GlobalOther items are never in this dictionary, so they must be fetched with
      // GetGlobalOtherPeriod.
      return fPeriods_ByYearMonth.GetValueDef(new Tuple<int, int>(aYear, (int)aMonthID));
    }

    public static TPeriodItem GetGlobalOtherPeriod(IWcfQueryContext aCtx)
    {
      EnsurePeriodsCached(aCtx);
      return fOtherPeriod;
    }

    private static void EnsurePeriodsCached(IWcfQueryContext aCtx)
    {
      if (fPeriodsCached)
        return;

      if (aCtx == null)
      {
        // Lets callers pass null, for example from code with no request context, and still load
        // the cache with a fresh context.
        aCtx = new WcfQueryDispatcher.WcfQueryContext();
      }

      // Everything is built in locals first, so other threads never see half-filled cached
      // collections. Several threads may each load the data before the flag is set.
      var periods_ByID = new ConcurrentDictionary<Guid, TPeriodItem>();
      var periods_ByYearMonth = new ConcurrentDictionary<Tuple<int, int>, TPeriodItem>();
      TPeriodItem otherPeriod = null;

      using (var db = aCtx.GetDbManager())
      {
        var dbPeriods =
          db.DbContext.B2NReportPeriod
                .Include(x => x.B2NReportLevel);

        foreach (var dbPeriod in dbPeriods)
        {
          var item = new TPeriodItem
          {
            ID = (Guid)dbPeriod.Id,
            Year = dbPeriod.PeriodIndex.Denull(),
            MonthID = (B2WMonth)dbPeriod.B2NReportLevel.B2WLevelId.Denull(),
            BegDate = dbPeriod.BeginDate,
            EndDate = dbPeriod.EndDate
          };

          periods_ByID.Enrich(item.ID, item);

          // Only one "other" period is kept. If the table holds several, the last one enumerated
          // wins.
          if (item.MonthID == B2WMonth.GlobalOther)
          {
            otherPeriod = item;
          }
          else
          {
            periods_ByYearMonth.Enrich(new Tuple<int, int>(item.Year, (int)item.MonthID), item);
          }
        }
      }

      // А вот здесь - lock и проверка!
      if (!fPeriodsCached)
      {
        lock (fPeriodsLock)
        {
          // This is the second check inside the lock. A thread that loses the race throws away its
          // own freshly loaded copy, so the first published set stays in place.
          if (!fPeriodsCached)
          {
            fPeriods_ByID = periods_ByID;
            fPeriods_ByYearMonth = periods_ByYearMonth;
            fOtherPeriod = otherPeriod;
            // The flag is set last, after all three fields, so the fast path at the top only
            // returns once the data is fully assigned.
            fPeriodsCached = true;
          }
        }
      }
    }
    #endregion
  }
}
