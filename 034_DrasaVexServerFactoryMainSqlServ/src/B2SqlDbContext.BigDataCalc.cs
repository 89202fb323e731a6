/*
 * Exposes a set of BDCalc stored procedures on SQL Server as typed methods of the EF6 context, one
 * method per procedure. Every method follows the same path: it builds a new SqlParameter for each
 * argument and turns a null argument into DBNull.Value so the procedure receives SQL NULL. It adds
 * an output parameter that captures the procedure's integer return status, runs a single EXEC
 * statement through Database.ExecuteSqlCommand, and then reads any output values back from the
 * parameter objects. No state is shared between calls, and output values can be read only after
 * the EXEC has finished. Each method returns the procedure's return status, not the affected-row
 * count that ExecuteSqlCommand itself returns, which is discarded.
 */
namespace DrasaVex.Server.Factory.Main.SqlServer
{
    using System;
    using System.Data;
    using System.Data.Entity;
    using System.Data.Entity.Infrastructure;
    using System.Data.Entity.Core.Objects;
    using System.Data.Entity.Core.EntityClient;
    using System.Data.Entity.Validation;
    using System.Data.Entity.Core.Objects.DataClasses;
    using System.Data.Entity.Infrastructure.Interception;
    using System.Data.SqlClient;
    
    public partial class B2SqlDbContext : System.Data.Entity.DbContext, IB2SqlDbContext
    {
        /// <summary>
        /// Runs BDCalc_DeleteList with three varchar inputs and returns that procedure's return
        /// status. The procedure decides what each status value means. Nothing except the status is
        /// read back, so the caller learns the outcome only from that integer.
        /// </summary>
        public int BdCalcDeleteList(string dbName, string tbNo, string listName)
        {
            // Size 50 caps what SqlClient sends for a variable-length string. A 60-character
            // dbName reaches the server as its first 50 characters rather than raising an error,
            // so callers that need the full name must keep it within 50.
            var dbNameParameter = new System.Data.SqlClient.SqlParameter
            {
                ParameterName = "@DbName",
                SqlDbType = SqlDbType.VarChar,
                Direction = ParameterDirection.Input, Value = dbName, 
                Size = 50
            };
            // A parameter whose Value is a C# null counts as not supplied, and the procedure call
            // then fails on a missing argument. Swapping in DBNull.Value makes the procedure
            // receive an explicit SQL NULL instead.
            if (dbNameParameter.Value == null)
                dbNameParameter.Value = DBNull.Value;
            var tbNoParameter = new System.Data.SqlClient.SqlParameter
            {
                ParameterName = "@TbNo",
                SqlDbType = SqlDbType.VarChar,
                Direction = ParameterDirection.Input, Value = tbNo, 
                Size = 50
            };
            if (tbNoParameter.Value == null)
                tbNoParameter.Value = DBNull.Value;
            var listNameParameter = new System.Data.SqlClient.SqlParameter
            {
                ParameterName = "@ListName",
                SqlDbType = SqlDbType.VarChar,
                Direction = ParameterDirection.Input, Value = listName, 
                Size = 50
            };
            if (listNameParameter.Value == null)
                listNameParameter.Value = DBNull.Value;
            // An Int output parameter needs no Size. The EXEC @procResult = form in the command
            // text is what fills it with the procedure's RETURN value.
            var procResultParameter = new System.Data.SqlClient.SqlParameter
            {
                ParameterName = "@procResult",
                SqlDbType = System.Data.SqlDbType.Int,
                Direction = System.Data.ParameterDirection.Output
            };
            // The SqlParameter objects are matched to the @names in the command text by name, so
            // their order in this argument list does not matter. The EXEC hands the values to the
            // procedure by position, though, so the order inside the SQL text must follow the
            // order in which the procedure declares its parameters.
            this.Database.ExecuteSqlCommand("EXEC @procResult = [dbo].[BDCalc_DeleteList] @DbName, @TbNo, @ListName", dbNameParameter, tbNoParameter, listNameParameter, procResultParameter);
            // The value is read only after ExecuteSqlCommand has returned, because before that the
            // output parameter holds nothing. A procedure that ends without an explicit RETURN
            // still yields 0 here, so the int cast has a value to unbox.
            return (int)procResultParameter.Value;
        }
    
