/*
 * Holds one address record as plain properties: a structured set of address parts, a parallel set
 * of Ab-prefixed parts and a free-text NonStruct field, with links to country and region records.
 * Two person collections separate the persons that use this address as their actual address from
 * those that use it as their registration address, so one address can serve several persons in
 * either role.
 */
namespace DrasaVex.Server.Factory.Main.PgSqlServer
{
    using System;
    using System.Collections.Generic;
    
    public class B2NPfrAddress
    {
        /// <summary>
        /// Both person collections start empty rather than null, so callers can add persons
        /// straight away; AddressType starts at 0.
        /// </summary>
        public B2NPfrAddress()
        {
            this.AddressType = ((short)(0));
            this.B2NPfrPersons_ActualAddressId = new List<B2NPfrPersons>();
            this.B2NPfrPersons_RegAddressId = new List<B2NPfrPersons>();
        }

        public System.Guid Id { get; set; }
        public short AddressType { get; set; }
        public string KladrCode { get; set; }
        /// <summary>
        /// CountryId and RegionId are nullable, so an address may carry neither id.
        /// </summary>
        public Nullable<int> CountryId { get; set; }
        public string ZipCode { get; set; }
        public Nullable<int> RegionId { get; set; }
        public string Area { get; set; }
        public string City { get; set; }
        public string Locality { get; set; }
        public string Street { get; set; }
        public string House { get; set; }
        public string Build { get; set; }
        public string Apartment { get; set; }
        public string AbArea { get; set; }
        public string AbCity { get; set; }
        public string AbLocality { get; set; }
        public string AbStreet { get; set; }
        public string AbHouse { get; set; }
        public string AbBuild { get; set; }
        public string AbApartment { get; set; }
        public string NonStruct { get; set; }
    
        public virtual ICollection<B2NPfrPersons> B2NPfrPersons_ActualAddressId { get; set; }
        public virtual ICollection<B2NPfrPersons> B2NPfrPersons_RegAddressId { get; set; }
        public virtual B2NNsiCountry B2NNsiCountry { get; set; }
        public virtual B2NNsiRegion B2NNsiRegion { get; set; }
    }
}
