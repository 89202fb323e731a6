/*
 * Wraps five stored procedures as typed methods on the SQL Server context, and sets the command
 * timeout for the context's database commands. Each wrapper follows the same three steps. It
 * builds a parameter array whose inputs mirror the method's arguments, with a trailing output
 * parameter for the procedure's return status. It runs an EXEC statement through
 * Database.ExecuteSqlCommand that assigns that status to the output parameter. It then reads the
 * status back from the array by position. The methods share no state beyond the context's Database
 * object, and none of them depends on another being called first.
 */
using System;
using System.Linq.Expressions;
using System.ComponentModel.DataAnnotations.Schema;
using System.CodeDom.Compiler;
using System.Data.SqlClient;
using System.Data.Entity;
using System.Runtime.CompilerServices;
using System.Data.Entity.Core.Metadata.Edm;

namespace DrasaVex.Server.Factory.Main.SqlServer
{
    /// <summary>
    /// The main B2 DB context for SQL Server
    /// </summary>
    public partial class B2SqlDbContext : DbContext, IB2SqlDbContext
    {
        /// <summary>
        /// [dbo].[UpdateReportStream]
        /// </summary>
        public int UpdateReportStream(System.Guid? id, string name, System.Guid? senderId, System.Guid? receiverId, System.Guid? receiverId2, string kpp, int? reportStreamTypeCode, string okato, string oktmo, string fssSubcode, string tfomsNumber, bool? isHeadSign, System.Guid? headSignId, bool? isEnvoySign, System.Guid? envoySignId, bool? isAccGeneralSign, System.Guid? accGeneralSignId, bool? isExecutorSign, System.Guid? executorSignId, bool? autoName, string ofrAbonentCode, byte? ofrDeclarantType, string swiftCode, string ofrNationalBic, string ofrForeignTaxCode, string tfomsNumberSelf, string ofrForeignName, bool? issecondreceiver, string rfmidentifier, int? lastMonth, int? lastYear)
        {
            // Every input maps a null argument to DBNull.Value, so SQL NULL reaches the procedure
            // instead of a default; for the Bit flags this means null stays NULL and is not turned
            // into false. Each VarChar parameter carries a Size, and SqlClient truncates a longer
            // input string to that many characters, so a 600-character name arrives as its first
            // 500 characters. The @procResult output parameter must stay last in the array,
            // because the index read after execution assumes that position.
            SqlParameter[] sqlParameters =
            {
                new SqlParameter("@ID", System.Data.SqlDbType.UniqueIdentifier){ Direction = System.Data.ParameterDirection.Input, Value = (id ?? (object)DBNull.Value) },
                new SqlParameter("@NAME", System.Data.SqlDbType.VarChar){ Direction = System.Data.ParameterDirection.Input, Value = (name ?? (object)DBNull.Value), Size = 500 },
                new SqlParameter("@SENDER_ID", System.Data.SqlDbType.UniqueIdentifier){ Direction = System.Data.ParameterDirection.Input, Value = (senderId ?? (object)DBNull.Value) },
                new SqlParameter("@RECEIVER_ID", System.Data.SqlDbType.UniqueIdentifier){ Direction = System.Data.ParameterDirection.Input, Value = (receiverId ?? (object)DBNull.Value) },
                new SqlParameter("@RECEIVER_ID2", System.Data.SqlDbType.UniqueIdentifier){ Direction = System.Data.ParameterDirection.Input, Value = (receiverId2 ?? (object)DBNull.Value) },
                new SqlParameter("@KPP", System.Data.SqlDbType.VarChar){ Direction = System.Data.ParameterDirection.Input, Value = (kpp ?? (object)DBNull.Value), Size = 9 },
                new SqlParameter("@REPORT_STREAM_TYPE_CODE", System.Data.SqlDbType.Int){ Direction = System.Data.ParameterDirection.Input, Value = (reportStreamTypeCode ?? (object)DBNull.Value), Precision = 10, Scale = 0 },
                new SqlParameter("@OKATO", System.Data.SqlDbType.VarChar){ Direction = System.Data.ParameterDirection.Input, Value = (okato ?? (object)DBNull.Value), Size = 11 },
                new SqlParameter("@OKTMO", System.Data.SqlDbType.VarChar){ Direction = System.Data.ParameterDirection.Input, Value = (oktmo ?? (object)DBNull.Value), Size = 11 },
                new SqlParameter("@FSS_SUBCODE", System.Data.SqlDbType.VarChar){ Direction = System.Data.ParameterDirection.Input, Value = (fssSubcode ?? (object)DBNull.Value), Size = 5 },
                new SqlParameter("@TFOMS_NUMBER", System.Data.SqlDbType.VarChar){ Direction = System.Data.ParameterDirection.Input, Value = (tfomsNumber ?? (object)DBNull.Value), Size = 15 },
                new SqlParameter("@IsHeadSign", System.Data.SqlDbType.Bit){ Direction = System.Data.ParameterDirection.Input, Value = (isHeadSign ?? (object)DBNull.Value) },
                new SqlParameter("@HeadSignId", System.Data.SqlDbType.UniqueIdentifier){ Direction = System.Data.ParameterDirection.Input, Value = (headSignId ?? (object)DBNull.Value) },
                new SqlParameter("@IsEnvoySign", System.Data.SqlDbType.Bit){ Direction = System.Data.ParameterDirection.Input, Value = (isEnvoySign ?? (object)DBNull.Value) },
                new SqlParameter("@EnvoySignId", System.Data.SqlDbType.UniqueIdentifier){ Direction = System.Data.ParameterDirection.Input, Value = (envoySignId ?? (object)DBNull.Value) },
                new SqlParameter("@IsAccGeneralSign", System.Data.SqlDbType.Bit){ Direction = System.Data.ParameterDirection.Input, Value = (isAccGeneralSign ?? (object)DBNull.Value) },
                new SqlParameter("@AccGeneralSignId", System.Data.SqlDbType.UniqueIdentifier){ Direction = System.Data.ParameterDirection.Input, Value = (accGeneralSignId ?? (object)DBNull.Value) },
                new SqlParameter("@IsExecutorSign", System.Data.SqlDbType.Bit){ Direction = System.Data.ParameterDirection.Input, Value = (isExecutorSign ?? (object)DBNull.Value) },
                new SqlParameter("@ExecutorSignId", System.Data.SqlDbType.UniqueIdentifier){ Direction = System.Data.ParameterDirection.Input, Value = (executorSignId ?? (object)DBNull.Value) },
                new SqlParameter("@AutoName", System.Data.SqlDbType.Bit){ Direction = System.Data.ParameterDirection.Input, Value = (autoName ?? (object)DBNull.Value) },
                new SqlParameter("@OFR_ABONENT_CODE", System.Data.SqlDbType.VarChar){ Direction = System.Data.ParameterDirection.Input, Value = (ofrAbonentCode ?? (object)DBNull.Value), Size = 50 },
                new SqlParameter("@OFR_DECLARANT_TYPE", System.Data.SqlDbType.TinyInt){ Direction = System.Data.ParameterDirection.Input, Value = (ofrDeclarantType ?? (object)DBNull.Value), Precision = 3, Scale = 0 },
                new SqlParameter("@SWIFT_CODE", System.Data.SqlDbType.VarChar){ Direction = System.Data.ParameterDirection.Input, Value = (swiftCode ?? (object)DBNull.Value), Size = 50 },
                new SqlParameter("@OFR_NATIONAL_BIC", System.Data.SqlDbType.VarChar){ Direction = System.Data.ParameterDirection.Input, Value = (ofrNationalBic ?? (object)DBNull.Value), Size = 50 },
                new SqlParameter("@OFR_FOREIGN_TAX_CODE", System.Data.SqlDbType.VarChar){ Direction = System.Data.ParameterDirection.Input, Value = (ofrForeignTaxCode ?? (object)DBNull.Value), Size = 50 },
                new SqlParameter("@TFOMS_NUMBER_SELF", System.Data.SqlDbType.VarChar){ Direction = System.Data.ParameterDirection.Input, Value = (tfomsNumberSelf ?? (object)DBNull.Value), Size = 15 },
                new SqlParameter("@OFR_FOREIGN_NAME", System.Data.SqlDbType.VarChar){ Direction = System.Data.ParameterDirection.Input, Value = (ofrForeignName ?? (object)DBNull.Value), Size = 150 },
                new SqlParameter("@ISSECONDRECEIVER", System.Data.SqlDbType.Bit){ Direction = System.Data.ParameterDirection.Input, Value = (issecondreceiver ?? (object)DBNull.Value) },
                new SqlParameter("@RFMIDENTIFIER", System.Data.SqlDbType.VarChar){ Direction = System.Data.ParameterDirection.Input, Value = (rfmidentifier ?? (object)DBNull.Value), Size = 40 },
                new SqlParameter("@LastMonth", System.Data.SqlDbType.Int){ Direction = System.Data.ParameterDirection.Input, Value = (lastMonth ?? (object)DBNull.Value), Precision = 10, Scale = 0 },
                new SqlParameter("@LastYear", System.Data.SqlDbType.Int){ Direction = System.Data.ParameterDirection.Input, Value = (lastYear ?? (object)DBNull.Value), Precision = 10, Scale = 0 },
                new SqlParameter("@procResult", System.Data.SqlDbType.Int){ Direction = System.Data.ParameterDirection.Output },
            };

            // The procedure's arguments are passed by position, so the order of the @-names in
            // this EXEC string must follow the procedure's own parameter order; the array order
            // does not bind them, since SqlClient matches array entries to placeholders by name.
            // The rows-affected count returned by ExecuteSqlCommand is discarded, and only the
            // status assigned through @procResult is kept. With no current transaction, Entity
            // Framework 6 by default runs this command inside one it opens.
            Database.ExecuteSqlCommand("EXEC @procResult = [dbo].[UpdateReportStream] @ID, @NAME, @SENDER_ID, @RECEIVER_ID, @RECEIVER_ID2, @KPP, @REPORT_STREAM_TYPE_CODE, @OKATO, @OKTMO, @FSS_SUBCODE, @TFOMS_NUMBER, @IsHeadSign, @HeadSignId, @IsEnvoySign, @EnvoySignId, @IsAccGeneralSign, @AccGeneralSignId, @IsExecutorSign, @ExecutorSignId, @AutoName, @OFR_ABONENT_CODE, @OFR_DECLARANT_TYPE, @SWIFT_CODE, @OFR_NATIONAL_BIC, @OFR_FOREIGN_TAX_CODE, @TFOMS_NUMBER_SELF, @OFR_FOREIGN_NAME, @ISSECONDRECEIVER, @RFMIDENTIFIER, @LastMonth, @LastYear", sqlParameters);

            // Index 31 is @procResult: the array holds 31 inputs (id through lastYear) at
            // positions 0 to 30, followed by the output. Adding or removing an input without
            // moving this index reads the wrong parameter, and the cast to int then fails or
            // returns a wrong value. The status is an int because an EXEC return status always is.
            return (int) sqlParameters[31].Value;
        }

