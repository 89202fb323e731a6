/*
 * Describes one unload document: an optional template id and status, Inn and Kpp strings, a period
 * made of type, number and year, a comment and a correction number, plus its cell records and
 * template object.
 */
using System;
using System.Collections.Generic;

namespace DrasaVex.Server.Factory.Main.PgSqlServer
{
    public partial class B2NExternalUnloadDoc
    {
        public int Id { get; set; }
        public Nullable<int> ExtTemplateId { get; set; }
        public Nullable<short> Status { get; set; }
        public string Inn { get; set; }
        public string Kpp { get; set; }
        public Nullable<short> PeriodType { get; set; }
        public Nullable<short> PeriodNo { get; set; }
        public Nullable<short> PeriodYear { get; set; }
        public string DocComment { get; set; }
        public short CorrectionNumber { get; set; }

        public virtual ICollection<B2NExternalUnloadCell> B2NExternalUnloadCell { get; set; }
        public virtual B2NExternalTemplate B2NExternalTemplate { get; set; }
    }

    public partial class B2NExternalUnloadDoc
    {
        public B2NExternalUnloadDoc()
        {
            // CorrectionNumber is a non-nullable short, so it already defaults to 0; this
            // assignment only makes the starting value explicit.
            this.CorrectionNumber = 0;
            this.B2NExternalUnloadCell = new List<B2NExternalUnloadCell>();
        }
    }

}
