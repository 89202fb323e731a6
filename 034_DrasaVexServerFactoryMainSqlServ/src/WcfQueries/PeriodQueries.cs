/*
 * Reads report periods from the database and offers lookups over them. Two methods query the
 * database on every call: one returns a period id for a year and level, and the other returns a
 * table of all periods. The other getters use a static cache instead, and each one calls
 * EnsurePeriodsCached first. That method fills the cache once, indexing each period by id and by a
 * (year, month) key, and keeps the GlobalOther period apart. No code here clears the cached flag,
 * so periods added after loading are seen only by the uncached methods.
 */
using System;
using System.Linq;
using System.Data.Entity;
using System.Collections.Concurrent;
using DrasaVex.Domain.Enums;
using DrasaVex.CoreLib.Data;
using DrasaVex.CoreLib;
using DrasaVex.Core;
using DrasaVex.Server.Factory.Main.SqlServer.WcfQueryDispatcher;

namespace DrasaVex.Server.Factory.Main.SqlServer.WcfQueries {
  internal static class PeriodQueries {

    //XXX DO NOT remove "internal" !! This is correct status to avoid calling from the client via WcfQueryDispatcher??? XXX

    public class TPeriodItem {
      public Guid       ID;
      public int        Year;
      public B2WMonth   MonthID;
      public DateTime?  BegDate;
      public DateTime?  EndDate;
      /// <summary>
      /// Only the four quarter members give true, and IsMonth accepts only the twelve month
      /// members, so GlobalOther is neither.
      /// </summary>
      public bool IsQuartal() {
        switch (MonthID) {
          case B2WMonth.Quartal1:
          case B2WMonth.Quartal2:
          case B2WMonth.Quartal3:
          case B2WMonth.Quartal4: return true;
          default: return false;
        }//switch
      }//IsQuartal
      public bool IsMonth() {
        switch (MonthID) {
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
          case B2WMonth.Month12: return true;
          default: return false;
        }//switch
      }//IsMonth
    }//TPeriodItem


    /// <summary>
    /// Hits the database on every call and returns null when no period matches; with several
    /// matches FirstOrDefault takes whichever row comes first, as no ordering is applied.
    /// </summary>
    public static Guid? FindPeriodByYearAndB2WMonth(IWcfQueryContext aCtx, int aYear, int aB2WMonthID) {
      using (var db = aCtx.GetDbManager()) {
        var item = db.DbContext.B2NReportPeriod
          .Include(x => x.B2NReportLevel)
          .Where(x => x.PeriodIndex == aYear && x.B2NReportLevel.B2WLevelId == aB2WMonthID)
          .FirstOrDefault();
        if (item != null) return item.Id;
        else return null;
      }//using
    }//FindPeriodByYearAndB2WMonth


    //HL.DHA-23 Considering rtasks situation we need dropdown with available periods
    public static OiDataTable GetAllPeriodsList(IWcfQueryContext aCtx) {
      // The column order must match the argument order of AddRow below; MonthID holds the level's
      // B2WLevelId rather than a calendar month.
      var res = new OiDataTable(
       "ID",        typeof(Guid),
       "Year",      typeof(int),
       "MonthID",   typeof(int),
       "BegDate",   typeof(DateTime?),
       "EndDate",   typeof(DateTime?),
       "LevelID",   typeof(Guid)
      );
      using (var db = aCtx.GetDbManager()) {
        var itemsx = db.DbContext.B2NReportPeriod.Include(x => x.B2NReportLevel);
        // Adds one row per stored period, GlobalOther included, with no filtering or sorting.
        foreach (var x in itemsx) {
          var ID      = x.Id;
          int year    = x.PeriodIndex.Denull();
          int monthID = x.B2NReportLevel.B2WLevelId.Denull();  //MonthID == B2WLevelID
          var beg     = x.BeginDate;
          var end     = x.EndDate;
          var LevelID = x.ReportLevelId;
          res.AddRow(
           ID,
           year,
           monthID,
           beg,
           end,
           LevelID
          );
        }//for

      }//using
      return res;
    }//GetAllPeriodsList


    //------------ PERIODS CACHE -----------

