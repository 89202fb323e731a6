/*
 * Holds one flat record as public auto-properties with no methods or attributes; apart from Id,
 * every value is a nullable value type or a string, so any of them may be unset.
 */
namespace DrasaVex.Server.Factory.Main.PgSqlServer {
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity.Spatial;

    
/// <summary>
/// Any caller can create an instance with the parameterless constructor and set any subset of
/// properties. Nothing checks that related values agree, so readers must treat every combination as
/// possible.
/// </summary>
public class B2NVNavSlotNodoc
{

    /// <summary>
    /// Id is the only Guid that cannot be null, so unlike the other identifiers here it always
    /// holds some value.
    /// </summary>
    public System.Guid Id { get; set; }

    public Nullable<System.Guid> ReportStreamId { get; set; }

    public Nullable<System.Guid> LevelId { get; set; }

    public string LevelType { get; set; }

    public string LevelName { get; set; }

    /// <summary>
    /// When set, PeriodIndex is limited to the short range, -32768 to 32767.
    /// </summary>
    public Nullable<short> PeriodIndex { get; set; }

    public string PeriodAlias { get; set; }

    public Nullable<System.Guid> TaxPayerId { get; set; }

    public Nullable<System.Guid> ReportPeriodId { get; set; }

    public string SlotName { get; set; }

    public Nullable<int> InstanceNumber { get; set; }

    public Nullable<int> CorrectionNumber { get; set; }

    public Nullable<short> DocStatus { get; set; }

    public string KondcGuid { get; set; }

    public Nullable<short> KonStatus { get; set; }

    public Nullable<short> FssStatus { get; set; }

    public Nullable<int> DocNumber { get; set; }

    /// <summary>
    /// Date values carry no rule about time zone or DateTimeKind, so callers decide how to
    /// interpret them.
    /// </summary>
    public Nullable<System.DateTime> SigningDate { get; set; }

    public Nullable<System.Guid> DocId { get; set; }

    public Nullable<System.Guid> DocFormId { get; set; }

    public Nullable<System.DateTime> DateOfReport { get; set; }

    public Nullable<System.DateTime> DateOfReportFl { get; set; }

    public Nullable<int> ReportStreamTypeCode { get; set; }

    /// <summary>
    /// Nullable bools have three states. A check such as CanCorrect == true treats null the same as
    /// false, while GetValueOrDefault() also yields false.
    /// </summary>
    public Nullable<bool> CanCorrect { get; set; }

    public Nullable<bool> CanInstantiate { get; set; }

    public string ExportFormatType { get; set; }

    public Nullable<System.Guid> ScatterToDocTypeId { get; set; }

    public Nullable<bool> IsHeadSign { get; set; }

    public Nullable<bool> IsAccGeneralSign { get; set; }

    public string HeadSign { get; set; }

    public string AccSign { get; set; }

    public string ExecSign { get; set; }

    public string EnvoySign { get; set; }

    public string DocFormNum { get; set; }

    public Nullable<System.Guid> DocTypeId { get; set; }

    public string DocTypeName { get; set; }

    public string DocTypeDescription { get; set; }

    public string Knd { get; set; }

    public string FolderName { get; set; }

    public Nullable<System.DateTime> PeriodEndDate { get; set; }

    public string DeliveryKpp { get; set; }

    public string ReceiverCode { get; set; }

    public string ReceiverCode2 { get; set; }

    public Nullable<System.Guid> TpSubjectId { get; set; }

    public Nullable<bool> IsEnvoySign { get; set; }

    public Nullable<bool> IsExecutorSign { get; set; }

    /// <summary>
    /// These sign ids are separate from the sign strings and the Is...Sign flags above, and nothing
    /// keeps them consistent with each other.
    /// </summary>
    public Nullable<System.Guid> HeadSignId { get; set; }

    public Nullable<System.Guid> AccGeneralSignId { get; set; }

    public Nullable<System.Guid> EnvoySignId { get; set; }

    public Nullable<System.Guid> ExecutorSignId { get; set; }

    public Nullable<short> Unit { get; set; }

    public Nullable<System.DateTime> RegDate { get; set; }

    public string DocNote { get; set; }

    public Nullable<bool> RsArchived { get; set; }

    public Nullable<bool> TpArchived { get; set; }

    public Nullable<int> OrderNum { get; set; }

    public Nullable<bool> AllowedHead { get; set; }

    public Nullable<bool> AllowedBranch { get; set; }

    public Nullable<bool> IsError { get; set; }

    public Nullable<System.Guid> ProfDetailId { get; set; }

    public Nullable<bool> ObsoleteFormNotify { get; set; }

    public Nullable<bool> IsActualDocForm { get; set; }

    public Nullable<short> TaxPayerType { get; set; }

    public Nullable<short> CalcStatus { get; set; }

    public Nullable<short> CheckStatus { get; set; }

    public Nullable<short> XsdCheckStatus { get; set; }

    public Nullable<bool> Issecondreceiver { get; set; }

    /// <summary>
    /// DocNumberB2W is independent of DocNumber; either can be set without the other.
    /// </summary>
    public Nullable<int> DocNumberB2W { get; set; }

    public Nullable<short> TksStatus { get; set; }

    /// <summary>
    /// TksStatusDate is not tied to TksStatus, so either can be null while the other holds a value.
    /// </summary>
    public Nullable<System.DateTime> TksStatusDate { get; set; }

    public string TksService { get; set; }

    public string TksComment { get; set; }

}

}
