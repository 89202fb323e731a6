/*
 * Builds the Entity Framework model for a PostgreSQL-backed context. It registers a long, fixed
 * set of entity configuration objects on a DbModelBuilder, builds each one with the same schema
 * string, and hands the builder back to the caller. The static CreateModel keeps no state of its
 * own, so what it registers depends only on the builder and schema it is given. The rest of the
 * class implements IB2PgDbContext explicitly and forwards every member to the matching inherited
 * DbContext member. Code holding the interface therefore sees the same change tracker,
 * configuration, database and validation results as code holding the context.
 */
using System.Collections.Generic;
using System.Data.Entity;
using System.Data.Entity.Infrastructure;
using System.Data.Entity.Validation;
using DrasaVex.Server.Solver;

namespace DrasaVex.Server.Factory.Main.PgSqlServer {
    public partial class B2PgDbContext : DbContext, IB2PgDbContext {
        /// <summary>
        /// Adds one configuration object per call to modelBuilder.Configurations and returns the
        /// very builder it received, not a new one, so a caller can keep working on the same
        /// instance. The schema argument is passed unchanged to every configuration constructor,
        /// and nothing here checks it first. A null modelBuilder throws NullReferenceException at
        /// the first Add, before any configuration is registered. Because the method is static and
        /// reads no instance field, it can prepare any DbModelBuilder, not only one tied to an
        /// existing B2PgDbContext instance.
        /// </summary>
        public static DbModelBuilder CreateModel(DbModelBuilder modelBuilder, string schema) {

            // Each step below registers exactly one configuration. To bring another entity type
            // into the model, add a matching line that passes the same schema argument, because a
            // type left out of this list is not configured by this method.
            modelBuilder.Configurations.Add(new B2NActiveClientConfiguration(schema));

            modelBuilder.Configurations.Add(new B2NAddressConfiguration(schema));

            modelBuilder.Configurations.Add(new B2NBankConfiguration(schema));

            modelBuilder.Configurations.Add(new B2NBigDataCellConfiguration(schema));

            modelBuilder.Configurations.Add(new B2NBigDataPartConfiguration(schema));

            modelBuilder.Configurations.Add(new B2NBigDataRowConfiguration(schema));

            modelBuilder.Configurations.Add(new B2NBranchOfficeConfiguration(schema));

            modelBuilder.Configurations.Add(new B2NBudgetOrgConfiguration(schema));

            modelBuilder.Configurations.Add(new B2NCertificateConfiguration(schema));

            modelBuilder.Configurations.Add(new B2NCertificateGroupConfiguration(schema));

            modelBuilder.Configurations.Add(new B2NCertificateTypeConfiguration(schema));

            modelBuilder.Configurations.Add(new B2NCrsSheetConfiguration(schema));

            modelBuilder.Configurations.Add(new B2NCrsSheetCellConfiguration(schema));

            modelBuilder.Configurations.Add(new B2NDictAttachmentSetConfiguration(schema));

            modelBuilder.Configurations.Add(new B2NDictAttachmentTypeConfiguration(schema));

            modelBuilder.Configurations.Add(new B2NDocFormConfiguration(schema));

            modelBuilder.Configurations.Add(new B2NDocFormProfileConfiguration(schema));

            modelBuilder.Configurations.Add(new B2NDocFormReceiverConfiguration(schema));

            modelBuilder.Configurations.Add(new B2NDocCollabConfiguration(schema));

            modelBuilder.Configurations.Add(new B2NDocKeyValueConfiguration(schema));

            modelBuilder.Configurations.Add(new B2NDocTypeConfiguration(schema));

            modelBuilder.Configurations.Add(new B2NDocumentConfiguration(schema));

            modelBuilder.Configurations.Add(new B2NDocumentLockConfiguration(schema));

            modelBuilder.Configurations.Add(new B2NDynamicRowConfiguration(schema));

            modelBuilder.Configurations.Add(new B2NDynamicSheetConfiguration(schema));

            modelBuilder.Configurations.Add(new B2NEmployeeConfiguration(schema));

            modelBuilder.Configurations.Add(new B2NEmployeePositionConfiguration(schema));

            modelBuilder.Configurations.Add(new B2NEnvoyConfiguration(schema));

            modelBuilder.Configurations.Add(new B2NEventLogConfiguration(schema));

            modelBuilder.Configurations.Add(new B2NExternalAttributeConfiguration(schema));

            modelBuilder.Configurations.Add(new B2NExternalLoadCellConfiguration(schema));

            modelBuilder.Configurations.Add(new B2NExternalLoadDocConfiguration(schema));

            modelBuilder.Configurations.Add(new B2NExternalTemplateConfiguration(schema));

            modelBuilder.Configurations.Add(new B2NExternalUnloadCellConfiguration(schema));

            modelBuilder.Configurations.Add(new B2NExternalUnloadDocConfiguration(schema));

            modelBuilder.Configurations.Add(new B2NFavoriteConfiguration(schema));

            modelBuilder.Configurations.Add(new B2NFileConfiguration(schema));

            modelBuilder.Configurations.Add(new B2NFileTypeConfiguration(schema));

            modelBuilder.Configurations.Add(new B2NForeignOrgRepConfiguration(schema));

            modelBuilder.Configurations.Add(new B2NFssDocCirclesConfiguration(schema));

            modelBuilder.Configurations.Add(new B2NIcrsAddressConfiguration(schema));

            modelBuilder.Configurations.Add(new B2NIcrsCitizenshipConfiguration(schema));

            modelBuilder.Configurations.Add(new B2NIcrsControlPersonConfiguration(schema));

            modelBuilder.Configurations.Add(new B2NIcrsDulConfiguration(schema));

            modelBuilder.Configurations.Add(new B2NIcrsLegalPersonConfiguration(schema));

            modelBuilder.Configurations.Add(new B2NIcrsPrivatePersonConfiguration(schema));

            modelBuilder.Configurations.Add(new B2NIcrsThirdpartyConfiguration(schema));

            modelBuilder.Configurations.Add(new B2NIfatcaCitizenshipConfiguration(schema));

            modelBuilder.Configurations.Add(new B2NIfatcaCountryConfiguration(schema));

            modelBuilder.Configurations.Add(new B2NIfatcaOwnerConfiguration(schema));

            modelBuilder.Configurations.Add(new B2NIfatcaSubjectConfiguration(schema));

            modelBuilder.Configurations.Add(new B2NIfatcaTinConfiguration(schema));

            modelBuilder.Configurations.Add(new B2NImportLinkB2WConfiguration(schema));

            modelBuilder.Configurations.Add(new B2NInsuranceConfiguration(schema));

            modelBuilder.Configurations.Add(new B2NKeAccountConfiguration(schema));

            modelBuilder.Configurations.Add(new B2NKeCertificatesConfiguration(schema));

            modelBuilder.Configurations.Add(new B2NKeOrganizationConfiguration(schema));

            modelBuilder.Configurations.Add(new B2NKladrAbbrevsConfiguration(schema));

            modelBuilder.Configurations.Add(new B2NKladrObjectsConfiguration(schema));

            modelBuilder.Configurations.Add(new B2NLegalPersonConfiguration(schema));

            modelBuilder.Configurations.Add(new B2NLicensesConfiguration(schema));

            // Every Add in this method is unconditional, so each call registers the same set of
            // configuration types, whatever the schema value. Only the schema string handed to
            // their constructors can differ from one call to the next.
            modelBuilder.Configurations.Add(new B2NNsiCbcConfiguration(schema));

            modelBuilder.Configurations.Add(new B2NNsiCbcHistoryConfiguration(schema));

            modelBuilder.Configurations.Add(new B2NNsiCountryConfiguration(schema));

            modelBuilder.Configurations.Add(new B2NNsiCurrencyConfiguration(schema));

            modelBuilder.Configurations.Add(new B2NNsiFatcaCountryCurrencyConfiguration(schema));

            modelBuilder.Configurations.Add(new B2NNsiFatcaFfiConfiguration(schema));

            modelBuilder.Configurations.Add(new B2NNsiOkatoConfiguration(schema));

            modelBuilder.Configurations.Add(new B2NNsiOkeiConfiguration(schema));

            modelBuilder.Configurations.Add(new B2NNsiOkfsConfiguration(schema));

            modelBuilder.Configurations.Add(new B2NNsiOkopfConfiguration(schema));

            modelBuilder.Configurations.Add(new B2NNsiOkpConfiguration(schema));

            modelBuilder.Configurations.Add(new B2NNsiOkpd2Configuration(schema));

            modelBuilder.Configurations.Add(new B2NNsiOkvedConfiguration(schema));

            modelBuilder.Configurations.Add(new B2NNsiRegionConfiguration(schema));

            modelBuilder.Configurations.Add(new B2NNsiTnvedConfiguration(schema));

            modelBuilder.Configurations.Add(new B2NPermBlockConfiguration(schema));

            modelBuilder.Configurations.Add(new B2NPermConnectConfiguration(schema));

            modelBuilder.Configurations.Add(new B2NPermDocTypeConfiguration(schema));

            modelBuilder.Configurations.Add(new B2NPermMultiBlockConfiguration(schema));

            modelBuilder.Configurations.Add(new B2NPermObjectConfiguration(schema));

            modelBuilder.Configurations.Add(new B2NPfrAddressConfiguration(schema));

            modelBuilder.Configurations.Add(new B2NPfrCellConfiguration(schema));

            modelBuilder.Configurations.Add(new B2NPfrEndFormOptionsConfiguration(schema));

            modelBuilder.Configurations.Add(new B2NPfrErrorConfiguration(schema));

            modelBuilder.Configurations.Add(new B2NPfrPersonsConfiguration(schema));

            modelBuilder.Configurations.Add(new B2NPfrSubdocConfiguration(schema));

            modelBuilder.Configurations.Add(new B2NPfrVolumeConfiguration(schema));

            modelBuilder.Configurations.Add(new B2NPrivatePersonConfiguration(schema));

            modelBuilder.Configurations.Add(new B2NRelDocKeyValueConfiguration(schema));

            modelBuilder.Configurations.Add(new B2NReportLevelConfiguration(schema));

            modelBuilder.Configurations.Add(new B2NReportPeriodConfiguration(schema));

            modelBuilder.Configurations.Add(new B2NReportProfDetailsConfiguration(schema));

            modelBuilder.Configurations.Add(new B2NReportProfileConfiguration(schema));

            modelBuilder.Configurations.Add(new B2NReportStreamConfiguration(schema));

            modelBuilder.Configurations.Add(new B2NReportStreamLicenseConfiguration(schema));

            modelBuilder.Configurations.Add(new B2NReportStreamOfrlictypeConfiguration(schema));

            modelBuilder.Configurations.Add(new B2NReportStreamTypeConfiguration(schema));

            modelBuilder.Configurations.Add(new B2NRoleConfiguration(schema));

            modelBuilder.Configurations.Add(new B2NSelfEmployedConfiguration(schema));

            modelBuilder.Configurations.Add(new B2NSettingsConfiguration(schema));

            modelBuilder.Configurations.Add(new B2NSlobObjectConfiguration(schema));

            modelBuilder.Configurations.Add(new B2NStateAgencyConfiguration(schema));

            modelBuilder.Configurations.Add(new B2NStateAgencyOfficeConfiguration(schema));

            modelBuilder.Configurations.Add(new B2NStateDcConfiguration(schema));

            modelBuilder.Configurations.Add(new B2NSubjectConfiguration(schema));

            modelBuilder.Configurations.Add(new B2NTaxPayerConfiguration(schema));

            modelBuilder.Configurations.Add(new B2NTextPartsConfiguration(schema));

            modelBuilder.Configurations.Add(new B2NUserConfiguration(schema));

            modelBuilder.Configurations.Add(new B2NUserRoleConfiguration(schema));

            modelBuilder.Configurations.Add(new B2NValuesConfiguration(schema));

            modelBuilder.Configurations.Add(new B2NVBranchReportSlotConfiguration(schema));

            modelBuilder.Configurations.Add(new B2NVersionConfiguration(schema));

            modelBuilder.Configurations.Add(new B2NVlicConfiguration(schema));

            modelBuilder.Configurations.Add(new B2NVNavPeriodConfiguration(schema));

            modelBuilder.Configurations.Add(new B2NVNavReportSlotConfiguration(schema));

            modelBuilder.Configurations.Add(new B2NVNavReportSlotOkConfiguration(schema));

            modelBuilder.Configurations.Add(new B2NVNavSlotDocConfiguration(schema));

            modelBuilder.Configurations.Add(new B2NVNavSlotNodocConfiguration(schema));

            modelBuilder.Configurations.Add(new B2NVReportSlotConfiguration(schema));

            modelBuilder.Configurations.Add(new B2NVStreamSenderReceiverConfiguration(schema));

            modelBuilder.Configurations.Add(new B2NWarrantConfiguration(schema));

            modelBuilder.Configurations.Add(new B2NWorkflowDocumentConfiguration(schema));

            modelBuilder.Configurations.Add(new B2NWrntPowerConfiguration(schema));

            modelBuilder.Configurations.Add(new B2NWrntPowerPlaceConfiguration(schema));

            modelBuilder.Configurations.Add(new B2NWrntPowerTypeConfiguration(schema));

            modelBuilder.Configurations.Add(new B2NWrntSubjectConfiguration(schema));

            // Returning the argument instead of void lets a caller follow this call directly with
            // further builder work, for example DbModelBuilder.Build on a connection, without
            // holding a separate variable.
            return modelBuilder;
        }

