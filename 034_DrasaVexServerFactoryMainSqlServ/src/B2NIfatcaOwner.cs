namespace DrasaVex.Server.Factory.Main.SqlServer
{
    using System.CodeDom.Compiler;
    
    // ReSharper disable InconsistentNaming
    // ReSharper disable DoNotCallOverridableMethodsInConstructor
    #pragma warning disable 1591
    [GeneratedCodeAttribute("EF.Reverse.POCO.Generator", "2.19.1.0")]
    public class B2NIfatcaOwner
    {
        public int Id { get; set; } // Id (Primary key)
        public int? SubjectId { get; set; } // SubjectID
        public string OwnerType { get; set; } // OwnerType
        public string Name { get; set; } // Name
        public string AddressCountry { get; set; } // AddressCountry
        public string AddressFix { get; set; } // AddressFix
        public string AddressFixFree { get; set; } // AddressFixFree
        public string AddressFree { get; set; } // AddressFree
        public string Citizenship { get; set; } // Citizenship
        public string BirtDatePlace { get; set; } // BirtDatePlace
        public string ItinSsnEin { get; set; } // ITIN_SSN_EIN
        public string TaxCountryCode { get; set; } // TaxCountryCode

        // Foreign keys

        /// <summary>
        /// Parent B2NIfatcaSubject pointed by [B2NIfatcaOwner].([SubjectId]) (FK_B2NIfatcaOwner_B2NIfatcaSubject)
        /// </summary>
        public virtual B2NIfatcaSubject B2NIfatcaSubject { get; set; } // FK_B2NIfatcaOwner_B2NIfatcaSubject

        public B2NIfatcaOwner()
        {
        }
    }
    #pragma warning restore 1591
}
// </auto-generated>
