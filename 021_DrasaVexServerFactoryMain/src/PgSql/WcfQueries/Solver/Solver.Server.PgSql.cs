/*
 * Serves the solver module's server-side interface through an explicit implementation of
 * ISolverToServerQueries, so its methods can be called only through that interface. Nearly every
 * method builds a fresh query context with CreateWcfQueryContext. It then hands that context and
 * its unchanged arguments to SolverQueries, DocFormQueries or PeriodQueries and returns their
 * result as is. The class holds no state, so calls are independent and need no order.
 * GetUnifiedTime uses no context at all, and the three period lookups pass null as the context and
 * turn the PeriodQueries item into a PeriodInfo through ToPeriodInfo.
 */
using System;
using System.Collections.Generic;
using Csla.Core;
using DrasaVex.Domain.Solver;
using DrasaVex.Domain.WcfServer;
using DrasaVex.Server.Factory.Main.PgSql.WcfQueries.Solver;

namespace DrasaVex.Server.Factory.Main.PgSql.WcfQueries.Solver
{
  /// <summary>
  /// Серверные функции для модуля "Солвер".
  /// Порождаются автоматически. В основном добавляются DbContext и транзакции.
  /// </summary>
  public class SolverToServerQueries : ISolverToServerQueries
  {
    /// <summary>
    /// Returns a new WcfQueryContext on each call; its GetDbManager hands out a new
    /// WcfDbContextKeeper each time, so no database manager is shared between the methods of this
    /// class.
    /// </summary>
    private static IWcfQueryContext CreateWcfQueryContext()
    {
      return new DrasaVex.Server.Factory.Main.PgSql.WcfQueryDispatcher.WcfQueryContext();
    }

    List<DrasaVex.Domain.QueryRecords.Solver.SolvRecord> ISolverToServerQueries.GetAllRecords()
    {
      var ctx = CreateWcfQueryContext();
      return SolverQueries.GetAllRecords(ctx);
    }

    bool ISolverToServerQueries.AddRecord(DrasaVex.Domain.QueryRecords.Solver.SolvRecord aRecord)
    {
      var ctx = CreateWcfQueryContext();
      return SolverQueries.AddRecord(ctx, aRecord);
    }

    /// <summary>
    /// The int comes straight from SolverQueries.AddRecords; this layer neither counts nor checks
    /// the list.
    /// </summary>
    int ISolverToServerQueries.AddRecords(List<DrasaVex.Domain.QueryRecords.Solver.SolvRecord> aRecords)
    {
      var ctx = CreateWcfQueryContext();
      return SolverQueries.AddRecords(ctx, aRecords);
    }

    void ISolverToServerQueries.DeleteRecord(Guid aID)
    {
      var ctx = CreateWcfQueryContext();
      SolverQueries.DeleteRecord(ctx, aID);
    }

    void ISolverToServerQueries.DeleteRecords(List<Guid> aIDs)
    {
      var ctx = CreateWcfQueryContext();
      SolverQueries.DeleteRecords(ctx, aIDs);
    }

    bool ISolverToServerQueries.HasUniqueHash(string aUniqueHash)
    {
      var ctx = CreateWcfQueryContext();
      return SolverQueries.HasUniqueHash(ctx, aUniqueHash);
    }

    /// <summary>
    /// aExcludeToken and aSeekRange go through untouched; the stream, year, month and group
    /// arguments are the same set that RegisterSharingEvent and GetSharingList take.
    /// </summary>
    int ISolverToServerQueries.GetSharingCount(Guid aReportStreamID, int aYear, int aMonthID, int aGrp, string aExcludeToken, double aSeekRange)
    {
      var ctx = CreateWcfQueryContext();
      return SolverQueries.GetSharingCount(ctx, aReportStreamID, aYear, aMonthID, aGrp, aExcludeToken, aSeekRange);
    }

