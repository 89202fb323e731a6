namespace DrasaVex.Server.Factory.Main.SqlServer
{
    using System;
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("EF.Reverse.POCO.Generator", "2.19.1.0")]
    public partial class B2NVNavSlotDoc
    {
        public System.Guid ReportStreamId { get; set; }
        public System.Guid LevelId { get; set; }
        public string LevelType { get; set; }
        public string LevelName { get; set; }
        public Nullable<short> PeriodIndex { get; set; }
        public string PeriodAlias { get; set; }
        public System.Guid TaxPayerId { get; set; }
        public System.Guid ReportPeriodId { get; set; }
        public string SlotName { get; set; }
        public int InstanceNumber { get; set; }
        public int CorrectionNumber { get; set; }
        public short DocStatus { get; set; }
        public string KonDcGuid { get; set; }
        public short KonStatus { get; set; }
        public short FssStatus { get; set; }
        public int DocNumber { get; set; }
        public Nullable<System.DateTime> SigningDate { get; set; }
        public System.Guid DocId { get; set; }
        public System.Guid DocFormId { get; set; }
        public Nullable<System.DateTime> DateOfReport { get; set; }
        public Nullable<System.DateTime> DateOfReportFl { get; set; }
        public int ReportStreamTypeCode { get; set; }
        public bool CanCorrect { get; set; }
        public bool CanInstantiate { get; set; }
        public string ExportFormatType { get; set; }
        public Nullable<System.Guid> ScatterToDocTypeId { get; set; }
        public bool IsHeadSign { get; set; }
        public bool IsAccGeneralSign { get; set; }
        public string HeadSign { get; set; }
        public string AccSign { get; set; }
        public string ExecSign { get; set; }
        public string EnvoySign { get; set; }
        public string DocFormNum { get; set; }
        public System.Guid DocTypeId { get; set; }
        public string DocTypeName { get; set; }
        public string DocTypeDescription { get; set; }
        public string Knd { get; set; }
        public string FolderName { get; set; }
        public Nullable<System.DateTime> PeriodEndDate { get; set; }
        public string DeliveryKpp { get; set; }
        public string ReceiverCode { get; set; }
        public string ReceiverCode2 { get; set; }
        public System.Guid TpSubjectId { get; set; }
        public bool IsEnvoySign { get; set; }
        public bool IsExecutorSign { get; set; }
        public Nullable<System.Guid> HeadSignId { get; set; }
        public Nullable<System.Guid> AccGeneralSignId { get; set; }
        public Nullable<System.Guid> EnvoySignId { get; set; }
        public Nullable<System.Guid> ExecutorSignId { get; set; }
        public byte Unit { get; set; }
        public Nullable<System.DateTime> RegDate { get; set; }
        public string DocNote { get; set; }
        public bool RsArchived { get; set; }
        public bool TpArchived { get; set; }
        public int OrderNum { get; set; }
        public Nullable<bool> AllowedHead { get; set; }
        public Nullable<bool> AllowedBranch { get; set; }
        public int IsError { get; set; }
        public Nullable<System.Guid> ProfDetailId { get; set; }
        public bool ObsoleteFormNotify { get; set; }
        public Nullable<bool> IsActualDocForm { get; set; }
        public Nullable<short> TaxPayerType { get; set; }
        public byte CalcStatus { get; set; }
        public byte CheckStatus { get; set; }
        public byte XsdCheckStatus { get; set; }
        public bool Issecondreceiver { get; set; }
        public Nullable<int> DocNumberB2W { get; set; }
        public Nullable<short> TksStatus { get; set; }
        public Nullable<System.DateTime> TksStatusDate { get; set; }
        public string TksService { get; set; }
        public string TksComment { get; set; }
    }
}
