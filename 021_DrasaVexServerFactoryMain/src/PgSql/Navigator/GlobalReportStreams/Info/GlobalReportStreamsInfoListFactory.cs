/*
 * Builds the fixed set of global report stream entries shown in the navigator. Fetch puts together
 * eight entries, each with an id, a navigator item type, a display label and an image. GetInfo
 * turns the four values of one entry into a read-only child item. The list is unlocked while items
 * are added and locked again before it is returned, so callers always get a read-only list of
 * eight items.
 */
using System;
using Csla;
using Csla.Server;
using DrasaVex.Domain.Enums;
using DrasaVex.Domain.Navigator.GlobalReportStreams.Criteria;
using DrasaVex.Domain.Navigator.GlobalReportStreams.Info;
using DrasaVex.Server.Factory.Main.PgSqlServer;

namespace DrasaVex.Server.Factory.Main.PgSql.Navigator.GlobalReportStreams.Info
{
    public class GlobalReportStreamsInfoListFactory : ObjectFactory
    {
        public GlobalReportStreamsInfoList Fetch(GlobalReportStreamsCriteria criteria)
        {
            var list = new GlobalReportStreamsInfoList();
            // The list is made writable first because a CSLA read-only list refuses Add while its
            // read-only flag is set; it is locked again before returning.
            SetIsReadOnly(list, false);

            // The entries keep the order in which they are added here, so moving a call moves the
            // stream in the list.
            list.Add(this.GetInfo(
                "76AE0D08-6B20-48CE-AF83-72F699AA0F35",
                NavigatorItemType.FnsReports,
                "Отчетность в ФНС",
                Domain.Enums.Navigator.GlobalReportStreamsImage.FnsReports));

            list.Add(this.GetInfo(
                "54120AA3-D2DF-4943-86BA-88A4D2E00AD4",
                NavigatorItemType.PfrReports,
                "РСВ, НДФЛ и отчетность в СФР",
                Domain.Enums.Navigator.GlobalReportStreamsImage.PfrReports));

            list.Add(this.GetInfo(
                "0D869F74-BB8A-4118-8C4F-7B877FABC46B",
                NavigatorItemType.RosstatReports,
                "Отчетность в Росстат",
                Domain.Enums.Navigator.GlobalReportStreamsImage.RosstatReports));

            list.Add(this.GetInfo(
                "BF324788-5B03-49F8-8C39-1E193BE5F4C4",
                NavigatorItemType.FsrarReports,
                "Отчетность в Росалкогольрегулирование",
                Domain.Enums.Navigator.GlobalReportStreamsImage.FsrarReports));

            list.Add(this.GetInfo(
                "2C13B6B0-9494-4AAC-A6D2-84D0A6D832A3",
                NavigatorItemType.OfrReports,
                "Отчетность организаций финансового рынка",
                Domain.Enums.Navigator.GlobalReportStreamsImage.OfrReports));

            list.Add(this.GetInfo(
                "90E42BB3-2B04-4ADA-8E81-8FB065D86AB0",
                NavigatorItemType.B2BReports,
                "Документы B2B",
                Domain.Enums.Navigator.GlobalReportStreamsImage.ImageGlobalRsB2B));

            // Each entry has an id of its own: the list and the navigator's tree find an item by it.
            list.Add(this.GetInfo(
                "7C8DADFF-694B-4DE6-9AB5-61023C71A967",
                NavigatorItemType.TrustMcdReports,
                "Доверенности (МЧД)",
                Domain.Enums.Navigator.GlobalReportStreamsImage.TrustMcdReports));

            list.Add(this.GetInfo(
                "7339B194-5E29-4DA6-ABAE-845B4D0C8989",
                NavigatorItemType.FssReports,
                "Страховые взносы в ФСС",
                Domain.Enums.Navigator.GlobalReportStreamsImage.FssReports));

            // Once the list is locked, callers cannot add or remove entries; a new stream needs
            // another GetInfo call above.
            SetIsReadOnly(list, true);
            return list;
        }

        /// <summary>
        /// Builds one entry. Guid.Parse throws a FormatException if an id string is not a
        /// well-formed GUID, so a mistyped id fails the whole Fetch.
        /// </summary>
        private GlobalReportStreamsInfo GetInfo(
            string id,
            NavigatorItemType type,
            string label,
            Domain.Enums.Navigator.GlobalReportStreamsImage image)
        {
            var item = new GlobalReportStreamsInfo();
            SetIsReadOnly(item, false);
            LoadProperty(item, GlobalReportStreamsInfo.IdProperty, Guid.Parse(id));
            // The image enum is stored as its integer value, for example an enum member with value
            // 3 is stored as image index 3.
            LoadProperty(item, GlobalReportStreamsInfo.ImageIndexProperty, (int)image);
            LoadProperty(item, GlobalReportStreamsInfo.ItemNameProperty, label);
            LoadProperty(item, GlobalReportStreamsInfo.ItemTypeProperty, type);
            SetIsReadOnly(item, true);
            // Marking the item as a child ties it to the list that holds it, as CSLA expects for
            // members of a collection.
            MarkAsChild(item);
            return item;
        }
    }
}