        /// <summary>
        /// Calls BDCalc_GetTableNames for a dbName and tbNo pair and hands back four names through
        /// out parameters, plus the return status. An out string is null whenever the procedure
        /// leaves the matching output as NULL, so callers must check each of the four separately.
        /// </summary>
        public int BdCalcGetTableNames(string dbName, string tbNo, out string tableCell, out string tableRow, out string tablePart, out string tableCalc)
        {
            // A new set of SqlParameter objects is built on every call because a SqlParameter can
            // belong to only one command's parameter collection at a time. Reusing one across
            // calls would make the second execution fail.
            var dbNameParameter = new System.Data.SqlClient.SqlParameter
            {
                ParameterName = "@DbName",
                SqlDbType = SqlDbType.VarChar,
                Direction = ParameterDirection.Input, Value = dbName, 
                Size = 50
            };
            if (dbNameParameter.Value == null)
                dbNameParameter.Value = DBNull.Value;
            var tbNoParameter = new System.Data.SqlClient.SqlParameter
            {
                ParameterName = "@TbNo",
                SqlDbType = SqlDbType.VarChar,
                Direction = ParameterDirection.Input, Value = tbNo, 
                Size = 50
            };
            if (tbNoParameter.Value == null)
                tbNoParameter.Value = DBNull.Value;
            // A varchar output parameter must declare a nonzero Size, or SqlClient refuses to
            // execute. With Size 50, the method reads back at most 50 characters of whatever the
            // procedure writes into @TableCell; the three parameters below have the same limit.
            var tableCellParameter = new System.Data.SqlClient.SqlParameter
            {
                ParameterName = "@TableCell",
                SqlDbType = SqlDbType.VarChar,
                Direction = ParameterDirection.Output,
                Size = 50
            };
            var tableRowParameter = new System.Data.SqlClient.SqlParameter
            {
                ParameterName = "@TableRow",
                SqlDbType = SqlDbType.VarChar,
                Direction = ParameterDirection.Output,
                Size = 50
            };
            var tablePartParameter = new System.Data.SqlClient.SqlParameter
            {
                ParameterName = "@TablePart",
                SqlDbType = SqlDbType.VarChar,
                Direction = ParameterDirection.Output,
                Size = 50
            };
            var tableCalcParameter = new System.Data.SqlClient.SqlParameter
            {
                ParameterName = "@TableCalc",
                SqlDbType = SqlDbType.VarChar,
                Direction = ParameterDirection.Output,
                Size = 50
            };
            var procResultParameter = new System.Data.SqlClient.SqlParameter
            {
                ParameterName = "@procResult",
                SqlDbType = System.Data.SqlDbType.Int,
                Direction = System.Data.ParameterDirection.Output
            };
            // The OUTPUT keyword after each of the four name arguments is what makes the
            // procedure's values flow back into these parameter objects. Without it the procedure
            // would still run, but the parameters would not receive what it sets. @DbName and
            // @TbNo go in as plain inputs.
            this.Database.ExecuteSqlCommand("EXEC @procResult = [dbo].[BDCalc_GetTableNames] @DbName, @TbNo, @TableCell OUTPUT, @TableRow OUTPUT, @TablePart OUTPUT, @TableCalc OUTPUT", dbNameParameter, tbNoParameter, tableCellParameter, tableRowParameter, tablePartParameter, tableCalcParameter, procResultParameter);
            // A SQL NULL output arrives as DBNull.Value, and a direct string cast would throw on
            // it, so the IsSqlParameterNull check has to come first. For example, if the procedure
            // sets only @TableCell and @TableRow, then tablePart and tableCalc come back as null.
            tableCell = IsSqlParameterNull(tableCellParameter) ? null : (string)tableCellParameter.Value;
            tableRow = IsSqlParameterNull(tableRowParameter) ? null : (string)tableRowParameter.Value;
            tablePart = IsSqlParameterNull(tablePartParameter) ? null : (string)tablePartParameter.Value;
            tableCalc = IsSqlParameterNull(tableCalcParameter) ? null : (string)tableCalcParameter.Value;
            return (int)procResultParameter.Value;
        }
    
        public int BdCalcSetValue(Nullable<int> rowId, Nullable<short> colNo, string cellValue, string tableCell)
        {
            // SqlClient uses Precision and Scale only for decimal values, so they have no effect
            // on this Int parameter. Any C# int is sent unchanged, and a missing rowId reaches the
            // procedure as SQL NULL.
            var rowIdParameter = new System.Data.SqlClient.SqlParameter
            {
                ParameterName = "@rowId",
                SqlDbType = System.Data.SqlDbType.Int,
                Direction = System.Data.ParameterDirection.Input, Value = rowId ?? (object)DBNull.Value, 
                Precision = 10, Scale = 0
            };
            if (!rowId.HasValue)
                rowIdParameter.Value = DBNull.Value;
            // SmallInt has the same range as the C# short, -32768 to 32767, so every colNo the
            // caller can pass is sent without narrowing. An absent colNo becomes SQL NULL.
            var colNoParameter = new System.Data.SqlClient.SqlParameter
            {
                ParameterName = "@colNo",
                SqlDbType = System.Data.SqlDbType.SmallInt,
                Direction = System.Data.ParameterDirection.Input, Value = colNo ?? (object)DBNull.Value, 
                Precision = 5, Scale = 0
            };
            if (!colNo.HasValue)
                colNoParameter.Value = DBNull.Value;
            // cellValue is limited to 500 characters, so a 600-character value reaches
            // BDCalc_SetValue as its first 500. Because the parameter is varchar rather than
            // nvarchar, characters the server's code page cannot represent may be replaced during
            // conversion.
            var cellValueParameter = new System.Data.SqlClient.SqlParameter
            {
                ParameterName = "@cellValue",
                SqlDbType = SqlDbType.VarChar,
                Direction = ParameterDirection.Input, Value = cellValue, 
                Size = 500
            };
            if (cellValueParameter.Value == null)
                cellValueParameter.Value = DBNull.Value;
            // This 100-character limit is wider than the 50 used for names elsewhere in this
            // class, so a longer name passes here intact where the other methods would cut it.
            var tableCellParameter = new System.Data.SqlClient.SqlParameter
            {
                ParameterName = "@TableCell",
                SqlDbType = SqlDbType.VarChar,
                Direction = ParameterDirection.Input, Value = tableCell, 
                Size = 100
            };
            if (tableCellParameter.Value == null)
                tableCellParameter.Value = DBNull.Value;
            var procResultParameter = new System.Data.SqlClient.SqlParameter
            {
                ParameterName = "@procResult",
                SqlDbType = System.Data.SqlDbType.Int,
                Direction = System.Data.ParameterDirection.Output
            };
            // The procedure receives the inputs by position in the order rowId, colNo, cellValue,
            // TableCell. Only the return status comes back.
            this.Database.ExecuteSqlCommand("EXEC @procResult = [dbo].[BDCalc_SetValue] @rowId, @colNo, @cellValue, @TableCell", rowIdParameter, colNoParameter, cellValueParameter, tableCellParameter, procResultParameter);
            return (int)procResultParameter.Value;
        }
    
