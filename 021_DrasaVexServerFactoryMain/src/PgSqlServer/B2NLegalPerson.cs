/*
 * Holds one legal-entity record as settable properties: string codes and contact fields, nullable
 * Guid links, and virtual references to addresses, a certificate, a subject and four child
 * collections. The constructor is the only behaviour, and it creates just those four collections.
 */
using System;
using System.Collections.Generic;
namespace DrasaVex.Server.Factory.Main.PgSqlServer
{
    public class B2NLegalPerson
    {
        public System.Guid Id { get; set; }
        public Nullable<System.Guid> SubjectId { get; set; }
        public Nullable<System.Guid> RegAddressId { get; set; }
        /// <summary>
        /// Nullable, so readers must treat null as a third state that is distinct from false.
        /// </summary>
        public Nullable<bool> IsSameAddress { get; set; }
        public Nullable<System.Guid> PostAddressId { get; set; }
        public string Ogrn { get; set; }
        public string PfrNumber { get; set; }
        public string Okpo { get; set; }
        public string IndustryName { get; set; }
        public string Phone { get; set; }
        public string Fax { get; set; }
        public string Email { get; set; }
        /// <summary>
        /// Plain int, unlike the nullable fields nearby, so a new instance reports 0 until it is
        /// assigned.
        /// </summary>
        public int LpCategory { get; set; }
        public string Ocogu { get; set; }
        public string Okato { get; set; }
        public string FssRegNumber { get; set; }
        public string FssAddCode { get; set; }
        public string Oktmo { get; set; }
        public Nullable<System.Guid> InnRegCertificateId { get; set; }
        public string OkvedCode { get; set; }
        public string OkvedName { get; set; }
        public string OkfsCode { get; set; }
        public string OkfsName { get; set; }
        public string OkopfCode { get; set; }
        public string OkopfName { get; set; }
        public string BookRegNum { get; set; }
        public string BookOrderNum { get; set; }
    
        public virtual ICollection<B2NBank> B2NBank { get; set; }
        public virtual ICollection<B2NBudgetOrg> B2NBudgetOrg { get; set; }
        public virtual ICollection<B2NForeignOrgRep> B2NForeignOrgRep { get; set; }
        public virtual ICollection<B2NInsurance> B2NInsurance { get; set; }
        /// <summary>
        /// The constructor does not create these single references, so they start null and must be
        /// set or loaded before their members are read.
        /// </summary>
        public virtual B2NAddress PostAddress { get; set; }
        public virtual B2NAddress RegAddress { get; set; }
        public virtual B2NCertificate B2NCertificate { get; set; }
        public virtual B2NSubject B2NSubject { get; set; }
    
        /// <summary>
        /// Creating the lists here lets callers Add to any collection on a fresh instance without a
        /// null check.
        /// </summary>
        public B2NLegalPerson()
        {
            this.B2NBank = new List<B2NBank>();
            this.B2NBudgetOrg = new List<B2NBudgetOrg>();
            this.B2NForeignOrgRep = new List<B2NForeignOrgRep>();
            this.B2NInsurance = new List<B2NInsurance>();
        }
    }
}
