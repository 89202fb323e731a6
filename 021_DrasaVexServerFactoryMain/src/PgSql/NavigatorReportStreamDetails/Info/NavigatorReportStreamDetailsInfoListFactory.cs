/*
 * Builds the read-only navigator list for one report stream: a header row, then one row per
 * distinct period index, newest first. Fetch reads the stream's navigation periods through an EF6
 * context, keeps the first row of each period index, and maps that row's level type to an item
 * type and icon. It then runs a second query for that period's documents and counts them by
 * status. The list is unlocked and its change events are muted while rows are added, then locked
 * again before it is returned.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using Csla;
using Csla.Data.EF6;
using DrasaVex.Domain.NavigatorReportStreamDetails.Info;
using DrasaVex.Domain.NavigatorReportStreamDetails.Criteria;
using DrasaVex.Server.Factory.Main.PgSqlServer;
using DrasaVex.Domain.Security;
using DrasaVex.Domain.Enums;

namespace DrasaVex.Server.Factory.Main.PgSql.NavigatorReportStreamDetails.Info
{
    public class NavigatorReportStreamDetailsInfoListFactory : Csla.Server.ObjectFactory
    {


        public NavigatorReportStreamDetailsInfoList Fetch(NavigatorReportStreamDetailsCriteria criteria)
        {
            // Events stay off until the list is complete, so bindings get no per-row notifications
            // while it is filled.
            NavigatorReportStreamDetailsInfoList rez = new NavigatorReportStreamDetailsInfoList();
            rez.RaiseListChangedEvents = false;

            // In debug no year is excluded; otherwise period indexes above 2026 are dropped by the
            // query below.
            int maxYearToShow = ApplicationContext.ClientContext.GetIsDebug() ? int.MaxValue : 2026;

            #region Factory Body 
            using (var ctx = Csla.Data.EF6.DbContextManager<DrasaVex.Server.Factory.Main.PgSqlServer.B2PgDbContext>.GetManager("B2PgDbContext"))
            {
                // Distinct keys per level and period: the grouping only removes duplicates, no
                // aggregate is taken. Last4Year keeps indexes above 2022, and outside debug the
                // upper bound is capped. WithoutMonthReport leaves the month levels out, as the
                // stream's tree node does, so each year row names a year node the tree has.
                var levelDataRep = ctx.DbContext.B2NVNavPeriod.Where(v => v.ReportStreamId == criteria.ReportStreamId && v.PeriodIndex <= maxYearToShow && (!criteria.Last4Year || v.PeriodIndex > 2022) && (!criteria.WithoutMonthReport || v.LevelType != nameof(NavigatorItemType.Month))).GroupBy(g =>



                new
                {
                    LevelId = g.LevelId,
                    TaxPayerId = g.TaxPayerId,
                    PeriodAlias = g.PeriodAlias,
                    ReportStreamId = g.ReportStreamId,
                    PeriodIndex = g.PeriodIndex,
                    LevelType = g.LevelType,
                    NavOrderNum = g.NavOrderNum

                }).Select(gr => gr.Key).OrderByDescending(v=> v.PeriodIndex).ThenBy(v => v.NavOrderNum).AsNoTracking().ToList();

                // Holds the last period index emitted. Starting at 0 means the first fetched row
                // always opens a year unless its index is 0. Indexes 2025, 2025, 2024 yield rows
                // for the first 2025 and for 2024. Because of the ordering, each kept row has the
                // lowest NavOrderNum of its index.
                short? prevYear = (short)0;

                this.SetIsReadOnly(rez, false);
                // Synthetic header row with a fresh Guid and the ".." alias. It carries no period
                // or counts, so those properties keep their defaults.
                NavigatorReportStreamDetailsInfo dto = new NavigatorReportStreamDetailsInfo();
                LoadProperty(dto, NavigatorReportStreamDetailsInfo.IdProperty, Guid.NewGuid());
                LoadProperty(dto, NavigatorReportStreamDetailsInfo.PeriodAliasProperty, "..");
                LoadProperty(dto, NavigatorReportStreamDetailsInfo.ImageIndexProperty, 0);
                LoadProperty(dto, NavigatorReportStreamDetailsInfo.ItemTypeProperty, NavigatorItemType.Header);
                LoadProperty(dto, NavigatorReportStreamDetailsInfo.ReportStreamIdProperty, criteria.ReportStreamId);
                rez.Add(dto);

                foreach (var dtoForClosure in levelDataRep)
                {
                    if (prevYear != dtoForClosure.PeriodIndex)
                    {
                        dto = new NavigatorReportStreamDetailsInfo();
                        LoadProperty(dto, NavigatorReportStreamDetailsInfo.IdProperty, dtoForClosure.LevelId);
                        LoadProperty(dto, NavigatorReportStreamDetailsInfo.TaxPayerIdProperty, dtoForClosure.TaxPayerId);
                        LoadProperty(dto, NavigatorReportStreamDetailsInfo.PeriodAliasProperty, dtoForClosure.PeriodAlias);
                        LoadProperty(dto, NavigatorReportStreamDetailsInfo.ReportStreamIdProperty, criteria.ReportStreamId);
                        LoadProperty(dto, NavigatorReportStreamDetailsInfo.PeriodIndexProperty, dtoForClosure.PeriodIndex);

                        // Enum.Parse throws when LevelType is not a NavigatorItemType name, which
                        // aborts the whole fetch.
                        switch ((NavigatorItemType)Enum.Parse(typeof(NavigatorItemType), dtoForClosure.LevelType))
                        {
                            // the catalogue's levels (b2n_report_level.level_type, PeriodType names): the first of a period index is its year's row
                            case NavigatorItemType.Month: case NavigatorItemType.Quarter: case NavigatorItemType.Semester: case NavigatorItemType.Year:
                            case NavigatorItemType.Others: case NavigatorItemType.Else: case NavigatorItemType.RequestsAndLetters: case NavigatorItemType.Documents:
                            case NavigatorItemType.Navigation:

                                LoadProperty(dto, NavigatorReportStreamDetailsInfo.ItemTypeProperty, NavigatorItemType.Navigation);
                                LoadProperty(dto, NavigatorReportStreamDetailsInfo.ImageIndexProperty, NavigatorReportStreamDetailsImage.List);
                                break;
                            // Tax-pay and personal-data levels collapse to the single
                            // TaxPayChanged type with the gear icon; any other level keeps the
                            // default item type and image.
                            case NavigatorItemType.PfuEmployeeChildren:
                            case NavigatorItemType.TaxPayStable:
                            case NavigatorItemType.TaxPayChanged:
                            case NavigatorItemType.TaxPayVariable:
                            case NavigatorItemType.TaxPayChildren:
                            case NavigatorItemType.PfuPersonalData:
                                LoadProperty(dto, NavigatorReportStreamDetailsInfo.ItemTypeProperty, NavigatorItemType.TaxPayChanged);
                                LoadProperty(dto, NavigatorReportStreamDetailsInfo.ImageIndexProperty, NavigatorReportStreamDetailsImage.GearChange);
                                break;
                            default:
                                break;
                        }


                        // One grouped query per year row, matched by stream and the report
                        // period's index. It runs when enumerated below, while the context is
                        // still open.
                        var rpDocuments = ctx.DbContext.B2NDocument.Include(d => d.B2NReportPeriod).Where(d => d.ReportStreamId == criteria.ReportStreamId && d.B2NReportPeriod.PeriodIndex == dtoForClosure.PeriodIndex).GroupBy(d => d.Status).Select(group => new { Status = group.Key, Count = group.Count() }).AsNoTracking();

                        int documentsInProgress = 0;
                        int docuemtsReady = 0;
                        int documentsSent = 0;

                        foreach (var group in rpDocuments)
                        {
                            // Statuses other than the four handled here are not counted.
                            switch (group.Status)
                            {
                                case (short)DocumentStatus.InProgress:
                                    documentsInProgress = documentsInProgress + group.Count;
                                    break;
                                case (short)DocumentStatus.Ready:
                                    docuemtsReady = docuemtsReady + group.Count;
                                    break;
                                // Passed and Registered both count as sent. For example, groups
                                // Passed=2 and Registered=1 give documentsSent = 3.
                                case (short)DocumentStatus.Passed:
                                case (short)DocumentStatus.Registered:
                                    documentsSent = documentsSent + group.Count;
                                    break;
                            }
                        }


                        // A zero count is stored as null, so with 0 in progress and 3 ready the
                        // row holds null and 3.
                        LoadProperty(dto, NavigatorReportStreamDetailsInfo.DocumnetsInProgressProperty, documentsInProgress == 0 ? (int?)null : documentsInProgress);

                        LoadProperty(dto, NavigatorReportStreamDetailsInfo.DocumentsReadyProperty, docuemtsReady == 0 ? (int?)null : docuemtsReady);

                        LoadProperty(dto, NavigatorReportStreamDetailsInfo.DocumentsSentProperty, documentsSent == 0 ? (int?)null : documentsSent);



                        // Marks the row as a child of the list; the header row above is added
                        // without this call.
                        MarkAsChild(dto);
                        rez.Add(dto);
                        // Later rows with the same index are skipped until the index changes.
                        prevYear = dtoForClosure.PeriodIndex;

                    }
                }

            }
            #endregion

            // Locks the list and turns events back on, so callers receive a list that cannot be
            // edited.
            this.SetIsReadOnly(rez, true);
            rez.RaiseListChangedEvents = true;
            return rez;
        }
    }
}
