/*
 * Ties a document type to a report level, optionally with a report stream type, and owns the
 * detail rows under it in a list that starts empty.
 */
using System;
using System.Collections.Generic;

namespace DrasaVex.Server.Factory.Main.PgSqlServer
{
    public class B2NReportProfile
    {
        public B2NReportProfile()
        {
            this.B2NReportProfDetails = new List<B2NReportProfDetails>();
        }
    
        public System.Guid Id { get; set; }
        public System.Guid DocTypeId { get; set; }
        public System.Guid ReportLevelId { get; set; }
        /// <summary>
        /// Only this link is nullable, so a profile may lack a stream type while both other ids are
        /// required.
        /// </summary>
        public Nullable<System.Guid> ReportStreamTypeId { get; set; }
    
        public virtual ICollection<B2NReportProfDetails> B2NReportProfDetails { get; set; }
        public virtual B2NDocType B2NDocType { get; set; }
        public virtual B2NReportLevel B2NReportLevel { get; set; }
        public virtual B2NReportStreamType B2NReportStreamType { get; set; }
    }
}
