/*
 * Builds a read-only CSLA list of navigator entries for one report stream and period index from a
 * PostgreSQL EF6 context. Fetch loads the matching period rows and the stream's document counts
 * grouped by period and status. It then puts a synthetic ".." entry first and adds one item per
 * period row, each with a decoration value from the solver and its document counts.
 */
using System;
using System.Linq;

using Csla;
using Csla.Data.EF6;
using Csla.Server;
using DrasaVex.Domain.NavigatorReportPeriod.Info;
using DrasaVex.Domain.NavigatorReportPeriod.Criteria;
using DrasaVex.Server.Factory.Main.PgSqlServer;
using DrasaVex.Domain.Enums;
using DrasaVex.Server.Solver;

namespace DrasaVex.Server.Factory.Main.PgSql.NavigatorReportPeriod.Info
{
    public class NavigatorReportPeriodInfoListFactory : ObjectFactory
    {
        #region Overrides
        public NavigatorReportPeriodInfoList Fetch(NavigatorReportPeriodCriteria criteria)
        {
            var navigatorReportPeriodInfoList = new NavigatorReportPeriodInfoList 
            { 
                RaiseListChangedEvents = false
            };
            SetIsReadOnly(navigatorReportPeriodInfoList, false);

            using (var dbMgr = DbContextManager<B2PgDbContext>.GetManager("B2PgDbContext"))
            {
                // ToList runs the query, then Distinct and OrderBy run in memory. Anonymous types
                // compare by value, so rows whose eleven fields are all equal collapse into one
                // entry.
                var dtos = dbMgr.DbContext.B2NVNavPeriod
                    .Where(v => v.ReportStreamId == criteria.ReportStreamId && (int?) v.PeriodIndex == criteria.PeriodIndex)
                    .Select(i => new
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
                    })
                    .ToList()
                    .Distinct()
                    .OrderBy(v=> v.NavOrderNum);

                // Document counts for the whole stream come from one grouped query, so the loop
                // below needs no extra query per period.
                var docStatuses = dbMgr.DbContext.B2NDocument
                    .Where(d => d.ReportStreamId == criteria.ReportStreamId)
                    .GroupBy(d => new {d.ReportPeriodId, d.Status})
                    .Select(g => new {g.Key, Count = g.Count()})
                    .ToList();

                // The ".." entry always comes first and gets a new Guid on every fetch. It has no
                // period data or document counts.
                var itemInfo = new NavigatorReportPeriodInfo();
                LoadProperty(itemInfo, NavigatorReportPeriodInfo.IdProperty, Guid.NewGuid());
                LoadProperty(itemInfo, NavigatorReportPeriodInfo.LevelNameProperty, "..");
                LoadProperty(itemInfo, NavigatorReportPeriodInfo.ItemTypeProperty, NavigatorItemType.ReturnList);
                LoadProperty(itemInfo, NavigatorReportPeriodInfo.ReportStreamIdProperty, criteria.ReportStreamId);
                LoadProperty(itemInfo, NavigatorReportPeriodInfo.LicDecorProperty, SolvPower.Critical);
                navigatorReportPeriodInfoList.Add(itemInfo);

                var solveRequest = new SolverRequest();
                foreach (var dto in dtos)
                {
                    // Enum.Parse is case-sensitive and throws when LevelType matches no
                    // NavigatorItemType name.
                    var type = (NavigatorItemType) Enum.Parse(typeof (NavigatorItemType), dto.LevelType);
                    // With WithoutMonthReport set, Month rows are skipped, so they get no item and
                    // no solver call.
                    if (type == NavigatorItemType.Month && criteria.WithoutMonthReport)
                        continue;

                    itemInfo = new NavigatorReportPeriodInfo();
                    LoadProperty(itemInfo, NavigatorReportPeriodInfo.IdProperty, dto.PeriodId);
                    LoadProperty(itemInfo, NavigatorReportPeriodInfo.TaxPayerIdProperty, dto.TaxPayerId);
                    LoadProperty(itemInfo, NavigatorReportPeriodInfo.PeriodAliasProperty, dto.PeriodAlias);
                    LoadProperty(itemInfo, NavigatorReportPeriodInfo.LevelNameProperty, dto.LevelName);
                    LoadProperty(itemInfo, NavigatorReportPeriodInfo.ReportStreamIdProperty, criteria.ReportStreamId);
                    LoadProperty(itemInfo, NavigatorReportPeriodInfo.ReportLevelAliasProperty, dto.LevelAlias);
                    LoadProperty(itemInfo, NavigatorReportPeriodInfo.ReportLevelIdProperty, dto.LevelId);
                    LoadProperty(itemInfo, NavigatorReportPeriodInfo.ReportLevelTypeProperty, dto.LevelType);
                    LoadProperty(itemInfo, NavigatorReportPeriodInfo.ItemTypeProperty, type);
                    // PeriodId.Value throws InvalidOperationException when a row's PeriodId is
                    // null.
                    LoadProperty(itemInfo, NavigatorReportPeriodInfo.LicDecorProperty,
                        solveRequest.SolvePeriodForDecoration(criteria.ReportStreamId, dto.PeriodId.Value));

                    int countInProgress = 0;
                    int countReady = 0;
                    int countSent = 0;
                    // The loop variable is copied before the lambda below captures it.
                    var dtoForClosure = dto;
                    // Only groups for this period are used. Their status codes are matched against
                    // the DocumentStatus values cast to int.
                    foreach (var docInfo in docStatuses.Where(g => g.Key.ReportPeriodId == dtoForClosure.PeriodId).Select(g => new { g.Key.Status, g.Count }))
                    {
                        switch (docInfo.Status)
                        {
                            case (int)DocumentStatus.InProgress:
                                countInProgress += docInfo.Count;
                                break;
                            case (int)DocumentStatus.Ready:
                                countReady += docInfo.Count;
                                break;
                            // Passed and Received both count as sent. For example, 2 Passed and 3
                            // Received give countSent = 5. Statuses not listed in the switch are
                            // not counted.
                            case (int)DocumentStatus.Passed:
                            case (int)DocumentStatus.Received:
                                countSent += docInfo.Count;
                                break;
                        }
                    }

                    // A zero count is stored as null, not 0. A period with no Ready documents
                    // therefore has DocumentsReady = null.
                    LoadProperty(itemInfo, NavigatorReportPeriodInfo.DocumnetsInProgressProperty, countInProgress == 0 ? (int?)null : countInProgress);
                    LoadProperty(itemInfo, NavigatorReportPeriodInfo.DocumentsReadyProperty, countReady == 0 ? (int?)null : countReady);
                    LoadProperty(itemInfo, NavigatorReportPeriodInfo.DocumentsSentProperty, countSent == 0 ? (int?)null : countSent);

                    navigatorReportPeriodInfoList.Add(itemInfo);
                }

                navigatorReportPeriodInfoList.RaiseListChangedEvents = true;
                SetIsReadOnly(navigatorReportPeriodInfoList, true);
                return navigatorReportPeriodInfoList;
            }
        }
        #endregion
    }
}
