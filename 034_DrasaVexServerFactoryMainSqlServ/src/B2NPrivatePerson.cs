namespace DrasaVex.Server.Factory.Main.SqlServer
{
    using System;
    using System.Data.Entity;
    using System.ComponentModel.DataAnnotations.Schema;
    using System.CodeDom.Compiler;
    using System.Collections.Generic;
    
    [GeneratedCode("EF.Reverse.POCO.Generator", "2.19.1.0")]
    public class B2NPrivatePerson
    {
        public System.Guid Id { get; set; } // ID
        public string FirstName { get; set; } // FirstName (length: 50)
        public string PatrName { get; set; } // PatrName (length: 50)
        public string LastName { get; set; } // LastName (length: 50)
        public System.Guid SubjectId { get; set; } // SubjectID
        public byte Gender { get; set; } // Gender
        public System.DateTime? BirthDate { get; set; } // BirthDate
        public string BirthPlace { get; set; } // BirthPlace (length: 100)
        public int? CitizenshipId { get; set; } // CitizenshipID
        public System.Guid? IdentityCardId { get; set; } // IdentityCardID
        public System.Guid? HomeAdressId { get; set; } // HomeAdressID
        public string HomePhone { get; set; } // HomePhone (length: 100)
        public string WorkPhone { get; set; } // WorkPhone (length: 100)
        public string ForeignAddress { get; set; } // ForeignAddress (length: 300)
        public string Email { get; set; } // Email (length: 100)
        public string Snils { get; set; } // Snils (length: 20)
        
        public virtual System.Collections.Generic.ICollection<B2NEmployee> B2NEmployee { get; set; } // FK_B2N_Employee_Employee_Person
        public virtual System.Collections.Generic.ICollection<B2NSelfEmployed> B2NSelfEmployed { get; set; } // FK_B2N_Self_Employed_B2N_PrivatePerson
        public virtual B2NAddress B2NAddress { get; set; } // FK_B2N_PrivatePerson_Employee
        public virtual B2NCertificate B2NCertificate { get; set; } // FK_B2N_PrivatePerson_B2NCertificate
        public virtual B2NNsiCountry B2NNsiCountry { get; set; } // FK_B2NPrivatePerson_B2N_NSI_COUNTRY
        public virtual B2NSubject B2NSubject { get; set; } // FK_B2N_PrivatePerson_Subject
        
        public B2NPrivatePerson()
        {
            this.B2NEmployee = new System.Collections.Generic.List<B2NEmployee>();
            this.B2NSelfEmployed = new System.Collections.Generic.List<B2NSelfEmployed>();
        }
    }
}