        /// <summary>
        /// Passes the text val and a fallback defVal to BDCalc_ToDate and returns the converted
        /// date in rez together with the status. How val is parsed, and when defVal is used, is
        /// decided entirely by the procedure; this method only carries the values across.
        /// </summary>
        public int BdCalcToDate(string val, Nullable<System.DateTime> defVal, out Nullable<System.DateTime> rez)
        {
            // Size 4000 allows input of up to 4000 characters. Anything longer is cut before the
            // conversion runs, which can change the result if the meaningful part lies beyond that
            // point.
            var valParameter = new System.Data.SqlClient.SqlParameter
            {
                ParameterName = "@val",
                SqlDbType = SqlDbType.VarChar,
                Direction = ParameterDirection.Input, Value = val, 
                Size = 4000
            };
            if (valParameter.Value == null)
                valParameter.Value = DBNull.Value;
            // SqlDbType.Date sends only the calendar date, so a defVal that carries a time of day
            // reaches the procedure with the time dropped.
            var defValParameter = new System.Data.SqlClient.SqlParameter
            {
                ParameterName = "@defVal",
                SqlDbType = SqlDbType.Date,
                Direction = ParameterDirection.Input, Value = defVal ?? (object)DBNull.Value
            };
            if (!defVal.HasValue)
                defValParameter.Value = DBNull.Value;
            // A Date output needs no Size. Its value comes back as a DateTime whose time part is
            // midnight.
            var rezParameter = new System.Data.SqlClient.SqlParameter
            {
                ParameterName = "@rez",
                SqlDbType = SqlDbType.Date,
                Direction = ParameterDirection.Output
            };
            var procResultParameter = new System.Data.SqlClient.SqlParameter
            {
                ParameterName = "@procResult",
                SqlDbType = System.Data.SqlDbType.Int,
                Direction = System.Data.ParameterDirection.Output
            };
            this.Database.ExecuteSqlCommand("EXEC @procResult = [dbo].[BDCalc_ToDate] @val, @defVal, @rez OUTPUT", valParameter, defValParameter, rezParameter, procResultParameter);
            // A NULL @rez yields a null rez; otherwise the boxed DateTime is unboxed. The cast on
            // the null branch gives the conditional expression a common nullable type.
            rez = IsSqlParameterNull(rezParameter) ? (Nullable<System.DateTime>)null : (System.DateTime)rezParameter.Value;
            return (int)procResultParameter.Value;
        }
    
