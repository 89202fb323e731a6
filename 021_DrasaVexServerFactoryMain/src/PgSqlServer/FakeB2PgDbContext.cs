/*
 * Implements IB2PgDbContext without opening any connection of its own, so code written against
 * that interface can run with no database behind it. The constructor fills every DbSet property
 * with a FakeDbSet built from one or more entity property names, and Set<TEntity> later finds
 * those same properties by reflection, so a set reached by property or by type is the same object.
 * Save calls only count themselves and report one affected entry. Change tracking, configuration
 * and the Database handle stay null, per-entry and untyped access throw NotSupportedException, and
 * disposing does nothing, so an instance can still be used after Dispose.
 */
using System;
using System.Data.Entity;
using System.Data.Entity.Infrastructure;
using System.Data.Entity.Validation;
using System.Data.Common;
using System.Threading;
using System.Threading.Tasks;
using DrasaVex.CoreLib;
using DrasaVex.Server.Solver;
using NLog;
using DrasaVex.Core;
using DrasaVex.Domain;

namespace DrasaVex.Server.Factory.Main.PgSqlServer
{
    /// <summary>
    /// Each public DbSet property needs a matching assignment in the constructor; a property left
    /// out stays null, and Set&lt;TEntity&gt; for that entity type would then hand back that null
    /// instead of a set.
    /// </summary>
    public class FakeB2PgDbContext : IB2PgDbContext, IDisposable
    {
        #region Private Fields

		/// <summary>
		/// Only ever assigned null, so the ChangeTracker property always returns null; callers must
		/// test for null rather than expect an empty tracker.
		/// </summary>
		private DbChangeTracker _changeTracker;
		/// <summary>
		/// Likewise only ever null, so settings such as lazy loading or proxy creation cannot be
		/// read or changed through this context.
		/// </summary>
		private DbContextConfiguration _configuration;
		/// <summary>
		/// Always null, so any call such as Database.ExecuteSqlCommand made through this context
		/// fails with a NullReferenceException in the caller.
		/// </summary>
		private Database _database;
        
        /// <summary>
        /// Every set property has a public setter, so code can replace a set after construction;
        /// Set&lt;TEntity&gt; returns the replacement because it reads the property's current value
        /// on each call.
        /// </summary>
        public DbSet<B2NActiveClient> B2NActiveClient { get; set; }
        
        public DbSet<B2NAddress> B2NAddress { get; set; }
        
        public DbSet<B2NBank> B2NBank { get; set; }
        
        public DbSet<B2NBigDataCell> B2NBigDataCell { get; set; }
        
        public DbSet<B2NBigDataPart> B2NBigDataPart { get; set; }
        
        public DbSet<B2NBigDataRow> B2NBigDataRow { get; set; }
        
        public DbSet<B2NBranchOffice> B2NBranchOffice { get; set; }
        
        public DbSet<B2NBudgetOrg> B2NBudgetOrg { get; set; }
        
        public DbSet<B2NCertificate> B2NCertificate { get; set; }
        
        public DbSet<B2NCertificateGroup> B2NCertificateGroup { get; set; }
        
        public DbSet<B2NCertificateType> B2NCertificateType { get; set; }
        
        public DbSet<B2NCrsSheet> B2NCrsSheet { get; set; }
        
        public DbSet<B2NCrsSheetCell> B2NCrsSheetCell { get; set; }
        
        public DbSet<B2NDictAttachmentSet> B2NDictAttachmentSet { get; set; }
        
        public DbSet<B2NDictAttachmentType> B2NDictAttachmentType { get; set; }
        
        public DbSet<B2NDocForm> B2NDocForm { get; set; }
        
        public DbSet<B2NDocFormProfile> B2NDocFormProfile { get; set; }
        
        public DbSet<B2NDocFormReceiver> B2NDocFormReceiver { get; set; }
        
        public DbSet<B2NDocCollab> B2NDocCollab { get; set; }
        
        public DbSet<B2NDocKeyValue> B2NDocKeyValue { get; set; }
        
        public DbSet<B2NDocType> B2NDocType { get; set; }
        
        public DbSet<B2NDocument> B2NDocument { get; set; }
        
