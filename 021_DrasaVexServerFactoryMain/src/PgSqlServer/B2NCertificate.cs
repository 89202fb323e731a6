/*
 * Describes one identity document by its series, number, issue date and issuing body, with an
 * optional link to a certificate type.
 */
using System;
using System.Collections.Generic;
namespace DrasaVex.Server.Factory.Main.PgSqlServer
{
    public class B2NCertificate
    {
        /// <summary>
        /// Every collection starts as an empty List, so callers can add related records or
        /// enumerate them without a null check; a setter can still replace or null them later.
        /// </summary>
        public B2NCertificate()
        {
            this.B2NLegalPerson = new List<B2NLegalPerson>();
            this.B2NPfrPersons = new List<B2NPfrPersons>();
            this.B2NPrivatePerson = new List<B2NPrivatePerson>();
            this.B2NWrntSubject = new List<B2NWrntSubject>();
            this.B2NEnvoy = new List<B2NEnvoy>();
        }
    
        public System.Guid Id { get; set; }
        /// <summary>
        /// Nullable, so a certificate may have no B2NCertificateType; this id sits beside the
        /// B2NCertificateType reference property.
        /// </summary>
        public Nullable<int> TypeId { get; set; }
        public string Series { get; set; }
        public string Number { get; set; }
        public Nullable<System.DateTime> IssueDate { get; set; }
        public string IssueOrgCode { get; set; }
        public string IssueOrg { get; set; }
        public string DocTypeName { get; set; }
        public virtual ICollection<B2NEnvoy> B2NEnvoy { get; set; }
        public virtual ICollection<B2NLegalPerson> B2NLegalPerson { get; set; }
        public virtual ICollection<B2NPfrPersons> B2NPfrPersons { get; set; }
        public virtual ICollection<B2NPrivatePerson> B2NPrivatePerson { get; set; }
        public virtual ICollection<B2NWrntSubject> B2NWrntSubject { get; set; }
        public virtual B2NCertificateType B2NCertificateType { get; set; }
    }
}
