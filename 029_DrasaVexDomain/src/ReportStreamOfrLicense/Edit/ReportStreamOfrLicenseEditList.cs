/*
 * Editable collection of one reporting stream's licences. GetLicenses passes the stream Id as
 * fetch criteria to the data portal, which routes the fetch to the factory named in the
 * ObjectFactory attribute.
 */
using System;
using Csla;
using Csla.Server;

namespace DrasaVex.Domain.ReportStreamOfrLicense.Edit
{
    [ObjectFactory("DrasaVex.Server.Factory.Main.SqlServer.ReportStreamOfrLicense.Edit.ReportStreamOfrLicenseEditListFactory, DrasaVex.Server.Factory.Main.SqlServer")]
    [Serializable]
    public class ReportStreamOfrLicenseEditList : BusinessListBase<ReportStreamOfrLicenseEditList, ReportStreamOfrLicenseEdit>
    {
        public static ReportStreamOfrLicenseEditList GetLicenses(Guid reportStreamId)
        {
            return DataPortal.Fetch<ReportStreamOfrLicenseEditList>(reportStreamId);
        }
    }
}
