/*
 * Read-only list of person name entries fetched through the CSLA data portal, which routes the
 * criteria to the factory type named in the ObjectFactory attribute; each entry holds only the
 * fields inherited from PersonNameInfo.
 */
using System;
using Csla;
using Csla.Serialization;
using Csla.Server;
using DrasaVex.Domain.ReportForms.Criteria;

namespace DrasaVex.Domain.ReportForms.Info
{
    [Serializable]
    [ObjectFactory("DrasaVex.Server.Factory.Main.SqlServer.ReportForms.Info.AccGeneralInfoListFactory, DrasaVex.Server.Factory.Main.SqlServer")]
    public class AccGeneralInfoList : ReadOnlyListBase<AccGeneralInfoList, AccGeneralInfo>
    {
        public static AccGeneralInfoList getList(SelectFromVReportSlotCriteria criteria)
        {
            return DataPortal.Fetch<AccGeneralInfoList>(criteria);
        }
    }

    [Serializable]
    public class AccGeneralInfo : PersonNameInfo
    {
        public AccGeneralInfo(Guid Id, string ShortName, string FullName)
            : base(Id, ShortName, FullName)
        {
        }
    }
}