    void ISolverToServerQueries.RegisterSharingEvent(Guid aReportStreamID, int aYear, int aMonthID, int aGrp, string aToken)
    {
      var ctx = CreateWcfQueryContext();
      SolverQueries.RegisterSharingEvent(ctx, aReportStreamID, aYear, aMonthID, aGrp, aToken);
    }

    List<Tuple<string, DateTime>> ISolverToServerQueries.GetSharingList(Guid aReportStreamID, int aYear, int aMonthID, int aGrp, double aSeekRange)
    {
      var ctx = CreateWcfQueryContext();
      return SolverQueries.GetSharingList(ctx, aReportStreamID, aYear, aMonthID, aGrp, aSeekRange);
    }

    List<Tuple<string, DateTime>> ISolverToServerQueries.GetAllSharingTokensList()
    {
      var ctx = CreateWcfQueryContext();
      return SolverQueries.GetAllSharingTokensList(ctx);
    }

    void ISolverToServerQueries.DeleteSharingToken(string aToken)
    {
      var ctx = CreateWcfQueryContext();
      SolverQueries.DeleteSharingToken(ctx, aToken);
    }

    /// <summary>
    /// No query context is made here: the time comes from CommonQueries, as a date only when
    /// aDateOnly is true and as a full date and time otherwise.
    /// </summary>
    DateTime ISolverToServerQueries.GetUnifiedTime(bool aDateOnly)
    {
      if (aDateOnly)
      {
        return DrasaVex.Server.Factory.Main.PgSql.Util.CommonQueries.UnifiedTodayDate();
      }
      else
      {
        return DrasaVex.Server.Factory.Main.PgSql.Util.CommonQueries.UnifiedNowDateTime();
      }
    }

    DrasaVex.CoreLib.Data.OiDataTable ISolverToServerQueries.GetAccStreamsForSolver()
    {
      var ctx = CreateWcfQueryContext();
      return SolverQueries.GetAccStreamsForSolver(ctx);
    }

    DrasaVex.CoreLib.Data.OiDataTable ISolverToServerQueries.GetAccStreamsForMapSolver()
    {
      var ctx = CreateWcfQueryContext();
      return SolverQueries.GetAccStreamsForMapSolver(ctx);
    }

    DrasaVex.CoreLib.Data.OiDataTable ISolverToServerQueries.GetMainOrgsForMapSolver()
    {
      var ctx = CreateWcfQueryContext();
      return SolverQueries.GetMainOrgsForMapSolver(ctx);
    }

    /// <summary>
    /// PeriodQueries is called with null in place of a context, unlike the methods that build one;
    /// a null item from it becomes a null PeriodInfo.
    /// </summary>
    PeriodInfo ISolverToServerQueries.GetPeriodInfo(Guid aPeriodID)
    {
      var aSrc = PeriodQueries.GetPeriodInfo(null, aPeriodID);
      return ToPeriodInfo(aSrc);
    }

    /// <summary>
    /// aMonthID stays a B2WMonth enum all the way to PeriodQueries.
    /// </summary>
    PeriodInfo ISolverToServerQueries.GetPeriodByYearAndMonth(int aYear, Domain.Enums.B2WMonth aMonthID)
    {
      var aSrc = PeriodQueries.GetPeriodByYearAndMonth(null, aYear, aMonthID);
      return ToPeriodInfo(aSrc);
    }

    PeriodInfo ISolverToServerQueries.GetGlobalOtherPeriod()
    {
      var aSrc = PeriodQueries.GetGlobalOtherPeriod(null);
      return ToPeriodInfo(aSrc);
    }

    /// <summary>
    /// Copies ID, Year, MonthID, BegDate and EndDate into a new PeriodInfo; a null source gives
    /// null, so each of the three period methods returns null whenever its lookup returns null.
    /// </summary>
    private static PeriodInfo ToPeriodInfo(PeriodQueries.TPeriodItem aSrc)
    {
      if (aSrc == null)
        return null;
      else
        return new PeriodInfo
        {
          ID = aSrc.ID,
          Year = aSrc.Year,
          MonthID = aSrc.MonthID,
          BegDate = aSrc.BegDate,
          EndDate = aSrc.EndDate
        };
    }

