/*
 * Address entity that stores its parts as separate strings (zip, area, city, locality, street,
 * building, block, apartment) plus a NonStruct string, with country and region as optional ids.
 * Navigation collections lead back to the legal persons, private persons and B2NWrntSubject rows
 * that use it.
 */
using System.Collections.Generic;

namespace DrasaVex.Server.Factory.Main.PgSqlServer
{
    public class B2NAddress
    {
        public System.Guid Id { get; set; }
        public string KladrCode { get; set; }
        public int? CountryId { get; set; }
        public string ZipCode { get; set; }
        public int? RegionId { get; set; }
        public string Area { get; set; }
        public string City { get; set; }
        public string Locality { get; set; }
        public string Street { get; set; }
        public string Building { get; set; }
        public string Block { get; set; }
        public string Apartment { get; set; }
        public string NonStruct { get; set; }
        /// <summary>
        /// There are two collections for B2NLegalPerson, one per reference named PostAddressId and
        /// RegAddressId. Every collection here starts as an empty List, so a new address can be
        /// added to without a null check.
        /// </summary>
        public virtual ICollection<B2NLegalPerson> B2NLegalPerson_PostAddressId { get; set; } = new List<B2NLegalPerson>();
        public virtual ICollection<B2NLegalPerson> B2NLegalPerson_RegAddressId { get; set; } = new List<B2NLegalPerson>();
        public virtual ICollection<B2NPrivatePerson> B2NPrivatePerson { get; set; } = new List<B2NPrivatePerson>();
        public virtual ICollection<B2NWrntSubject> B2NWrntSubject { get; set; } = new List<B2NWrntSubject>();
        public virtual B2NNsiCountry B2NNsiCountry { get; set; }
        public virtual B2NNsiRegion B2NNsiRegion { get; set; }
    }
}
