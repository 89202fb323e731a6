/*
 * Read-only list of EnvoyInfo entries, fetched by passing the criteria through the CSLA data
 * portal to the factory type named in the attribute; each entry is a PersonNameInfo with an Id,
 * short name and full name.
 */
using System;
using Csla;
using Csla.Serialization;
using Csla.Server;
using DrasaVex.Domain.ReportForms.Criteria;

namespace DrasaVex.Domain.ReportForms.Info
{
    [Serializable]
    [ObjectFactory("DrasaVex.Server.Factory.Main.SqlServer.ReportForms.Info.EnvoyInfoListFactory, DrasaVex.Server.Factory.Main.SqlServer")]
    public class EnvoyInfoList : ReadOnlyListBase<EnvoyInfoList, EnvoyInfo>
    {
        public static EnvoyInfoList getList(SelectFromVReportSlotCriteria criteria)
        {
            return DataPortal.Fetch<EnvoyInfoList>(criteria);
        }
    }

    [Serializable]
    public class EnvoyInfo : PersonNameInfo
    {
        public EnvoyInfo(Guid Id, string ShortName, string FullName)
            : base(Id, ShortName, FullName)
        {
        }
    }
}
