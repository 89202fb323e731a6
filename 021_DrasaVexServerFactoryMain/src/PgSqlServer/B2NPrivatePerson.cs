/*
 * Holds one private person's names, gender, birth details, phones, email and address text, with
 * optional links to citizenship, identity card and home address records. It also lists the
 * employee and self-employed records tied to the person. The constructor creates both lists empty,
 * while the single references start null until they are set.
 */
using System;
using System.Collections.Generic;

namespace DrasaVex.Server.Factory.Main.PgSqlServer
{
    public class B2NPrivatePerson
    {
        public B2NPrivatePerson()
        {
            this.B2NSelfEmployed = new List<B2NSelfEmployed>();
            this.B2NEmployee = new List<B2NEmployee>();
        }
    
        public System.Guid Id { get; set; }
        public string FirstName { get; set; }
        public string PatrName { get; set; }
        public string LastName { get; set; }
        public System.Guid SubjectId { get; set; }
        /// <summary>
        /// Gender is a plain short with no range check here, so any value is accepted.
        /// </summary>
        public short Gender { get; set; }
        public Nullable<System.DateTime> BirthDate { get; set; }
        public string BirthPlace { get; set; }
        /// <summary>
        /// These link ids are nullable, so the person may have no such record; among the link ids
        /// only SubjectId is required.
        /// </summary>
        public Nullable<int> CitizenshipId { get; set; }
        public Nullable<System.Guid> IdentityCardId { get; set; }
        public Nullable<System.Guid> HomeAdressId { get; set; }
        public string HomePhone { get; set; }
        public string WorkPhone { get; set; }
        public string ForeignAddress { get; set; }
        public string Email { get; set; }
        public string Snils { get; set; }
    
        public virtual ICollection<B2NEmployee> B2NEmployee { get; set; }
        public virtual ICollection<B2NSelfEmployed> B2NSelfEmployed { get; set; }
        public virtual B2NAddress B2NAddress { get; set; }
        public virtual B2NCertificate B2NCertificate { get; set; }
        public virtual B2NNsiCountry B2NNsiCountry { get; set; }
        public virtual B2NSubject B2NSubject { get; set; }
    }
}
