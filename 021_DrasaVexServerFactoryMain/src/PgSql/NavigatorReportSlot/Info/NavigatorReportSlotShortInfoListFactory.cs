/*
 * Builds a read-only list of report slot summaries for one report stream and period, read from the
 * PgSql database through Entity Framework. Slots are filtered by head or branch permission and by
 * folder, reduced to distinct slot fields and ordered by user order or by name. For each slot a
 * second query counts rows of the same document type that carry a document. A slot is dropped if
 * it already has documents but cannot be instantiated; every other slot is added with an ExistDoc
 * flag.
 */
using System;
using System.Linq;
using Csla;
using Csla.Server;
using Csla.Data.EF6;
using DrasaVex.Server.Factory.Main.PgSqlServer;
using DrasaVex.Domain.NavigatorReportSlot.Criteria;
using DrasaVex.Domain.NavigatorReportSlot.Info;
using DrasaVex.Domain.Enums;

namespace DrasaVex.Server.Factory.Main.PgSql.NavigatorReportSlot.Info
{
        public class NavigatorReportSlotShortInfoListFactory : ObjectFactory
        {
                public NavigatorReportSlotShortInfoList Fetch(NavigatorReportSlotCriteria criteria)
                {
                        // List change events stay off and the list is unlocked while items are
                        // added, so Add works without raising notifications.
                        var lst = new NavigatorReportSlotShortInfoList { RaiseListChangedEvents = false };
                        SetIsReadOnly(lst, false);
                        // Both the distinct slot list and the per-slot counts below query through
                        // this one context, so reportSlots is only usable inside this block.
                        using (var ctx = DbContextManager<B2PgDbContext>.GetManager("B2PgDbContext"))
                        {
                                // A branch caller needs AllowedBranch true, and any other caller
                                // needs AllowedHead true; a null flag counts as false. For
                                // example, IsBranch true with AllowedBranch null rejects the row.
                                // A null folder name matches an empty one on either side.
                                var reportSlots = ctx.DbContext.B2NVNavReportSlotOk.Where
                                        (s =>
                                            s.ReportPeriodId == criteria.PeriodId
                                            && s.ReportStreamId == criteria.ReportStreamId
                                            && ((s.AllowedBranch.HasValue && s.AllowedBranch.Value)
                                                    || !criteria.IsBranch)
                                            && ((s.AllowedHead.HasValue && s.AllowedHead.Value)
                                                    || criteria.IsBranch)
                                            && ((criteria.FolderName ?? "") == (s.FolderName ?? "")));
                                // DocId is left out of the projection, so Distinct merges rows
                                // that differ only in DocId into one entry per slot.
                                var allReportSlots = reportSlots.Select
                                        (
                                            s => new
                                            {
                                                s.ReportStreamId,
                                                s.ReportPeriodId,
                                                s.SlotName,
                                                s.DocFormNum,
                                                s.DocTypeId,
                                                s.FolderName,
                                                s.CanCorrect,
                                                s.CanInstantiate,
                                                s.OrderNum
                                            }
                                        ).Distinct().ToList();
                                        
                                // The sort runs in memory: UserDefined orders by OrderNum, and
                                // every other sort type orders by SlotName.
                                if (criteria.SortType == NavigatorSlotSortTypeEnum.UserDefined)
                                        allReportSlots = allReportSlots.OrderBy(o => o.OrderNum).ToList();
                                else
                                        allReportSlots = allReportSlots.OrderBy(o => o.SlotName).ToList();
                                        
                                foreach (var dto in allReportSlots)
                                {
                                        var item = new NavigatorReportSlotShortInfo();

                                        // Stream and period come from the criteria, and they equal
                                        // the row values because the query filtered on them.
                                        LoadProperty(item, NavigatorReportSlotShortInfo.ReportStreamIdProperty, criteria.ReportStreamId);
                                        LoadProperty(item, NavigatorReportSlotShortInfo.PeriodIdProperty, criteria.PeriodId);
                                        LoadProperty(item, NavigatorReportSlotShortInfo.ReportSlotNameProperty, dto.SlotName);
                                        LoadProperty(item, NavigatorReportSlotShortInfo.DocFormNumProperty, dto.DocFormNum);
                                        LoadProperty(item, NavigatorReportSlotShortInfo.FolderNameProperty, dto.FolderName);
                                        LoadProperty(item, NavigatorReportSlotShortInfo.CanCorrectProperty, dto.CanCorrect);
                                        LoadProperty(item, NavigatorReportSlotShortInfo.CanInstantiateProperty, dto.CanInstantiate);
                                        // reportSlots is still a query, so this Count runs against
                                        // the database once per slot. It matches on DocTypeId
                                        // rather than slot name, so slots that share a document
                                        // type get the same count.
                                        var docCount =
                                            reportSlots.Count
                                            (f =>
                                                    f.ReportStreamId == criteria.ReportStreamId
                                                    && f.ReportPeriodId == criteria.PeriodId
                                                    && f.DocTypeId == dto.DocTypeId
                                                    && f.DocId.HasValue);
                                        //если есть файлы и в слоте существующий документ запрещен. 
                                        if (docCount != 0 && !dto.CanInstantiate.Value)
                                                continue;
                                        // With docCount 2 and CanInstantiate true the slot gets
                                        // ExistDoc true; with docCount 0 it gets false whatever
                                        // CanInstantiate holds.
                                        var exist = false;
                                        if (docCount != 0)
                                                exist = true;
                                        LoadProperty(item, NavigatorReportSlotShortInfo.ExistDocProperty, exist);
                                        lst.Add(item);
                                }
                        }
                        // Change events are turned back on and the list is locked before it is
                        // returned, so callers receive a read-only list.
                        lst.RaiseListChangedEvents = true;
                        SetIsReadOnly(lst, true);
                        return lst;
                }
        }
}
