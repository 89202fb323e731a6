/*
 * Exposes a set of SQL Server stored procedures as methods on the B2SqlDbContext Entity Framework
 * context: license insertion, sheet and key/value inserts for a document, and a group of Pfr_
 * procedures that delete, look up and insert data. Each method builds one SqlParameter per
 * argument, turning a C# null into DBNull.Value. It adds an int output named @procResult that the
 * EXEC text fills with the procedure's return status, and runs the call through
 * Database.ExecuteSqlCommand. After the call it copies any OUTPUT values into out arguments and
 * returns the status. The methods share no state beyond the context's Database and never call each
 * other.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using System.Data.SqlTypes;
using System.Data.Entity;
using System.ComponentModel.DataAnnotations.Schema;
using System.CodeDom.Compiler;

namespace DrasaVex.Server.Factory.Main.SqlServer
{
    public partial class B2SqlDbContext : DbContext, IB2SqlDbContext
    {
        public int InsertLicense(System.Guid? id, int? mainType, int? subType, int? bindType, int? termYear, int? termMonth, string inn, string kpp, string sid, int? usersCount, int? branchesCount, int? itemsCount, string anchor, int? keyNum, string signature, int? dontRemindLater, string uniqueHash, out int? rSaved)
        {
            // The cast to object gives both sides of ?? a common type. A non-null Guid is boxed,
            // and a null becomes DBNull.Value, which SqlClient sends as SQL NULL. A plain C# null
            // as Value is not sent as NULL, so the EXEC below would fail.
            var idParam = new SqlParameter
                {
                    ParameterName = "@ID",
                    SqlDbType = System.Data.SqlDbType.UniqueIdentifier,
                    Direction = System.Data.ParameterDirection.Input,
                    Value = id ?? (object)System.DBNull.Value
                };
            // Precision 10 and Scale 0 describe a whole number of up to 10 digits, the width of
            // int's largest value 2147483647. The same pair recurs on every Int parameter in this
            // file.
            var mainTypeParam = new SqlParameter
                {
                    ParameterName = "@MainType",
                    SqlDbType = System.Data.SqlDbType.Int,
                    Direction = System.Data.ParameterDirection.Input,
                    Value = mainType ?? (object)System.DBNull.Value,
                    Precision = 10,
                    Scale = 0
                };
            var subTypeParam = new SqlParameter
                {
                    ParameterName = "@SubType",
                    SqlDbType = System.Data.SqlDbType.Int,
                    Direction = System.Data.ParameterDirection.Input,
                    Value = subType ?? (object)System.DBNull.Value,
                    Precision = 10,
                    Scale = 0
                };
            var bindTypeParam = new SqlParameter
                {
                    ParameterName = "@BindType",
                    SqlDbType = System.Data.SqlDbType.Int,
                    Direction = System.Data.ParameterDirection.Input,
                    Value = bindType ?? (object)System.DBNull.Value,
                    Precision = 10,
                    Scale = 0
                };
            var termYearParam = new SqlParameter
                {
                    ParameterName = "@TermYear",
                    SqlDbType = System.Data.SqlDbType.Int,
                    Direction = System.Data.ParameterDirection.Input,
                    Value = termYear ?? (object)System.DBNull.Value,
                    Precision = 10,
                    Scale = 0
                };
            var termMonthParam = new SqlParameter
                {
                    ParameterName = "@TermMonth",
                    SqlDbType = System.Data.SqlDbType.Int,
                    Direction = System.Data.ParameterDirection.Input,
                    Value = termMonth ?? (object)System.DBNull.Value,
                    Precision = 10,
                    Scale = 0
                };
            // Size 200 caps the characters transmitted, because SqlClient cuts a longer input
            // string. A 250-character inn therefore reaches the procedure as its first 200, with
            // no error. The other VarChar inputs of this method share the same 200 limit.
            var innParam = new SqlParameter
                {
                    ParameterName = "@Inn",
                    SqlDbType = System.Data.SqlDbType.VarChar,
                    Direction = System.Data.ParameterDirection.Input,
                    Value = inn ?? (object)System.DBNull.Value,
                    Size = 200
                };
            var kppParam = new SqlParameter
                {
                    ParameterName = "@Kpp",
                    SqlDbType = System.Data.SqlDbType.VarChar,
                    Direction = System.Data.ParameterDirection.Input,
                    Value = kpp ?? (object)System.DBNull.Value,
                    Size = 200
                };
            var sidParam = new SqlParameter
                {
                    ParameterName = "@SID",
                    SqlDbType = System.Data.SqlDbType.VarChar,
                    Direction = System.Data.ParameterDirection.Input,
                    Value = sid ?? (object)System.DBNull.Value,
                    Size = 200
                };
            var usersCountParam = new SqlParameter
                {
                    ParameterName = "@UsersCount",
                    SqlDbType = System.Data.SqlDbType.Int,
                    Direction = System.Data.ParameterDirection.Input,
                    Value = usersCount ?? (object)System.DBNull.Value,
                    Precision = 10,
                    Scale = 0
                };
            var branchesCountParam = new SqlParameter
                {
                    ParameterName = "@BranchesCount",
                    SqlDbType = System.Data.SqlDbType.Int,
                    Direction = System.Data.ParameterDirection.Input,
                    Value = branchesCount ?? (object)System.DBNull.Value,
                    Precision = 10,
                    Scale = 0
                };
            var itemsCountParam = new SqlParameter
                {
                    ParameterName = "@ItemsCount",
                    SqlDbType = System.Data.SqlDbType.Int,
                    Direction = System.Data.ParameterDirection.Input,
                    Value = itemsCount ?? (object)System.DBNull.Value,
                    Precision = 10,
                    Scale = 0
                };
            var anchorParam = new SqlParameter
                {
                    ParameterName = "@Anchor",
                    SqlDbType = System.Data.SqlDbType.VarChar,
                    Direction = System.Data.ParameterDirection.Input,
                    Value = anchor ?? (object)System.DBNull.Value,
                    Size = 200
                };
            var keyNumParam = new SqlParameter
                {
                    ParameterName = "@KeyNum",
                    SqlDbType = System.Data.SqlDbType.Int,
                    Direction = System.Data.ParameterDirection.Input,
                    Value = keyNum ?? (object)System.DBNull.Value,
                    Precision = 10,
                    Scale = 0
                };
            var signatureParam = new SqlParameter
                {
                    ParameterName = "@Signature",
                    SqlDbType = System.Data.SqlDbType.VarChar,
                    Direction = System.Data.ParameterDirection.Input,
                    Value = signature ?? (object)System.DBNull.Value,
                    Size = 200
                };
            // dontRemindLater is an int rather than a flag, so any int value, not only 0 or 1,
            // reaches the procedure unchanged.
            var dontRemindLaterParam = new SqlParameter
                {
                    ParameterName = "@DontRemindLater",
                    SqlDbType = System.Data.SqlDbType.Int,
                    Direction = System.Data.ParameterDirection.Input,
                    Value = dontRemindLater ?? (object)System.DBNull.Value,
                    Precision = 10,
                    Scale = 0
                };
            var uniqueHashParam = new SqlParameter
                {
                    ParameterName = "@UniqueHash",
                    SqlDbType = System.Data.SqlDbType.VarChar,
                    Direction = System.Data.ParameterDirection.Input,
                    Value = uniqueHash ?? (object)System.DBNull.Value,
                    Size = 200
                };
            // An Output parameter needs no Value, because SqlClient fills it once the command has
            // run. Its name must also appear with OUTPUT in the EXEC text below; otherwise the
            // procedure's value is not copied back into it.
            var rSavedParam = new SqlParameter
                {
                    ParameterName = "@R_Saved",
                    SqlDbType = System.Data.SqlDbType.Int,
                    Direction = System.Data.ParameterDirection.Output,
                    Precision = 10,
                    Scale = 0
                };
            // @procResult is not one of the procedure's own parameters. The EXEC text assigns the
            // procedure's RETURN status to it, and that is how every method here obtains the int
            // it returns. A procedure that ends without an explicit RETURN value yields 0.
            var procResultParam = new SqlParameter
                {
                    ParameterName = "@procResult",
                    SqlDbType = System.Data.SqlDbType.Int,
                    Direction = System.Data.ParameterDirection.Output
                };


            // The names after the procedure are passed positionally, so their order must match the
            // procedure's declared parameters. The SqlParameter objects are bound to the text by
            // name, so their order in the argument list does not matter. The rows-affected count
            // returned by ExecuteSqlCommand is discarded. In EF6 this call opens its own
            // transaction when none is active. A SqlException raised by the procedure propagates
            // and skips the reads below.
            this.Database.ExecuteSqlCommand("EXEC @procResult = [dbo].[InsertLicense] @ID, @MainType, @SubType, @BindType, @TermYear, @TermMonth, @Inn, @Kpp, @SID, @UsersCount, @BranchesCount, @ItemsCount, @Anchor, @KeyNum, @Signature, @DontRemindLater, @UniqueHash, @R_Saved OUTPUT", idParam, mainTypeParam, subTypeParam, bindTypeParam, termYearParam, termMonthParam, innParam, kppParam, sidParam, usersCountParam, branchesCountParam, itemsCountParam, anchorParam, keyNumParam, signatureParam, dontRemindLaterParam, uniqueHashParam, rSavedParam, procResultParam);
            // Output values exist only after ExecuteSqlCommand returns, so this read must come
            // after it. When IsSqlParameterNull reports the parameter as null, rSaved is null.
            // Otherwise the boxed int is unboxed, so a returned 1 gives rSaved == 1.
            rSaved = IsSqlParameterNull(rSavedParam) ? (int?)null : (int?)rSavedParam.Value;
            
            // The unboxing cast expects an int, so a DBNull in @procResult would throw
            // InvalidCastException here instead of producing a default.
            return (int)procResultParam.Value;
        }

        /// <summary>
        /// Sends one document id and two tables to [dbo].[InsertSheets] in a single call, so every
        /// row of both tables reaches the server together instead of one command per row. Returns
        /// the procedure's return status.
        /// </summary>
        public int InsertSheets(System.Guid? docId, System.Data.DataTable dynamics, System.Data.DataTable cells)
        {
            // docId is shared by both tables in this call. A null docId is still sent, as SQL
            // NULL.
            var docIdParam = new SqlParameter
                {
                    ParameterName = "@docId",
                    SqlDbType = System.Data.SqlDbType.UniqueIdentifier,
                    Direction = System.Data.ParameterDirection.Input,
                    Value = docId ?? (object)System.DBNull.Value
                };
            // Structured marks a table-valued parameter, and TypeName names the server-side table
            // type it must fit. The DataTable's columns are matched to that type by position, so
            // dynamics needs the columns of dbo.DynamicType in the same order and with compatible
            // types.
            var dynamicsParam = new SqlParameter
                {
                    ParameterName = "@dynamics",
                    SqlDbType = System.Data.SqlDbType.Structured,
                    Direction = System.Data.ParameterDirection.Input,
                    Value = dynamics ?? (object)System.DBNull.Value,
                    TypeName = "dbo.DynamicType"
                };
            // cells is matched against dbo.CellType in the same positional way. The two tables are
            // separate parameters, and nothing in this method relates their rows to each other or
            // checks them before sending.
            var cellsParam = new SqlParameter
                {
                    ParameterName = "@cells",
                    SqlDbType = System.Data.SqlDbType.Structured,
                    Direction = System.Data.ParameterDirection.Input,
                    Value = cells ?? (object)System.DBNull.Value,
                    TypeName = "dbo.CellType"
                };
            var procResultParam = new SqlParameter
                {
                    ParameterName = "@procResult",
                    SqlDbType = System.Data.SqlDbType.Int,
                    Direction = System.Data.ParameterDirection.Output
                };


            // Only the return status is kept; this procedure has no OUTPUT parameters to read
            // back.
            this.Database.ExecuteSqlCommand("EXEC @procResult = [dbo].[InsertSheets] @docId, @dynamics, @cells", docIdParam, dynamicsParam, cellsParam, procResultParam);
            
            return (int)procResultParam.Value;
        }

        /// <summary>
        /// Stores one key/value pair for a document, with an isedited flag, through
        /// [dbo].[InsertSLOB] and returns the procedure's return status. The procedure name is
        /// spelled InsertSLOB, and the server resolves that string, not the C# method name.
        /// </summary>
        public int InsertSlob(System.Guid? docId, string key, bool? isedited, string value)
        {
            var docIdParam = new SqlParameter
                {
                    ParameterName = "@docId",
                    SqlDbType = System.Data.SqlDbType.UniqueIdentifier,
                    Direction = System.Data.ParameterDirection.Input,
                    Value = docId ?? (object)System.DBNull.Value
                };
            // Size 28 limits the key, so a 35-character key is sent as its first 28 characters.
            // Two keys that differ only after position 28 therefore reach the procedure as the
            // same key.
            var keyParam = new SqlParameter
                {
                    ParameterName = "@key",
                    SqlDbType = System.Data.SqlDbType.VarChar,
                    Direction = System.Data.ParameterDirection.Input,
                    Value = key ?? (object)System.DBNull.Value,
                    Size = 28
                };
            // A bool? maps to Bit: true is sent as 1, false as 0 and null as SQL NULL.
            var iseditedParam = new SqlParameter
                {
                    ParameterName = "@isedited",
                    SqlDbType = System.Data.SqlDbType.Bit,
                    Direction = System.Data.ParameterDirection.Input,
                    Value = isedited ?? (object)System.DBNull.Value
                };
            // Unlike the other strings in this file, @value has no Size. SqlClient takes the
            // length from the string itself, so the whole value is sent uncut.
            var valueParam = new SqlParameter
                {
                    ParameterName = "@value",
                    SqlDbType = System.Data.SqlDbType.VarChar,
                    Direction = System.Data.ParameterDirection.Input,
                    Value = value ?? (object)System.DBNull.Value
                };
            var procResultParam = new SqlParameter
                {
                    ParameterName = "@procResult",
                    SqlDbType = System.Data.SqlDbType.Int,
                    Direction = System.Data.ParameterDirection.Output
                };


            this.Database.ExecuteSqlCommand("EXEC @procResult = [dbo].[InsertSLOB] @docId, @key, @isedited, @value", docIdParam, keyParam, iseditedParam, valueParam, procResultParam);
            
            return (int)procResultParam.Value;
        }

        /// <summary>
        /// Calls [dbo].[Pfr_DeletePfrPartOfDocument] for one document id and returns its return
        /// status. A null docId is sent as SQL NULL rather than rejected here.
        /// </summary>
        public int PfrDeletePfrPartOfDocument(System.Guid? docId)
        {
            var docIdParam = new SqlParameter
                {
                    ParameterName = "@DocId",
                    SqlDbType = System.Data.SqlDbType.UniqueIdentifier,
                    Direction = System.Data.ParameterDirection.Input,
                    Value = docId ?? (object)System.DBNull.Value
                };
            var procResultParam = new SqlParameter
                {
                    ParameterName = "@procResult",
                    SqlDbType = System.Data.SqlDbType.Int,
                    Direction = System.Data.ParameterDirection.Output
                };


            this.Database.ExecuteSqlCommand("EXEC @procResult = [dbo].[Pfr_DeletePfrPartOfDocument] @DocId", docIdParam, procResultParam);
            
            return (int)procResultParam.Value;
        }

        /// <summary>
        /// Has the same shape as PfrDeletePfrPartOfDocument but is keyed by a taxpayer id. It takes
        /// one UniqueIdentifier input, has no outputs and returns the procedure's return status.
        /// </summary>
        public int PfrDeletePfrPartOfTaxpayer(System.Guid? taxpayerId)
        {
            var taxpayerIdParam = new SqlParameter
                {
                    ParameterName = "@TaxpayerID",
                    SqlDbType = System.Data.SqlDbType.UniqueIdentifier,
                    Direction = System.Data.ParameterDirection.Input,
                    Value = taxpayerId ?? (object)System.DBNull.Value
                };
            var procResultParam = new SqlParameter
                {
                    ParameterName = "@procResult",
                    SqlDbType = System.Data.SqlDbType.Int,
                    Direction = System.Data.ParameterDirection.Output
                };


            this.Database.ExecuteSqlCommand("EXEC @procResult = [dbo].[Pfr_DeletePfrPartOfTaxpayer] @TaxpayerID", taxpayerIdParam, procResultParam);
            
            return (int)procResultParam.Value;
        }

        /// <summary>
        /// Calls [dbo].[Pfr_DeleteSubDoc] with a database name and a sub-document id, and returns
        /// the procedure's return status.
        /// </summary>
        public int PfrDeleteSubDoc(string dbName, long? subDocId)
        {
            // @DbName is capped at 20 characters, and a longer name is cut before it reaches the
            // procedure. The procedure can therefore receive a different name than the caller
            // passed.
            var dbNameParam = new SqlParameter
                {
                    ParameterName = "@DbName",
                    SqlDbType = System.Data.SqlDbType.VarChar,
                    Direction = System.Data.ParameterDirection.Input,
                    Value = dbName ?? (object)System.DBNull.Value,
                    Size = 20
                };
            // BigInt carries a 64-bit long. Precision 19 is the digit count of long's largest
            // value, 9223372036854775807.
            var subDocIdParam = new SqlParameter
                {
                    ParameterName = "@SubDocId",
                    SqlDbType = System.Data.SqlDbType.BigInt,
                    Direction = System.Data.ParameterDirection.Input,
                    Value = subDocId ?? (object)System.DBNull.Value,
                    Precision = 19,
                    Scale = 0
                };
            var procResultParam = new SqlParameter
                {
                    ParameterName = "@procResult",
                    SqlDbType = System.Data.SqlDbType.Int,
                    Direction = System.Data.ParameterDirection.Output
                };


            this.Database.ExecuteSqlCommand("EXEC @procResult = [dbo].[Pfr_DeleteSubDoc] @DbName, @SubDocId", dbNameParam, subDocIdParam, procResultParam);
            
            return (int)procResultParam.Value;
        }

        /// <summary>
        /// Asks [dbo].[Pfr_FindPfrVolume] for a document's volume by volume code. It returns two
        /// outputs, a database name and a volume id, as well as the return status. The method
        /// passes createIfNotExists straight through and does nothing else with it.
        /// </summary>
        public int PfrFindPfrVolume(System.Guid? docId, string volumeCode, bool? createIfNotExists, out string rDbname, out int? rVolumeId)
        {
            var docIdParam = new SqlParameter
                {
                    ParameterName = "@DOC_ID",
                    SqlDbType = System.Data.SqlDbType.UniqueIdentifier,
                    Direction = System.Data.ParameterDirection.Input,
                    Value = docId ?? (object)System.DBNull.Value
                };
            var volumeCodeParam = new SqlParameter
                {
                    ParameterName = "@VOLUME_CODE",
                    SqlDbType = System.Data.SqlDbType.VarChar,
                    Direction = System.Data.ParameterDirection.Input,
                    Value = volumeCode ?? (object)System.DBNull.Value,
                    Size = 30
                };
            // A null createIfNotExists is sent as SQL NULL, not as false.
            var createIfNotExistsParam = new SqlParameter
                {
                    ParameterName = "@CREATE_IF_NOT_EXISTS",
                    SqlDbType = System.Data.SqlDbType.Bit,
                    Direction = System.Data.ParameterDirection.Input,
                    Value = createIfNotExists ?? (object)System.DBNull.Value
                };
            // An output VarChar must have a Size, because SqlClient sizes its receive buffer from
            // it; without one the call fails before it reaches the server. With Size 50, any
            // longer value the procedure sets is cut to 50 characters.
            var rDbnameParam = new SqlParameter
                {
                    ParameterName = "@R_DBNAME",
                    SqlDbType = System.Data.SqlDbType.VarChar,
                    Direction = System.Data.ParameterDirection.Output,
                    Size = 50
                };
            var rVolumeIdParam = new SqlParameter
                {
                    ParameterName = "@R_VOLUME_ID",
                    SqlDbType = System.Data.SqlDbType.Int,
                    Direction = System.Data.ParameterDirection.Output,
                    Precision = 10,
                    Scale = 0
                };
            var procResultParam = new SqlParameter
                {
                    ParameterName = "@procResult",
                    SqlDbType = System.Data.SqlDbType.Int,
                    Direction = System.Data.ParameterDirection.Output
                };


            // Both outputs are marked OUTPUT in the text. If either mark were dropped, that
            // parameter would not receive the procedure's value, yet the call would still succeed.
            this.Database.ExecuteSqlCommand("EXEC @procResult = [dbo].[Pfr_FindPfrVolume] @DOC_ID, @VOLUME_CODE, @CREATE_IF_NOT_EXISTS, @R_DBNAME OUTPUT, @R_VOLUME_ID OUTPUT", docIdParam, volumeCodeParam, createIfNotExistsParam, rDbnameParam, rVolumeIdParam, procResultParam);
            // Each output is checked on its own, so rDbname can be null while rVolumeId has a
            // value, or the reverse.
            rDbname = IsSqlParameterNull(rDbnameParam) ? (string)null : (string)rDbnameParam.Value;
            // The (int?) cast unboxes the stored int, so a volume id of 7 yields rVolumeId == 7.
            rVolumeId = IsSqlParameterNull(rVolumeIdParam) ? (int?)null : (int?)rVolumeIdParam.Value;
            
            return (int)procResultParam.Value;
        }

        /// <summary>
        /// Inserts one sub-document through [dbo].[Pfr_InsertSubDoc]. Person and report fields go
        /// as scalar parameters, the cells go as one table-valued parameter, and the new
        /// sub-document's id comes back in rSubDocId. All twenty-one inputs are nullable, each null
        /// is sent as SQL NULL, and this method validates none of them.
        /// </summary>
        public int PfrInsertSubDoc(string dbName, int? volumeId, System.Guid? pfrPersonId, short? subDocType, string surname, string name, string patronymic, short? repYear, byte? repMonth, byte? corrType, int? num, string exData1, string exData2, string exData3, string snils, string inn, System.DateTime? birthDate, int? paspType, string paspSeries, string paspNumber, System.Data.DataTable cells, out long? rSubDocId)
        {
            var dbNameParam = new SqlParameter
                {
                    ParameterName = "@DbName",
                    SqlDbType = System.Data.SqlDbType.VarChar,
                    Direction = System.Data.ParameterDirection.Input,
                    Value = dbName ?? (object)System.DBNull.Value,
                    Size = 20
                };
            var volumeIdParam = new SqlParameter
                {
                    ParameterName = "@VolumeId",
                    SqlDbType = System.Data.SqlDbType.Int,
                    Direction = System.Data.ParameterDirection.Input,
                    Value = volumeId ?? (object)System.DBNull.Value,
                    Precision = 10,
                    Scale = 0
                };
            var pfrPersonIdParam = new SqlParameter
                {
                    ParameterName = "@PfrPersonId",
                    SqlDbType = System.Data.SqlDbType.UniqueIdentifier,
                    Direction = System.Data.ParameterDirection.Input,
                    Value = pfrPersonId ?? (object)System.DBNull.Value
                };
            // SmallInt holds a short, and Precision 5 matches short's largest value, 32767.
            var subDocTypeParam = new SqlParameter
                {
                    ParameterName = "@SubDocType",
                    SqlDbType = System.Data.SqlDbType.SmallInt,
                    Direction = System.Data.ParameterDirection.Input,
                    Value = subDocType ?? (object)System.DBNull.Value,
                    Precision = 5,
                    Scale = 0
                };
            var surnameParam = new SqlParameter
                {
                    ParameterName = "@Surname",
                    SqlDbType = System.Data.SqlDbType.VarChar,
                    Direction = System.Data.ParameterDirection.Input,
                    Value = surname ?? (object)System.DBNull.Value,
                    Size = 50
                };
            var nameParam = new SqlParameter
                {
                    ParameterName = "@Name",
                    SqlDbType = System.Data.SqlDbType.VarChar,
                    Direction = System.Data.ParameterDirection.Input,
                    Value = name ?? (object)System.DBNull.Value,
                    Size = 50
                };
            var patronymicParam = new SqlParameter
                {
                    ParameterName = "@Patronymic",
                    SqlDbType = System.Data.SqlDbType.VarChar,
                    Direction = System.Data.ParameterDirection.Input,
                    Value = patronymic ?? (object)System.DBNull.Value,
                    Size = 50
                };
            var repYearParam = new SqlParameter
                {
                    ParameterName = "@RepYear",
                    SqlDbType = System.Data.SqlDbType.SmallInt,
                    Direction = System.Data.ParameterDirection.Input,
                    Value = repYear ?? (object)System.DBNull.Value,
                    Precision = 5,
                    Scale = 0
                };
            // TinyInt holds 0 to 255, which Precision 3 reflects. repMonth and corrType both use
            // it, so any C# byte fits without conversion.
            var repMonthParam = new SqlParameter
                {
                    ParameterName = "@RepMonth",
                    SqlDbType = System.Data.SqlDbType.TinyInt,
                    Direction = System.Data.ParameterDirection.Input,
                    Value = repMonth ?? (object)System.DBNull.Value,
                    Precision = 3,
                    Scale = 0
                };
            var corrTypeParam = new SqlParameter
                {
                    ParameterName = "@CorrType",
                    SqlDbType = System.Data.SqlDbType.TinyInt,
                    Direction = System.Data.ParameterDirection.Input,
                    Value = corrType ?? (object)System.DBNull.Value,
                    Precision = 3,
                    Scale = 0
                };
            var numParam = new SqlParameter
                {
                    ParameterName = "@Num",
                    SqlDbType = System.Data.SqlDbType.Int,
                    Direction = System.Data.ParameterDirection.Input,
                    Value = num ?? (object)System.DBNull.Value,
                    Precision = 10,
                    Scale = 0
                };
            var exData1Param = new SqlParameter
                {
                    ParameterName = "@ExData1",
                    SqlDbType = System.Data.SqlDbType.VarChar,
                    Direction = System.Data.ParameterDirection.Input,
                    Value = exData1 ?? (object)System.DBNull.Value,
                    Size = 50
                };
            var exData2Param = new SqlParameter
                {
                    ParameterName = "@ExData2",
                    SqlDbType = System.Data.SqlDbType.VarChar,
                    Direction = System.Data.ParameterDirection.Input,
                    Value = exData2 ?? (object)System.DBNull.Value,
                    Size = 50
                };
            var exData3Param = new SqlParameter
                {
                    ParameterName = "@ExData3",
                    SqlDbType = System.Data.SqlDbType.VarChar,
                    Direction = System.Data.ParameterDirection.Input,
                    Value = exData3 ?? (object)System.DBNull.Value,
                    Size = 50
                };
            var snilsParam = new SqlParameter
                {
                    ParameterName = "@Snils",
                    SqlDbType = System.Data.SqlDbType.VarChar,
                    Direction = System.Data.ParameterDirection.Input,
                    Value = snils ?? (object)System.DBNull.Value,
                    Size = 50
                };
            // Here @Inn is capped at 50 characters, unlike the 200 used for @Inn in InsertLicense.
            // Each limit applies only to its own procedure call.
            var innParam = new SqlParameter
                {
                    ParameterName = "@Inn",
                    SqlDbType = System.Data.SqlDbType.VarChar,
                    Direction = System.Data.ParameterDirection.Input,
                    Value = inn ?? (object)System.DBNull.Value,
                    Size = 50
                };
            // SqlDbType.Date carries only the calendar date, so any time of day in birthDate is
            // not sent.
            var birthDateParam = new SqlParameter
                {
                    ParameterName = "@BirthDate",
                    SqlDbType = System.Data.SqlDbType.Date,
                    Direction = System.Data.ParameterDirection.Input,
                    Value = birthDate ?? (object)System.DBNull.Value
                };
            var paspTypeParam = new SqlParameter
                {
                    ParameterName = "@PaspType",
                    SqlDbType = System.Data.SqlDbType.Int,
                    Direction = System.Data.ParameterDirection.Input,
                    Value = paspType ?? (object)System.DBNull.Value,
                    Precision = 10,
                    Scale = 0
                };
            // @PaspSeries allows 70 characters, while the other string inputs of this method allow
            // 50. Any over-long value is cut to its own limit before sending.
            var paspSeriesParam = new SqlParameter
                {
                    ParameterName = "@PaspSeries",
                    SqlDbType = System.Data.SqlDbType.VarChar,
                    Direction = System.Data.ParameterDirection.Input,
                    Value = paspSeries ?? (object)System.DBNull.Value,
                    Size = 70
                };
            var paspNumberParam = new SqlParameter
                {
                    ParameterName = "@PaspNumber",
                    SqlDbType = System.Data.SqlDbType.VarChar,
                    Direction = System.Data.ParameterDirection.Input,
                    Value = paspNumber ?? (object)System.DBNull.Value,
                    Size = 50
                };
            // The cells travel as one table-valued parameter of type dbo.PfrCellType. This is a
            // different table type from the dbo.CellType used by InsertSheets, so a DataTable
            // built for one cannot be assumed to fit the other. Columns are matched by position.
            var cellsParam = new SqlParameter
                {
                    ParameterName = "@Cells",
                    SqlDbType = System.Data.SqlDbType.Structured,
                    Direction = System.Data.ParameterDirection.Input,
                    Value = cells ?? (object)System.DBNull.Value,
                    TypeName = "dbo.PfrCellType"
                };
            // The new id comes back as BigInt, so it is read as long? rather than int?.
            var rSubDocIdParam = new SqlParameter
                {
                    ParameterName = "@R_SubDocId",
                    SqlDbType = System.Data.SqlDbType.BigInt,
                    Direction = System.Data.ParameterDirection.Output,
                    Precision = 19,
                    Scale = 0
                };
            var procResultParam = new SqlParameter
                {
                    ParameterName = "@procResult",
                    SqlDbType = System.Data.SqlDbType.Int,
                    Direction = System.Data.ParameterDirection.Output
                };


            // The names here follow Pfr_InsertSubDoc's declared parameters positionally, so adding
            // or reordering a parameter means changing both this text and the matching
            // SqlParameter. @R_SubDocId comes last and is marked OUTPUT.
            this.Database.ExecuteSqlCommand("EXEC @procResult = [dbo].[Pfr_InsertSubDoc] @DbName, @VolumeId, @PfrPersonId, @SubDocType, @Surname, @Name, @Patronymic, @RepYear, @RepMonth, @CorrType, @Num, @ExData1, @ExData2, @ExData3, @Snils, @Inn, @BirthDate, @PaspType, @PaspSeries, @PaspNumber, @Cells, @R_SubDocId OUTPUT", dbNameParam, volumeIdParam, pfrPersonIdParam, subDocTypeParam, surnameParam, nameParam, patronymicParam, repYearParam, repMonthParam, corrTypeParam, numParam, exData1Param, exData2Param, exData3Param, snilsParam, innParam, birthDateParam, paspTypeParam, paspSeriesParam, paspNumberParam, cellsParam, rSubDocIdParam, procResultParam);
            // rSubDocId is null whenever IsSqlParameterNull reports the output as null. Otherwise
            // it holds the BigInt value, the same SQL type that PfrDeleteSubDoc takes for
            // @SubDocId.
            rSubDocId = IsSqlParameterNull(rSubDocIdParam) ? (long?)null : (long?)rSubDocIdParam.Value;
            
            return (int)procResultParam.Value;
        }

        /// <summary>
        /// Passes two int options to [dbo].[Pfr_SetEndFormOptions] and returns its return status;
        /// there are no outputs. Null arguments are sent as SQL NULL.
        /// </summary>
        public int PfrSetEndFormOptions(int? endFormId, int? perSheafLimit)
        {
            var endFormIdParam = new SqlParameter
                {
                    ParameterName = "@EndFormId",
                    SqlDbType = System.Data.SqlDbType.Int,
                    Direction = System.Data.ParameterDirection.Input,
                    Value = endFormId ?? (object)System.DBNull.Value,
                    Precision = 10,
                    Scale = 0
                };
            // perSheafLimit is sent exactly as given, so zero or a negative number is not rejected
            // here.
            var perSheafLimitParam = new SqlParameter
                {
                    ParameterName = "@PerSheafLimit",
                    SqlDbType = System.Data.SqlDbType.Int,
                    Direction = System.Data.ParameterDirection.Input,
                    Value = perSheafLimit ?? (object)System.DBNull.Value,
                    Precision = 10,
                    Scale = 0
                };
            var procResultParam = new SqlParameter
                {
                    ParameterName = "@procResult",
                    SqlDbType = System.Data.SqlDbType.Int,
                    Direction = System.Data.ParameterDirection.Output
                };


            // As in every method in this file, the return status captured in @procResult is the
            // only result, and the rows-affected count from ExecuteSqlCommand is ignored.
            this.Database.ExecuteSqlCommand("EXEC @procResult = [dbo].[Pfr_SetEndFormOptions] @EndFormId, @PerSheafLimit", endFormIdParam, perSheafLimitParam, procResultParam);
            
            return (int)procResultParam.Value;
        }
    }
}