        /// <summary>
        /// Has the same shape as BdCalcToDate but works with decimals. BDCalc_ToDecimal receives
        /// val and defVal, and the converted number returns in rez alongside the status.
        /// </summary>
        public int BdCalcToDecimal(string val, Nullable<decimal> defVal, out Nullable<decimal> rez)
        {
            var valParameter = new System.Data.SqlClient.SqlParameter
            {
                ParameterName = "@val",
                SqlDbType = SqlDbType.VarChar,
                Direction = ParameterDirection.Input, Value = val, 
                Size = 4000
            };
            if (valParameter.Value == null)
                valParameter.Value = DBNull.Value;
            // Precision 30 with Scale 8 describes decimal(30,8), which allows up to 22 digits
            // before the decimal point and 8 after. For example, 12345.678 fits, and so does a
            // value with 22 whole digits and no fraction.
            var defValParameter = new System.Data.SqlClient.SqlParameter
            {
                ParameterName = "@defVal",
                SqlDbType = SqlDbType.Decimal,
                Direction = ParameterDirection.Input, Value = defVal ?? (object)DBNull.Value, 
                Precision = 30, Scale = 8
            };
            if (!defVal.HasValue)
                defValParameter.Value = DBNull.Value;
            // The output declares the same precision and scale as the input, so @rez comes back in
            // the same decimal(30,8) shape that defVal was sent in.
            var rezParameter = new System.Data.SqlClient.SqlParameter
            {
                ParameterName = "@rez",
                SqlDbType = SqlDbType.Decimal,
                Direction = ParameterDirection.Output, 
                Precision = 30, Scale = 8
            };
            var procResultParameter = new System.Data.SqlClient.SqlParameter
            {
                ParameterName = "@procResult",
                SqlDbType = System.Data.SqlDbType.Int,
                Direction = System.Data.ParameterDirection.Output
            };
            this.Database.ExecuteSqlCommand("EXEC @procResult = [dbo].[BDCalc_ToDecimal] @val, @defVal, @rez OUTPUT", valParameter, defValParameter, rezParameter, procResultParameter);
            // rez is unboxed only when IsSqlParameterNull reports a value. A NULL result leaves
            // rez empty, so callers must check HasValue before using it.
            rez = IsSqlParameterNull(rezParameter) ? (Nullable<decimal>)null : (decimal)rezParameter.Value;
            return (int)procResultParameter.Value;
        }
    
        /// <summary>
        /// Sends docId, partId, dbName, tbNo and a table of rows to BDCalc_UpdateListData_02_1 and
        /// returns its status. The four methods that take a DataTable differ only in the procedure
        /// they call, so any change to how parameters are built has to be repeated in each of them.
        /// </summary>
        public int BdCalcUpdateListData021(Nullable<System.Guid> docId, Nullable<int> partId, string dbName, string tbNo, DataTable @params)
        {
            // UniqueIdentifier carries the Guid unchanged. A null docId reaches the procedure as
            // SQL NULL, and the procedure then decides what a missing document id means.
            var docIdParameter = new System.Data.SqlClient.SqlParameter
            {
                ParameterName = "@docId",
                SqlDbType = System.Data.SqlDbType.UniqueIdentifier,
                Direction = System.Data.ParameterDirection.Input, Value = docId ?? (object)DBNull.Value
            };
            if (!docId.HasValue)
                docIdParameter.Value = DBNull.Value;
            var partIdParameter = new System.Data.SqlClient.SqlParameter
            {
                ParameterName = "@partId",
                SqlDbType = System.Data.SqlDbType.Int,
                Direction = System.Data.ParameterDirection.Input, Value = partId ?? (object)DBNull.Value, 
                Precision = 10, Scale = 0
            };
            if (!partId.HasValue)
                partIdParameter.Value = DBNull.Value;
            var dbNameParameter = new System.Data.SqlClient.SqlParameter
            {
                ParameterName = "@DbName",
                SqlDbType = SqlDbType.VarChar,
                Direction = ParameterDirection.Input, Value = dbName, 
                Size = 50
            };
            if (dbNameParameter.Value == null)
                dbNameParameter.Value = DBNull.Value;
            var tbNoParameter = new System.Data.SqlClient.SqlParameter
            {
                ParameterName = "@TbNo",
                SqlDbType = SqlDbType.VarChar,
                Direction = ParameterDirection.Input, Value = tbNo, 
                Size = 50
            };
            if (tbNoParameter.Value == null)
                tbNoParameter.Value = DBNull.Value;
            // Structured sends the whole DataTable as a table-valued parameter of the server type
            // named in TypeName. SqlClient maps the DataTable's columns to that type's columns by
            // position, not by name, so a table with the wrong number of columns is rejected and
            // one with columns in the wrong order is mis-mapped.
            var _paramsParameter = new System.Data.SqlClient.SqlParameter
            {
                ParameterName = "@Params",
                SqlDbType = System.Data.SqlDbType.Structured,
                Direction = System.Data.ParameterDirection.Input, Value = @params, 
                TypeName = "dbo.TwoStringListType"
            };
            if (_paramsParameter.Value == null)
                _paramsParameter.Value = DBNull.Value;
            var procResultParameter = new System.Data.SqlClient.SqlParameter
            {
                ParameterName = "@procResult",
                SqlDbType = System.Data.SqlDbType.Int,
                Direction = System.Data.ParameterDirection.Output
            };
            // A table-valued parameter is read-only inside a procedure, which is why @Params
            // carries no OUTPUT marker. The rows affect only the database, and the caller sees the
            // outcome solely through the returned status.
            this.Database.ExecuteSqlCommand("EXEC @procResult = [dbo].[BDCalc_UpdateListData_02_1] @docId, @partId, @DbName, @TbNo, @Params", docIdParameter, partIdParameter, dbNameParameter, tbNoParameter, _paramsParameter, procResultParameter);
            return (int)procResultParameter.Value;
        }
    