        /// <summary>
        /// [dbo].[UpdateSelfEmployed]
        /// </summary>
        public int UpdateSelfEmployed(System.Guid? id, string ogrnip, string pfrRegnum, string pfrRegnumSelf, string fssRegnum, string fssRegnumSelf, string okvedCode, string okvedName, string okpo, System.Guid? privatePersonId, string okfsCode, string okfsName, string okopfCode, string okopfName, string bookRegNum, string bookOrderNum, string oktmo)
        {
            // Same pattern as UpdateReportStream, with 17 inputs. Note that @OKTMO allows 50
            // characters here against 11 in UpdateReportStream, so the same value can be truncated
            // by one method and not by the other. The string sizes also differ between the _SELF
            // variants and their base fields only where this array says so: both PFR numbers take
            // 14, both FSS numbers take 10.
            SqlParameter[] sqlParameters =
            {
                new SqlParameter("@ID", System.Data.SqlDbType.UniqueIdentifier){ Direction = System.Data.ParameterDirection.Input, Value = (id ?? (object)DBNull.Value) },
                new SqlParameter("@OGRNIP", System.Data.SqlDbType.VarChar){ Direction = System.Data.ParameterDirection.Input, Value = (ogrnip ?? (object)DBNull.Value), Size = 15 },
                new SqlParameter("@PFR_REGNUM", System.Data.SqlDbType.VarChar){ Direction = System.Data.ParameterDirection.Input, Value = (pfrRegnum ?? (object)DBNull.Value), Size = 14 },
                new SqlParameter("@PFR_REGNUM_SELF", System.Data.SqlDbType.VarChar){ Direction = System.Data.ParameterDirection.Input, Value = (pfrRegnumSelf ?? (object)DBNull.Value), Size = 14 },
                new SqlParameter("@FSS_REGNUM", System.Data.SqlDbType.VarChar){ Direction = System.Data.ParameterDirection.Input, Value = (fssRegnum ?? (object)DBNull.Value), Size = 10 },
                new SqlParameter("@FSS_REGNUM_SELF", System.Data.SqlDbType.VarChar){ Direction = System.Data.ParameterDirection.Input, Value = (fssRegnumSelf ?? (object)DBNull.Value), Size = 10 },
                new SqlParameter("@OKVED_CODE", System.Data.SqlDbType.VarChar){ Direction = System.Data.ParameterDirection.Input, Value = (okvedCode ?? (object)DBNull.Value), Size = 10 },
                new SqlParameter("@OKVED_NAME", System.Data.SqlDbType.VarChar){ Direction = System.Data.ParameterDirection.Input, Value = (okvedName ?? (object)DBNull.Value), Size = 255 },
                new SqlParameter("@OKPO", System.Data.SqlDbType.VarChar){ Direction = System.Data.ParameterDirection.Input, Value = (okpo ?? (object)DBNull.Value), Size = 10 },
                new SqlParameter("@PRIVATE_PERSON_ID", System.Data.SqlDbType.UniqueIdentifier){ Direction = System.Data.ParameterDirection.Input, Value = (privatePersonId ?? (object)DBNull.Value) },
                new SqlParameter("@OKFS_CODE", System.Data.SqlDbType.VarChar){ Direction = System.Data.ParameterDirection.Input, Value = (okfsCode ?? (object)DBNull.Value), Size = 50 },
                new SqlParameter("@OKFS_NAME", System.Data.SqlDbType.VarChar){ Direction = System.Data.ParameterDirection.Input, Value = (okfsName ?? (object)DBNull.Value), Size = 255 },
                new SqlParameter("@OKOPF_CODE", System.Data.SqlDbType.VarChar){ Direction = System.Data.ParameterDirection.Input, Value = (okopfCode ?? (object)DBNull.Value), Size = 50 },
                new SqlParameter("@OKOPF_NAME", System.Data.SqlDbType.VarChar){ Direction = System.Data.ParameterDirection.Input, Value = (okopfName ?? (object)DBNull.Value), Size = 255 },
                new SqlParameter("@BOOK_REG_NUM", System.Data.SqlDbType.VarChar){ Direction = System.Data.ParameterDirection.Input, Value = (bookRegNum ?? (object)DBNull.Value), Size = 32 },
                new SqlParameter("@BOOK_ORDER_NUM", System.Data.SqlDbType.VarChar){ Direction = System.Data.ParameterDirection.Input, Value = (bookOrderNum ?? (object)DBNull.Value), Size = 32 },
                new SqlParameter("@OKTMO", System.Data.SqlDbType.VarChar){ Direction = System.Data.ParameterDirection.Input, Value = (oktmo ?? (object)DBNull.Value), Size = 50 },
                new SqlParameter("@procResult", System.Data.SqlDbType.Int){ Direction = System.Data.ParameterDirection.Output },
            };

            // The placeholder order here must match the declared parameter order of
            // UpdateSelfEmployed in the database. A value bound to the wrong slot is not caught
            // unless the SQL types clash, as a string sent where a uniqueidentifier is expected
            // would.
            Database.ExecuteSqlCommand("EXEC @procResult = [dbo].[UpdateSelfEmployed] @ID, @OGRNIP, @PFR_REGNUM, @PFR_REGNUM_SELF, @FSS_REGNUM, @FSS_REGNUM_SELF, @OKVED_CODE, @OKVED_NAME, @OKPO, @PRIVATE_PERSON_ID, @OKFS_CODE, @OKFS_NAME, @OKOPF_CODE, @OKOPF_NAME, @BOOK_REG_NUM, @BOOK_ORDER_NUM, @OKTMO", sqlParameters);

            // Position 17 follows the 17 inputs at 0 to 16, so this reads the @procResult output
            // parameter.
            return (int) sqlParameters[17].Value;
        }

