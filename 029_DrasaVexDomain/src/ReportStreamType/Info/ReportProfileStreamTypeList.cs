/*
 * Read-only list of stream-type rows for one document type. @get passes docTypeId to the data
 * portal, and the fetch is handled by the factory named in the attribute.
 */
using System;
using Csla;
using Csla.Server;

namespace DrasaVex.Domain.ReportStreamType.Info
{
    [Serializable]
    [ObjectFactory("DrasaVex.Server.Factory.Main.SqlServer.FormInspector.Info.ReportProfileStreamTypeListFactory, DrasaVex.Server.Factory.Main.SqlServer")]
    public class ReportProfileStreamTypeList : ReadOnlyListBase<ReportProfileStreamTypeList, ReportStreamTypeInfo>
    {
        public static ReportProfileStreamTypeList @get(Guid docTypeId)
        {
            return DataPortal.Fetch<ReportProfileStreamTypeList>(docTypeId);
        }
    }
}
