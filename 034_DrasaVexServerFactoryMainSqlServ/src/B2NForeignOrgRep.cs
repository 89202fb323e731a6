namespace DrasaVex.Server.Factory.Main.SqlServer
{
    using System;
    using System.CodeDom.Compiler;
    
    // ReSharper disable InconsistentNaming
    // ReSharper disable DoNotCallOverridableMethodsInConstructor
    #pragma warning disable 1591
    [GeneratedCodeAttribute("EF.Reverse.POCO.Generator", "2.19.1.0")]
    public class B2NForeignOrgRep
    {
        public System.Guid Id { get; set; } // Id (Primary key)
        public System.Guid LegalPersonId { get; set; } // LegalPersonId (Primary key)
        public string OrgName { get; set; } // OrgName
        public string ForeignTpCode { get; set; } // ForeignTpCode
        public int? RegCountryId { get; set; } // RegCountryId
        public string RegCountryAddress { get; set; } // RegCountryAddress
        public int? LocationCountryId { get; set; } // LocationCountryId

        // Foreign keys

        /// <summary>
        /// Parent B2NLegalPerson pointed by [B2NForeignOrgRep].([LegalPersonId]) (FK_B2NForeignOrgRep_B2NLegalPerson)
        /// </summary>
        public virtual B2NLegalPerson B2NLegalPerson { get; set; } // FK_B2NForeignOrgRep_B2NLegalPerson

        /// <summary>
        /// Parent B2NNsiCountry pointed by [B2NForeignOrgRep].([LocationCountryId]) (FK_B2NForeignOrgRep_LocationCountry)
        /// </summary>
        public virtual B2NNsiCountry B2NNsiCountry_LocationCountryId { get; set; } // FK_B2NForeignOrgRep_LocationCountry

        /// <summary>
        /// Parent B2NNsiCountry pointed by [B2NForeignOrgRep].([RegCountryId]) (FK_B2NForeignOrgRep_RegCountry)
        /// </summary>
        public virtual B2NNsiCountry B2NNsiCountry_RegCountryId { get; set; } // FK_B2NForeignOrgRep_RegCountry

        public B2NForeignOrgRep()
        {
        }
    }
    #pragma warning restore 1591
}
// </auto-generated>