        /// <summary>
        /// [dbo].[UpdateSubject]
        /// </summary>
        public int UpdateSubject(System.Guid? id, string inn, string kpp, string shortName, short? type, string fullName)
        {
            // @TYPE is a SmallInt fed from a short?, so its range is that of a 16-bit signed
            // value. @INN accepts up to 12 characters and @KPP up to 9; longer strings are cut to
            // those lengths before they reach the procedure.
            SqlParameter[] sqlParameters =
            {
                new SqlParameter("@ID", System.Data.SqlDbType.UniqueIdentifier){ Direction = System.Data.ParameterDirection.Input, Value = (id ?? (object)DBNull.Value) },
                new SqlParameter("@INN", System.Data.SqlDbType.VarChar){ Direction = System.Data.ParameterDirection.Input, Value = (inn ?? (object)DBNull.Value), Size = 12 },
                new SqlParameter("@KPP", System.Data.SqlDbType.VarChar){ Direction = System.Data.ParameterDirection.Input, Value = (kpp ?? (object)DBNull.Value), Size = 9 },
                new SqlParameter("@SHORT_NAME", System.Data.SqlDbType.VarChar){ Direction = System.Data.ParameterDirection.Input, Value = (shortName ?? (object)DBNull.Value), Size = 500 },
                new SqlParameter("@TYPE", System.Data.SqlDbType.SmallInt){ Direction = System.Data.ParameterDirection.Input, Value = (type ?? (object)DBNull.Value), Precision = 5, Scale = 0 },
                new SqlParameter("@FULL_NAME", System.Data.SqlDbType.VarChar){ Direction = System.Data.ParameterDirection.Input, Value = (fullName ?? (object)DBNull.Value), Size = 500 },
                new SqlParameter("@procResult", System.Data.SqlDbType.Int){ Direction = System.Data.ParameterDirection.Output },
            };

            // The six inputs are passed positionally in the procedure's order, and the return
            // status is captured into @procResult by the EXEC assignment.
            Database.ExecuteSqlCommand("EXEC @procResult = [dbo].[UpdateSubject] @ID, @INN, @KPP, @SHORT_NAME, @TYPE, @FULL_NAME", sqlParameters);

            // Index 6 is the output parameter that follows the six inputs at 0 to 5.
            return (int) sqlParameters[6].Value;
        }

