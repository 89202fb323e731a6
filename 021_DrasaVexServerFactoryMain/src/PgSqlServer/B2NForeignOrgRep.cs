/*
 * Holds one record with a required LegalPersonId and its B2NLegalPerson reference, an organization
 * name, a code, a registration address, and optional registration and location country ids
 * alongside two B2NNsiCountry references.
 */
using System;

namespace DrasaVex.Server.Factory.Main.PgSqlServer
{
    public partial class B2NForeignOrgRep
    {
        public System.Guid Id { get; set; }
        public System.Guid LegalPersonId { get; set; }
        public string OrgName { get; set; }
        public string ForeignTpCode { get; set; }
        public Nullable<int> RegCountryId { get; set; }
        public string RegCountryAddress { get; set; }
        public Nullable<int> LocationCountryId { get; set; }

        public virtual B2NLegalPerson B2NLegalPerson { get; set; }
        public virtual B2NNsiCountry LocationCountry { get; set; }
        public virtual B2NNsiCountry RegCountry { get; set; }
    }
}
