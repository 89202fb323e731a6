/*
 * Builds the navigator's read-only list for one period of a report stream from the report-slot
 * view. Fetch adds a synthetic ".." row. When no folder is requested it then adds one row per
 * folder name. It then adds the slot rows of the requested folder, or of the root, that the
 * caller's branch or head role allows. Each slot row is filled by
 * NavigatorReportSlotInfoFactory.GetObject with the stream's two receivers, and SlotImage picks
 * its icon. The list stays writable and silent only while it is loaded.
 */
using System;
using System.Data.Entity;
using System.Linq;
using Csla.Data.EF6;
using Csla.Server;
using DrasaVex.Core;
using DrasaVex.Domain.Enums;
using DrasaVex.Domain.NavigatorReportSlot.Criteria;
using DrasaVex.Domain.NavigatorReportSlot.Info;
using DrasaVex.Server.Factory.Main.PgSqlServer;

namespace DrasaVex.Server.Factory.Main.PgSql.NavigatorReportSlot.Info
{
    public class NavigatorReportSlotInfoListFactory : ObjectFactory
    {
        /// <summary>
        /// The navigator's list of a period of a report stream: a ".." row back to the parent node, then every form
        /// the stream files in the period (of the given folder), with its document where there is one. A branch sees the
        /// forms allowed to branches, a head office those allowed to heads.
        /// </summary>
        public NavigatorReportSlotInfoList Fetch(NavigatorReportSlotByPeriodCriteria criteria)
        {
            // Change events stay off and read-only is lifted so that Add works during loading;
            // both are restored just before the list is returned.
            var list = new NavigatorReportSlotInfoList { RaiseListChangedEvents = false };
            SetIsReadOnly(list, false);
            var slotFactory = new NavigatorReportSlotInfoFactory();
            // The context is obtained through the CSLA manager under this name and is released
            // when the using block ends.
            using (var ctx = DbContextManager<B2PgDbContext>.GetManager("B2PgDbContext"))
            {
                var back = new NavigatorReportSlotInfo();
                // The back row gets a fresh Guid on every fetch, so its Id never matches a stored
                // slot.
                LoadProperty(back, NavigatorReportSlotInfo.IdProperty, Guid.NewGuid());
                LoadProperty(back, NavigatorReportSlotInfo.ReportSlotNameProperty, "..");
                LoadProperty(back, NavigatorReportSlotInfo.ItemTypeProperty, NavigatorItemType.Back);
                LoadProperty(back, NavigatorReportSlotInfo.ImageIndexProperty, (int)NavigatorReportSlotImage.ToParentFolder);
                LoadProperty(back, NavigatorReportSlotInfo.ReportStreamIdProperty, criteria.ReportStreamId);
                LoadProperty(back, NavigatorReportSlotInfo.PeriodIdProperty, criteria.ReportPeriodId);
                list.Add(back);

                // If no stream has this id, stream is null, and null receivers are passed to
                // GetObject for every row below.
                var stream = ctx.DbContext.B2NReportStream.Include(s => s.Receiver.B2NSubject).Include(s => s.Receiver2.B2NSubject)
                    .FirstOrDefault(s => s.Id == criteria.ReportStreamId);
                // An empty string stands for the root, so slots whose FolderName is null or empty
                // both match it in the query below.
                string folder = criteria.FolderName ?? "";
                // A period's own list shows its folders first (the tree's folder nodes), as rows the double-click opens.
                if (criteria.FolderName == null)
                    foreach (var name in ctx.DbContext.B2NVNavReportSlot.Where(s => s.ReportStreamId == criteria.ReportStreamId && s.ReportPeriodId == criteria.ReportPeriodId
                            && s.FolderName != null && s.FolderName != "" && (criteria.IsBranch ? s.AllowedBranch == true : s.AllowedHead == true))
                        .Select(s => s.FolderName).Distinct().ToList().OrderBy(NavigationTreeItem.Edit.NavigationTreeItemEditFactory.GetNavDirOrder))
                    {
                        var dir = new NavigatorReportSlotInfo();
                        // Every folder row carries the period id as its Id, so folder rows share
                        // one Id and differ only by name.
                        LoadProperty(dir, NavigatorReportSlotInfo.IdProperty, criteria.ReportPeriodId);
                        LoadProperty(dir, NavigatorReportSlotInfo.ReportSlotNameProperty, name);
                        LoadProperty(dir, NavigatorReportSlotInfo.ItemTypeProperty, NavigatorItemType.Folder);
                        LoadProperty(dir, NavigatorReportSlotInfo.ImageIndexProperty, (int)NavigatorReportSlotImage.ReportFolder);
                        LoadProperty(dir, NavigatorReportSlotInfo.ReportStreamIdProperty, criteria.ReportStreamId);
                        LoadProperty(dir, NavigatorReportSlotInfo.PeriodIdProperty, criteria.ReportPeriodId);
                        list.Add(dir);
                    }
                var rows = ctx.DbContext.B2NVNavReportSlot.Where(s => s.ReportStreamId == criteria.ReportStreamId
                        && s.ReportPeriodId == criteria.ReportPeriodId
                        && (s.FolderName ?? "") == folder
                        && (criteria.IsBranch ? s.AllowedBranch == true : s.AllowedHead == true)
                        && (!criteria.OnlyExistsDoc || s.DocId != null)).ToList();
                // Rows without DateOfReport sort last under Date, because they take
                // DateTime.MaxValue. Any sort type other than UserDefined or Date sorts by name.
                // The ThenBy chain below breaks ties by name, instance and correction number.
                var sorted = criteria.SortType == NavigatorSlotSortTypeEnum.UserDefined ? rows.OrderBy(r => r.OrderNum)
                    : criteria.SortType == NavigatorSlotSortTypeEnum.Date ? rows.OrderBy(r => r.DateOfReport ?? DateTime.MaxValue)
                    : rows.OrderBy(r => r.SlotName);
                foreach (var dto in sorted.ThenBy(r => r.SlotName).ThenBy(r => r.InstanceNumber).ThenBy(r => r.CorrectionNumber))
                {
                    var item = new NavigatorReportSlotInfo();
                    slotFactory.GetObject(item, dto, stream?.Receiver, stream?.Receiver2);
                    // The icon is loaded after GetObject, so the value from SlotImage is the one
                    // the row keeps.
                    LoadProperty(item, NavigatorReportSlotInfo.ImageIndexProperty, (int)SlotImage(dto));
                    list.Add(item);
                }
            }
            SetIsReadOnly(list, true);
            list.RaiseListChangedEvents = true;
            return list;
        }

