namespace DrasaVex.Server.Factory.Main.SqlServer
{
    using System.CodeDom.Compiler;
    
    // ReSharper disable InconsistentNaming
    // ReSharper disable DoNotCallOverridableMethodsInConstructor
    #pragma warning disable 1591
    [GeneratedCodeAttribute("EF.Reverse.POCO.Generator", "2.19.1.0")]
    public class B2NIcrsCitizenship
    {
        public int Id { get; set; } // Id (Primary key)
        public int? LegalPersonId { get; set; } // LegalPersonId
        public int? PrivatePersonId { get; set; } // PrivatePersonId
        public string CountryCode { get; set; } // CountryCode
        public string TinCode { get; set; } // TinCode
        public string ReasonNoTin { get; set; } // ReasonNoTin
        public string ReasonNoTinDesc { get; set; } // ReasonNoTinDesc
        public string Idtype { get; set; } // IDType
        public string ResultCode { get; set; } // ResultCode
        public string ResultCodeOffshore { get; set; } // ResultCodeOffshore
        public byte? ForeignStateConnection { get; set; } // ForeignStateConnection

        // Foreign keys

        /// <summary>
        /// Parent B2NIcrsLegalPerson pointed by [B2NIcrsCitizenship].([LegalPersonId]) (FK_B2NIcrsCitizenship_B2NIcrsLegalPerson)
        /// </summary>
        public virtual B2NIcrsLegalPerson B2NIcrsLegalPerson { get; set; } // FK_B2NIcrsCitizenship_B2NIcrsLegalPerson

        /// <summary>
        /// Parent B2NIcrsPrivatePerson pointed by [B2NIcrsCitizenship].([PrivatePersonId]) (FK_B2NIcrsCitizenship_B2NIcrsPrivatePerson)
        /// </summary>
        public virtual B2NIcrsPrivatePerson B2NIcrsPrivatePerson { get; set; } // FK_B2NIcrsCitizenship_B2NIcrsPrivatePerson

        public B2NIcrsCitizenship()
        {
        }
    }
    #pragma warning restore 1591
}
// </auto-generated>