        public DbSet<B2NDocumentLock> B2NDocumentLock { get; set; }
        
        public DbSet<B2NDynamicRow> B2NDynamicRow { get; set; }
        
        public DbSet<B2NDynamicSheet> B2NDynamicSheet { get; set; }
        
        public DbSet<B2NEmployee> B2NEmployee { get; set; }
        
        public DbSet<B2NEmployeePosition> B2NEmployeePosition { get; set; }
        
        public DbSet<B2NEnvoy> B2NEnvoy { get; set; }
        
        public DbSet<B2NEventLog> B2NEventLog { get; set; }
        
        public DbSet<B2NExternalAttribute> B2NExternalAttribute { get; set; }
        
        public DbSet<B2NExternalLoadCell> B2NExternalLoadCell { get; set; }
        
        public DbSet<B2NExternalLoadDoc> B2NExternalLoadDoc { get; set; }
        
        public DbSet<B2NExternalTemplate> B2NExternalTemplate { get; set; }
        
        public DbSet<B2NExternalUnloadCell> B2NExternalUnloadCell { get; set; }
        
        public DbSet<B2NExternalUnloadDoc> B2NExternalUnloadDoc { get; set; }
        
        public DbSet<B2NFavorite> B2NFavorite { get; set; }
        
        public DbSet<B2NFile> B2NFile { get; set; }
        
        public DbSet<B2NFileType> B2NFileType { get; set; }
        
        public DbSet<B2NForeignOrgRep> B2NForeignOrgRep { get; set; }
        
        public DbSet<B2NFssDocCircles> B2NFssDocCircles { get; set; }
        
        public DbSet<B2NIcrsAddress> B2NIcrsAddress { get; set; }
        
        public DbSet<B2NIcrsCitizenship> B2NIcrsCitizenship { get; set; }
        
        public DbSet<B2NIcrsControlPerson> B2NIcrsControlPerson { get; set; }
        
        public DbSet<B2NIcrsDul> B2NIcrsDul { get; set; }
        
        public DbSet<B2NIcrsLegalPerson> B2NIcrsLegalPerson { get; set; }
        
        public DbSet<B2NIcrsPrivatePerson> B2NIcrsPrivatePerson { get; set; }
        
        public DbSet<B2NIcrsThirdparty> B2NIcrsThirdparty { get; set; }
        
        public DbSet<B2NIfatcaCitizenship> B2NIfatcaCitizenship { get; set; }
        
        public DbSet<B2NIfatcaCountry> B2NIfatcaCountry { get; set; }
        
        public DbSet<B2NIfatcaOwner> B2NIfatcaOwner { get; set; }
        
        public DbSet<B2NIfatcaSubject> B2NIfatcaSubject { get; set; }
        
        public DbSet<B2NIfatcaTin> B2NIfatcaTin { get; set; }
        
        public DbSet<B2NImportLinkB2W> B2NImportLinkB2W { get; set; }
        
        public DbSet<B2NInsurance> B2NInsurance { get; set; }
        
        public DbSet<B2NKeAccount> B2NKeAccount { get; set; }
        
        public DbSet<B2NKeCertificates> B2NKeCertificates { get; set; }
        
        public DbSet<B2NKeOrganization> B2NKeOrganization { get; set; }
        
        public DbSet<B2NKladrAbbrevs> B2NKladrAbbrevs { get; set; }
        
        public DbSet<B2NKladrObjects> B2NKladrObjects { get; set; }
        
        public DbSet<B2NLegalPerson> B2NLegalPerson { get; set; }
        
        public DbSet<B2NLicenses> B2NLicenses { get; set; }
        
        public DbSet<B2NNsiCbc> B2NNsiCbc { get; set; }
        
        public DbSet<B2NNsiCbcHistory> B2NNsiCbcHistory { get; set; }
        
        public DbSet<B2NNsiCountry> B2NNsiCountry { get; set; }
        
        public DbSet<B2NNsiCurrency> B2NNsiCurrency { get; set; }
        
        public DbSet<B2NNsiFatcaCountryCurrency> B2NNsiFatcaCountryCurrency { get; set; }
        
