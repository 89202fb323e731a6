/*
 * Wraps five SQL Server stored procedures as typed methods on the Entity Framework context. Each
 * method turns its arguments into SqlParameter objects, runs one EXEC statement through
 * Database.ExecuteSqlCommand and returns the procedure's integer return code. The methods share no
 * state beyond the context's database connection, and none has to be called before another.
 * Nullable value types are coalesced to DBNull.Value inside the initializer, while strings and the
 * DataTable are assigned as they are and replaced with DBNull.Value afterwards. The result is read
 * from an extra output parameter bound by the EXEC @procResult = form, not from the affected-row
 * count that ExecuteSqlCommand returns.
 */
namespace DrasaVex.Server.Factory.Main.SqlServer
{
    using System;
    using System.ComponentModel.DataAnnotations.Schema;
    using System.Data;
    using System.Data.Entity;
    using System.Data.SqlClient;
    using System.Data.Entity.Infrastructure;

    public partial class B2SqlDbContext : DbContext, IB2SqlDbContext
    {
        /// <summary>
        /// Passes nineteen document fields to dbo.UpdateDocument and returns the procedure's return
        /// code. Any argument may be null, and each null reaches the procedure as SQL NULL. The
        /// parameters below are declared in the same order as the placeholders in the EXEC text,
        /// which keeps the pairing easy to check when a field is added.
        /// </summary>
        public int UpdateDocument(System.Nullable<System.Guid> id, System.Nullable<short> status, System.Nullable<bool> isHeadSign, System.Nullable<System.Guid> headSignId, System.Nullable<bool> isEnvoySign, System.Nullable<System.Guid> envoySignId, System.Nullable<bool> isAccGeneralSign, System.Nullable<System.Guid> accGeneralSignId, System.Nullable<bool> isExecutorSign, System.Nullable<System.Guid> executorSignId, System.Nullable<System.DateTime> signingDate, System.Nullable<byte> unit, System.Nullable<System.DateTime> regDate, System.Nullable<bool> isVerified, System.Nullable<System.Guid> accGeneralWarId, System.Nullable<System.Guid> envoyWarId, System.Nullable<byte> calcStatus, System.Nullable<byte> checkStatus, System.Nullable<byte> xsdCheckStatus)
        {
            // The cast to object is needed because Nullable<Guid> and DBNull share no common type
            // for the ?? operator. With a value, the boxed Guid is sent; with null, DBNull.Value
            // is sent and the procedure sees NULL.
            SqlParameter parId = new SqlParameter
            {
                ParameterName = "@ID",
                SqlDbType = System.Data.SqlDbType.UniqueIdentifier,
                Direction = System.Data.ParameterDirection.Input,
                Value = id ?? ((object)DBNull.Value)
            };
            // Precision 5 matches the SmallInt range of -32768 to 32767, which is also the full
            // range of a C# short, so no status value can overflow on the way in.
            SqlParameter parStatus = new SqlParameter
            {
                ParameterName = "@STATUS",
                SqlDbType = System.Data.SqlDbType.SmallInt,
                Direction = System.Data.ParameterDirection.Input,
                Value = status ?? ((object)DBNull.Value),
                Precision = 5,
                Scale = 0
            };
            SqlParameter parIsHeadSign = new SqlParameter
            {
                ParameterName = "@IS_HEAD_SIGN",
                SqlDbType = System.Data.SqlDbType.Bit,
                Direction = System.Data.ParameterDirection.Input,
                Value = isHeadSign ?? ((object)DBNull.Value)
            };
            SqlParameter parHeadSignId = new SqlParameter
            {
                ParameterName = "@HEAD_SIGN_ID",
                SqlDbType = System.Data.SqlDbType.UniqueIdentifier,
                Direction = System.Data.ParameterDirection.Input,
                Value = headSignId ?? ((object)DBNull.Value)
            };
            SqlParameter parIsEnvoySign = new SqlParameter
            {
                ParameterName = "@IS_ENVOY_SIGN",
                SqlDbType = System.Data.SqlDbType.Bit,
                Direction = System.Data.ParameterDirection.Input,
                Value = isEnvoySign ?? ((object)DBNull.Value)
            };
            SqlParameter parEnvoySignId = new SqlParameter
            {
                ParameterName = "@ENVOY_SIGN_ID",
                SqlDbType = System.Data.SqlDbType.UniqueIdentifier,
                Direction = System.Data.ParameterDirection.Input,
                Value = envoySignId ?? ((object)DBNull.Value)
            };
            SqlParameter parIsAccGeneralSign = new SqlParameter
            {
                ParameterName = "@IS_ACC_GENERAL_SIGN",
                SqlDbType = System.Data.SqlDbType.Bit,
                Direction = System.Data.ParameterDirection.Input,
                Value = isAccGeneralSign ?? ((object)DBNull.Value)
            };
            SqlParameter parAccGeneralSignId = new SqlParameter
            {
                ParameterName = "@ACC_GENERAL_SIGN_ID",
                SqlDbType = System.Data.SqlDbType.UniqueIdentifier,
                Direction = System.Data.ParameterDirection.Input,
                Value = accGeneralSignId ?? ((object)DBNull.Value)
            };
            SqlParameter parIsExecutorSign = new SqlParameter
            {
                ParameterName = "@IS_EXECUTOR_SIGN",
                SqlDbType = System.Data.SqlDbType.Bit,
                Direction = System.Data.ParameterDirection.Input,
                Value = isExecutorSign ?? ((object)DBNull.Value)
            };
            SqlParameter parExecutorSignId = new SqlParameter
            {
                ParameterName = "@EXECUTOR_SIGN_ID",
                SqlDbType = System.Data.SqlDbType.UniqueIdentifier,
                Direction = System.Data.ParameterDirection.Input,
                Value = executorSignId ?? ((object)DBNull.Value)
            };
            // As SqlDbType.Date, only the calendar part of the DateTime reaches the server, and
            // any time of day on signingDate is dropped.
            SqlParameter parSigningDate = new SqlParameter
            {
                ParameterName = "@SIGNING_DATE",
                SqlDbType = System.Data.SqlDbType.Date,
                Direction = System.Data.ParameterDirection.Input,
                Value = signingDate ?? ((object)DBNull.Value)
            };
            // A C# byte covers 0 to 255, the same range as TinyInt, so any unit value fits;
            // Precision 3 is the digit count of 255.
            SqlParameter parUnit = new SqlParameter
            {
                ParameterName = "@UNIT",
                SqlDbType = System.Data.SqlDbType.TinyInt,
                Direction = System.Data.ParameterDirection.Input,
                Value = unit ?? ((object)DBNull.Value),
                Precision = 3,
                Scale = 0
            };
            // Like @SIGNING_DATE, this is sent as a Date, so the time part of regDate does not
            // reach the procedure.
            SqlParameter parRegDate = new SqlParameter
            {
                ParameterName = "@REG_DATE",
                SqlDbType = System.Data.SqlDbType.Date,
                Direction = System.Data.ParameterDirection.Input,
                Value = regDate ?? ((object)DBNull.Value)
            };
            SqlParameter parIsVerified = new SqlParameter
            {
                ParameterName = "@IS_VERIFIED",
                SqlDbType = System.Data.SqlDbType.Bit,
                Direction = System.Data.ParameterDirection.Input,
                Value = isVerified ?? ((object)DBNull.Value)
            };
            SqlParameter parAccGeneralWarId = new SqlParameter
            {
                ParameterName = "@ACC_GENERAL_WAR_ID",
                SqlDbType = System.Data.SqlDbType.UniqueIdentifier,
                Direction = System.Data.ParameterDirection.Input,
                Value = accGeneralWarId ?? ((object)DBNull.Value)
            };
            SqlParameter parEnvoyWarId = new SqlParameter
            {
                ParameterName = "@ENVOY_WAR_ID",
                SqlDbType = System.Data.SqlDbType.UniqueIdentifier,
                Direction = System.Data.ParameterDirection.Input,
                Value = envoyWarId ?? ((object)DBNull.Value)
            };
            // This and the next two status parameters use the same TinyInt mapping as @UNIT, so
            // every byte value from 0 to 255 passes unchanged.
            SqlParameter parCalcStatus = new SqlParameter
            {
                ParameterName = "@CALC_STATUS",
                SqlDbType = System.Data.SqlDbType.TinyInt,
                Direction = System.Data.ParameterDirection.Input,
                Value = calcStatus ?? ((object)DBNull.Value),
                Precision = 3,
                Scale = 0
            };
            SqlParameter parCheckStatus = new SqlParameter
            {
                ParameterName = "@CHECK_STATUS",
                SqlDbType = System.Data.SqlDbType.TinyInt,
                Direction = System.Data.ParameterDirection.Input,
                Value = checkStatus ?? ((object)DBNull.Value),
                Precision = 3,
                Scale = 0
            };
            SqlParameter parXsdCheckStatus = new SqlParameter
            {
                ParameterName = "@XSD_CHECK_STATUS",
                SqlDbType = System.Data.SqlDbType.TinyInt,
                Direction = System.Data.ParameterDirection.Input,
                Value = xsdCheckStatus ?? ((object)DBNull.Value),
                Precision = 3,
                Scale = 0
            };
            // Receives the integer the procedure hands back through RETURN. T-SQL assigns it
            // because of the EXEC @procResult = syntax below; a procedure that ends without an
            // explicit RETURN yields 0.
            SqlParameter procResultParam = new SqlParameter
            {
                ParameterName = "@procResult",
                SqlDbType = System.Data.SqlDbType.Int,
                Direction = System.Data.ParameterDirection.Output
            };
            // The procedure arguments are bound by position, so the order of placeholders in this
            // string must match the parameter order declared in dbo.UpdateDocument. The
            // SqlParameter names only link each placeholder to its object. The affected-row count
            // that ExecuteSqlCommand returns is discarded. Under Entity Framework 6 defaults, the
            // call runs in a new transaction when none is already open.
            this.Database.ExecuteSqlCommand(@"EXEC @procResult = [dbo].[UpdateDocument] @ID, @STATUS, @IS_HEAD_SIGN, @HEAD_SIGN_ID, @IS_ENVOY_SIGN, @ENVOY_SIGN_ID, @IS_ACC_GENERAL_SIGN, @ACC_GENERAL_SIGN_ID, @IS_EXECUTOR_SIGN, @EXECUTOR_SIGN_ID, @SIGNING_DATE, @UNIT, @REG_DATE, @IS_VERIFIED, @ACC_GENERAL_WAR_ID, @ENVOY_WAR_ID, @CALC_STATUS, @CHECK_STATUS, @XSD_CHECK_STATUS", parId, parStatus, parIsHeadSign, parHeadSignId, parIsEnvoySign, parEnvoySignId, parIsAccGeneralSign, parAccGeneralSignId, parIsExecutorSign, parExecutorSignId, parSigningDate, parUnit, parRegDate, parIsVerified, parAccGeneralWarId, parEnvoyWarId, parCalcStatus, parCheckStatus, parXsdCheckStatus, procResultParam);
            // The cast is safe after a normal EXEC because the output is always an int. If the
            // procedure raises an error, ExecuteSqlCommand throws and this line is not reached.
            return (int) procResultParam.Value;
        }

