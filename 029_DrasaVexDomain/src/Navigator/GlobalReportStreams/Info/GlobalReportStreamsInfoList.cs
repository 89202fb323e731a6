/*
 * Fetches a read-only list of navigator stream items for the given criteria: GetList passes the
 * criteria to the data portal, which hands the fetch to the SQL Server factory class named in the
 * ObjectFactory attribute.
 */
using System;
using Csla;
using Csla.Server;
using DrasaVex.Domain.Navigator.GlobalReportStreams.Criteria;

namespace DrasaVex.Domain.Navigator.GlobalReportStreams.Info
{
    /// <summary>
    /// Список потоков с указанным родителем.
    /// </summary>
    [Serializable]
    [ObjectFactory("DrasaVex.Server.Factory.Main.SqlServer.Navigator.GlobalReportStreams.Info.GlobalReportStreamsInfoListFactory, DrasaVex.Server.Factory.Main.SqlServer")]
    public class GlobalReportStreamsInfoList : ReadOnlyListBase<GlobalReportStreamsInfoList, GlobalReportStreamsInfo>
    {
        public static GlobalReportStreamsInfoList GetList(GlobalReportStreamsCriteria criteria)
        {
            return DataPortal.Fetch<GlobalReportStreamsInfoList>(criteria);
        }
    }
}
