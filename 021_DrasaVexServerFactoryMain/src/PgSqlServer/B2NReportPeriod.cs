/*
 * Holds one period of a report level: an optional index, begin and end dates and an alias. It also
 * lists the documents and profile details tied to the period.
 */
using System;
using System.Collections.Generic;

namespace DrasaVex.Server.Factory.Main.PgSqlServer
{
    public class B2NReportPeriod
    {
        public B2NReportPeriod()
        {
            this.B2NReportProfDetails = new List<B2NReportProfDetails>();
            this.B2NDocument = new List<B2NDocument>();
        }
    
        public System.Guid Id { get; set; }
        public System.Guid ReportLevelId { get; set; }
        public Nullable<short> PeriodIndex { get; set; }
        /// <summary>
        /// Both dates are nullable, and nothing here checks that BeginDate comes before EndDate.
        /// </summary>
        public Nullable<System.DateTime> BeginDate { get; set; }
        public Nullable<System.DateTime> EndDate { get; set; }
        public string PeriodAlias { get; set; }
    
        public virtual ICollection<B2NDocument> B2NDocument { get; set; }
        public virtual ICollection<B2NReportProfDetails> B2NReportProfDetails { get; set; }
        public virtual B2NReportLevel B2NReportLevel { get; set; }
    }
}
