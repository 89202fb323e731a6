using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data.SqlClient;
using Csla.Data;
using DrasaVex.Domain.BigData;
using System.Data;
using DrasaVex.CoreLib;
using DrasaVex.CoreLib.Data;


namespace DrasaVex.Server.Factory.Main.SqlServer.BigData.Calculate
{
    /// <summary>
    /// Declares no fields, so an instance carries no state between calls and any instance can be
    /// used for any document. Every method gets its connection either from the caller's
    /// TransactionManager or from a ConnectionManager it opens and disposes itself.
    /// </summary>
    public class CalculateOperationFactory
    {
        /// <summary>
        /// Returns true when at least one cell in column 2 holds exactly '02' in a row whose
        /// part_id equals parameters[0] or parameters[1]. parameters must hold at least two
        /// entries, and any further entries are ignored. Example: with parameters ["4", "9"] and a
        /// part-9 row whose column-2 cell is '02', the result is true.
        /// </summary>
        public bool V0136_752(Guid docId, int partId, string dbName = null, string tabNo = null, List<string> parameters = null)
        {
            var result = false;
            // This read runs on a connection from ConnectionManager for the named context rather
            // than on a caller's TransactionManager. The manager is disposed when the block ends.
            using (var manager = ConnectionManager<SqlConnection>.GetManager("B2SqlDbContext"))
            {
                var cmd = manager.Connection.CreateCommand();
                // A CommandTimeout of 0 lets the query run with no time limit, as the other
                // commands in this class also allow for large part tables.
                cmd.CommandType = System.Data.CommandType.Text; cmd.CommandTimeout = 0;
                cmd.CommandType = System.Data.CommandType.Text;
                // Only existence matters, so "top 1" stops at the first match. The joined row
                // table limits the cells to the two requested parts.
                cmd.CommandText = "SELECT top 1 cl.id from " + BigDataControlClass.GetTableCellName(dbName, tabNo) + " cl, " + BigDataControlClass.GetTableRowName(dbName, tabNo) + " rw " +
                    "  where rw.part_id in (@part1, @part2) and cl.col_num = 2 and cl.cell_value = '02' " +
                     " and cl.row_id = rw.id ";
                // The two part values are sent as strings exactly as they appear in the list;
                // nothing here parses or checks them.
                cmd.Parameters.AddWithValue("@part1", parameters[0]);
                cmd.Parameters.AddWithValue("@part2", parameters[1]);
                var reader = cmd.ExecuteReader();
                // Reading any row proves a match, so the loop sets the flag and leaves on the
                // first read. An empty result leaves result false.
                while (reader.Read())
                {
                    result = true; break;
                }
                reader.Close();
            }
            return result;
        }

