/*
 * An interface over the Entity Framework 6 context for the PostgreSQL database. It exposes one
 * settable DbSet per mapped entity, along with the usual DbContext members for saving, change
 * tracking, configuration, raw database access, per-entity entries, validation and untyped set
 * lookup. Queries start from a DbSet property or from Set. Changes to tracked entities reach the
 * database only when SaveChanges or SaveChangesAsync is called, and Entry, ChangeTracker and
 * Configuration control what that call writes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity;
using System.Data.Entity.Infrastructure;

namespace DrasaVex.Server.Factory.Main.PgSqlServer
{
    /// <summary>
    /// Like DbContext, an instance owns its connection and its tracked entities, so dispose it
    /// after the unit of work; entities loaded from it stop lazy loading once it is disposed.
    /// </summary>
    public interface IB2PgDbContext : IDisposable
    {
        /// <summary>
        /// When a DbContext subclass implements this interface, EF6 assigns each of these DbSet
        /// properties as the context is constructed; the setters let other code replace them.
        /// </summary>
        DbSet<B2NActiveClient> B2NActiveClient { get; set; }
        DbSet<B2NAddress> B2NAddress { get; set; }
        DbSet<B2NBank> B2NBank { get; set; }
        DbSet<B2NBigDataCell> B2NBigDataCell { get; set; }
        DbSet<B2NBigDataPart> B2NBigDataPart { get; set; }
        DbSet<B2NBigDataRow> B2NBigDataRow { get; set; }
        DbSet<B2NBranchOffice> B2NBranchOffice { get; set; }
        DbSet<B2NBudgetOrg> B2NBudgetOrg { get; set; }
        DbSet<B2NCertificate> B2NCertificate { get; set; }
        DbSet<B2NCertificateGroup> B2NCertificateGroup { get; set; }
        DbSet<B2NCertificateType> B2NCertificateType { get; set; }
        DbSet<B2NCrsSheet> B2NCrsSheet { get; set; }
        DbSet<B2NCrsSheetCell> B2NCrsSheetCell { get; set; }
        DbSet<B2NDictAttachmentSet> B2NDictAttachmentSet { get; set; }
        DbSet<B2NDictAttachmentType> B2NDictAttachmentType { get; set; }
        DbSet<B2NDocForm> B2NDocForm { get; set; }
        DbSet<B2NDocFormProfile> B2NDocFormProfile { get; set; }
        DbSet<B2NDocFormReceiver> B2NDocFormReceiver { get; set; }
        DbSet<B2NDocCollab> B2NDocCollab { get; set; }
        DbSet<B2NDocKeyValue> B2NDocKeyValue { get; set; }
        DbSet<B2NDocType> B2NDocType { get; set; }
        DbSet<B2NDocument> B2NDocument { get; set; }
        DbSet<B2NDocumentLock> B2NDocumentLock { get; set; }
        DbSet<B2NDynamicRow> B2NDynamicRow { get; set; }
        DbSet<B2NDynamicSheet> B2NDynamicSheet { get; set; }
        DbSet<B2NEmployee> B2NEmployee { get; set; }
        DbSet<B2NEmployeePosition> B2NEmployeePosition { get; set; }
        DbSet<B2NEnvoy> B2NEnvoy { get; set; }
        DbSet<B2NEventLog> B2NEventLog { get; set; }
        DbSet<B2NExternalAttribute> B2NExternalAttribute { get; set; }
        DbSet<B2NExternalLoadCell> B2NExternalLoadCell { get; set; }
        DbSet<B2NExternalLoadDoc> B2NExternalLoadDoc { get; set; }
        DbSet<B2NExternalTemplate> B2NExternalTemplate { get; set; }
        DbSet<B2NExternalUnloadCell> B2NExternalUnloadCell { get; set; }
        DbSet<B2NExternalUnloadDoc> B2NExternalUnloadDoc { get; set; }
        DbSet<B2NFavorite> B2NFavorite { get; set; }
        /// <summary>
        /// The workflow info factory reaches these rows through the B2NFile navigation on
        /// B2NWorkflowDocument instead of querying this set directly.
        /// </summary>
        DbSet<B2NFile> B2NFile { get; set; }
        DbSet<B2NFileType> B2NFileType { get; set; }
        DbSet<B2NForeignOrgRep> B2NForeignOrgRep { get; set; }
        DbSet<B2NFssDocCircles> B2NFssDocCircles { get; set; }
        DbSet<B2NIcrsAddress> B2NIcrsAddress { get; set; }
        DbSet<B2NIcrsCitizenship> B2NIcrsCitizenship { get; set; }
        DbSet<B2NIcrsControlPerson> B2NIcrsControlPerson { get; set; }
        DbSet<B2NIcrsDul> B2NIcrsDul { get; set; }
        DbSet<B2NIcrsLegalPerson> B2NIcrsLegalPerson { get; set; }
        DbSet<B2NIcrsPrivatePerson> B2NIcrsPrivatePerson { get; set; }
        DbSet<B2NIcrsThirdparty> B2NIcrsThirdparty { get; set; }
        DbSet<B2NIfatcaCitizenship> B2NIfatcaCitizenship { get; set; }
        DbSet<B2NIfatcaCountry> B2NIfatcaCountry { get; set; }
        DbSet<B2NIfatcaOwner> B2NIfatcaOwner { get; set; }
        DbSet<B2NIfatcaSubject> B2NIfatcaSubject { get; set; }
        DbSet<B2NIfatcaTin> B2NIfatcaTin { get; set; }
        DbSet<B2NImportLinkB2W> B2NImportLinkB2W { get; set; }
        DbSet<B2NInsurance> B2NInsurance { get; set; }
        DbSet<B2NKeAccount> B2NKeAccount { get; set; }
        DbSet<B2NKeCertificates> B2NKeCertificates { get; set; }
        DbSet<B2NKeOrganization> B2NKeOrganization { get; set; }
        DbSet<B2NKladrAbbrevs> B2NKladrAbbrevs { get; set; }
        DbSet<B2NKladrObjects> B2NKladrObjects { get; set; }
        DbSet<B2NLegalPerson> B2NLegalPerson { get; set; }
        DbSet<B2NLicenses> B2NLicenses { get; set; }
        DbSet<B2NNsiCbc> B2NNsiCbc { get; set; }
        DbSet<B2NNsiCbcHistory> B2NNsiCbcHistory { get; set; }
        DbSet<B2NNsiCountry> B2NNsiCountry { get; set; }
        DbSet<B2NNsiCurrency> B2NNsiCurrency { get; set; }
        DbSet<B2NNsiFatcaCountryCurrency> B2NNsiFatcaCountryCurrency { get; set; }
        DbSet<B2NNsiFatcaFfi> B2NNsiFatcaFfi { get; set; }
        DbSet<B2NNsiOkato> B2NNsiOkato { get; set; }
        DbSet<B2NNsiOkei> B2NNsiOkei { get; set; }
        DbSet<B2NNsiOkfs> B2NNsiOkfs { get; set; }
        DbSet<B2NNsiOkopf> B2NNsiOkopf { get; set; }
        DbSet<B2NNsiOkp> B2NNsiOkp { get; set; }
        DbSet<B2NNsiOkpd2> B2NNsiOkpd2 { get; set; }
        DbSet<B2NNsiOkved> B2NNsiOkved { get; set; }
        DbSet<B2NNsiRegion> B2NNsiRegion { get; set; }
        DbSet<B2NNsiTnved> B2NNsiTnved { get; set; }
        DbSet<B2NPermBlock> B2NPermBlock { get; set; }
        DbSet<B2NPermConnect> B2NPermConnect { get; set; }
        DbSet<B2NPermDocType> B2NPermDocType { get; set; }
        DbSet<B2NPermMultiBlock> B2NPermMultiBlock { get; set; }
        DbSet<B2NPermObject> B2NPermObject { get; set; }
        DbSet<B2NPfrAddress> B2NPfrAddress { get; set; }
        DbSet<B2NPfrCell> B2NPfrCell { get; set; }
        DbSet<B2NPfrEndFormOptions> B2NPfrEndFormOptions { get; set; }
        DbSet<B2NPfrError> B2NPfrError { get; set; }
        DbSet<B2NPfrPersons> B2NPfrPersons { get; set; }
        DbSet<B2NPfrSubdoc> B2NPfrSubdoc { get; set; }
        DbSet<B2NPfrVolume> B2NPfrVolume { get; set; }
        DbSet<B2NPrivatePerson> B2NPrivatePerson { get; set; }
        DbSet<B2NRelDocKeyValue> B2NRelDocKeyValue { get; set; }
        DbSet<B2NReportLevel> B2NReportLevel { get; set; }
        DbSet<B2NReportPeriod> B2NReportPeriod { get; set; }
        DbSet<B2NReportProfDetails> B2NReportProfDetails { get; set; }
        DbSet<B2NReportProfile> B2NReportProfile { get; set; }
        DbSet<B2NReportStream> B2NReportStream { get; set; }
        DbSet<B2NReportStreamLicense> B2NReportStreamLicense { get; set; }
        DbSet<B2NReportStreamOfrlictype> B2NReportStreamOfrlictype { get; set; }
        DbSet<B2NReportStreamType> B2NReportStreamType { get; set; }
        DbSet<B2NRole> B2NRole { get; set; }
        DbSet<B2NSelfEmployed> B2NSelfEmployed { get; set; }
        DbSet<B2NSettings> B2NSettings { get; set; }
        DbSet<B2NSlobObject> B2NSlobObject { get; set; }
        DbSet<B2NStateAgency> B2NStateAgency { get; set; }
        DbSet<B2NStateAgencyOffice> B2NStateAgencyOffice { get; set; }
        DbSet<B2NStateDc> B2NStateDc { get; set; }
        DbSet<B2NSubject> B2NSubject { get; set; }
        DbSet<B2NTaxPayer> B2NTaxPayer { get; set; }
        DbSet<B2NTextParts> B2NTextParts { get; set; }
        DbSet<B2NUser> B2NUser { get; set; }
        DbSet<B2NUserRole> B2NUserRole { get; set; }
        DbSet<B2NValues> B2NValues { get; set; }
        DbSet<B2NVBranchReportSlot> B2NVBranchReportSlot { get; set; }
        DbSet<B2NVersion> B2NVersion { get; set; }
        DbSet<B2NVlic> B2NVlic { get; set; }
        DbSet<B2NVNavPeriod> B2NVNavPeriod { get; set; }
        DbSet<B2NVNavReportSlot> B2NVNavReportSlot { get; set; }
        DbSet<B2NVNavReportSlotOk> B2NVNavReportSlotOk { get; set; }
        DbSet<B2NVNavSlotDoc> B2NVNavSlotDoc { get; set; }
        DbSet<B2NVNavSlotNodoc> B2NVNavSlotNodoc { get; set; }
        DbSet<B2NVReportSlot> B2NVReportSlot { get; set; }
        DbSet<B2NVStreamSenderReceiver> B2NVStreamSenderReceiver { get; set; }
        DbSet<B2NWarrant> B2NWarrant { get; set; }
        /// <summary>
        /// The workflow info factory filters this set by DocId and includes each row's B2NFile.
        /// </summary>
        DbSet<B2NWorkflowDocument> B2NWorkflowDocument { get; set; }
        DbSet<B2NWrntPower> B2NWrntPower { get; set; }
        DbSet<B2NWrntPowerPlace> B2NWrntPowerPlace { get; set; }
        DbSet<B2NWrntPowerType> B2NWrntPowerType { get; set; }
        DbSet<B2NWrntSubject> B2NWrntSubject { get; set; }

        /// <summary>
        /// Writes every pending insert, update and delete tracked by this instance in one database
        /// transaction and returns the number of state entries written. If validation on save
        /// fails, it throws before any SQL is sent.
        /// </summary>
        int SaveChanges();
        /// <summary>
        /// The async forms follow the same rules, but EF6 allows no other operation on the same
        /// context until the returned task completes.
        /// </summary>
        System.Threading.Tasks.Task<int> SaveChangesAsync();
        /// <summary>
        /// Cancelling the token abandons the save; the transaction rolls back and the tracked
        /// changes stay pending.
        /// </summary>
        System.Threading.Tasks.Task<int> SaveChangesAsync(System.Threading.CancellationToken cancellationToken);

        /// <summary>
        /// Lists the tracked entries with their states; with automatic change detection on, EF
        /// compares current values against the originals before saving and before some queries.
        /// </summary>
        DbChangeTracker ChangeTracker { get; }
        /// <summary>
        /// Holds per-instance switches such as lazy loading, proxy creation, automatic change
        /// detection and validation on save; changing one affects every later operation on this
        /// instance.
        /// </summary>
        DbContextConfiguration Configuration { get; }
        /// <summary>
        /// Gives raw SQL, connection and transaction access; rows changed through raw SQL are not
        /// reflected in entities already tracked.
        /// </summary>
        Database Database { get; }

        /// <summary>
        /// Returns the tracking entry for an entity; an untracked entity gets a Detached entry, and
        /// setting its State attaches it with that state.
        /// </summary>
        DbEntityEntry<TEntity> Entry<TEntity>(TEntity entity) where TEntity : class;
        /// <summary>
        /// The untyped form of Entry, for when the entity type is known only at runtime.
        /// </summary>
        DbEntityEntry Entry(object entity);

        /// <summary>
        /// Validates added and modified entities without saving and returns only the results that
        /// failed, so an empty sequence means that SaveChanges would pass validation.
        /// </summary>
        IEnumerable<System.Data.Entity.Validation.DbEntityValidationResult> GetValidationErrors();

        /// <summary>
        /// Looks up a set by runtime type; EF throws if the type is not part of the model.
        /// </summary>
        DbSet Set(Type entityType);
        /// <summary>
        /// Gives the same set as the matching property above for any mapped type, which lets
        /// generic code work without naming a property.
        /// </summary>
        DbSet<TEntity> Set<TEntity>() where TEntity : class;

        /// <summary>
        /// Declared again so that it can be called through the interface type.
        /// </summary>
        string ToString();
    }
}
