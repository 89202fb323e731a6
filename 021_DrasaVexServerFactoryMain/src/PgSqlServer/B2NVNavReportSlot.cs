/*
 * Holds one record of report-slot data as a mutable property bag with no behaviour of its own.
 * Callers create it with the empty constructor and then set or read any property in any order.
 */
using System;


namespace DrasaVex.Server.Factory.Main.PgSqlServer
{
	public class B2NVNavReportSlot
	{
#pragma warning disable 1591

		#region Properties
		/// <summary>
		/// Id is the only property that cannot hold null, so a new instance keeps its type's
		/// default value until a caller assigns one.
		/// </summary>
		public System.Guid Id { get; set; }
		public System.Guid? ReportStreamId { get; set; }
		public System.Guid? LevelId { get; set; }
		public string LevelType { get; set; }
		public string LevelName { get; set; }
		public short? PeriodIndex { get; set; }
		public string PeriodAlias { get; set; }
		public System.Guid? TaxPayerId { get; set; }
		public System.Guid? ReportPeriodId { get; set; }
		public string SlotName { get; set; }
		public int? InstanceNumber { get; set; }
		public int? CorrectionNumber { get; set; }
		public short? DocStatus { get; set; }
		public string KondcGuid { get; set; }
		public short? KonStatus { get; set; }
		public short? FssStatus { get; set; }
		public int? DocNumber { get; set; }
		/// <summary>
		/// The date properties are nullable, so a missing date stays null rather than becoming
		/// DateTime.MinValue.
		/// </summary>
		public DateTime? SigningDate { get; set; }
		public System.Guid? DocId { get; set; }
		public System.Guid? DocFormId { get; set; }
		public DateTime? DateOfReport { get; set; }
		public DateTime? DateOfReportFl { get; set; }
		public int? ReportStreamTypeCode { get; set; }
		public bool? CanCorrect { get; set; }
		public bool? CanInstantiate { get; set; }
		public string ExportFormatType { get; set; }
		public System.Guid? ScatterToDocTypeId { get; set; }
		/// <summary>
		/// The sign flags, sign strings and sign Ids further down are separate properties, and
		/// nothing in this class keeps them consistent with each other.
		/// </summary>
		public bool? IsHeadSign { get; set; }
		public bool? IsAccGeneralSign { get; set; }
		public string HeadSign { get; set; }
		public string AccSign { get; set; }
		public string ExecSign { get; set; }
		public string EnvoySign { get; set; }
		public string DocFormNum { get; set; }
		public System.Guid? DocTypeId { get; set; }
		public string DocTypeName { get; set; }
		public string DocTypeDescription { get; set; }
		public string Knd { get; set; }
		public string FolderName { get; set; }
		public DateTime? PeriodEndDate { get; set; }
		public string DeliveryKpp { get; set; }
		public string ReceiverCode { get; set; }
		public string ReceiverCode2 { get; set; }
		public System.Guid? TpSubjectId { get; set; }
		public bool? IsEnvoySign { get; set; }
		public bool? IsExecutorSign { get; set; }
		public System.Guid? HeadSignId { get; set; }
		public System.Guid? AccGeneralSignId { get; set; }
		public System.Guid? EnvoySignId { get; set; }
		public System.Guid? ExecutorSignId { get; set; }
		public short? Unit { get; set; }
		public DateTime? RegDate { get; set; }
		public string DocNote { get; set; }
		public bool? RsArchived { get; set; }
		public bool? TpArchived { get; set; }
		public int? OrderNum { get; set; }
		public bool? AllowedHead { get; set; }
		public bool? AllowedBranch { get; set; }
		public bool? IsError { get; set; }
		public System.Guid? ProfDetailId { get; set; }
		public bool? ObsoleteFormNotify { get; set; }
		public bool? IsActualDocForm { get; set; }
		public short? TaxPayerType { get; set; }
		public short? CalcStatus { get; set; }
		public short? CheckStatus { get; set; }
		public short? XsdCheckStatus { get; set; }
		/// <summary>
		/// The odd casing of Issecondreceiver is the real property name, and callers must spell it
		/// this way.
		/// </summary>
		public bool? Issecondreceiver { get; set; }
		public int? DocNumberB2W { get; set; }
		public short? TksStatus { get; set; }
		public DateTime? TksStatusDate { get; set; }
		public string TksService { get; set; }
		public string TksComment { get; set; }
		#endregion

		#region Constructors
		/// <summary>
		/// The constructor sets nothing, so each nullable property starts as null rather than false
		/// or zero. For example, a new slot's CanCorrect == true evaluates to false, and
		/// CanCorrect.Value throws InvalidOperationException until a value is assigned.
		/// </summary>
		public B2NVNavReportSlot() { }
		#endregion

#pragma warning restore 1591
	}

}
