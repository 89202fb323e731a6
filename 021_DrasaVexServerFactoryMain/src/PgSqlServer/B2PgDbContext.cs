/*
 * Declares part of an Entity Framework 6 DbContext that exposes one DbSet per entity type, so
 * queries and saves for every mapped table go through a single context instance. A static, lazily
 * filled PgSchema property reads a schema name from the PgSchema app setting, falls back to
 * "public", and caches the result for all instances. InitializePartial raises the command timeout
 * for the database commands this context issues. The class also implements IB2PgDbContext, so
 * callers can depend on that interface rather than on this concrete type.
 */
using System.Data.Entity;
using System.Data.Entity.Infrastructure;
using System.Data.Entity.ModelConfiguration;
using System.Configuration;

using Csla.Configuration;

namespace DrasaVex.Server.Factory.Main.PgSqlServer
{
    /// <summary>
    /// This file is use for Code-Snipet use   Code First with Existing Database
    /// http://www.entityframeworktutorial.net/code-first/code-first-using-existing-database.aspx
    /// </summary>

    public partial class B2PgDbContext : DbContext,IB2PgDbContext
    {
        /// <summary>
        /// Cache shared by all context instances and threads in the AppDomain. It is null until
        /// PgSchema is first read, and afterwards it always holds a non-empty string, so the
        /// configuration is consulted only until a value has been stored.
        /// </summary>
        private static string _pgSchema;

        /// <summary>
        /// This is the implementing half of a C# partial method. The body runs only where another
        /// part of this class invokes InitializePartial, so the timeout below applies only to
        /// contexts whose creation passes through that call.
        /// </summary>
        partial void InitializePartial()
        {
            // EF6 measures CommandTimeout in seconds, so each command issued through this context
            // may run up to 300 seconds (five minutes) before the provider aborts it with a
            // timeout exception. Leaving it null would fall back to the provider's default.
            Database.CommandTimeout = 300;
        }

        /// <summary>
        /// Static, so it can be read without a context instance. For example, with the appSettings
        /// key PgSchema set to "reports", the first call returns "reports"; with the key absent or
        /// empty, it returns "public". Because the result is cached, editing the setting while the
        /// AppDomain runs has no effect on later reads.
        /// </summary>
        public static string PgSchema
        {
            get
            {
                // Null and empty are treated alike. Neither branch below can store an empty value,
                // so every read after the first one that stores a value skips the configuration
                // lookup.
                if (string.IsNullOrEmpty(_pgSchema))
                {
                    // ConfigurationManager.AppSettings returns null for a missing key rather than
                    // throwing. The next test handles that case the same way as an empty value.
                    string pgSchema = ConfigurationManager.AppSettings["PgSchema"];
                    if (!string.IsNullOrEmpty(pgSchema))
                    {
                        _pgSchema = pgSchema;
                    }
                    else
                    {
                        // Fallback schema name used when the setting is missing or empty. A
                        // setting that holds only whitespace is not empty, so it is stored and
                        // returned as-is.
                        _pgSchema = "public";
                    }
                }

                return _pgSchema;
            }
        }



        /// <summary>
        /// EF6 discovers every public DbSet property that has a setter and assigns it when the
        /// context is constructed. That is why these properties are non-null without any
        /// initialization code here. Each one gives LINQ query access and Add/Remove change
        /// tracking for its entity type.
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

        /// <summary>
        /// Queries on any of these sets are translated to SQL and executed only when enumerated.
        /// Entities they return stay tracked by this context until it is disposed, so tracked state
        /// accumulates over a context's lifetime.
        /// </summary>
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

        /// <summary>
        /// To add an entity to the model, add a DbSet property of its type here or reference it
        /// from a type that is already mapped. EF builds the model for this context type at first
        /// use and caches it per AppDomain, so changes to this list take effect only after a
        /// restart.
        /// </summary>
        public DbSet<B2NWrntSubject> B2NWrntSubject { get; set; }
    }
}
