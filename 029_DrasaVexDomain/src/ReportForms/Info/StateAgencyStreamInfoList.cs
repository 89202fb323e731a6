/*
 * Read-only list of StateAgencyStreamInfo items; listAgenciesStreram passes its criteria through
 * the CSLA data portal to the factory type named in the ObjectFactory attribute, which builds the
 * list.
 */
using System;
using Csla;
using Csla.Serialization;
using Csla.Server;
using DrasaVex.Domain.ReportForms.Criteria;

namespace DrasaVex.Domain.ReportForms.Info
{
    [Serializable]
    [ObjectFactory("DrasaVex.Server.Factory.Main.SqlServer.ReportForms.Info.StateAgencyStreamInfoListFactory, DrasaVex.Server.Factory.Main.SqlServer")]
    public class StateAgencyStreamInfoList : ReadOnlyListBase<StateAgencyStreamInfoList, StateAgencyStreamInfo>
    {
        public static StateAgencyStreamInfoList listAgenciesStreram(SelectFromVReportSlotCriteria criteria)
        {
            return DataPortal.Fetch<StateAgencyStreamInfoList>(criteria);
        }
    }
}
