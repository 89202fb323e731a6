namespace DrasaVex.Server.Factory.Main.SqlServer
{
    using System.CodeDom.Compiler;
    
    // ReSharper disable InconsistentNaming
    // ReSharper disable DoNotCallOverridableMethodsInConstructor
    #pragma warning disable 1591
    [GeneratedCodeAttribute("EF.Reverse.POCO.Generator", "2.19.1.0")]
    public class B2NIcrsAddress
    {
        public int Id { get; set; } // Id (Primary key)
        public int? LegalPersonId { get; set; } // LegalPersonId
        public int? PrivatePersonId { get; set; } // PrivatePersonId
        public string AddressType { get; set; } // AddressType
        public string AddressCountry { get; set; } // AddressCountry
        public string AddressFix { get; set; } // AddressFix
        public string AddressFixFree { get; set; } // AddressFixFree
        public string AddressFree { get; set; } // AddressFree

        // Foreign keys

        /// <summary>
        /// Parent B2NIcrsLegalPerson pointed by [B2NIcrsAddress].([LegalPersonId]) (FK_B2NIcrsAddress_B2NIcrsLegalPerson)
        /// </summary>
        public virtual B2NIcrsLegalPerson B2NIcrsLegalPerson { get; set; } // FK_B2NIcrsAddress_B2NIcrsLegalPerson

        /// <summary>
        /// Parent B2NIcrsPrivatePerson pointed by [B2NIcrsAddress].([PrivatePersonId]) (FK_B2NIcrsAddress_B2NIcrsPrivatePerson)
        /// </summary>
        public virtual B2NIcrsPrivatePerson B2NIcrsPrivatePerson { get; set; } // FK_B2NIcrsAddress_B2NIcrsPrivatePerson

        public B2NIcrsAddress()
        {
        }
    }
    #pragma warning restore 1591
}
// </auto-generated>