        /// <summary>
        /// Builds exactly the same parameters as BdCalcUpdateListData021 but calls
        /// BDCalc_UpdateListData_02_1_1078 instead.
        /// </summary>
        public int BdCalcUpdateListData0211078(Nullable<System.Guid> docId, Nullable<int> partId, string dbName, string tbNo, DataTable @params)
        {
            var docIdParameter = new System.Data.SqlClient.SqlParameter
            {
                ParameterName = "@docId",
                SqlDbType = System.Data.SqlDbType.UniqueIdentifier,
                Direction = System.Data.ParameterDirection.Input, Value = docId ?? (object)DBNull.Value
            };
            if (!docId.HasValue)
                docIdParameter.Value = DBNull.Value;
            var partIdParameter = new System.Data.SqlClient.SqlParameter
            {
                ParameterName = "@partId",
                SqlDbType = System.Data.SqlDbType.Int,
                Direction = System.Data.ParameterDirection.Input, Value = partId ?? (object)DBNull.Value, 
                Precision = 10, Scale = 0
            };
            if (!partId.HasValue)
                partIdParameter.Value = DBNull.Value;
            var dbNameParameter = new System.Data.SqlClient.SqlParameter
            {
                ParameterName = "@DbName",
                SqlDbType = SqlDbType.VarChar,
                Direction = ParameterDirection.Input, Value = dbName, 
                Size = 50
            };
            if (dbNameParameter.Value == null)
                dbNameParameter.Value = DBNull.Value;
            var tbNoParameter = new System.Data.SqlClient.SqlParameter
            {
                ParameterName = "@TbNo",
                SqlDbType = SqlDbType.VarChar,
                Direction = ParameterDirection.Input, Value = tbNo, 
                Size = 50
            };
            if (tbNoParameter.Value == null)
                tbNoParameter.Value = DBNull.Value;
            // This method uses the same dbo.TwoStringListType as the other three, so a single
            // DataTable layout serves all four of these procedures.
            var _paramsParameter = new System.Data.SqlClient.SqlParameter
            {
                ParameterName = "@Params",
                SqlDbType = System.Data.SqlDbType.Structured,
                Direction = System.Data.ParameterDirection.Input, Value = @params, 
                TypeName = "dbo.TwoStringListType"
            };
            if (_paramsParameter.Value == null)
                _paramsParameter.Value = DBNull.Value;
            var procResultParameter = new System.Data.SqlClient.SqlParameter
            {
                ParameterName = "@procResult",
                SqlDbType = System.Data.SqlDbType.Int,
                Direction = System.Data.ParameterDirection.Output
            };
            // The procedure must declare its parameters in the order docId, partId, DbName, TbNo,
            // Params, because that is the positional order used here.
            this.Database.ExecuteSqlCommand("EXEC @procResult = [dbo].[BDCalc_UpdateListData_02_1_1078] @docId, @partId, @DbName, @TbNo, @Params", docIdParameter, partIdParameter, dbNameParameter, tbNoParameter, _paramsParameter, procResultParameter);
            return (int)procResultParameter.Value;
        }
    
        /// <summary>
        /// Builds the same five inputs as the other DataTable-based update methods and targets
        /// BDCalc_UpdateListData_02_1_990.
        /// </summary>
        public int BdCalcUpdateListData021990(Nullable<System.Guid> docId, Nullable<int> partId, string dbName, string tbNo, DataTable @params)
        {
            var docIdParameter = new System.Data.SqlClient.SqlParameter
            {
                ParameterName = "@docId",
                SqlDbType = System.Data.SqlDbType.UniqueIdentifier,
                Direction = System.Data.ParameterDirection.Input, Value = docId ?? (object)DBNull.Value
            };
            if (!docId.HasValue)
                docIdParameter.Value = DBNull.Value;
            var partIdParameter = new System.Data.SqlClient.SqlParameter
            {
                ParameterName = "@partId",
                SqlDbType = System.Data.SqlDbType.Int,
                Direction = System.Data.ParameterDirection.Input, Value = partId ?? (object)DBNull.Value, 
                Precision = 10, Scale = 0
            };
            if (!partId.HasValue)
                partIdParameter.Value = DBNull.Value;
            var dbNameParameter = new System.Data.SqlClient.SqlParameter
            {
                ParameterName = "@DbName",
                SqlDbType = SqlDbType.VarChar,
                Direction = ParameterDirection.Input, Value = dbName, 
                Size = 50
            };
            if (dbNameParameter.Value == null)
                dbNameParameter.Value = DBNull.Value;
            var tbNoParameter = new System.Data.SqlClient.SqlParameter
            {
                ParameterName = "@TbNo",
                SqlDbType = SqlDbType.VarChar,
                Direction = ParameterDirection.Input, Value = tbNo, 
                Size = 50
            };
            if (tbNoParameter.Value == null)
                tbNoParameter.Value = DBNull.Value;
            var _paramsParameter = new System.Data.SqlClient.SqlParameter
            {
                ParameterName = "@Params",
                SqlDbType = System.Data.SqlDbType.Structured,
                Direction = System.Data.ParameterDirection.Input, Value = @params, 
                TypeName = "dbo.TwoStringListType"
            };
            if (_paramsParameter.Value == null)
                _paramsParameter.Value = DBNull.Value;
            var procResultParameter = new System.Data.SqlClient.SqlParameter
            {
                ParameterName = "@procResult",
                SqlDbType = System.Data.SqlDbType.Int,
                Direction = System.Data.ParameterDirection.Output
            };
            // Only the return status is read back. The procedure reports any rows it changed
            // through that status or through the database, not through output parameters.
            this.Database.ExecuteSqlCommand("EXEC @procResult = [dbo].[BDCalc_UpdateListData_02_1_990] @docId, @partId, @DbName, @TbNo, @Params", docIdParameter, partIdParameter, dbNameParameter, tbNoParameter, _paramsParameter, procResultParameter);
            return (int)procResultParameter.Value;
        }
    