        public DbSet<B2NNsiFatcaFfi> B2NNsiFatcaFfi { get; set; }
        
        public DbSet<B2NNsiOkato> B2NNsiOkato { get; set; }
        
        public DbSet<B2NNsiOkei> B2NNsiOkei { get; set; }
        
        public DbSet<B2NNsiOkfs> B2NNsiOkfs { get; set; }
        
        public DbSet<B2NNsiOkopf> B2NNsiOkopf { get; set; }
        
        public DbSet<B2NNsiOkp> B2NNsiOkp { get; set; }
        
        public DbSet<B2NNsiOkpd2> B2NNsiOkpd2 { get; set; }
        
        public DbSet<B2NNsiOkved> B2NNsiOkved { get; set; }
        
        public DbSet<B2NNsiRegion> B2NNsiRegion { get; set; }
        
        public DbSet<B2NNsiTnved> B2NNsiTnved { get; set; }
        
        public DbSet<B2NPermBlock> B2NPermBlock { get; set; }
        
        public DbSet<B2NPermConnect> B2NPermConnect { get; set; }
        
        public DbSet<B2NPermDocType> B2NPermDocType { get; set; }
        
        public DbSet<B2NPermMultiBlock> B2NPermMultiBlock { get; set; }
        
        public DbSet<B2NPermObject> B2NPermObject { get; set; }
        
        public DbSet<B2NPfrAddress> B2NPfrAddress { get; set; }
        
        public DbSet<B2NPfrCell> B2NPfrCell { get; set; }
        
        public DbSet<B2NPfrEndFormOptions> B2NPfrEndFormOptions { get; set; }
        
        public DbSet<B2NPfrError> B2NPfrError { get; set; }
        
        public DbSet<B2NPfrPersons> B2NPfrPersons { get; set; }
        
        public DbSet<B2NPfrSubdoc> B2NPfrSubdoc { get; set; }
        
        public DbSet<B2NPfrVolume> B2NPfrVolume { get; set; }
        
        public DbSet<B2NPrivatePerson> B2NPrivatePerson { get; set; }
        
        public DbSet<B2NRelDocKeyValue> B2NRelDocKeyValue { get; set; }
        
        public DbSet<B2NReportLevel> B2NReportLevel { get; set; }
        
        public DbSet<B2NReportPeriod> B2NReportPeriod { get; set; }

        public DbSet<B2NReportProfDetails> B2NReportProfDetails { get; set; }

        public DbSet<B2NReportProfile> B2NReportProfile { get; set; }
        
        public DbSet<B2NReportStream> B2NReportStream { get; set; }
        
        public DbSet<B2NReportStreamLicense> B2NReportStreamLicense { get; set; }
        
        public DbSet<B2NReportStreamOfrlictype> B2NReportStreamOfrlictype { get; set; }
        
        public DbSet<B2NReportStreamType> B2NReportStreamType { get; set; }
        
        public DbSet<B2NRole> B2NRole { get; set; }
        
        public DbSet<B2NSelfEmployed> B2NSelfEmployed { get; set; }
        
        public DbSet<B2NSettings> B2NSettings { get; set; }
        
        public DbSet<B2NSlobObject> B2NSlobObject { get; set; }
        
        public DbSet<B2NStateAgency> B2NStateAgency { get; set; }
        
        public DbSet<B2NStateAgencyOffice> B2NStateAgencyOffice { get; set; }
        
        public DbSet<B2NStateDc> B2NStateDc { get; set; }
        
        public DbSet<B2NSubject> B2NSubject { get; set; }
        
        public DbSet<B2NTaxPayer> B2NTaxPayer { get; set; }
        
        public DbSet<B2NTextParts> B2NTextParts { get; set; }
        
        public DbSet<B2NUser> B2NUser { get; set; }
        
        public DbSet<B2NUserRole> B2NUserRole { get; set; }
        
        public DbSet<B2NValues> B2NValues { get; set; }
        
        public DbSet<B2NVBranchReportSlot> B2NVBranchReportSlot { get; set; }
        
        public DbSet<B2NVersion> B2NVersion { get; set; }
        
