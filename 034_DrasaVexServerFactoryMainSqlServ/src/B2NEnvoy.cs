namespace DrasaVex.Server.Factory.Main.SqlServer
{
    // B2N_Envoy
    [System.CodeDom.Compiler.GeneratedCode("EF.Reverse.POCO.Generator", "2.19.1.0")]
    public class B2NEnvoy
    {
        public System.Guid Id { get; set; } // Id (Primary key)
        public System.Guid? EnvoyCertId { get; set; } // EnvoyCertId
        public System.Guid? SubjectId { get; set; } // SubjectId
        public System.Guid? PrincipalId { get; set; } // PrincipalId
        public bool? ShowInBranches { get; set; } // ShowInBranches
        public System.Guid? EmployeeId { get; set; } // EmployeeId
    
        // Reverse navigation
    
        /// <summary>
        /// Child B2NDocuments where [B2N_Document].[EnvoySignId] point to this entity (FK_B2N_Document_B2N_Envoy1)
        /// </summary>
        public virtual System.Collections.Generic.ICollection<B2NDocument> B2NDocument { get; set; } // B2N_Document.FK_B2N_Document_B2N_Envoy1
    
        /// <summary>
        /// Child B2NReportStreams where [B2N_ReportStream].[EnvoySignId] point to this entity (FK_RS_SIGN)
        /// </summary>
        public virtual System.Collections.Generic.ICollection<B2NReportStream> B2NReportStream { get; set; } // B2N_ReportStream.FK_RS_SIGN
    
        // Foreign keys
    
        /// <summary>
        /// Parent B2NCertificate pointed by [B2N_Envoy].([EnvoyCertId]) (FK_B2N_Envoy_B2N_Certificate)
        /// </summary>
        public virtual B2NCertificate B2NCertificate { get; set; } // FK_B2N_Envoy_B2N_Certificate
    
        /// <summary>
        /// Parent B2NEmployee pointed by [B2N_Envoy].([EmployeeId]) (FK_B2N_Envoy_B2N_Employee)
        /// </summary>
        public virtual B2NEmployee B2NEmployee { get; set; } // FK_B2N_Envoy_B2N_Employee
    
        /// <summary>
        /// Parent B2NSubject pointed by [B2N_Envoy].([PrincipalId]) (FK_B2N_Envoy_B2N_Subject_1)
        /// </summary>
        public virtual B2NSubject B2NSubject_PrincipalId { get; set; } // FK_B2N_Envoy_B2N_Subject_1
    
        /// <summary>
        /// Parent B2NSubject pointed by [B2N_Envoy].([SubjectId]) (FK_B2N_Envoy_B2N_Subject)
        /// </summary>
        public virtual B2NSubject B2NSubject_SubjectId { get; set; } // FK_B2N_Envoy_B2N_Subject
        
        public B2NEnvoy()
        {
            this.B2NDocument = new System.Collections.Generic.List<B2NDocument>();
            this.B2NReportStream = new System.Collections.Generic.List<B2NReportStream>();
        }
    }

}
// </auto-generated>
