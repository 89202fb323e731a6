namespace DrasaVex.Server.Factory.Main.SqlServer
{
    using System;
    using System.Data.Entity;
    using System.ComponentModel.DataAnnotations.Schema;
    using System.CodeDom.Compiler;
    
    [GeneratedCode("EF.Reverse.POCO.Generator", "2.19.1.0")]
    public class B2NPfrPersons
    {
        public System.Guid Id { get; set; } // ID
        public System.Guid EmployerTpId { get; set; } // EmployerTpID
        public string Surname { get; set; } // Surname (length: 100)
        public string Name { get; set; } // Name (length: 100)
        public string Patronymic { get; set; } // Patronymic (length: 100)
        public string TabNumber { get; set; } // TabNumber (length: 50)
        public string Snils { get; set; } // SNILS (length: 12)
        public string Inn { get; set; } // INN (length: 12)
        public bool IsDismissed { get; set; } // IsDismissed
        public System.DateTime? DismissDate { get; set; } // DismissDate
        public System.DateTime? BirthDate { get; set; } // BirthDate
        public byte BirthPlaceType { get; set; } // BirthPlaceType
        public string BirthCountry { get; set; } // BirthCountry (length: 100)
        public string BirthRegion { get; set; } // BirthRegion (length: 200)
        public string BirthDistrict { get; set; } // BirthDistrict (length: 100)
        public string BirthCity { get; set; } // BirthCity (length: 100)
        public byte? Gender { get; set; } // Gender
        public int? CitizenshipId { get; set; } // CitizenshipID
        public System.Guid? RegAddressId { get; set; } // RegAddressID
        public byte IsActualAddress { get; set; } // IsActualAddress
        public System.Guid? ActualAddressId { get; set; } // ActualAddressID
        public string HomePhone { get; set; } // HomePhone (length: 100)
        public string WorkPhone { get; set; } // WorkPhone (length: 100)
        public byte? ResidentStatus { get; set; } // ResidentStatus
        public int? ForeignCountryId { get; set; } // ForeignCountryID
        public string ForeignAddress { get; set; } // ForeignAddress (length: 300)
        public string InnForeign { get; set; } // INNForeign (length: 50)
        public System.Guid? PassportId { get; set; } // PassportID
        public string USurname { get; set; } // USurname (length: 100)
        public string UName { get; set; } // UName (length: 100)
        public string UPatronymic { get; set; } // UPatronymic (length: 100)
        public string CustomId { get; set; } // CustomID (length: 100)
        
        public virtual B2NCertificate B2NCertificate { get; set; } // FK_B2N_Certificate_B2N_PFR_Persons
        public virtual B2NNsiCountry B2NNsiCountry_CitizenshipId { get; set; } // FK_B2N_PFR_Persons_B2N_NSI_Country
        public virtual B2NNsiCountry B2NNsiCountry_ForeignCountryId { get; set; } // FK_B2N_PFR_Persons_B2N_NSI_Country1
        public virtual B2NPfrAddress B2NPfrAddress_ActualAddressId { get; set; } // FK_B2N_PFR_Persons_B2NPfrAddress
        public virtual B2NPfrAddress B2NPfrAddress_RegAddressId { get; set; } // FK_B2N_PFR_Persons_B2NPfrAddress1
        public virtual B2NTaxPayer B2NTaxPayer { get; set; } // FK_B2N_PFR_Persons_B2N_TaxPayer
        
        public B2NPfrPersons()
        {
            IsDismissed = false;
            BirthPlaceType = 0;
            IsActualAddress = 0;
        }
    }
}