        public DbSet<B2NVlic> B2NVlic { get; set; }
        
        public DbSet<B2NVNavPeriod> B2NVNavPeriod { get; set; }
        
        public DbSet<B2NVNavReportSlot> B2NVNavReportSlot { get; set; }
        
        public DbSet<B2NVNavReportSlotOk> B2NVNavReportSlotOk { get; set; }
        
        public DbSet<B2NVNavSlotDoc> B2NVNavSlotDoc { get; set; }
        
        public DbSet<B2NVNavSlotNodoc> B2NVNavSlotNodoc { get; set; }

        public DbSet<B2NVReportSlot> B2NVReportSlot { get; set; }

        public DbSet<B2NVStreamSenderReceiver> B2NVStreamSenderReceiver { get; set; }
        
        public DbSet<B2NWarrant> B2NWarrant { get; set; }
        
        public DbSet<B2NWorkflowDocument> B2NWorkflowDocument { get; set; }
        
        public DbSet<B2NWrntPower> B2NWrntPower { get; set; }
        
        public DbSet<B2NWrntPowerPlace> B2NWrntPowerPlace { get; set; }
        
        public DbSet<B2NWrntPowerType> B2NWrntPowerType { get; set; }
        
        public DbSet<B2NWrntSubject> B2NWrntSubject { get; set; }
        
        #endregion

