namespace DrasaVex.Client.ExternalComm.FatcaContainer.ErrorNotificationDefinition {
    using System.Xml.Serialization;
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.7.3081.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:fatca:fatcanotificationbase")]
    [System.Xml.Serialization.XmlRootAttribute("FATCANotificationHeaderGrp", Namespace="urn:fatca:fatcanotificationbase", IsNullable=false)]
    public class FATCANotificationHeaderGrpType {
        
        private string fATCANotificationCreateTsField;
        
        private string fATCANotificationRefIdField;
        
        private FATCANotificationCdType fATCANotificationCdField;
        
        private string fATCAEntitySenderIdField;
        
        private string fATCAEntityReceiverIdField;
        
        private string copiedToFATCAEntityIdField;
        
        private string contactInformationTxtField;
        
        /// <remarks/>
        public string FATCANotificationCreateTs {
            get {
                return this.fATCANotificationCreateTsField;
            }
            set {
                this.fATCANotificationCreateTsField = value;
            }
        }
        
        /// <remarks/>
        public string FATCANotificationRefId {
            get {
                return this.fATCANotificationRefIdField;
            }
            set {
                this.fATCANotificationRefIdField = value;
            }
        }
        
        /// <remarks/>
        public FATCANotificationCdType FATCANotificationCd {
            get {
                return this.fATCANotificationCdField;
            }
            set {
                this.fATCANotificationCdField = value;
            }
        }
        
        /// <remarks/>
        public string FATCAEntitySenderId {
            get {
                return this.fATCAEntitySenderIdField;
            }
            set {
                this.fATCAEntitySenderIdField = value;
            }
        }
        
        /// <remarks/>
        public string FATCAEntityReceiverId {
            get {
                return this.fATCAEntityReceiverIdField;
            }
            set {
                this.fATCAEntityReceiverIdField = value;
            }
        }
        
        /// <remarks/>
        public string CopiedToFATCAEntityId {
            get {
                return this.copiedToFATCAEntityIdField;
            }
            set {
                this.copiedToFATCAEntityIdField = value;
            }
        }
        
