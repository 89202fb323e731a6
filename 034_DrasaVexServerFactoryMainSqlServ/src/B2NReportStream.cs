namespace DrasaVex.Server.Factory.Main.SqlServer
{
    using System;
    using System.Data.Entity;
    using System.ComponentModel.DataAnnotations.Schema;
    using System.CodeDom.Compiler;
    using System.Collections.Generic;
    
    [GeneratedCode("EF.Reverse.POCO.Generator", "2.19.1.0")]
    public class B2NReportStream
    {
        public System.Guid Id { get; set; } // ID
        public string Name { get; set; } // Name (length: 255)
        public System.Guid SenderId { get; set; } // SenderID
        public System.Guid ReceiverId { get; set; } // ReceiverID
        public string Kpp { get; set; } // KPP (length: 255)
        public System.Guid ReportStreamTypeId { get; set; } // ReportStreamTypeId
        public string Okato { get; set; } // OKATO (length: 11)
        public string Oktmo { get; set; } // OKTMO (length: 11)
        public string FssSubcode { get; set; } // FSS_Subcode (length: 11)
        public string TfomsNumber { get; set; } // TFOMS_NUMBER (length: 5)
        public bool IsHeadSign { get; set; } // IsHeadSign
        public System.Guid? HeadSignId { get; set; } // HeadSignID
        public bool IsEnvoySign { get; set; } // IsEnvoySign
        public System.Guid? EnvoySignId { get; set; } // EnvoySignID
        public bool IsAccGeneralSign { get; set; } // IsAccGeneralSign
        public System.Guid? AccGeneralSignId { get; set; } // AccGeneralSignID
        public bool IsExecutorSign { get; set; } // IsExecutorSign
        public System.Guid? ExecutorSignId { get; set; } // ExecutorSignID
        public bool AutoName { get; set; } // AutoName
        public string OfrAbonentCode { get; set; } // OFR_AbonentCode (length: 6)
        public byte? OfrDeclarantType { get; set; } // OFR_DeclarantType
        public string SwiftCode { get; set; } // SWIFT_Code (length: 11)
        public string OfrNationalBic { get; set; } // OFR_NationalBIC (length: 9)
        public string OfrForeignTaxCode { get; set; } // OFR_ForeignTaxCode (length: 100)
        public string TfomsNumberSelf { get; set; } // TFOMS_NUMBER_SELF (length: 5)
        public string OfrForeignName { get; set; } // OFR_ForeignName (length: 100)
        public bool Archived { get; set; } // Archived
        public System.Guid? Receiver2Id { get; set; } // Receiver2ID
        public bool Issecondreceiver { get; set; } // issecondreceiver
        public string Rfmidentifier { get; set; } // RFMIdentifier (length: 6)
        public int? LastYear { get; set; } // LastYear
        public int? LastMonth { get; set; } // LastMonth
        public string FatcaPassword { get; set; } // FatcaPassword (length: 20)
        public string FatcaMail { get; set; } // FatcaMail (length: 200)
        
        public virtual System.Collections.Generic.ICollection<B2NDocument> B2NDocument { get; set; } // B2N_Document.FK_Document_B2N_ReportStream
        public virtual System.Collections.Generic.ICollection<B2NReportStreamLicense> B2NReportStreamLicense { get; set; } // B2N_ReportStreamLicense.FK_B2N_ReportStreamLicense_B2N_ReportStream
        public virtual System.Collections.Generic.ICollection<B2NTextParts> B2NTextParts { get; set; } // B2N_TextParts.FK_B2N_TextParts_B2N_ReportStream
        public virtual B2NEmployee B2NEmployee_AccGeneralSignId { get; set; } // FK_B2N_ReportStream_B2N_Employee1
        public virtual B2NEmployee B2NEmployee_ExecutorSignId { get; set; } // FK_B2N_ReportStream_B2N_Employee2
        public virtual B2NEmployee B2NEmployee_HeadSignId { get; set; } // FK_B2N_ReportStream_B2N_Employee
        public virtual B2NEnvoy B2NEnvoy { get; set; } // FK_B2N_ReportStream_B2N_Envoy
        public virtual B2NReportStreamType B2NReportStreamType { get; set; } // FK_B2N_ReportStream_B2N_ReportStreamType
        public virtual B2NStateAgencyOffice B2NStateAgencyOffice_Receiver2Id { get; set; } // FK_B2N_ReportStream_B2N_StateAgencyOffice1
        public virtual B2NStateAgencyOffice B2NStateAgencyOffice_ReceiverId { get; set; } // FK_B2N_ReportStream_B2N_StateAgencyOffice
        public virtual B2NTaxPayer B2NTaxPayer { get; set; } // FK_B2N_ReportStream_B2N_TaxPayer
        
        public B2NReportStream()
        {
            IsHeadSign = false;
            IsEnvoySign = false;
            IsAccGeneralSign = false;
            IsExecutorSign = false;
            AutoName = true;
            Archived = false;
            Issecondreceiver = false;
            this.B2NDocument = new System.Collections.Generic.List<B2NDocument>();
            this.B2NReportStreamLicense = new System.Collections.Generic.List<B2NReportStreamLicense>();
            this.B2NTextParts = new System.Collections.Generic.List<B2NTextParts>();
        }
    }
}