        public FakeB2PgDbContext()
        {
            // These three fields are the only state besides the sets and the save counter; setting
            // them explicitly keeps ChangeTracker, Configuration and Database null from the start.
            _changeTracker = null;
            _configuration = null;
            _database = null;
            
            // The constructor argument is a list of entity property names given as string
            // literals; the compiler does not check them, so renaming the property on the entity
            // leaves the literal here unchanged and the two must be edited together.
            this.B2NActiveClient = new FakeDbSet<B2NActiveClient>("Id");
            
            this.B2NAddress = new FakeDbSet<B2NAddress>("Id");
            
            this.B2NBank = new FakeDbSet<B2NBank>("Id");
            
            this.B2NBigDataCell = new FakeDbSet<B2NBigDataCell>("Id");
            
            this.B2NBigDataPart = new FakeDbSet<B2NBigDataPart>("Id");
            
            this.B2NBigDataRow = new FakeDbSet<B2NBigDataRow>("Id");
            
            this.B2NBranchOffice = new FakeDbSet<B2NBranchOffice>("Id");
            
            this.B2NBudgetOrg = new FakeDbSet<B2NBudgetOrg>("Id");
            
            this.B2NCertificate = new FakeDbSet<B2NCertificate>("Id");
            
            this.B2NCertificateGroup = new FakeDbSet<B2NCertificateGroup>("Id");
            
            this.B2NCertificateType = new FakeDbSet<B2NCertificateType>("Id");
            
            this.B2NCrsSheet = new FakeDbSet<B2NCrsSheet>("Id");
            
            // Two names are passed here, CrsSheetId then CellKey, rather than the single Id most
            // sets receive; a cell is identified by the pair, not by one column.
            this.B2NCrsSheetCell = new FakeDbSet<B2NCrsSheetCell>("CrsSheetId", "CellKey");
            
            this.B2NDictAttachmentSet = new FakeDbSet<B2NDictAttachmentSet>("Id");
            
            this.B2NDictAttachmentType = new FakeDbSet<B2NDictAttachmentType>("Id");
            
            this.B2NDocForm = new FakeDbSet<B2NDocForm>("Id");
            
            // Three names in this order: DocFormId, TaxPayerType, StateAgencyType; keep the order
            // matching the entity if the list is edited.
            this.B2NDocFormProfile = new FakeDbSet<B2NDocFormProfile>("DocFormId", "TaxPayerType", "StateAgencyType");
            
            this.B2NDocFormReceiver = new FakeDbSet<B2NDocFormReceiver>("Id");
            
            this.B2NDocCollab = new FakeDbSet<B2NDocCollab>("Id");
            
            this.B2NDocKeyValue = new FakeDbSet<B2NDocKeyValue>("Id");
            
            this.B2NDocType = new FakeDbSet<B2NDocType>("Id");
            
            this.B2NDocument = new FakeDbSet<B2NDocument>("Id");
            
            this.B2NDocumentLock = new FakeDbSet<B2NDocumentLock>("Id");
            
            this.B2NDynamicRow = new FakeDbSet<B2NDynamicRow>("Id");
            
            this.B2NDynamicSheet = new FakeDbSet<B2NDynamicSheet>("Id");
            
            this.B2NEmployee = new FakeDbSet<B2NEmployee>("Id");
            
            this.B2NEmployeePosition = new FakeDbSet<B2NEmployeePosition>("Id");
            
            this.B2NEnvoy = new FakeDbSet<B2NEnvoy>("Id");
            
            this.B2NEventLog = new FakeDbSet<B2NEventLog>("Id");
            
            this.B2NExternalAttribute = new FakeDbSet<B2NExternalAttribute>("Id");
            
            this.B2NExternalLoadCell = new FakeDbSet<B2NExternalLoadCell>("Id");
            
            this.B2NExternalLoadDoc = new FakeDbSet<B2NExternalLoadDoc>("Id");
            
            this.B2NExternalTemplate = new FakeDbSet<B2NExternalTemplate>("Id");
            
            this.B2NExternalUnloadCell = new FakeDbSet<B2NExternalUnloadCell>("Id");
            
            this.B2NExternalUnloadDoc = new FakeDbSet<B2NExternalUnloadDoc>("Id");
            
            this.B2NFavorite = new FakeDbSet<B2NFavorite>("Id");
            
            this.B2NFile = new FakeDbSet<B2NFile>("Id");
            
            this.B2NFileType = new FakeDbSet<B2NFileType>("Id");
            
            this.B2NForeignOrgRep = new FakeDbSet<B2NForeignOrgRep>("Id");
            
            this.B2NFssDocCircles = new FakeDbSet<B2NFssDocCircles>("Id");
            
            this.B2NIcrsAddress = new FakeDbSet<B2NIcrsAddress>("Id");
            
            this.B2NIcrsCitizenship = new FakeDbSet<B2NIcrsCitizenship>("Id");
            
            this.B2NIcrsControlPerson = new FakeDbSet<B2NIcrsControlPerson>("Id");
            
            this.B2NIcrsDul = new FakeDbSet<B2NIcrsDul>("Id");
            
            this.B2NIcrsLegalPerson = new FakeDbSet<B2NIcrsLegalPerson>("Id");
            
            this.B2NIcrsPrivatePerson = new FakeDbSet<B2NIcrsPrivatePerson>("Id");
            
            this.B2NIcrsThirdparty = new FakeDbSet<B2NIcrsThirdparty>("Id");
            
            this.B2NIfatcaCitizenship = new FakeDbSet<B2NIfatcaCitizenship>("Id");
            
            this.B2NIfatcaCountry = new FakeDbSet<B2NIfatcaCountry>("Id");
            
            this.B2NIfatcaOwner = new FakeDbSet<B2NIfatcaOwner>("Id");
            
            this.B2NIfatcaSubject = new FakeDbSet<B2NIfatcaSubject>("Id");
            
            this.B2NIfatcaTin = new FakeDbSet<B2NIfatcaTin>("Id");
            
            // Uses B2NId rather than Id, the only set whose single name differs from Id in this
            // way.
            this.B2NImportLinkB2W = new FakeDbSet<B2NImportLinkB2W>("B2NId");
            
            this.B2NInsurance = new FakeDbSet<B2NInsurance>("Id");
            
            this.B2NKeAccount = new FakeDbSet<B2NKeAccount>("Id");
            
            this.B2NKeCertificates = new FakeDbSet<B2NKeCertificates>("Id");
            
            this.B2NKeOrganization = new FakeDbSet<B2NKeOrganization>("Id");
            
            this.B2NKladrAbbrevs = new FakeDbSet<B2NKladrAbbrevs>("Id");
            
            this.B2NKladrObjects = new FakeDbSet<B2NKladrObjects>("Id");
            
            this.B2NLegalPerson = new FakeDbSet<B2NLegalPerson>("Id");
            
            this.B2NLicenses = new FakeDbSet<B2NLicenses>("Id");
            
            this.B2NNsiCbc = new FakeDbSet<B2NNsiCbc>("Id");
            
            this.B2NNsiCbcHistory = new FakeDbSet<B2NNsiCbcHistory>("Id");
            
            this.B2NNsiCountry = new FakeDbSet<B2NNsiCountry>("Id");
            
            this.B2NNsiCurrency = new FakeDbSet<B2NNsiCurrency>("Id");
            
            this.B2NNsiFatcaCountryCurrency = new FakeDbSet<B2NNsiFatcaCountryCurrency>("Id");
            
            // Named by Giin instead of Id, so lookups in this set go by that string-like property.
            this.B2NNsiFatcaFfi = new FakeDbSet<B2NNsiFatcaFfi>("Giin");
            
            this.B2NNsiOkato = new FakeDbSet<B2NNsiOkato>("Id");
            
            this.B2NNsiOkei = new FakeDbSet<B2NNsiOkei>("Id");
            
            this.B2NNsiOkfs = new FakeDbSet<B2NNsiOkfs>("Id");
            
            this.B2NNsiOkopf = new FakeDbSet<B2NNsiOkopf>("Id");
            
            // This set and B2NNsiOkpd2 below use Code rather than Id as their name.
            this.B2NNsiOkp = new FakeDbSet<B2NNsiOkp>("Code");
            
            this.B2NNsiOkpd2 = new FakeDbSet<B2NNsiOkpd2>("Code");
            
            this.B2NNsiOkved = new FakeDbSet<B2NNsiOkved>("Id");
            
            this.B2NNsiRegion = new FakeDbSet<B2NNsiRegion>("Id");
            
            this.B2NNsiTnved = new FakeDbSet<B2NNsiTnved>("Id");
            
            this.B2NPermBlock = new FakeDbSet<B2NPermBlock>("Id");
            
            this.B2NPermConnect = new FakeDbSet<B2NPermConnect>("Id");
            
            this.B2NPermDocType = new FakeDbSet<B2NPermDocType>("Id");
            
            this.B2NPermMultiBlock = new FakeDbSet<B2NPermMultiBlock>("Id");
            
            this.B2NPermObject = new FakeDbSet<B2NPermObject>("Id");
            
            this.B2NPfrAddress = new FakeDbSet<B2NPfrAddress>("Id");
            
            // The longest list: seven names, SubdocId, Key, TableNum, LineNum, MiniNum, MicroNum,
            // NanoNum, so one cell is pinned down by all seven values together.
            this.B2NPfrCell = new FakeDbSet<B2NPfrCell>("SubdocId", "Key", "TableNum", "LineNum", "MiniNum", "MicroNum", "NanoNum");
            
            // Single name EndFormId, not Id.
            this.B2NPfrEndFormOptions = new FakeDbSet<B2NPfrEndFormOptions>("EndFormId");
            
            this.B2NPfrError = new FakeDbSet<B2NPfrError>("Id");
            
            this.B2NPfrPersons = new FakeDbSet<B2NPfrPersons>("Id");
            
            this.B2NPfrSubdoc = new FakeDbSet<B2NPfrSubdoc>("Id");
            
            this.B2NPfrVolume = new FakeDbSet<B2NPfrVolume>("Id");
            
            this.B2NPrivatePerson = new FakeDbSet<B2NPrivatePerson>("Id");
            
            // Two names, ParentId then ChildId, so one row links one parent to one child.
            this.B2NRelDocKeyValue = new FakeDbSet<B2NRelDocKeyValue>("ParentId", "ChildId");
            
            this.B2NReportLevel = new FakeDbSet<B2NReportLevel>("Id");
            
            this.B2NReportPeriod = new FakeDbSet<B2NReportPeriod>("Id");

            this.B2NReportProfDetails = new FakeDbSet<B2NReportProfDetails>("Id");

            this.B2NReportProfile = new FakeDbSet<B2NReportProfile>("Id");
            
            this.B2NReportStream = new FakeDbSet<B2NReportStream>("Id");
            
            this.B2NReportStreamLicense = new FakeDbSet<B2NReportStreamLicense>("Id");
            
            this.B2NReportStreamOfrlictype = new FakeDbSet<B2NReportStreamOfrlictype>("Id");
            
            this.B2NReportStreamType = new FakeDbSet<B2NReportStreamType>("Id");
            
            this.B2NRole = new FakeDbSet<B2NRole>("Id");
            
            this.B2NSelfEmployed = new FakeDbSet<B2NSelfEmployed>("Id");
            
            // Settings are named by Key, not Id.
            this.B2NSettings = new FakeDbSet<B2NSettings>("Key");
            
            this.B2NSlobObject = new FakeDbSet<B2NSlobObject>("Id");
            
            this.B2NStateAgency = new FakeDbSet<B2NStateAgency>("Id");
            
            this.B2NStateAgencyOffice = new FakeDbSet<B2NStateAgencyOffice>("Id");
            
            this.B2NStateDc = new FakeDbSet<B2NStateDc>("Id");
            
            this.B2NSubject = new FakeDbSet<B2NSubject>("Id");
            
            this.B2NTaxPayer = new FakeDbSet<B2NTaxPayer>("Id");
            
            this.B2NTextParts = new FakeDbSet<B2NTextParts>("Id");
            
            this.B2NUser = new FakeDbSet<B2NUser>("Id");
            
            // RoleId comes before UserId here; an edit that reorders them should match whatever
            // order the entity uses.
            this.B2NUserRole = new FakeDbSet<B2NUserRole>("RoleId", "UserId");
            
            // Named by DataKey rather than Id.
            this.B2NValues = new FakeDbSet<B2NValues>("DataKey");
            
            this.B2NVBranchReportSlot = new FakeDbSet<B2NVBranchReportSlot>("Id");
            
            // A pair, VersionNumber then Actual, rather than a numeric Id.
            this.B2NVersion = new FakeDbSet<B2NVersion>("VersionNumber", "Actual");
            
            this.B2NVlic = new FakeDbSet<B2NVlic>("Id");
            
            this.B2NVNavPeriod = new FakeDbSet<B2NVNavPeriod>("Id");
            
            this.B2NVNavReportSlot = new FakeDbSet<B2NVNavReportSlot>("Id");
            
            this.B2NVNavReportSlotOk = new FakeDbSet<B2NVNavReportSlotOk>("Id");
            
            this.B2NVNavSlotDoc = new FakeDbSet<B2NVNavSlotDoc>("Id");
            
            this.B2NVNavSlotNodoc = new FakeDbSet<B2NVNavSlotNodoc>("Id");

            this.B2NVReportSlot = new FakeDbSet<B2NVReportSlot>("Id");

            this.B2NVStreamSenderReceiver = new FakeDbSet<B2NVStreamSenderReceiver>("Id");
            
            this.B2NWarrant = new FakeDbSet<B2NWarrant>("Id");
            
            this.B2NWorkflowDocument = new FakeDbSet<B2NWorkflowDocument>("Id");
            
            this.B2NWrntPower = new FakeDbSet<B2NWrntPower>("Id");
            
            this.B2NWrntPowerPlace = new FakeDbSet<B2NWrntPowerPlace>("Id");
            
            this.B2NWrntPowerType = new FakeDbSet<B2NWrntPowerType>("Id");
            
            this.B2NWrntSubject = new FakeDbSet<B2NWrntSubject>("Id");
            
        }

