/*
 * Holds one flat record that gathers, under a single Id, the fields of a report slot together with
 * its report stream, period and period level, document form and type, two receivers, the sender,
 * the taxpayer, a document and four signer roles. It has no logic: every member is a public
 * auto-property, so callers may fill and read it in any order. Apart from Id, every value-type
 * property is nullable and every string may be null, so an instance can carry a row in which any
 * of these groups is absent.
 */
using System;

namespace DrasaVex.Server.Factory.Main.PgSqlServer
{
    public class B2NVReportSlot
    {
        /// <summary>
        /// Id is the only non-nullable member; if never assigned it holds Guid.Empty rather than
        /// null, so a null test cannot show whether it was set.
        /// </summary>
        public Guid Id { get; set; }

        public Guid? ReportStreamId { get; set; }

        public string ReportStreamName { get; set; }

        public string ReportStreamKpp { get; set; }

        public string ReportStreamOkato { get; set; }

        public string ReportStreamOktmo { get; set; }

        public string ReportStreamFssSubcode { get; set; }

        public string ReportStreamTfomsNumber { get; set; }

        /// <summary>
        /// These four stream sign flags, like the document flags further down, are bool?, so each
        /// has three states: true, false and null (unknown or absent).
        /// </summary>
        public bool? ReportStreamIsHeadSign { get; set; }

        public bool? ReportStreamIsAccGeneralSign { get; set; }

        public bool? ReportStreamIsExecutorSign { get; set; }

        public bool? ReportStreamIsEnvoySign { get; set; }

        public Guid? ReportStreamSenderId { get; set; }

        public Guid? ReportStreamReceiverId { get; set; }

        /// <summary>
        /// Receiver2Id has its own code, INN, KPP, type and names further down, repeating the first
        /// receiver's set one to one.
        /// </summary>
        public Guid? ReportStreamReceiver2Id { get; set; }

        public Guid? ReportStreamTypeId { get; set; }

        public string ReportStreamTypeName { get; set; }

        public int? ReportStreamTypeCode { get; set; }

        public string ReportPeriodLevelName { get; set; }

        public string ReportPeriodLevelAlias { get; set; }

        public string ReportPeriodLevelAltName { get; set; }

        public string ReportPeriodLevelType { get; set; }

        public int? ReportPeriodLevelNavOrderNum { get; set; }

        public bool? ReportPeriodLevelVisible { get; set; }

        /// <summary>
        /// Both period dates are optional, and nothing here checks that the begin date precedes the
        /// end date.
        /// </summary>
        public DateTime? ReportPeriodBeginDate { get; set; }

        public DateTime? ReportPeriodEndDate { get; set; }

        /// <summary>
        /// A short holds values from -32768 to 32767.
        /// </summary>
        public short? ReportPeriodIndex { get; set; }

        public string ReportPeriodAlias { get; set; }

        public Guid? ReportLevelId { get; set; }

        /// <summary>
        /// SlotDateOfReport and SlotDateOfReportFl are set independently; neither is derived from
        /// the other.
        /// </summary>
        public DateTime? SlotDateOfReport { get; set; }

        public DateTime? SlotDateOfReportFl { get; set; }

        public Guid? DocFormId { get; set; }

        public Guid? ReportPeriodId { get; set; }

        public string DocTypeTypeName { get; set; }

        public string DocTypeDescription { get; set; }

        public string DocTypeRegularName { get; set; }

        public string DocTypeKnd { get; set; }

        public int? DocTypeOrderNum { get; set; }

        public string DocFormNum { get; set; }

        public DateTime? DocFormBeginDate { get; set; }

        public DateTime? DocFormEndDate { get; set; }

        /// <summary>
        /// DocFormDocTypeId and DocTypeId below are separate properties, and nothing in this class
        /// keeps them equal.
        /// </summary>
        public Guid? DocFormDocTypeId { get; set; }

        public string SlotName { get; set; }

