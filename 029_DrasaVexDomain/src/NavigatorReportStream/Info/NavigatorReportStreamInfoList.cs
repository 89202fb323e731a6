/*
 * Holds a read-only collection of report stream entries, fetched through the data portal. The
 * ObjectFactory attribute routes the fetch to the named server factory type.
 */
using System;
using Csla;
using Csla.Server;
using DrasaVex.Domain.NavigatorReportStream.Criteria;

namespace DrasaVex.Domain.NavigatorReportStream.Info
{
    /// <summary>  
    /// Returns a list of NavigatorReportStreamInfo objects  
    /// </summary>  
    [Serializable]
    [ObjectFactory("DrasaVex.Server.Factory.Main.SqlServer.NavigatorReportStream.Info.NavigatorReportStreamInfoListFactory, DrasaVex.Server.Factory.Main.SqlServer")]
    public class NavigatorReportStreamInfoList : ReadOnlyListBase<NavigatorReportStreamInfoList, NavigatorReportStreamInfo>
    {
        #region Methods

        /// <summary>
        /// Passes the criteria straight to DataPortal.Fetch, which returns the populated list.
        /// </summary>
        public static NavigatorReportStreamInfoList GetList(NavigatorReportStreamCriteria criteria)
        {
            return DataPortal.Fetch<NavigatorReportStreamInfoList>(criteria);
        }
        #endregion
    }
}