        /// <summary>
        /// Starts at 0 for each new instance and goes up by one on every SaveChanges or
        /// SaveChangesAsync call; it counts calls, not saved rows, so a test can assert how many
        /// saves the code under test made.
        /// </summary>
        public int SaveChangesCount { get; private set; }

        /// <summary>
        /// Returns 1 on every call regardless of what was added or removed, so callers that check
        /// the affected count always see one entry written; nothing is persisted by this method.
        /// </summary>
        public int SaveChanges()
        {
            // Incremented before returning so the count is already updated when the caller
            // resumes.
            this.SaveChangesCount++;
            return 1;
        }

        /// <summary>
        /// The counter is raised synchronously before the task is even created, so a caller that
        /// never awaits the result is still counted.
        /// </summary>
        public Task<int> SaveChangesAsync()
        {
            this.SaveChangesCount++;
            // StartNew queues the lambda on the current task scheduler, so the result 1 arrives
            // asynchronously; awaiting it yields 1, matching SaveChanges.
            return Task<int>.Factory.StartNew(() => 1);
        }

        /// <summary>
        /// Same as the overload without a token, except the token is handed to StartNew and may
        /// cancel the returned task.
        /// </summary>
        public Task<int> SaveChangesAsync(CancellationToken cancellationToken)
        {
            // Counted before the token is looked at, so a call made with an already canceled token
            // still raises SaveChangesCount by one.
            this.SaveChangesCount++;
            // If the token is already canceled when StartNew runs, the lambda never executes and
            // the task ends canceled, so awaiting it throws a TaskCanceledException instead of
            // returning 1.
            return Task<int>.Factory.StartNew(() => 1, cancellationToken);
		}
		
