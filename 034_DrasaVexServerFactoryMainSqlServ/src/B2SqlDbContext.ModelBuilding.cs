/*
 * Builds the Entity Framework 6 model for this context and wraps two SQL Server stored procedures
 * as typed methods. CreateModel is static and registers a configuration object for each mapped
 * entity, passing every one the same schema string, then hands the builder back. The two instance
 * methods share one pattern. They turn each argument into a SqlParameter, mapping null to DBNull,
 * and add an Int output parameter. They then run an `EXEC @procResult = ...` statement through
 * Database.ExecuteSqlCommand and return the procedure's return status from that output parameter.
 */
#pragma warning disable 1591

namespace DrasaVex.Server.Factory.Main.SqlServer
{
    // B2SqlDbContext
    public partial class B2SqlDbContext : System.Data.Entity.DbContext, IB2SqlDbContext
    {
        /// <summary>
        /// Holds no instance state, so it only mutates the builder it is given. The schema value is
        /// not checked here; whatever is passed, null included, goes unchanged to each
        /// configuration constructor, and what each one does with it is decided inside that
        /// configuration. A null modelBuilder fails at the first Add with a NullReferenceException,
        /// before any configuration is registered.
        /// </summary>
        public static System.Data.Entity.DbModelBuilder CreateModel(System.Data.Entity.DbModelBuilder modelBuilder, string schema)
        {
            // Each line creates a fresh configuration instance and adds it to the builder's
            // configuration registrar; an entity whose configuration is left out of this list gets
            // no mapping from this method.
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
            modelBuilder.Configurations.Add(new B2NDocCollabConfiguration(schema));
            modelBuilder.Configurations.Add(new B2NDocFormConfiguration(schema));
            modelBuilder.Configurations.Add(new B2NDocFormProfileConfiguration(schema));
            modelBuilder.Configurations.Add(new B2NDocFormReceiverConfiguration(schema));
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
            modelBuilder.Configurations.Add(new B2NVDocFormConfiguration(schema));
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
            // The returned object is the same builder instance that came in, now carrying all the
            // registrations above, not a copy.
            return modelBuilder;
        }

        /// <summary>
        /// Calls the stored procedure through the context's own connection and returns the
        /// procedure's integer return status, not a row count. The value that ExecuteSqlCommand
        /// itself returns is discarded. Either argument may be null and is then sent as SQL NULL.
        /// </summary>
        public int AlterReportProfDetails(System.Guid? docFormId, string fullPath)
        {
            // The cast to object is needed for the coalesce. A null Guid? boxes to a null
            // reference, so `?? DBNull.Value` picks DBNull and the procedure receives NULL.
            // Example: docFormId = null gives Value = DBNull.Value. Leaving Value as plain null
            // would instead make SqlClient treat the parameter as not supplied.
            var docFormIdParam = new System.Data.SqlClient.SqlParameter
            {
                ParameterName = "@DOC_FORM_ID",
                SqlDbType = System.Data.SqlDbType.UniqueIdentifier,
                Direction = System.Data.ParameterDirection.Input,
                Value = (object)docFormId ?? System.DBNull.Value
            };

            // Size caps how much of the string SqlClient sends for this variable-length parameter.
            // A 4500-character fullPath is therefore transmitted as its first 4000 characters. A
            // null fullPath becomes SQL NULL, the same way as the identifier above.
            var fullPathParam = new System.Data.SqlClient.SqlParameter
            {
                ParameterName = "@FULL_PATH",
                SqlDbType = System.Data.SqlDbType.VarChar,
                Direction = System.Data.ParameterDirection.Input,
                Value = (object)fullPath ?? System.DBNull.Value,
                Size = 4000
            };

            // No Value is set. Because Direction is Output, SqlClient fills Value after execution
            // with whatever the EXEC statement assigned to @procResult.
            var procResultParam = new System.Data.SqlClient.SqlParameter
            {
                ParameterName = "@procResult",
                SqlDbType = System.Data.SqlDbType.Int,
                Direction = System.Data.ParameterDirection.Output
            };

            // In the EXEC text, @DOC_FORM_ID and @FULL_PATH are passed to the procedure by
            // position, not by name. Their order in this string must therefore match the order of
            // the procedure's declared parameters. The names only bind the text to the
            // SqlParameter objects. Assigning the EXEC result to @procResult captures the
            // procedure's RETURN value.
            Database.ExecuteSqlCommand("EXEC @procResult = [dbo].[alter_REPORT_PROF_DETAILS] @DOC_FORM_ID, @FULL_PATH", docFormIdParam, fullPathParam, procResultParam);
            // The unboxing cast works because SQL Server always sets an integer return status for
            // `EXEC @x = proc`, using 0 when the procedure ends without an explicit RETURN value.
            // This line must run after ExecuteSqlCommand, since Value is empty until the command
            // completes.
            return (int)procResultParam.Value;
        }