        /// <summary>
        /// [dbo].[UpdateValue]
        /// </summary>
        public int UpdateValue(string dataKey, string dataValue)
        {
            // Works as a key/value write. The key is cut to 32 characters and the value to 4000. A
            // null key or value is sent as NULL, and what the procedure does with NULL is decided
            // on the database side.
            SqlParameter[] sqlParameters =
            {
                new SqlParameter("@DATA_KEY", System.Data.SqlDbType.VarChar){ Direction = System.Data.ParameterDirection.Input, Value = (dataKey ?? (object)DBNull.Value), Size = 32 },
                new SqlParameter("@DATA_VALUE", System.Data.SqlDbType.VarChar){ Direction = System.Data.ParameterDirection.Input, Value = (dataValue ?? (object)DBNull.Value), Size = 4000 },
                new SqlParameter("@procResult", System.Data.SqlDbType.Int){ Direction = System.Data.ParameterDirection.Output },
            };

            // Both inputs are passed by position, so @DATA_KEY must remain first and @DATA_VALUE
            // second to match the procedure's signature.
            Database.ExecuteSqlCommand("EXEC @procResult = [dbo].[UpdateValue] @DATA_KEY, @DATA_VALUE", sqlParameters);

            // Position 2 is @procResult, after the key at 0 and the value at 1.
            return (int) sqlParameters[2].Value;
        }

