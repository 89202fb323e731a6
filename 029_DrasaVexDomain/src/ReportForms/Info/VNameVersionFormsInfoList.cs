/*
 * Read-only list of ReportFormsInfo items, fetched through the CSLA data portal by the factory
 * type named in the ObjectFactory attribute; it shares its item type with VReportFormsInfoList.
 */
using System;
using Csla;
using Csla.Serialization;
using Csla.Server;
using DrasaVex.Domain.ReportForms.Criteria;

namespace DrasaVex.Domain.ReportForms.Info
{
    [Serializable]
    [ObjectFactory("DrasaVex.Server.Factory.Main.SqlServer.ReportForms.Info.VNameVersionFormsInfoListFactory, DrasaVex.Server.Factory.Main.SqlServer")]
    public class VNameVersionFormsInfoList : ReadOnlyListBase<VNameVersionFormsInfoList, ReportFormsInfo>
    {
        public static VNameVersionFormsInfoList getList(SelectFromVReportSlotCriteria criteria)
        {
            return DataPortal.Fetch<VNameVersionFormsInfoList>();
        }
    }
}
