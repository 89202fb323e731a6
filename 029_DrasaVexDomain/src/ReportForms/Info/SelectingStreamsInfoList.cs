/*
 * Read-only list of SelectingStreamsInfo items, loaded by GetSelectingStreamsList passing its
 * criteria through the CSLA data portal to the factory type named in the ObjectFactory attribute.
 */
using System;
using Csla;
using Csla.Serialization;
using Csla.Server;
using DrasaVex.Domain.ReportForms.Criteria;

namespace DrasaVex.Domain.ReportForms.Info
{
    [Serializable]
    [ObjectFactory("DrasaVex.Server.Factory.Main.SqlServer.ReportForms.Info.SelectingStreamsInfoListFactory, DrasaVex.Server.Factory.Main.SqlServer")]
    public class SelectingStreamsInfoList : ReadOnlyListBase<SelectingStreamsInfoList, SelectingStreamsInfo>
    {
        public static SelectingStreamsInfoList GetSelectingStreamsList(SelectFromVReportSlotCriteria criteria)
        {
            return DataPortal.Fetch<SelectingStreamsInfoList>(criteria);
        }
    }
}
