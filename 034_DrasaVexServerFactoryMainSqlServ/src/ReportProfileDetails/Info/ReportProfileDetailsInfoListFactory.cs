/*
 * Loads report profile details into a read-only list, either for one document form or for all
 * forms. Each row is mapped with the same field set that the single-item factory uses. The list is
 * opened for writing and its change events are muted during the load, then it is locked and events
 * are re-enabled before it is returned.
 */
using System;
using System.Data.Entity;
using System.Linq;

using Csla;
using Csla.Server;
using Csla.Data.EF6;

using DrasaVex.Domain;
using DrasaVex.Domain.Enums;
using DrasaVex.Domain.ReportProfileDetails.Info;

namespace DrasaVex.Server.Factory.Main.SqlServer.ReportProfileDetails.Info
{
    class ReportProfileDetailsInfoListFactory : ObjectFactory
    {
        [RunLocal]
        public ReportProfileDetailsInfoList Fetch(Guid? FormId)
        {
            ReportProfileDetailsInfoList lst = new DrasaVex.Domain.ReportProfileDetails.Info.ReportProfileDetailsInfoList();
            SetIsReadOnly(lst, false);
            lst.RaiseListChangedEvents = false;

            using (var ctx = DbContextManager<B2SqlDbContext>.GetManager("B2SqlDbContext"))
            {
                // A null or empty FormId returns every row. Rows are ordered by their report
                // period's PeriodIndex, then by form id, then by period id. AsNoTracking keeps
                // these read-only rows out of the context's change tracker.
                var lstdto = ctx.DbContext.B2NReportProfDetails
                            .Include(rpd => rpd.B2NReportPeriod)
                            .Where(w => w.DocFormId == FormId || FormId == Guid.Empty || FormId == null)
                            .OrderBy(w => w.B2NReportPeriod.PeriodIndex)
                            .ThenBy(w => w.DocFormId)
                            .ThenBy(w => w.ReportPeriodId)
                            .AsNoTracking()
                            .ToList();

                // Items are added in query order, so the list keeps the sort above.
                foreach (B2NReportProfDetails d in lstdto)
                {
                    lst.Add(LoadFromDto(d));
                }
            }
            SetIsReadOnly(lst, true);
            lst.RaiseListChangedEvents = true;
            return lst;
        }

        /// <summary>
        /// Copies the identifiers, both report dates and FullPath from the row, and passes nullable
        /// values through unchanged.
        /// </summary>
        private ReportProfileDetailsInfo LoadFromDto(B2NReportProfDetails d)
        {
            ReportProfileDetailsInfo item = new ReportProfileDetailsInfo();

            LoadProperty(item, ReportProfileDetailsInfo.IdProperty, d.Id);
            LoadProperty(item, ReportProfileDetailsInfo.ReportPeriodIdProperty, d.ReportPeriodId);

            LoadProperty(item, ReportProfileDetailsInfo.ReportProfileIdProperty, d.ReportProfileId);
            LoadProperty(item, ReportProfileDetailsInfo.DocFormIdProperty, d.DocFormId);
            LoadProperty(item, ReportProfileDetailsInfo.DateOfRreportProperty, d.DateOfReport);

            LoadProperty(item, ReportProfileDetailsInfo.FullPathProperty, d.FullPath);
            LoadProperty(item, ReportProfileDetailsInfo.DateOfRreportFlProperty, d.DateOfReportFl);

            return item;
        }
    }
}
