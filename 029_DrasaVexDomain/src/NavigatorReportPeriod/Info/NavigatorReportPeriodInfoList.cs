/*
 * Read-only collection of NavigatorReportPeriodInfo rows, loaded by criteria through the CSLA data
 * portal; the ObjectFactory attribute hands the fetch to the named server factory class.
 */
using System;
using DrasaVex.Domain.NavigatorReportPeriod.Criteria;
using Csla;
using Csla.Serialization;
using Csla.Server;
using DrasaVex.Domain.Enums;

namespace DrasaVex.Domain.NavigatorReportPeriod.Info
{
    [Serializable]
	[ObjectFactory("DrasaVex.Server.Factory.Main.SqlServer.NavigatorReportPeriod.Info.NavigatorReportPeriodInfoListFactory, DrasaVex.Server.Factory.Main.SqlServer")]
    public class NavigatorReportPeriodInfoList : ReadOnlyListBase<NavigatorReportPeriodInfoList, NavigatorReportPeriodInfo>
    {
        public static NavigatorReportPeriodInfoList GetList(NavigatorReportPeriodCriteria criteria)
        {
            // Fetch passes the criteria to that factory, which builds and returns the filled list.
            return DataPortal.Fetch<NavigatorReportPeriodInfoList>(criteria);
        }

    }
}