        /// <summary>
        /// Sends one employee record to dbo.UpdateEmployee and returns its return code. It mixes
        /// nullable Guids and bools, coalesced inline, with three plain strings that need the
        /// separate null check.
        /// </summary>
        public int UpdateEmployee(System.Nullable<System.Guid> id, System.Nullable<System.Guid> positionId, System.Nullable<System.Guid> privatePersonId, string phone, string email, string fax, System.Nullable<bool> isChiefExecutive, System.Nullable<bool> showInBranches)
        {
            SqlParameter parId = new SqlParameter
            {
                ParameterName = "@ID",
                SqlDbType = System.Data.SqlDbType.UniqueIdentifier,
                Direction = System.Data.ParameterDirection.Input,
                Value = id ?? ((object)DBNull.Value)
            };
            SqlParameter parPositionId = new SqlParameter
            {
                ParameterName = "@POSITION_ID",
                SqlDbType = System.Data.SqlDbType.UniqueIdentifier,
                Direction = System.Data.ParameterDirection.Input,
                Value = positionId ?? ((object)DBNull.Value)
            };
            SqlParameter parPrivatePersonId = new SqlParameter
            {
                ParameterName = "@PRIVATE_PERSON_ID",
                SqlDbType = System.Data.SqlDbType.UniqueIdentifier,
                Direction = System.Data.ParameterDirection.Input,
                Value = privatePersonId ?? ((object)DBNull.Value)
            };
            // VarChar is a non-Unicode type, and Size 100 caps what is sent: a 130-character phone
            // string is cut to its first 100 characters rather than rejected.
            SqlParameter parPhone = new SqlParameter
            {
                ParameterName = "@PHONE",
                SqlDbType = System.Data.SqlDbType.VarChar,
                Direction = System.Data.ParameterDirection.Input,
                Value = phone,
                Size = 100
            };
            // A SqlParameter whose Value is null counts as not supplied, so the parameterized EXEC
            // would fail. Swapping in DBNull.Value sends an explicit SQL NULL instead. Strings
            // cannot use the ?? pattern above without the same object cast, so this check follows
            // the initializer instead.
            if (parPhone.Value == null)
                parPhone.Value = DBNull.Value;
            SqlParameter parEmail = new SqlParameter
            {
                ParameterName = "@EMAIL",
                SqlDbType = System.Data.SqlDbType.VarChar,
                Direction = System.Data.ParameterDirection.Input,
                Value = email,
                Size = 100
            };
            // The same null-to-DBNull swap as for @PHONE, with the same 100-character cap on
            // email.
            if (parEmail.Value == null)
                parEmail.Value = DBNull.Value;
            SqlParameter parFax = new SqlParameter
            {
                ParameterName = "@FAX",
                SqlDbType = System.Data.SqlDbType.VarChar,
                Direction = System.Data.ParameterDirection.Input,
                Value = fax,
                Size = 100
            };
            // Fax follows the same rule, so each of the three contact strings may be null on its
            // own.
            if (parFax.Value == null)
                parFax.Value = DBNull.Value;
            SqlParameter parIsChiefExecutive = new SqlParameter
            {
                ParameterName = "@IS_CHIEF_EXECUTIVE",
                SqlDbType = System.Data.SqlDbType.Bit,
                Direction = System.Data.ParameterDirection.Input,
                Value = isChiefExecutive ?? ((object)DBNull.Value)
            };
            SqlParameter parShowInBranches = new SqlParameter
            {
                ParameterName = "@SHOW_IN_BRANCHES",
                SqlDbType = System.Data.SqlDbType.Bit,
                Direction = System.Data.ParameterDirection.Input,
                Value = showInBranches ?? ((object)DBNull.Value)
            };
            SqlParameter procResultParam = new SqlParameter
            {
                ParameterName = "@procResult",
                SqlDbType = System.Data.SqlDbType.Int,
                Direction = System.Data.ParameterDirection.Output
            };
            // The eight placeholders must stay in the order that dbo.UpdateEmployee declares. The
            // row count is ignored, and only @procResult is returned.
            this.Database.ExecuteSqlCommand(@"EXEC @procResult = [dbo].[UpdateEmployee] @ID, @POSITION_ID, @PRIVATE_PERSON_ID, @PHONE, @EMAIL, @FAX, @IS_CHIEF_EXECUTIVE, @SHOW_IN_BRANCHES", parId, parPositionId, parPrivatePersonId, parPhone, parEmail, parFax, parIsChiefExecutive, parShowInBranches, procResultParam);
            return (int) procResultParam.Value;
        }

