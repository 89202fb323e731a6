/*
 * Builds the navigator list for one report stream, made of a ".." entry followed by one entry per
 * distinct period index. Fetch reads distinct period rows from the B2NVNavPeriod view, filtered by
 * the criteria, and walks them newest first. For the first row of each period index it creates an
 * item whose type and image come from its level type, and fills it with document counts grouped by
 * status from B2NDocument. The list is made writable and its change events are turned off while it
 * is filled, then both are restored before it is returned.
 */
using System;
using System.Linq;
using System.Linq.Expressions;
using Csla.Data.EF6;
using Csla.Server;
using DrasaVex.Domain.Enums;
using EnumDocumentStatus = DrasaVex.Domain.Enums.DocumentStatus;
using DrasaVex.Domain.NavigatorReportStreamDetails.Criteria;
using DrasaVex.Domain.NavigatorReportStreamDetails.Info;
using DrasaVex.Domain.Security;
using System.Data.Entity;
using Csla;

namespace DrasaVex.Server.Factory.Main.SqlServer.NavigatorReportStreamDetails.Info
{
    /// <summary>
    /// CSLA object factory whose Fetch loads the whole list directly through the EF6 context.
    /// </summary>
    public class NavigatorReportStreamDetailsInfoListFactory : ObjectFactory
    {
        public NavigatorReportStreamDetailsInfoList Fetch(NavigatorReportStreamDetailsCriteria criteria)
        {
            NavigatorReportStreamDetailsInfoList returnValue = new NavigatorReportStreamDetailsInfoList();
            // do not raise events while fetching
            returnValue.RaiseListChangedEvents = false;
            // In debug sessions nothing is cut off, because every PeriodIndex is at most
            // int.MaxValue; otherwise periods above this fixed bound are left out.
            int maxYearToShow = ApplicationContext.ClientContext.GetIsDebug() ? int.MaxValue : 2026;
            // The managed context is shared under this name for the duration of the using block
            // and released at its end, so every query below has to run inside it.
            using (var ctx = DbContextManager<B2SqlDbContext>.GetManager("B2SqlDbContext"))
            {
                // The query applies three filters. Last4Year keeps only periods after
                // EnumSchoolYear.Y2022, and WithoutMonthReport drops rows whose LevelType string
                // equals the Month enum name. A flag that is false turns off its own filter.
                var periodInfos = ctx.DbContext.B2NVNavPeriod.Where(v=>v.ReportStreamId==criteria.ReportStreamId 
                && v.PeriodIndex <= maxYearToShow && (!criteria.Last4Year || v.PeriodIndex.Value > (Int32)EnumSchoolYear.Y2022) && (!criteria.WithoutMonthReport || v.LevelType != nameof(NavigatorItemType.Month)));
	
                // Grouping on these seven columns and selecting only the key works as a DISTINCT
                // over them. The list comes back sorted by PeriodIndex descending and then by
                // NavOrderNum, so the first row of each period is the one with the lowest
                // NavOrderNum.
                var periodInfosList = periodInfos.GroupBy(g => new
                {
                    g.LevelId,
                    g.TaxPayerId,
                    g.PeriodAlias,
                    g.ReportStreamId,
                    g.PeriodIndex,
                    g.LevelType,
                    g.NavOrderNum
                })
                                    .Select(gr => gr.Key).OrderByDescending(v => v.PeriodIndex).ThenBy(v => v.NavOrderNum).AsNoTracking().ToList();

                // Tracks the last period index that was emitted. Because rows arrive sorted by
                // PeriodIndex, comparing each row with this value keeps one row per period.
                Int16? periodIndexPeriod = (Int16)0;
                SetIsReadOnly(returnValue, false);

                // A fixed ".." entry with a fresh Guid is always added first, so the list has at
                // least this entry even when no periods match.
                NavigatorReportStreamDetailsInfo newItemPeriod = new NavigatorReportStreamDetailsInfo();
                LoadProperty(newItemPeriod, NavigatorReportStreamDetailsInfo.IdProperty, Guid.NewGuid());
                LoadProperty(newItemPeriod, NavigatorReportStreamDetailsInfo.PeriodAliasProperty, "..");
                LoadProperty(newItemPeriod, NavigatorReportStreamDetailsInfo.ImageIndexProperty, 0);
                LoadProperty(newItemPeriod, NavigatorReportStreamDetailsInfo.ItemTypeProperty, NavigatorItemType.ReportStreamPeriod);
                LoadProperty(newItemPeriod, NavigatorReportStreamDetailsInfo.ReportStreamIdProperty, criteria.ReportStreamId);
                returnValue.Add(newItemPeriod);

                foreach (var dtoForClosure in periodInfosList)
                {
                    // Example: rows with PeriodIndex 5, 5, 4 give two items. The second 5 matches
                    // the tracked value and is skipped.
                    if (periodIndexPeriod != dtoForClosure.PeriodIndex)
                    {
                        #region Period
                        NavigatorReportStreamDetailsInfo newPeriodItem = new NavigatorReportStreamDetailsInfo();

                        LoadProperty(newPeriodItem, NavigatorReportStreamDetailsInfo.IdProperty, dtoForClosure.LevelId);
                        LoadProperty(newPeriodItem, NavigatorReportStreamDetailsInfo.TaxPayerIdProperty, dtoForClosure.TaxPayerId);
                        LoadProperty(newPeriodItem, NavigatorReportStreamDetailsInfo.PeriodAliasProperty, dtoForClosure.PeriodAlias);
                        LoadProperty(newPeriodItem, NavigatorReportStreamDetailsInfo.ReportStreamIdProperty, criteria.ReportStreamId);
                        LoadProperty(newPeriodItem, NavigatorReportStreamDetailsInfo.PeriodIndexProperty, dtoForClosure.PeriodIndex);

                        // Enum.Parse throws ArgumentException if LevelType is not a
                        // NavigatorItemType member name, which stops the whole fetch.
                        NavigatorItemType type = (NavigatorItemType)Enum.Parse(typeof(NavigatorItemType), dtoForClosure.LevelType);
                        // Every cash register variant is collapsed to CashRegister.
                        // ReportStreamPeriod, and any level type not listed here, leaves ItemType
                        // and ImageIndex unset.
                        switch (type)
                        {
                            case NavigatorItemType.Executor:
                                LoadProperty(newPeriodItem, NavigatorReportStreamDetailsInfo.ItemTypeProperty, NavigatorItemType.Executor);
                                LoadProperty(newPeriodItem, NavigatorReportStreamDetailsInfo.ImageIndexProperty, NavigatorReportStreamDetailsImage.PersonOffline);
                                break;
                            // 33-мониторинг, 13-24 часа, 9-нет связи, 10-истек тайм аут, 8 - закрыта
                            case NavigatorItemType.CashRegister:
                            case NavigatorItemType.OfflineCashRegister:
                            case NavigatorItemType.ExpectedResendOffline:
                            case NavigatorItemType.UserCashRegisterIsClosed:
                            case NavigatorItemType.SixtyMinutesWithoutConnection:
                            case NavigatorItemType.Monitoring:
                                LoadProperty(newPeriodItem, NavigatorReportStreamDetailsInfo.ItemTypeProperty, NavigatorItemType.CashRegister);
                                LoadProperty(newPeriodItem, NavigatorReportStreamDetailsInfo.ImageIndexProperty, NavigatorReportStreamDetailsImage.Normal);
                                break;

                            //overridden no need to insert
                            case NavigatorItemType.ReportStreamPeriod:
                                break;
                        }


                        // One grouped count query per emitted period counts the stream's documents
                        // whose report period has this PeriodIndex. The query runs when the
                        // foreach below enumerates it.
                        var b2nDocuments = ctx.DbContext.B2NDocument.Include(d => d.B2NReportPeriod)
                            .Where(d => d.ReportStreamId == criteria.ReportStreamId
                                && d.B2NReportPeriod.PeriodIndex == dtoForClosure.PeriodIndex).GroupBy(d => d.Status)
                                .Select(group => new
                                {
                                    Status = group.Key,
                                    Count = group.Count()
                                })
                                .AsNoTracking();

                        int? documentsInProgress;
                        int? documentsReady;
                        int? documentsSent;
                        int documentsInProgressCount = 0;
                        int documentsReadyCount = 0;
                        int documentsSentCount = 0;

                        // Statuses are folded into three buckets: Passed and Saved both count as
                        // sent, and any other status is ignored.
                        foreach (var row in b2nDocuments)
                        {
                            switch (row.Status)
                            {
                                case (int)EnumDocumentStatus.InProgress:
                                    {
                                        documentsInProgressCount += row.Count;
                                        break;
                                    }

                                case (int)EnumDocumentStatus.Ready:
                                    {
                                        documentsReadyCount += row.Count;
                                        break;
                                    }

                                case (int)EnumDocumentStatus.Passed:
                                case (int)EnumDocumentStatus.Saved:
                                    {
                                        documentsSentCount += row.Count;
                                        break;
                                    }

                                default:
                                    {
                                        break;
                                    }
                            }
                        }

                        // A zero count is stored as null. Example: with Passed 3, Saved 2 and no
                        // InProgress rows, sent becomes 5 and in-progress becomes null.
                        documentsInProgress = documentsInProgressCount == 0 ? (int?)null : documentsInProgressCount;
                        documentsReady = documentsReadyCount == 0 ? (int?)null : documentsReadyCount;
                        documentsSent = documentsSentCount == 0 ? (int?)null : documentsSentCount;


                        LoadProperty(newPeriodItem, NavigatorReportStreamDetailsInfo.DocumnetsInProgressProperty, documentsInProgress);
                        LoadProperty(newPeriodItem, NavigatorReportStreamDetailsInfo.DocumentsReadyProperty, documentsReady);
                        LoadProperty(newPeriodItem, NavigatorReportStreamDetailsInfo.DocumentsSentProperty, documentsSent);

                        // Marks the item as a child of the list before it is added.
                        MarkAsChild(newPeriodItem);
                        returnValue.Add(newPeriodItem);
                        periodIndexPeriod = dtoForClosure.PeriodIndex;
                        #endregion Period
                    }
                }
            }

            // Makes the list read-only again and turns change notifications back on only after
            // every item has been added.
            SetIsReadOnly(returnValue, true);
            returnValue.RaiseListChangedEvents = true;

            return returnValue;
        }
    }
}
