/*
 * Read-only list of ReportFormsInfo items; getList passes its criteria through the CSLA data
 * portal to the factory type named in the ObjectFactory attribute, which fills the list.
 */
using System;
using Csla;
using Csla.Serialization;
using Csla.Server;
using DrasaVex.Domain.ReportForms.Criteria;

namespace DrasaVex.Domain.ReportForms.Info
{
    [Serializable]
    [ObjectFactory("DrasaVex.Server.Factory.Main.SqlServer.ReportForms.Info.VReportFormsInfoListFactory, DrasaVex.Server.Factory.Main.SqlServer")]
    public class VReportFormsInfoList : ReadOnlyListBase<VReportFormsInfoList, ReportFormsInfo>
    {
        public static VReportFormsInfoList getList(SelectFromVReportSlotCriteria criteria)
        {
            return DataPortal.Fetch<VReportFormsInfoList>(criteria);
        }
    }

}