    private static volatile bool                 fPeriodsCached = false;
    /// <summary>
    /// Guards only the publication of the three fields below; the database load runs outside it.
    /// </summary>
    private static          object               fPeriodsLock   = new object();
    private static          ConcurrentDictionary<Guid,               TPeriodItem> fPeriods_ByID        = null;
    /// <summary>
    /// The key is (Year, (int)MonthID), so year 2023 with Quartal2 becomes the tuple (2023,
    /// (int)B2WMonth.Quartal2); GlobalOther periods are never stored here.
    /// </summary>
    private static          ConcurrentDictionary<Tuple<int, int>,    TPeriodItem> fPeriods_ByYearMonth = null;
    /// <summary>
    /// Holds the last loaded period whose level is GlobalOther, and stays null if none was loaded.
    /// </summary>
    private static TPeriodItem                   fOtherPeriod   = null;



    public static TPeriodItem GetPeriodInfo(IWcfQueryContext aCtx, Guid aPeriodID) {
      EnsurePeriodsCached(aCtx);
      return fPeriods_ByID.GetValueDef(aPeriodID);
    }//GetPeriodInfo


    /// <summary>
    /// Always returns four slots in order Quartal1 to Quartal4, each filled by a separate cache
    /// lookup, so a quarter with no stored period still takes its slot.
    /// </summary>
    public static TPeriodItem[] GetAllQuartalsOfYear(IWcfQueryContext aCtx, int aYear) {
      return new TPeriodItem[]{
          GetPeriodByYearAndMonth(aCtx, aYear, B2WMonth.Quartal1),
          GetPeriodByYearAndMonth(aCtx, aYear, B2WMonth.Quartal2),
          GetPeriodByYearAndMonth(aCtx, aYear, B2WMonth.Quartal3),
          GetPeriodByYearAndMonth(aCtx, aYear, B2WMonth.Quartal4) 
        };
    }//GetAllQuartalsOfYear


    public static TPeriodItem[] GetAllMonthsOfYear(IWcfQueryContext aCtx, int aYear) {
      return new TPeriodItem[]{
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
    }//GetAllMonthsOfYear


    /// <summary>
    /// The month is cast to int to build the same tuple key that EnsurePeriodsCached stores, so
    /// both places must stay in step.
    /// </summary>
    internal static TPeriodItem GetPeriodByYearAndMonth(IWcfQueryContext aCtx, int aYear, Domain.Enums.B2WMonth aMonthID) {
      EnsurePeriodsCached(aCtx);
      return fPeriods_ByYearMonth.GetValueDef(new Tuple<int, int>(aYear, (int)aMonthID));
    }//GetPeriodByYearAndMonth


    public static TPeriodItem GetGlobalOtherPeriod(IWcfQueryContext aCtx) {
      EnsurePeriodsCached(aCtx);
      return fOtherPeriod;
    }//GetGlobalOtherPeriod



    //---------------

    private static void EnsurePeriodsCached(IWcfQueryContext aCtx) {
      // Fast path: this volatile read lets callers skip the load once any thread has published the
      // cache.
      if (fPeriodsCached) return;
      // With no context given, a new WcfQueryContext supplies the database manager.
      if (aCtx==null) aCtx = new WcfQueryDispatcher.WcfQueryContext();
      // The maps are built in locals so that other threads never see a half-filled cache.
      var periods_ByID   = new ConcurrentDictionary<Guid,             TPeriodItem>();
      var periods_ByYearMonth   = new ConcurrentDictionary<Tuple<int, int>, TPeriodItem>();
      TPeriodItem otherPeriod = null;

      using (var db = aCtx.GetDbManager()) {
        var items = db.DbContext.B2NReportPeriod.Include(x => x.B2NReportLevel);
        foreach(var x in items) {
          var item = new TPeriodItem { ID = x.Id, Year = x.PeriodIndex.Denull(), MonthID = (B2WMonth)x.B2NReportLevel.B2WLevelId.Denull(), BegDate = x.BeginDate, EndDate = x.EndDate };
          periods_ByID.Enrich(item.ID, item);
          // A later GlobalOther row replaces an earlier one.
          if (item.MonthID == Domain.Enums.B2WMonth.GlobalOther) otherPeriod = item;
          else periods_ByYearMonth.Enrich( new Tuple<int, int>(item.Year, (int)item.MonthID), item);

        }//for

      }//using
      // Two threads can both load from the database before reaching this point; the re-check keeps
      // the first result and drops the other. fPeriodsCached is written last, so a reader that
      // sees it true through the volatile read also finds the maps assigned.
      lock (fPeriodsLock) if (!fPeriodsCached) {
        fPeriods_ByID   = periods_ByID;
        fPeriods_ByYearMonth   = periods_ByYearMonth;
        fOtherPeriod   = otherPeriod;
        fPeriodsCached = true;
      }//lock
    }//EnsurePeriodsCached

  }//PeriodQueries

}//NS
