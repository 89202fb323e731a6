/*
 * Plain data class for a subject, identified by a Guid and described by Inn, Kpp, two names and a
 * short type code. Many other classes point back to it, and it exposes one collection for each
 * such link. Where another class refers to a subject through two different properties, it gets two
 * collections, one per property.
 */
using System;
using System.Collections.Generic;

namespace DrasaVex.Server.Factory.Main.PgSqlServer
{
    public class B2NSubject
    {
        public System.Guid Id { get; set; }
        public string Inn { get; set; }
        public string Kpp { get; set; }
        public string ShortName { get; set; }
        public short Type { get; set; }
        public string FullName { get; set; }

        /// <summary>
        /// Branch offices appear twice, one collection per side of the link, named after the
        /// ChildId and ParentId properties.
        /// </summary>
        public virtual ICollection<B2NBranchOffice> B2NBranchOffice_ChildId { get; set; }
        public virtual ICollection<B2NBranchOffice> B2NBranchOffice_ParentId { get; set; }
        public virtual ICollection<B2NEmployee> B2NEmployee { get; set; }
        /// <summary>
        /// Envoys are split the same way, by whether the PrincipalId or the SubjectId property
        /// names this subject.
        /// </summary>
        public virtual ICollection<B2NEnvoy> B2NEnvoy_PrincipalId { get; set; }
        public virtual ICollection<B2NEnvoy> B2NEnvoy_SubjectId { get; set; }
        public virtual ICollection<B2NLegalPerson> B2NLegalPerson { get; set; }
        public virtual ICollection<B2NPrivatePerson> B2NPrivatePerson { get; set; }
        public virtual ICollection<B2NStateAgency> B2NStateAgency { get; set; }
        public virtual ICollection<B2NStateAgencyOffice> B2NStateAgencyOffice { get; set; }
        public virtual ICollection<B2NTaxPayer> B2NTaxPayer { get; set; }
        /// <summary>
        /// Warrants are likewise split into two collections, by OriginSubjectId and Subjectid.
        /// </summary>
        public virtual ICollection<B2NWarrant> B2NWarrant_OriginSubjectId { get; set; }
        public virtual ICollection<B2NWarrant> B2NWarrant_Subjectid { get; set; }

        /// <summary>
        /// Every one of the twelve collections starts as an empty List, so a new subject can be
        /// filled in without null checks; the order of the assignments has no effect.
        /// </summary>
        public B2NSubject()
        {
            this.B2NBranchOffice_ChildId = new List<B2NBranchOffice>();
            this.B2NBranchOffice_ParentId = new List<B2NBranchOffice>();
            this.B2NStateAgency = new List<B2NStateAgency>();
            this.B2NStateAgencyOffice = new List<B2NStateAgencyOffice>();
            this.B2NTaxPayer = new List<B2NTaxPayer>();
            this.B2NLegalPerson = new List<B2NLegalPerson>();
            this.B2NPrivatePerson = new List<B2NPrivatePerson>();
            this.B2NEmployee = new List<B2NEmployee>();
            this.B2NEnvoy_PrincipalId = new List<B2NEnvoy>();
            this.B2NEnvoy_SubjectId = new List<B2NEnvoy>();
            this.B2NWarrant_OriginSubjectId = new List<B2NWarrant>();
            this.B2NWarrant_Subjectid = new List<B2NWarrant>();
        }
    }
}
