/*
 * Read-only list of licence-type rows. GetList passes no criteria, so the data portal hands the
 * fetch to the factory named in the ObjectFactory attribute and returns the list that factory
 * builds.
 */
using System;
using Csla;
using Csla.Server;

namespace DrasaVex.Domain.ReportStreamOfrLicType.Info
{
    [ObjectFactory("DrasaVex.Server.Factory.Main.SqlServer.ReportStreamOfrLicType.Info.ReportStreamOfrLicTypeInfoListFactory, DrasaVex.Server.Factory.Main.SqlServer")]
    [Serializable]
    public class ReportStreamOfrLicTypeInfoList : ReadOnlyListBase<ReportStreamOfrLicTypeInfoList, ReportStreamOfrLicTypeInfo>
    {
        public static ReportStreamOfrLicTypeInfoList GetList()
        {
            return DataPortal.Fetch<ReportStreamOfrLicTypeInfoList>();
        }
    }
}
