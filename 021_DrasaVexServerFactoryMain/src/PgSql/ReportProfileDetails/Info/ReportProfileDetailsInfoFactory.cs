/*
 * Fetches the report profile details row for one document form and report period and copies its
 * columns into a ReportProfileDetailsInfo. The query and the copy both run inside one context
 * scope; LoadFromDto only maps fields and runs no query.
 */
using System;
using Csla;
using Csla.Server;
using Csla.Data.EF6;
using System.Data.Entity;
using Csla.Serialization;
using Csla.Core;
using System.Linq;
using System.Data.Common;
using System.Data.SqlClient;


using DrasaVex.Domain.ReportProfileDetails.Info;
using DrasaVex.Domain.ReportProfileDetails.Criterias;
using DrasaVex.Server.Factory.Main.PgSqlServer;

namespace DrasaVex.Server.Factory.Main.PgSql.ReportProfileDetails.Info
{
    /// <summary>
    /// ReportProfileDetails objects factory.
    /// </summary>
    internal class ReportProfileDetailsInfoFactory : ObjectFactory
    {
        #region Delegate Factory Methods

        /// <summary>
        /// [RunLocal] keeps the fetch in the calling process. The first row whose DocFormId and
        /// ReportPeriodId equal the criteria is used. Rows with a null ReportPeriodId do not match,
        /// because the query compares the column value with the criteria.
        /// </summary>
        [RunLocal]
        public ReportProfileDetailsInfo Fetch(ReportProfileDetailsCriteria cr)
        {
            ReportProfileDetailsInfo aInfo;

            using (var ctx = DbContextManager<B2PgDbContext>.GetManager("B2PgDbContext"))
            {
                B2NReportProfDetails loadedValue = ctx.DbContext.B2NReportProfDetails.Include(rpd => rpd.B2NReportPeriod)
                                                                            .FirstOrDefault(w => cr.DocFormID == w.DocFormId && cr.ReportPeriodID == w.ReportPeriodId.Value);
                // LoadFromDto dereferences its argument, so criteria that match no row yield an
                // empty info object instead.
                aInfo = loadedValue != null ? LoadFromDto(loadedValue) : new ReportProfileDetailsInfo();
            }

            return aInfo;
        }

        private ReportProfileDetailsInfo LoadFromDto(B2NReportProfDetails d)
        {
            ReportProfileDetailsInfo aChild = new ReportProfileDetailsInfo();

            // Seven columns are copied unchanged, and the nullable ReportPeriodId is passed on as
            // is without being unwrapped.
            LoadProperty(aChild, ReportProfileDetailsInfo.IdProperty, d.Id);
            LoadProperty(aChild, ReportProfileDetailsInfo.ReportPeriodIdProperty, d.ReportPeriodId); 
            LoadProperty(aChild, ReportProfileDetailsInfo.ReportProfileIdProperty, d.ReportProfileId); 
            LoadProperty(aChild, ReportProfileDetailsInfo.DocFormIdProperty, d.DocFormId); 
            LoadProperty(aChild, ReportProfileDetailsInfo.DateOfRreportProperty, d.DateOfReport);
            LoadProperty(aChild, ReportProfileDetailsInfo.FullPathProperty, d.FullPath);
            LoadProperty(aChild, ReportProfileDetailsInfo.DateOfRreportFlProperty, d.DateOfReportFl);

            return aChild;
        }

        #endregion
    }
}