    /// <summary>
    /// The three template lists come from DocFormQueries rather than SolverQueries.
    /// </summary>
    DrasaVex.CoreLib.Data.OiDataTable ISolverToServerQueries.GetTemplTypesList()
    {
      var ctx = CreateWcfQueryContext();
      return DocFormQueries.GetTemplTypesList(ctx);
    }

    DrasaVex.CoreLib.Data.OiDataTable ISolverToServerQueries.GetTemplatesList()
    {
      var ctx = CreateWcfQueryContext();
      return DocFormQueries.GetTemplatesList(ctx);
    }

    DrasaVex.CoreLib.Data.OiDataTable ISolverToServerQueries.GetTemplatesFoldersList()
    {
      var ctx = CreateWcfQueryContext();
      return DocFormQueries.GetTemplatesFoldersList(ctx);
    }

    /// <summary>
    /// Unlike the single-period lookups, the full period list is fetched with a real context.
    /// </summary>
    DrasaVex.CoreLib.Data.OiDataTable ISolverToServerQueries.GetAllPeriodsList()
    {
      var ctx = CreateWcfQueryContext();
      return PeriodQueries.GetAllPeriodsList(ctx);
    }

    int ISolverToServerQueries.GetDocTypesCountInPeriod(Guid aReportStreamID, Guid aPeriodID, Guid? aExcludeDocTypeID)
    {
      var ctx = CreateWcfQueryContext();
      return SolverQueries.GetDocTypesCountInPeriod(ctx, aReportStreamID, aPeriodID, aExcludeDocTypeID);
    }

    /// <summary>
    /// aCreateIfNotExists goes through unchanged; whether an anchor gets created is decided in
    /// SolverQueries.
    /// </summary>
    string ISolverToServerQueries.GetDbAnchor(bool aCreateIfNotExists)
    {
      var ctx = CreateWcfQueryContext();
      return SolverQueries.GetDbAnchor(ctx, aCreateIfNotExists);
    }

    /// <summary>
    /// Every out value is assigned by SolverQueries.GetDocInfo, and the bool it returns is passed
    /// back unchanged.
    /// </summary>
    bool ISolverToServerQueries.GetDocInfo(
      Guid aDocID, 
      out Guid rAccStreamID, 
      out Guid rPeriodID, 
      out int rPeriodYear,
      out Domain.Enums.B2WMonth rPeriodMonth,
      out Guid rTemplateID,
      out Guid rTemplTypeID)
    {
      var ctx = CreateWcfQueryContext();
      return SolverQueries.GetDocInfo(ctx, aDocID, out rAccStreamID, out rPeriodID, out rPeriodYear, out rPeriodMonth, out rTemplateID, out rTemplTypeID);
    }

    /// <summary>
    /// This call and IsPermSystemActive each get their own context, so a set followed by a read
    /// runs on separate managers.
    /// </summary>
    void ISolverToServerQueries.SetActivationOfPermSystem(bool aActivate)
    {
      var ctx = CreateWcfQueryContext();
      SolverQueries.SetActivationOfPermSystem(ctx, aActivate);
    }

    bool ISolverToServerQueries.IsPermSystemActive()
    {
      var ctx = CreateWcfQueryContext();
      return SolverQueries.IsPermSystemActive(ctx);
    }

    /// <summary>
    /// aForImnsFolder and the optional aExcludeTemplTypeID go through as given; a null exclusion is
    /// passed on, not replaced.
    /// </summary>
    int ISolverToServerQueries.GetDocTypesCountForTaxmon(Guid aAccStreamID, Guid aPeriodID, Guid? aExcludeTemplTypeID, bool aForImnsFolder)
    {
      var ctx = CreateWcfQueryContext();
      return SolverQueries.GetDocTypesCountForTaxmon(ctx, aAccStreamID, aPeriodID, aExcludeTemplTypeID, aForImnsFolder);
    }
  }
}
