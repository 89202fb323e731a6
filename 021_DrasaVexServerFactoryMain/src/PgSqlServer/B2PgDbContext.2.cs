using Npgsql;
using System;
using System.Data.Entity;
using System.Data.Entity.Infrastructure;

namespace DrasaVex.Server.Factory.Main.PgSqlServer
{
    public partial class B2PgDbContext : DbContext, IB2PgDbContext
    {
        #region Properties

        /// <summary>
        /// Each DbSet property reads and writes its own backing field, so a set assigned from
        /// outside replaces what Entity Framework queries through that property.
        /// </summary>
        public DbSet<B2NImportLinkB2W> B2NImportLinkB2W { get { return aig; } set { aig = value; } }
        public DbSet<B2NInsurance> B2NInsurance { get { return aih; } set { aih = value; } }
        public DbSet<B2NKeAccount> B2NKeAccount { get { return aii; } set { aii = value; } }
        public DbSet<B2NKeCertificates> B2NKeCertificates { get { return aij; } set { aij = value; } }
        public DbSet<B2NKeOrganization> B2NKeOrganization { get { return aik; } set { aik = value; } }
        public DbSet<B2NKladrAbbrevs> B2NKladrAbbrevs { get { return ail; } set { ail = value; } }
        public DbSet<B2NKladrObjects> B2NKladrObjects { get { return aim; } set { aim = value; } }
        public DbSet<B2NLegalPerson> B2NLegalPerson { get { return ain; } set { ain = value; } }
        public DbSet<B2NLicenses> B2NLicenses { get { return aio; } set { aio = value; } }
        public DbSet<B2NNsiCbc> B2NNsiCbc { get { return aip; } set { aip = value; } }
        public DbSet<B2NNsiCbcHistory> B2NNsiCbcHistory { get { return aiq; } set { aiq = value; } }
        public DbSet<B2NNsiCountry> B2NNsiCountry { get { return air; } set { air = value; } }
        public DbSet<B2NNsiCurrency> B2NNsiCurrency { get { return ais; } set { ais = value; } }
        public DbSet<B2NNsiFatcaCountryCurrency> B2NNsiFatcaCountryCurrency { get { return ait; } set { ait = value; } }
        public DbSet<B2NNsiFatcaFfi> B2NNsiFatcaFfi { get { return aiu; } set { aiu = value; } }
        public DbSet<B2NNsiOkato> B2NNsiOkato { get { return aiv; } set { aiv = value; } }
        public DbSet<B2NNsiOkei> B2NNsiOkei { get { return aiw; } set { aiw = value; } }
        public DbSet<B2NNsiOkfs> B2NNsiOkfs { get { return aix; } set { aix = value; } }
        public DbSet<B2NNsiOkopf> B2NNsiOkopf { get { return aiy; } set { aiy = value; } }
        public DbSet<B2NNsiOkp> B2NNsiOkp { get { return aiz; } set { aiz = value; } }
        public DbSet<B2NNsiOkpd2> B2NNsiOkpd2 { get { return aja; } set { aja = value; } }
        public DbSet<B2NNsiOkved> B2NNsiOkved { get { return ajb; } set { ajb = value; } }
        public DbSet<B2NNsiRegion> B2NNsiRegion { get { return ajc; } set { ajc = value; } }
        public DbSet<B2NNsiTnved> B2NNsiTnved { get { return ajd; } set { ajd = value; } }
        public DbSet<B2NPermBlock> B2NPermBlock { get { return aje; } set { aje = value; } }
        public DbSet<B2NPermConnect> B2NPermConnect { get { return ajf; } set { ajf = value; } }
        public DbSet<B2NPermDocType> B2NPermDocType { get { return ajg; } set { ajg = value; } }
        public DbSet<B2NPermMultiBlock> B2NPermMultiBlock { get { return ajh; } set { ajh = value; } }
        public DbSet<B2NPermObject> B2NPermObject { get { return aji; } set { aji = value; } }
        public DbSet<B2NPfrAddress> B2NPfrAddress { get { return ajj; } set { ajj = value; } }
        public DbSet<B2NPfrCell> B2NPfrCell { get { return ajk; } set { ajk = value; } }
        public DbSet<B2NPfrEndFormOptions> B2NPfrEndFormOptions { get { return ajl; } set { ajl = value; } }
        public DbSet<B2NPfrError> B2NPfrError { get { return ajm; } set { ajm = value; } }
        public DbSet<B2NPfrPersons> B2NPfrPersons { get { return ajn; } set { ajn = value; } }
        public DbSet<B2NPfrSubdoc> B2NPfrSubdoc { get { return ajo; } set { ajo = value; } }
        public DbSet<B2NPfrVolume> B2NPfrVolume { get { return ajp; } set { ajp = value; } }
        public DbSet<B2NPrivatePerson> B2NPrivatePerson { get { return ajq; } set { ajq = value; } }
        public DbSet<B2NRelDocKeyValue> B2NRelDocKeyValue { get { return ajr; } set { ajr = value; } }
        public DbSet<B2NReportLevel> B2NReportLevel { get { return ajs; } set { ajs = value; } }
        public DbSet<B2NReportPeriod> B2NReportPeriod { get { return ajt; } set { ajt = value; } }
        public DbSet<B2NReportProfDetails> B2NReportProfDetails { get { return aju; } set { aju = value; } }
        public DbSet<B2NReportProfile> B2NReportProfile { get { return ajv; } set { ajv = value; } }
        public DbSet<B2NReportStream> B2NReportStream { get { return ajw; } set { ajw = value; } }
        public DbSet<B2NReportStreamLicense> B2NReportStreamLicense { get { return ajx; } set { ajx = value; } }
        public DbSet<B2NReportStreamOfrlictype> B2NReportStreamOfrlictype { get { return ajy; } set { ajy = value; } }
        public DbSet<B2NReportStreamType> B2NReportStreamType { get { return ajz; } set { ajz = value; } }
        public DbSet<B2NRole> B2NRole { get { return aka; } set { aka = value; } }
        public DbSet<B2NSelfEmployed> B2NSelfEmployed { get { return akb; } set { akb = value; } }
        public DbSet<B2NSettings> B2NSettings { get { return akc; } set { akc = value; } }
        public DbSet<B2NSlobObject> B2NSlobObject { get { return akd; } set { akd = value; } }
        public DbSet<B2NStateAgency> B2NStateAgency { get { return ake; } set { ake = value; } }
        public DbSet<B2NStateAgencyOffice> B2NStateAgencyOffice { get { return akf; } set { akf = value; } }
        public DbSet<B2NStateDc> B2NStateDc { get { return akg; } set { akg = value; } }
        public DbSet<B2NSubject> B2NSubject { get { return akh; } set { akh = value; } }
        public DbSet<B2NTaxPayer> B2NTaxPayer { get { return aki; } set { aki = value; } }
        public DbSet<B2NTextParts> B2NTextParts { get { return akj; } set { akj = value; } }
        public DbSet<B2NUser> B2NUser { get { return akk; } set { akk = value; } }
        public DbSet<B2NUserRole> B2NUserRole { get { return akl; } set { akl = value; } }
        public DbSet<B2NValues> B2NValues { get { return akm; } set { akm = value; } }
        /// <summary>
        /// The sets whose names start with B2NV after the prefix are mapped like tables, and
        /// nothing in this class stops writes to them. Whether saving changes works for them
        /// depends on the database objects behind them.
        /// </summary>
        public DbSet<B2NVBranchReportSlot> B2NVBranchReportSlot { get { return akn; } set { akn = value; } }
        public DbSet<B2NVersion> B2NVersion { get { return ako; } set { ako = value; } }
        public DbSet<B2NVlic> B2NVlic { get { return akp; } set { akp = value; } }
        public DbSet<B2NVNavPeriod> B2NVNavPeriod { get { return akq; } set { akq = value; } }
        public DbSet<B2NVNavReportSlot> B2NVNavReportSlot { get { return akr; } set { akr = value; } }
        public DbSet<B2NVNavReportSlotOk> B2NVNavReportSlotOk { get { return aks; } set { aks = value; } }
        public DbSet<B2NVNavSlotDoc> B2NVNavSlotDoc { get { return akt; } set { akt = value; } }
        public DbSet<B2NVNavSlotNodoc> B2NVNavSlotNodoc { get { return aku; } set { aku = value; } }
        public DbSet<B2NVReportSlot> B2NVReportSlot { get { return akv; } set { akv = value; } }
        public DbSet<B2NVStreamSenderReceiver> B2NVStreamSenderReceiver { get { return akw; } set { akw = value; } }
        public DbSet<B2NWarrant> B2NWarrant { get { return akx; } set { akx = value; } }
        public DbSet<B2NWorkflowDocument> B2NWorkflowDocument { get { return aky; } set { aky = value; } }
        public DbSet<B2NWrntPower> B2NWrntPower { get { return akz; } set { akz = value; } }
        public DbSet<B2NWrntPowerPlace> B2NWrntPowerPlace { get { return ala; } set { ala = value; } }
        public DbSet<B2NWrntPowerType> B2NWrntPowerType { get { return alb; } set { alb = value; } }
        public DbSet<B2NWrntSubject> B2NWrntSubject { get { return alc; } set { alc = value; } }

