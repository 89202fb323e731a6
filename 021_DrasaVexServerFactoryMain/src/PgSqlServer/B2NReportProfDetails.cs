/*
 * Records one detail row of a report profile: two optional report dates, optional period and
 * document form links, and a path string.
 */
using System;

namespace DrasaVex.Server.Factory.Main.PgSqlServer
{
    public class B2NReportProfDetails
    {
        public System.Guid Id { get; set; }
        /// <summary>
        /// Only the profile id is required; the period and form ids may be null.
        /// </summary>
        public System.Guid ReportProfileId { get; set; }
        public Nullable<System.DateTime> DateOfReport { get; set; }
        public Nullable<System.Guid> ReportPeriodId { get; set; }
        public Nullable<System.Guid> DocFormId { get; set; }
        public string FullPath { get; set; }
        public Nullable<System.DateTime> DateOfReportFl { get; set; }
    
        public virtual B2NDocForm B2NDocForm { get; set; }
        public virtual B2NReportPeriod B2NReportPeriod { get; set; }
        public virtual B2NReportProfile B2NReportProfile { get; set; }
    }
}
