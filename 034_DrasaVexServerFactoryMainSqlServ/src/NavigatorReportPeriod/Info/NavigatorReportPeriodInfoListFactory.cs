/*
 * Builds a read-only navigator list of report periods for one report stream and period index,
 * reading period rows and per-status document counts from the SQL Server context. Fetch adds a
 * "lazy" placeholder item first, then one item per period row in NavOrderNum order. The list is
 * unlocked and its change events muted while it is filled, and both are restored before it is
 * returned.
 */
using System;
using System.Data;
using System.Linq;
using Csla;
using Csla.Data;
using Csla.Configuration;
using Csla.Server;
using Csla.Data.EF6;
using DrasaVex.Domain.Enums;
using DocumentState = DrasaVex.Domain.Enums.DocumentStatus;
using DrasaVex.Domain.NavigatorReportPeriod.Criteria;
using DrasaVex.Domain.NavigatorReportPeriod.Info;
using DrasaVex.Server.Solver;

namespace DrasaVex.Server.Factory.Main.SqlServer.NavigatorReportPeriod.Info
{
    public class NavigatorReportPeriodInfoListFactory : ObjectFactory
    {
        /// <summary>
        /// With no matching period rows, the result holds only the placeholder.
        /// </summary>
        public NavigatorReportPeriodInfoList Fetch(NavigatorReportPeriodCriteria criteria)
        {
            var result = new NavigatorReportPeriodInfoList();
            // Events are muted and the list is opened for writing so Add can run during loading;
            // the last lines undo both.
            result.RaiseListChangedEvents = false;
            SetIsReadOnly(result, false);

            // Both queries below share this one context, which is released when the using block
            // ends.
            using (var ctx = DbContextManager<B2SqlDbContext>.GetManager("B2SqlDbContext"))
            {
                // Distinct drops identical projected rows; the NavOrderNum sort runs in memory
                // after ToList and sets the display order.
                var dataList = (from i in ctx.DbContext.B2NVNavPeriod
                                where i.ReportStreamId == criteria.ReportStreamId && i.PeriodIndex == criteria.PeriodIndex
                                select new
                                {
                                    i.PeriodId,
                                    i.LevelId,
                                    i.LevelType,
                                    i.LevelName,
                                    i.LevelAlias,
                                    i.PeriodIndex,
                                    i.PeriodAlias,
                                    i.NavParentId,
                                    i.ReportStreamId,
                                    i.NavOrderNum,
                                    i.TaxPayerId
                                }).Distinct().ToList().OrderBy(v => v.NavOrderNum);

                // One row per (ReportPeriodId, Status) pair with its count, across the whole
                // report stream rather than just this period index; each item later picks its own
                // rows by PeriodId.
                var docs = (from d in ctx.DbContext.B2NDocument
                            where d.ReportStreamId == criteria.ReportStreamId
                            group d by new { d.ReportPeriodId, d.Status } into group1
                            select new { group1.Key, Count = group1.Count() }).ToList();

                // Placeholder with a fresh random Id, level name "..", and type Lazy.
                var lazyPeriod = new NavigatorReportPeriodInfo();
                LoadProperty(lazyPeriod, NavigatorReportPeriodInfo.IdProperty, Guid.NewGuid());
                LoadProperty(lazyPeriod, NavigatorReportPeriodInfo.LevelNameProperty, "..");
                LoadProperty(lazyPeriod, NavigatorReportPeriodInfo.ItemTypeProperty, NavigatorItemType.Lazy);
                LoadProperty(lazyPeriod, NavigatorReportPeriodInfo.ReportStreamIdProperty, criteria.ReportStreamId);
                LoadProperty(lazyPeriod, NavigatorReportPeriodInfo.LicDecorProperty, SolvPower.Init);

                result.Add(lazyPeriod);

                // One solver instance serves the decoration lookup for every item in the loop.
                var solver = new SolverRequest();

                foreach (var dto in dataList)
                {
                    // Enum.Parse accepts a member name or numeric text; any other text throws and
                    // aborts the whole fetch.
                    var type = (NavigatorItemType)Enum.Parse(typeof(NavigatorItemType), dto.LevelType);

                    // Month-report rows are skipped only when the criteria ask for it.
                    if (type == NavigatorItemType.MonthReport && criteria.WithoutMonthReport)
                    {
                        continue;
                    }


                    var item = new NavigatorReportPeriodInfo();
                    LoadProperty(item, NavigatorReportPeriodInfo.IdProperty, dto.PeriodId);
                    LoadProperty(item, NavigatorReportPeriodInfo.TaxPayerIdProperty, dto.TaxPayerId);
                    LoadProperty(item, NavigatorReportPeriodInfo.PeriodAliasProperty, dto.PeriodAlias);
                    LoadProperty(item, NavigatorReportPeriodInfo.LevelNameProperty, dto.LevelName);
                    LoadProperty(item, NavigatorReportPeriodInfo.ReportStreamIdProperty, criteria.ReportStreamId);
                    LoadProperty(item, NavigatorReportPeriodInfo.ReportLevelAliasProperty, dto.LevelAlias);
                    LoadProperty(item, NavigatorReportPeriodInfo.ReportLevelIdProperty, dto.LevelId);
                    LoadProperty(item, NavigatorReportPeriodInfo.ReportLevelTypeProperty, dto.LevelType);
                    LoadProperty(item, NavigatorReportPeriodInfo.ItemTypeProperty, type);
                    LoadProperty(item, NavigatorReportPeriodInfo.LicDecorProperty, solver.SolvePeriodForDecoration(criteria.ReportStreamId, dto.PeriodId));

                    // Tallies are InProgress, Ready, and Passed plus Recived combined; other
                    // statuses are ignored.
                    var inProgress = 0;
                    var complited = 0;
                    var notOnlyRecived = 0;

                    // Example: groups (P, InProgress, 3), (P, Passed, 2), (P, Recived, 1) give
                    // inProgress 3, complited 0, notOnlyRecived 3.
                    foreach (var g in docs.Where(g => g.Key.ReportPeriodId == dto.PeriodId).Select(g => new { g.Key.Status, g.Count }))
                        switch (g.Status)
                        {
                            case (short)DocumentState.InProgress:
                                inProgress += g.Count;
                                break;
                            case (short)DocumentState.Ready:
                                complited += g.Count;
                                break;
                            case (short)DocumentState.Passed:
                            case (short)DocumentState.Recived:
                                notOnlyRecived += g.Count;
                                break;
                        }

                    // A zero tally is stored as null, so in the example above DocumentsReady is
                    // null.
                    LoadProperty(item, NavigatorReportPeriodInfo.DocumnetsInProgressProperty, inProgress == 0 ? (int?)null : inProgress);
                    LoadProperty(item, NavigatorReportPeriodInfo.DocumentsReadyProperty, complited == 0 ? (int?)null : complited);
                    LoadProperty(item, NavigatorReportPeriodInfo.DocumentsSentProperty, notOnlyRecived == 0 ? (int?)null : notOnlyRecived);

                    result.Add(item);
                }
            }

            // Change notifications are restored and the list is locked against further edits
            // before it is returned.
            result.RaiseListChangedEvents = true;
            SetIsReadOnly(result, true);
            return result;
        }
    }
}