        /// <summary>
        /// Runs stored procedure BDCalc_UpdateListData_02_1_1078 inside the caller's transaction.
        /// It passes the document, the part, the two table-name strings and paramList as a
        /// structured (table-valued) parameter. man must be supplied, because both the connection
        /// and the transaction are taken from it.
        /// </summary>
        public void UpdateListData_02_1_1078(Guid docId, int partId, string dbName = null, string tabNo = null, List<TwoString> paramList = null, TransactionManager<SqlConnection, SqlTransaction> man = null)
        {
            using (var cmd = man.Connection.CreateCommand())
            {
                // Binding man.Transaction enlists the command in the caller's open transaction.
                // SqlClient refuses to execute a command on a connection with a pending local
                // transaction unless the command's Transaction is set, and the work commits or
                // rolls back with the caller's other steps.
                cmd.Transaction = man.Transaction; cmd.CommandTimeout = 0;
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "BDCalc_UpdateListData_02_1_1078";
                // Clearing a fresh command's parameters leaves exactly the parameters added below,
                // in this order.
                cmd.Parameters.Clear();
                cmd.Parameters.Add("@docId", SqlDbType.UniqueIdentifier).Value = docId;
                cmd.Parameters.Add("@partId", SqlDbType.Int).Value = partId;
                // A null dbName or tabNo is sent as an empty string rather than DBNull, so the
                // procedure always receives a value. A name longer than the declared VarChar size
                // of 50 is cut to 50 characters when sent.
                cmd.Parameters.Add("@DbName", SqlDbType.VarChar, 50).Value = dbName ?? string.Empty;
                cmd.Parameters.Add("@TbNo", SqlDbType.VarChar, 50).Value = tabNo ?? string.Empty;
                // ConvertTo.ToDataTable turns the TwoString pairs into a DataTable, which is the
                // shape a SqlDbType.Structured parameter needs.
                cmd.Parameters.Add("@Params", SqlDbType.Structured).Value = ConvertTo.ToDataTable(paramList);
                cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Runs procedure BDCalc_UpdateListData_11_1_1078 in the caller's transaction. The call
        /// pattern is that of UpdateListData_02_1_1078, but there is no table-valued argument: only
        /// the document, the part and the two table names are sent.
        /// </summary>
        public void UpdateListData_11_1_1078(Guid docId, int partId, string dbName = null, string tabNo = null, TransactionManager<SqlConnection, SqlTransaction> man = null)
        {
            using (var cmd = man.Connection.CreateCommand())
            {
                cmd.Transaction = man.Transaction; cmd.CommandTimeout = 0;
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "BDCalc_UpdateListData_11_1_1078";
                cmd.Parameters.Clear();
                cmd.Parameters.Add("@docId", SqlDbType.UniqueIdentifier).Value = docId;
                cmd.Parameters.Add("@partId", SqlDbType.Int).Value = partId;
                cmd.Parameters.Add("@DbName", SqlDbType.VarChar, 50).Value = dbName ?? string.Empty;
                cmd.Parameters.Add("@TbNo", SqlDbType.VarChar, 50).Value = tabNo ?? string.Empty;
                cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Runs procedure BDCalc_UpdateListData_14_1_1078 with the same four scalar parameters as
        /// UpdateListData_11_1_1078, inside the caller's transaction.
        /// </summary>
        public void UpdateListData_14_1_1078(Guid docId, int partId, string dbName = null, string tabNo = null, TransactionManager<SqlConnection, SqlTransaction> man = null)
        {
            using (var cmd = man.Connection.CreateCommand())
            {
                cmd.Transaction = man.Transaction; cmd.CommandTimeout = 0;
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "BDCalc_UpdateListData_14_1_1078";
                cmd.Parameters.Clear();
                cmd.Parameters.Add("@docId", SqlDbType.UniqueIdentifier).Value = docId;
                cmd.Parameters.Add("@partId", SqlDbType.Int).Value = partId;
                cmd.Parameters.Add("@DbName", SqlDbType.VarChar, 50).Value = dbName ?? string.Empty;
                cmd.Parameters.Add("@TbNo", SqlDbType.VarChar, 50).Value = tabNo ?? string.Empty;
                cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Appends rows to list LZ5 in the calc table from up to three sources, all inside the
        /// caller's transaction: ALL_&lt;partId&gt;, then ALL_&lt;partId2&gt;, and, when list2 is
        /// not blank, every row of the list named list2. Nothing removes earlier LZ5 rows first, so
        /// calling this twice appends a second set.
        /// </summary>
        public void CreateLz5_1078(Guid docId, int partId, int partId2, string dbName = null, string tabNo = null, string list2 = null, TransactionManager<SqlConnection, SqlTransaction> man = null)
        {
            using (var cmd = man.Connection.CreateCommand())
            {
                cmd.Transaction = man.Transaction; cmd.CommandTimeout = 0;
                cmd.CommandType = CommandType.Text;
                // The first source takes distinct (LIST_VALUE3, 16, 25, 22) from ALL_<partId> rows
                // whose LIST_VALUE25 is '1' and for which BDCalc_IsEmpty does not return 1 on
                // LIST_VALUE16 or LIST_VALUE3. partId is written into the text as digits, so
                // partId 7 selects LIST_NAME 'ALL_7'.
                cmd.CommandText = " insert into " + BigDataControlClass.GetTableCalcName(dbName, tabNo) + " (LIST_NAME, LIST_VALUE1, LIST_VALUE2, LIST_VALUE3, LIST_VALUE4 ) " +
                    " select distinct 'LZ5', LIST_VALUE3, LIST_VALUE16, LIST_VALUE25, LIST_VALUE22   " +
                    " from " + BigDataControlClass.GetTableCalcName(dbName, tabNo) + " where LIST_NAME = 'ALL_" + partId + "' and LIST_VALUE25 = '1' and " +
                    " [dbo].[BDCalc_IsEmpty](LIST_VALUE16) != 1 and " +
                    " [dbo].[BDCalc_IsEmpty](LIST_VALUE3) != 1";
                cmd.ExecuteNonQuery();
                // The second source reuses the same command and takes distinct (LIST_VALUE3,
                // LIST_VALUE7) from ALL_<partId2>, with the last two LZ5 values set to ''. Its
                // filter tests LIST_VALUE2, which is not one of the copied values, so a row with a
                // blank LIST_VALUE3 can still be copied here.
                cmd.CommandText = " insert into " + BigDataControlClass.GetTableCalcName(dbName, tabNo) + " (LIST_NAME, LIST_VALUE1, LIST_VALUE2, LIST_VALUE3, LIST_VALUE4 ) " +
                 " select distinct 'LZ5', LIST_VALUE3, LIST_VALUE7, '',  ''   " +
                 " from " + BigDataControlClass.GetTableCalcName(dbName, tabNo) + " where LIST_NAME = 'ALL_" + partId2 + "' and " +
                 " [dbo].[BDCalc_IsEmpty](LIST_VALUE2) != 1";
                cmd.ExecuteNonQuery();
                // IsNullOrWhiteSpace treats null, "" and "   " alike, so the third insert is
                // skipped for all three.
                if (!string.IsNullOrWhiteSpace(list2))
                {
                    // The third source copies LIST_VALUE1 to LIST_VALUE4 of the named list
                    // unchanged and without distinct, so duplicate rows in that list stay
                    // duplicated in LZ5.
                    cmd.CommandText = " insert into " + BigDataControlClass.GetTableCalcName(dbName, tabNo) + " (LIST_NAME, LIST_VALUE1, LIST_VALUE2, LIST_VALUE3, LIST_VALUE4 ) " +
                        " select 'LZ5', LIST_VALUE1, LIST_VALUE2, LIST_VALUE3, LIST_VALUE4   " +
                        " from " + BigDataControlClass.GetTableCalcName(dbName, tabNo) + " where LIST_NAME = @list2";
                    // The parameter is added only here because the first two statements have no
                    // placeholders. list2 is bound rather than written into the SQL text.
                    cmd.Parameters.AddWithValue("@list2", list2);

                    cmd.ExecuteNonQuery();
                }
            }
        }

        /// <summary>
        /// Builds list LZ34 in two appends on the caller's transaction. The first copies every LZ2
        /// row; the second adds one row per ALL_&lt;partId2&gt; row, tagged in LIST_VALUE7 with
        /// val. SelectList_01_1_1078 later sums LZ34.
        /// </summary>
        public void CreateLz34_1078(Guid docId, int partId, int partId2, string dbName = null, string tabNo = null, string val = null, TransactionManager<SqlConnection, SqlTransaction> man = null)
        {
            using (var cmd = man.Connection.CreateCommand())
            {
                cmd.Transaction = man.Transaction; cmd.CommandTimeout = 0;
                cmd.CommandType = CommandType.Text;
                // LZ34 gets rows from this insert only if LZ2 rows already exist in the same calc
                // table. LIST_VALUE9 is not in this column list, so it is not copied from LZ2.
                cmd.CommandText = " insert into " + BigDataControlClass.GetTableCalcName(dbName, tabNo) + " (LIST_NAME, LIST_VALUE1, LIST_VALUE2, LIST_VALUE3, LIST_VALUE4, LIST_VALUE5, LIST_VALUE6, LIST_VALUE7, LIST_VALUE8 ) " +
                    " select 'LZ34', LIST_VALUE1, LIST_VALUE2, LIST_VALUE3, LIST_VALUE4, LIST_VALUE5, LIST_VALUE6, LIST_VALUE7, LIST_VALUE8   " +
                    " from " + BigDataControlClass.GetTableCalcName(dbName, tabNo) + " where LIST_NAME = 'LZ2'";
                cmd.ExecuteNonQuery();

                // Each ALL_<partId2> row maps its LIST_VALUE3 to LZ34.LIST_VALUE1 and its
                // LIST_VALUE7 to LZ34.LIST_VALUE3. LIST_VALUE7 gets @val and the other six columns
                // get ''. No emptiness filter applies to these rows.
                cmd.CommandText = " insert into " + BigDataControlClass.GetTableCalcName(dbName, tabNo) + " (LIST_NAME, LIST_VALUE1, LIST_VALUE2, LIST_VALUE3, LIST_VALUE4, LIST_VALUE5, LIST_VALUE6, LIST_VALUE7, LIST_VALUE8, LIST_VALUE9) " +
                 " select 'LZ34', LIST_VALUE3, '', LIST_VALUE7, '', '', '', @val,'',''   " +
                 " from " + BigDataControlClass.GetTableCalcName(dbName, tabNo) + " where LIST_NAME = 'ALL_" + partId2 + "'";
                // A null val is sent as '', so these rows fail the LIST_VALUE7 = '1' test in
                // SelectList_01_1_1078. Only val '1' brings them into that sum.
                cmd.Parameters.AddWithValue("@val", val ?? string.Empty);
                cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Fills tab from LZ34 rows whose LIST_VALUE7 is '1', one row per (LIST_VALUE1,
        /// LIST_VALUE2) group. Each row holds LIST_VALUE1 as tp1 and the decimal sum of LIST_VALUE3
        /// as sm. LIST_VALUE2 is grouped on but not returned, so tab can hold several rows with the
        /// same tp1.
        /// </summary>
        public void SelectList_01_1_1078(Guid docId, int partId, out OiDataTable tab, string dbName = null, string tabNo = null)
        {
            // Read methods open a manager for "B2SqlDbContext" themselves instead of taking a
            // TransactionManager, so the caller passes no connection.
            using (var manager = ConnectionManager<SqlConnection>.GetManager("B2SqlDbContext"))
            {
                // tab is created before the query runs, so a caller whose query succeeds always
                // gets a table, even one with no rows.
                tab = new OiDataTable("tp1", typeof(String), "sm", typeof(Decimal));
                var cmd = manager.Connection.CreateCommand();
                cmd.CommandType = System.Data.CommandType.Text; cmd.CommandTimeout = 0;
                cmd.CommandType = System.Data.CommandType.Text;
                // try_convert yields NULL for text that is not a decimal, and isnull turns that
                // into 0. Example: LIST_VALUE3 values '1.5', 'abc' and NULL in one group sum to
                // 1.5. decimal(30,8) keeps eight digits after the point in each addend.
                cmd.CommandText = "SELECT list_value1 tp1, sum(isnull(try_convert(decimal(30,8), list_value3),0)) sm " +
                    "from " + BigDataControlClass.GetTableCalcName(dbName, tabNo) + " where LIST_NAME= 'LZ34' and LIST_VALUE7 = '1' " +
                    "group by LIST_VALUE1, list_value2";
                var reader = cmd.ExecuteReader();
                while (reader.Read())
                {
                    // The reader values are passed in the order tp1, sm, the same order as the
                    // columns declared for tab.
                    tab.AddRow(reader["tp1"], reader["sm"]);
                }
                reader.Close();
            }
        }

        /// <summary>
        /// Appends distinct LZ3 rows derived from LZ2 rows whose LIST_VALUE7 is '1'.
        /// LZ3.LIST_VALUE1 to LZ3.LIST_VALUE5 take LZ2's LIST_VALUE2, 3, 5, 8 and 9. Rows are left
        /// out when BDCalc_IsEmpty returns 1 for LIST_VALUE2, 3 or 5.
        /// </summary>
        public void CreateLz3_1078(Guid docId, int partId, string dbName = null, string tabNo = null, TransactionManager<SqlConnection, SqlTransaction> man = null)
        {
            using (var cmd = man.Connection.CreateCommand())
            {
                cmd.Transaction = man.Transaction; cmd.CommandTimeout = 0;
                cmd.CommandType = CommandType.Text;
                // Because of distinct, LZ2 rows equal in all five copied values give one LZ3 row,
                // which SelectList_70_1_1078 then counts once. Example: two such rows each holding
                // '10' in LIST_VALUE3 add 10 to that sum, not 20.
                cmd.CommandText = " insert into " + BigDataControlClass.GetTableCalcName(dbName, tabNo) + " (LIST_NAME, LIST_VALUE1, LIST_VALUE2, LIST_VALUE3, LIST_VALUE4, LIST_VALUE5 ) " +
                    " select distinct 'LZ3', LIST_VALUE2, LIST_VALUE3, LIST_VALUE5, LIST_VALUE8, LIST_VALUE9 " +
                    "   from " + BigDataControlClass.GetTableCalcName(dbName, tabNo) + " where LIST_NAME = 'LZ2' and LIST_VALUE7 = '1' and " +
                    " [dbo].[BDCalc_IsEmpty](LIST_VALUE2) != 1 and " +
                    " [dbo].[BDCalc_IsEmpty](LIST_VALUE3) != 1 and " +
                    " [dbo].[BDCalc_IsEmpty](LIST_VALUE5) != 1 ";
                cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Sums LZ3 rows per (LIST_VALUE3, LIST_VALUE1) pair and returns the pair as tp3 and tp1
        /// with the sum of LIST_VALUE2 as sm. For rows written by CreateLz3_1078, tp3 is LZ2's
        /// LIST_VALUE5, tp1 is LZ2's LIST_VALUE2 and sm is the total of LZ2's LIST_VALUE3.
        /// </summary>
        public void SelectList_70_1_1078(Guid docId, int partId, out OiDataTable tab, string dbName = null, string tabNo = null)
        {
            using (var manager = ConnectionManager<SqlConnection>.GetManager("B2SqlDbContext"))
            {
                tab = new OiDataTable("tp3", typeof(String), "tp1", typeof(String), "sm", typeof(Decimal));
                var cmd = manager.Connection.CreateCommand();
                cmd.CommandType = System.Data.CommandType.Text; cmd.CommandTimeout = 0;
                cmd.CommandType = System.Data.CommandType.Text;
                // A NULL or non-numeric LIST_VALUE2 counts as 0. A group whose values are all
                // non-numeric still appears, with sm 0.
                cmd.CommandText = "SELECT list_value3 tp3, list_value1 tp1, sum(isnull(try_convert(decimal(30,8), list_value2),0)) sm " +
                    "from " + BigDataControlClass.GetTableCalcName(dbName, tabNo) + " where LIST_NAME= 'LZ3' " +
                    "group by list_value3, list_value1";
                var reader = cmd.ExecuteReader();
                while (reader.Read())
                {
                    tab.AddRow(reader["tp3"], reader["tp1"], reader["sm"]);
                }
                reader.Close();
            }
        }

        /// <summary>
        /// Returns a table with columns col1 and col2. Each distinct LIST_VALUE5 becomes one row's
        /// col1, taken from LZ2 rows whose LIST_VALUE7 is '1' and whose LIST_VALUE1 BDCalc_IsEmpty
        /// does not report as empty.
        /// </summary>
        public OiDataTable SetDynamicRow_LZ2_70_1078(Guid docId, int partId, string dbName = null, string tabNo = null)
        {
            var result = new OiDataTable("col1", typeof(String), "col2", typeof(String));
            // The stacked using blocks dispose the command and then the manager even if the read
            // throws. When no row matches, result is returned with no rows.
            using (var manager = ConnectionManager<SqlConnection>.GetManager("B2SqlDbContext"))
            using (var cmd = manager.Connection.CreateCommand())
            {
                cmd.CommandType = System.Data.CommandType.Text;
                // distinct collapses repeats, so three LZ2 rows with LIST_VALUE5 'A' yield one row
                // 'A'. NULL also counts as one distinct value and reaches AddRow as DBNull.Value.
                cmd.CommandTimeout = 0; cmd.CommandText = "select distinct LIST_VALUE5 col1 from " + BigDataControlClass.GetTableCalcName(dbName, tabNo) + " where LIST_NAME= 'LZ2' and LIST_VALUE7 = '1' and " +
"  [dbo].[BDCalc_IsEmpty](LIST_VALUE1) != 1 ";
                var reader = cmd.ExecuteReader();
                while (reader.Read())
                {
                    result.AddRow(reader["col1"]);
                }
                reader.Close();
            }
            return result;
        }

        /// <summary>
        /// Appends distinct LZ17 rows from ALL_&lt;partId&gt; rows whose LIST_VALUE1 is neither
        /// NULL nor ''. LIST_VALUE1, 5, 10, 11, 16 and 31 are copied into LZ17.LIST_VALUE1 to
        /// LZ17.LIST_VALUE6.
        /// </summary>
        public void CreateLz17_1078(Guid docId, int partId, string dbName = null, string tabNo = null, TransactionManager<SqlConnection, SqlTransaction> man = null)
        {
            using (var cmd = man.Connection.CreateCommand())
            {
                cmd.Transaction = man.Transaction; cmd.CommandTimeout = 0;
                cmd.CommandType = CommandType.Text;
                cmd.CommandText = " insert into " + BigDataControlClass.GetTableCalcName(dbName, tabNo) + " (LIST_NAME, LIST_VALUE1, LIST_VALUE2, LIST_VALUE3, LIST_VALUE4, LIST_VALUE5, LIST_VALUE6 ) " +
                    " select distinct 'LZ17', LIST_VALUE1, LIST_VALUE5, LIST_VALUE10, LIST_VALUE11, LIST_VALUE16, LIST_VALUE31   " +
                    " from " + BigDataControlClass.GetTableCalcName(dbName, tabNo) + " where LIST_NAME = 'ALL_" + partId + "' and  LIST_VALUE1 is not null and LIST_VALUE1 != '' ";
                cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Appends one LZ18 row per ALL_&lt;partId&gt; row with a non-blank LIST_VALUE1, copying
        /// LIST_VALUE1, 4 and 7. There is no distinct, so repeated source rows stay repeated, and
        /// each copy adds to the totals in SelectList_07_1_1078.
        /// </summary>
        public void CreateLz18_1078(Guid docId, int partId, string dbName = null, string tabNo = null, TransactionManager<SqlConnection, SqlTransaction> man = null)
        {
            using (var cmd = man.Connection.CreateCommand())
            {
                cmd.Transaction = man.Transaction; cmd.CommandTimeout = 0;
                cmd.CommandType = CommandType.Text;
                cmd.CommandText = " insert into " + BigDataControlClass.GetTableCalcName(dbName, tabNo) + " (LIST_NAME, LIST_VALUE1, LIST_VALUE2, LIST_VALUE3 ) " +
                    " select 'LZ18', LIST_VALUE1, LIST_VALUE4, LIST_VALUE7   " +
                    " from " + BigDataControlClass.GetTableCalcName(dbName, tabNo) + " where LIST_NAME = 'ALL_" + partId + "' and  LIST_VALUE1 is not null and LIST_VALUE1 != '' ";
                cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Returns one row per LZ18 LIST_VALUE1, with the decimal sums of LIST_VALUE2 to
        /// LIST_VALUE6 as sm2 to sm6; NULL or non-numeric entries add 0. Example: LZ18 rows
        /// ('K','3','x') and ('K','4.25',NULL) give ('K', 7.25, 0, 0, 0, 0).
        /// </summary>
        public void SelectList_07_1_1078(Guid docId, int partId, out OiDataTable tab, string dbName = null, string tabNo = null)
        {
            using (var manager = ConnectionManager<SqlConnection>.GetManager("B2SqlDbContext"))
            {
                tab = new OiDataTable("tp1", typeof(String), "sm2", typeof(Decimal), "sm3", typeof(Decimal), "sm4", typeof(Decimal), "sm5", typeof(Decimal), "sm6", typeof(Decimal));
                var cmd = manager.Connection.CreateCommand();
                cmd.CommandType = System.Data.CommandType.Text; cmd.CommandTimeout = 0;
                cmd.CommandType = System.Data.CommandType.Text;
                cmd.CommandText = "SELECT list_value1 tp1, sum(isnull(try_convert(decimal(30,8), list_value2),0)) sm2, " +
                    " sum(isnull(try_convert(decimal(30,8), list_value3),0)) sm3, " +
                    " sum(isnull(try_convert(decimal(30,8), list_value4),0)) sm4, " +
                    " sum(isnull(try_convert(decimal(30,8), list_value5),0)) sm5 , " +
                    " sum(isnull(try_convert(decimal(30,8), list_value6),0)) sm6 " +
                    "from " + BigDataControlClass.GetTableCalcName(dbName, tabNo) + " where LIST_NAME= 'LZ18' " +
                    "group by LIST_VALUE1";
                var reader = cmd.ExecuteReader();
                while (reader.Read())
                {
                    // The six reader values are passed in the same order as the six columns
                    // declared for tab above.
                    tab.AddRow(
                        reader["tp1"],
                        reader["sm2"],
                        reader["sm3"],
                        reader["sm4"],
                        reader["sm5"],
                        reader["sm6"]
                    );
                }
                reader.Close();
            }
        }

        /// <summary>
        /// Appends distinct LZ17_4 rows taking LIST_VALUE1, 7 and 12 from ALL_&lt;partId&gt; rows
        /// whose LIST_VALUE1 is not blank. SelectList_17_4_1_1078 later sums the last two values
        /// per LIST_VALUE1.
        /// </summary>
        public void CreateLz17_4_1078(Guid docId, int partId, string dbName = null, string tabNo = null, TransactionManager<SqlConnection, SqlTransaction> man = null)
        {
            using (var cmd = man.Connection.CreateCommand())
            {
                cmd.Transaction = man.Transaction; cmd.CommandTimeout = 0;
                cmd.CommandType = CommandType.Text;
                cmd.CommandText = " insert into " + BigDataControlClass.GetTableCalcName(dbName, tabNo) + " (LIST_NAME, LIST_VALUE1, LIST_VALUE2, LIST_VALUE3)  " +
                    " select distinct 'LZ17_4', LIST_VALUE1, LIST_VALUE7, LIST_VALUE12   " +
                    " from " + BigDataControlClass.GetTableCalcName(dbName, tabNo) + " where LIST_NAME = 'ALL_" + partId + "' and  LIST_VALUE1 is not null and LIST_VALUE1 != '' ";
                cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Returns one row per LZ17_4 LIST_VALUE1, with sm1 the sum of LIST_VALUE2 and sm2 the sum
        /// of LIST_VALUE3; non-numeric entries count as 0. For rows from CreateLz17_4_1078, these
        /// are the totals of the source's LIST_VALUE7 and LIST_VALUE12.
        /// </summary>
        public void SelectList_17_4_1_1078(Guid docId, int partId, out OiDataTable tab, string dbName = null, string tabNo = null)
        {
            using (var manager = ConnectionManager<SqlConnection>.GetManager("B2SqlDbContext"))
            {
                tab = new OiDataTable("tp1", typeof(String), "sm1", typeof(Decimal), "sm2", typeof(Decimal));
                var cmd = manager.Connection.CreateCommand();
                cmd.CommandType = System.Data.CommandType.Text; cmd.CommandTimeout = 0;
                cmd.CommandType = System.Data.CommandType.Text;
                cmd.CommandText = "SELECT list_value1 tp1, sum(isnull(try_convert(decimal(30,8), list_value2),0)) sm1, sum(isnull(try_convert(decimal(30,8), list_value3),0)) sm2 " +
                    "from " + BigDataControlClass.GetTableCalcName(dbName, tabNo) + " where LIST_NAME= 'LZ17_4' " +
                    "group by list_value1";
                var reader = cmd.ExecuteReader();
                while (reader.Read())
                {
                    tab.AddRow(reader["tp1"], reader["sm1"], reader["sm2"]);
                }
                reader.Close();
            }
        }

        /// <summary>
        /// Runs procedure BDCalc_UpdateListData_02_3 in the caller's transaction with the same five
        /// parameters as UpdateListData_02_1_1078. V00_990 and V00_844 call this same procedure, so
        /// a change to it affects all three.
        /// </summary>
        public void V00_1078(Guid docId, int partId, string dbName = null, string tabNo = null, List<TwoString> paramList = null, TransactionManager<SqlConnection, SqlTransaction> man = null)
        {
            using (var cmd = man.Connection.CreateCommand())
            {
                cmd.Transaction = man.Transaction; cmd.CommandTimeout = 0;
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "BDCalc_UpdateListData_02_3";
                cmd.Parameters.Clear();
                cmd.Parameters.Add("@docId", SqlDbType.UniqueIdentifier).Value = docId;
                cmd.Parameters.Add("@partId", SqlDbType.Int).Value = partId;
                cmd.Parameters.Add("@DbName", SqlDbType.VarChar, 50).Value = dbName ?? string.Empty;
                cmd.Parameters.Add("@TbNo", SqlDbType.VarChar, 50).Value = tabNo ?? string.Empty;
                cmd.Parameters.Add("@Params", SqlDbType.Structured).Value = ConvertTo.ToDataTable(paramList);
                cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Reads the part's cells directly instead of a calc list. Each part row becomes one record
        /// of nine strings, taken from cell columns 3, 22, 16, 12, 23, 24, 25, 1 and 2, and only
        /// records whose columns 3 and 16 are not reported empty are kept. That column order
        /// matches the LIST_VALUE order CreateLz2_844 copies from an ALL_ list into LZ2.
        /// </summary>
        public void V_SelectList_LZ2_1078(Guid docId, int partId, out OiDataTable tab, string dbName = null, string tabNo = null)
        {
            using (var manager = ConnectionManager<SqlConnection>.GetManager("B2SqlDbContext"))
            {
                tab = new OiDataTable("col1", typeof(String), "col2", typeof(String), "col3", typeof(String), "col4", typeof(String), "col5", typeof(String), "col6", typeof(String), "col7", typeof(String), "col8", typeof(String), "col9", typeof(String));
                var cmd = manager.Connection.CreateCommand();
                cmd.CommandType = System.Data.CommandType.Text; cmd.CommandTimeout = 0;
                cmd.CommandType = System.Data.CommandType.Text;
                // The inner query pivots the cells. Grouping by row_id, each MAX(CASE ...) picks
                // the cell whose col_num matches, or NULL if the row has none. Example: row 10
                // with cells (3,'A') and (16,'B') gives col1 'A', col3 'B' and NULL elsewhere. If
                // a row holds two cells with the same col_num, MAX keeps the larger string, and
                // COALESCE with null returns that value unchanged.
                cmd.CommandText = @"select * from (
SELECT  row_id,
                                    COALESCE(MAX(CASE WHEN col_num = 3 THEN cell_value END), null) col1,
                                    COALESCE(MAX(CASE WHEN col_num = 22 THEN cell_value END), null) col2,
                                    COALESCE(MAX(CASE WHEN col_num = 16 THEN cell_value END), null) col3,
                                    COALESCE(MAX(CASE WHEN col_num = 12 THEN cell_value END), null) col4,
                                    COALESCE(MAX(CASE WHEN col_num = 23 THEN cell_value END), null) col5,
                                    COALESCE(MAX(CASE WHEN col_num = 24 THEN cell_value END), null) col6,
                                    COALESCE(MAX(CASE WHEN col_num = 25 THEN cell_value END), null) col7,
                                    COALESCE(MAX(CASE WHEN col_num = 1 THEN cell_value END), null) col8,
                                    COALESCE(MAX(CASE WHEN col_num = 2 THEN cell_value END), null) col9
                FROM " + BigDataControlClass.GetTableCellName(dbName, tabNo) + " cc, " + BigDataControlClass.GetTableRowName(dbName, tabNo) + " rr " +
 @" where  cc.ROW_ID = rr.ID and rr.PART_ID = " + partId + @" group by ROW_ID)  inns
 where  " +
   "[dbo].[BDCalc_IsEmpty](col1) != 1 and " +
   "[dbo].[BDCalc_IsEmpty](col3) != 1 ";
                // The inner select also returns row_id, but only col1 to col9 are copied into tab.
                var reader = cmd.ExecuteReader();
                while (reader.Read())
                {
                    tab.AddRow(
                        reader["col1"],
                        reader["col2"],
                        reader["col3"],
                        reader["col4"],
                        reader["col5"],
                        reader["col6"],
                        reader["col7"],
                        reader["col8"],
                        reader["col9"]
                    );
                }
                reader.Close();
            }
        }

        /// <summary>
        /// Uses the same nine-column pivot as V_SelectList_LZ2_1078 but filters only on column 3. A
        /// row with an empty column 16 is kept here and dropped there.
        /// </summary>
        public void V_SelectList_LZ7_1078(Guid docId, int partId, out OiDataTable tab, string dbName = null, string tabNo = null)
        {
            using (var manager = ConnectionManager<SqlConnection>.GetManager("B2SqlDbContext"))
            {
                tab = new OiDataTable("col1", typeof(String), "col2", typeof(String), "col3", typeof(String), "col4", typeof(String), "col5", typeof(String), "col6", typeof(String), "col7", typeof(String), "col8", typeof(String), "col9", typeof(String));
                var cmd = manager.Connection.CreateCommand();
                cmd.CommandType = System.Data.CommandType.Text; cmd.CommandTimeout = 0;
                cmd.CommandType = System.Data.CommandType.Text;
                cmd.CommandText = @"select * from (
SELECT  row_id,
                                    COALESCE(MAX(CASE WHEN col_num = 3 THEN cell_value END), null) col1,
                                    COALESCE(MAX(CASE WHEN col_num = 22 THEN cell_value END), null) col2,
                                    COALESCE(MAX(CASE WHEN col_num = 16 THEN cell_value END), null) col3,
                                    COALESCE(MAX(CASE WHEN col_num = 12 THEN cell_value END), null) col4,
                                    COALESCE(MAX(CASE WHEN col_num = 23 THEN cell_value END), null) col5,
                                    COALESCE(MAX(CASE WHEN col_num = 24 THEN cell_value END), null) col6,
                                    COALESCE(MAX(CASE WHEN col_num = 25 THEN cell_value END), null) col7,
                                    COALESCE(MAX(CASE WHEN col_num = 1 THEN cell_value END), null) col8,
                                    COALESCE(MAX(CASE WHEN col_num = 2 THEN cell_value END), null) col9
                FROM " + BigDataControlClass.GetTableCellName(dbName, tabNo) + " cc, " + BigDataControlClass.GetTableRowName(dbName, tabNo) + " rr " +
 @" where  cc.ROW_ID = rr.ID and rr.PART_ID = " + partId + @" group by ROW_ID)  inns
 where  " +
   "[dbo].[BDCalc_IsEmpty](col1) != 1";
                var reader = cmd.ExecuteReader();
                while (reader.Read())
                {
                    tab.AddRow(
                        reader["col1"],
                        reader["col2"],
                        reader["col3"],
                        reader["col4"],
                        reader["col5"],
                        reader["col6"],
                        reader["col7"],
                        reader["col8"],
                        reader["col9"]
                    );
                }
                reader.Close();
            }
        }

        /// <summary>
        /// Pivots cell columns 1, 2 and 3 of each part row and keeps a row only when BDCalc_IsEmpty
        /// reports none of the three as empty. This mirrors the filter CreateLz4_844 applies to
        /// LIST_VALUE1 to LIST_VALUE3 of an ALL_ list, which tests NULL and '' directly instead.
        /// </summary>
        public void V_SelectList_LZ4_1078(Guid docId, int partId, out OiDataTable tab, string dbName = null, string tabNo = null)
        {
            using (var manager = ConnectionManager<SqlConnection>.GetManager("B2SqlDbContext"))
            {
                tab = new OiDataTable("col1", typeof(String), "col2", typeof(String), "col3", typeof(String));
                var cmd = manager.Connection.CreateCommand();
                cmd.CommandType = System.Data.CommandType.Text; cmd.CommandTimeout = 0;
                cmd.CommandType = System.Data.CommandType.Text;
                // If a row has no cell in column 1, 2 or 3, that col value is NULL, and the result
                // of BDCalc_IsEmpty on it decides whether the row survives.
                cmd.CommandText = @"select * from (
SELECT  row_id,
                                    COALESCE(MAX(CASE WHEN col_num = 1 THEN cell_value END), null) col1,
                                    COALESCE(MAX(CASE WHEN col_num = 2 THEN cell_value END), null) col2,
                                    COALESCE(MAX(CASE WHEN col_num = 3 THEN cell_value END), null) col3
                FROM " + BigDataControlClass.GetTableCellName(dbName, tabNo) + " cc, " + BigDataControlClass.GetTableRowName(dbName, tabNo) + " rr " +
 @" where  cc.ROW_ID = rr.ID and rr.PART_ID = " + partId + @" group by ROW_ID)  inns
 where  " +
   "[dbo].[BDCalc_IsEmpty](col1) != 1 and [dbo].[BDCalc_IsEmpty](col2) != 1 and [dbo].[BDCalc_IsEmpty](col3) != 1 ";
                var reader = cmd.ExecuteReader();
                while (reader.Read())
                {
                    tab.AddRow(
                        reader["col1"],
                        reader["col2"],
                        reader["col3"]
                    );
                }
                reader.Close();
            }
        }

        /// <summary>
        /// Pivots cell columns 3, 16, 12 and 23 into col1 to col4 and keeps rows whose column 3 is
        /// not empty. col2 to col4 come back NULL for rows that lack those cells.
        /// </summary>
        public void V_SelectList_PR2_1078(Guid docId, int partId, out OiDataTable tab, string dbName = null, string tabNo = null)
        {
            using (var manager = ConnectionManager<SqlConnection>.GetManager("B2SqlDbContext"))
            {
                tab = new OiDataTable(
                    "col1", typeof(String),
                    "col2", typeof(String),
                    "col3", typeof(String),
                    "col4", typeof(String)
                );
                var cmd = manager.Connection.CreateCommand();
                cmd.CommandType = System.Data.CommandType.Text; cmd.CommandTimeout = 0;
                cmd.CommandType = System.Data.CommandType.Text;
                cmd.CommandText = @"select * from (
SELECT  row_id,
                                    COALESCE(MAX(CASE WHEN col_num = 3 THEN cell_value END), null) col1,
                                    COALESCE(MAX(CASE WHEN col_num = 16 THEN cell_value END), null) col2,
                                    COALESCE(MAX(CASE WHEN col_num = 12 THEN cell_value END), null) col3,
                                    COALESCE(MAX(CASE WHEN col_num = 23 THEN cell_value END), null) col4
                FROM " + BigDataControlClass.GetTableCellName(dbName, tabNo) + " cc, " + BigDataControlClass.GetTableRowName(dbName, tabNo) + " rr " +
 @" where  cc.ROW_ID = rr.ID and rr.PART_ID = " + partId + @" group by ROW_ID)  inns
 where  " +
   "[dbo].[BDCalc_IsEmpty](col1) != 1 ";
                var reader = cmd.ExecuteReader();
                while (reader.Read())
                {
                    tab.AddRow(
                        reader["col1"],
                        reader["col2"],
                        reader["col3"],
                        reader["col4"]
                    );
                }
                reader.Close();
            }
        }

        /// <summary>
        /// Pivots cell columns 3, 16, 25 and 22 and keeps rows whose column 25 is exactly '1' and
        /// whose column 16 is not empty. This mirrors the first insert of CreateLz5_1078, except
        /// that column 3 may be empty here.
        /// </summary>
        public void V_SelectList_LZ5_1078(Guid docId, int partId, out OiDataTable tab, string dbName = null, string tabNo = null)
        {
            using (var manager = ConnectionManager<SqlConnection>.GetManager("B2SqlDbContext"))
            {
                tab = new OiDataTable("col1", typeof(String), "col2", typeof(String), "col3", typeof(String), "col4", typeof(String));
                var cmd = manager.Connection.CreateCommand();
                cmd.CommandType = System.Data.CommandType.Text; cmd.CommandTimeout = 0;
                cmd.CommandType = System.Data.CommandType.Text;
                // A row with no cell in column 25 has col3 NULL. NULL = '1' is not true, so such a
                // row is dropped.
                cmd.CommandText = @"select * from (
SELECT  row_id,
                                    COALESCE(MAX(CASE WHEN col_num = 3 THEN cell_value END), null) col1,
                                    COALESCE(MAX(CASE WHEN col_num = 16 THEN cell_value END), null) col2,
                                    COALESCE(MAX(CASE WHEN col_num = 25 THEN cell_value END), null) col3,
                                    COALESCE(MAX(CASE WHEN col_num = 22 THEN cell_value END), null) col4
                FROM " + BigDataControlClass.GetTableCellName(dbName, tabNo) + " cc, " + BigDataControlClass.GetTableRowName(dbName, tabNo) + " rr " +
 @" where  cc.ROW_ID = rr.ID and rr.PART_ID = " + partId + @" group by ROW_ID)  inns
 where  " +
   "[dbo].[BDCalc_IsEmpty](col2) != 1 and " +
   "[dbo].[BDCalc_IsEmpty](col3) != 1 and " +
   "col3= '1'";
                var reader = cmd.ExecuteReader();
                while (reader.Read())
                {
                    tab.AddRow(
                        reader["col1"],
                        reader["col2"],
                        reader["col3"],
                        reader["col4"]
                    );
                }
                reader.Close();
            }
        }

        /// <summary>
        /// Pivots cell columns 1 and 17 into col1 and col2 for each part row and keeps rows whose
        /// column 1 is not reported empty.
        /// </summary>
        public void V_SelectList_PR3_1078(Guid docId, int partId, out OiDataTable tab, string dbName = null, string tabNo = null)
        {
            using (var manager = ConnectionManager<SqlConnection>.GetManager("B2SqlDbContext"))
            {
                tab = new OiDataTable("col1", typeof(String), "col2", typeof(String));
                var cmd = manager.Connection.CreateCommand();
                cmd.CommandType = System.Data.CommandType.Text; cmd.CommandTimeout = 0;
                cmd.CommandType = System.Data.CommandType.Text;
                cmd.CommandText = @"select DISTINCT * from (
SELECT  row_id,
                                    COALESCE(MAX(CASE WHEN col_num = 1 THEN cell_value END), null) col1,
                                    COALESCE(MAX(CASE WHEN col_num = 17 THEN cell_value END), null) col2
                FROM " + BigDataControlClass.GetTableCellName(dbName, tabNo) + " cc, " + BigDataControlClass.GetTableRowName(dbName, tabNo) + " rr " +
 @" where  cc.ROW_ID = rr.ID and rr.PART_ID = " + partId + @" group by ROW_ID)  inns
 where  " +
   "[dbo].[BDCalc_IsEmpty](col1) != 1 ";
                var reader = cmd.ExecuteReader();
                while (reader.Read())
                {
                    tab.AddRow(
                        reader["col1"],
                        reader["col2"]
                    );
                }
                reader.Close();
            }
        }

        /// <summary>
        /// Returns the column-1 cell of each part row whose value is not empty, one record per row,
        /// so repeated values appear repeatedly.
        /// </summary>
        public void V_SelectList_PR4_1078(Guid docId, int partId, out OiDataTable tab, string dbName = null, string tabNo = null)
        {
            using (var manager = ConnectionManager<SqlConnection>.GetManager("B2SqlDbContext"))
            {
                tab = new OiDataTable("col1", typeof(String));
                var cmd = manager.Connection.CreateCommand();
                cmd.CommandType = System.Data.CommandType.Text; cmd.CommandTimeout = 0;
                cmd.CommandType = System.Data.CommandType.Text;
                cmd.CommandText = @"select * from (
SELECT  row_id,
                                    COALESCE(MAX(CASE WHEN col_num = 1 THEN cell_value END), null) col1
                FROM " + BigDataControlClass.GetTableCellName(dbName, tabNo) + " cc, " + BigDataControlClass.GetTableRowName(dbName, tabNo) + " rr " +
 @" where  cc.ROW_ID = rr.ID and rr.PART_ID = " + partId + @" group by ROW_ID)  inns
 where  " +
   "[dbo].[BDCalc_IsEmpty](col1) != 1 ";
                var reader = cmd.ExecuteReader();
                while (reader.Read())
                {
                    tab.AddRow(
                        reader["col1"]
                    );
                }
                reader.Close();
            }
        }

        /// <summary>
        /// Pivots cell column 5 into col1 and cell column 1 into col2, the reverse of their numeric
        /// order. Rows are kept when column 5 is not empty.
        /// </summary>
        public void V_SelectList_LP41_1078(Guid docId, int partId, out OiDataTable tab, string dbName = null, string tabNo = null)
        {
            using (var manager = ConnectionManager<SqlConnection>.GetManager("B2SqlDbContext"))
            {
                tab = new OiDataTable("col1", typeof(String), "col2", typeof(String));
                var cmd = manager.Connection.CreateCommand();
                cmd.CommandType = System.Data.CommandType.Text; cmd.CommandTimeout = 0;
                cmd.CommandType = System.Data.CommandType.Text;
                cmd.CommandText = @"select * from (
SELECT  row_id,
                                    COALESCE(MAX(CASE WHEN col_num = 5 THEN cell_value END), null) col1,
                                    COALESCE(MAX(CASE WHEN col_num = 1 THEN cell_value END), null) col2
                FROM " + BigDataControlClass.GetTableCellName(dbName, tabNo) + " cc, " + BigDataControlClass.GetTableRowName(dbName, tabNo) + " rr " +
 @" where  cc.ROW_ID = rr.ID and rr.PART_ID = " + partId + @" group by ROW_ID)  inns
 where  " +
   "[dbo].[BDCalc_IsEmpty](col1) != 1 ";
                var reader = cmd.ExecuteReader();
                while (reader.Read())
                {
                    tab.AddRow(
                        reader["col1"],
                        reader["col2"]
                    );
                }
                reader.Close();
            }
        }

        /// <summary>
        /// Pivots cell columns 3, 22 and 16, the first three columns of V_SelectList_LZ2_1078, but
        /// requires only column 3 to be non-empty.
        /// </summary>
        public void V_SelectList_LP2_1078(Guid docId, int partId, out OiDataTable tab, string dbName = null, string tabNo = null)
        {
            using (var manager = ConnectionManager<SqlConnection>.GetManager("B2SqlDbContext"))
            {
                tab = new OiDataTable(
                    "col1", typeof(String),
                    "col2", typeof(String),
                    "col3", typeof(String)
                );
                var cmd = manager.Connection.CreateCommand();
                cmd.CommandType = System.Data.CommandType.Text; cmd.CommandTimeout = 0;
                cmd.CommandType = System.Data.CommandType.Text;
                cmd.CommandText = @"select * from (
SELECT  row_id,
                                    COALESCE(MAX(CASE WHEN col_num = 3 THEN cell_value END), null) col1,
                                    COALESCE(MAX(CASE WHEN col_num = 22 THEN cell_value END), null) col2,
                                    COALESCE(MAX(CASE WHEN col_num = 16 THEN cell_value END), null) col3
                FROM " + BigDataControlClass.GetTableCellName(dbName, tabNo) + " cc, " + BigDataControlClass.GetTableRowName(dbName, tabNo) + " rr " +
 @" where  cc.ROW_ID = rr.ID and rr.PART_ID = " + partId + @" group by ROW_ID)  inns
 where  " +
   "[dbo].[BDCalc_IsEmpty](col1) != 1 ";
                var reader = cmd.ExecuteReader();
                while (reader.Read())
                {
                    tab.AddRow(
                        reader["col1"],
                        reader["col2"],
                        reader["col3"]
                    );
                }
                reader.Close();
            }
        }

        /// <summary>
        /// Pivots cell columns 3 and 7 into col1 and col2 for each part row and keeps rows whose
        /// column 3 is not empty.
        /// </summary>
        public void V_SelectList_LP34_1078(Guid docId, int partId, out OiDataTable tab, string dbName = null, string tabNo = null)
        {
            using (var manager = ConnectionManager<SqlConnection>.GetManager("B2SqlDbContext"))
            {
                tab = new OiDataTable("col1", typeof(String), "col2", typeof(String));
                var cmd = manager.Connection.CreateCommand();
                cmd.CommandType = System.Data.CommandType.Text; cmd.CommandTimeout = 0;
                cmd.CommandType = System.Data.CommandType.Text;
                cmd.CommandText = @"select * from (
SELECT  row_id,
                                    COALESCE(MAX(CASE WHEN col_num = 3 THEN cell_value END), null) col1,
                                    COALESCE(MAX(CASE WHEN col_num = 7 THEN cell_value END), null) col2
                FROM " + BigDataControlClass.GetTableCellName(dbName, tabNo) + " cc, " + BigDataControlClass.GetTableRowName(dbName, tabNo) + " rr " +
 @" where  cc.ROW_ID = rr.ID and rr.PART_ID = " + partId + @" group by ROW_ID)  inns
 where  " +
   "[dbo].[BDCalc_IsEmpty](col1) != 1 ";
                var reader = cmd.ExecuteReader();
                while (reader.Read())
                {
                    tab.AddRow(
                        reader["col1"],
                        reader["col2"]
                    );
                }
                reader.Close();
            }
        }

        /// <summary>
        /// Runs procedure BDCalc_UpdateListData_02_1_990 inside the caller's transaction. The
        /// document, part, table names and paramList are bound the same way as in
        /// UpdateListData_02_1_1078.
        /// </summary>
        public void UpdateListData_02_1_990(Guid docId, int partId, string dbName = null, string tabNo = null, List<TwoString> paramList = null, TransactionManager<SqlConnection, SqlTransaction> man = null)
        {
            using (var cmd = man.Connection.CreateCommand())
            {
                cmd.Transaction = man.Transaction; cmd.CommandTimeout = 0;
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "BDCalc_UpdateListData_02_1_990";
                cmd.Parameters.Clear();
                cmd.Parameters.Add("@docId", SqlDbType.UniqueIdentifier).Value = docId;
                cmd.Parameters.Add("@partId", SqlDbType.Int).Value = partId;
                cmd.Parameters.Add("@DbName", SqlDbType.VarChar, 50).Value = dbName ?? string.Empty;
                cmd.Parameters.Add("@TbNo", SqlDbType.VarChar, 50).Value = tabNo ?? string.Empty;
                cmd.Parameters.Add("@Params", SqlDbType.Structured).Value = ConvertTo.ToDataTable(paramList);
                cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Runs procedure BDCalc_UpdateListData_11_1_990 with the document, part and table names
        /// only, on the caller's transaction.
        /// </summary>
        public void UpdateListData_11_1_990(Guid docId, int partId, string dbName = null, string tabNo = null, TransactionManager<SqlConnection, SqlTransaction> man = null)
        {
            using (var cmd = man.Connection.CreateCommand())
            {
                cmd.Transaction = man.Transaction; cmd.CommandTimeout = 0;
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "BDCalc_UpdateListData_11_1_990";
                cmd.Parameters.Clear();
                cmd.Parameters.Add("@docId", SqlDbType.UniqueIdentifier).Value = docId;
                cmd.Parameters.Add("@partId", SqlDbType.Int).Value = partId;
                cmd.Parameters.Add("@DbName", SqlDbType.VarChar, 50).Value = dbName ?? string.Empty;
                cmd.Parameters.Add("@TbNo", SqlDbType.VarChar, 50).Value = tabNo ?? string.Empty;
                cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Appends LZ5 rows like CreateLz5_1078, but from only two sources. The first is
        /// ALL_&lt;partId&gt; rows with LIST_VALUE25 '1' and non-empty LIST_VALUE16 and
        /// LIST_VALUE3; the second is the rows of list2 when list2 is not blank. The first insert
        /// has no distinct, so duplicate source rows give duplicate LZ5 rows.
        /// </summary>
        public void CreateLz5_990(Guid docId, int partId, string dbName = null, string tabNo = null, string list2 = null, TransactionManager<SqlConnection, SqlTransaction> man = null)
        {
            using (var cmd = man.Connection.CreateCommand())
            {
                cmd.Transaction = man.Transaction; cmd.CommandTimeout = 0;
                cmd.CommandType = CommandType.Text;
                cmd.CommandText = " insert into " + BigDataControlClass.GetTableCalcName(dbName, tabNo) + " (LIST_NAME, LIST_VALUE1, LIST_VALUE2, LIST_VALUE3, LIST_VALUE4 ) " +
                    " select 'LZ5', LIST_VALUE3, LIST_VALUE16, LIST_VALUE25, LIST_VALUE22   " +
                    " from " + BigDataControlClass.GetTableCalcName(dbName, tabNo) + " where LIST_NAME = 'ALL_" + partId + "' and LIST_VALUE25 = '1' and " +
                    " [dbo].[BDCalc_IsEmpty](LIST_VALUE16) != 1 and " +
                    " [dbo].[BDCalc_IsEmpty](LIST_VALUE3) != 1";
                cmd.ExecuteNonQuery();

                // A blank list2 skips the second insert, so LZ5 then holds only rows from
                // ALL_<partId>.
                if (!string.IsNullOrWhiteSpace(list2))
                {
                    cmd.CommandText = " insert into " + BigDataControlClass.GetTableCalcName(dbName, tabNo) + " (LIST_NAME, LIST_VALUE1, LIST_VALUE2, LIST_VALUE3, LIST_VALUE4 ) " +
                        " select 'LZ5', LIST_VALUE1, LIST_VALUE2, LIST_VALUE3, LIST_VALUE4   " +
                        " from " + BigDataControlClass.GetTableCalcName(dbName, tabNo) + " where LIST_NAME = @list2";
                    cmd.Parameters.AddWithValue("@list2", list2);
                    cmd.ExecuteNonQuery();
                }
            }
        }

        /// <summary>
        /// Aggregates like SelectList_01_1_1078 but over LZ2 instead of LZ34. For LZ2 rows whose
        /// LIST_VALUE7 is '1', tp1 is LIST_VALUE1 and sm the summed LIST_VALUE3 per (LIST_VALUE1,
        /// LIST_VALUE2) group, so tp1 can repeat.
        /// </summary>
        public void SelectList_01_1_990(Guid docId, int partId, out OiDataTable tab, string dbName = null, string tabNo = null)
        {
            using (var manager = ConnectionManager<SqlConnection>.GetManager("B2SqlDbContext"))
            {
                tab = new OiDataTable("tp1", typeof(String), "sm", typeof(Decimal));
                var cmd = manager.Connection.CreateCommand();
                cmd.CommandType = System.Data.CommandType.Text; cmd.CommandTimeout = 0;
                cmd.CommandType = System.Data.CommandType.Text;
                cmd.CommandText = "SELECT list_value1 tp1, sum(isnull(try_convert(decimal(30,8), list_value3),0)) sm " +
                    "from " + BigDataControlClass.GetTableCalcName(dbName, tabNo) + " where LIST_NAME= 'LZ2' and LIST_VALUE7 = '1' " +
                    "group by LIST_VALUE1, list_value2";
                var reader = cmd.ExecuteReader();
                while (reader.Read())
                {
                    tab.AddRow(reader["tp1"], reader["sm"]);
                }
                reader.Close();
            }
        }

        /// <summary>
        /// Builds LZ3 from LZ2 with the same statement as CreateLz3_1078, so a change meant for
        /// both methods must be made in both.
        /// </summary>
        public void CreateLz3_990(Guid docId, int partId, string dbName = null, string tabNo = null, TransactionManager<SqlConnection, SqlTransaction> man = null)
        {
            using (var cmd = man.Connection.CreateCommand())
            {
                cmd.Transaction = man.Transaction; cmd.CommandTimeout = 0;
                cmd.CommandType = CommandType.Text;
                cmd.CommandText = " insert into " + BigDataControlClass.GetTableCalcName(dbName, tabNo) + " (LIST_NAME, LIST_VALUE1, LIST_VALUE2, LIST_VALUE3, LIST_VALUE4, LIST_VALUE5 ) " +
                    " select distinct 'LZ3', LIST_VALUE2, LIST_VALUE3, LIST_VALUE5, LIST_VALUE8, LIST_VALUE9 " +
                    "   from " + BigDataControlClass.GetTableCalcName(dbName, tabNo) + " where LIST_NAME = 'LZ2' and LIST_VALUE7 = '1' and " +
                    " [dbo].[BDCalc_IsEmpty](LIST_VALUE2) != 1 and " +
                    " [dbo].[BDCalc_IsEmpty](LIST_VALUE3) != 1 and " +
                    " [dbo].[BDCalc_IsEmpty](LIST_VALUE5) != 1 ";
                cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Runs the same query as SelectList_70_1_1078: LZ3's LIST_VALUE2 summed per (LIST_VALUE3,
        /// LIST_VALUE1), returned as tp3, tp1 and sm.
        /// </summary>
        public void SelectList_70_1_990(Guid docId, int partId, out OiDataTable tab, string dbName = null, string tabNo = null)
        {
            using (var manager = ConnectionManager<SqlConnection>.GetManager("B2SqlDbContext"))
            {
                tab = new OiDataTable("tp3", typeof(String), "tp1", typeof(String), "sm", typeof(Decimal));
                var cmd = manager.Connection.CreateCommand();
                cmd.CommandType = System.Data.CommandType.Text; cmd.CommandTimeout = 0;
                cmd.CommandType = System.Data.CommandType.Text;
                cmd.CommandText = "SELECT list_value3 tp3, list_value1 tp1, sum(isnull(try_convert(decimal(30,8), list_value2),0)) sm " +
                    "from " + BigDataControlClass.GetTableCalcName(dbName, tabNo) + " where LIST_NAME= 'LZ3' " +
                    "group by list_value3, list_value1";
                var reader = cmd.ExecuteReader();
                while (reader.Read())
                {
                    tab.AddRow(reader["tp3"], reader["tp1"], reader["sm"]);
                }
                reader.Close();
            }
        }

        /// <summary>
        /// Runs the same query as SetDynamicRow_LZ2_70_1078: each distinct LIST_VALUE5 of LZ2 rows
        /// with LIST_VALUE7 '1' and a non-empty LIST_VALUE1 becomes one row's col1.
        /// </summary>
        public OiDataTable SetDynamicRow_LZ2_70_990(Guid docId, int partId, string dbName = null, string tabNo = null)
        {
            var result = new OiDataTable("col1", typeof(String), "col2", typeof(String));
            using (var manager = ConnectionManager<SqlConnection>.GetManager("B2SqlDbContext"))
            using (var cmd = manager.Connection.CreateCommand())
            {
                cmd.CommandType = System.Data.CommandType.Text;
                cmd.CommandTimeout = 0; cmd.CommandText = "select distinct LIST_VALUE5 col1 from " + BigDataControlClass.GetTableCalcName(dbName, tabNo) + " where LIST_NAME= 'LZ2' and LIST_VALUE7 = '1' and " +
"  [dbo].[BDCalc_IsEmpty](LIST_VALUE1) != 1 ";
                var reader = cmd.ExecuteReader();
                while (reader.Read())
                {
                    result.AddRow(reader["col1"]);
                }
                reader.Close();
            }
            return result;
        }

        /// <summary>
        /// Differs from CreateLz17_1078 only in lacking distinct, so each identical
        /// ALL_&lt;partId&gt; row produces its own LZ17 row. Example: two identical rows with
        /// LIST_VALUE5 '5' add 10 to sm2 in SelectList_07_1_990, where the 1078 insert would add 5.
        /// </summary>
        public void CreateLz17_990(Guid docId, int partId, string dbName = null, string tabNo = null, TransactionManager<SqlConnection, SqlTransaction> man = null)
        {
            using (var cmd = man.Connection.CreateCommand())
            {
                cmd.Transaction = man.Transaction; cmd.CommandTimeout = 0;
                cmd.CommandType = CommandType.Text;
                cmd.CommandText = " insert into " + BigDataControlClass.GetTableCalcName(dbName, tabNo) + " (LIST_NAME, LIST_VALUE1, LIST_VALUE2, LIST_VALUE3, LIST_VALUE4, LIST_VALUE5, LIST_VALUE6 ) " +
                    " select 'LZ17', LIST_VALUE1, LIST_VALUE5, LIST_VALUE10, LIST_VALUE11, LIST_VALUE16, LIST_VALUE31   " +
                    " from " + BigDataControlClass.GetTableCalcName(dbName, tabNo) + " where LIST_NAME = 'ALL_" + partId + "' and  LIST_VALUE1 is not null and LIST_VALUE1 != '' ";
                cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Reads LZ17 and returns the sums of LIST_VALUE2 to LIST_VALUE6 per LIST_VALUE1. For rows
        /// from CreateLz17_990, these are the source's LIST_VALUE5, 10, 11, 16 and 31.
        /// </summary>
        public void SelectList_07_1_990(Guid docId, int partId, out OiDataTable tab, string dbName = null, string tabNo = null)
        {
            using (var manager = ConnectionManager<SqlConnection>.GetManager("B2SqlDbContext"))
            {
                tab = new OiDataTable("tp1", typeof(String), "sm2", typeof(Decimal), "sm3", typeof(Decimal), "sm4", typeof(Decimal), "sm5", typeof(Decimal), "sm6", typeof(Decimal));
                var cmd = manager.Connection.CreateCommand();
                cmd.CommandType = System.Data.CommandType.Text; cmd.CommandTimeout = 0;
                cmd.CommandType = System.Data.CommandType.Text;
                cmd.CommandText = "SELECT list_value1 tp1, sum(isnull(try_convert(decimal(30,8), list_value2),0)) sm2, " +
                    " sum(isnull(try_convert(decimal(30,8), list_value3),0)) sm3, " +
                    " sum(isnull(try_convert(decimal(30,8), list_value4),0)) sm4, " +
                    " sum(isnull(try_convert(decimal(30,8), list_value5),0)) sm5 , " +
                    " sum(isnull(try_convert(decimal(30,8), list_value6),0)) sm6 " +
                    "from " + BigDataControlClass.GetTableCalcName(dbName, tabNo) + " where LIST_NAME= 'LZ17' " +
                    "group by LIST_VALUE1";
                var reader = cmd.ExecuteReader();
                while (reader.Read())
                {
                    tab.AddRow(
                        reader["tp1"],
                        reader["sm2"],
                        reader["sm3"],
                        reader["sm4"],
                        reader["sm5"],
                        reader["sm6"]
                    );
                }
                reader.Close();
            }
        }

        /// <summary>
        /// Copies LIST_VALUE1, 7 and 12 like CreateLz17_4_1078 but without distinct, so repeated
        /// source rows count more than once in SelectList_17_4_1_990.
        /// </summary>
        public void CreateLz17_4_990(Guid docId, int partId, string dbName = null, string tabNo = null, TransactionManager<SqlConnection, SqlTransaction> man = null)
        {
            using (var cmd = man.Connection.CreateCommand())
            {
                cmd.Transaction = man.Transaction; cmd.CommandTimeout = 0;
                cmd.CommandType = CommandType.Text;
                cmd.CommandText = " insert into " + BigDataControlClass.GetTableCalcName(dbName, tabNo) + " (LIST_NAME, LIST_VALUE1, LIST_VALUE2, LIST_VALUE3)  " +
                    " select 'LZ17_4', LIST_VALUE1, LIST_VALUE7, LIST_VALUE12   " +
                    " from " + BigDataControlClass.GetTableCalcName(dbName, tabNo) + " where LIST_NAME = 'ALL_" + partId + "' and  LIST_VALUE1 is not null and LIST_VALUE1 != '' ";
                cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Runs the same query as SelectList_17_4_1_1078: per LZ17_4 LIST_VALUE1, sm1 sums
        /// LIST_VALUE2 and sm2 sums LIST_VALUE3.
        /// </summary>
        public void SelectList_17_4_1_990(Guid docId, int partId, out OiDataTable tab, string dbName = null, string tabNo = null)
        {
            using (var manager = ConnectionManager<SqlConnection>.GetManager("B2SqlDbContext"))
            {
                tab = new OiDataTable("tp1", typeof(String), "sm1", typeof(Decimal), "sm2", typeof(Decimal));
                var cmd = manager.Connection.CreateCommand();
                cmd.CommandType = System.Data.CommandType.Text; cmd.CommandTimeout = 0;
                cmd.CommandType = System.Data.CommandType.Text;
                cmd.CommandText = "SELECT list_value1 tp1, sum(isnull(try_convert(decimal(30,8), list_value2),0)) sm1, sum(isnull(try_convert(decimal(30,8), list_value3),0)) sm2 " +
                    "from " + BigDataControlClass.GetTableCalcName(dbName, tabNo) + " where LIST_NAME= 'LZ17_4' " +
                    "group by list_value1";
                var reader = cmd.ExecuteReader();
                while (reader.Read())
                {
                    tab.AddRow(reader["tp1"], reader["sm1"], reader["sm2"]);
                }
                reader.Close();
            }
        }

        /// <summary>
        /// Calls the shared procedure BDCalc_UpdateListData_02_3 with parameters identical to
        /// V00_1078, on the caller's transaction.
        /// </summary>
        public void V00_990(Guid docId, int partId, string dbName = null, string tabNo = null, List<TwoString> paramList = null, TransactionManager<SqlConnection, SqlTransaction> man = null)
        {
            using (var cmd = man.Connection.CreateCommand())
            {
                cmd.Transaction = man.Transaction; cmd.CommandTimeout = 0;
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "BDCalc_UpdateListData_02_3";
                cmd.Parameters.Clear();
                cmd.Parameters.Add("@docId", SqlDbType.UniqueIdentifier).Value = docId;
                cmd.Parameters.Add("@partId", SqlDbType.Int).Value = partId;
                cmd.Parameters.Add("@DbName", SqlDbType.VarChar, 50).Value = dbName ?? string.Empty;
                cmd.Parameters.Add("@TbNo", SqlDbType.VarChar, 50).Value = tabNo ?? string.Empty;
                cmd.Parameters.Add("@Params", SqlDbType.Structured).Value = ConvertTo.ToDataTable(paramList);
                cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Runs the same nine-column pivot and filter as V_SelectList_LZ2_1078 (cell columns 3, 22,
        /// 16, 12, 23, 24, 25, 1, 2; columns 3 and 16 non-empty).
        /// </summary>
        public void V_SelectList_LZ2_990(Guid docId, int partId, out OiDataTable tab, string dbName = null, string tabNo = null)
        {
            using (var manager = ConnectionManager<SqlConnection>.GetManager("B2SqlDbContext"))
            {
                tab = new OiDataTable("col1", typeof(String), "col2", typeof(String), "col3", typeof(String), "col4", typeof(String), "col5", typeof(String), "col6", typeof(String), "col7", typeof(String), "col8", typeof(String), "col9", typeof(String));
                var cmd = manager.Connection.CreateCommand();
                cmd.CommandType = System.Data.CommandType.Text; cmd.CommandTimeout = 0;
                cmd.CommandType = System.Data.CommandType.Text;
                cmd.CommandText = @"select * from (
SELECT  row_id,
                                    COALESCE(MAX(CASE WHEN col_num = 3 THEN cell_value END), null) col1,
                                    COALESCE(MAX(CASE WHEN col_num = 22 THEN cell_value END), null) col2,
                                    COALESCE(MAX(CASE WHEN col_num = 16 THEN cell_value END), null) col3,
                                    COALESCE(MAX(CASE WHEN col_num = 12 THEN cell_value END), null) col4,
                                    COALESCE(MAX(CASE WHEN col_num = 23 THEN cell_value END), null) col5,
                                    COALESCE(MAX(CASE WHEN col_num = 24 THEN cell_value END), null) col6,
                                    COALESCE(MAX(CASE WHEN col_num = 25 THEN cell_value END), null) col7,
                                    COALESCE(MAX(CASE WHEN col_num = 1 THEN cell_value END), null) col8,
                                    COALESCE(MAX(CASE WHEN col_num = 2 THEN cell_value END), null) col9
                FROM " + BigDataControlClass.GetTableCellName(dbName, tabNo) + " cc, " + BigDataControlClass.GetTableRowName(dbName, tabNo) + " rr " +
 @" where  cc.ROW_ID = rr.ID and rr.PART_ID = " + partId + @" group by ROW_ID)  inns
 where  " +
   "[dbo].[BDCalc_IsEmpty](col1) != 1 and " +
   "[dbo].[BDCalc_IsEmpty](col3) != 1 ";
                var reader = cmd.ExecuteReader();
                while (reader.Read())
                {
                    tab.AddRow(
                        reader["col1"],
                        reader["col2"],
                        reader["col3"],
                        reader["col4"],
                        reader["col5"],
                        reader["col6"],
                        reader["col7"],
                        reader["col8"],
                        reader["col9"]
                    );
                }
                reader.Close();
            }
        }

        /// <summary>
        /// Runs the same pivot as V_SelectList_LZ2_990 but keeps every row whose column 3 is
        /// non-empty, whatever column 16 holds.
        /// </summary>
        public void V_SelectList_LZ7_990(Guid docId, int partId, out OiDataTable tab, string dbName = null, string tabNo = null)
        {
            using (var manager = ConnectionManager<SqlConnection>.GetManager("B2SqlDbContext"))
            {
                tab = new OiDataTable("col1", typeof(String), "col2", typeof(String), "col3", typeof(String), "col4", typeof(String), "col5", typeof(String), "col6", typeof(String), "col7", typeof(String), "col8", typeof(String), "col9", typeof(String));
                var cmd = manager.Connection.CreateCommand();
                cmd.CommandType = System.Data.CommandType.Text; cmd.CommandTimeout = 0;
                cmd.CommandType = System.Data.CommandType.Text;
                cmd.CommandText = @"select * from (
SELECT  row_id,
                                    COALESCE(MAX(CASE WHEN col_num = 3 THEN cell_value END), null) col1,
                                    COALESCE(MAX(CASE WHEN col_num = 22 THEN cell_value END), null) col2,
                                    COALESCE(MAX(CASE WHEN col_num = 16 THEN cell_value END), null) col3,
                                    COALESCE(MAX(CASE WHEN col_num = 12 THEN cell_value END), null) col4,
                                    COALESCE(MAX(CASE WHEN col_num = 23 THEN cell_value END), null) col5,
                                    COALESCE(MAX(CASE WHEN col_num = 24 THEN cell_value END), null) col6,
                                    COALESCE(MAX(CASE WHEN col_num = 25 THEN cell_value END), null) col7,
                                    COALESCE(MAX(CASE WHEN col_num = 1 THEN cell_value END), null) col8,
                                    COALESCE(MAX(CASE WHEN col_num = 2 THEN cell_value END), null) col9
                FROM " + BigDataControlClass.GetTableCellName(dbName, tabNo) + " cc, " + BigDataControlClass.GetTableRowName(dbName, tabNo) + " rr " +
 @" where  cc.ROW_ID = rr.ID and rr.PART_ID = " + partId + @" group by ROW_ID)  inns
 where  " +
   "[dbo].[BDCalc_IsEmpty](col1) != 1";
                var reader = cmd.ExecuteReader();
                while (reader.Read())
                {
                    tab.AddRow(
                        reader["col1"],
                        reader["col2"],
                        reader["col3"],
                        reader["col4"],
                        reader["col5"],
                        reader["col6"],
                        reader["col7"],
                        reader["col8"],
                        reader["col9"]
                    );
                }
                reader.Close();
            }
        }

        /// <summary>
        /// Runs the same query as V_SelectList_LZ4_1078: cell columns 1, 2 and 3, all three
        /// required to be non-empty.
        /// </summary>
        public void V_SelectList_LZ4_990(Guid docId, int partId, out OiDataTable tab, string dbName = null, string tabNo = null)
        {
            using (var manager = ConnectionManager<SqlConnection>.GetManager("B2SqlDbContext"))
            {
                tab = new OiDataTable("col1", typeof(String), "col2", typeof(String), "col3", typeof(String));
                var cmd = manager.Connection.CreateCommand();
                cmd.CommandType = System.Data.CommandType.Text; cmd.CommandTimeout = 0;
                cmd.CommandType = System.Data.CommandType.Text;
                cmd.CommandText = @"select * from (
SELECT  row_id,
                                    COALESCE(MAX(CASE WHEN col_num = 1 THEN cell_value END), null) col1,
                                    COALESCE(MAX(CASE WHEN col_num = 2 THEN cell_value END), null) col2,
                                    COALESCE(MAX(CASE WHEN col_num = 3 THEN cell_value END), null) col3
                FROM " + BigDataControlClass.GetTableCellName(dbName, tabNo) + " cc, " + BigDataControlClass.GetTableRowName(dbName, tabNo) + " rr " +
 @" where  cc.ROW_ID = rr.ID and rr.PART_ID = " + partId + @" group by ROW_ID)  inns
 where  " +
   "[dbo].[BDCalc_IsEmpty](col1) != 1 and [dbo].[BDCalc_IsEmpty](col2) != 1 and [dbo].[BDCalc_IsEmpty](col3) != 1 ";
                var reader = cmd.ExecuteReader();
                while (reader.Read())
                {
                    tab.AddRow(
                        reader["col1"],
                        reader["col2"],
                        reader["col3"]
                    );
                }
                reader.Close();
            }
        }

        /// <summary>
        /// Runs the same query as V_SelectList_PR2_1078: cell columns 3, 16, 12 and 23, with only
        /// column 3 required.
        /// </summary>
        public void V_SelectList_PR2_990(Guid docId, int partId, out OiDataTable tab, string dbName = null, string tabNo = null)
        {
            using (var manager = ConnectionManager<SqlConnection>.GetManager("B2SqlDbContext"))
            {
                tab = new OiDataTable(
                    "col1", typeof(String),
                    "col2", typeof(String),
                    "col3", typeof(String),
                    "col4", typeof(String)
                );
                var cmd = manager.Connection.CreateCommand();
                cmd.CommandType = System.Data.CommandType.Text; cmd.CommandTimeout = 0;
                cmd.CommandType = System.Data.CommandType.Text;
                cmd.CommandText = @"select * from (
SELECT  row_id,
                                    COALESCE(MAX(CASE WHEN col_num = 3 THEN cell_value END), null) col1,
                                    COALESCE(MAX(CASE WHEN col_num = 16 THEN cell_value END), null) col2,
                                    COALESCE(MAX(CASE WHEN col_num = 12 THEN cell_value END), null) col3,
                                    COALESCE(MAX(CASE WHEN col_num = 23 THEN cell_value END), null) col4
                FROM " + BigDataControlClass.GetTableCellName(dbName, tabNo) + " cc, " + BigDataControlClass.GetTableRowName(dbName, tabNo) + " rr " +
 @" where  cc.ROW_ID = rr.ID and rr.PART_ID = " + partId + @" group by ROW_ID)  inns
 where  " +
   "[dbo].[BDCalc_IsEmpty](col1) != 1 ";
                var reader = cmd.ExecuteReader();
                while (reader.Read())
                {
                    tab.AddRow(
                        reader["col1"],
                        reader["col2"],
                        reader["col3"],
                        reader["col4"]
                    );
                }
                reader.Close();
            }
        }

        /// <summary>
        /// Runs the same query as V_SelectList_LZ5_1078: cell columns 3, 16, 25 and 22, keeping
        /// rows where column 25 is '1' and column 16 is not empty.
        /// </summary>
        public void V_SelectList_LZ5_990(Guid docId, int partId, out OiDataTable tab, string dbName = null, string tabNo = null)
        {
            using (var manager = ConnectionManager<SqlConnection>.GetManager("B2SqlDbContext"))
            {
                tab = new OiDataTable("col1", typeof(String), "col2", typeof(String), "col3", typeof(String), "col4", typeof(String));
                var cmd = manager.Connection.CreateCommand();
                cmd.CommandType = System.Data.CommandType.Text; cmd.CommandTimeout = 0;
                cmd.CommandType = System.Data.CommandType.Text;
                cmd.CommandText = @"select * from (
SELECT  row_id,
                                    COALESCE(MAX(CASE WHEN col_num = 3 THEN cell_value END), null) col1,
                                    COALESCE(MAX(CASE WHEN col_num = 16 THEN cell_value END), null) col2,
                                    COALESCE(MAX(CASE WHEN col_num = 25 THEN cell_value END), null) col3,
                                    COALESCE(MAX(CASE WHEN col_num = 22 THEN cell_value END), null) col4
                FROM " + BigDataControlClass.GetTableCellName(dbName, tabNo) + " cc, " + BigDataControlClass.GetTableRowName(dbName, tabNo) + " rr " +
 @" where  cc.ROW_ID = rr.ID and rr.PART_ID = " + partId + @" group by ROW_ID)  inns
 where  " +
   "[dbo].[BDCalc_IsEmpty](col2) != 1 and " +
   "[dbo].[BDCalc_IsEmpty](col3) != 1 and " +
   "col3= '1'";
                var reader = cmd.ExecuteReader();
                while (reader.Read())
                {
                    tab.AddRow(
                        reader["col1"],
                        reader["col2"],
                        reader["col3"],
                        reader["col4"]
                    );
                }
                reader.Close();
            }
        }

        /// <summary>
        /// Runs the same query as V_SelectList_PR3_1078: cell columns 1 and 17 for part rows with a
        /// non-empty column 1.
        /// </summary>
        public void V_SelectList_PR3_990(Guid docId, int partId, out OiDataTable tab, string dbName = null, string tabNo = null)
        {
            using (var manager = ConnectionManager<SqlConnection>.GetManager("B2SqlDbContext"))
            {
                tab = new OiDataTable("col1", typeof(String), "col2", typeof(String));
                var cmd = manager.Connection.CreateCommand();
                cmd.CommandType = System.Data.CommandType.Text; cmd.CommandTimeout = 0;
                cmd.CommandType = System.Data.CommandType.Text;
                cmd.CommandText = @"select DISTINCT * from (
SELECT  row_id,
                                    COALESCE(MAX(CASE WHEN col_num = 1 THEN cell_value END), null) col1,
                                    COALESCE(MAX(CASE WHEN col_num = 17 THEN cell_value END), null) col2
                FROM " + BigDataControlClass.GetTableCellName(dbName, tabNo) + " cc, " + BigDataControlClass.GetTableRowName(dbName, tabNo) + " rr " +
 @" where  cc.ROW_ID = rr.ID and rr.PART_ID = " + partId + @" group by ROW_ID)  inns
 where  " +
   "[dbo].[BDCalc_IsEmpty](col1) != 1 ";
                var reader = cmd.ExecuteReader();
                while (reader.Read())
                {
                    tab.AddRow(
                        reader["col1"],
                        reader["col2"]
                    );
                }
                reader.Close();
            }
        }

        /// <summary>
        /// Runs the same query as V_SelectList_PR4_1078: one record per part row with a non-empty
        /// column-1 cell.
        /// </summary>
        public void V_SelectList_PR4_990(Guid docId, int partId, out OiDataTable tab, string dbName = null, string tabNo = null)
        {
            using (var manager = ConnectionManager<SqlConnection>.GetManager("B2SqlDbContext"))
            {
                tab = new OiDataTable("col1", typeof(String));
                var cmd = manager.Connection.CreateCommand();
                cmd.CommandType = System.Data.CommandType.Text; cmd.CommandTimeout = 0;
                cmd.CommandType = System.Data.CommandType.Text;
                cmd.CommandText = @"select * from (
SELECT  row_id,
                                    COALESCE(MAX(CASE WHEN col_num = 1 THEN cell_value END), null) col1
                FROM " + BigDataControlClass.GetTableCellName(dbName, tabNo) + " cc, " + BigDataControlClass.GetTableRowName(dbName, tabNo) + " rr " +
 @" where  cc.ROW_ID = rr.ID and rr.PART_ID = " + partId + @" group by ROW_ID)  inns
 where  " +
   "[dbo].[BDCalc_IsEmpty](col1) != 1 ";
                var reader = cmd.ExecuteReader();
                while (reader.Read())
                {
                    tab.AddRow(
                        reader["col1"]
                    );
                }
                reader.Close();
            }
        }

        /// <summary>
        /// Runs the same query as V_SelectList_LP41_1078: column 5 into col1 and column 1 into
        /// col2, with column 5 required.
        /// </summary>
        public void V_SelectList_LP41_990(Guid docId, int partId, out OiDataTable tab, string dbName = null, string tabNo = null)
        {
            using (var manager = ConnectionManager<SqlConnection>.GetManager("B2SqlDbContext"))
            {
                tab = new OiDataTable("col1", typeof(String), "col2", typeof(String));
                var cmd = manager.Connection.CreateCommand();
                cmd.CommandType = System.Data.CommandType.Text; cmd.CommandTimeout = 0;
                cmd.CommandType = System.Data.CommandType.Text;
                cmd.CommandText = @"select * from (
SELECT  row_id,
                                    COALESCE(MAX(CASE WHEN col_num = 5 THEN cell_value END), null) col1,
                                    COALESCE(MAX(CASE WHEN col_num = 1 THEN cell_value END), null) col2
                FROM " + BigDataControlClass.GetTableCellName(dbName, tabNo) + " cc, " + BigDataControlClass.GetTableRowName(dbName, tabNo) + " rr " +
 @" where  cc.ROW_ID = rr.ID and rr.PART_ID = " + partId + @" group by ROW_ID)  inns
 where  " +
   "[dbo].[BDCalc_IsEmpty](col1) != 1 ";
                var reader = cmd.ExecuteReader();
                while (reader.Read())
                {
                    tab.AddRow(
                        reader["col1"],
                        reader["col2"]
                    );
                }
                reader.Close();
            }
        }

        /// <summary>
        /// Runs the same query as V_SelectList_LP2_1078: cell columns 3, 22 and 16, with only
        /// column 3 required.
        /// </summary>
        public void V_SelectList_LP2_990(Guid docId, int partId, out OiDataTable tab, string dbName = null, string tabNo = null)
        {
            using (var manager = ConnectionManager<SqlConnection>.GetManager("B2SqlDbContext"))
            {
                tab = new OiDataTable(
                    "col1", typeof(String),
                    "col2", typeof(String),
                    "col3", typeof(String)
                );
                var cmd = manager.Connection.CreateCommand();
                cmd.CommandType = System.Data.CommandType.Text; cmd.CommandTimeout = 0;
                cmd.CommandType = System.Data.CommandType.Text;
                cmd.CommandText = @"select * from (
SELECT  row_id,
                                    COALESCE(MAX(CASE WHEN col_num = 3 THEN cell_value END), null) col1,
                                    COALESCE(MAX(CASE WHEN col_num = 22 THEN cell_value END), null) col2,
                                    COALESCE(MAX(CASE WHEN col_num = 16 THEN cell_value END), null) col3
                FROM " + BigDataControlClass.GetTableCellName(dbName, tabNo) + " cc, " + BigDataControlClass.GetTableRowName(dbName, tabNo) + " rr " +
 @" where  cc.ROW_ID = rr.ID and rr.PART_ID = " + partId + @" group by ROW_ID)  inns
 where  " +
   "[dbo].[BDCalc_IsEmpty](col1) != 1 ";
                var reader = cmd.ExecuteReader();
                while (reader.Read())
                {
                    tab.AddRow(
                        reader["col1"],
                        reader["col2"],
                        reader["col3"]
                    );
                }
                reader.Close();
            }
        }

        /// <summary>
        /// Appends one LZ4 row per ALL_&lt;partId&gt; row whose LIST_VALUE1, 2 and 3 are all
        /// neither NULL nor '', copying those three values. As in CreateLz17_1078, a value of only
        /// spaces compares equal to '' and is excluded. There is no distinct, so repeated source
        /// rows repeat.
        /// </summary>
        public void CreateLz4_844(Guid docId, int partId, string dbName = null, string tabNo = null, TransactionManager<SqlConnection, SqlTransaction> man = null)
        {
            using (var cmd = man.Connection.CreateCommand())
            {
                cmd.Transaction = man.Transaction; cmd.CommandTimeout = 0;
                cmd.CommandType = CommandType.Text;
                cmd.CommandText = " insert into " + BigDataControlClass.GetTableCalcName(dbName, tabNo) + " (LIST_NAME, LIST_VALUE1, LIST_VALUE2, LIST_VALUE3 ) " +
                    " select 'LZ4', LIST_VALUE1, LIST_VALUE2, LIST_VALUE3   " +
                    " from " + BigDataControlClass.GetTableCalcName(dbName, tabNo) + " where LIST_NAME = 'ALL_" + partId + "' and " +
                    " LIST_VALUE1 is not null and LIST_VALUE1 != '' and " +
                    " LIST_VALUE2 is not null and LIST_VALUE2 != '' and " +
                    " LIST_VALUE3 is not null and LIST_VALUE3 != '' ";
                cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Runs procedure BDCalc_UpdateListData_02_1, whose name has no numeric suffix unlike the
        /// _1078 and _990 procedures. It gets the document, part, table names and paramList as a
        /// table-valued parameter, on the caller's transaction.
        /// </summary>
        public void UpdateListData_02_1_844(Guid docId, int partId, string dbName = null, string tabNo = null, List<TwoString> paramList = null, TransactionManager<SqlConnection, SqlTransaction> man = null)
        {
            using (var cmd = man.Connection.CreateCommand())
            {
                cmd.Transaction = man.Transaction; cmd.CommandTimeout = 0;
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "BDCalc_UpdateListData_02_1";
                cmd.Parameters.Clear();
                cmd.Parameters.Add("@docId", SqlDbType.UniqueIdentifier).Value = docId;
                cmd.Parameters.Add("@partId", SqlDbType.Int).Value = partId;
                cmd.Parameters.Add("@DbName", SqlDbType.VarChar, 50).Value = dbName ?? string.Empty;
                cmd.Parameters.Add("@TbNo", SqlDbType.VarChar, 50).Value = tabNo ?? string.Empty;
                cmd.Parameters.Add("@Params", SqlDbType.Structured).Value = ConvertTo.ToDataTable(paramList);
                cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Appends LZ2 rows from ALL_&lt;partId&gt; rows whose LIST_VALUE3, 22 and 16 are not
        /// empty. CreateLz3_844, SetDynamicRow_LZ2_70_844 and SelectList_01_1_844 read LZ2
        /// afterwards, so they see these rows only if this runs first.
        /// </summary>
        public void CreateLz2_844(Guid docId, int partId, string dbName = null, string tabNo = null, TransactionManager<SqlConnection, SqlTransaction> man = null)
        {
            using (var cmd = man.Connection.CreateCommand())
            {
                cmd.Transaction = man.Transaction; cmd.CommandTimeout = 0;
                cmd.CommandType = CommandType.Text;
                // Nine values are copied in the order 3, 22, 16, 12, 23, 24, 25, 1, 2 into
                // LZ2.LIST_VALUE1 to LZ2.LIST_VALUE9. So LZ2.LIST_VALUE7 is the source's
                // LIST_VALUE25, LIST_VALUE6 its LIST_VALUE24, LIST_VALUE5 its LIST_VALUE23 and
                // LIST_VALUE3 its LIST_VALUE16. There is no distinct, so duplicate source rows
                // stay duplicated.
                cmd.CommandText = " insert into " + BigDataControlClass.GetTableCalcName(dbName, tabNo) + " (LIST_NAME, LIST_VALUE1, LIST_VALUE2, LIST_VALUE3, LIST_VALUE4, LIST_VALUE5, LIST_VALUE6, LIST_VALUE7, LIST_VALUE8, LIST_VALUE9 ) " +
                    " select 'LZ2', LIST_VALUE3, LIST_VALUE22, LIST_VALUE16, LIST_VALUE12, LIST_VALUE23, LIST_VALUE24, LIST_VALUE25, LIST_VALUE1, LIST_VALUE2   " +
                    " from " + BigDataControlClass.GetTableCalcName(dbName, tabNo) + " where LIST_NAME = 'ALL_" + partId + "' and " +
                    " [dbo].[BDCalc_IsEmpty](LIST_VALUE3) != 1 and " +
                    " [dbo].[BDCalc_IsEmpty](LIST_VALUE22) != 1 and " +
                    " [dbo].[BDCalc_IsEmpty](LIST_VALUE16) != 1 ";
                cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Builds LZ3 like CreateLz3_1078, but takes LZ2.LIST_VALUE6 as LZ3.LIST_VALUE1 and accepts
        /// LIST_VALUE7 of '1' or '3'. Emptiness is tested on LIST_VALUE6, 3 and 5, which for rows
        /// from CreateLz2_844 are source columns 24, 16 and 23; the status comes from source column
        /// 25.
        /// </summary>
        public void CreateLz3_844(Guid docId, int partId, string dbName = null, string tabNo = null, TransactionManager<SqlConnection, SqlTransaction> man = null)
        {
            using (var cmd = man.Connection.CreateCommand())
            {
                cmd.Transaction = man.Transaction; cmd.CommandTimeout = 0;
                cmd.CommandType = CommandType.Text;
                cmd.CommandText = " insert into " + BigDataControlClass.GetTableCalcName(dbName, tabNo) + " (LIST_NAME, LIST_VALUE1, LIST_VALUE2, LIST_VALUE3, LIST_VALUE4, LIST_VALUE5 ) " +
                    " select distinct 'LZ3', LIST_VALUE6, LIST_VALUE3, LIST_VALUE5, LIST_VALUE8, LIST_VALUE9 " +
                    "   from " + BigDataControlClass.GetTableCalcName(dbName, tabNo) + " where LIST_NAME = 'LZ2' and (LIST_VALUE7 = '1' or LIST_VALUE7 = '3') and " +
                    " [dbo].[BDCalc_IsEmpty](LIST_VALUE6) != 1 and " +
                    " [dbo].[BDCalc_IsEmpty](LIST_VALUE3) != 1 and " +
                    " [dbo].[BDCalc_IsEmpty](LIST_VALUE5) != 1 ";
                cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Returns each distinct LIST_VALUE1 of LZ5 in col1 with no further filter, so a NULL
        /// value, if present, comes back as one row. The query gives no alias, so the reader column
        /// is named LIST_VALUE1.
        /// </summary>
        public OiDataTable SetDynamicRow_LZ5_01_844(Guid docId, int partId, string dbName = null, string tabNo = null)
        {
            var result = new OiDataTable("col1", typeof(String));
            using (var manager = ConnectionManager<SqlConnection>.GetManager("B2SqlDbContext"))
            using (var cmd = manager.Connection.CreateCommand())
            {
                cmd.CommandType = System.Data.CommandType.Text;
                cmd.CommandTimeout = 0; cmd.CommandText = "select distinct LIST_VALUE1 from " + BigDataControlClass.GetTableCalcName(dbName, tabNo) + " where LIST_NAME= 'LZ5'";
                var reader = cmd.ExecuteReader();
                while (reader.Read())
                {
                    result.AddRow(reader["LIST_VALUE1"]);
                }
                reader.Close();
            }
            return result;
        }

        /// <summary>
        /// A three-value variant of CreateLz5_990. It appends distinct LIST_VALUE3, 16 and 25 of
        /// ALL_&lt;partId&gt; rows with LIST_VALUE25 '1' and non-empty LIST_VALUE16 and
        /// LIST_VALUE3. When list2 is not blank, it then appends LIST_VALUE1 to LIST_VALUE3 of that
        /// list.
        /// </summary>
        public void CreateLz5_844(Guid docId, int partId, string dbName = null, string tabNo = null, string list2 = null, TransactionManager<SqlConnection, SqlTransaction> man = null)
        {
            using (var cmd = man.Connection.CreateCommand())
            {
                cmd.Transaction = man.Transaction; cmd.CommandTimeout = 0;
                cmd.CommandType = CommandType.Text;
                cmd.CommandText = " insert into " + BigDataControlClass.GetTableCalcName(dbName, tabNo) + " (LIST_NAME, LIST_VALUE1, LIST_VALUE2, LIST_VALUE3 ) " +
                    " select distinct 'LZ5', LIST_VALUE3, LIST_VALUE16, LIST_VALUE25   " +
                    " from " + BigDataControlClass.GetTableCalcName(dbName, tabNo) + " where LIST_NAME = 'ALL_" + partId + "' and LIST_VALUE25 = '1' and " +
                    " [dbo].[BDCalc_IsEmpty](LIST_VALUE16) != 1 and " +
                    " [dbo].[BDCalc_IsEmpty](LIST_VALUE3) != 1";
                cmd.ExecuteNonQuery();
                if (!string.IsNullOrWhiteSpace(list2))
                {
                    cmd.CommandText = " insert into " + BigDataControlClass.GetTableCalcName(dbName, tabNo) + " (LIST_NAME, LIST_VALUE1, LIST_VALUE2, LIST_VALUE3 ) " +
                        " select 'LZ5', LIST_VALUE1, LIST_VALUE2, LIST_VALUE3   " +
                        " from " + BigDataControlClass.GetTableCalcName(dbName, tabNo) + " where LIST_NAME = @list2";
                    cmd.Parameters.AddWithValue("@list2", list2);
                    cmd.ExecuteNonQuery();
                }
            }
        }

        /// <summary>
        /// Unlike the _1078 and _990 versions, returns LIST_VALUE2 as tp2 beside tp1, so each
        /// (LIST_VALUE1, LIST_VALUE2) group of LZ2 rows with LIST_VALUE7 '1' gives one distinct
        /// row. Example: rows ('A','x','2'), ('A','x','3') and ('A','y','1') give ('A','x',5) and
        /// ('A','y',1).
        /// </summary>
        public void SelectList_01_1_844(Guid docId, int partId, out OiDataTable tab, string dbName = null, string tabNo = null)
        {
            using (var manager = ConnectionManager<SqlConnection>.GetManager("B2SqlDbContext"))
            {
                tab = new OiDataTable("tp1", typeof(String), "tp2", typeof(String), "sm", typeof(Decimal));
                var cmd = manager.Connection.CreateCommand();
                cmd.CommandType = System.Data.CommandType.Text; cmd.CommandTimeout = 0;
                cmd.CommandType = System.Data.CommandType.Text;
                cmd.CommandText = "SELECT list_value1 tp1, list_value2 tp2, " +
                    " sum(isnull(try_convert(decimal(30,8), list_value3),0)) sm " +
                    "from " + BigDataControlClass.GetTableCalcName(dbName, tabNo) + " where LIST_NAME= 'LZ2' and LIST_VALUE7 = '1' " +
                    "group by LIST_VALUE1, list_value2";
                var reader = cmd.ExecuteReader();
                while (reader.Read())
                {
                    tab.AddRow(reader["tp1"], reader["tp2"], reader["sm"]);
                }
                reader.Close();
            }
        }

        /// <summary>
        /// Returns distinct (LIST_VALUE5, LIST_VALUE6) pairs of LZ2 rows whose LIST_VALUE7 is '1'
        /// or '3' and whose LIST_VALUE6 is not empty. This is the same row selection CreateLz3_844
        /// applies on LIST_VALUE7 and LIST_VALUE6 when it builds LZ3.
        /// </summary>
        public OiDataTable SetDynamicRow_LZ2_70_844(Guid docId, int partId, string dbName = null, string tabNo = null)
        {
            var result = new OiDataTable("col1", typeof(String), "col2", typeof(String));
            using (var manager = ConnectionManager<SqlConnection>.GetManager("B2SqlDbContext"))
            using (var cmd = manager.Connection.CreateCommand())
            {
                cmd.CommandType = System.Data.CommandType.Text;
                cmd.CommandTimeout = 0; cmd.CommandText = "select distinct LIST_VALUE5 col1, LIST_VALUE6 col2 from " + BigDataControlClass.GetTableCalcName(dbName, tabNo) + " where LIST_NAME= 'LZ2' and (LIST_VALUE7 = '1' or LIST_VALUE7 = '3') and " +
"  [dbo].[BDCalc_IsEmpty](LIST_VALUE6) != 1 ";
                var reader = cmd.ExecuteReader();
                while (reader.Read())
                {
                    result.AddRow(reader["col1"], reader["col2"]);
                }
                reader.Close();
            }
            return result;
        }

        /// <summary>
        /// Sums LZ3's LIST_VALUE2 per (LIST_VALUE1, LIST_VALUE3), with tp1 first. For rows from
        /// CreateLz3_844, tp1 is LZ2.LIST_VALUE6, tp2 is LZ2.LIST_VALUE5 and sm is the summed
        /// LZ2.LIST_VALUE3.
        /// </summary>
        public void SelectList_70_1_844(Guid docId, int partId, out OiDataTable tab, string dbName = null, string tabNo = null)
        {
            using (var manager = ConnectionManager<SqlConnection>.GetManager("B2SqlDbContext"))
            {
                tab = new OiDataTable("tp1", typeof(String), "tp2", typeof(String), "sm", typeof(Decimal));
                var cmd = manager.Connection.CreateCommand();
                cmd.CommandType = System.Data.CommandType.Text; cmd.CommandTimeout = 0;
                cmd.CommandType = System.Data.CommandType.Text;
                cmd.CommandText = "SELECT list_value1 tp1, list_value3 tp2, " +
                    " sum(isnull(try_convert(decimal(30,8), list_value2),0)) sm " +
                    "from " + BigDataControlClass.GetTableCalcName(dbName, tabNo) + " where LIST_NAME= 'LZ3' " +
                    "group by LIST_VALUE1, list_value3";
                var reader = cmd.ExecuteReader();
                while (reader.Read())
                {
                    tab.AddRow(reader["tp1"], reader["tp2"], reader["sm"]);
                }
                reader.Close();
            }
        }

        /// <summary>
        /// Appends distinct LZ8 rows from ALL_&lt;partId&gt; rows whose LIST_VALUE2, 1, 27 and 26
        /// are all non-empty. The values are stored in that order, so LZ8.LIST_VALUE1 is the
        /// source's LIST_VALUE2 and LZ8.LIST_VALUE2 its LIST_VALUE1.
        /// </summary>
        public void CreateLz8_844(Guid docId, int partId, string dbName = null, string tabNo = null, TransactionManager<SqlConnection, SqlTransaction> man = null)
        {
            using (var cmd = man.Connection.CreateCommand())
            {
                cmd.Transaction = man.Transaction; cmd.CommandTimeout = 0;
                cmd.CommandType = CommandType.Text;
                cmd.CommandText = " insert into " + BigDataControlClass.GetTableCalcName(dbName, tabNo) + " (LIST_NAME, LIST_VALUE1, LIST_VALUE2, LIST_VALUE3, LIST_VALUE4 ) " +
                    " select distinct 'LZ8', LIST_VALUE2, LIST_VALUE1, LIST_VALUE27, LIST_VALUE26   " +
                    " from " + BigDataControlClass.GetTableCalcName(dbName, tabNo) + " where LIST_NAME = 'ALL_" + partId + "' and " +
                    " [dbo].[BDCalc_IsEmpty](LIST_VALUE2) != 1 and " +
                    " [dbo].[BDCalc_IsEmpty](LIST_VALUE1) != 1 and " +
                    " [dbo].[BDCalc_IsEmpty](LIST_VALUE27) != 1 and " +
                    " [dbo].[BDCalc_IsEmpty](LIST_VALUE26) != 1 ";
                cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Runs procedure BDCalc_UpdateListData_02_2 with the document, part, table names and
        /// paramList, on the caller's transaction.
        /// </summary>
        public void UpdateListData_02_2_844(Guid docId, int partId, string dbName = null, string tabNo = null, List<TwoString> paramList = null, TransactionManager<SqlConnection, SqlTransaction> man = null)
        {
            using (var cmd = man.Connection.CreateCommand())
            {
                cmd.Transaction = man.Transaction; cmd.CommandTimeout = 0;
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "BDCalc_UpdateListData_02_2";
                cmd.Parameters.Clear();
                cmd.Parameters.Add("@docId", SqlDbType.UniqueIdentifier).Value = docId;
                cmd.Parameters.Add("@partId", SqlDbType.Int).Value = partId;
                cmd.Parameters.Add("@DbName", SqlDbType.VarChar, 50).Value = dbName ?? string.Empty;
                cmd.Parameters.Add("@TbNo", SqlDbType.VarChar, 50).Value = tabNo ?? string.Empty;
                cmd.Parameters.Add("@Params", SqlDbType.Structured).Value = ConvertTo.ToDataTable(paramList);
                cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Runs procedure BDCalc_UpdateListData_03_1 with the same five parameters as
        /// UpdateListData_02_2_844, on the caller's transaction.
        /// </summary>
        public void UpdateListData_03_1_844(Guid docId, int partId, string dbName = null, string tabNo = null, List<TwoString> paramList = null, TransactionManager<SqlConnection, SqlTransaction> man = null)
        {
            using (var cmd = man.Connection.CreateCommand())
            {
                cmd.Transaction = man.Transaction; cmd.CommandTimeout = 0;
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "BDCalc_UpdateListData_03_1";
                cmd.Parameters.Clear();
                cmd.Parameters.Add("@docId", SqlDbType.UniqueIdentifier).Value = docId;
                cmd.Parameters.Add("@partId", SqlDbType.Int).Value = partId;
                cmd.Parameters.Add("@DbName", SqlDbType.VarChar, 50).Value = dbName ?? string.Empty;
                cmd.Parameters.Add("@TbNo", SqlDbType.VarChar, 50).Value = tabNo ?? string.Empty;
                cmd.Parameters.Add("@Params", SqlDbType.Structured).Value = ConvertTo.ToDataTable(paramList);
                cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// A five-value variant of CreateLz17_1078. It appends distinct LIST_VALUE1, 5, 10, 11 and
        /// 16 of ALL_&lt;partId&gt; rows whose LIST_VALUE1 is not blank.
        /// </summary>
        public void CreateLz17_844(Guid docId, int partId, string dbName = null, string tabNo = null, TransactionManager<SqlConnection, SqlTransaction> man = null)
        {
            using (var cmd = man.Connection.CreateCommand())
            {
                cmd.Transaction = man.Transaction; cmd.CommandTimeout = 0;
                cmd.CommandType = CommandType.Text;
                cmd.CommandText = " insert into " + BigDataControlClass.GetTableCalcName(dbName, tabNo) + " (LIST_NAME, LIST_VALUE1, LIST_VALUE2, LIST_VALUE3, LIST_VALUE4, LIST_VALUE5 ) " +
                    " select distinct 'LZ17', LIST_VALUE1, LIST_VALUE5, LIST_VALUE10, LIST_VALUE11, LIST_VALUE16   " +
                    " from " + BigDataControlClass.GetTableCalcName(dbName, tabNo) + " where LIST_NAME = 'ALL_" + partId + "' and  LIST_VALUE1 is not null and LIST_VALUE1 != '' ";
                cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Returns per LZ17 LIST_VALUE1 the sums of LIST_VALUE2 to LIST_VALUE5 as sm2 to sm5. These
        /// four sums match the four numeric values CreateLz17_844 writes.
        /// </summary>
        public void SelectList_07_1_844(Guid docId, int partId, out OiDataTable tab, string dbName = null, string tabNo = null)
        {
            using (var manager = ConnectionManager<SqlConnection>.GetManager("B2SqlDbContext"))
            {
                tab = new OiDataTable("tp1", typeof(String), "sm2", typeof(Decimal), "sm3", typeof(Decimal), "sm4", typeof(Decimal), "sm5", typeof(Decimal));
                var cmd = manager.Connection.CreateCommand();
                cmd.CommandType = System.Data.CommandType.Text; cmd.CommandTimeout = 0;
                cmd.CommandType = System.Data.CommandType.Text;
                cmd.CommandText = "SELECT list_value1 tp1, sum(isnull(try_convert(decimal(30,8), list_value2),0)) sm2, " +
                    " sum(isnull(try_convert(decimal(30,8), list_value3),0)) sm3, " +
                    " sum(isnull(try_convert(decimal(30,8), list_value4),0)) sm4, " +
                    " sum(isnull(try_convert(decimal(30,8), list_value5),0)) sm5 " +
                    "from " + BigDataControlClass.GetTableCalcName(dbName, tabNo) + " where LIST_NAME= 'LZ17' " +
                    "group by LIST_VALUE1";
                var reader = cmd.ExecuteReader();
                while (reader.Read())
                {
                    tab.AddRow(
                        reader["tp1"],
                        reader["sm2"],
                        reader["sm3"],
                        reader["sm4"],
                        reader["sm5"]
                    );
                }
                reader.Close();
            }
        }

        /// <summary>
        /// A third entry point to BDCalc_UpdateListData_02_3, bound exactly as V00_1078 and V00_990
        /// are.
        /// </summary>
        public void V00_844(Guid docId, int partId, string dbName = null, string tabNo = null, List<TwoString> paramList = null, TransactionManager<SqlConnection, SqlTransaction> man = null)
        {
            using (var cmd = man.Connection.CreateCommand())
            {
                cmd.Transaction = man.Transaction; cmd.CommandTimeout = 0;
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "BDCalc_UpdateListData_02_3";
                cmd.Parameters.Clear();
                cmd.Parameters.Add("@docId", SqlDbType.UniqueIdentifier).Value = docId;
                cmd.Parameters.Add("@partId", SqlDbType.Int).Value = partId;
                cmd.Parameters.Add("@DbName", SqlDbType.VarChar, 50).Value = dbName ?? string.Empty;
                cmd.Parameters.Add("@TbNo", SqlDbType.VarChar, 50).Value = tabNo ?? string.Empty;
                cmd.Parameters.Add("@Params", SqlDbType.Structured).Value = ConvertTo.ToDataTable(paramList);
                cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Runs the same nine-column pivot as V_SelectList_LZ2_1078, requiring cell columns 3 and
        /// 16 to be non-empty.
        /// </summary>
        public void V_SelectList_LZ2_844(Guid docId, int partId, out OiDataTable tab, string dbName = null, string tabNo = null)
        {
            using (var manager = ConnectionManager<SqlConnection>.GetManager("B2SqlDbContext"))
            {
                tab = new OiDataTable("col1", typeof(String), "col2", typeof(String), "col3", typeof(String), "col4", typeof(String), "col5", typeof(String), "col6", typeof(String), "col7", typeof(String), "col8", typeof(String), "col9", typeof(String));
                var cmd = manager.Connection.CreateCommand();
                cmd.CommandType = System.Data.CommandType.Text; cmd.CommandTimeout = 0;
                cmd.CommandType = System.Data.CommandType.Text;
                cmd.CommandText = @"select * from (
SELECT  row_id,
                                    COALESCE(MAX(CASE WHEN col_num = 3 THEN cell_value END), null) col1,
                                    COALESCE(MAX(CASE WHEN col_num = 22 THEN cell_value END), null) col2,
                                    COALESCE(MAX(CASE WHEN col_num = 16 THEN cell_value END), null) col3,
                                    COALESCE(MAX(CASE WHEN col_num = 12 THEN cell_value END), null) col4,
                                    COALESCE(MAX(CASE WHEN col_num = 23 THEN cell_value END), null) col5,
                                    COALESCE(MAX(CASE WHEN col_num = 24 THEN cell_value END), null) col6,
                                    COALESCE(MAX(CASE WHEN col_num = 25 THEN cell_value END), null) col7,
                                    COALESCE(MAX(CASE WHEN col_num = 1 THEN cell_value END), null) col8,
                                    COALESCE(MAX(CASE WHEN col_num = 2 THEN cell_value END), null) col9
                FROM " + BigDataControlClass.GetTableCellName(dbName, tabNo) + " cc, " + BigDataControlClass.GetTableRowName(dbName, tabNo) + " rr " +
 @" where  cc.ROW_ID = rr.ID and rr.PART_ID = " + partId + @" group by ROW_ID)  inns
 where  " +
   "[dbo].[BDCalc_IsEmpty](col1) != 1 and " +
   "[dbo].[BDCalc_IsEmpty](col3) != 1 ";
                var reader = cmd.ExecuteReader();
                while (reader.Read())
                {
                    tab.AddRow(
                        reader["col1"],
                        reader["col2"],
                        reader["col3"],
                        reader["col4"],
                        reader["col5"],
                        reader["col6"],
                        reader["col7"],
                        reader["col8"],
                        reader["col9"]
                    );
                }
                reader.Close();
            }
        }

        /// <summary>
        /// Runs the same pivot as V_SelectList_LZ2_844 but requires only column 3 to be non-empty.
        /// </summary>
        public void V_SelectList_LZ7_844(Guid docId, int partId, out OiDataTable tab, string dbName = null, string tabNo = null)
        {
            using (var manager = ConnectionManager<SqlConnection>.GetManager("B2SqlDbContext"))
            {
                tab = new OiDataTable("col1", typeof(String), "col2", typeof(String), "col3", typeof(String), "col4", typeof(String), "col5", typeof(String), "col6", typeof(String), "col7", typeof(String), "col8", typeof(String), "col9", typeof(String));
                var cmd = manager.Connection.CreateCommand();
                cmd.CommandType = System.Data.CommandType.Text; cmd.CommandTimeout = 0;
                cmd.CommandType = System.Data.CommandType.Text;
                cmd.CommandText = @"select * from (
SELECT  row_id,
                                    COALESCE(MAX(CASE WHEN col_num = 3 THEN cell_value END), null) col1,
                                    COALESCE(MAX(CASE WHEN col_num = 22 THEN cell_value END), null) col2,
                                    COALESCE(MAX(CASE WHEN col_num = 16 THEN cell_value END), null) col3,
                                    COALESCE(MAX(CASE WHEN col_num = 12 THEN cell_value END), null) col4,
                                    COALESCE(MAX(CASE WHEN col_num = 23 THEN cell_value END), null) col5,
                                    COALESCE(MAX(CASE WHEN col_num = 24 THEN cell_value END), null) col6,
                                    COALESCE(MAX(CASE WHEN col_num = 25 THEN cell_value END), null) col7,
                                    COALESCE(MAX(CASE WHEN col_num = 1 THEN cell_value END), null) col8,
                                    COALESCE(MAX(CASE WHEN col_num = 2 THEN cell_value END), null) col9
                FROM " + BigDataControlClass.GetTableCellName(dbName, tabNo) + " cc, " + BigDataControlClass.GetTableRowName(dbName, tabNo) + " rr " +
 @" where  cc.ROW_ID = rr.ID and rr.PART_ID = " + partId + @" group by ROW_ID)  inns
 where  " +
   "[dbo].[BDCalc_IsEmpty](col1) != 1";
                var reader = cmd.ExecuteReader();
                while (reader.Read())
                {
                    tab.AddRow(
                        reader["col1"],
                        reader["col2"],
                        reader["col3"],
                        reader["col4"],
                        reader["col5"],
                        reader["col6"],
                        reader["col7"],
                        reader["col8"],
                        reader["col9"]
                    );
                }
                reader.Close();
            }
        }

        /// <summary>
        /// Runs the same query as V_SelectList_LZ4_1078: cell columns 1, 2 and 3 must all be
        /// non-empty.
        /// </summary>
        public void V_SelectList_LZ4_844(Guid docId, int partId, out OiDataTable tab, string dbName = null, string tabNo = null)
        {
            using (var manager = ConnectionManager<SqlConnection>.GetManager("B2SqlDbContext"))
            {
                tab = new OiDataTable("col1", typeof(String), "col2", typeof(String), "col3", typeof(String));
                var cmd = manager.Connection.CreateCommand();
                cmd.CommandType = System.Data.CommandType.Text; cmd.CommandTimeout = 0;
                cmd.CommandType = System.Data.CommandType.Text;
                cmd.CommandText = @"select * from (
SELECT  row_id,
                                    COALESCE(MAX(CASE WHEN col_num = 1 THEN cell_value END), null) col1,
                                    COALESCE(MAX(CASE WHEN col_num = 2 THEN cell_value END), null) col2,
                                    COALESCE(MAX(CASE WHEN col_num = 3 THEN cell_value END), null) col3
                FROM " + BigDataControlClass.GetTableCellName(dbName, tabNo) + " cc, " + BigDataControlClass.GetTableRowName(dbName, tabNo) + " rr " +
 @" where  cc.ROW_ID = rr.ID and rr.PART_ID = " + partId + @" group by ROW_ID)  inns
 where  " +
   "[dbo].[BDCalc_IsEmpty](col1) != 1 and [dbo].[BDCalc_IsEmpty](col2) != 1 and [dbo].[BDCalc_IsEmpty](col3) != 1 ";
                var reader = cmd.ExecuteReader();
                while (reader.Read())
                {
                    tab.AddRow(
                        reader["col1"],
                        reader["col2"],
                        reader["col3"]
                    );
                }
                reader.Close();
            }
        }

        /// <summary>
        /// Runs the same query as V_SelectList_PR2_1078: cell columns 3, 16, 12 and 23, with column
        /// 3 required.
        /// </summary>
        public void V_SelectList_PR2_844(Guid docId, int partId, out OiDataTable tab, string dbName = null, string tabNo = null)
        {
            using (var manager = ConnectionManager<SqlConnection>.GetManager("B2SqlDbContext"))
            {
                tab = new OiDataTable(
                    "col1", typeof(String),
                    "col2", typeof(String),
                    "col3", typeof(String),
                    "col4", typeof(String)
                );
                var cmd = manager.Connection.CreateCommand();
                cmd.CommandType = System.Data.CommandType.Text; cmd.CommandTimeout = 0;
                cmd.CommandType = System.Data.CommandType.Text;
                cmd.CommandText = @"select * from (
SELECT  row_id,
                                    COALESCE(MAX(CASE WHEN col_num = 3 THEN cell_value END), null) col1,
                                    COALESCE(MAX(CASE WHEN col_num = 16 THEN cell_value END), null) col2,
                                    COALESCE(MAX(CASE WHEN col_num = 12 THEN cell_value END), null) col3,
                                    COALESCE(MAX(CASE WHEN col_num = 23 THEN cell_value END), null) col4
                FROM " + BigDataControlClass.GetTableCellName(dbName, tabNo) + " cc, " + BigDataControlClass.GetTableRowName(dbName, tabNo) + " rr " +
 @" where  cc.ROW_ID = rr.ID and rr.PART_ID = " + partId + @" group by ROW_ID)  inns
 where  " +
   "[dbo].[BDCalc_IsEmpty](col1) != 1 ";
                var reader = cmd.ExecuteReader();
                while (reader.Read())
                {
                    tab.AddRow(
                        reader["col1"],
                        reader["col2"],
                        reader["col3"],
                        reader["col4"]
                    );
                }
                reader.Close();
            }
        }

        /// <summary>
        /// A three-column form of V_SelectList_LZ5_1078: cell columns 3, 16 and 25 without column
        /// 22, with the same requirement that column 25 is '1' and column 16 is non-empty.
        /// </summary>
        public void V_SelectList_LZ5_844(Guid docId, int partId, out OiDataTable tab, string dbName = null, string tabNo = null)
        {
            using (var manager = ConnectionManager<SqlConnection>.GetManager("B2SqlDbContext"))
            {
                tab = new OiDataTable("col1", typeof(String), "col2", typeof(String), "col3", typeof(String));
                var cmd = manager.Connection.CreateCommand();
                cmd.CommandType = System.Data.CommandType.Text; cmd.CommandTimeout = 0;
                cmd.CommandType = System.Data.CommandType.Text;
                cmd.CommandText = @"select * from (
SELECT  row_id,
                                    COALESCE(MAX(CASE WHEN col_num = 3 THEN cell_value END), null) col1,
                                    COALESCE(MAX(CASE WHEN col_num = 16 THEN cell_value END), null) col2,
                                    COALESCE(MAX(CASE WHEN col_num = 25 THEN cell_value END), null) col3
                FROM " + BigDataControlClass.GetTableCellName(dbName, tabNo) + " cc, " + BigDataControlClass.GetTableRowName(dbName, tabNo) + " rr " +
 @" where  cc.ROW_ID = rr.ID and rr.PART_ID = " + partId + @" group by ROW_ID)  inns
 where  " +
   "[dbo].[BDCalc_IsEmpty](col2) != 1 and " +
   "[dbo].[BDCalc_IsEmpty](col3) != 1 and " +
   "col3= '1'";
                var reader = cmd.ExecuteReader();
                while (reader.Read())
                {
                    tab.AddRow(
                        reader["col1"],
                        reader["col2"],
                        reader["col3"]
                    );
                }
                reader.Close();
            }
        }

        /// <summary>
        /// Runs the same query as V_SelectList_PR3_1078: cell columns 1 and 17, with column 1
        /// required.
        /// </summary>
        public void V_SelectList_PR3_844(Guid docId, int partId, out OiDataTable tab, string dbName = null, string tabNo = null)
        {
            using (var manager = ConnectionManager<SqlConnection>.GetManager("B2SqlDbContext"))
            {
                tab = new OiDataTable("col1", typeof(String), "col2", typeof(String));
                var cmd = manager.Connection.CreateCommand();
                cmd.CommandType = System.Data.CommandType.Text; cmd.CommandTimeout = 0;
                cmd.CommandType = System.Data.CommandType.Text;
                cmd.CommandText = @"select DISTINCT * from (
SELECT  row_id,
                                    COALESCE(MAX(CASE WHEN col_num = 1 THEN cell_value END), null) col1,
                                    COALESCE(MAX(CASE WHEN col_num = 17 THEN cell_value END), null) col2
                FROM " + BigDataControlClass.GetTableCellName(dbName, tabNo) + " cc, " + BigDataControlClass.GetTableRowName(dbName, tabNo) + " rr " +
 @" where  cc.ROW_ID = rr.ID and rr.PART_ID = " + partId + @" group by ROW_ID)  inns
 where  " +
   "[dbo].[BDCalc_IsEmpty](col1) != 1 ";
                var reader = cmd.ExecuteReader();
                while (reader.Read())
                {
                    tab.AddRow(
                        reader["col1"],
                        reader["col2"]
                    );
                }
                reader.Close();
            }
        }

        /// <summary>
        /// Runs the same query as V_SelectList_PR4_1078: each non-empty column-1 cell of the part.
        /// </summary>
        public void V_SelectList_PR4_844(Guid docId, int partId, out OiDataTable tab, string dbName = null, string tabNo = null)
        {
            using (var manager = ConnectionManager<SqlConnection>.GetManager("B2SqlDbContext"))
            {
                tab = new OiDataTable("col1", typeof(String));
                var cmd = manager.Connection.CreateCommand();
                cmd.CommandType = System.Data.CommandType.Text; cmd.CommandTimeout = 0;
                cmd.CommandType = System.Data.CommandType.Text;
                cmd.CommandText = @"select * from (
SELECT  row_id,
                                    COALESCE(MAX(CASE WHEN col_num = 1 THEN cell_value END), null) col1
                FROM " + BigDataControlClass.GetTableCellName(dbName, tabNo) + " cc, " + BigDataControlClass.GetTableRowName(dbName, tabNo) + " rr " +
 @" where  cc.ROW_ID = rr.ID and rr.PART_ID = " + partId + @" group by ROW_ID)  inns
 where  " +
   "[dbo].[BDCalc_IsEmpty](col1) != 1 ";
                var reader = cmd.ExecuteReader();
                while (reader.Read())
                {
                    tab.AddRow(
                        reader["col1"]
                    );
                }
                reader.Close();
            }
        }

        public bool IsEmptyPart(Guid docId, int partId, string dbName, string tabNo = null)
        {
            using (var manager = ConnectionManager<SqlConnection>.GetManager("B2SqlDbContext"))
            {
                var cmd = manager.Connection.CreateCommand();
                cmd.CommandTimeout = 0;
                cmd.CommandType = CommandType.Text;
                cmd.CommandText =
                @" select top 1 @id = id from " + BigDataControlClass.GetTableCellName(dbName, tabNo) + @" where " +
                @" cell_value is not null and cell_value != '' and row_id  in " +
                @" (select id from " + BigDataControlClass.GetTableRowName(dbName, tabNo) + @"  where part_id=" + partId + ")";
                // The result leaves the batch only through this output parameter, so
                // ExecuteNonQuery is used and no reader is opened.
                var p = new SqlParameter { Direction = ParameterDirection.Output, DbType = DbType.Int64, ParameterName = "@id" };
                cmd.Parameters.Add(p);
                cmd.ExecuteNonQuery();
                return p.Value == DBNull.Value;
            }
        }

        /// <summary>
        /// Runs procedure BDCalc_CreateAllData in the caller's transaction with the document, part
        /// and two table-name strings. Unlike the UpdateListData_ methods, the names are sent as
        /// DbType.String (nvarchar) with size 50, and null names become ''.
        /// </summary>
        public void CreateData(Guid docId, int partId, string dbName = null, string tabNo = null, TransactionManager<SqlConnection, SqlTransaction> man = null)
        {
            using (var cmd = man.Connection.CreateCommand())
            {
                cmd.Transaction = man.Transaction;
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "BDCalc_CreateAllData"; cmd.CommandTimeout = 0;
                cmd.Parameters.Clear();
                var sp1 = new SqlParameter { Direction = ParameterDirection.Input, DbType = DbType.Guid, ParameterName = "@docId", Value = docId };
                cmd.Parameters.Add(sp1);
                var sp2 = new SqlParameter { Direction = ParameterDirection.Input, DbType = DbType.Int32, ParameterName = "@partId", Value = partId };
                cmd.Parameters.Add(sp2);
                var sp3 = new SqlParameter { Direction = ParameterDirection.Input, DbType = DbType.String, Size = 50, ParameterName = "@DbName", Value = dbName ?? string.Empty };
                cmd.Parameters.Add(sp3);
                var sp4 = new SqlParameter { Direction = ParameterDirection.Input, DbType = DbType.String, Size = 50, ParameterName = "@TbNo", Value = tabNo ?? string.Empty };
                cmd.Parameters.Add(sp4);

                cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Loads the rows of tab into the calc table under LIST_NAME listName, on the caller's
        /// transaction. CalculateUtils.DeleteList is called for the same name first, and then one
        /// insert runs per OiDataRow, with the n-th column of tab going to LIST_VALUEn.
        /// </summary>
        public void CreateListFomOiTable(Guid docId, int partId, OiDataTable tab, string listName, string dbName = null, string tabNo = null, TransactionManager<SqlConnection, SqlTransaction> man = null)
        {
            using (var cmd = man.Connection.CreateCommand())
            {
                cmd.Transaction = man.Transaction;
                cmd.CommandType = CommandType.Text; cmd.CommandTimeout = 0;
                // DeleteList gets the same list name, table names and man as the inserts that
                // follow. It runs before the loop, so it happens ahead of every insert.
                new CalculateUtils().DeleteList(listName, dbName, tabNo, man);
                string s1, s2, s3;
                int j;
                foreach (OiDataRow r in tab.Rows)
                {
                    // The statement is rebuilt from scratch and the parameters cleared for every
                    // row, so one command object serves all rows.
                    s1 = "insert into " + BigDataControlClass.GetTableCalcName(dbName, tabNo) + " (LIST_NAME ";
                    s2 = ") values(@listName ";
                    s3 = ")";
                    cmd.CommandText = s1;
                    cmd.Parameters.Clear();
                    cmd.Parameters.AddWithValue("@listName", listName ?? string.Empty);
                    j = 1;
                    // Columns are numbered by enumeration order, not by name. For a three-column
                    // tab the text becomes "insert into <calc> (LIST_NAME , LIST_VALUE1,
                    // LIST_VALUE2, LIST_VALUE3) values(@listName ,@value1,@value2,@value3)".
                    foreach (OiDataColumn c in tab.Columns)
                    {
                        cmd.CommandText += ", LIST_VALUE" + j;
                        j++;
                    }
                    cmd.CommandText += s2;
                    // j restarts at 1 so that the placeholders line up with the LIST_VALUE columns
                    // named in the first loop.
                    j = 1;
                    foreach (OiDataColumn c in tab.Columns)
                    {
                        cmd.CommandText += ",@value" + j;
                        // Each value is read through GetString by column name; a null result is
                        // sent as '', so every LIST_VALUE column in the insert receives a string.
                        cmd.Parameters.AddWithValue("@value" + j, r.GetString(c.Name) ?? string.Empty);
                        j++;
                    }
                    cmd.CommandText += s3;
                    cmd.ExecuteNonQuery();
                }
            }

        }

        /// <summary>
        /// Runs procedure DublicatePartBigData in the caller's transaction for the document's
        /// tables, passing the old and new part numbers, paramList as a table-valued parameter and
        /// param as one string of quoted items.
        /// </summary>
        public void DuplicatePart(Guid docId, int partOld, int partNew, string dbName = null, string tabNo = null, List<TwoString> paramList = null, List<string> param = null, TransactionManager<SqlConnection, SqlTransaction> man = null)
        {
            using (var cmd = man.Connection.CreateCommand())
            {
                cmd.Transaction = man.Transaction; cmd.CommandTimeout = 0;
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "DublicatePartBigData";
                cmd.Parameters.Clear();
                cmd.Parameters.Add("@DOC_ID", SqlDbType.UniqueIdentifier).Value = docId;
                cmd.Parameters.Add("@DBNAME", SqlDbType.VarChar, 50).Value = dbName ?? string.Empty;
                cmd.Parameters.Add("@TBNAME", SqlDbType.VarChar, 50).Value = tabNo ?? string.Empty;
                cmd.Parameters.Add("@PARTIDOLD", SqlDbType.Int).Value = partOld;
                cmd.Parameters.Add("@PARTIDNEW", SqlDbType.Int).Value = partNew;
                cmd.Parameters.Add("@LISTNUM", SqlDbType.Structured).Value = ConvertTo.ToDataTable(paramList);
                // The first two entries of param are skipped, and each remaining entry is wrapped
                // in single quotes and joined with commas. Example: ["p", "q", "A", "B"] becomes
                // "'A','B'". A null param sends ''. A non-null param needs at least two entries,
                // because GetRange(2, Count - 2) throws with fewer.
                cmd.Parameters.Add("@LISTUNIQUE", SqlDbType.VarChar, 4000).Value = string.Join(",", param != null ? param.GetRange(2, param.Count - 2).Select(s => "'" + s + "'") : new List<string>());
                cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Sums the cells in column numCol over every row of the part, with text that is not a
        /// decimal counted as 0. The output parameter is declared decimal(precision, scale), so the
        /// server rounds the total to that scale; for example, 12.345678 with scale 2 comes back as
        /// 12.35. A total too large for the precision raises an arithmetic overflow error.
        /// </summary>
        public decimal GetSumCol(Guid docId, int partId, Int16 numCol, Int16 precision, Int16 scale, string dbName, string tabNo = null)
        {
            using (var manager = ConnectionManager<SqlConnection>.GetManager("B2SqlDbContext"))
            {
                var cmd = manager.Connection.CreateCommand();
                cmd.CommandTimeout = 0;
                cmd.CommandType = CommandType.Text;
                cmd.CommandText = @" select @sum = sum(isnull(try_convert(decimal(30,8), cell_value),0)) " +

                    @" from " + BigDataControlClass.GetTableCellName(dbName, tabNo) + " cl, " + BigDataControlClass.GetTableRowName(dbName, tabNo) + " rw" +
                    " where " +
                    @" cl.row_id = rw.id and rw.part_id = " + partId +
                    @" and cl.col_num =" + numCol;
                var p = new SqlParameter { Direction = ParameterDirection.Output, DbType = DbType.Decimal, Precision = (Byte)precision, Scale = (Byte)scale, ParameterName = "@sum" };
                cmd.Parameters.Add(p);
                cmd.ExecuteNonQuery();
                // When the part has no cell in that column, SUM returns NULL. This maps that case
                // to 0.
                if (p.Value == DBNull.Value) p.Value = 0;
                // Convert.ToDecimal returns a decimal value or the 0 set above as the same number;
                // the culture would matter only for a string value.
                return Convert.ToDecimal(p.Value, DrasaVex.Core.B2Culture.ClientCulture);
            }
        }

        /// <summary>
        /// Works like GetSumCol but over every column in numCols. It can be limited to rows whose
        /// cell in condCol holds condColValue as one of its ';'-separated items. Example: numCols
        /// {4, 6} puts "in (4,6)" into the query and adds the cells of both columns for each
        /// qualifying row.
        /// </summary>
        public decimal GetSumManyCol(Guid docId, int partId, Int16[] numCols, Int16 precision, Int16 scale, Int16 condCol = -1, string condColValue = null , string dbName = null, string tabNo = null)
        {
            using (var manager = ConnectionManager<SqlConnection>.GetManager("B2SqlDbContext"))
            {
                var cmd = manager.Connection.CreateCommand();
                cmd.CommandTimeout = 0;
                cmd.CommandType = CommandType.Text;
                // numCols must hold at least one number, because an empty array produces "in ()",
                // which SQL Server rejects.
                cmd.CommandText = @" select @sum = sum(isnull(try_convert(decimal(30,8), cell_value),0)) " +

                    @" from " + BigDataControlClass.GetTableCellName(dbName, tabNo) + " cl, " + BigDataControlClass.GetTableRowName(dbName, tabNo) + " rw" +
                    " where " +
                    @" cl.row_id = rw.id and rw.part_id = " + partId +
                    @" and cl.col_num in (" + string.Join(",", numCols) + @") ";
                // -1 means no condition; any other column number adds the row filter below.
                if (condCol != -1)
                {
                    // The four tests match condValue as the whole cell or as the first, last or a
                    // middle item of a ';'-separated list. Example: 'B' matches 'B', 'B;C', 'A;B'
                    // and 'A;B;C', but not 'AB;C'. The last three tests use LIKE, so a '%' or '_'
                    // inside condValue acts as a wildcard there.
                    cmd.CommandText += @" and cl.row_id in (select row_id from " + BigDataControlClass.GetTableCellName(dbName, tabNo) +  " where col_num = " + condCol +
                                         " and (cell_value = @condValue or cell_value like @condValue + ';%' or cell_value like '%;' + @condValue or cell_value like '%;' + @condValue + ';%' ))";
                    // A null condColValue is sent as '', which then matches only empty cells or
                    // empty list items.
                    cmd.Parameters.AddWithValue("@condValue", condColValue ?? string.Empty);
                }
                var p = new SqlParameter { Direction = ParameterDirection.Output, DbType = DbType.Decimal, Precision = (Byte)precision, Scale = (Byte)scale, ParameterName = "@sum" };
                cmd.Parameters.Add(p);
                cmd.ExecuteNonQuery();
                if (p.Value == DBNull.Value) p.Value = 0;
                return Convert.ToDecimal(p.Value, DrasaVex.Core.B2Culture.ClientCulture);
            }
        }

        /// <summary>
        /// Counts the rows of the part whose parent_cell_id is NULL and that have a qualifying
        /// cell. With condCol -1, any non-NULL cell qualifies; otherwise the row needs a cell in
        /// condCol that matches condColValue by the same ';'-item rules as GetSumManyCol.
        /// </summary>
        public int GetCount(Guid docId, int partId, short condCol = -1, string condColValue = null, string dbName = null, string tabNo = null)
        {
            using (var manager = ConnectionManager<SqlConnection>.GetManager("B2SqlDbContext"))
            {
                var cmd = manager.Connection.CreateCommand();
                cmd.CommandTimeout = 0;
                cmd.CommandType = CommandType.Text;
                cmd.CommandText = @" select @count = count(*) " +

                    @" from " + BigDataControlClass.GetTableRowName(dbName, tabNo) + " rw" +
                    " where " +
                    @" rw.part_id = " + partId + @" and parent_cell_id is null ";
                if (condCol != -1)
                {
                    cmd.CommandText += @" and id in (select row_id from " + BigDataControlClass.GetTableCellName(dbName, tabNo) + " where col_num = " + condCol +
                                         " and (cell_value = @condValue or cell_value like @condValue + ';%' or cell_value like '%;' + @condValue or cell_value like '%;' + @condValue + ';%' ))";
                    cmd.Parameters.AddWithValue("@condValue", condColValue ?? string.Empty);
                }
                else
                {
                    // Without a condition, a row counts if any of its cells is non-NULL, even ''.
                    // A row whose cells are all NULL, or that has no cells, is not counted.
                    cmd.CommandText += @" and id in (select row_id from " + BigDataControlClass.GetTableCellName(dbName, tabNo) + " where cell_value is not null )";
                }
                var p = new SqlParameter { Direction = ParameterDirection.Output, DbType = DbType.Int32, ParameterName = "@count" };
                cmd.Parameters.Add(p);
                cmd.ExecuteNonQuery();
                if (p.Value == DBNull.Value) p.Value = 0;
                return Convert.ToInt32(p.Value);
            }
        }

    }
}
