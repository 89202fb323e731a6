/*
 * Plain data class for an agency record. It links by SubjectId to one B2NSubject and holds a
 * collection of its B2NStateAgencyOffice entries.
 */
using System;
using System.Collections.Generic;

namespace DrasaVex.Server.Factory.Main.PgSqlServer
{
    public class B2NStateAgency
    {
        public System.Guid Id { get; set; }
        public string Code { get; set; }
        public System.Guid SubjectId { get; set; }
        public int Type { get; set; }
        public string Alias { get; set; }

        public virtual ICollection<B2NStateAgencyOffice> B2NStateAgencyOffice { get; set; }
        public virtual B2NSubject B2NSubject { get; set; }

        public B2NStateAgency()
        {
            // Starts with an empty list, so callers can add offices without a null check.
            this.B2NStateAgencyOffice = new List<B2NStateAgencyOffice>();
        }
    }
}