        /// <summary>
        /// Sends the same five inputs to BDCalc_UpdateListData_02_2 and returns its status.
        /// </summary>
        public int BdCalcUpdateListData022(Nullable<System.Guid> docId, Nullable<int> partId, string dbName, string tbNo, DataTable @params)
        {
            var docIdParameter = new System.Data.SqlClient.SqlParameter
            {
                ParameterName = "@docId",
                SqlDbType = System.Data.SqlDbType.UniqueIdentifier,
                Direction = System.Data.ParameterDirection.Input, Value = docId ?? (object)DBNull.Value
            };
            // As in every update method, a missing docId or partId becomes SQL NULL instead of
            // failing in C#, which leaves it to the procedure to reject or accept an absent id.
            if (!docId.HasValue)
                docIdParameter.Value = DBNull.Value;
            var partIdParameter = new System.Data.SqlClient.SqlParameter
            {
                ParameterName = "@partId",
                SqlDbType = System.Data.SqlDbType.Int,
                Direction = System.Data.ParameterDirection.Input, Value = partId ?? (object)DBNull.Value, 
                Precision = 10, Scale = 0
            };
            if (!partId.HasValue)
                partIdParameter.Value = DBNull.Value;
            var dbNameParameter = new System.Data.SqlClient.SqlParameter
            {
                ParameterName = "@DbName",
                SqlDbType = SqlDbType.VarChar,
                Direction = ParameterDirection.Input, Value = dbName, 
                Size = 50
            };
            if (dbNameParameter.Value == null)
                dbNameParameter.Value = DBNull.Value;
            var tbNoParameter = new System.Data.SqlClient.SqlParameter
            {
                ParameterName = "@TbNo",
                SqlDbType = SqlDbType.VarChar,
                Direction = ParameterDirection.Input, Value = tbNo, 
                Size = 50
            };
            if (tbNoParameter.Value == null)
                tbNoParameter.Value = DBNull.Value;
            var _paramsParameter = new System.Data.SqlClient.SqlParameter
            {
                ParameterName = "@Params",
                SqlDbType = System.Data.SqlDbType.Structured,
                Direction = System.Data.ParameterDirection.Input, Value = @params, 
                TypeName = "dbo.TwoStringListType"
            };
            if (_paramsParameter.Value == null)
                _paramsParameter.Value = DBNull.Value;
            var procResultParameter = new System.Data.SqlClient.SqlParameter
            {
                ParameterName = "@procResult",
                SqlDbType = System.Data.SqlDbType.Int,
                Direction = System.Data.ParameterDirection.Output
            };
            // The procedure name is the only part of this command text that differs from the other
            // three DataTable-based methods.
            this.Database.ExecuteSqlCommand("EXEC @procResult = [dbo].[BDCalc_UpdateListData_02_2] @docId, @partId, @DbName, @TbNo, @Params", docIdParameter, partIdParameter, dbNameParameter, tbNoParameter, _paramsParameter, procResultParameter);
            return (int)procResultParameter.Value;
        }
    