        /// <summary>The list's icon of a row: an empty slot, or the state of its document.</summary>
        private static NavigatorReportSlotImage SlotImage(B2NVNavReportSlot dto)
        {
            // A slot with no document shows as empty whatever its status; a null status with a
            // document is cast from 0.
            if (dto.DocId == null) return NavigatorReportSlotImage.EmptySlotFormalizeDocument;
            switch ((DocumentStatus)(dto.DocStatus ?? 0))
            {
                case DocumentStatus.InProgress: return NavigatorReportSlotImage.FormalizeDocumentInProgress;
                case DocumentStatus.Ready: return NavigatorReportSlotImage.FormalizeDocumentReady;
                case DocumentStatus.Passed: return NavigatorReportSlotImage.FormalizeDocumentPassed;
                case DocumentStatus.Corrected: return NavigatorReportSlotImage.FormalizeDocumentUpdated;
                // Statuses other than the four listed, such as NotAccepted, fall to the not-exist
                // icon.
                default: return NavigatorReportSlotImage.FormalizeDocumentNotExist;
            }
        }

        /// <summary>
        /// Maps five statuses to icons and throws ArgumentOutOfRangeException for any other, unlike
        /// SlotImage, which has a fallback.
        /// </summary>
        private NavigatorReportSlotImage DocumentStatusToImageIndex(DocumentStatus status)
        {
            switch (status)
            {
                case DocumentStatus.InProgress:
                    return NavigatorReportSlotImage.FormalizeDocumentInProgress;
                case DocumentStatus.NotAccepted:
                    return NavigatorReportSlotImage.NotAccepted;
                case DocumentStatus.SendingAccepted:
                    return NavigatorReportSlotImage.SendingAccepted;
                case DocumentStatus.AccountantControl:
                    return NavigatorReportSlotImage.AccountantControl;
                case DocumentStatus.Ready:
                    return NavigatorReportSlotImage.FormalizeDocumentReady;
                default:
                    throw new ArgumentOutOfRangeException(nameof(status), status, null);
            }
        }

        private string TruncWarrant(string war, Guid docTypeId)
        {
            // Null or empty input is returned as is.
            if (String.IsNullOrEmpty(war))
                return war;
            else if (!B2Constants.EfsTypes.Contains(docTypeId))
                return war.Replace("Доверенность", "Дов.");
            else
            {
                // For EfsTypes the text is cut before the word and one character more, e.g. "AB
                // Доверенность" gives index 3 and returns "AB"; a word at index 0 gives "".
                int index = war.IndexOf("Доверенность", StringComparison.Ordinal);
                if (index < 0)
                    return war;
                else
                    return war.Substring(0, Math.Max(index - 1, 0));
            }
        }
    }
}