        /// <remarks/>
        public string ContactInformationTxt {
            get {
                return this.contactInformationTxtField;
            }
            set {
                this.contactInformationTxtField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.7.3081.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:fatca:fatcanotificationbase")]
    [System.Xml.Serialization.XmlRootAttribute("OriginalFileMetadataGrp", Namespace="urn:fatca:fatcanotificationbase", IsNullable=false)]
    public class OriginalFileMetadataGrpType {
        
        private string iDESTransmissionIdField;
        
        private string iDESSendingTsField;
        
        private string senderFileIdField;
        
        private string uncompressedFileSizeKBQtyField;
        
        /// <remarks/>
        public string IDESTransmissionId {
            get {
                return this.iDESTransmissionIdField;
            }
            set {
                this.iDESTransmissionIdField = value;
            }
        }
        
        /// <remarks/>
        public string IDESSendingTs {
            get {
                return this.iDESSendingTsField;
            }
            set {
                this.iDESSendingTsField = value;
            }
        }
        
        /// <remarks/>
        public string SenderFileId {
            get {
                return this.senderFileIdField;
            }
            set {
                this.senderFileIdField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
        public string UncompressedFileSizeKBQty {
            get {
                return this.uncompressedFileSizeKBQtyField;
            }
            set {
                this.uncompressedFileSizeKBQtyField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.7.3081.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:fatca:fatcanotificationbase")]
    [System.Xml.Serialization.XmlRootAttribute("OriginalPaperRecordMetadataGrp", Namespace="urn:fatca:fatcanotificationbase", IsNullable=false)]
    public class OriginalPaperRecordMetadataGrpType {
        
        private string paperRecordRefIdField;
        
        private PaperRecordDocumentTypeCdType paperRecordDocumentTypeCdField;
        
        private FATCAReportTypeCdType fATCAReportTypeCdField;
        
        private string[] paperPoolReportTypeCdField;
        
        /// <remarks/>
        public string PaperRecordRefId {
            get {
                return this.paperRecordRefIdField;
            }
            set {
                this.paperRecordRefIdField = value;
            }
        }
        
        /// <remarks/>
        public PaperRecordDocumentTypeCdType PaperRecordDocumentTypeCd {
            get {
                return this.paperRecordDocumentTypeCdField;
            }
            set {
                this.paperRecordDocumentTypeCdField = value;
            }
        }
        
        /// <remarks/>
        public FATCAReportTypeCdType FATCAReportTypeCd {
            get {
                return this.fATCAReportTypeCdField;
            }
            set {
                this.fATCAReportTypeCdField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("PaperPoolReportTypeCd")]
        public string[] PaperPoolReportTypeCd {
            get {
                return this.paperPoolReportTypeCdField;
            }
            set {
                this.paperPoolReportTypeCdField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.7.3081.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:fatca:fatcanotificationbase")]
    [System.Xml.Serialization.XmlRootAttribute("OriginalFileMessageSpecGrp", Namespace="urn:fatca:fatcanotificationbase", IsNullable=false)]
    public class OriginalFileMessageSpecGrpType {
        
        private string messageRefIdField;
        
        private string corrMessageRefIdField;
        
        private string sendingCompanyGIINField;
        
        private ISO3166Alpha2CountryCodeType transmittingCountryCdField;
        
        private ISO3166Alpha2CountryCodeType receivingCountryCdField;
        
        private MessageTypeType messageTypeCdField;
        
        private System.DateTime reportingPeriodDtField;
        
        /// <remarks/>
        public string MessageRefId {
            get {
                return this.messageRefIdField;
            }
            set {
                this.messageRefIdField = value;
            }
        }
        
        /// <remarks/>
        public string CorrMessageRefId {
            get {
                return this.corrMessageRefIdField;
            }
            set {
                this.corrMessageRefIdField = value;
            }
        }
        
        /// <remarks/>
        public string SendingCompanyGIIN {
            get {
                return this.sendingCompanyGIINField;
            }
            set {
                this.sendingCompanyGIINField = value;
            }
        }
        
        /// <remarks/>
        public ISO3166Alpha2CountryCodeType TransmittingCountryCd {
            get {
                return this.transmittingCountryCdField;
            }
            set {
                this.transmittingCountryCdField = value;
            }
        }
        
        /// <remarks/>
        public ISO3166Alpha2CountryCodeType ReceivingCountryCd {
            get {
                return this.receivingCountryCdField;
            }
            set {
                this.receivingCountryCdField = value;
            }
        }
        
        /// <remarks/>
        public MessageTypeType MessageTypeCd {
            get {
                return this.messageTypeCdField;
            }
            set {
                this.messageTypeCdField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="date")]
        public System.DateTime ReportingPeriodDt {
            get {
                return this.reportingPeriodDtField;
            }
            set {
                this.reportingPeriodDtField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.7.3081.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:fatca:fatcanotificationbase")]
    [System.Xml.Serialization.XmlRootAttribute("OriginalFileProcessingDataGrp", Namespace="urn:fatca:fatcanotificationbase", IsNullable=false)]
    public class OriginalFileProcessingDataGrpType {
        
        private FileTypeCdType fileTypeCdField;
        
        private string financialInstitutionCntField;
        
        private string recordCntField;
        
        private string dupAccountReportRecordCntField;
        
        private string nonDupAccountReportRecordCntField;
        
        private string pooledReportRecordCntField;
        
        private string nilReportRecordCntField;
        
        /// <remarks/>
        public FileTypeCdType FileTypeCd {
            get {
                return this.fileTypeCdField;
            }
            set {
                this.fileTypeCdField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
        public string FinancialInstitutionCnt {
            get {
                return this.financialInstitutionCntField;
            }
            set {
                this.financialInstitutionCntField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
        public string RecordCnt {
            get {
                return this.recordCntField;
            }
            set {
                this.recordCntField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
        public string DupAccountReportRecordCnt {
            get {
                return this.dupAccountReportRecordCntField;
            }
            set {
                this.dupAccountReportRecordCntField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
        public string NonDupAccountReportRecordCnt {
            get {
                return this.nonDupAccountReportRecordCntField;
            }
            set {
                this.nonDupAccountReportRecordCntField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
        public string PooledReportRecordCnt {
            get {
                return this.pooledReportRecordCntField;
            }
            set {
                this.pooledReportRecordCntField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
        public string NilReportRecordCnt {
            get {
                return this.nilReportRecordCntField;
            }
            set {
                this.nilReportRecordCntField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.7.3081.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:fatca:fatcanotificationbase")]
    [System.Xml.Serialization.XmlRootAttribute("FieldErrorGrp", Namespace="urn:fatca:fatcanotificationbase", IsNullable=false)]
    public class FieldErrorGrpType {
        
        private string fieldPartNumField;
        
        private string fieldLineNumField;
        
        private string fieldNmField;
        
        private string fieldErrorCdField;
        
        private string fieldErrorTxtField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
        public string FieldPartNum {
            get {
                return this.fieldPartNumField;
            }
            set {
                this.fieldPartNumField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
        public string FieldLineNum {
            get {
                return this.fieldLineNumField;
            }
            set {
                this.fieldLineNumField = value;
            }
        }
        
        /// <remarks/>
        public string FieldNm {
            get {
                return this.fieldNmField;
            }
            set {
                this.fieldNmField = value;
            }
        }
        
        /// <remarks/>
        public string FieldErrorCd {
            get {
                return this.fieldErrorCdField;
            }
            set {
                this.fieldErrorCdField = value;
            }
        }
        
        /// <remarks/>
        public string FieldErrorTxt {
            get {
                return this.fieldErrorTxtField;
            }
            set {
                this.fieldErrorTxtField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.7.3081.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:fatca:fatcanotificationbase")]
    [System.Xml.Serialization.XmlRootAttribute("ActionRequestedGrp", Namespace="urn:fatca:fatcanotificationbase", IsNullable=false)]
    public class ActionRequestedGrpType {
        
        private string actionRequestedTxtField;
        
        private string actionRequestedDueDateTxtField;
        
        /// <remarks/>
        public string ActionRequestedTxt {
            get {
                return this.actionRequestedTxtField;
            }
            set {
                this.actionRequestedTxtField = value;
            }
        }
        
        /// <remarks/>
        public string ActionRequestedDueDateTxt {
            get {
                return this.actionRequestedDueDateTxtField;
            }
            set {
                this.actionRequestedDueDateTxtField = value;
            }
        }
    }
}
