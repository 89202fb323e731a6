namespace DrasaVex.Server.Factory.Main.SqlServer
{
    using System.CodeDom.Compiler;
    
    // ReSharper disable InconsistentNaming
    // ReSharper disable DoNotCallOverridableMethodsInConstructor
    #pragma warning disable 1591
    [GeneratedCodeAttribute("EF.Reverse.POCO.Generator", "2.19.1.0")]
    public class B2NIcrsControlPerson
    {
        public int Id { get; set; } // Id (Primary key)
        public int? LegalPersonId { get; set; } // LegalPersonId
        public int? PrivatePersonId { get; set; } // PrivatePersonId
        public string PersonType { get; set; } // PersonType
        public string CountryCode { get; set; } // CountryCode
        public string TinCode { get; set; } // TinCode
        public string ReasonNoTin { get; set; } // ReasonNoTin
        public string ReasonNoTinDesc { get; set; } // ReasonNoTinDesc
        public string NamePersonType { get; set; } // NamePersonType
        public string NamePerson { get; set; } // NamePerson
        public string AddressType { get; set; } // AddressType
        public string AddressCountry { get; set; } // AddressCountry
        public string AddressFix { get; set; } // AddressFix
        public string AddressFixFree { get; set; } // AddressFixFree
        public string AddressFree { get; set; } // AddressFree
        public string BirthDatePlace { get; set; } // BirthDatePlace
        public string ReasonNoBirthDatePlace { get; set; } // ReasonNoBirthDatePlace
        public string Inn { get; set; } // Inn
        public string ReasonNoInn { get; set; } // ReasonNoInn
        public byte? ConfirmDiffCountryCode { get; set; } // ConfirmDiffCountryCode
        public string LegalPersonAbsId { get; set; } // LegalPersonAbsId
        public string ForeighPhone { get; set; } // ForeighPhone
        public string AddressPostRestante { get; set; } // AddressPostRestante
        public string NamePersonCyr { get; set; } // NamePersonCyr
        public string Idtype { get; set; } // IDType
        public string DetectionCode { get; set; } // DetectionCode
        public string ResultCode { get; set; } // ResultCode
        public string Dul { get; set; } // DUL
        public byte? TranslitType { get; set; } // TranslitType
        public string ResultCodeOffshore { get; set; } // ResultCodeOffshore

        // Foreign keys

        /// <summary>
        /// Parent B2NIcrsLegalPerson pointed by [B2NIcrsControlPerson].([LegalPersonId]) (FK_B2NIcrsControlPerson_B2NIcrsLegalPerson)
        /// </summary>
        public virtual B2NIcrsLegalPerson B2NIcrsLegalPerson { get; set; } // FK_B2NIcrsControlPerson_B2NIcrsLegalPerson

        /// <summary>
        /// Parent B2NIcrsPrivatePerson pointed by [B2NIcrsControlPerson].([PrivatePersonId]) (FK_B2NIcrsControlPerson_B2NIcrsPrivatePerson)
        /// </summary>
        public virtual B2NIcrsPrivatePerson B2NIcrsPrivatePerson { get; set; } // FK_B2NIcrsControlPerson_B2NIcrsPrivatePerson

        public B2NIcrsControlPerson()
        {
        }
    }
    #pragma warning restore 1591
}
// </auto-generated>