        /// <summary>
        /// Sends a foreign organisation record to dbo.UpdateForeignOrgRep and returns its return
        /// code. The name and registration address use 500-character parameters, while the code
        /// uses 100.
        /// </summary>
        public int UpdateForeignOrgRep(System.Nullable<System.Guid> id, string orgName, string foreignTpCode, System.Nullable<int> regCountryId, string regCountryAddress, System.Nullable<int> locationCountryId)
        {
            SqlParameter parId = new SqlParameter
            {
                ParameterName = "@ID",
                SqlDbType = System.Data.SqlDbType.UniqueIdentifier,
                Direction = System.Data.ParameterDirection.Input,
                Value = id ?? ((object)DBNull.Value)
            };
            // With Size 500, a name longer than 500 characters is sent truncated to 500 and does
            // not raise an error.
            SqlParameter parOrgName = new SqlParameter
            {
                ParameterName = "@ORG_NAME",
                SqlDbType = System.Data.SqlDbType.VarChar,
                Direction = System.Data.ParameterDirection.Input,
                Value = orgName,
                Size = 500
            };
            if (parOrgName.Value == null)
                parOrgName.Value = DBNull.Value;
            SqlParameter parForeignTpCode = new SqlParameter
            {
                ParameterName = "@FOREIGN_TP_CODE",
                SqlDbType = System.Data.SqlDbType.VarChar,
                Direction = System.Data.ParameterDirection.Input,
                Value = foreignTpCode,
                Size = 100
            };
            if (parForeignTpCode.Value == null)
                parForeignTpCode.Value = DBNull.Value;
            // Precision 10 is the digit count of Int's largest value, 2147483647. Any C# int
            // country id fits, and null becomes NULL through the coalesce.
            SqlParameter parRegCountryId = new SqlParameter
            {
                ParameterName = "@REG_COUNTRY_ID",
                SqlDbType = System.Data.SqlDbType.Int,
                Direction = System.Data.ParameterDirection.Input,
                Value = regCountryId ?? ((object)DBNull.Value),
                Precision = 10,
                Scale = 0
            };
            // The registration address shares the 500-character cap and the null swap that
            // follows, just like @ORG_NAME.
            SqlParameter parRegCountryAddress = new SqlParameter
            {
                ParameterName = "@REG_COUNTRY_ADDRESS",
                SqlDbType = System.Data.SqlDbType.VarChar,
                Direction = System.Data.ParameterDirection.Input,
                Value = regCountryAddress,
                Size = 500
            };
            if (parRegCountryAddress.Value == null)
                parRegCountryAddress.Value = DBNull.Value;
            SqlParameter parLocationCountryId = new SqlParameter
            {
                ParameterName = "@LOCATION_COUNTRY_ID",
                SqlDbType = System.Data.SqlDbType.Int,
                Direction = System.Data.ParameterDirection.Input,
                Value = locationCountryId ?? ((object)DBNull.Value),
                Precision = 10,
                Scale = 0
            };
            SqlParameter procResultParam = new SqlParameter
            {
                ParameterName = "@procResult",
                SqlDbType = System.Data.SqlDbType.Int,
                Direction = System.Data.ParameterDirection.Output
            };
            // Placeholder order follows the procedure's declared parameters. The Guid, the two
            // ints and the three strings are each sent as NULL when null.
            this.Database.ExecuteSqlCommand(@"EXEC @procResult = [dbo].[UpdateForeignOrgRep] @ID, @ORG_NAME, @FOREIGN_TP_CODE, @REG_COUNTRY_ID, @REG_COUNTRY_ADDRESS, @LOCATION_COUNTRY_ID", parId, parOrgName, parForeignTpCode, parRegCountryId, parRegCountryAddress, parLocationCountryId, procResultParam);
            return (int) procResultParam.Value;
        }

