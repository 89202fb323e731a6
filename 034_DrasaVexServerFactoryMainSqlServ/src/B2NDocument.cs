namespace DrasaVex.Server.Factory.Main.SqlServer
{
    // B2N_Document
    [System.CodeDom.Compiler.GeneratedCode("EF.Reverse.POCO.Generator", "2.19.1.0")]
    public class B2NDocument
    {
        public System.Guid Id { get; set; } // Id (Primary key)
        public System.Guid DocTypeId { get; set; } // DocTypeId
        public short Status { get; set; } // Status
        public System.Guid TaxPayerId { get; set; } // TaxPayerId
        public int DocNumber { get; set; } // DocNumber
        public bool IsHeadSign { get; set; } // IsHeadSign
        public System.Guid? HeadSignId { get; set; } // HeadSignId
        public bool IsEnvoySign { get; set; } // IsEnvoySign
        public System.Guid? EnvoySignId { get; set; } // EnvoySignId
        public bool IsAccGeneralSign { get; set; } // IsAccGeneralSign
        public System.Guid? AccGeneralSignId { get; set; } // AccGeneralSignId
        public bool IsExecutorSign { get; set; } // IsExecutorSign
        public System.Guid? ExecutorSignId { get; set; } // ExecutorSignId
        public System.DateTime? SigningDate { get; set; } // SigningDate
        public short KonStatus { get; set; } // KonStatus
        public byte[] DocVersion { get; set; } // DocVersion
        public string KonDcGuid { get; set; } // KonDcGuid
        public int InstanceNumber { get; set; } // InstanceNumber
        public int CorrectionNumber { get; set; } // CorrectionNumber
        public byte Unit { get; set; } // Unit
        public System.DateTime? RegDate { get; set; } // RegDate
        public bool IsChecked { get; set; } // IsChecked
        public short FssStatus { get; set; } // FssStatus
        public string DbNo { get; set; } // DbNo
        public System.Guid? ReportPeriodId { get; set; } // ReportPeriodId
        public System.Guid? DocFormId { get; set; } // DocFormId
        public System.Guid? ReportStreamId { get; set; } // ReportStreamId
        public string DocNote { get; set; } // DocNote
        public System.Guid? AccGeneralWarrantId { get; set; } // AccGeneralWarrantId
        public System.Guid? EnvoyWarrantId { get; set; } // EnvoyWarrantId
        public bool ObsoleteFormNotify { get; set; } // ObsoleteFormNotify
        public byte CalcStatus { get; set; } // CalcStatus
        public byte CheckStatus { get; set; } // CheckStatus
        public byte XsdCheckStatus { get; set; } // XsdCheckStatus
        public string TableNo { get; set; } // TableNo
        public int? DocNumberB2W { get; set; } // DocNumberB2W
        public short? TksStatus { get; set; } // TksStatus
        public System.DateTime? TksStatusDate { get; set; } // TksStatusDate
        public string TksService { get; set; } // TksService
        public string TksComment { get; set; } // TksComment
    
        // Reverse navigation
    
        /// <summary>
        /// Child B2NCrsSheets where [B2N_CrsSheet].[DocId] point to this entity (FK_B2N_CrsSheet_B2N_Document)
        /// </summary>
        public virtual System.Collections.Generic.ICollection<B2NCrsSheet> B2NCrsSheet { get; set; } // B2N_CrsSheet.FK_B2N_CrsSheet_B2N_Document
    
        /// <summary>
        /// Child B2NDocCollabs where [B2N_DocCollab].[DocumentId] point to this entity (FK_B2N_DocCollab_B2N_Document)
        /// </summary>
        public virtual System.Collections.Generic.ICollection<B2NDocCollab> B2NDocCollab { get; set; } // B2N_DocCollab.FK_B2N_DocCollab_B2N_Document
    
        /// <summary>
        /// Child B2NDocKeyValues where [B2N_DocKeyValue].[DocId] point to this entity (FK_B2N_DocKeyValue_B2N_Document)
        /// </summary>
        public virtual System.Collections.Generic.ICollection<B2NDocKeyValue> B2NDocKeyValue { get; set; } // B2N_DocKeyValue.FK_B2N_DocKeyValue_B2N_Document
    
        /// <summary>
        /// Child B2NDocumentLocks where [B2N_DocumentLock].[DocumentId] point to this entity (FK_B2N_B2N_DocumentLock_B2N_Document)
        /// </summary>
        public virtual System.Collections.Generic.ICollection<B2NDocumentLock> B2NDocumentLock { get; set; } // B2N_DocumentLock.FK_B2N_B2N_DocumentLock_B2N_Document
    
        /// <summary>
        /// Child B2NDynamicRows where [B2N_DynamicRow].[DocId] point to this entity (FK_B2N_DynamicRow_B2N_Document)
        /// </summary>
        public virtual System.Collections.Generic.ICollection<B2NDynamicRow> B2NDynamicRow { get; set; } // B2N_DynamicRow.FK_B2N_DynamicRow_B2N_Document
    
        /// <summary>
        /// Child B2NDynamicSheets where [B2N_DynamicSheet].[DocId] point to this entity (FK_B2N_DynamicSheet_B2N_Document)
        /// </summary>
        public virtual System.Collections.Generic.ICollection<B2NDynamicSheet> B2NDynamicSheet { get; set; } // B2N_DynamicSheet.FK_B2N_DynamicSheet_B2N_Document
    
        /// <summary>
        /// Child B2NFiles where [B2N_File].[DocumentId] point to this entity (FK_B2N_File_B2N_Document)
        /// </summary>
        public virtual System.Collections.Generic.ICollection<B2NFile> B2NFile { get; set; } // B2N_File.FK_B2N_File_B2N_Document
    
        /// <summary>
        /// Child B2NFssDocCircless where [B2N_FSS_DOC_CIRCLES].[DOC_ID] point to this entity (FK__B2N_FSS_D__DOC_I__0B444E94)
        /// </summary>
        public virtual System.Collections.Generic.ICollection<B2NFssDocCircles> B2NFssDocCircles { get; set; } // B2N_FSS_DOC_CIRCLES.FK__B2N_FSS_D__DOC_I__0B444E94
    
        /// <summary>
        /// Child B2NWorkflowDocuments where [B2N_WorkflowDocument].[DocumentId] point to this entity (FK_B2N_WorkflowDocument_B2N_Document)
        /// </summary>
        public virtual System.Collections.Generic.ICollection<B2NWorkflowDocument> B2NWorkflowDocument { get; set; } // B2N_WorkflowDocument.FK_B2N_WorkflowDocument_B2N_Document
    
        // Foreign keys
    
        /// <summary>
        /// Parent B2NDocForm pointed by [B2N_Document].([DocFormId]) (FK_B2N_Document_B2N_DocForm)
        /// </summary>
        public virtual B2NDocForm B2NDocForm { get; set; } // FK_B2N_Document_B2N_DocForm
    
        /// <summary>
        /// Parent B2NDocType pointed by [B2N_Document].([DocTypeId]) (FK_B2N_Document_B2N_DocType)
        /// </summary>
        public virtual B2NDocType B2NDocType { get; set; } // FK_B2N_Document_B2N_DocType
    
        /// <summary>
        /// Parent B2NEmployee pointed by [B2N_Document].([AccGeneralSignId]) (FK_B2N_Document_B2N_Employee3)
        /// </summary>
        public virtual B2NEmployee B2NEmployee_AccGeneralSignId { get; set; } // FK_B2N_Document_B2N_Employee3
    
        /// <summary>
        /// Parent B2NEmployee pointed by [B2N_Document].([ExecutorSignId]) (FK_B2N_Document_B2N_Employee4)
        /// </summary>
        public virtual B2NEmployee B2NEmployee_ExecutorSignId { get; set; } // FK_B2N_Document_B2N_Employee4
    
        /// <summary>
        /// Parent B2NEmployee pointed by [B2N_Document].([HeadSignId]) (FK_B2N_Document_B2N_Employee)
        /// </summary>
        public virtual B2NEmployee B2NEmployee_HeadSignId { get; set; } // FK_B2N_Document_B2N_Employee
    
        /// <summary>
        /// Parent B2NEnvoy pointed by [B2N_Document].([EnvoySignId]) (FK_B2N_Document_B2N_Envoy1)
        /// </summary>
        public virtual B2NEnvoy B2NEnvoy { get; set; } // FK_B2N_Document_B2N_Envoy1
    
        /// <summary>
        /// Parent B2NReportPeriod pointed by [B2N_Document].([ReportPeriodId]) (FK_B2N_Document_B2N_ReportPeriod)
        /// </summary>
        public virtual B2NReportPeriod B2NReportPeriod { get; set; } // FK_B2N_Document_B2N_ReportPeriod
    
        /// <summary>
        /// Parent B2NReportStream pointed by [B2N_Document].([ReportStreamId]) (FK_B2N_Document_B2N_ReportStream)
        /// </summary>
        public virtual B2NReportStream B2NReportStream { get; set; } // FK_B2N_Document_B2N_ReportStream
    
        /// <summary>
        /// Parent B2NTaxPayer pointed by [B2N_Document].([TaxPayerId]) (FK_B2N_Document_B2N_TaxPayer)
        /// </summary>
        public virtual B2NTaxPayer B2NTaxPayer { get; set; } // FK_B2N_Document_B2N_TaxPayer
    
        /// <summary>
        /// Parent B2NWarrant pointed by [B2N_Document].([AccGeneralWarrantId]) (FK_B2N_Document_B2N_Warrant2)
        /// </summary>
        public virtual B2NWarrant B2NWarrant_AccGeneralWarrantId { get; set; } // FK_B2N_Document_B2N_Warrant2
    
        /// <summary>
        /// Parent B2NWarrant pointed by [B2N_Document].([EnvoyWarrantId]) (FK_B2N_Document_B2N_Warrant)
        /// </summary>
        public virtual B2NWarrant B2NWarrant_EnvoyWarrantId { get; set; } // FK_B2N_Document_B2N_Warrant
        
        public B2NDocument()
        {
            IsHeadSign = false;
            IsEnvoySign = false;
            IsAccGeneralSign = false;
            IsExecutorSign = false;
            KonStatus = 0;
            KonDcGuid = "";
            InstanceNumber = 1;
            CorrectionNumber = 0;
            Unit = 0;
            IsChecked = false;
            FssStatus = 0;
            ObsoleteFormNotify = true;
            CalcStatus = 0;
            CheckStatus = 0;
            XsdCheckStatus = 0;
            this.B2NCrsSheet = new System.Collections.Generic.List<B2NCrsSheet>();
            this.B2NDocCollab = new System.Collections.Generic.List<B2NDocCollab>();
            this.B2NDocKeyValue = new System.Collections.Generic.List<B2NDocKeyValue>();
            this.B2NDocumentLock = new System.Collections.Generic.List<B2NDocumentLock>();
            this.B2NDynamicRow = new System.Collections.Generic.List<B2NDynamicRow>();
            this.B2NDynamicSheet = new System.Collections.Generic.List<B2NDynamicSheet>();
            this.B2NFile = new System.Collections.Generic.List<B2NFile>();
            this.B2NFssDocCircles = new System.Collections.Generic.List<B2NFssDocCircles>();
            this.B2NWorkflowDocument = new System.Collections.Generic.List<B2NWorkflowDocument>();
        }
    }

}
// </auto-generated>