        #endregion Properties

        #region Constructors

        /// <summary>
        /// Runs once per AppDomain before the first use of the type, so the initializer setting is
        /// in place before any instance touches the database.
        /// </summary>
        static B2PgDbContext()
        {
            // Passing null turns off Entity Framework database initialization for this context, so
            // the schema is never created, migrated or checked at startup and must already exist
            // in PostgreSQL.
            Database.SetInitializer<B2PgDbContext>(null);
        }

        /// <summary>
        /// Looks up the connection string named B2PgDbContext in the application configuration
        /// file, and throws if it is absent.
        /// </summary>
        public B2PgDbContext() : base("Name=B2PgDbContext")
        {
            // Every constructor ends by calling the partial hook, so any setup added in another
            // part of this class runs whichever constructor is used.
            InitializePartial();
        }

        public B2PgDbContext(string connectionString) : base(connectionString)
        {
            InitializePartial();
        }

        public B2PgDbContext(string connectionString, System.Data.Entity.Infrastructure.DbCompiledModel model) : base(connectionString, model)
        {
            InitializePartial();
        }

        /// <summary>
        /// When contextOwnsConnection is false, the caller keeps ownership and must close and
        /// dispose the connection after the context is disposed.
        /// </summary>
        public B2PgDbContext(System.Data.Common.DbConnection existingConnection, bool contextOwnsConnection) : base(existingConnection, contextOwnsConnection)
        {
            InitializePartial();
        }

