/*
 * Read-only list of reporting-stream types, fetched through the factory named in the attribute.
 * The two overloads differ only in the criteria they pass: none, or the bool b, whose meaning is
 * up to that factory.
 */
using System;
using Csla;
using Csla.Server;

namespace DrasaVex.Domain.ReportStreamType.Info
{
    [Serializable]
    [ObjectFactory("DrasaVex.Server.Factory.Main.SqlServer.ReportStreamType.Info.ReportStreamTypeInfoListFactory, DrasaVex.Server.Factory.Main.SqlServer")]
    public class ReportStreamTypeInfoList : ReadOnlyListBase<ReportStreamTypeInfoList, ReportStreamTypeInfo>
    {
        public static ReportStreamTypeInfoList GetReportStreamTypes()
        {
            return DataPortal.Fetch<ReportStreamTypeInfoList>();
        }

        public static ReportStreamTypeInfoList GetReportStreamTypes(bool b)
        {
            return DataPortal.Fetch<ReportStreamTypeInfoList>(b);
        }
    }
}
