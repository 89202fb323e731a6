/*
 * Plain data class for a tax payer record, tied by SubjectId to one B2NSubject. It has an optional
 * type code, an archived flag, and collections of documents, persons and report streams.
 */
using System;
using System.Collections.Generic;

namespace DrasaVex.Server.Factory.Main.PgSqlServer
{
    public class B2NTaxPayer
    {
        public System.Guid Id { get; set; }
        public System.Guid SubjectId { get; set; }
        public Nullable<short> TaxPayerType { get; set; }
        public bool Archived { get; set; }

        public virtual ICollection<B2NDocument> B2NDocument { get; set; }
        public virtual ICollection<B2NPfrPersons> B2NPfrPersons { get; set; }
        public virtual ICollection<B2NReportStream> B2NReportStream { get; set; }
        public virtual B2NSubject B2NSubject { get; set; }

        public B2NTaxPayer()
        {
            // Archived already defaults to false for a bool, so the line only states it; all three
            // collections then start empty.
            this.Archived = false;
            this.B2NPfrPersons = new List<B2NPfrPersons>();
            this.B2NReportStream = new List<B2NReportStream>();
            this.B2NDocument = new List<B2NDocument>();
        }
    }
}