        /// <summary>
        /// A precompiled model skips model building for this instance, so it must match the entity
        /// mappings in use.
        /// </summary>
        public B2PgDbContext(System.Data.Common.DbConnection existingConnection, System.Data.Entity.Infrastructure.DbCompiledModel model, bool contextOwnsConnection) : base(existingConnection, model, contextOwnsConnection)
        {
            InitializePartial();
        }

        /// <summary>
        /// The context wraps an existing ObjectContext and disposes it along with itself only when
        /// dbContextOwnsObjectContext is true.
        /// </summary>
        public B2PgDbContext(System.Data.Entity.Core.Objects.ObjectContext objectContext, bool dbContextOwnsObjectContext) : base(objectContext, dbContextOwnsObjectContext)
        {
            InitializePartial();
        }

        #endregion Constructors

        /// <summary>
        /// Only passes through to the base class, so disposal releases what DbContext owns,
        /// including a connection the context owns.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
        }

        /// <summary>
        /// Treats three forms as null: a SqlTypes value whose IsNull is true, a CLR null, and
        /// DBNull.Value. For example, SqlInt32.Null returns true, while 0 or an empty string
        /// returns false.
        /// </summary>
        public bool IsSqlParameterNull(NpgsqlParameter param)
        {
            // Reads Value directly, so a null param throws NullReferenceException here instead of
            // returning a result.
            var sqlValue = param.Value;
            // The INullable check runs first because SqlTypes structs are never CLR null and are
            // not DBNull either, so the later comparison would report them as non-null.
            var nullableValue = sqlValue as System.Data.SqlTypes.INullable;
            if (nullableValue != null)
                return nullableValue.IsNull;
            // DBNull.Value is a singleton, so the reference comparison against it is enough.
            return (sqlValue == null) || (sqlValue == System.DBNull.Value);
        }
    }
}
