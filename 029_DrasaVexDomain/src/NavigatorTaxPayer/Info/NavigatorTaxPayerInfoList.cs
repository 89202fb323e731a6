/*
 * Fetches the read-only list of taxpayer nodes for the navigation tree, each item a
 * NavigatorTaxPayerInfo.
 */
using System;
using Csla;
using Csla.Serialization;
using DrasaVex.Domain.NavigationTreeItem.Criteria;

namespace DrasaVex.Domain.NavigatorTaxPayer.Info
{
    /// <summary>
    /// Список налогоплательщиков.
    /// </summary>
    [Serializable]
    [Csla.Server.ObjectFactory("DrasaVex.Server.Factory.Main.SqlServer.NavigatorTaxPayer.Info.NavigatorTaxPayerInfoListFactory, DrasaVex.Server.Factory.Main.SqlServer")]
    public class NavigatorTaxPayerInfoList : ReadOnlyListBase<NavigatorTaxPayerInfoList, NavigatorTaxPayerInfo>
    {
        /// <summary>
        /// Получить список налогоплательщиков.
        /// </summary>
        /// <param name="criteria"></param>
        /// <returns></returns>
        public static NavigatorTaxPayerInfoList GetTaxPayers(NavTreeDefaultCriteria criteria)
        {
            // The ObjectFactory attribute makes the data portal build the list through the named
            // SQL Server factory type, which receives this criteria.
            return DataPortal.Fetch<NavigatorTaxPayerInfoList>(criteria);
        }
    }
}
