/*
 * Builds the Entity Framework 6 model for this SQL Server context by handing the model builder one
 * configuration object per mapped type, so the mappings come from those configuration classes
 * instead of from conventions alone. Entity Framework calls OnModelCreating when it first builds
 * the model for this context type and then reuses the cached model. The registrations therefore
 * run once per context type, not once per context instance. The method only registers
 * configurations; the framework applies them together when it finalizes the model, and every later
 * query or save depends on the resulting mapping.
 */
using System.Data.Entity;

namespace DrasaVex.Server.Factory.Main.SqlServer
{
    public partial class B2SqlDbContext : DbContext, IB2SqlDbContext
    {
        /// <summary>
        /// Overrides the DbContext hook that receives the model builder before the model is
        /// compiled. The built model is cached per context type for the life of the application
        /// domain, so a change here takes effect only after the process restarts.
        /// </summary>
        protected override void OnModelCreating(System.Data.Entity.DbModelBuilder modelBuilder)
        {
            // Runs the base hook first, so whatever it sets up is in place before the
            // type-specific configurations below are added; those configurations can then refine
            // the default conventions for their own types.
            base.OnModelCreating(modelBuilder);

            // Each line creates a fresh configuration object and registers it with the builder's
            // registrar; the object is used only while the model is being built. The lines are
            // sorted alphabetically by class name, ignoring case, so a new mapping is easy to
            // place and a missing one easy to spot.
            modelBuilder.Configurations.Add(new B2NActiveClientConfiguration());
            modelBuilder.Configurations.Add(new B2NAddressConfiguration());
            modelBuilder.Configurations.Add(new B2NBankConfiguration());
            // These three share a name prefix and sit next to each other only because of the
            // alphabetical order; registration order is not what relates them, since their own
            // configurations decide any keys and relationships between them.
            modelBuilder.Configurations.Add(new B2NBigDataCellConfiguration());
            modelBuilder.Configurations.Add(new B2NBigDataPartConfiguration());
            modelBuilder.Configurations.Add(new B2NBigDataRowConfiguration());
            modelBuilder.Configurations.Add(new B2NBranchOfficeConfiguration());
            modelBuilder.Configurations.Add(new B2NBudgetOrgConfiguration());
            modelBuilder.Configurations.Add(new B2NCertificateConfiguration());
            modelBuilder.Configurations.Add(new B2NCertificateGroupConfiguration());
            modelBuilder.Configurations.Add(new B2NCertificateTypeConfiguration());
            modelBuilder.Configurations.Add(new B2NCrsSheetConfiguration());
            modelBuilder.Configurations.Add(new B2NCrsSheetCellConfiguration());
            modelBuilder.Configurations.Add(new B2NDictAttachmentSetConfiguration());
            modelBuilder.Configurations.Add(new B2NDictAttachmentTypeConfiguration());
            modelBuilder.Configurations.Add(new B2NDocCollabConfiguration());
            modelBuilder.Configurations.Add(new B2NDocFormConfiguration());
            modelBuilder.Configurations.Add(new B2NDocFormProfileConfiguration());
            modelBuilder.Configurations.Add(new B2NDocFormReceiverConfiguration());
            modelBuilder.Configurations.Add(new B2NDocKeyValueConfiguration());
            modelBuilder.Configurations.Add(new B2NDocTypeConfiguration());
            modelBuilder.Configurations.Add(new B2NDocumentConfiguration());
            modelBuilder.Configurations.Add(new B2NDocumentLockConfiguration());
            modelBuilder.Configurations.Add(new B2NDynamicRowConfiguration());
            modelBuilder.Configurations.Add(new B2NDynamicSheetConfiguration());
            modelBuilder.Configurations.Add(new B2NEmployeeConfiguration());
            modelBuilder.Configurations.Add(new B2NEmployeePositionConfiguration());
            modelBuilder.Configurations.Add(new B2NEnvoyConfiguration());
            modelBuilder.Configurations.Add(new B2NEventLogConfiguration());
            modelBuilder.Configurations.Add(new B2NExternalAttributeConfiguration());
            modelBuilder.Configurations.Add(new B2NExternalLoadCellConfiguration());
            modelBuilder.Configurations.Add(new B2NExternalLoadDocConfiguration());
            modelBuilder.Configurations.Add(new B2NExternalTemplateConfiguration());
            modelBuilder.Configurations.Add(new B2NExternalUnloadCellConfiguration());
            modelBuilder.Configurations.Add(new B2NExternalUnloadDocConfiguration());
            modelBuilder.Configurations.Add(new B2NFavoriteConfiguration());
            modelBuilder.Configurations.Add(new B2NFileConfiguration());
            modelBuilder.Configurations.Add(new B2NFileTypeConfiguration());
            modelBuilder.Configurations.Add(new B2NForeignOrgRepConfiguration());
            modelBuilder.Configurations.Add(new B2NFssDocCirclesConfiguration());
            modelBuilder.Configurations.Add(new B2NIcrsAddressConfiguration());
            modelBuilder.Configurations.Add(new B2NIcrsCitizenshipConfiguration());
            modelBuilder.Configurations.Add(new B2NIcrsControlPersonConfiguration());
            modelBuilder.Configurations.Add(new B2NIcrsDulConfiguration());
            modelBuilder.Configurations.Add(new B2NIcrsLegalPersonConfiguration());
            modelBuilder.Configurations.Add(new B2NIcrsPrivatePersonConfiguration());
            modelBuilder.Configurations.Add(new B2NIcrsThirdpartyConfiguration());
            modelBuilder.Configurations.Add(new B2NIfatcaCitizenshipConfiguration());
            modelBuilder.Configurations.Add(new B2NIfatcaCountryConfiguration());
            modelBuilder.Configurations.Add(new B2NIfatcaOwnerConfiguration());
            modelBuilder.Configurations.Add(new B2NIfatcaSubjectConfiguration());
            modelBuilder.Configurations.Add(new B2NIfatcaTinConfiguration());
            // A configuration added here can declare relationships to types registered anywhere
            // else in the list, because Entity Framework resolves references across all
            // registrations when it builds the model, not as each line runs.
            modelBuilder.Configurations.Add(new B2NImportLinkB2WConfiguration());
            modelBuilder.Configurations.Add(new B2NInsuranceConfiguration());
            modelBuilder.Configurations.Add(new B2NKeAccountConfiguration());
            modelBuilder.Configurations.Add(new B2NKeCertificatesConfiguration());
            modelBuilder.Configurations.Add(new B2NKeOrganizationConfiguration());
            modelBuilder.Configurations.Add(new B2NKladrAbbrevsConfiguration());
            modelBuilder.Configurations.Add(new B2NKladrObjectsConfiguration());
            modelBuilder.Configurations.Add(new B2NLegalPersonConfiguration());
            modelBuilder.Configurations.Add(new B2NLicensesConfiguration());
            // Dropping a registration does not by itself remove a type from the model: under
            // Entity Framework conventions, a type still reached through a DbSet property or a
            // navigation property is mapped by convention, which can silently change its table or
            // column names.
            modelBuilder.Configurations.Add(new B2NNsiCbcConfiguration());
            modelBuilder.Configurations.Add(new B2NNsiCbcHistoryConfiguration());
            modelBuilder.Configurations.Add(new B2NNsiCountryConfiguration());
            modelBuilder.Configurations.Add(new B2NNsiCurrencyConfiguration());
            modelBuilder.Configurations.Add(new B2NNsiFatcaCountryCurrencyConfiguration());
            modelBuilder.Configurations.Add(new B2NNsiFatcaFfiConfiguration());
            modelBuilder.Configurations.Add(new B2NNsiOkatoConfiguration());
            modelBuilder.Configurations.Add(new B2NNsiOkeiConfiguration());
            modelBuilder.Configurations.Add(new B2NNsiOkfsConfiguration());
            modelBuilder.Configurations.Add(new B2NNsiOkopfConfiguration());
            modelBuilder.Configurations.Add(new B2NNsiOkpConfiguration());
            modelBuilder.Configurations.Add(new B2NNsiOkpd2Configuration());
            modelBuilder.Configurations.Add(new B2NNsiOkvedConfiguration());
            modelBuilder.Configurations.Add(new B2NNsiRegionConfiguration());
            modelBuilder.Configurations.Add(new B2NNsiTnvedConfiguration());
            modelBuilder.Configurations.Add(new B2NPermBlockConfiguration());
            modelBuilder.Configurations.Add(new B2NPermConnectConfiguration());
            modelBuilder.Configurations.Add(new B2NPermDocTypeConfiguration());
            modelBuilder.Configurations.Add(new B2NPermMultiBlockConfiguration());
            modelBuilder.Configurations.Add(new B2NPermObjectConfiguration());
            modelBuilder.Configurations.Add(new B2NPfrAddressConfiguration());
            modelBuilder.Configurations.Add(new B2NPfrCellConfiguration());
            modelBuilder.Configurations.Add(new B2NPfrEndFormOptionsConfiguration());
            modelBuilder.Configurations.Add(new B2NPfrErrorConfiguration());
            modelBuilder.Configurations.Add(new B2NPfrPersonsConfiguration());
            modelBuilder.Configurations.Add(new B2NPfrSubdocConfiguration());
            modelBuilder.Configurations.Add(new B2NPfrVolumeConfiguration());
            modelBuilder.Configurations.Add(new B2NPrivatePersonConfiguration());
            modelBuilder.Configurations.Add(new B2NReportLevelConfiguration());
            modelBuilder.Configurations.Add(new B2NReportPeriodConfiguration());
            modelBuilder.Configurations.Add(new B2NReportProfDetailsConfiguration());
            modelBuilder.Configurations.Add(new B2NReportProfileConfiguration());
            modelBuilder.Configurations.Add(new B2NReportStreamConfiguration());
            modelBuilder.Configurations.Add(new B2NReportStreamLicenseConfiguration());
            modelBuilder.Configurations.Add(new B2NReportStreamOfrlictypeConfiguration());
            modelBuilder.Configurations.Add(new B2NReportStreamTypeConfiguration());
            modelBuilder.Configurations.Add(new B2NRoleConfiguration());
            modelBuilder.Configurations.Add(new B2NSelfEmployedConfiguration());
            modelBuilder.Configurations.Add(new B2NSettingsConfiguration());
            modelBuilder.Configurations.Add(new B2NSlobObjectConfiguration());
            modelBuilder.Configurations.Add(new B2NStateAgencyConfiguration());
            modelBuilder.Configurations.Add(new B2NStateAgencyOfficeConfiguration());
            modelBuilder.Configurations.Add(new B2NStateDcConfiguration());
            modelBuilder.Configurations.Add(new B2NSubjectConfiguration());
            modelBuilder.Configurations.Add(new B2NTaxPayerConfiguration());
            modelBuilder.Configurations.Add(new B2NTextPartsConfiguration());
            modelBuilder.Configurations.Add(new B2NUserConfiguration());
            modelBuilder.Configurations.Add(new B2NUserRoleConfiguration());
            modelBuilder.Configurations.Add(new B2NValuesConfiguration());
            // Names that start with V followed by a capital letter sort among the other V names
            // case-insensitively, which is why Version and Vlic fall between them; keep that
            // ordering rule when adding another one.
            modelBuilder.Configurations.Add(new B2NVBranchReportSlotConfiguration());
            modelBuilder.Configurations.Add(new B2NVDocFormConfiguration());
            modelBuilder.Configurations.Add(new B2NVersionConfiguration());
            modelBuilder.Configurations.Add(new B2NVlicConfiguration());
            modelBuilder.Configurations.Add(new B2NVNavPeriodConfiguration());
            modelBuilder.Configurations.Add(new B2NVNavReportSlotConfiguration());
            modelBuilder.Configurations.Add(new B2NVNavReportSlotOkConfiguration());
            modelBuilder.Configurations.Add(new B2NVNavSlotDocConfiguration());
            modelBuilder.Configurations.Add(new B2NVNavSlotNodocConfiguration());
            modelBuilder.Configurations.Add(new B2NVReportSlotConfiguration());
            modelBuilder.Configurations.Add(new B2NVStreamSenderReceiverConfiguration());
            // The four configurations starting here share a name prefix and are registered
            // together; if one of these classes is renamed, its line moves to keep the sorted
            // order, but the mapping itself does not depend on where it appears.
            modelBuilder.Configurations.Add(new B2NWarrantConfiguration());
            modelBuilder.Configurations.Add(new B2NWorkflowDocumentConfiguration());
            modelBuilder.Configurations.Add(new B2NWrntPowerConfiguration());
            modelBuilder.Configurations.Add(new B2NWrntPowerPlaceConfiguration());
            modelBuilder.Configurations.Add(new B2NWrntPowerTypeConfiguration());
            // This is the last registration. After the method returns, Entity Framework validates
            // and compiles the model, so a mapping mistake in any of these configurations surfaces
            // as an exception when the context is first used, not at this point.
            modelBuilder.Configurations.Add(new B2NWrntSubjectConfiguration());
        }
    }
}
