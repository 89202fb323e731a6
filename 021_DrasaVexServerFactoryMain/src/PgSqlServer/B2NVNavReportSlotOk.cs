/*
 * Holds a flat record of 72 values, each in a private field with one matching public get/set
 * property. No member computes, validates, converts or links anything, so every value comes back
 * exactly as it was put in. Id is the only field that cannot hold null. Every other field is
 * either a Nullable value type or a string, so a caller can mark a value as absent instead of
 * receiving a made-up default. Callers fill the record by assigning properties and read it back
 * the same way; no order of assignment matters.
 */
using System;
using DrasaVex.Domain;
using Csla;
using System.ComponentModel.DataAnnotations;
using Npgsql;

namespace DrasaVex.Server.Factory.Main.PgSqlServer
{
    /// <summary>
    /// The class declares no base type and no constructor, so it gets only the implicit
    /// parameterless one. It also keeps object's reference equality: two instances holding
    /// identical values are not Equal and hash differently, so compare them field by field if
    /// needed.
    /// </summary>
    public class B2NVNavReportSlotOk
    {
        /// <summary>
        /// Id is a plain Guid, while every other field here and below starts as null in a new
        /// instance and stays null until its property is set.
        /// </summary>
        private Guid id;private Guid? reportStreamId;private Guid? levelId;private string levelType;
        private string levelName;private short? periodIndex;private string periodAlias;private Guid? taxPayerId;private Guid? reportPeriodId;
        /// <summary>
        /// kondcGuid is kept as a string rather than a Guid? like the other identifiers, so nothing
        /// parses it or checks its format, and any text is accepted.
        /// </summary>
        private string slotName;private int? instanceNumber;private int? correctionNumber;private short? docStatus;private string kondcGuid;
        /// <summary>
        /// docNumber and the docNumberB2W field declared further down are separate ints, and
        /// nothing in this class keeps them in step. Writing one leaves the other unchanged.
        /// </summary>
        private short? konStatus;private short? fssStatus;private int? docNumber;private DateTime? signingDate;
        /// <summary>
        /// dateOfReport and dateOfReportFl are independent DateTime? values. The setters store
        /// whatever DateTime the caller passes, including its Kind, with no time-zone conversion.
        /// </summary>
        private Guid? docId;private Guid? docFormId;private DateTime? dateOfReport;private DateTime? dateOfReportFl;private int? reportStreamTypeCode;
        private bool? canCorrect;private bool? canInstantiate;private string exportFormatType;private Guid? scatterToDocTypeId;
        /// <summary>
        /// The boolean sign flags, the sign texts and the sign Guid fields declared below are
        /// stored separately. Setting a flag to true does not fill the matching text or id, so a
        /// flag may be true while its companion fields are still null.
        /// </summary>
        private bool? isHeadSign;private bool? isAccGeneralSign;private string headSign;private string accSign;private string execSign;
        private string envoySign;private string docFormNum;private Guid? docTypeId;private string docTypeName; private string docTypeDescription;
        private string knd;private string folderName;private DateTime? periodEndDate;private string deliveryKpp; private string receiverCode;
        /// <summary>
        /// receiverCode2 is a second, independent string beside receiverCode. Neither falls back to
        /// the other when null.
        /// </summary>
        private string receiverCode2;private Guid? tpSubjectId;private bool? isEnvoySign;private bool? isExecutorSign;private Guid? headSignId;
        private Guid? accGeneralSignId;private Guid? envoySignId;private Guid? executorSignId;private short? unit;private DateTime? regDate;
        private string docNote;private bool? rsArchived;private bool? tpArchived;private int? orderNum;private bool? allowedHead;
        private bool? allowedBranch;private bool? isError;private Guid? profDetailId;private bool? obsoleteFormNotify;private bool? isActualDocForm;
        /// <summary>
        /// The status fields are raw short? numbers with no enum or range check here, so any short
        /// value is accepted, negatives included. For example, CalcStatus = -1 is stored and
        /// returned as -1.
        /// </summary>
        private short? taxPayerType;private short? calcStatus;private short? checkStatus;private short? xsdCheckStatus;private bool? issecondreceiver;
        private int? docNumberB2W; private short? tksStatus;private DateTime? tksStatusDate;private string tksService; private string tksComment;