        /// <summary>
        /// Empty because the context owns no connection or other resource; the sets are left as
        /// they are, so data placed in them stays reachable through any remaining reference.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
        }

        /// <summary>
        /// Calls the virtual overload with true, so a subclass that overrides Dispose(bool) gets
        /// its cleanup run; repeated calls are harmless since the base does nothing.
        /// </summary>
        public void Dispose()
        {
            this.Dispose(true);
        }
		
        /// <summary>
        /// Returns the field set to null in the constructor and never changed, so this is always
        /// null.
        /// </summary>
        public DbChangeTracker ChangeTracker
        {
            get
            {
                return this._changeTracker;
            }
        }

        /// <summary>
        /// Always null for the same reason; no configuration object exists to adjust.
        /// </summary>
        public DbContextConfiguration Configuration
        {
            get
            {
                return this._configuration;
            }
        }

        /// <summary>
        /// Always null; code that reaches for raw SQL or transactions through Database cannot run
        /// against this context.
        /// </summary>
        public Database Database
        {
            get
            {
                return this._database;
            }
        }

        /// <summary>
        /// Throws for every entity, so code paths that set entity state or read original values
        /// through Entry cannot be exercised with this context.
        /// </summary>
        public DbEntityEntry<TEntity> Entry<TEntity>(TEntity entity) where TEntity : class { throw new NotSupportedException("FakeB2PgDbContext tracks no entries"); }

