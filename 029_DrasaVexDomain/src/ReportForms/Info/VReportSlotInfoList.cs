/*
 * Read-only collection of VReportSlotInfo items loaded through the CSLA data portal. Each static
 * method hands its argument to DataPortal.Fetch, which forwards it to the factory named in the
 * ObjectFactory attribute.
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
    [ObjectFactory("DrasaVex.Server.Factory.Main.SqlServer.ReportForms.Info.VReportSlotInfoListFactory, DrasaVex.Server.Factory.Main.SqlServer")]
    public class VReportSlotInfoList : ReadOnlyListBase<VReportSlotInfoList, VReportSlotInfo>
    {        
        public static VReportSlotInfoList GetReadOnlyList(string filter)
        {
            return DataPortal.Fetch<VReportSlotInfoList>(filter);
        }

        public static VReportSlotInfoList SelectList(SelectFromVReportSlotCriteria criteria)
        {
            return DataPortal.Fetch<VReportSlotInfoList>(criteria);
        }

        public static VReportSlotInfoList GetAll()
        {
            // With no criteria, the data portal calls the factory's parameterless Fetch.
            return DataPortal.Fetch<VReportSlotInfoList>();
        }
    }
}    
