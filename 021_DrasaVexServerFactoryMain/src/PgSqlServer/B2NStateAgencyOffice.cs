/*
 * Plain data class for one office of an agency. It holds contact strings, an optional end date and
 * display order, and a local flag. It also links to its agency, to its subject and to two sets of
 * report streams.
 */
using System;
using System.Collections.Generic;

namespace DrasaVex.Server.Factory.Main.PgSqlServer
{
    public class B2NStateAgencyOffice
    {
        public System.Guid Id { get; set; }
        public System.Guid StateAgencyId { get; set; }
        public string Code { get; set; }
        public System.Guid SubjectId { get; set; }
        public string Address { get; set; }
        public string Phone { get; set; }
        public string Email { get; set; }
        public Nullable<System.DateTime> EndDate { get; set; }
        public Nullable<int> ShowOrder { get; set; }
        public bool Islocal { get; set; }

        /// <summary>
        /// Report streams are kept as two separate B2NReportStream collections, told apart only by
        /// their Receiver2Id and ReceiverId names.
        /// </summary>
        public virtual ICollection<B2NReportStream> B2NReportStream_Receiver2Id { get; set; }
        public virtual ICollection<B2NReportStream> B2NReportStream_ReceiverId { get; set; }
        public virtual B2NStateAgency B2NStateAgency { get; set; }
        public virtual B2NSubject B2NSubject { get; set; }

        public B2NStateAgencyOffice()
        {
            // Islocal already defaults to false for a bool, so this line only states it
            // explicitly; both collections start empty.
            this.Islocal = false;
            this.B2NReportStream_Receiver2Id = new List<B2NReportStream>();
            this.B2NReportStream_ReceiverId = new List<B2NReportStream>();
        }
    }
}