        public bool? CanCorrect { get; set; }

        public bool? CanInstantiate { get; set; }

        public string StateAgencyCode { get; set; }

        public string ReportStreamReceiverInn { get; set; }

        public string ReportStreamReceiverKpp { get; set; }

        public short? ReportStreamReceiverType { get; set; }

        public string ReportStreamReceiverShortName { get; set; }

        public string ReportStreamReceiverFullName { get; set; }

        public string StateAgencyOfficeShortName { get; set; }

        public string StateAgency2Code { get; set; }

        public string ReportStreamReceiver2Inn { get; set; }

        public string ReportStreamReceiver2Kpp { get; set; }

        public short? ReportStreamReceiver2Type { get; set; }

        public string ReportStreamReceiver2ShortName { get; set; }

        public string ReportStreamReceiver2FullName { get; set; }

        public string StateAgency2OfficeShortName { get; set; }

        /// <summary>
        /// StreamSenderSubjectId is kept apart from ReportStreamSenderId above, and the class does
        /// not tie the two together.
        /// </summary>
        public Guid? StreamSenderSubjectId { get; set; }

        public string StreamSenderInn { get; set; }

        public string StreamSenderKpp { get; set; }

        public short? StreamSenderType { get; set; }

        public string StreamSenderShortName { get; set; }

        public string StreamSenderFullName { get; set; }

        public bool? TaxPayerArchived { get; set; }

        public short? TaxPayerType { get; set; }

        /// <summary>
        /// TaxPayerId and DocTaxPayerId further down are also independent values.
        /// </summary>
        public Guid? TaxPayerId { get; set; }

        public Guid? TaxPayerSubjectId { get; set; }

        public string TaxPayerInn { get; set; }

        public string TaxPayerKpp { get; set; }

        public short? TaxPayerSubjectType { get; set; }

        public string TaxPayerShortName { get; set; }

        public string TaxPayerFullName { get; set; }

        public Guid? DocId { get; set; }

        public int? DocStatus { get; set; }

        public int? DocNumber { get; set; }

        public DateTime? DocSigningDate { get; set; }

        public short? DocKonStatus { get; set; }

        /// <summary>
        /// Stored as a string rather than a Guid, so no format check happens when it is assigned.
        /// </summary>
        public string DocKondcGuid { get; set; }

        public int? DocInstanceNumber { get; set; }

        public int? DocCorrectionNumber { get; set; }

        public Guid? DocTypeId { get; set; }

        public bool? DocIsHeadSign { get; set; }

        public Guid? DocHeadSignId { get; set; }

        public bool? DocIsAccGeneralSign { get; set; }

        public Guid? DocAccGeneralSignId { get; set; }

        public bool? DocIsExecutorSign { get; set; }

        public Guid? DocExecutorSignId { get; set; }

        public bool? DocIsEnvoySign { get; set; }

        public Guid? DocEnvoySignId { get; set; }

        public Guid? DocTaxPayerId { get; set; }

        public string DocNote { get; set; }

        /// <summary>
        /// These three statuses are raw short codes; their meaning is not defined in this class.
        /// </summary>
        public short? CalcStatus { get; set; }

        public short? CheckStatus { get; set; }

        public short? XsdCheckStatus { get; set; }

        /// <summary>
        /// Each signer role carries a subject id and short name that pair with the matching
        /// Doc...SignId above, though nothing here enforces that pairing.
        /// </summary>
        public Guid? DocHeadSignSubjectId { get; set; }

        public string DocHeadSignShortName { get; set; }

        public Guid? DocAccGeneralSignSubjectId { get; set; }

        public string DocAccGeneralSignShortName { get; set; }

        public Guid? DocExecutorSignSubjectId { get; set; }

        public string DocExecutorSignShortName { get; set; }

        public Guid? DocEnvoySignSubjectId { get; set; }

        public string DocEnvoySignShortName { get; set; }

    }
}
