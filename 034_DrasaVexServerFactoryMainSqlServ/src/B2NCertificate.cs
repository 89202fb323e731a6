namespace DrasaVex.Server.Factory.Main.SqlServer
{
    // B2N_Certificate
    [System.CodeDom.Compiler.GeneratedCode("EF.Reverse.POCO.Generator", "2.19.1.0")]
    public class B2NCertificate
    {
        public System.Guid Id { get; set; } // Id (Primary key)
        public int? TypeId { get; set; } // TypeId
        public string Series { get; set; } // Series
        public string Number { get; set; } // Number
        public System.DateTime? IssueDate { get; set; } // IssueDate
        public string IssueOrgCode { get; set; } // IssueOrgCode
        public string IssueOrg { get; set; } // IssueOrg
        public string DocTypeName { get; set; } // DocTypeName
    
        // Reverse navigation
    
        /// <summary>
        /// Child B2NEnvoys where [B2N_Envoy].[EnvoyCertId] point to this entity (FK_B2N_Envoy_B2N_Certificate)
        /// </summary>
        public virtual System.Collections.Generic.ICollection<B2NEnvoy> B2NEnvoy { get; set; } // B2N_Envoy.FK_B2N_Envoy_B2N_Certificate
    
        /// <summary>
        /// Child B2NLegalPersons where [B2N_LegalPerson].[CertificateId] point to this entity (FK_LE_CERT)
        /// </summary>
        public virtual System.Collections.Generic.ICollection<B2NLegalPerson> B2NLegalPerson { get; set; } // B2N_LegalPerson.FK_LE_CERT
    
        /// <summary>
        /// Child B2NPfrPersonss where [B2N_PFR_PERSONS].[CERTIFICATE_ID] point to this entity (FK__B2N_PFR_P__CERTI__2A65CC42)
        /// </summary>
        public virtual System.Collections.Generic.ICollection<B2NPfrPersons> B2NPfrPersons { get; set; } // B2N_PFR_PERSONS.FK__B2N_PFR_P__CERTI__2A65CC42
    
        /// <summary>
        /// Child B2NPrivatePersons where [B2N_PrivatePerson].[CertificateId] point to this entity (FK_PR_CERT)
        /// </summary>
        public virtual System.Collections.Generic.ICollection<B2NPrivatePerson> B2NPrivatePerson { get; set; } // B2N_PrivatePerson.FK_PR_CERT
    
        /// <summary>
        /// Child B2NWrntSubjects where [B2N_Warrant_Subject].[SubjectId] point to this entity (FK_B2N_WS_S)
        /// </summary>
        public virtual System.Collections.Generic.ICollection<B2NWrntSubject> B2NWrntSubject { get; set; } // B2N_Warrant_Subject.FK_B2N_WS_S
    
        // Foreign keys
    
        /// <summary>
        /// Parent B2NCertificateType pointed by [B2N_Certificate].([TypeId]) (FK_Certificate_CertificateType)
        /// </summary>
        public virtual B2NCertificateType B2NCertificateType { get; set; } // FK_Certificate_CertificateType
        
        public B2NCertificate()
        {
            this.B2NEnvoy = new System.Collections.Generic.List<B2NEnvoy>();
            this.B2NLegalPerson = new System.Collections.Generic.List<B2NLegalPerson>();
            this.B2NPfrPersons = new System.Collections.Generic.List<B2NPfrPersons>();
            this.B2NPrivatePerson = new System.Collections.Generic.List<B2NPrivatePerson>();
            this.B2NWrntSubject = new System.Collections.Generic.List<B2NWrntSubject>();
        }
    }

}
// </auto-generated>
