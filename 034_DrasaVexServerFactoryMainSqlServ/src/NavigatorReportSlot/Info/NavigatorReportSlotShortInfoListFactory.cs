/*
 * Fetch builds the list from one query over slot rows, filtered by period, stream, folder and the
 * branch or head flag. It reduces the rows to distinct slot descriptions, orders them, and then
 * runs a per-slot existence check against the same filtered query. The list is kept writable with
 * change events off until it is fully built.
 */
using System.Linq;
using Csla.Data.EF6;
using Csla.Server;
using DrasaVex.Domain.Enums;
using DrasaVex.Domain.NavigatorReportSlot.Criteria;
using DrasaVex.Domain.NavigatorReportSlot.Info;

namespace DrasaVex.Server.Factory.Main.SqlServer.NavigatorReportSlot.Info
{
    /// <summary> The report slots of a stream's period in a folder, without their documents: whether a document exists; slots whose form
    /// allows one instance only are left out once filled (twin of 021's). </summary>
    public class NavigatorReportSlotShortInfoListFactory : ObjectFactory
    {
        public NavigatorReportSlotShortInfoList Fetch(NavigatorReportSlotCriteria criteria)
        {
            // Events stay off while items are added and are turned back on just before the list is
            // locked.
            var lst = new NavigatorReportSlotShortInfoList { RaiseListChangedEvents = false };
            SetIsReadOnly(lst, false);
            using (var ctx = DbContextManager<B2SqlDbContext>.GetManager("B2SqlDbContext"))
            {
                // A null folder becomes "", and the row side uses the same fallback, so null and
                // empty folder names match each other.
                var folder = criteria.FolderName ?? "";
                // Branch requests need AllowedBranch and head requests need AllowedHead.
                var slots = ctx.DbContext.B2NVNavReportSlotOk.Where(s => s.ReportPeriodId == criteria.PeriodId && s.ReportStreamId == criteria.ReportStreamId
                    && (s.AllowedBranch == true || !criteria.IsBranch) && (s.AllowedHead == true || criteria.IsBranch) && folder == (s.FolderName ?? ""));
                // Distinct over these fields alone folds rows that differ only in document columns
                // into one slot.
                var all = slots.Select(s => new { s.SlotName, s.DocFormNum, s.DocTypeId, s.FolderName, s.CanCorrect, s.CanInstantiate, s.OrderNum }).Distinct().ToList();
                // UserDefined sorts by OrderNum. Every other sort type sorts by slot name.
                all = criteria.SortType == NavigatorSlotSortTypeEnum.UserDefined ? all.OrderBy(o => o.OrderNum).ToList() : all.OrderBy(o => o.SlotName).ToList();
                foreach (var dto in all)
                {
                    // This runs one database query per slot and matches on DocTypeId only within
                    // the filtered rows.
                    var exist = slots.Any(f => f.DocTypeId == dto.DocTypeId && f.DocId.HasValue);
                    if (exist && !dto.CanInstantiate) continue;
                    var item = new NavigatorReportSlotShortInfo();
                    LoadProperty(item, NavigatorReportSlotShortInfo.ReportStreamIdProperty, criteria.ReportStreamId);
                    LoadProperty(item, NavigatorReportSlotShortInfo.PeriodIdProperty, criteria.PeriodId);
                    LoadProperty(item, NavigatorReportSlotShortInfo.ReportSlotNameProperty, dto.SlotName);
                    LoadProperty(item, NavigatorReportSlotShortInfo.DocFormNumProperty, dto.DocFormNum);
                    LoadProperty(item, NavigatorReportSlotShortInfo.FolderNameProperty, dto.FolderName);
                    LoadProperty(item, NavigatorReportSlotShortInfo.CanCorrectProperty, dto.CanCorrect);
                    LoadProperty(item, NavigatorReportSlotShortInfo.CanInstantiateProperty, dto.CanInstantiate);
                    LoadProperty(item, NavigatorReportSlotShortInfo.ExistDocProperty, exist);
                    lst.Add(item);
                }
            }
            lst.RaiseListChangedEvents = true;
            SetIsReadOnly(lst, true);
            return lst;
        }
    }
}