        /// <summary>
        /// Passes a document id and a whole table of rows to dbo.UpdateImportCrsSheet in one round
        /// trip, using a table-valued parameter, and returns the procedure's return code.
        /// </summary>
        public int UpdateImportCrsSheet(System.Nullable<System.Guid> docId, System.Data.DataTable listCell)
        {
            SqlParameter parDocId = new SqlParameter
            {
                ParameterName = "@docId",
                SqlDbType = System.Data.SqlDbType.UniqueIdentifier,
                Direction = System.Data.ParameterDirection.Input,
                Value = docId ?? ((object)DBNull.Value)
            };
            // A Structured parameter with TypeName dbo.TwoStringListType is sent as a table-valued
            // parameter. The DataTable's columns are matched to that server table type by
            // position, so their count and order must agree with it. An empty DataTable is sent as
            // a table with no rows.
            SqlParameter parListCell = new SqlParameter
            {
                ParameterName = "@ListCell",
                SqlDbType = System.Data.SqlDbType.Structured,
                Direction = System.Data.ParameterDirection.Input,
                Value = listCell,
                TypeName = "dbo.TwoStringListType"
            };
            // Mirrors the string parameters: a null listCell is replaced with DBNull.Value rather
            // than left as null.
            if (parListCell.Value == null)
                parListCell.Value = DBNull.Value;
            SqlParameter procResultParam = new SqlParameter
            {
                ParameterName = "@procResult",
                SqlDbType = System.Data.SqlDbType.Int,
                Direction = System.Data.ParameterDirection.Output
            };
            // Only two arguments are bound, by position, in the order the procedure declares them:
            // the document id and then the cell table.
            this.Database.ExecuteSqlCommand(@"EXEC @procResult = [dbo].[UpdateImportCrsSheet] @docId, @ListCell", parDocId, parListCell, procResultParam);
            return (int) procResultParam.Value;
        }

