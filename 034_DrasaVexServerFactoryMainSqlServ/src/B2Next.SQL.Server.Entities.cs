#pragma warning disable 1591

namespace DrasaVex.Server.Factory.Main.SqlServer
{
    using System;
    using System.Data.Entity;
    using System.ComponentModel.DataAnnotations.Schema;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("EF.Reverse.POCO.Generator", "2.19.1.0")]
    public class B2NVReportSlot
    {
        public System.Guid ReportStreamId { get; set; }
        public string ReportStreamName { get; set; }
        public string ReportStreamKpp { get; set; }
        public string ReportStreamOkato { get; set; }
        public string ReportStreamOktmo { get; set; }
        public string ReportStreamFssSubcode { get; set; }
        public string ReportStreamTfomsNumber { get; set; }
        public bool ReportStreamIsHeadSign { get; set; }
        public bool ReportStreamIsAccGeneralSign { get; set; }
        public bool ReportStreamIsExecutorSign { get; set; }
        public bool ReportStreamIsEnvoySign { get; set; }
        public System.Guid ReportStreamSenderId { get; set; }
        public System.Guid ReportStreamReceiverId { get; set; }
        public System.Nullable<System.Guid> ReportStreamReceiver2Id { get; set; }
        public System.Guid ReportStreamTypeId { get; set; }
        public string ReportStreamTypeName { get; set; }
        public int ReportStreamTypeCode { get; set; }
        public string ReportPeriodLevelName { get; set; }
        public string ReportPeriodLevelAlias { get; set; }
        public string ReportPeriodLevelAltName { get; set; }
        public string ReportPeriodLevelType { get; set; }
        public System.Nullable<int> ReportPeriodLevelNavOrderNum { get; set; }
        public bool ReportPeriodLevelVisible { get; set; }
        public System.Nullable<System.DateTime> ReportPeriodBeginDate { get; set; }
        public System.Nullable<System.DateTime> ReportPeriodEndDate { get; set; }
        public System.Nullable<short> ReportPeriodIndex { get; set; }
        public string ReportPeriodAlias { get; set; }
        public System.Guid ReportLevelId { get; set; }
        public System.Nullable<System.DateTime> SlotDateOfReport { get; set; }
        public System.Nullable<System.DateTime> SlotDateOfReportFl { get; set; }
        public System.Nullable<System.Guid> DocFormId { get; set; }
        public System.Nullable<System.Guid> ReportPeriodId { get; set; }
        public string DocTypeTypeName { get; set; }
        public string DocTypeDescription { get; set; }
        public string DocTypeRegularName { get; set; }
        public string DocTypeKnd { get; set; }
        public int DocTypeOrderNum { get; set; }
        public string DocFormNum { get; set; }
        public System.DateTime DocFormBeginDate { get; set; }
        public System.Nullable<System.DateTime> DocFormEndDate { get; set; }
        public System.Guid DocFormDocTypeId { get; set; }
        public string SlotName { get; set; }
        public bool CanCorrect { get; set; }
        public bool CanInstantiate { get; set; }
        public string StateAgencyCode { get; set; }
        public string ReportStreamReceiverInn { get; set; }
        public string ReportStreamReceiverKpp { get; set; }
        public short ReportStreamReceiverType { get; set; }
        public string ReportStreamReceiverShortName { get; set; }
        public string ReportStreamReceiverFullName { get; set; }
        public string StateAgencyOfficeShortName { get; set; }
        public string StateAgency2Code { get; set; }
        public string ReportStreamReceiver2Inn { get; set; }
        public string ReportStreamReceiver2Kpp { get; set; }
        public System.Nullable<short> ReportStreamReceiver2Type { get; set; }
        public string ReportStreamReceiver2ShortName { get; set; }
        public string ReportStreamReceiver2FullName { get; set; }
        public string StateAgency2OfficeShortName { get; set; }
        public System.Guid StreamSenderSubjectId { get; set; }
        public string StreamSenderInn { get; set; }
        public string StreamSenderKpp { get; set; }
        public short StreamSenderType { get; set; }
        public string StreamSenderShortName { get; set; }
        public string StreamSenderFullName { get; set; }
        public bool TaxPayerArchived { get; set; }
        public System.Nullable<short> TaxPayerType { get; set; }
        public System.Guid TaxPayerId { get; set; }
        public System.Guid TaxPayerSubjectId { get; set; }
        public string TaxPayerInn { get; set; }
        public string TaxPayerKpp { get; set; }
        public short TaxPayerSubjectType { get; set; }
        public string TaxPayerShortName { get; set; }
        public string TaxPayerFullName { get; set; }
        public System.Nullable<System.Guid> DocId { get; set; }
        public int DocStatus { get; set; }
        public System.Nullable<int> DocNumber { get; set; }
        public System.Nullable<System.DateTime> DocSigningDate { get; set; }
        public System.Nullable<short> DocKonStatus { get; set; }
        public byte[] DocVersion { get; set; }
        public string DocKonDcGuid { get; set; }
        public System.Nullable<int> DocInstanceNumber { get; set; }
        public System.Nullable<int> DocCorrectionNumber { get; set; }
        public System.Nullable<System.Guid> DocTypeId { get; set; }
        public System.Nullable<bool> DocIsHeadSign { get; set; }
        public System.Nullable<System.Guid> DocHeadSignId { get; set; }
        public System.Nullable<bool> DocIsAccGeneralSign { get; set; }
        public System.Nullable<System.Guid> DocAccGeneralSignId { get; set; }
        public System.Nullable<bool> DocIsExecutorSign { get; set; }
        public System.Nullable<System.Guid> DocExecutorSignId { get; set; }
        public System.Nullable<bool> DocIsEnvoySign { get; set; }
        public System.Nullable<System.Guid> DocEnvoySignId { get; set; }
        public System.Nullable<System.Guid> DocTaxPayerId { get; set; }
        public string DocNote { get; set; }
        public System.Nullable<byte> CalcStatus { get; set; }
        public System.Nullable<byte> CheckStatus { get; set; }
        public System.Nullable<byte> XsdCheckStatus { get; set; }
        public System.Nullable<System.Guid> DocHeadSignSubjectId { get; set; }
        public string DocHeadSignShortName { get; set; }
        public System.Nullable<System.Guid> DocAccGeneralSignSubjectId { get; set; }
        public string DocAccGeneralSignShortName { get; set; }
        public System.Nullable<System.Guid> DocExecutorSignSubjectId { get; set; }
        public string DocExecutorSignShortName { get; set; }
        public System.Nullable<System.Guid> DocEnvoySignSubjectId { get; set; }
        public string DocEnvoySignShortName { get; set; }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("EF.Reverse.POCO.Generator", "2.19.1.0")]
    public class B2NVStreamSenderReceiver
    {
        public System.Guid ReportStreamId { get; set; }
        public System.Guid SenderId { get; set; }
        public System.Nullable<System.Guid> ReceiverId { get; set; }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("EF.Reverse.POCO.Generator", "2.19.1.0")]
    public class B2NWarrant
    {
        public System.Guid Id { get; set; }
        public System.Guid SubjectId { get; set; }
        public string Caption { get; set; }
        public bool ShowInBranch { get; set; }
        public bool IsActive { get; set; }
        public string WrntNumber { get; set; }
        public System.Nullable<System.DateTime> DateBegin { get; set; }
        public System.Nullable<System.DateTime> DateEnd { get; set; }
        public System.Nullable<System.Guid> OriginSubjectId { get; set; }
        public System.Nullable<System.Guid> PrincipalLegalId { get; set; }
        public System.Nullable<System.Guid> PrincipalPrivateId { get; set; }
        public System.Nullable<System.Guid> LAgentSubjectId { get; set; }
        public System.Nullable<System.Guid> NAgentSubjectId { get; set; }
        public System.Nullable<System.Guid> LWitnessSubjectId { get; set; }
        public System.Nullable<System.Guid> NWitnessSubjectId { get; set; }
        public bool AutoCaption { get; set; }
        public string WrntSeries { get; set; }
        public bool SmartBranchData { get; set; }
        public bool SmartKppSusbst { get; set; }
        public short WarrantType { get; set; }
        public short PrincipalType { get; set; }
        public short AgentType { get; set; }
        public short WitnessType { get; set; }
        public System.Nullable<System.Guid> RepresentPrivateId { get; set; }
        public System.Nullable<System.Guid> RepresentLegalId { get; set; }
        public System.Nullable<System.Guid> EmployeeId { get; set; }
        public string WarrantGuid { get; set; }
        public byte ContoraType { get; set; }
        public System.Nullable<short> FormatVersion { get; set; }
        // Reverse navigation
        public virtual System.Collections.Generic.ICollection<B2NDocument> B2NDocument_AccGeneralWarrantId { get; set; }
        public virtual System.Collections.Generic.ICollection<B2NDocument> B2NDocument_EnvoyWarrantId { get; set; }
        public virtual System.Collections.Generic.ICollection<B2NWrntPowerPlace> B2NWrntPowerPlace { get; set; }

        // Foreign keys
        public virtual B2NEmployee B2NEmployee { get; set; }
        public virtual B2NSubject B2NSubject_OriginSubjectId { get; set; }
        public virtual B2NSubject B2NSubject_SubjectId { get; set; }
        public virtual B2NWrntSubject B2NWrntSubject_LAgentSubjectId { get; set; }
        public virtual B2NWrntSubject B2NWrntSubject_LWitnessSubjectId { get; set; }
        public virtual B2NWrntSubject B2NWrntSubject_NAgentSubjectId { get; set; }
        public virtual B2NWrntSubject B2NWrntSubject_NWitnessSubjectId { get; set; }
        public virtual B2NWrntSubject B2NWrntSubject_PrincipalLegalId { get; set; }
        public virtual B2NWrntSubject B2NWrntSubject_PrincipalPrivateId { get; set; }
        public virtual B2NWrntSubject B2NWrntSubject_RepresentLegalId { get; set; }
        public virtual B2NWrntSubject B2NWrntSubject_RepresentPrivateId { get; set; }

        public B2NWarrant()
        {
            WarrantType = 0;
            PrincipalType = 0;
            AgentType = 0;
            WitnessType = 0;
            ContoraType = 1;
            B2NDocument_AccGeneralWarrantId = new System.Collections.Generic.List<B2NDocument>();
            B2NDocument_EnvoyWarrantId = new System.Collections.Generic.List<B2NDocument>();
            this.B2NWrntPowerPlace = new System.Collections.Generic.List<B2NWrntPowerPlace>();
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("EF.Reverse.POCO.Generator", "2.19.1.0")]
    public class B2NWorkflowDocument
    {
        public System.Guid Id { get; set; }
        public string WorkflowCode { get; set; }
        public string DocumentCode { get; set; }
        public string DocumentName { get; set; }
        public System.Nullable<System.Guid> DocId { get; set; }
        public System.Nullable<System.Guid> ParentWorkflowDocId { get; set; }
        public System.Nullable<byte> LinkType { get; set; }
        public System.Nullable<System.Guid> DocFileId { get; set; }
        public System.Nullable<System.DateTime> ReceiverDate { get; set; }
        public string Knd { get; set; }
        // Reverse navigation
        public virtual System.Collections.Generic.ICollection<B2NWorkflowDocument> B2NWorkflowDocument2 { get; set; }

        // Foreign keys
        public virtual B2NDocument B2NDocument { get; set; }
        public virtual B2NFile B2NFile { get; set; }
        public virtual B2NWorkflowDocument B2NWorkflowDocument1 { get; set; }

        public B2NWorkflowDocument()
        {
            B2NWorkflowDocument2 = new System.Collections.Generic.List<B2NWorkflowDocument>();
        }
    }

    // <summary>
    // Таблица для записей состава полномочий
    // </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("EF.Reverse.POCO.Generator", "2.19.1.0")]
    public class B2NWrntPower
    {
        public System.Guid Id { get; set; } // основной ключ
        public int WrntPowerTypeId { get; set; }
        public System.Nullable<System.Guid> WrntPowerPlaceId { get; set; }

        // Foreign keys
        public virtual B2NWrntPowerPlace B2NWrntPowerPlace { get; set; }
        public virtual B2NWrntPowerType B2NWrntPowerType { get; set; }

        public B2NWrntPower()
        {
            Id = System.Guid.NewGuid();
        }
    }

    // <summary>
    // Таблица для хранения мест применения доверенностей. Служит для схранения данных о перечне ИФНС (ИМНС) России для представления П/О
    // </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("EF.Reverse.POCO.Generator", "2.19.1.0")]
    public class B2NWrntPowerPlace
    {
        public System.Guid Id { get; set; } // primary key
        public System.Nullable<System.Guid> WarrantId { get; set; }
        public string Inn { get; set; } // ИНН органа 
        public string Kpp { get; set; } // КПП органа 
        /// <summary>
        /// код ОКАТО
        /// </summary>
        public string Okato { get; set; }
        // Reverse navigation
        public virtual System.Collections.Generic.ICollection<B2NWrntPower> B2NWrntPower { get; set; }

        // Foreign keys
        public virtual B2NWarrant B2NWarrant { get; set; }

        public B2NWrntPowerPlace()
        {
            this.B2NWrntPower = new System.Collections.Generic.List<B2NWrntPower>();
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("EF.Reverse.POCO.Generator", "2.19.1.0")]
    public class B2NWrntPowerType
    {
        public int Id { get; set; } // ID
        public string Code { get; set; } // Код
        public string Name { get; set; } // Наименование
        // Reverse navigation
        public virtual System.Collections.Generic.ICollection<B2NWrntPower> B2NWrntPower { get; set; }

        public B2NWrntPowerType()
        {
            this.B2NWrntPower = new System.Collections.Generic.List<B2NWrntPower>();
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("EF.Reverse.POCO.Generator", "2.19.1.0")]
    public class B2NWrntSubject
    {
        public System.Guid Id { get; set; }
        public System.Nullable<int> PersonType { get; set; }
        public string FullName { get; set; }
        public string Inn { get; set; }
        public string Kpp { get; set; }
        public string Ogrn { get; set; }
        public System.Nullable<System.Guid> AddressId { get; set; }
        public string LeaderSurname { get; set; }
        public string LeaderName { get; set; }
        public string LeaderPatronymic { get; set; }
        public string LeaderInn { get; set; }
        public string LeaderPost { get; set; }
        public string Surname { get; set; }
        public string Name { get; set; }
        public string Patronymic { get; set; }
        public System.Nullable<int> CitizenshipId { get; set; }
        public System.Nullable<System.DateTime> BirthDate { get; set; }
        public System.Nullable<System.Guid> PassportId { get; set; }
        // Reverse navigation
        public virtual System.Collections.Generic.ICollection<B2NWarrant> B2NWarrant_LAgentSubjectId { get; set; }
        public virtual System.Collections.Generic.ICollection<B2NWarrant> B2NWarrant_LWitnessSubjectId { get; set; }
        public virtual System.Collections.Generic.ICollection<B2NWarrant> B2NWarrant_NAgentSubjectId { get; set; }
        public virtual System.Collections.Generic.ICollection<B2NWarrant> B2NWarrant_NWitnessSubjectId { get; set; }
        public virtual System.Collections.Generic.ICollection<B2NWarrant> B2NWarrant_PrincipalLegalId { get; set; }
        public virtual System.Collections.Generic.ICollection<B2NWarrant> B2NWarrant_PrincipalPrivateId { get; set; }
        public virtual System.Collections.Generic.ICollection<B2NWarrant> B2NWarrant_RepresentLegalId { get; set; }
        public virtual System.Collections.Generic.ICollection<B2NWarrant> B2NWarrant_RepresentPrivateId { get; set; }

        // Foreign keys
        public virtual B2NAddress B2NAddress { get; set; }
        public virtual B2NCertificate B2NCertificate { get; set; }
        public virtual B2NNsiCountry B2NNsiCountry { get; set; }

        public B2NWrntSubject()
        {
            B2NWarrant_LAgentSubjectId = new System.Collections.Generic.List<B2NWarrant>();
            B2NWarrant_LWitnessSubjectId = new System.Collections.Generic.List<B2NWarrant>();
            B2NWarrant_NAgentSubjectId = new System.Collections.Generic.List<B2NWarrant>();
            B2NWarrant_NWitnessSubjectId = new System.Collections.Generic.List<B2NWarrant>();
            B2NWarrant_PrincipalLegalId = new System.Collections.Generic.List<B2NWarrant>();
            B2NWarrant_PrincipalPrivateId = new System.Collections.Generic.List<B2NWarrant>();
            B2NWarrant_RepresentLegalId = new System.Collections.Generic.List<B2NWarrant>();
            B2NWarrant_RepresentPrivateId = new System.Collections.Generic.List<B2NWarrant>();
        }
    }

}