        /// <summary>
        /// Sends the same five inputs to BDCalc_UpdateListData_02_3 and returns its status.
        /// </summary>
        public int BdCalcUpdateListData023(Nullable<System.Guid> docId, Nullable<int> partId, string dbName, string tbNo, DataTable @params)
        {
            var docIdParameter = new System.Data.SqlClient.SqlParameter
            {
                ParameterName = "@docId",
                SqlDbType = System.Data.SqlDbType.UniqueIdentifier,
                Direction = System.Data.ParameterDirection.Input, Value = docId ?? (object)DBNull.Value
            };
            if (!docId.HasValue)
                docIdParameter.Value = DBNull.Value;
            var partIdParameter = new System.Data.SqlClient.SqlParameter
            {
                ParameterName = "@partId",
                SqlDbType = System.Data.SqlDbType.Int,
                Direction = System.Data.ParameterDirection.Input, Value = partId ?? (object)DBNull.Value, 
                Precision = 10, Scale = 0
            };
            if (!partId.HasValue)
                partIdParameter.Value = DBNull.Value;
            var dbNameParameter = new System.Data.SqlClient.SqlParameter
            {
                ParameterName = "@DbName",
                SqlDbType = SqlDbType.VarChar,
                Direction = ParameterDirection.Input, Value = dbName, 
                Size = 50
            };
            if (dbNameParameter.Value == null)
                dbNameParameter.Value = DBNull.Value;
            var tbNoParameter = new System.Data.SqlClient.SqlParameter
            {
                ParameterName = "@TbNo",
                SqlDbType = SqlDbType.VarChar,
                Direction = ParameterDirection.Input, Value = tbNo, 
                Size = 50
            };
            if (tbNoParameter.Value == null)
                tbNoParameter.Value = DBNull.Value;
            var _paramsParameter = new System.Data.SqlClient.SqlParameter
            {
                ParameterName = "@Params",
                SqlDbType = System.Data.SqlDbType.Structured,
                Direction = System.Data.ParameterDirection.Input, Value = @params, 
                TypeName = "dbo.TwoStringListType"
            };
            if (_paramsParameter.Value == null)
                _paramsParameter.Value = DBNull.Value;
            var procResultParameter = new System.Data.SqlClient.SqlParameter
            {
                ParameterName = "@procResult",
                SqlDbType = System.Data.SqlDbType.Int,
                Direction = System.Data.ParameterDirection.Output
            };
            // The positional order matches the other update methods, so one procedure signature
            // shape serves all of them.
            this.Database.ExecuteSqlCommand("EXEC @procResult = [dbo].[BDCalc_UpdateListData_02_3] @docId, @partId, @DbName, @TbNo, @Params", docIdParameter, partIdParameter, dbNameParameter, tbNoParameter, _paramsParameter, procResultParameter);
            return (int)procResultParameter.Value;
        }
    
        /// <summary>
        /// Sends the same five inputs to BDCalc_UpdateListData_03_1 and returns its status.
        /// </summary>
        public int BdCalcUpdateListData031(Nullable<System.Guid> docId, Nullable<int> partId, string dbName, string tbNo, DataTable @params)
        {
            var docIdParameter = new System.Data.SqlClient.SqlParameter
            {
                ParameterName = "@docId",
                SqlDbType = System.Data.SqlDbType.UniqueIdentifier,
                Direction = System.Data.ParameterDirection.Input, Value = docId ?? (object)DBNull.Value
            };
            if (!docId.HasValue)
                docIdParameter.Value = DBNull.Value;
            var partIdParameter = new System.Data.SqlClient.SqlParameter
            {
                ParameterName = "@partId",
                SqlDbType = System.Data.SqlDbType.Int,
                Direction = System.Data.ParameterDirection.Input, Value = partId ?? (object)DBNull.Value, 
                Precision = 10, Scale = 0
            };
            if (!partId.HasValue)
                partIdParameter.Value = DBNull.Value;
            var dbNameParameter = new System.Data.SqlClient.SqlParameter
            {
                ParameterName = "@DbName",
                SqlDbType = SqlDbType.VarChar,
                Direction = ParameterDirection.Input, Value = dbName, 
                Size = 50
            };
            if (dbNameParameter.Value == null)
                dbNameParameter.Value = DBNull.Value;
            var tbNoParameter = new System.Data.SqlClient.SqlParameter
            {
                ParameterName = "@TbNo",
                SqlDbType = SqlDbType.VarChar,
                Direction = ParameterDirection.Input, Value = tbNo, 
                Size = 50
            };
            if (tbNoParameter.Value == null)
                tbNoParameter.Value = DBNull.Value;
            var _paramsParameter = new System.Data.SqlClient.SqlParameter
            {
                ParameterName = "@Params",
                SqlDbType = System.Data.SqlDbType.Structured,
                Direction = System.Data.ParameterDirection.Input, Value = @params, 
                TypeName = "dbo.TwoStringListType"
            };
            if (_paramsParameter.Value == null)
                _paramsParameter.Value = DBNull.Value;
            var procResultParameter = new System.Data.SqlClient.SqlParameter
            {
                ParameterName = "@procResult",
                SqlDbType = System.Data.SqlDbType.Int,
                Direction = System.Data.ParameterDirection.Output
            };
            // The return status is the only feedback. A caller that needs to know which rows
            // changed must query the database afterwards.
            this.Database.ExecuteSqlCommand("EXEC @procResult = [dbo].[BDCalc_UpdateListData_03_1] @docId, @partId, @DbName, @TbNo, @Params", docIdParameter, partIdParameter, dbNameParameter, tbNoParameter, _paramsParameter, procResultParameter);
            return (int)procResultParameter.Value;
        }
    
