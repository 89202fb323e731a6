namespace DrasaVex.Server.Factory.Main.SqlServer
{
    // B2N_DocForm
    [System.CodeDom.Compiler.GeneratedCode("EF.Reverse.POCO.Generator", "2.19.1.0")]
    public class B2NDocForm
    {
        public System.Guid Id { get; set; } // Id (Primary key)
        public System.Guid DocTypeId { get; set; } // DocTypeId
        public System.DateTime BeginDate { get; set; } // BeginDate
        public System.DateTime? EndDate { get; set; } // EndDate
        public string DocFormNum { get; set; } // DocFormNum
        public bool CanCorrect { get; set; } // CanCorrect
        public bool CanInstantiate { get; set; } // CanInstantiate
        public string ExportFormatType { get; set; } // ExportFormatType
        public string AltName { get; set; } // AltName
        public System.Guid? ScatterToDocTypeId { get; set; } // ScatterToDocTypeId
        public byte AttachmentsSet { get; set; } // AttachmentsSet
        public bool Disabled { get; set; } // Disabled
        public bool SignExec { get; set; } // SignExec
        public System.DateTime? XmlFormatDate { get; set; } // XmlFormatDate
        public string XmlFormatScheme { get; set; } // XmlFormatScheme
        public string XmlFormatVersion { get; set; } // XmlFormatVersion
        public int? DocFormReceiverId { get; set; } // DocFormReceiverId
    
        // Reverse navigation
    
        /// <summary>
        /// Child B2NDocFormProfiles where [B2N_DocFormProfile].[DocFormId] point to this entity (FK_B2N_DocFormProfile_B2N_DocType1)
        /// </summary>
        public virtual System.Collections.Generic.ICollection<B2NDocFormProfile> B2NDocFormProfile { get; set; } // B2N_DocFormProfile.FK_B2N_DocFormProfile_B2N_DocType1
    
        /// <summary>
        /// Child B2NDocuments where [B2N_Document].[DocFormId] point to this entity (FK_B2N_Document_B2N_DocForm)
        /// </summary>
        public virtual System.Collections.Generic.ICollection<B2NDocument> B2NDocument { get; set; } // B2N_Document.FK_B2N_Document_B2N_DocForm
    
        /// <summary>
        /// Child B2NReportProfDetailss where [B2N_ReportProfDetails].[DocFormId] point to this entity (FK_RPD_DF)
        /// </summary>
        public virtual System.Collections.Generic.ICollection<B2NReportProfDetails> B2NReportProfDetails { get; set; } // B2N_ReportProfDetails.FK_RPD_DF
    
        // Foreign keys
    
        /// <summary>
        /// Parent B2NDocFormReceiver pointed by [B2N_DocForm].([DocFormReceiverId]) (FK_B2N_DocForm_B2N_DocFormReceiver)
        /// </summary>
        public virtual B2NDocFormReceiver B2NDocFormReceiver { get; set; } // FK_B2N_DocForm_B2N_DocFormReceiver
    
        /// <summary>
        /// Parent B2NDocType pointed by [B2N_DocForm].([DocTypeId]) (FK_B2N_DocForm_B2N_DocType)
        /// </summary>
        public virtual B2NDocType B2NDocType_DocTypeId { get; set; } // FK_B2N_DocForm_B2N_DocType
    
        /// <summary>
        /// Parent B2NDocType pointed by [B2N_DocForm].([ScatterToDocTypeId]) (FK_B2N_DocForm_B2N_DocType_1)
        /// </summary>
        public virtual B2NDocType B2NDocType_ScatterToDocTypeId { get; set; } // FK_B2N_DocForm_B2N_DocType_1
        
        public B2NDocForm()
        {
            CanCorrect = false;
            CanInstantiate = false;
            AttachmentsSet = 0;
            Disabled = false;
            SignExec = false;
            this.B2NDocFormProfile = new System.Collections.Generic.List<B2NDocFormProfile>();
            this.B2NDocument = new System.Collections.Generic.List<B2NDocument>();
            this.B2NReportProfDetails = new System.Collections.Generic.List<B2NReportProfDetails>();
        }
    }

}
// </auto-generated>