        /// <summary>
        /// Every property from here to the end follows the same pattern: the getter returns the
        /// backing field and the setter overwrites it with no check. A new rule for a value
        /// therefore has to be added inside that property's setter, since no other code in this
        /// class touches the fields.
        /// </summary>
        public Guid Id { get { return this.id; } set { this.id = value; } }
        public Guid? ReportStreamId { get { return this.reportStreamId; } set { this.reportStreamId = value; } }
        public Guid? LevelId { get { return this.levelId; } set { this.levelId = value; } }
        public string LevelType { get { return this.levelType; } set { this.levelType = value; } }
        public string LevelName { get { return this.levelName; } set { this.levelName = value; } }
        public short? PeriodIndex { get { return this.periodIndex; } set { this.periodIndex = value; } }
        public string PeriodAlias { get { return this.periodAlias; } set { this.periodAlias = value; } }
        public Guid? TaxPayerId { get { return this.taxPayerId; } set { this.taxPayerId = value; } }
        public Guid? ReportPeriodId { get { return this.reportPeriodId; } set { this.reportPeriodId = value; } }
        public string SlotName { get { return this.slotName; } set { this.slotName = value; } }
        public int? InstanceNumber { get { return this.instanceNumber; } set { this.instanceNumber = value; } }
        public int? CorrectionNumber { get { return this.correctionNumber; } set { this.correctionNumber = value; } }
        /// <summary>
        /// DocStatus, KonStatus and FssStatus are unrelated short? values. Changing one does not
        /// affect the others.
        /// </summary>
        public short? DocStatus { get { return this.docStatus; } set { this.docStatus = value; } }
        public string KondcGuid { get { return this.kondcGuid; } set { this.kondcGuid = value; } }
        public short? KonStatus { get { return this.konStatus; } set { this.konStatus = value; } }
        public short? FssStatus { get { return this.fssStatus; } set { this.fssStatus = value; } }
        public int? DocNumber { get { return this.docNumber; } set { this.docNumber = value; } }
        public DateTime? SigningDate { get { return this.signingDate; } set { this.signingDate = value; } }
        public Guid? DocId { get { return this.docId; } set { this.docId = value; } }
        public Guid? DocFormId { get { return this.docFormId; } set { this.docFormId = value; } }
        public DateTime? DateOfReport { get { return this.dateOfReport; } set { this.dateOfReport = value; } }
        public DateTime? DateOfReportFl { get { return this.dateOfReportFl; } set { this.dateOfReportFl = value; } }
        public int? ReportStreamTypeCode { get { return this.reportStreamTypeCode; } set { this.reportStreamTypeCode = value; } }
        public bool? CanCorrect { get { return this.canCorrect; } set { this.canCorrect = value; } }
        public bool? CanInstantiate { get { return this.canInstantiate; } set { this.canInstantiate = value; } }
        public string ExportFormatType { get { return this.exportFormatType; } set { this.exportFormatType = value; } }
        public Guid? ScatterToDocTypeId { get { return this.scatterToDocTypeId; } set { this.scatterToDocTypeId = value; } }
        public bool? IsHeadSign { get { return this.isHeadSign; } set { this.isHeadSign = value; } }
        public bool? IsAccGeneralSign { get { return this.isAccGeneralSign; } set { this.isAccGeneralSign = value; } }
        public string HeadSign { get { return this.headSign; } set { this.headSign = value; } }
        public string AccSign { get { return this.accSign; } set { this.accSign = value; } }
        public string ExecSign { get { return this.execSign; } set { this.execSign = value; } }
        public string EnvoySign { get { return this.envoySign; } set { this.envoySign = value; } }
        public string DocFormNum { get { return this.docFormNum; } set { this.docFormNum = value; } }
        public Guid? DocTypeId { get { return this.docTypeId; } set { this.docTypeId = value; } }
        public string DocTypeName { get { return this.docTypeName; } set { this.docTypeName = value; } }
        public string DocTypeDescription { get { return this.docTypeDescription; } set { this.docTypeDescription = value; } }
        public string Knd { get { return this.knd; } set { this.knd = value; } }
        public string FolderName { get { return this.folderName; } set { this.folderName = value; } }
        public DateTime? PeriodEndDate { get { return this.periodEndDate; } set { this.periodEndDate = value; } }
        public string DeliveryKpp { get { return this.deliveryKpp; } set { this.deliveryKpp = value; } }
        public string ReceiverCode { get { return this.receiverCode; } set { this.receiverCode = value; } }
        public string ReceiverCode2 { get { return this.receiverCode2; } set { this.receiverCode2 = value; } }
        public Guid? TpSubjectId { get { return this.tpSubjectId; } set { this.tpSubjectId = value; } }
        public bool? IsEnvoySign { get { return this.isEnvoySign; } set { this.isEnvoySign = value; } }
        public bool? IsExecutorSign { get { return this.isExecutorSign; } set { this.isExecutorSign = value; } }
        public Guid? HeadSignId { get { return this.headSignId; } set { this.headSignId = value; } }
        public Guid? AccGeneralSignId { get { return this.accGeneralSignId; } set { this.accGeneralSignId = value; } }
        public Guid? EnvoySignId { get { return this.envoySignId; } set { this.envoySignId = value; } }
        public Guid? ExecutorSignId { get { return this.executorSignId; } set { this.executorSignId = value; } }
        public short? Unit { get { return this.unit; } set { this.unit = value; } }
        public DateTime? RegDate { get { return this.regDate; } set { this.regDate = value; } }
        public string DocNote { get { return this.docNote; } set { this.docNote = value; } }
        /// <summary>
        /// RsArchived and TpArchived are separate flags, and nothing here derives one from the
        /// other or from IsError.
        /// </summary>
        public bool? RsArchived { get { return this.rsArchived; } set { this.rsArchived = value; } }
        public bool? TpArchived { get { return this.tpArchived; } set { this.tpArchived = value; } }
        public int? OrderNum { get { return this.orderNum; } set { this.orderNum = value; } }
        public bool? AllowedHead { get { return this.allowedHead; } set { this.allowedHead = value; } }
        public bool? AllowedBranch { get { return this.allowedBranch; } set { this.allowedBranch = value; } }
        public bool? IsError { get { return this.isError; } set { this.isError = value; } }
        public Guid? ProfDetailId { get { return this.profDetailId; } set { this.profDetailId = value; } }
        public bool? ObsoleteFormNotify { get { return this.obsoleteFormNotify; } set { this.obsoleteFormNotify = value; } }
        /// <summary>
        /// IsActualDocForm and ObsoleteFormNotify are stored independently, so both can be true at
        /// the same time.
        /// </summary>
        public bool? IsActualDocForm { get { return this.isActualDocForm; } set { this.isActualDocForm = value; } }
        public short? TaxPayerType { get { return this.taxPayerType; } set { this.taxPayerType = value; } }
        public short? CalcStatus { get { return this.calcStatus; } set { this.calcStatus = value; } }
        public short? CheckStatus { get { return this.checkStatus; } set { this.checkStatus = value; } }
        public short? XsdCheckStatus { get { return this.xsdCheckStatus; } set { this.xsdCheckStatus = value; } }
        /// <summary>
        /// The property name keeps the all-lowercase spelling of its field. Callers must use
        /// Issecondreceiver exactly as written.
        /// </summary>
        public bool? Issecondreceiver { get { return this.issecondreceiver; } set { this.issecondreceiver = value; } }
        public int? DocNumberB2W { get { return this.docNumberB2W; } set { this.docNumberB2W = value; } }
        /// <summary>
        /// TksStatus and TksStatusDate are set separately. Assigning a new status does not stamp
        /// the date, so the caller must update both.
        /// </summary>
        public short? TksStatus { get { return this.tksStatus; } set { this.tksStatus = value; } }
        public DateTime? TksStatusDate { get { return this.tksStatusDate; } set { this.tksStatusDate = value; } }
        /// <summary>
        /// TksService and TksComment are free strings with no length or content limit enforced
        /// here. Null and any text are stored unchanged.
        /// </summary>
        public string TksService { get { return this.tksService; } set { this.tksService = value; } }
        public string TksComment { get { return this.tksComment; } set { this.tksComment = value; } }
    }
}
