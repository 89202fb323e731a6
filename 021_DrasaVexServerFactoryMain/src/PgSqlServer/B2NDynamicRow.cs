/*
 * Records one dynamic row of a document by key, sheet number, row number and order number, linked
 * through the required DocId.
 */
#pragma warning disable 1591

using System;

namespace DrasaVex.Server.Factory.Main.PgSqlServer
{
    public class B2NDynamicRow
    {
        public System.Guid Id { get; set; }
        public string RowKey { get; set; }
        public int SheetNum { get; set; }
        public int RowNum { get; set; }
        public int OrderNum { get; set; }
        public System.Guid DocId { get; set; }

        public virtual B2NDocument B2NDocument { get; set; }
    }
}