        /// <summary>
        /// Unlike the 02 and 03 methods, this one sends no table of rows. Only docId, partId,
        /// DbName and TbNo go to BDCalc_UpdateListData_11_1_1078, so the procedure works solely
        /// from those four values and the data already in the database.
        /// </summary>
        public int BdCalcUpdateListData1111078(Nullable<System.Guid> docId, Nullable<int> partId, string dbName, string tbNo)
        {
            var docIdParameter = new System.Data.SqlClient.SqlParameter
            {
                ParameterName = "@docId",
                SqlDbType = System.Data.SqlDbType.UniqueIdentifier,
                Direction = System.Data.ParameterDirection.Input, Value = docId ?? (object)DBNull.Value
            };
            if (!docId.HasValue)
                docIdParameter.Value = DBNull.Value;
            var partIdParameter = new System.Data.SqlClient.SqlParameter
            {
                ParameterName = "@partId",
                SqlDbType = System.Data.SqlDbType.Int,
                Direction = System.Data.ParameterDirection.Input, Value = partId ?? (object)DBNull.Value, 
                Precision = 10, Scale = 0
            };
            if (!partId.HasValue)
                partIdParameter.Value = DBNull.Value;
            var dbNameParameter = new System.Data.SqlClient.SqlParameter
            {
                ParameterName = "@DbName",
                SqlDbType = SqlDbType.VarChar,
                Direction = ParameterDirection.Input, Value = dbName, 
                Size = 50
            };
            if (dbNameParameter.Value == null)
                dbNameParameter.Value = DBNull.Value;
            var tbNoParameter = new System.Data.SqlClient.SqlParameter
            {
                ParameterName = "@TbNo",
                SqlDbType = SqlDbType.VarChar,
                Direction = ParameterDirection.Input, Value = tbNo, 
                Size = 50
            };
            if (tbNoParameter.Value == null)
                tbNoParameter.Value = DBNull.Value;
            var procResultParameter = new System.Data.SqlClient.SqlParameter
            {
                ParameterName = "@procResult",
                SqlDbType = System.Data.SqlDbType.Int,
                Direction = System.Data.ParameterDirection.Output
            };
            // There is no @Params argument here, so a procedure that expects a table-valued
            // parameter cannot be called through this method's command text.
            this.Database.ExecuteSqlCommand("EXEC @procResult = [dbo].[BDCalc_UpdateListData_11_1_1078] @docId, @partId, @DbName, @TbNo", docIdParameter, partIdParameter, dbNameParameter, tbNoParameter, procResultParameter);
            return (int)procResultParameter.Value;
        }
    
        /// <summary>
        /// Builds the same four inputs as BdCalcUpdateListData1111078 and targets
        /// BDCalc_UpdateListData_11_1_990.
        /// </summary>
        public int BdCalcUpdateListData111990(Nullable<System.Guid> docId, Nullable<int> partId, string dbName, string tbNo)
        {
            var docIdParameter = new System.Data.SqlClient.SqlParameter
            {
                ParameterName = "@docId",
                SqlDbType = System.Data.SqlDbType.UniqueIdentifier,
                Direction = System.Data.ParameterDirection.Input, Value = docId ?? (object)DBNull.Value
            };
            if (!docId.HasValue)
                docIdParameter.Value = DBNull.Value;
            var partIdParameter = new System.Data.SqlClient.SqlParameter
            {
                ParameterName = "@partId",
                SqlDbType = System.Data.SqlDbType.Int,
                Direction = System.Data.ParameterDirection.Input, Value = partId ?? (object)DBNull.Value, 
                Precision = 10, Scale = 0
            };
            if (!partId.HasValue)
                partIdParameter.Value = DBNull.Value;
            var dbNameParameter = new System.Data.SqlClient.SqlParameter
            {
                ParameterName = "@DbName",
                SqlDbType = SqlDbType.VarChar,
                Direction = ParameterDirection.Input, Value = dbName, 
                Size = 50
            };
            if (dbNameParameter.Value == null)
                dbNameParameter.Value = DBNull.Value;
            var tbNoParameter = new System.Data.SqlClient.SqlParameter
            {
                ParameterName = "@TbNo",
                SqlDbType = SqlDbType.VarChar,
                Direction = ParameterDirection.Input, Value = tbNo, 
                Size = 50
            };
            if (tbNoParameter.Value == null)
                tbNoParameter.Value = DBNull.Value;
            var procResultParameter = new System.Data.SqlClient.SqlParameter
            {
                ParameterName = "@procResult",
                SqlDbType = System.Data.SqlDbType.Int,
                Direction = System.Data.ParameterDirection.Output
            };
            // Positional order docId, partId, DbName, TbNo must match the declaration of
            // BDCalc_UpdateListData_11_1_990.
            this.Database.ExecuteSqlCommand("EXEC @procResult = [dbo].[BDCalc_UpdateListData_11_1_990] @docId, @partId, @DbName, @TbNo", docIdParameter, partIdParameter, dbNameParameter, tbNoParameter, procResultParameter);
            // As in every method here, the procedure's return status is returned as the result,
            // and the row count from ExecuteSqlCommand is ignored.
            return (int)procResultParameter.Value;
        }
    }
}
