/*
 * Second read-only list of VReportSlotInfo items. It is fetched by the same criteria type as
 * VReportSlotInfoList but routed to the separate VReportSlotInfoListFactory2, so different server
 * code fills it.
 */
using System;
using Csla;
using Csla.Data;
using Csla.Server;
using DrasaVex.Domain.ReportForms.Criteria;
using System.Data.SqlClient;

namespace DrasaVex.Domain.ReportForms.Info
{
    [Serializable]
    [ObjectFactory("DrasaVex.Server.Factory.Main.SqlServer.ReportForms.Info.VReportSlotInfoListFactory2, DrasaVex.Server.Factory.Main.SqlServer")]
    public class VReportSlotInfoList2 : ReadOnlyListBase<VReportSlotInfoList2, VReportSlotInfo>
    {        
        public static VReportSlotInfoList2 SelectList(SelectFromVReportSlotCriteria criteria)
        {
            return DataPortal.Fetch<VReportSlotInfoList2>(criteria);
        }
    }
}    
