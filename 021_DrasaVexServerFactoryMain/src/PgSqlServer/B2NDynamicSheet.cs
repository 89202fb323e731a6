/*
 * Records one dynamic sheet of a document by report-part key, sheet number, order number and name,
 * linked through the required DocId.
 */
#pragma warning disable 1591

using System;

namespace DrasaVex.Server.Factory.Main.PgSqlServer
{
    public class B2NDynamicSheet
    {
        public System.Guid Id { get; set; }
        public string ReportPartKey { get; set; }
        public int SheetNum { get; set; }
        public System.Guid DocId { get; set; }
        public int OrderNum { get; set; }
        public string SheetName { get; set; }
    
        public virtual B2NDocument B2NDocument { get; set; }
    }
}