        /// <summary>
        /// [dbo].[utlDocFormClose]
        /// </summary>
        public int UtlDocFormClose(int? docFormNum, System.DateTime? endDate)
        {
            // @EndDate uses SqlDbType.Date, so only the calendar date of the DateTime is sent and
            // its time of day is not. A null docFormNum or endDate is sent as NULL rather than
            // being rejected here.
            SqlParameter[] sqlParameters =
            {
                new SqlParameter("@DocFormNum", System.Data.SqlDbType.Int){ Direction = System.Data.ParameterDirection.Input, Value = (docFormNum ?? (object)DBNull.Value), Precision = 10, Scale = 0 },
                new SqlParameter("@EndDate", System.Data.SqlDbType.Date){ Direction = System.Data.ParameterDirection.Input, Value = (endDate ?? (object)DBNull.Value) },
                new SqlParameter("@procResult", System.Data.SqlDbType.Int){ Direction = System.Data.ParameterDirection.Output },
            };

            // Passes the form number and end date positionally and stores the procedure's return
            // status in @procResult.
            Database.ExecuteSqlCommand("EXEC @procResult = [dbo].[utlDocFormClose] @DocFormNum, @EndDate", sqlParameters);

            // Index 2 follows the two inputs at 0 and 1 and reads the returned status.
            return (int) sqlParameters[2].Value;
        }

        /// <summary>
        /// Implements the context's partial initialization hook, so this body runs wherever
        /// InitializePartial is invoked. Without this body the hook is a no-op and the timeout
        /// below is not applied.
        /// </summary>
        partial void InitializePartial()
        {
            // Sets a 300-second timeout for commands issued through this context's Database, which
            // covers the ExecuteSqlCommand calls above. A procedure that runs longer raises a
            // timeout exception from ExecuteSqlCommand instead of returning a status.
            this.Database.CommandTimeout = 300;
        }

    }

}
