/*
 * Builds the fixed, read-only list of global report stream items for the navigator. Fetch does not
 * read its criteria. It unlocks a new list, adds eight items in a set order, and locks the list
 * again. GetInfo builds each item the same way: it unlocks the item, loads its GUID id, image
 * index, label and item type, locks it again and marks it as a child.
 */
using System;

using Csla.Server;

using DrasaVex.Domain.Enums;
using DrasaVex.Domain.Navigator.GlobalReportStreams.Info;
using DrasaVex.Domain.Navigator.GlobalReportStreams.Criteria;
using DrasaVex.Domain.Enums.Navigator;






namespace DrasaVex.Server.Factory.Main.SqlServer.Navigator.GlobalReportStreams.Info
{
    /// <summary>
    /// A CSLA object factory: its inherited helpers (SetIsReadOnly, LoadProperty, MarkAsChild) set
    /// state on business objects directly, without going through their public setters.
    /// </summary>
    public class GlobalReportStreamsInfoListFactory : ObjectFactory
    {
        /// <summary>
        /// Returns the same eight items on every call, whatever the criteria hold; the order of the
        /// Add calls below is the order of the list.
        /// </summary>
        public Domain.Navigator.GlobalReportStreams.Info.GlobalReportStreamsInfoList Fetch(GlobalReportStreamsCriteria criteria)
        {
            var result = new Domain.Navigator.GlobalReportStreams.Info.GlobalReportStreamsInfoList();
            // A CSLA read-only list refuses Add while it is locked, so the lock is lifted before
            // the items are added and restored at the end.
            SetIsReadOnly(result, false);                                                                                                                                                 //неизменяемый режим снят

                #region  формирование списка пунктов кабинета руководителя

                    // Each id is a fixed GUID literal, so an item keeps the same identity across
                    // fetches; a malformed literal would make Guid.Parse throw a FormatException
                    // and fail the whole fetch.
                    result.Add(GetInfo("76AE0D08-6B20-48CE-AF83-72F699AA0F35", NavigatorItemType.GlobalReportStreamsFns, "Отчетность в ФНС", GlobalReportStreamsImage.FnsReports));
                    result.Add(GetInfo("54120AA3-D2DF-4943-86BA-88A4D2E00AD4", NavigatorItemType.GlobalReportStreamsFss, "РСВ, НДФЛ и отчетность в СФР", GlobalReportStreamsImage.FssReports));
                    result.Add(GetInfo("0D869F74-BB8A-4118-8C4F-7B877FABC46B", NavigatorItemType.GlobalReportStreamsRosstat, "Отчетность в Росстат", GlobalReportStreamsImage.RosstatReports));
                    result.Add(GetInfo("BF324788-5B03-49F8-8C39-1E193BE5F4C4", NavigatorItemType.GlobalReportStreamsFsrar, "Отчетность в Росалкогольрегулирование", GlobalReportStreamsImage.FsrarReports));
                    result.Add(GetInfo("2C13B6B0-9494-4AAC-A6D2-84D0A6D832A3", NavigatorItemType.GlobalReportStreamsCbr, "Отчетность организаций финансового рынка", GlobalReportStreamsImage.OfrReports));
                    result.Add(GetInfo("90E42BB3-2B04-4ADA-8E81-8FB065D86AB0", NavigatorItemType.GlobalReportStreamsCBC, "Документы B2B", GlobalReportStreamsImage.NonReports));
                    result.Add(GetInfo("7C8DADFF-694B-4DE6-9AB5-61023C71A967", NavigatorItemType.GlobalReportStreamsCBCver2, "Доверенности (МЧД)", GlobalReportStreamsImage.CBCver2));
                    result.Add(GetInfo("7339B194-5E29-4DA6-ABAE-845B4D0C8989", NavigatorItemType.GlobalReportStreamsFssInsurance, "Страховые взносы в ФСС", GlobalReportStreamsImage.FssInsurance));
                
                #endregion

            SetIsReadOnly(result, true);                                                                                                                                                    //неизменяемый режим установлен

            return result;
        }

        /// <summary>
        /// Builds one list item. Its properties are loaded while the item is unlocked, then it is
        /// locked again and marked as a child of the list.
        /// </summary>
        private GlobalReportStreamsInfo GetInfo(string id, NavigatorItemType type, string label, GlobalReportStreamsImage image)
        {
            var info = new GlobalReportStreamsInfo();
            SetIsReadOnly(info, false);

            LoadProperty(info, GlobalReportStreamsInfo.IdProperty, Guid.Parse(id));
            // The image enum is stored as its underlying integer, which becomes the item's image
            // index.
            LoadProperty(info, GlobalReportStreamsInfo.ImageIndexProperty, (int)image);
            LoadProperty(info, GlobalReportStreamsInfo.ItemNameProperty, label);
            LoadProperty(info, GlobalReportStreamsInfo.ItemTypeProperty, type);

            SetIsReadOnly(info, true);
            // Marking the item as a child ties it to the list instead of leaving it as a
            // standalone root object.
            MarkAsChild(info);

            return info;
        }
    }
}
