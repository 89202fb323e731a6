/*
 * Holds one country reference record and the lists of records that point at it. Where another type
 * references a country twice, such as registration versus location or citizenship versus foreign
 * country, there are two separately named collections. The constructor sets two defaults and
 * creates every collection empty.
 */
using System;
using System.Collections.Generic;
namespace DrasaVex.Server.Factory.Main.PgSqlServer
{
    public class B2NNsiCountry
    {
        /// <summary>
        /// The key is an int, unlike the Guid keys of the legal-person and code records.
        /// </summary>
        public int Id { get; set; }
        public string ShortName { get; set; }
        public string FullName { get; set; }
        public string NumberCode { get; set; }
        public string Alpha2 { get; set; }
        public string Alpha3 { get; set; }
        public Nullable<short> Visible { get; set; }
        public string Comment { get; set; }
        public int OrderNum { get; set; }
        public string EngName { get; set; }
    
        public virtual ICollection<B2NAddress> B2NAddress { get; set; }
        public virtual ICollection<B2NForeignOrgRep> B2NForeignOrgRep_LocationCountryId { get; set; }
        public virtual ICollection<B2NForeignOrgRep> B2NForeignOrgRep_RegCountryId { get; set; }
        public virtual ICollection<B2NNsiFatcaCountryCurrency> B2NNsiFatcaCountryCurrency { get; set; }
        public virtual ICollection<B2NPfrAddress> B2NPfrAddress { get; set; }
        public virtual ICollection<B2NPfrPersons> B2NPfrPersons_CitizenshipId { get; set; }
        public virtual ICollection<B2NPfrPersons> B2NPfrPersons_ForeignCountryId { get; set; }
        public virtual ICollection<B2NPrivatePerson> B2NPrivatePerson { get; set; }
        public virtual ICollection<B2NWrntSubject> B2NWrntSubject { get; set; }
    
        public B2NNsiCountry()
        {
            // Visible starts at 1 rather than null, and OrderNum starts at 1 rather than 0. Code
            // that creates a country without setting them stores these values, and Visible can
            // still be set back to null.
            this.Visible = ((short)(1));
            this.OrderNum = 1;
            this.B2NAddress = new List<B2NAddress>();
            this.B2NNsiFatcaCountryCurrency = new List<B2NNsiFatcaCountryCurrency>();
            this.B2NPfrAddress = new List<B2NPfrAddress>();
            this.B2NPfrPersons_CitizenshipId = new List<B2NPfrPersons>();
            this.B2NPfrPersons_ForeignCountryId = new List<B2NPfrPersons>();
            this.B2NPrivatePerson = new List<B2NPrivatePerson>();
            this.B2NWrntSubject = new List<B2NWrntSubject>();
            this.B2NForeignOrgRep_LocationCountryId = new List<B2NForeignOrgRep>();
            this.B2NForeignOrgRep_RegCountryId = new List<B2NForeignOrgRep>();
        }
    }
}
