/*
 * Sample server queries that return data shaped for the LinearStruct and OiDataTable types.
 * SampleQuery3 builds rows in memory and hands them to MyLinearStructSetter, because the struct's
 * row property can only be loaded through an object factory. SampleQuery5 runs two SQL Server
 * commands on the shared B2SqlDbContext connection: the first resolves a part id from the document
 * id and part code, and the second reads that part's rows and cells into a table. SampleQuery2
 * reserves a block of sequence values through the private ReserveSequenceNumbers_Int64 helper.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Collections.Generic;

using Csla.Data;
using DrasaVex.CoreLib.Data;
using DrasaVex.Domain.BigData.Criteria;
using DrasaVex.Domain.BigData.Info;
using DrasaVex.Domain.BigData.RowCell;
using DrasaVex.Server.Factory.Main.SqlServer.Util;
using DrasaVex.Server.Factory.Main.SqlServer.BigData.Operation;

namespace DrasaVex.Server.Factory.Main.SqlServer.Queries.DeleteMe
{
    public static class SampleQueriesFactory
    {
        /// <summary>
        /// Formats all arguments into one string. A missing date prints as the text null, and a
        /// present date uses DateTime.ToString with the current culture.
        /// </summary>
        public static string SampleQuery1(int aID, string aStr, Guid aGuid, DateTime? aDate)
        {
            return "Hello from SampleQuery1. Arguments: " + aID + ", " + aStr + ", " + aGuid + ", " + (aDate.HasValue ? aDate.Value.ToString() : "null");
        }

        /// <summary>
        /// Reserves ten values from the TestDB.dbo.TestSeq sequence and returns the first reserved
        /// value as text in rResult1; rResult2 stays false.
        /// </summary>
        public static void SampleQuery2(string aStr1, string aStr2, out string rResult1, out bool rResult2)
        {
            rResult1 = null;
            rResult2 = false;
            const long myCount = 10L;
            // If the sequence stands at 101 with an increment of one, this call reserves 101
            // through 110 and seqNum becomes 101.
            long seqNum =
                ReserveSequenceNumbers_Int64(
                    "TestDB.dbo.TestSeq",
                    myCount);
            rResult1 = seqNum.ToString();
        }

        /// <summary>
        /// Builds aCount synthetic rows, and zero or a negative count yields an empty row list. Row
        /// i gets rowNum i, with the other ids offset by 1000, 2000 and 3000.
        /// </summary>
        public static LinearStruct SampleQuery3(int aCount)
        {
            LinearStruct resLinearStruct = new LinearStruct();
            List<B2BGLinearStruct> resRowCell = new List<B2BGLinearStruct>();


            for (int i = 0; i < aCount; i++)
            {
                B2BGLinearStruct tmpLinear = new B2BGLinearStruct()
                {
                    rowNum = i,
                    colNum = i + 1000,
                    rowId = i + 2000,
                    cellId = i + 3000

                };
                // Only indices where i mod 5 equals 3 get child fields. With aCount 10, rows 3 and
                // 8 carry children; for example, row 3 gets childRowNum 4003 and childCellId 7003.
                if ((i % 5 == 3))

                {
                    tmpLinear.childRowNum = i + 4000;
                    tmpLinear.childColNum = i + 5000;
                    tmpLinear.childRowId = i + 6000;
                    tmpLinear.childCellId = i + 7000;

                }

                tmpLinear.cellValue = "Ячейка " + i; ;
                resRowCell.Add(tmpLinear);


            }



            //так как свойства LinearStruct только для чтения,
            //заполнение происходит в отдельном классе
            var LinearStructSetter = new MyLinearStructSetter();
            LinearStructSetter.SetStupidProperty(resLinearStruct, resRowCell);


            return resLinearStruct;
        }      


        /// <summary>
        /// Returns the cells of one big-data part as a table. Both the second query's column
        /// aliases and the AddRow order below must match the column order defined here.
        /// </summary>
        public static OiDataTable SampleQuery5(ListLinearStructCriteria criteria)
        {
            // The array alternates column name and column type, which gives nine columns.
            OiDataTable resTable = new OiDataTable(new object[]
            {
                "rowNum", typeof(int),
                "colNum", typeof(int),
                "childRowNum", typeof(int),
                "childColNum", typeof(int),
                "cellValue", typeof(string),
                "rowId", typeof(int?),
                "cellId", typeof(long?),
                "childRowId", typeof(int?),
                "childCellId", typeof(long?)
            });



            B2BGLinearStruct tmpLinear = new B2BGLinearStruct();
            string database = DataBaseOperationFactory.GetDatabaseName();
            // A non-blank DataBaseNum overrides the default database. Doubling each closing
            // bracket keeps the name intact inside the [ ] delimiters of the SQL text; for
            // example, ab]c becomes ab]]c.
            if (!string.IsNullOrWhiteSpace(criteria.DataBaseNum))
            {
                database = criteria.DataBaseNum.Replace("]", "]]");
            }
            using (var ctx = ConnectionManager<SqlConnection>.GetManager("B2SqlDbContext"))
            {
                using (SqlCommand cmd = ctx.Connection.CreateCommand())
                {
                    cmd.CommandType = CommandType.Text;
                    cmd.CommandText = "select ID from [" + database + "].[dbo].B2N_BIG_DATA_PART prt where prt.DOCUMENT_ID = @docId and prt.CODE = @partCode";


                    SqlParameter docIdparam = new SqlParameter
                    {
                        Direction = ParameterDirection.Input,
                        DbType = DbType.Guid,
                        Value = criteria.DocId,
                        ParameterName = "@docId"
                    };
                    cmd.Parameters.Add(docIdparam);
                    SqlParameter partCodeParam = new SqlParameter
                    {
                        Direction = ParameterDirection.Input,
                        DbType = DbType.String,
                        Value = criteria.PartCode,
                        ParameterName = "@partCode"
                    };
                    cmd.Parameters.Add(partCodeParam);
                    // When no part matches, ExecuteScalar returns null and Convert.ToInt32 turns
                    // that into 0, so the second query then runs with part id 0.
                    var partNum = Convert.ToInt32(cmd.ExecuteScalar());

                    // Clearing the parameters lets the same command be reused for the row query
                    // with a fresh parameter set.
                    cmd.Parameters.Clear();



                    cmd.CommandType = CommandType.Text;

                    // This part reads top-level rows only: rows with no parent cell, joined to
                    // their cells, with the child columns set to null. rowNum and rowId both come
                    // from the row ID, so the first/last range is a range of row IDs, not of
                    // positions.
                    cmd.CommandText = "select rw.ID rowNum, bcell.COL_NUM colNum, null childRowNum, null childColNum, bcell.CELL_VALUE cellValue, rw.Id rowId, bcell.id cellId, null childRowId, null childCellId " +
                                      " from [" + database + "].[dbo].B2N_BIG_DATA_ROW rw " +
                                      "join " +
                                      " [" + database + "].[dbo].B2N_BIG_DATA_CELL bcell on rw.ID = bcell.ROW_ID where rw.PART_ID = @Id and rw.ID between @firstRow  and @lastRow and rw.PARENT_CELL_ID is null ";
                    // With child records, UNION ALL adds one result row per child cell for each
                    // cell that owns child rows. Each such row carries the parent row, column and
                    // cell next to the child row and cell ids.
                    if (criteria.IncludeChildRecords)
                    {
                        cmd.CommandText = cmd.CommandText + @"union all select rw.ID rowNum, bcell.COL_NUM colNum, prw.Id childRowNum, pcell.COL_NUM, pcell.CELL_VALUE cellValue, rw.Id rowID, bcell.id cellID, prw.Id childRowId, pcell.Id childCellId " +
                                      " from [" + database + "].[dbo].B2N_BIG_DATA_ROW rw " +
                                      "join " +
                                      " [" + database + "].[dbo].B2N_BIG_DATA_CELL bcell on rw.ID = bcell.ROW_ID " +
                                      "join " +
                                      " [" + database + "].[dbo].B2N_BIG_DATA_ROW prw on prw.PARENT_CELL_ID = bcell.ID " +
                                      " join [" + database + "].[dbo].B2N_BIG_DATA_CELL pcell on prw.ID = pcell.ROW_ID where rw.PART_ID = @Id and rw.ID between @firstRow  and @lastRow";
                    }

                    string orderBy;
                    // For Excel export, rows are sorted by row, column, child column and then
                    // child row. Otherwise ORDER BY 1 sorts only by the first column, rowNum, and
                    // leaves the order within a row to the server.
                    if (criteria.forExportExcel)
                    {
                        orderBy = " order by  rowNum, colNum, childColNum, childRowNum ";
                    }
                    else
                    {
                        orderBy = " order by 1 ";
                    }

                    cmd.CommandText = cmd.CommandText + orderBy;

                    docIdparam = new SqlParameter
                    {
                        Direction = ParameterDirection.Input,
                        DbType = DbType.Guid,
                        Value = criteria.DocId,
                        ParameterName = "@docId"
                    };
                    cmd.Parameters.Add(docIdparam);
                    partCodeParam = new SqlParameter
                    {
                        Direction = ParameterDirection.Input,
                        DbType = DbType.String,
                        Value = criteria.PartCode,
                        ParameterName = "@partCode"
                    };
                    cmd.Parameters.Add(partCodeParam);
                    SqlParameter firstRowIdParam = new SqlParameter
                    {
                        Direction = ParameterDirection.Input,
                        DbType = DbType.Int32,
                        Value = criteria.FirstRowId,
                        ParameterName = "@firstRow"
                    };
                    cmd.Parameters.Add(firstRowIdParam);
                    SqlParameter lastRowIdParam = new SqlParameter
                    {
                        Direction = ParameterDirection.Input,
                        DbType = DbType.Int32,
                        Value = criteria.LastRowId,
                        ParameterName = "@lastRow"
                    };
                    cmd.Parameters.Add(lastRowIdParam);
                    SqlParameter partNumParam = new SqlParameter
                    {
                        Direction = ParameterDirection.Input,
                        DbType = DbType.Int32,
                        Value = partNum,
                        ParameterName = "@Id"
                    };
                    cmd.Parameters.Add(partNumParam);
                    // Each reader row becomes a B2BGLinearStruct only to normalise its types
                    // before being copied into the table.
                    SqlDataReader dr = cmd.ExecuteReader();

                    while (dr.Read())
                    {
                        tmpLinear = new B2BGLinearStruct();
                        tmpLinear.rowNum = Convert.ToInt32(dr["rowNum"]);
                        // colNum is narrowed to a 16-bit value, so a column number outside the
                        // Int16 range throws OverflowException.
                        tmpLinear.colNum = Convert.ToInt16(dr["colNum"]);
                        tmpLinear.rowId = Convert.ToInt32(dr["rowId"]);
                        tmpLinear.cellId = Convert.ToInt64(dr["cellId"]);
                        // Child fields are read only when childRowId is not DBNull, which holds
                        // only for rows produced by the UNION ALL branch.
                        if ((dr["childRowId"] != null) && (dr["childRowId"] != DBNull.Value))
                        {
                            tmpLinear.childRowNum = Convert.ToInt32(dr["childRowNum"]);
                            tmpLinear.childColNum = Convert.ToInt16(dr["childColNum"]);
                            tmpLinear.childRowId = Convert.ToInt32(dr["childRowId"]);
                            tmpLinear.childCellId = Convert.ToInt64(dr["childCellId"]);
                        }
                        // A NULL cell value leaves cellValue at its default in the new struct.
                        if ((dr["cellValue"] != null) && (dr["cellValue"] != DBNull.Value))
                        {
                            tmpLinear.cellValue = Convert.ToString(dr["cellValue"]);
                        }
                        resTable.AddRow(new object[]{
                                            tmpLinear.rowNum,
                                            tmpLinear.colNum,
                                            tmpLinear.childRowNum,
                                            tmpLinear.childColNum,
                                            tmpLinear.cellValue,
                                            tmpLinear.rowId,
                                            tmpLinear.cellId,
                                            tmpLinear.childRowId,
                                            tmpLinear.childCellId
                                        });


                    }
                    dr.Close();
                }
            }

            return resTable;
        }

        #region Sql Server low-level data access support

        //https://msdn.microsoft.com/en-us/library/ff878091.aspx
        private static Int64 ReserveSequenceNumbers_Int64(string aSequenceName, Int64 aRangeSize)
        {
            // Calls sys.sp_sequence_get_range, which reserves aRangeSize consecutive values, and
            // returns the first of them from the output parameter.
            Int64 resRangeFirstValue = 0;
            using (var transactionManager = ServerUtils.GetTranManager())
            {
                using (var cmd = ServerUtils.OpenStoredProcedure(transactionManager, "sys.sp_sequence_get_range"))
                {
                    ServerUtils.AddParam(cmd, "@sequence_name", aSequenceName);
                    ServerUtils.AddParam(cmd, "@range_size", aRangeSize);
                    // The output is declared as sql_variant. Unboxing it straight to Int64 below
                    // requires the sequence to be bigint; any other type throws
                    // InvalidCastException.
                    SqlParameter outputParam = ServerUtils.AddOutputParam(cmd, "@range_first_value", SqlDbType.Variant);

                    cmd.ExecuteNonQuery();
                    resRangeFirstValue = (Int64) outputParam.Value;


                    // Commit runs only after the value has been read. An exception before this
                    // point skips the commit and leaves the transaction manager to the using
                    // block's disposal.
                    transactionManager.Commit();
                }
            }
            return resRangeFirstValue;
        }

        #endregion Sql Server low-level data access support
    }
}