        /// <summary>
        /// The untyped overload throws the same way as the generic one.
        /// </summary>
        public DbEntityEntry Entry(object entity) { throw new NotSupportedException("FakeB2PgDbContext tracks no entries"); }

        /// <summary>
        /// Returns a new empty array on each call, so validation always appears to pass, whatever
        /// the sets hold.
        /// </summary>
        public System.Collections.Generic.IEnumerable<DbEntityValidationResult> GetValidationErrors() { return new DbEntityValidationResult[0]; }

        /// <summary>
        /// Finds the set for TEntity by scanning this object's public properties with reflection;
        /// for example Set&lt;B2NBank&gt;() compares each property type with DbSet&lt;B2NBank&gt;,
        /// matches the B2NBank property and returns its current value.
        /// </summary>
        public DbSet<TEntity> Set<TEntity>() where TEntity : class
        {
            // The comparison is on the declared property type, not the runtime object, so it works
            // because each property is declared as DbSet<T> even though it holds a FakeDbSet; a
            // property declared with any other type would never match. The first match wins and
            // the scan runs again on every call.
            foreach (var p in GetType().GetProperties())
                if (p.PropertyType == typeof(DbSet<TEntity>)) return (DbSet<TEntity>)p.GetValue(this);
            // Reached when no property has type DbSet<TEntity>, for example for an entity type
            // with no set on this context; callers get null, not an exception.
            return null;
        }

        /// <summary>
        /// Only the generic Set&lt;TEntity&gt; is available; asking for a set by a runtime Type
        /// always throws NotSupportedException.
        /// </summary>
        public DbSet Set(Type entityType) { throw new NotSupportedException("FakeB2PgDbContext has only typed sets"); }
    }

}