        /// <summary>
        /// Same pattern as AlterReportProfDetails, with four inputs. Each nullable or reference
        /// argument becomes SQL NULL when null. The method returns the procedure's RETURN status
        /// read from the output parameter.
        /// </summary>
        public int BdCalcCreateAllData(System.Guid? docId, int? partId, string dbName, string tbNo)
        {
            var docIdParam = new System.Data.SqlClient.SqlParameter
            {
                ParameterName = "@docId",
                SqlDbType = System.Data.SqlDbType.UniqueIdentifier,
                Direction = System.Data.ParameterDirection.Input,
                Value = (object)docId ?? System.DBNull.Value
            };

            // A null partId boxes to null and is replaced by DBNull. A value such as 7 is sent as
            // the integer 7. Precision 10 and Scale 0 describe a whole number of up to ten digits,
            // the width of Int32's largest value, 2147483647.
            var partIdParam = new System.Data.SqlClient.SqlParameter
            {
                ParameterName = "@partId",
                SqlDbType = System.Data.SqlDbType.Int,
                Direction = System.Data.ParameterDirection.Input,
                Value = (object)partId ?? System.DBNull.Value,
                Precision = 10,
                Scale = 0
            };

            // The 50-character Size limits what is sent. A 60-character dbName reaches the
            // procedure as its first 50 characters, and null becomes SQL NULL.
            var dbNameParam = new System.Data.SqlClient.SqlParameter
            {
                ParameterName = "@DbName",
                SqlDbType = System.Data.SqlDbType.VarChar,
                Direction = System.Data.ParameterDirection.Input,
                Value = (object)dbName ?? System.DBNull.Value,
                Size = 50
            };

            // The same 50-character limit and null handling as dbName apply to tbNo.
            var tbNoParam = new System.Data.SqlClient.SqlParameter
            {
                ParameterName = "@TbNo",
                SqlDbType = System.Data.SqlDbType.VarChar,
                Direction = System.Data.ParameterDirection.Input,
                Value = (object)tbNo ?? System.DBNull.Value,
                Size = 50
            };

            // This is the output slot for the return status; it stays unset until the command
            // below has executed.
            var procResultParam = new System.Data.SqlClient.SqlParameter
            {
                ParameterName = "@procResult",
                SqlDbType = System.Data.SqlDbType.Int,
                Direction = System.Data.ParameterDirection.Output
            };

            // The four inputs are listed in the EXEC text as @docId, @partId, @DbName, @TbNo.
            // Since they are passed positionally, this sequence must follow the procedure's
            // parameter declaration. The order of the SqlParameter arguments in the call does not
            // matter, because they are matched to the text by name.
            Database.ExecuteSqlCommand("EXEC @procResult = [dbo].[BDCalc_CreateAllData] @docId, @partId, @DbName, @TbNo", docIdParam, partIdParam, dbNameParam, tbNoParam, procResultParam);
            // Reads the status that the EXEC statement stored in @procResult. It is an int even
            // when the procedure has no explicit RETURN, in which case the value is 0.
            return (int)procResultParam.Value;
        }
    }
}
