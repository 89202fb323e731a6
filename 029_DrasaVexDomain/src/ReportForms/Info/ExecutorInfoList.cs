/*
 * Read-only list of ExecutorInfo entries; getList sends the criteria through the CSLA data portal
 * to the factory type named in the attribute, which builds the list from PersonNameInfo-shaped
 * items holding an Id, short name and full name.
 */
using System;
using Csla;
using Csla.Serialization;
using Csla.Server;
using DrasaVex.Domain.ReportForms.Criteria;

namespace DrasaVex.Domain.ReportForms.Info
{
    [Serializable]
    [ObjectFactory("DrasaVex.Server.Factory.Main.SqlServer.ReportForms.Info.ExecutorInfoListFactory, DrasaVex.Server.Factory.Main.SqlServer")]
    public class ExecutorInfoList : ReadOnlyListBase<ExecutorInfoList, ExecutorInfo>
    {
        public static ExecutorInfoList getList(SelectFromVReportSlotCriteria criteria)
        {
            return DataPortal.Fetch<ExecutorInfoList>(criteria);
        }
    }

    [Serializable]
    public class ExecutorInfo : PersonNameInfo
    {
        public ExecutorInfo(Guid Id, string ShortName, string FullName)
            : base(Id, ShortName, FullName)
        {
        }
    }
}
