/*
 * Plain data class tied to one B2NReportStream by ReportStreamId. It has integer Pyear, MonthId
 * and Grp fields, two token strings and a LastTime timestamp.
 */
using System;

namespace DrasaVex.Server.Factory.Main.PgSqlServer
{
    public class B2NTextParts
    {
        public System.Guid Id { get; set; }
        public System.Guid ReportStreamId { get; set; }
        public int Pyear { get; set; }
        public int MonthId { get; set; }
        public int Grp { get; set; }
        public string Utoken { get; set; }
        public System.DateTime LastTime { get; set; }
        public string OriginalToken { get; set; }

        public virtual B2NReportStream B2NReportStream { get; set; }
    }
}