        /// <summary>
        /// This is an explicit implementation, so the member is reachable only through an
        /// IB2PgDbContext reference. It returns the inherited DbContext.ChangeTracker, so entries
        /// tracked through the interface and through the context are one and the same.
        /// </summary>
        DbChangeTracker IB2PgDbContext.ChangeTracker => this.ChangeTracker;

        /// <summary>
        /// Returns the inherited DbContext.Configuration. Changes made through it, such as turning
        /// lazy loading or proxy creation off, apply to this context instance and are seen by
        /// callers of either type.
        /// </summary>
        DbContextConfiguration IB2PgDbContext.Configuration => this.Configuration;

        /// <summary>
        /// Forwards to DbContext.Database, which handles connection, transaction and raw SQL work
        /// for this context. No separate Database object is created for the interface, so both
        /// views share one connection.
        /// </summary>
        Database IB2PgDbContext.Database => this.Database;

        /// <summary>
        /// Forwards to the untyped overload. The caller gets the non-generic entry for the given
        /// entity, whose state and property values are read through the same context.
        /// </summary>
        DbEntityEntry IB2PgDbContext.Entry(object entity) => this.Entry(entity);

        /// <summary>
        /// Because entity has the static type TEntity, overload resolution picks the generic
        /// DbContext.Entry&lt;TEntity&gt; over Entry(object) as the better match. The interface
        /// caller therefore gets a typed DbEntityEntry&lt;TEntity&gt; instead of the plain entry
        /// from the overload above.
        /// </summary>
        DbEntityEntry<TEntity> IB2PgDbContext.Entry<TEntity>(TEntity entity) => this.Entry(entity);

        /// <summary>
        /// Forwards to DbContext.GetValidationErrors, which validates the tracked entities and
        /// returns one result for each entity that failed. An empty sequence means nothing failed.
        /// The base method's result is returned as it is, with no filtering or wrapping added here.
        /// </summary>
        IEnumerable<DbEntityValidationResult> IB2PgDbContext.GetValidationErrors() => this.GetValidationErrors();
    }
}
