namespace DrasaVex.Server.Factory.Main.SqlServer
{
    // B2N_Employee
    [System.CodeDom.Compiler.GeneratedCode("EF.Reverse.POCO.Generator", "2.19.1.0")]
    public class B2NEmployee
    {
        public System.Guid Id { get; set; } // Id (Primary key)
        public System.Guid? PositionId { get; set; } // PositionId
        public System.Guid? PrivatePersonId { get; set; } // PrivatePersonId
        public string Phone { get; set; } // Phone
        public string Email { get; set; } // Email
        public string Fax { get; set; } // Fax
        public bool IsChiefExecutive { get; set; } // IsChiefExecutive
        public bool? ShowInBranches { get; set; } // ShowInBranches
        public string PositionName { get; set; } // PositionName
        public System.DateTime? BeginDate { get; set; } // BeginDate
        public System.DateTime? EndDate { get; set; } // EndDate
        public System.Guid? EmployerId { get; set; } // EmployerId
    
        // Reverse navigation
    
        /// <summary>
        /// Child B2NDocuments where [B2N_Document].[AccGeneralSignId] point to this entity (FK_B2N_Document_B2N_Employee3)
        /// </summary>
        public virtual System.Collections.Generic.ICollection<B2NDocument> B2NDocument_AccGeneralSignId { get; set; } // B2N_Document.FK_B2N_Document_B2N_Employee3
    
        /// <summary>
        /// Child B2NDocuments where [B2N_Document].[ExecutorSignId] point to this entity (FK_B2N_Document_B2N_Employee4)
        /// </summary>
        public virtual System.Collections.Generic.ICollection<B2NDocument> B2NDocument_ExecutorSignId { get; set; } // B2N_Document.FK_B2N_Document_B2N_Employee4
    
        /// <summary>
        /// Child B2NDocuments where [B2N_Document].[HeadSignId] point to this entity (FK_B2N_Document_B2N_Employee)
        /// </summary>
        public virtual System.Collections.Generic.ICollection<B2NDocument> B2NDocument_HeadSignId { get; set; } // B2N_Document.FK_B2N_Document_B2N_Employee
    
        /// <summary>
        /// Child B2NEnvoys where [B2N_Envoy].[EmployeeId] point to this entity (FK_B2N_Envoy_B2N_Employee)
        /// </summary>
        public virtual System.Collections.Generic.ICollection<B2NEnvoy> B2NEnvoy { get; set; } // B2N_Envoy.FK_B2N_Envoy_B2N_Employee
    
        /// <summary>
        /// Child B2NReportStreams where [B2N_ReportStream].[AccGeneralSignId] point to this entity (FK_RS_ENVOY)
        /// </summary>
        public virtual System.Collections.Generic.ICollection<B2NReportStream> B2NReportStream_AccGeneralSignId { get; set; } // B2N_ReportStream.FK_RS_ENVOY
    
        /// <summary>
        /// Child B2NReportStreams where [B2N_ReportStream].[ExecutorSignId] point to this entity (FK_B2N_ReportStream_B2N_Employee)
        /// </summary>
        public virtual System.Collections.Generic.ICollection<B2NReportStream> B2NReportStream_ExecutorSignId { get; set; } // B2N_ReportStream.FK_B2N_ReportStream_B2N_Employee
    
        /// <summary>
        /// Child B2NReportStreams where [B2N_ReportStream].[HeadSignId] point to this entity (FK_RS_EMPL)
        /// </summary>
        public virtual System.Collections.Generic.ICollection<B2NReportStream> B2NReportStream_HeadSignId { get; set; } // B2N_ReportStream.FK_RS_EMPL
    
        /// <summary>
        /// Child B2NWarrants where [B2N_Warrant].[DoverOrgId] point to this entity (FK_WRNT_SUBJ)
        /// </summary>
        public virtual System.Collections.Generic.ICollection<B2NWarrant> B2NWarrant { get; set; } // B2N_Warrant.FK_WRNT_SUBJ
    
        // Foreign keys
    
        /// <summary>
        /// Parent B2NEmployeePosition pointed by [B2N_Employee].([PositionId]) (FK_B2N_Employee_B2N_EmployeePosition)
        /// </summary>
        public virtual B2NEmployeePosition B2NEmployeePosition { get; set; } // FK_B2N_Employee_B2N_EmployeePosition
    
        /// <summary>
        /// Parent B2NPrivatePerson pointed by [B2N_Employee].([PrivatePersonId]) (FK_B2N_Employee_B2N_PrivatePerson)
        /// </summary>
        public virtual B2NPrivatePerson B2NPrivatePerson { get; set; } // FK_B2N_Employee_B2N_PrivatePerson
    
        /// <summary>
        /// Parent B2NSubject pointed by [B2N_Employee].([EmployerId]) (FK_B2N_Employee_B2N_Subject)
        /// </summary>
        public virtual B2NSubject B2NSubject { get; set; } // FK_B2N_Employee_B2N_Subject
        
        public B2NEmployee()
        {
            B2NDocument_AccGeneralSignId = new System.Collections.Generic.List<B2NDocument>();
            B2NDocument_ExecutorSignId = new System.Collections.Generic.List<B2NDocument>();
            B2NDocument_HeadSignId = new System.Collections.Generic.List<B2NDocument>();
            this.B2NEnvoy = new System.Collections.Generic.List<B2NEnvoy>();
            B2NReportStream_AccGeneralSignId = new System.Collections.Generic.List<B2NReportStream>();
            B2NReportStream_ExecutorSignId = new System.Collections.Generic.List<B2NReportStream>();
            B2NReportStream_HeadSignId = new System.Collections.Generic.List<B2NReportStream>();
            this.B2NWarrant = new System.Collections.Generic.List<B2NWarrant>();
        }
    }

}
// </auto-generated>
