namespace DrasaVex.Server.Factory.Main.SqlServer
{
    using System;
    using System.Data.Entity;
    using System.ComponentModel.DataAnnotations.Schema;
    using System.CodeDom.Compiler;
    using System.Collections.Generic;
    
    [GeneratedCode("EF.Reverse.POCO.Generator", "2.19.1.0")]
    public class B2NSubject
    {
        public System.Guid Id { get; set; } // ID
        public string Inn { get; set; } // INN (length: 12)
        public string Kpp { get; set; } // KPP (length: 9)
        public string ShortName { get; set; } // ShortName (length: 255)
        public short Type { get; set; } // Subject_Type
        public string FullName { get; set; } // FullName (length: 255)
        
        public virtual System.Collections.Generic.ICollection<B2NBranchOffice> B2NBranchOffice_ChildId { get; set; } // FK_B2N_Branch_Subject1
        public virtual System.Collections.Generic.ICollection<B2NBranchOffice> B2NBranchOffice_ParentId { get; set; } // FK_B2N_Branch_Subject
        public virtual System.Collections.Generic.ICollection<B2NEmployee> B2NEmployee { get; set; } // FK_B2N_Employee_Subject
        public virtual System.Collections.Generic.ICollection<B2NEnvoy> B2NEnvoy_PrincipalId { get; set; } // FK_B2N_Envoy_Subject1
        public virtual System.Collections.Generic.ICollection<B2NEnvoy> B2NEnvoy_SubjectId { get; set; } // FK_B2N_Envoy_B2N_Subject
        public virtual System.Collections.Generic.ICollection<B2NLegalPerson> B2NLegalPerson { get; set; } // FK_B2N_LegalPerson_B2N_Subject
        public virtual System.Collections.Generic.ICollection<B2NPrivatePerson> B2NPrivatePerson { get; set; } // FK_B2N_PrivatePerson_Subject
        public virtual System.Collections.Generic.ICollection<B2NStateAgency> B2NStateAgency { get; set; } // B2N_StateAgency.FK_B2N_B2N_StateAgency_B2N_Subject
        public virtual System.Collections.Generic.ICollection<B2NStateAgencyOffice> B2NStateAgencyOffice { get; set; } // B2N_StateAgencyOffice.FK_B2N_StateAgencyOffice_B2N_Subject
        public virtual System.Collections.Generic.ICollection<B2NTaxPayer> B2NTaxPayer { get; set; } // FK_B2N_TaxPayer_B2N_Subject
        public virtual System.Collections.Generic.ICollection<B2NWarrant> B2NWarrant_OriginSubjectId { get; set; } // FK_B2N_Warrant_Subject1
        public virtual System.Collections.Generic.ICollection<B2NWarrant> B2NWarrant_SubjectId { get; set; } // FK_B2N_Warrant_Subject
        
        public B2NSubject()
        {
            B2NBranchOffice_ChildId = new System.Collections.Generic.List<B2NBranchOffice>();
            B2NBranchOffice_ParentId = new System.Collections.Generic.List<B2NBranchOffice>();
            this.B2NEmployee = new System.Collections.Generic.List<B2NEmployee>();
            B2NEnvoy_PrincipalId = new System.Collections.Generic.List<B2NEnvoy>();
            B2NEnvoy_SubjectId = new System.Collections.Generic.List<B2NEnvoy>();
            this.B2NLegalPerson = new System.Collections.Generic.List<B2NLegalPerson>();
            this.B2NPrivatePerson = new System.Collections.Generic.List<B2NPrivatePerson>();
            this.B2NStateAgency = new System.Collections.Generic.List<B2NStateAgency>();
            this.B2NStateAgencyOffice = new System.Collections.Generic.List<B2NStateAgencyOffice>();
            this.B2NTaxPayer = new System.Collections.Generic.List<B2NTaxPayer>();
            B2NWarrant_OriginSubjectId = new System.Collections.Generic.List<B2NWarrant>();
            B2NWarrant_SubjectId = new System.Collections.Generic.List<B2NWarrant>();
        }
    }
}
