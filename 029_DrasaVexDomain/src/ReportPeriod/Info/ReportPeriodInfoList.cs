/*
 * Read-only list of ReportPeriodInfo items that adds lookup by period Guid.
 */
using System;
using System.Linq;
using Csla;
using Csla.Core;
using Csla.Server;
using DrasaVex.Domain.ReportPeriod.Criteria;

namespace DrasaVex.Domain.ReportPeriod.Info
{
    [Serializable]
    [ObjectFactory("DrasaVex.Server.Factory.Main.SqlServer.ReportPeriod.Info.ReportPeriodInfoListFactory, DrasaVex.Server.Factory.Main.SqlServer")]
    public class ReportPeriodInfoList : ReadOnlyListBase<ReportPeriodInfoList, ReportPeriodInfo>
    {
        public ReportPeriodInfo this[Guid id]
        {
            // Each lookup copies the list with ToList and scans it, returning the first match or
            // null when no item has that id.
            get { return ((this.ToList())).FirstOrDefault(l => l.Id == id); }
        }
    }
}
