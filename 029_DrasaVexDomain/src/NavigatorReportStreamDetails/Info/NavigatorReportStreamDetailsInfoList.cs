/*
 * Read-only CSLA list of navigator tree rows, filled only through GetList; the ObjectFactory
 * attribute sends that fetch to the named SQL Server factory type rather than to methods on this
 * class.
 */
using System;
using Csla;
using Csla.Server;
using DrasaVex.Domain.NavigatorReportStreamDetails.Criteria;
using Csla.Serialization;

namespace DrasaVex.Domain.NavigatorReportStreamDetails.Info
{
    /// <summary>
    /// Информационный класс табличной части навигтора исполнения
    /// </summary>
    [Serializable]
    [ObjectFactory("DrasaVex.Server.Factory.Main.SqlServer.NavigatorReportStreamDetails.Info.NavigatorReportStreamDetailsInfoListFactory, DrasaVex.Server.Factory.Main.SqlServer")]
    public class NavigatorReportStreamDetailsInfoList : ReadOnlyListBase<NavigatorReportStreamDetailsInfoList, NavigatorReportStreamDetailsInfo>
    {

        /// <summary>
        /// Получить список для дерева навигатора
        /// </summary>
        /// <param name="criteria"></param>
        /// <returns></returns>
        public static NavigatorReportStreamDetailsInfoList GetList(NavigatorReportStreamDetailsCriteria criteria)
        {
            // Synchronous fetch: it waits for the portal to return the filled list, and the whole
            // criteria object reaches the factory together.
            return DataPortal.Fetch<NavigatorReportStreamDetailsInfoList>(criteria);
        }
    }
}