        /// <summary>
        /// Updates the registration number for the given id through dbo.UpdateInsurance and returns
        /// the procedure's return code.
        /// </summary>
        public int UpdateInsurance(System.Nullable<System.Guid> id, string regNumber)
        {
            SqlParameter parId = new SqlParameter
            {
                ParameterName = "@ID",
                SqlDbType = System.Data.SqlDbType.UniqueIdentifier,
                Direction = System.Data.ParameterDirection.Input,
                Value = id ?? ((object)DBNull.Value)
            };
            // The cap here is only 10 characters, so a 12-character regNumber arrives at the
            // procedure as its first 10 characters. A null regNumber becomes NULL through the
            // check below.
            SqlParameter parRegNumber = new SqlParameter
            {
                ParameterName = "@REG_NUMBER",
                SqlDbType = System.Data.SqlDbType.VarChar,
                Direction = System.Data.ParameterDirection.Input,
                Value = regNumber,
                Size = 10
            };
            if (parRegNumber.Value == null)
                parRegNumber.Value = DBNull.Value;
            SqlParameter procResultParam = new SqlParameter
            {
                ParameterName = "@procResult",
                SqlDbType = System.Data.SqlDbType.Int,
                Direction = System.Data.ParameterDirection.Output
            };
            // As in the other methods, the row count from ExecuteSqlCommand is dropped, and
            // @procResult carries the result.
            this.Database.ExecuteSqlCommand(@"EXEC @procResult = [dbo].[UpdateInsurance] @ID, @REG_NUMBER", parId, parRegNumber, procResultParam);
            // Callers receive the procedure's own return code. Its meaning is set by
            // dbo.UpdateInsurance, not by this method.
            return (int) procResultParam.Value;
        }

    }
}
