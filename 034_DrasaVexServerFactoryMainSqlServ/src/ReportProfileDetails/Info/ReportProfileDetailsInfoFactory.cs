/*
 * Fetches the single report profile detail for a given document form and report period, and maps
 * it into an info object.
 */
using System.Data.Entity;
using System.Linq;

using Csla;
using Csla.Server;
using Csla.Data.EF6;

using DrasaVex.Domain;
using DrasaVex.Domain.Enums;
using DrasaVex.Domain.ReportProfileDetails.Info;
using DrasaVex.Domain.ReportProfileDetails.Criterias;

namespace DrasaVex.Server.Factory.Main.SqlServer.ReportProfileDetails.Info
{
    class ReportProfileDetailsInfoFactory : ObjectFactory
    {
        [RunLocal]
        public ReportProfileDetailsInfo Fetch(ReportProfileDetailsCriteria cr)
        {
            ReportProfileDetailsInfo result;
            // The query runs and the mapping is done inside this block, so the result is built
            // before the context is released.
            using (var ctx = DbContextManager<B2SqlDbContext>.GetManager("B2SqlDbContext"))
            {
                // Both the form id and the period id in the criteria must match. The query has no
                // ordering, so when several rows match, the database decides which one comes
                // first.
                var dto = ctx.DbContext.B2NReportProfDetails
                            .Include(rpd => rpd.B2NReportPeriod)
                            .FirstOrDefault(w => cr.DocFormID == w.DocFormId && cr.ReportPeriodID == w.ReportPeriodId.Value);
                // When nothing matches, an empty info object is returned.
                result = dto != null ? LoadFromDto(dto) : new ReportProfileDetailsInfo();
            }
            return result;
        }

        /// <summary>
        /// Copies the identifiers, both report dates and FullPath straight from the row.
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
