using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

using Csla.Data;

using Npgsql;
using DrasaVex.Core;
using DrasaVex.CoreLib;
using DrasaVex.CoreLib.Data;
using DrasaVex.Domain.BigData;


namespace DrasaVex.Server.Factory.Main.PgSql.BigData.Calculate
{
    /// <summary>
    /// Table names from BigDataControlClass and integer values such as partId, numCol and condCol
    /// are concatenated straight into the SQL text, because identifiers cannot be bound as
    /// parameters. Caller-supplied text such as list2, val, condColValue and the list values is
    /// bound as a parameter instead. A null dbName or tabNo is sent to procedures as an empty
    /// string. Write methods dereference man without a check, so a null TransactionManager throws
    /// NullReferenceException before any SQL runs.
    /// </summary>
    public class CalculateOperationFactory
    {
        /// <summary>
        /// Returns true when a cell with col_num 2 and the value '02' exists in a row of either
        /// part named by parameters[0] or parameters[1], and false otherwise. The two part numbers
        /// arrive as strings and are cast to integer inside the query, so a non-numeric entry makes
        /// PostgreSQL reject the command. A null list throws NullReferenceException, and a list
        /// with fewer than two items throws ArgumentOutOfRangeException, both before the query
        /// runs.
        /// </summary>
        public bool V0136_752(Guid docId, int partId, string dbName = null, string tabNo = null, List<string> parameters = null)
        {
            var result = false;
            // Disposing the manager at the end of the block releases this method's hold on the
            // B2PgDbContext connection. The command is given no transaction.
            using (var ctx = ConnectionManager<NpgsqlConnection>.GetManager("B2PgDbContext"))
            {
                var cmdCalc = ctx.Connection.CreateCommand();
                cmdCalc.CommandType = CommandType.Text;
                // A CommandTimeout of 0 means no time limit in ADO.NET, so a long query blocks the
                // caller until the server finishes or fails; the other commands here use the same
                // setting.
                cmdCalc.CommandTimeout = 0;
                
                cmdCalc.CommandType = CommandType.Text;
                // The join on cl.row_id = rw.id ties each cell to its row's part, and limit 1
                // stops at the first match. The returned id is never read; only whether a row came
                // back matters.
                cmdCalc.CommandText = "SELECT cl.id from " + BigDataControlClass.GetTableCellName(dbName, tabNo) +
                                      " cl, " + BigDataControlClass.GetTableRowName(dbName, tabNo) +
                                      " rw   where rw.part_id in (@part1::integer, @part2::integer) and cl.col_num = 2 and cl.cell_value = '02' and cl.row_id = rw.id limit 1; ";
                cmdCalc.Parameters.AddWithValue("part1", parameters[0]);
                cmdCalc.Parameters.AddWithValue("part2", parameters[1]);
                var reader = cmdCalc.ExecuteReader();
                // The loop body runs at most once: the first row sets result and break leaves the
                // loop, so an empty reader leaves result false.
                while (reader.Read())
                {
                    result = true;
                    break;

                }

                reader.Close();

            }
            return result;
        }

        /// <summary>
        /// Calls the procedure BDCalc_UpdateListData_02_1_1078 on the caller's connection and
        /// transaction, passing the document, part, database and table identifiers plus the
        /// key/value pairs of paramList as two text arrays. Nothing is committed here; the caller's
        /// TransactionManager decides that. A null paramList makes the LINQ Select throw
        /// ArgumentNullException after the first four parameters are set but before anything is
        /// sent.
        /// </summary>
        public void UpdateListData_02_1_1078(Guid docId, int partId, string dbName = null, string tabNo = null,
            List<TwoString> paramList = null, TransactionManager<NpgsqlConnection, NpgsqlTransaction> man = null)
        {
            using (var cmd = man.Connection.CreateCommand())
            {
                // Setting man.Transaction ties the call to the caller's transaction, so a rollback
                // there also undoes whatever the procedure wrote.
                cmd.Transaction = man.Transaction;
                cmd.CommandTimeout = 0;
                cmd.CommandType = CommandType.Text;
                cmd.CommandText = "call BDCalc_UpdateListData_02_1_1078(@docId, @partId, @DbName, @TbNo, @Params_k, @Params_v);";
                cmd.Parameters.Clear();
                cmd.Parameters.Add("@docId", NpgsqlTypes.NpgsqlDbType.Uuid).Value = docId;
                cmd.Parameters.Add("@partId", NpgsqlTypes.NpgsqlDbType.Integer).Value = partId;
                // A null dbName or tabNo becomes an empty string, so the procedure receives ''
                // rather than SQL NULL; 50 is the declared Varchar length of the parameter.
                cmd.Parameters.Add("@DbName", NpgsqlTypes.NpgsqlDbType.Varchar, 50).Value = dbName ?? string.Empty;
                cmd.Parameters.Add("@TbNo", NpgsqlTypes.NpgsqlDbType.Varchar, 50).Value = tabNo ?? string.Empty;
                // Keys and values go in two arrays built from the same list in the same order, so
                // element i of Params_k pairs with element i of Params_v. Pairs (a,1) and (b,2)
                // arrive as {a,b} and {1,2}, and an empty list sends two empty arrays.
                cmd.Parameters.Add("@Params_k", NpgsqlTypes.NpgsqlDbType.Array|NpgsqlTypes.NpgsqlDbType.Text).Value = paramList.Select(s=>s.Value_K).ToArray();
                cmd.Parameters.Add("@Params_v", NpgsqlTypes.NpgsqlDbType.Array|NpgsqlTypes.NpgsqlDbType.Text).Value = paramList.Select(s => s.Value_V).ToArray();
                cmd.ExecuteNonQuery();

            }
        }
         
 
        /// <summary>
        /// Follows the same calling pattern as UpdateListData_02_1_1078, but for
        /// BDCalc_UpdateListData_11_1_1078, which takes only the document, part, database and table
        /// arguments and no key/value arrays.
        /// </summary>
        public void UpdateListData_11_1_1078(Guid docId, int partId, string dbName = null, string tabNo = null,TransactionManager<NpgsqlConnection, NpgsqlTransaction> man = null)
        {
            using (var cmd = man.Connection.CreateCommand())
            {
                cmd.Transaction = man.Transaction;
                cmd.CommandTimeout = 0;
                cmd.CommandType = CommandType.Text;
                cmd.CommandText = "call BDCalc_UpdateListData_11_1_1078(@docId, @partId, @DbName, @TbNo);";
                cmd.Parameters.Clear();
                cmd.Parameters.Add("@docId", NpgsqlTypes.NpgsqlDbType.Uuid).Value = docId;
                cmd.Parameters.Add("@partId", NpgsqlTypes.NpgsqlDbType.Integer).Value = partId;
                cmd.Parameters.Add("@DbName", NpgsqlTypes.NpgsqlDbType.Varchar, 50).Value = dbName ?? string.Empty;
                cmd.Parameters.Add("@TbNo", NpgsqlTypes.NpgsqlDbType.Varchar, 50).Value = tabNo ?? string.Empty;
                cmd.ExecuteNonQuery();

            }
        }
        

        /// <summary>
        /// Calls BDCalc_UpdateListData_14_1_1078 with the same four arguments as the _11_1 variant,
        /// inside man's transaction; what changes is decided by the procedure body alone.
        /// </summary>
        public void UpdateListData_14_1_1078(Guid docId, int partId, string dbName = null, string tabNo = null, TransactionManager<NpgsqlConnection, NpgsqlTransaction> man = null)
        {
            using (var cmd = man.Connection.CreateCommand())
            {
                cmd.Transaction = man.Transaction;
                cmd.CommandTimeout = 0;
                cmd.CommandType = CommandType.Text;
                cmd.CommandText = "call BDCalc_UpdateListData_14_1_1078(@docId, @partId, @DbName, @TbNo);";
                cmd.Parameters.Clear();
                cmd.Parameters.Add("@docId", NpgsqlTypes.NpgsqlDbType.Uuid).Value = docId;
                cmd.Parameters.Add("@partId", NpgsqlTypes.NpgsqlDbType.Integer).Value = partId;
                cmd.Parameters.Add("@DbName", NpgsqlTypes.NpgsqlDbType.Varchar, 50).Value = dbName ?? string.Empty;
                cmd.Parameters.Add("@TbNo", NpgsqlTypes.NpgsqlDbType.Varchar, 50).Value = tabNo ?? string.Empty;
                cmd.ExecuteNonQuery();

            }
        }
        /// <summary>
        /// Appends rows to the list LZ5 in the calc table from up to three sources, in this order:
        /// ALL_&lt;partId&gt;, ALL_&lt;partId2&gt;, and, when list2 is not blank, the list named by
        /// list2. No delete runs first, so a second call in the same transaction adds the rows
        /// again; distinct only removes duplicates within each single select. If list2 is 'LZ5',
        /// the third step copies the rows the first two just added.
        /// </summary>
        public void CreateLz5_1078(Guid docId, int partId,int partId2,  string dbName = null,
            string tabNo = null,string list2 = null, 
            TransactionManager<NpgsqlConnection, NpgsqlTransaction> man = null)
        {
            using (var cmd = man.Connection.CreateCommand())
            {
                cmd.Transaction = man.Transaction;
                cmd.CommandTimeout = 0;
                cmd.CommandType = CommandType.Text;
                // First source: the distinct rows of ALL_<partId> whose LIST_VALUE25 is '1' and
                // for which BDCalc_IsEmpty is false on LIST_VALUE16 and LIST_VALUE3. Their values
                // 3, 16, 25 and 22 land in LIST_VALUE1 to 4; with partId 7 the filter reads
                // LIST_NAME = 'ALL_7'.
                cmd.CommandText = " insert into " + BigDataControlClass.GetTableCalcName(dbName, tabNo) +
                                  " (LIST_NAME, LIST_VALUE1, LIST_VALUE2, LIST_VALUE3, LIST_VALUE4 )  select distinct 'LZ5', LIST_VALUE3, LIST_VALUE16, LIST_VALUE25, LIST_VALUE22   " +
                                  " from " + BigDataControlClass.GetTableCalcName(dbName, tabNo) + 
                                  " where LIST_NAME = 'ALL_"+partId+"' and LIST_VALUE25 = '1' and  " +
                                  " not BDCalc_IsEmpty(LIST_VALUE16) and  " +
                                  " not BDCalc_IsEmpty(LIST_VALUE3);";
                cmd.ExecuteNonQuery();
                // Second source: the distinct rows of ALL_<partId2> with a non-empty LIST_VALUE2
                // contribute LIST_VALUE3 and LIST_VALUE7, and their LIST_VALUE3 and 4 are set to
                // empty text. Unlike the first insert's rows, these carry '' rather than '1' in
                // LIST_VALUE3.
                cmd.CommandText = " insert into " + BigDataControlClass.GetTableCalcName(dbName, tabNo) +
                  " (LIST_NAME, LIST_VALUE1, LIST_VALUE2, LIST_VALUE3, LIST_VALUE4 )  select distinct 'LZ5', LIST_VALUE3, LIST_VALUE7, '',  ''   " +
                  " from " + BigDataControlClass.GetTableCalcName(dbName, tabNo) +
                  " where LIST_NAME = 'ALL_" + partId2 + "' and " +
                  " not BDCalc_IsEmpty(LIST_VALUE2);";
                cmd.ExecuteNonQuery();
                // The third insert is skipped for a null, empty or whitespace list2; otherwise it
                // copies LIST_VALUE1 to 4 of each row in that list, without distinct.
                if (!string.IsNullOrWhiteSpace(list2))
                {
                    cmd.CommandText = " insert into " + BigDataControlClass.GetTableCalcName(dbName, tabNo) +
                                  " (LIST_NAME, LIST_VALUE1, LIST_VALUE2, LIST_VALUE3, LIST_VALUE4 )  select 'LZ5', LIST_VALUE1, LIST_VALUE2, LIST_VALUE3, LIST_VALUE4   " +
                                  " from " + BigDataControlClass.GetTableCalcName(dbName, tabNo) +
                                  " where LIST_NAME = @list2;";
                    // The parameter is added only now because the first two statements have no
                    // placeholders. It is bound by value, so the content of list2 cannot change
                    // the SQL text.
                    cmd.Parameters.AddWithValue("list2", list2);
                    cmd.ExecuteNonQuery();
                }
                 
            }
        }

        /// <summary>
        /// Fills the list LZ34 from two sources: every LZ2 row with its LIST_VALUE1 to 8, then
        /// every ALL_&lt;partId2&gt; row reduced to LIST_VALUE3 and LIST_VALUE7 plus the caller's
        /// val. SelectList_01_1_1078 keeps only LZ34 rows whose LIST_VALUE7 is '1', so val decides
        /// whether the ALL_&lt;partId2&gt; rows count there, while LZ2 rows keep their own
        /// LIST_VALUE7. Nothing is deleted first, so rows accumulate across calls.
        /// </summary>
        public void CreateLz34_1078(Guid docId, int partId, int partId2, string dbName = null,
            string tabNo = null, string val = null,
            TransactionManager<NpgsqlConnection, NpgsqlTransaction> man = null)
        {
            using (var cmd = man.Connection.CreateCommand())
            {
                cmd.Transaction = man.Transaction;
                cmd.CommandTimeout = 0;
                cmd.CommandType = CommandType.Text;
                // The LZ2 rows are copied as they stand, without distinct, so duplicate LZ2 rows
                // stay duplicate in LZ34 and are each summed later.
                cmd.CommandText = " insert into " + BigDataControlClass.GetTableCalcName(dbName, tabNo) +
                                  " (LIST_NAME, LIST_VALUE1, LIST_VALUE2, LIST_VALUE3, LIST_VALUE4, LIST_VALUE5, LIST_VALUE6, LIST_VALUE7, LIST_VALUE8 )  select 'LZ34', LIST_VALUE1, LIST_VALUE2, LIST_VALUE3, LIST_VALUE4, LIST_VALUE5, LIST_VALUE6, LIST_VALUE7, LIST_VALUE8   " +
                                  " from " + BigDataControlClass.GetTableCalcName(dbName, tabNo) +
                                  " where LIST_NAME = 'LZ2';";
                cmd.ExecuteNonQuery();

                // Here the source LIST_VALUE3 goes to LIST_VALUE1 and LIST_VALUE7 goes to
                // LIST_VALUE3, the two columns SelectList_01_1_1078 groups and sums. @val fills
                // LIST_VALUE7, and the rest, up to LIST_VALUE9, are empty text.
                cmd.CommandText = " insert into " + BigDataControlClass.GetTableCalcName(dbName, tabNo) +
                 " (LIST_NAME, LIST_VALUE1, LIST_VALUE2, LIST_VALUE3, LIST_VALUE4, LIST_VALUE5, LIST_VALUE6, LIST_VALUE7, LIST_VALUE8, LIST_VALUE9)  select 'LZ34', LIST_VALUE3, '', LIST_VALUE7, '', '', '', @val,'',''   " +
                 " from " + BigDataControlClass.GetTableCalcName(dbName, tabNo) +
                 " where LIST_NAME = 'ALL_" + partId2 + "';";
                // A null val is bound as empty text, which keeps these rows out of the '1' filter
                // downstream.
                cmd.Parameters.AddWithValue("val", val ?? "");
                cmd.ExecuteNonQuery();

            }
        }

        /// <summary>
        /// Returns in tab one row per distinct LIST_VALUE1 of the LZ34 rows with LIST_VALUE7 = '1',
        /// together with the decimal sum of their LIST_VALUE3. Rows (A,'5'), (A,'') and (B,'2.5')
        /// give A = 5 and B = 2.5, since empty text counts as zero. It reads through
        /// ConnectionManager rather than a caller's transaction, so LZ34 must already be filled by
        /// CreateLz34_1078 and visible on this connection.
        /// </summary>
        public void SelectList_01_1_1078(Guid docId, int partId,out OiDataTable tab, string dbName = null, string tabNo = null)
        {
            using (var ctx = ConnectionManager<NpgsqlConnection>.GetManager("B2PgDbContext"))
            {
 
                var cmd = ctx.Connection.CreateCommand();
                cmd.CommandType = CommandType.Text;
                cmd.CommandTimeout = 0;
                cmd.CommandType = CommandType.Text;
                // Empty text and null both become '0' before the cast to decimal(30,8), so only
                // text that is not a number can stop the query, because its cast raises an error.
                // Grouping makes each sum cover at least one row, so sm is never null.
                cmd.CommandText = "SELECT list_value1 tp1, sum(case when list_value3 = '' then '0' else coalesce(list_value3, '0') end::decimal(30,8)) sm from " + BigDataControlClass.GetTableCalcName(dbName, tabNo) +
                         " where LIST_NAME= 'LZ34' and LIST_VALUE7 = '1' group by LIST_VALUE1;";
                var reader = cmd.ExecuteReader();
                // The table is created only after ExecuteReader succeeds, so on a query error tab
                // is never assigned and the exception propagates to the caller.
                tab = new OiDataTable("tp1", typeof(string), "sm", typeof(decimal));
                while (reader.Read())
                {
                    
                    // Values go in by position, so the array order must match the constructor's
                    // column order; a group whose LIST_VALUE1 is null arrives as DBNull in tp1.
                    tab.AddRow(new object[]{
                        reader["tp1"], 
                        reader["sm"]
                    });
                }
                reader.Close();
                
            }
 
        }

        /// <summary>
        /// Appends to LZ3 the distinct LZ2 rows that have LIST_VALUE7 = '1' and non-empty
        /// LIST_VALUE6, 3 and 5, copying LZ2 values 2, 3, 5, 8 and 9 into LIST_VALUE1 to 5. LZ2
        /// must already be filled. Unlike CreateLz3_844, it takes LIST_VALUE2 rather than
        /// LIST_VALUE6 as the first value and accepts only the value '1'.
        /// </summary>
        public void CreateLz3_1078(Guid docId, int partId, string dbName = null,
          string tabNo = null,
          TransactionManager<NpgsqlConnection, NpgsqlTransaction> man = null)
        {
            using (var cmd = man.Connection.CreateCommand())
            {
                cmd.Transaction = man.Transaction;
                cmd.CommandTimeout = 0;
                cmd.CommandType = CommandType.Text;
                cmd.CommandText = " insert into " + BigDataControlClass.GetTableCalcName(dbName, tabNo) +
                                  " (LIST_NAME, LIST_VALUE1, LIST_VALUE2, LIST_VALUE3, LIST_VALUE4, LIST_VALUE5 )  select distinct 'LZ3', LIST_VALUE2, LIST_VALUE3, LIST_VALUE5, LIST_VALUE8, LIST_VALUE9   " +
                                  " from " + BigDataControlClass.GetTableCalcName(dbName, tabNo) +
                                  " where LIST_NAME = 'LZ2' and LIST_VALUE7 = '1' and  " +
                                  " not BDCalc_IsEmpty(LIST_VALUE6) and  " +
                                  " not BDCalc_IsEmpty(LIST_VALUE3) and  " +
                                  " not BDCalc_IsEmpty(LIST_VALUE5); ";
                cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Sums LZ3's LIST_VALUE2 per pair of LIST_VALUE3 and LIST_VALUE1. Traced back through
        /// CreateLz3_1078, that is LZ2's LIST_VALUE3 summed per pair of LZ2's LIST_VALUE5 (tp3) and
        /// LIST_VALUE2 (tp1). Because that insert used distinct, two LZ2 rows that are equal in the
        /// five copied values add their amount once: two rows with amount '4' give 4, not 8.
        /// </summary>
        public void SelectList_70_1_1078(Guid docId, int partId, out OiDataTable tab, string dbName = null, string tabNo = null)
        {
            using (var ctx = ConnectionManager<NpgsqlConnection>.GetManager("B2PgDbContext"))
            {

                var cmd = ctx.Connection.CreateCommand();
                cmd.CommandType = CommandType.Text;
                cmd.CommandTimeout = 0;
                cmd.CommandType = CommandType.Text;
                // Grouping by both fields means one output row per distinct pair. A pair that
                // occurs only with null or empty amounts still appears, with sm 0.
                cmd.CommandText = "SELECT list_value3 tp3, list_value1 tp1,  sum(case when list_value2 = '' then '0' else coalesce(list_value2, '0') end::decimal(30,8)) sm from " + BigDataControlClass.GetTableCalcName(dbName, tabNo) +
                         " where LIST_NAME= 'LZ3' group by LIST_VALUE3, list_value1;";
                var reader = cmd.ExecuteReader();
                tab = new OiDataTable("tp3", typeof(string), "tp1", typeof(string), "sm", typeof(decimal));
                while (reader.Read())
                {

                    tab.AddRow(new object[]{
                        reader["tp3"], 
                        reader["tp1"], 
                        reader["sm"]
                    });
                }
                reader.Close();

            }
        }

        /// <summary>
        /// Returns a new table holding the distinct LIST_VALUE5 values of the LZ2 rows that have
        /// LIST_VALUE7 = '1' and a non-empty LIST_VALUE1. When nothing matches, the result is an
        /// empty table rather than null.
        /// </summary>
        public OiDataTable SetDynamicRow_LZ2_70_1078(Guid docId, int partId, string dbName = null, string tabNo = null)
        {
            var list = new OiDataTable("col1", typeof(string), "col2", typeof(string));
            using (var ctx = ConnectionManager<NpgsqlConnection>.GetManager("B2PgDbContext"))
            {
 
                var cmd = ctx.Connection.CreateCommand();
                cmd.CommandType = CommandType.Text;
                cmd.CommandTimeout = 0;
                cmd.CommandText = "select distinct LIST_VALUE5 col1 from " + BigDataControlClass.GetTableCalcName(dbName, tabNo) +
                    " where LIST_NAME= 'LZ2' and LIST_VALUE7 = '1' and not BDCalc_IsEmpty(LIST_VALUE1); ";
                var reader = cmd.ExecuteReader();
                while (reader.Read())
                {
                    
                    // Each AddRow gets a one-element array, so only col1 receives a value from the
                    // query.
                    list.AddRow(new object[]{
                    reader["col1"]
                    });
                    
                }
                reader.Close();
                
            }
            return list;
        }

        /// <summary>
        /// Appends to LZ17 the distinct ALL_&lt;partId&gt; rows whose LIST_VALUE1 is neither null
        /// nor empty text, copying values 1, 5, 10, 11, 16 and 31 into LIST_VALUE1 to 6. The test
        /// is plain SQL, so a value made only of spaces still passes it.
        /// </summary>
        public void CreateLz17_1078(Guid docId, int partId, string dbName = null, string tabNo = null,
            TransactionManager<NpgsqlConnection, NpgsqlTransaction> man = null)
        {
            using (var cmd = man.Connection.CreateCommand())
            {
                cmd.Transaction = man.Transaction;
                cmd.CommandTimeout = 0;
                cmd.CommandType = CommandType.Text;
                cmd.CommandText = " insert into " + BigDataControlClass.GetTableCalcName(dbName, tabNo) +
                                  " (LIST_NAME, LIST_VALUE1, LIST_VALUE2, LIST_VALUE3, LIST_VALUE4, LIST_VALUE5, LIST_VALUE6 )  select distinct 'LZ17', LIST_VALUE1, LIST_VALUE5, LIST_VALUE10, LIST_VALUE11, LIST_VALUE16, LIST_VALUE31  " +
                                  " from " + BigDataControlClass.GetTableCalcName(dbName, tabNo) +
                                  " where LIST_NAME = 'ALL_" + partId + "' and " +
                                  " LIST_VALUE1 is not null and LIST_VALUE1 != ''; ";
                cmd.ExecuteNonQuery();
            }
        }

            /// <summary>
            /// Appends to LZ18 every ALL_&lt;partId&gt; row with a non-null, non-empty LIST_VALUE1,
            /// copying values 1, 4 and 7. There is no distinct, so duplicate source rows stay
            /// duplicate and are each summed by SelectList_07_1_1078.
            /// </summary>
            public void CreateLz18_1078(Guid docId, int partId, string dbName = null, string tabNo = null,
           TransactionManager<NpgsqlConnection, NpgsqlTransaction> man = null)
            {
                using (var cmd = man.Connection.CreateCommand())
                {
                    cmd.Transaction = man.Transaction;
                    cmd.CommandTimeout = 0;
                    cmd.CommandType = CommandType.Text;
                    cmd.CommandText = " insert into " + BigDataControlClass.GetTableCalcName(dbName, tabNo) +
                                      " (LIST_NAME, LIST_VALUE1, LIST_VALUE2, LIST_VALUE3 )  select 'LZ18', LIST_VALUE1, LIST_VALUE4, LIST_VALUE7  " +
                                      " from " + BigDataControlClass.GetTableCalcName(dbName, tabNo) +
                                      " where LIST_NAME = 'ALL_" + partId + "' and " +
                                      " LIST_VALUE1 is not null and LIST_VALUE1 != ''; ";
                    cmd.ExecuteNonQuery();
                }
            }

        /// <summary>
        /// Groups LZ18 by LIST_VALUE1 and returns five sums, sm2 to sm6, over LIST_VALUE2 to 6. For
        /// rows written by CreateLz18_1078, sm2 and sm3 hold the sums of ALL's LIST_VALUE4 and
        /// LIST_VALUE7. Those rows leave LIST_VALUE4 to 6 to their column default, which adds zero
        /// when it is null or empty text.
        /// </summary>
        public void SelectList_07_1_1078(Guid docId, int partId, out OiDataTable tab, string dbName = null, string tabNo = null)
        {
            using (var ctx = ConnectionManager<NpgsqlConnection>.GetManager("B2PgDbContext"))
            {

                var cmd = ctx.Connection.CreateCommand();
                cmd.CommandType = CommandType.Text;
                cmd.CommandTimeout = 0;
                cmd.CommandType = CommandType.Text;
                // Each sum maps empty text and null to '0' before the cast, so a key whose amounts
                // are all blank gets 0 in every field instead of null.
                cmd.CommandText = @"SELECT list_value1 tp1, sum(case when list_value2 = '' then '0' else coalesce(list_value2, '0') end::decimal(30,8)) sm2, 
 sum(case when list_value3 = '' then '0' else coalesce(list_value3, '0') end::decimal(30,8)) sm3,
sum(case when list_value4 = '' then '0' else coalesce(list_value4, '0') end::decimal(30,8)) sm4, 
 sum(case when list_value5 = '' then '0' else coalesce(list_value5, '0') end::decimal(30,8)) sm5
, sum(case when list_value6 = '' then '0' else coalesce(list_value6, '0') end::decimal(30,8)) sm6
 from " + BigDataControlClass.GetTableCalcName(dbName, tabNo) +
                         " where LIST_NAME= 'LZ18' group by LIST_VALUE1;";
                var reader = cmd.ExecuteReader();
                // The six columns are declared in the same order the AddRow array uses; adding a
                // sum means changing the SQL, this constructor and the array together.
                tab = new OiDataTable("tp1", typeof(string), "sm2", typeof(decimal), "sm3", typeof(decimal)
                    ,"sm4", typeof(decimal), "sm5", typeof(decimal), "sm6", typeof(decimal));
                while (reader.Read())
                {

                    tab.AddRow(new object[]{
                        reader["tp1"], 
                        reader["sm2"],
                        reader["sm3"],
                        reader["sm4"],
                        reader["sm5"],
                        reader["sm6"]
                    });
                }
                reader.Close();

            }
        }

        /// <summary>
        /// Appends to LZ17_4 the distinct ALL_&lt;partId&gt; rows with a non-null, non-empty
        /// LIST_VALUE1, keeping values 1, 7 and 12 for SelectList_17_4_1_1078.
        /// </summary>
        public void CreateLz17_4_1078(Guid docId, int partId, string dbName = null, string tabNo = null,
            TransactionManager<NpgsqlConnection, NpgsqlTransaction> man = null)
        {
            using (var cmd = man.Connection.CreateCommand())
            {
                cmd.Transaction = man.Transaction;
                cmd.CommandTimeout = 0;
                cmd.CommandType = CommandType.Text;
                cmd.CommandText = " insert into " + BigDataControlClass.GetTableCalcName(dbName, tabNo) +
                                  " (LIST_NAME, LIST_VALUE1, LIST_VALUE2, LIST_VALUE3 )  select distinct 'LZ17_4', LIST_VALUE1, LIST_VALUE7, LIST_VALUE12  " +
                                  " from " + BigDataControlClass.GetTableCalcName(dbName, tabNo) +
                                  " where LIST_NAME = 'ALL_" + partId + "' and " +
                                  " LIST_VALUE1 is not null and LIST_VALUE1 != ''; ";
                cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Groups LZ17_4 by LIST_VALUE1 and sums LIST_VALUE2 as sm1 and LIST_VALUE3 as sm2, that is
        /// ALL values 7 and 12 per ALL value 1. Because CreateLz17_4_1078 used distinct, two
        /// identical source rows (X,'10','3') yield one LZ17_4 row, so sm1 is 10 and sm2 is 3
        /// rather than 20 and 6; the _990 insert keeps both rows.
        /// </summary>
        public void SelectList_17_4_1_1078(Guid docId, int partId, out OiDataTable tab, string dbName = null, string tabNo = null)
        {
            using (var ctx = ConnectionManager<NpgsqlConnection>.GetManager("B2PgDbContext"))
            {

                var cmd = ctx.Connection.CreateCommand();
                cmd.CommandType = CommandType.Text;
                cmd.CommandTimeout = 0;
                cmd.CommandType = CommandType.Text;
                cmd.CommandText = @"SELECT list_value1 tp1, sum(case when list_value2 = '' then '0' else coalesce(list_value2, '0') end::decimal(30,8)) sm1, 
 sum(case when list_value3 = '' then '0' else coalesce(list_value3, '0') end::decimal(30,8)) sm2
 from " + BigDataControlClass.GetTableCalcName(dbName, tabNo) +
                         " where LIST_NAME= 'LZ17_4' group by LIST_VALUE1;";
                var reader = cmd.ExecuteReader();
                tab = new OiDataTable("tp1", typeof(string), "sm1", typeof(decimal), "sm2", typeof(decimal));
                while (reader.Read())
                {

                    tab.AddRow(new object[]{
                        reader["tp1"], 
                        reader["sm1"],
                        reader["sm2"]
                    });
                }
                reader.Close();

            }
        }

                /// <summary>
                /// Calls BDCalc_UpdateListData_02_3 with the same six arguments as the
                /// UpdateListData methods. V00_990 and V00_844 call this same procedure with
                /// identical arguments, so the suffix makes no difference on the database side.
                /// </summary>
                public void V00_1078(Guid docId, int partId, string dbName = null, string tabNo = null,
            List<TwoString> paramList = null,
            TransactionManager<NpgsqlConnection, NpgsqlTransaction> man = null)
        {
            using (var cmd = man.Connection.CreateCommand())
            {
                cmd.Transaction = man.Transaction;
                cmd.CommandTimeout = 0;
                cmd.CommandType = CommandType.Text;
                cmd.CommandText = "call BDCalc_UpdateListData_02_3(@docId, @partId, @DbName, @TbNo, @Params_k, @Params_v);";
                cmd.Parameters.Clear();
                cmd.Parameters.Add("@docId", NpgsqlTypes.NpgsqlDbType.Uuid).Value = docId;
                cmd.Parameters.Add("@partId", NpgsqlTypes.NpgsqlDbType.Integer).Value = partId;
                cmd.Parameters.Add("@DbName", NpgsqlTypes.NpgsqlDbType.Varchar, 50).Value = dbName ?? string.Empty;
                cmd.Parameters.Add("@TbNo", NpgsqlTypes.NpgsqlDbType.Varchar, 50).Value = tabNo ?? string.Empty;
                cmd.Parameters.Add("@Params_k", NpgsqlTypes.NpgsqlDbType.Array | NpgsqlTypes.NpgsqlDbType.Text).Value = paramList.Select(s => s.Value_K).ToArray();
                cmd.Parameters.Add("@Params_v", NpgsqlTypes.NpgsqlDbType.Array | NpgsqlTypes.NpgsqlDbType.Text).Value = paramList.Select(s => s.Value_V).ToArray();
                cmd.ExecuteNonQuery();

            }
        }

        /// <summary>
        /// Returns one row per grid row of the part for which BDCalc_IsEmpty is false on the cells
        /// at columns 3 and 16. Fields col1 to col9 hold the cells of columns 3, 22, 16, 12, 23,
        /// 24, 25, 1 and 2, the same order in which CreateLz2_844 copies ALL values into LZ2. A
        /// grid row with no cell for some column gets null in that field.
        /// </summary>
        public void V_SelectList_LZ2_1078(Guid docId, int partId, out OiDataTable tab, string dbName = null, string tabNo = null)
        {
            using (var ctx = ConnectionManager<NpgsqlConnection>.GetManager("B2PgDbContext"))
            {
                
                var cmd = ctx.Connection.CreateCommand();
                cmd.CommandType = CommandType.Text;
                cmd.CommandTimeout = 0;
                cmd.CommandType = CommandType.Text;
                // The inner query pivots: cells are grouped by row_id, and MAX over a CASE that is
                // non-null for one col_num only lifts each column's cell into its own field. If a
                // row has two cells with the same col_num, MAX keeps the greater text, so '9' wins
                // over '10'.
                cmd.CommandText = @"select * from ( SELECT  row_id, COALESCE(MAX(CASE WHEN col_num = 3 THEN cell_value END), null) col1, 
COALESCE(MAX(CASE WHEN col_num = 22 THEN cell_value END), null) col2, 
COALESCE(MAX(CASE WHEN col_num = 16 THEN cell_value END), null) col3, 
COALESCE(MAX(CASE WHEN col_num = 12 THEN cell_value END), null) col4, 
COALESCE(MAX(CASE WHEN col_num = 23 THEN cell_value END), null) col5, 
COALESCE(MAX(CASE WHEN col_num = 24 THEN cell_value END), null) col6,
COALESCE(MAX(CASE WHEN col_num = 25 THEN cell_value END), null) col7,
COALESCE(MAX(CASE WHEN col_num = 1 THEN cell_value END), null) col8,
COALESCE(MAX(CASE WHEN col_num = 2 THEN cell_value END), null) col9 " +
                    " FROM " + BigDataControlClass.GetTableCellName(dbName, tabNo) + " cc, " +
                    BigDataControlClass.GetTableRowName(dbName, tabNo) + " rr " +
                    " where  cc.ROW_ID = rr.ID and rr.PART_ID = " + partId + " group by ROW_ID) inns " +
                    " where not BDCalc_IsEmpty(col1) and  not BDCalc_IsEmpty(col3);";
                // The filter sits on the pivoted result, because it must see a whole grid row; in
                // the cell table, columns 3 and 16 of one row are separate records.
                var reader = cmd.ExecuteReader();
                tab = new OiDataTable("col1", typeof(string), "col2", typeof(string), "col3", typeof(string), "col4", typeof(string)
                    , "col5", typeof(string), "col6", typeof(string), "col7", typeof(string), "col8", typeof(string), "col9", typeof(string));
                while (reader.Read())
                {

                    // select * also returns row_id, but only the named fields col1 to col9 are
                    // copied, so row_id never reaches tab.
                    tab.AddRow(new object[]{
                    reader["col1"],
                    reader["col2"],
                    reader["col3"],
                    reader["col4"],
                    reader["col5"],
                    reader["col6"],
                    reader["col7"],
                    reader["col8"],
                    reader["col9"]
                    });
                }
                reader.Close();
                
            }
        }


        /// <summary>
        /// Runs the same pivot and column list as V_SelectList_LZ2_1078, but only col1 (column 3)
        /// has to be non-empty, so grid rows with an empty or absent column 16 are kept.
        /// </summary>
        public void V_SelectList_LZ7_1078(Guid docId, int partId, out OiDataTable tab, string dbName = null, string tabNo = null)
        {
            using (var ctx = ConnectionManager<NpgsqlConnection>.GetManager("B2PgDbContext"))
            {

                var cmd = ctx.Connection.CreateCommand();
                cmd.CommandType = CommandType.Text;
                cmd.CommandTimeout = 0;
                cmd.CommandType = CommandType.Text;
                // No distinct is applied, so two grid rows with identical cells come back as two
                // rows.
                cmd.CommandText = @"select * from ( SELECT  row_id, COALESCE(MAX(CASE WHEN col_num = 3 THEN cell_value END), null) col1, 
COALESCE(MAX(CASE WHEN col_num = 22 THEN cell_value END), null) col2, 
COALESCE(MAX(CASE WHEN col_num = 16 THEN cell_value END), null) col3, 
COALESCE(MAX(CASE WHEN col_num = 12 THEN cell_value END), null) col4, 
COALESCE(MAX(CASE WHEN col_num = 23 THEN cell_value END), null) col5, 
COALESCE(MAX(CASE WHEN col_num = 24 THEN cell_value END), null) col6,
COALESCE(MAX(CASE WHEN col_num = 25 THEN cell_value END), null) col7,
COALESCE(MAX(CASE WHEN col_num = 1 THEN cell_value END), null) col8,
COALESCE(MAX(CASE WHEN col_num = 2 THEN cell_value END), null) col9 " +
                    " FROM " + BigDataControlClass.GetTableCellName(dbName, tabNo) + " cc, " +
                    BigDataControlClass.GetTableRowName(dbName, tabNo) + " rr " +
                    " where  cc.ROW_ID = rr.ID and rr.PART_ID = " + partId + " group by ROW_ID) inns " +
                    " where  not BDCalc_IsEmpty(col1);";
                var reader = cmd.ExecuteReader();
                tab = new OiDataTable("col1", typeof(string), "col2", typeof(string), "col3", typeof(string), "col4", typeof(string)
                    , "col5", typeof(string), "col6", typeof(string), "col7", typeof(string), "col8", typeof(string), "col9", typeof(string));
                while (reader.Read())
                {

                    tab.AddRow(new object[]{
                    reader["col1"],
                    reader["col2"],
                    reader["col3"],
                    reader["col4"],
                    reader["col5"],
                    reader["col6"],
                    reader["col7"],
                    reader["col8"],
                    reader["col9"]
                    });
                }
                reader.Close();

            }
        }

        /// <summary>
        /// Pivots columns 1, 2 and 3 into col1 to col3 and keeps only the grid rows in which all
        /// three pass the BDCalc_IsEmpty test.
        /// </summary>
        public void V_SelectList_LZ4_1078(Guid docId, int partId, out OiDataTable tab, string dbName = null, string tabNo = null)
        {
            using (var ctx = ConnectionManager<NpgsqlConnection>.GetManager("B2PgDbContext"))
            {

                var cmd = ctx.Connection.CreateCommand();
                cmd.CommandType = CommandType.Text;
                cmd.CommandTimeout = 0;
                cmd.CommandType = CommandType.Text;
                // All three conditions must hold, so a single empty column drops the whole grid
                // row.
                cmd.CommandText = @"select * from ( SELECT  row_id, COALESCE(MAX(CASE WHEN col_num = 1 THEN cell_value END), null) col1, 
COALESCE(MAX(CASE WHEN col_num = 2 THEN cell_value END), null) col2, 
COALESCE(MAX(CASE WHEN col_num = 3 THEN cell_value END), null) col3 " +
                    " FROM " + BigDataControlClass.GetTableCellName(dbName, tabNo) + " cc, " +
                    BigDataControlClass.GetTableRowName(dbName, tabNo) + " rr " +
                    " where  cc.ROW_ID = rr.ID and rr.PART_ID = " + partId + " group by ROW_ID) inns " +
                    " where   " +
                    " not BDCalc_IsEmpty(col1) and not BDCalc_IsEmpty(col2) and not BDCalc_IsEmpty(col3);";
                var reader = cmd.ExecuteReader();
                tab = new OiDataTable("col1", typeof(string), "col2", typeof(string), "col3", typeof(string));
                while (reader.Read())
                {

                    tab.AddRow(new object[]{
                    reader["col1"],
                    reader["col2"],
                    reader["col3"]
                    });
                }
                reader.Close();

            }
        }

        /// <summary>
        /// Pivots columns 3, 16, 12 and 23 into col1 to col4 and keeps the grid rows with a
        /// non-empty column 3; the other three fields may be null.
        /// </summary>
        public void V_SelectList_PR2_1078(Guid docId, int partId, out OiDataTable tab, string dbName = null, string tabNo = null)
        {
            using (var ctx = ConnectionManager<NpgsqlConnection>.GetManager("B2PgDbContext"))
            {

                var cmd = ctx.Connection.CreateCommand();
                cmd.CommandType = CommandType.Text;
                cmd.CommandTimeout = 0;
                cmd.CommandType = CommandType.Text;
                cmd.CommandText = @"select * from ( SELECT  row_id, COALESCE(MAX(CASE WHEN col_num = 3 THEN cell_value END), null) col1, 
COALESCE(MAX(CASE WHEN col_num = 16 THEN cell_value END), null) col2, 
COALESCE(MAX(CASE WHEN col_num = 12 THEN cell_value END), null) col3, 
COALESCE(MAX(CASE WHEN col_num = 23 THEN cell_value END), null) col4 
" +
                    " FROM " + BigDataControlClass.GetTableCellName(dbName, tabNo) + " cc, " +
                    BigDataControlClass.GetTableRowName(dbName, tabNo) + " rr " +
                    " where  cc.ROW_ID = rr.ID and rr.PART_ID = " + partId + " group by ROW_ID) inns " +
                    " where  not BDCalc_IsEmpty(col1);";
                var reader = cmd.ExecuteReader();
                tab = new OiDataTable("col1", typeof(string), "col2", typeof(string), "col3", typeof(string), "col4", typeof(string));
                while (reader.Read())
                {

                    tab.AddRow(new object[]{
                    reader["col1"],
                    reader["col2"],
                    reader["col3"],
                    reader["col4"]

                    });
                }
                reader.Close();

            }
        }

        /// <summary>
        /// Pivots columns 3, 16, 25 and 22 and keeps the grid rows in which column 16 is non-empty
        /// and column 25 equals '1' exactly. col1 (column 3) is not filtered.
        /// </summary>
        public void V_SelectList_LZ5_1078(Guid docId, int partId, out OiDataTable tab, string dbName = null, string tabNo = null)
        {
            using (var ctx = ConnectionManager<NpgsqlConnection>.GetManager("B2PgDbContext"))
            {

                var cmd = ctx.Connection.CreateCommand();
                cmd.CommandType = CommandType.Text;
                cmd.CommandTimeout = 0;
                cmd.CommandType = CommandType.Text;
                // col3 = '1' already excludes empty and null values, so the BDCalc_IsEmpty test on
                // col3 adds nothing to the result; a value such as ' 1' fails the equality.
                cmd.CommandText = @"select * from ( SELECT  row_id, COALESCE(MAX(CASE WHEN col_num = 3 THEN cell_value END), null) col1, 
COALESCE(MAX(CASE WHEN col_num = 16 THEN cell_value END), null) col2, 
COALESCE(MAX(CASE WHEN col_num = 25 THEN cell_value END), null) col3, 
COALESCE(MAX(CASE WHEN col_num = 22 THEN cell_value END), null) col4 
" +
                    " FROM " + BigDataControlClass.GetTableCellName(dbName, tabNo) + " cc, " +
                    BigDataControlClass.GetTableRowName(dbName, tabNo) + " rr " +
                    " where  cc.ROW_ID = rr.ID and rr.PART_ID = " + partId + " group by ROW_ID) inns " +
                    " where not BDCalc_IsEmpty(col2) and  not BDCalc_IsEmpty(col3) and col3= '1';";
                var reader = cmd.ExecuteReader();
                tab = new OiDataTable("col1", typeof(string), "col2", typeof(string), "col3", typeof(string), "col4", typeof(string));
                while (reader.Read())
                {

                    tab.AddRow(new object[]{
                    reader["col1"],
                    reader["col2"],
                    reader["col3"],
                    reader["col4"]

                    });
                }
                reader.Close();

            }
        }

        /// <summary>
        /// Pivots columns 1 and 17 for the grid rows with a non-empty column 1. DISTINCT compares
        /// whole result rows including row_id, which differs per grid row, so two grid rows with
        /// equal col1 and col2 both come back.
        /// </summary>
        public void V_SelectList_PR3_1078(Guid docId, int partId, out OiDataTable tab, string dbName = null, string tabNo = null)
        {
            using (var ctx = ConnectionManager<NpgsqlConnection>.GetManager("B2PgDbContext"))
            {

                var cmd = ctx.Connection.CreateCommand();
                cmd.CommandType = CommandType.Text;
                cmd.CommandTimeout = 0;
                cmd.CommandType = CommandType.Text;
                // The DISTINCT sits on the outer select * and therefore sees row_id as well.
                cmd.CommandText = @"select DISTINCT * from ( SELECT  row_id, COALESCE(MAX(CASE WHEN col_num = 1 THEN cell_value END), null) col1, 
COALESCE(MAX(CASE WHEN col_num = 17 THEN cell_value END), null) col2 
" +
                    " FROM " + BigDataControlClass.GetTableCellName(dbName, tabNo) + " cc, " +
                    BigDataControlClass.GetTableRowName(dbName, tabNo) + " rr " +
                    " where  cc.ROW_ID = rr.ID and rr.PART_ID = " + partId + " group by ROW_ID) inns " +
                    " where  not BDCalc_IsEmpty(col1);";
                var reader = cmd.ExecuteReader();
                tab = new OiDataTable("col1", typeof(string), "col2", typeof(string));
                while (reader.Read())
                {

                    tab.AddRow(new object[]{
                    reader["col1"],
                    reader["col2"]

                    });
                }
                reader.Close();

            }
        }


        /// <summary>
        /// Returns the column 1 value of each grid row in the part where it is non-empty, one entry
        /// per grid row, duplicates included.
        /// </summary>
        public void V_SelectList_PR4_1078(Guid docId, int partId, out OiDataTable tab, string dbName = null, string tabNo = null)
        {
            using (var ctx = ConnectionManager<NpgsqlConnection>.GetManager("B2PgDbContext"))
            {

                var cmd = ctx.Connection.CreateCommand();
                cmd.CommandType = CommandType.Text;
                cmd.CommandTimeout = 0;
                cmd.CommandType = CommandType.Text;
                cmd.CommandText = @"select * from ( SELECT  row_id, COALESCE(MAX(CASE WHEN col_num = 1 THEN cell_value END), null) col1 
" +
                    " FROM " + BigDataControlClass.GetTableCellName(dbName, tabNo) + " cc, " +
                    BigDataControlClass.GetTableRowName(dbName, tabNo) + " rr " +
                    " where  cc.ROW_ID = rr.ID and rr.PART_ID = " + partId + " group by ROW_ID) inns " +
                    " where  not BDCalc_IsEmpty(col1);";
                var reader = cmd.ExecuteReader();
                tab = new OiDataTable("col1", typeof(string));
                while (reader.Read())
                {

                    tab.AddRow(new object[]{
                    reader["col1"]
                    });
                }
                reader.Close();

            }
        }


        /// <summary>
        /// Pivots column 5 into col1 and column 1 into col2; only column 5 is filtered, so col2 may
        /// be null or empty.
        /// </summary>
        public void V_SelectList_LP41_1078(Guid docId, int partId, out OiDataTable tab, string dbName = null, string tabNo = null)
        {
            using (var ctx = ConnectionManager<NpgsqlConnection>.GetManager("B2PgDbContext"))
            {

                var cmd = ctx.Connection.CreateCommand();
                cmd.CommandType = CommandType.Text;
                cmd.CommandTimeout = 0;
                cmd.CommandType = CommandType.Text;
                cmd.CommandText = @"select * from ( SELECT  row_id, COALESCE(MAX(CASE WHEN col_num = 5 THEN cell_value END), null) col1, 
COALESCE(MAX(CASE WHEN col_num = 1 THEN cell_value END), null) col2 
" +
                    " FROM " + BigDataControlClass.GetTableCellName(dbName, tabNo) + " cc, " +
                    BigDataControlClass.GetTableRowName(dbName, tabNo) + " rr " +
                    " where  cc.ROW_ID = rr.ID and rr.PART_ID = " + partId + " group by ROW_ID) inns " +
                    " where  not BDCalc_IsEmpty(col1);";
                var reader = cmd.ExecuteReader();
                tab = new OiDataTable("col1", typeof(string), "col2", typeof(string));
                while (reader.Read())
                {

                    tab.AddRow(new object[]{
                    reader["col1"],
                    reader["col2"]

                    
                    });
                }
                reader.Close();

            }
        }



        /// <summary>
        /// Pivots columns 3, 22 and 16, the first three fields of the LZ2 pivot, but requires only
        /// column 3 to be non-empty.
        /// </summary>
        public void V_SelectList_LP2_1078(Guid docId, int partId, out OiDataTable tab, string dbName = null, string tabNo = null)
        {
            using (var ctx = ConnectionManager<NpgsqlConnection>.GetManager("B2PgDbContext"))
            {

                var cmd = ctx.Connection.CreateCommand();
                cmd.CommandType = CommandType.Text;
                cmd.CommandTimeout = 0;
                cmd.CommandType = CommandType.Text;
                cmd.CommandText = @"select * from ( SELECT  row_id, COALESCE(MAX(CASE WHEN col_num = 3 THEN cell_value END), null) col1, 
COALESCE(MAX(CASE WHEN col_num = 22 THEN cell_value END), null) col2, 
COALESCE(MAX(CASE WHEN col_num = 16 THEN cell_value END), null) col3 
" +
                    " FROM " + BigDataControlClass.GetTableCellName(dbName, tabNo) + " cc, " +
                    BigDataControlClass.GetTableRowName(dbName, tabNo) + " rr " +
                    " where  cc.ROW_ID = rr.ID and rr.PART_ID = " + partId + " group by ROW_ID) inns " +
                    " where  not BDCalc_IsEmpty(col1);";
                var reader = cmd.ExecuteReader();
                tab = new OiDataTable("col1", typeof(string), "col2", typeof(string), "col3", typeof(string));
                while (reader.Read())
                {

                    tab.AddRow(new object[]{
                    reader["col1"],
                    reader["col2"],
                    reader["col3"]
                    });
                }
                reader.Close();

            }
        }


        /// <summary>
        /// Pivots columns 3 and 7 for the grid rows with a non-empty column 3; this is the same
        /// pair of values that CreateLz34_1078 takes from ALL_&lt;partId2&gt;.
        /// </summary>
        public void V_SelectList_LP34_1078(Guid docId, int partId, out OiDataTable tab, string dbName = null, string tabNo = null)
        {
            using (var ctx = ConnectionManager<NpgsqlConnection>.GetManager("B2PgDbContext"))
            {

                var cmd = ctx.Connection.CreateCommand();
                cmd.CommandType = CommandType.Text;
                cmd.CommandTimeout = 0;
                cmd.CommandType = CommandType.Text;
                cmd.CommandText = @"select * from ( SELECT  row_id, COALESCE(MAX(CASE WHEN col_num = 3 THEN cell_value END), null) col1, 
COALESCE(MAX(CASE WHEN col_num = 7 THEN cell_value END), null) col2 
" +
                    " FROM " + BigDataControlClass.GetTableCellName(dbName, tabNo) + " cc, " +
                    BigDataControlClass.GetTableRowName(dbName, tabNo) + " rr " +
                    " where  cc.ROW_ID = rr.ID and rr.PART_ID = " + partId + " group by ROW_ID) inns " +
                    " where not BDCalc_IsEmpty(col1)";
                var reader = cmd.ExecuteReader();
                tab = new OiDataTable("col1", typeof(string), "col2", typeof(string));
                while (reader.Read())
                {

                    tab.AddRow(new object[]{
                    reader["col1"],
                    reader["col2"]

                    });
                }
                reader.Close();

            }
        }

        /// <summary>
        /// Calls BDCalc_UpdateListData_02_1_990 in the caller's transaction with the document,
        /// part, database and table arguments, and with paramList split into key and value arrays
        /// of equal length. A null paramList throws ArgumentNullException in Select.
        /// </summary>
        public void UpdateListData_02_1_990(Guid docId, int partId, string dbName = null, string tabNo = null,
            List<TwoString> paramList = null, TransactionManager<NpgsqlConnection, NpgsqlTransaction> man = null)
        {
            using (var cmd = man.Connection.CreateCommand())
            {
                cmd.Transaction = man.Transaction;
                cmd.CommandTimeout = 0;
                cmd.CommandType = CommandType.Text;
                cmd.CommandText = "call BDCalc_UpdateListData_02_1_990(@docId, @partId, @DbName, @TbNo, @Params_k, @Params_v);";
                cmd.Parameters.Clear();
                cmd.Parameters.Add("@docId", NpgsqlTypes.NpgsqlDbType.Uuid).Value = docId;
                cmd.Parameters.Add("@partId", NpgsqlTypes.NpgsqlDbType.Integer).Value = partId;
                cmd.Parameters.Add("@DbName", NpgsqlTypes.NpgsqlDbType.Varchar, 50).Value = dbName ?? string.Empty;
                cmd.Parameters.Add("@TbNo", NpgsqlTypes.NpgsqlDbType.Varchar, 50).Value = tabNo ?? string.Empty;
                cmd.Parameters.Add("@Params_k", NpgsqlTypes.NpgsqlDbType.Array | NpgsqlTypes.NpgsqlDbType.Text).Value = paramList.Select(s => s.Value_K).ToArray();
                cmd.Parameters.Add("@Params_v", NpgsqlTypes.NpgsqlDbType.Array | NpgsqlTypes.NpgsqlDbType.Text).Value = paramList.Select(s => s.Value_V).ToArray();
                cmd.ExecuteNonQuery();

            }
        }


        /// <summary>
        /// Calls BDCalc_UpdateListData_11_1_990 inside man's transaction with only the four
        /// identifying arguments; a null dbName or tabNo travels as ''.
        /// </summary>
        public void UpdateListData_11_1_990(Guid docId, int partId, string dbName = null, string tabNo = null, TransactionManager<NpgsqlConnection, NpgsqlTransaction> man = null)
        {
            using (var cmd = man.Connection.CreateCommand())
            {
                cmd.Transaction = man.Transaction;
                cmd.CommandTimeout = 0;
                cmd.CommandType = CommandType.Text;
                cmd.CommandText = "call BDCalc_UpdateListData_11_1_990(@docId, @partId, @DbName, @TbNo);";
                cmd.Parameters.Clear();
                cmd.Parameters.Add("@docId", NpgsqlTypes.NpgsqlDbType.Uuid).Value = docId;
                cmd.Parameters.Add("@partId", NpgsqlTypes.NpgsqlDbType.Integer).Value = partId;
                cmd.Parameters.Add("@DbName", NpgsqlTypes.NpgsqlDbType.Varchar, 50).Value = dbName ?? string.Empty;
                cmd.Parameters.Add("@TbNo", NpgsqlTypes.NpgsqlDbType.Varchar, 50).Value = tabNo ?? string.Empty;
                cmd.ExecuteNonQuery();

            }
        }



        /// <summary>
        /// Appends LZ5 rows from ALL_&lt;partId&gt; (LIST_VALUE25 = '1', with non-empty 16 and 3)
        /// and, when list2 is not blank, from the list it names. Unlike CreateLz5_1078, there is no
        /// second part and no distinct, so duplicate ALL rows give duplicate LZ5 rows.
        /// </summary>
        public void CreateLz5_990(Guid docId, int partId, string dbName = null,
            string tabNo = null, string list2 = null,
            TransactionManager<NpgsqlConnection, NpgsqlTransaction> man = null)
        {
            using (var cmd = man.Connection.CreateCommand())
            {
                cmd.Transaction = man.Transaction;
                cmd.CommandTimeout = 0;
                cmd.CommandType = CommandType.Text;
                // Values 3, 16, 25 and 22 of ALL go to LIST_VALUE1 to 4, the same layout the _1078
                // version writes.
                cmd.CommandText = " insert into " + BigDataControlClass.GetTableCalcName(dbName, tabNo) +
                                  " (LIST_NAME, LIST_VALUE1, LIST_VALUE2, LIST_VALUE3, LIST_VALUE4 )  select 'LZ5', LIST_VALUE3, LIST_VALUE16, LIST_VALUE25, LIST_VALUE22   " +
                                  " from " + BigDataControlClass.GetTableCalcName(dbName, tabNo) +
                                  " where LIST_NAME = 'ALL_" + partId + "' and LIST_VALUE25 = '1' and  " +
                                  " not BDCalc_IsEmpty(LIST_VALUE16) and  " +
                                  " not BDCalc_IsEmpty(LIST_VALUE3);";
                cmd.ExecuteNonQuery();
                // The list2 copy runs after the first insert on the same command; the list2
                // parameter is attached only for this statement.
                if (!string.IsNullOrWhiteSpace(list2))
                {
                    cmd.CommandText = " insert into " + BigDataControlClass.GetTableCalcName(dbName, tabNo) +
                                  " (LIST_NAME, LIST_VALUE1, LIST_VALUE2, LIST_VALUE3, LIST_VALUE4 )  select 'LZ5', LIST_VALUE1, LIST_VALUE2, LIST_VALUE3, LIST_VALUE4   " +
                                  " from " + BigDataControlClass.GetTableCalcName(dbName, tabNo) +
                                  " where LIST_NAME = @list2;";
                    cmd.Parameters.AddWithValue("list2", list2);
                    cmd.ExecuteNonQuery();
                }

            }
        }

        /// <summary>
        /// Sums LIST_VALUE3 per LIST_VALUE1 over the LZ2 rows with LIST_VALUE7 = '1'. It reads LZ2
        /// directly, where the _1078 variant reads LZ34. A row whose LIST_VALUE7 is null fails the
        /// equality and is dropped.
        /// </summary>
        public void SelectList_01_1_990(Guid docId, int partId, out OiDataTable tab, string dbName = null, string tabNo = null)
        {
            using (var ctx = ConnectionManager<NpgsqlConnection>.GetManager("B2PgDbContext"))
            {

                var cmd = ctx.Connection.CreateCommand();
                cmd.CommandType = CommandType.Text;
                cmd.CommandTimeout = 0;
                cmd.CommandType = CommandType.Text;
                cmd.CommandText = "SELECT list_value1 tp1, sum(case when list_value3 = '' then '0' else coalesce(list_value3, '0') end::decimal(30,8)) sm from " + BigDataControlClass.GetTableCalcName(dbName, tabNo) +
                         " where LIST_NAME= 'LZ2' and LIST_VALUE7 = '1' group by LIST_VALUE1;";
                var reader = cmd.ExecuteReader();
                tab = new OiDataTable("tp1", typeof(string), "sm", typeof(decimal));
                while (reader.Read())
                {

                    tab.AddRow(new object[]{
                        reader["tp1"], 
                        reader["sm"]
                    });
                }
                reader.Close();

            }

        }


        /// <summary>
        /// Performs the same copy as CreateLz3_1078: distinct LZ2 rows with LIST_VALUE7 = '1' and
        /// non-empty 6, 3 and 5 go to LZ3 as values 2, 3, 5, 8 and 9. Run before LZ2 is filled, it
        /// inserts nothing.
        /// </summary>
        public void CreateLz3_990(Guid docId, int partId, string dbName = null,
          string tabNo = null,
          TransactionManager<NpgsqlConnection, NpgsqlTransaction> man = null)
        {
            using (var cmd = man.Connection.CreateCommand())
            {
                cmd.Transaction = man.Transaction;
                cmd.CommandTimeout = 0;
                cmd.CommandType = CommandType.Text;
                cmd.CommandText = " insert into " + BigDataControlClass.GetTableCalcName(dbName, tabNo) +
                                  " (LIST_NAME, LIST_VALUE1, LIST_VALUE2, LIST_VALUE3, LIST_VALUE4, LIST_VALUE5 )  select distinct 'LZ3', LIST_VALUE2, LIST_VALUE3, LIST_VALUE5, LIST_VALUE8, LIST_VALUE9   " +
                                  " from " + BigDataControlClass.GetTableCalcName(dbName, tabNo) +
                                  " where LIST_NAME = 'LZ2' and LIST_VALUE7 = '1' and  " +
                                  " not BDCalc_IsEmpty(LIST_VALUE6) and  " +
                                  " not BDCalc_IsEmpty(LIST_VALUE3) and  " +
                                  " not BDCalc_IsEmpty(LIST_VALUE5); ";
                cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Returns tp3, tp1 and sm from LZ3, grouped by LIST_VALUE3 and LIST_VALUE1. Null and empty
        /// amounts add 0, and an empty LZ3 list gives a table with no rows.
        /// </summary>
        public void SelectList_70_1_990(Guid docId, int partId, out OiDataTable tab, string dbName = null, string tabNo = null)
        {
            using (var ctx = ConnectionManager<NpgsqlConnection>.GetManager("B2PgDbContext"))
            {

                var cmd = ctx.Connection.CreateCommand();
                cmd.CommandType = CommandType.Text;
                cmd.CommandTimeout = 0;
                cmd.CommandType = CommandType.Text;
                cmd.CommandText = "SELECT list_value3 tp3, list_value1 tp1,  sum(case when list_value2 = '' then '0' else coalesce(list_value2, '0') end::decimal(30,8)) sm from " + BigDataControlClass.GetTableCalcName(dbName, tabNo) +
                         " where LIST_NAME= 'LZ3' group by LIST_VALUE3, list_value1;";
                var reader = cmd.ExecuteReader();
                tab = new OiDataTable("tp3", typeof(string), "tp1", typeof(string), "sm", typeof(decimal));
                while (reader.Read())
                {

                    tab.AddRow(new object[]{
                        reader["tp3"], 
                        reader["tp1"], 
                        reader["sm"]
                    });
                }
                reader.Close();

            }
        }

        /// <summary>
        /// Puts the distinct LIST_VALUE5 values of the LZ2 rows with LIST_VALUE7 = '1' and a
        /// non-empty LIST_VALUE1 into col1. DISTINCT treats nulls as equal, so at most one null
        /// entry appears.
        /// </summary>
        public OiDataTable SetDynamicRow_LZ2_70_990(Guid docId, int partId, string dbName = null, string tabNo = null)
        {
            var list = new OiDataTable("col1", typeof(string), "col2", typeof(string));
            using (var ctx = ConnectionManager<NpgsqlConnection>.GetManager("B2PgDbContext"))
            {

                var cmd = ctx.Connection.CreateCommand();
                cmd.CommandType = CommandType.Text;
                cmd.CommandTimeout = 0;
                cmd.CommandText = "select distinct LIST_VALUE5 col1 from " + BigDataControlClass.GetTableCalcName(dbName, tabNo) +
                    " where LIST_NAME= 'LZ2' and LIST_VALUE7 = '1' and not BDCalc_IsEmpty(LIST_VALUE1); ";
                var reader = cmd.ExecuteReader();
                while (reader.Read())
                {

                    list.AddRow(new object[]{
                    reader["col1"]
                    });

                }
                reader.Close();

            }
            return list;
        }


        /// <summary>
        /// Copies ALL_&lt;partId&gt; values 1, 5, 10, 11, 16 and 31 into LZ17 for the rows with a
        /// non-null, non-empty LIST_VALUE1. There is no distinct, so SelectList_07_1_990 counts
        /// each source row.
        /// </summary>
        public void CreateLz17_990(Guid docId, int partId, string dbName = null, string tabNo = null,
            TransactionManager<NpgsqlConnection, NpgsqlTransaction> man = null)
        {
            using (var cmd = man.Connection.CreateCommand())
            {
                cmd.Transaction = man.Transaction;
                cmd.CommandTimeout = 0;
                cmd.CommandType = CommandType.Text;
                cmd.CommandText = " insert into " + BigDataControlClass.GetTableCalcName(dbName, tabNo) +
                                  " (LIST_NAME, LIST_VALUE1, LIST_VALUE2, LIST_VALUE3, LIST_VALUE4, LIST_VALUE5, LIST_VALUE6 )  select 'LZ17', LIST_VALUE1, LIST_VALUE5, LIST_VALUE10, LIST_VALUE11, LIST_VALUE16, LIST_VALUE31  " +
                                  " from " + BigDataControlClass.GetTableCalcName(dbName, tabNo) +
                                  " where LIST_NAME = 'ALL_"+partId+"' and " +
                                  " LIST_VALUE1 is not null and LIST_VALUE1 != ''; ";
                cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Sums LZ17's LIST_VALUE2 to 6 per LIST_VALUE1; through CreateLz17_990 these are ALL
        /// values 5, 10, 11, 16 and 31. A single ALL row (K,'1','2','','3',null) under key K gives
        /// sums 1, 2, 0, 3 and 0.
        /// </summary>
        public void SelectList_07_1_990(Guid docId, int partId, out OiDataTable tab, string dbName = null, string tabNo = null)
        {
            using (var ctx = ConnectionManager<NpgsqlConnection>.GetManager("B2PgDbContext"))
            {

                var cmd = ctx.Connection.CreateCommand();
                cmd.CommandType = CommandType.Text;
                cmd.CommandTimeout = 0;
                cmd.CommandType = CommandType.Text;
                cmd.CommandText = @"SELECT list_value1 tp1, sum(case when list_value2 = '' then '0' else coalesce(list_value2, '0') end::decimal(30,8)) sm2, 
 sum(case when list_value3 = '' then '0' else coalesce(list_value3, '0') end::decimal(30,8)) sm3,
sum(case when list_value4 = '' then '0' else coalesce(list_value4, '0') end::decimal(30,8)) sm4, 
 sum(case when list_value5 = '' then '0' else coalesce(list_value5, '0') end::decimal(30,8)) sm5
, sum(case when list_value6 = '' then '0' else coalesce(list_value6, '0') end::decimal(30,8)) sm6
 from " + BigDataControlClass.GetTableCalcName(dbName, tabNo) +
                         " where LIST_NAME= 'LZ17' group by LIST_VALUE1;";
                var reader = cmd.ExecuteReader();
                tab = new OiDataTable("tp1", typeof(string), "sm2", typeof(decimal), "sm3", typeof(decimal)
                    , "sm4", typeof(decimal), "sm5", typeof(decimal), "sm6", typeof(decimal));
                while (reader.Read())
                {

                    tab.AddRow(new object[]{
                        reader["tp1"], 
                        reader["sm2"],
                        reader["sm3"],
                        reader["sm4"],
                        reader["sm5"],
                        reader["sm6"]
                    });
                }
                reader.Close();

            }
        }

        /// <summary>
        /// Copies ALL values 1, 7 and 12 into LZ17_4 for the rows with a non-null, non-empty
        /// LIST_VALUE1, keeping duplicates.
        /// </summary>
        public void CreateLz17_4_990(Guid docId, int partId, string dbName = null, string tabNo = null,
            TransactionManager<NpgsqlConnection, NpgsqlTransaction> man = null)
        {
            using (var cmd = man.Connection.CreateCommand())
            {
                cmd.Transaction = man.Transaction;
                cmd.CommandTimeout = 0;
                cmd.CommandType = CommandType.Text;
                cmd.CommandText = " insert into " + BigDataControlClass.GetTableCalcName(dbName, tabNo) +
                                  " (LIST_NAME, LIST_VALUE1, LIST_VALUE2, LIST_VALUE3 )  select 'LZ17_4', LIST_VALUE1, LIST_VALUE7, LIST_VALUE12  " +
                                  " from " + BigDataControlClass.GetTableCalcName(dbName, tabNo) +
                                  " where LIST_NAME = 'ALL_" + partId + "' and " +
                                  " LIST_VALUE1 is not null and LIST_VALUE1 != ''; ";
                cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Returns, per LIST_VALUE1 of LZ17_4, the sums of LIST_VALUE2 (sm1) and LIST_VALUE3 (sm2).
        /// Repeated source rows are each counted, so two rows (X,'10','3') give 20 and 6.
        /// </summary>
        public void SelectList_17_4_1_990(Guid docId, int partId, out OiDataTable tab, string dbName = null, string tabNo = null)
        {
            using (var ctx = ConnectionManager<NpgsqlConnection>.GetManager("B2PgDbContext"))
            {

                var cmd = ctx.Connection.CreateCommand();
                cmd.CommandType = CommandType.Text;
                cmd.CommandTimeout = 0;
                cmd.CommandType = CommandType.Text;
                cmd.CommandText = @"SELECT list_value1 tp1, sum(case when list_value2 = '' then '0' else coalesce(list_value2, '0') end::decimal(30,8)) sm1, 
 sum(case when list_value3 = '' then '0' else coalesce(list_value3, '0') end::decimal(30,8)) sm2
 from " + BigDataControlClass.GetTableCalcName(dbName, tabNo) +
                         " where LIST_NAME= 'LZ17_4' group by LIST_VALUE1;";
                var reader = cmd.ExecuteReader();
                tab = new OiDataTable("tp1", typeof(string), "sm1", typeof(decimal), "sm2", typeof(decimal));
                while (reader.Read())
                {

                    tab.AddRow(new object[]{
                        reader["tp1"], 
                        reader["sm1"],
                        reader["sm2"]
                    });
                }
                reader.Close();

            }
        }

        /// <summary>
        /// Runs BDCalc_UpdateListData_02_3 inside man's transaction and sends paramList as parallel
        /// key and value arrays.
        /// </summary>
        public void V00_990(Guid docId, int partId, string dbName = null, string tabNo = null,
            List<TwoString> paramList = null,
            TransactionManager<NpgsqlConnection, NpgsqlTransaction> man = null)
        {
            using (var cmd = man.Connection.CreateCommand())
            {
                cmd.Transaction = man.Transaction;
                cmd.CommandTimeout = 0;
                cmd.CommandType = CommandType.Text;
                cmd.CommandText = "call BDCalc_UpdateListData_02_3(@docId, @partId, @DbName, @TbNo, @Params_k, @Params_v);";
                cmd.Parameters.Clear();
                cmd.Parameters.Add("@docId", NpgsqlTypes.NpgsqlDbType.Uuid).Value = docId;
                cmd.Parameters.Add("@partId", NpgsqlTypes.NpgsqlDbType.Integer).Value = partId;
                cmd.Parameters.Add("@DbName", NpgsqlTypes.NpgsqlDbType.Varchar, 50).Value = dbName ?? string.Empty;
                cmd.Parameters.Add("@TbNo", NpgsqlTypes.NpgsqlDbType.Varchar, 50).Value = tabNo ?? string.Empty;
                cmd.Parameters.Add("@Params_k", NpgsqlTypes.NpgsqlDbType.Array | NpgsqlTypes.NpgsqlDbType.Text).Value = paramList.Select(s => s.Value_K).ToArray();
                cmd.Parameters.Add("@Params_v", NpgsqlTypes.NpgsqlDbType.Array | NpgsqlTypes.NpgsqlDbType.Text).Value = paramList.Select(s => s.Value_V).ToArray();
                cmd.ExecuteNonQuery();

            }
        }

        /// <summary>
        /// Issues the same nine-field pivot as V_SelectList_LZ2_1078 (columns 3, 22, 16, 12, 23,
        /// 24, 25, 1 and 2) and keeps the grid rows whose columns 3 and 16 are not empty.
        /// </summary>
        public void V_SelectList_LZ2_990(Guid docId, int partId, out OiDataTable tab, string dbName = null, string tabNo = null)
        {
            using (var ctx = ConnectionManager<NpgsqlConnection>.GetManager("B2PgDbContext"))
            {

                var cmd = ctx.Connection.CreateCommand();
                cmd.CommandType = CommandType.Text;
                cmd.CommandTimeout = 0;
                cmd.CommandType = CommandType.Text;
                cmd.CommandText = @"select * from ( SELECT  row_id, COALESCE(MAX(CASE WHEN col_num = 3 THEN cell_value END), null) col1, 
COALESCE(MAX(CASE WHEN col_num = 22 THEN cell_value END), null) col2, 
COALESCE(MAX(CASE WHEN col_num = 16 THEN cell_value END), null) col3, 
COALESCE(MAX(CASE WHEN col_num = 12 THEN cell_value END), null) col4, 
COALESCE(MAX(CASE WHEN col_num = 23 THEN cell_value END), null) col5, 
COALESCE(MAX(CASE WHEN col_num = 24 THEN cell_value END), null) col6,
COALESCE(MAX(CASE WHEN col_num = 25 THEN cell_value END), null) col7,
COALESCE(MAX(CASE WHEN col_num = 1 THEN cell_value END), null) col8,
COALESCE(MAX(CASE WHEN col_num = 2 THEN cell_value END), null) col9 " +
                    " FROM " + BigDataControlClass.GetTableCellName(dbName, tabNo) + " cc, " +
                    BigDataControlClass.GetTableRowName(dbName, tabNo) + " rr " +
                    " where  cc.ROW_ID = rr.ID and rr.PART_ID = " + partId + " group by ROW_ID) inns " +
                    " where not BDCalc_IsEmpty(col1) and  not BDCalc_IsEmpty(col3);";
                var reader = cmd.ExecuteReader();
                tab = new OiDataTable("col1", typeof(string), "col2", typeof(string), "col3", typeof(string), "col4", typeof(string)
                    , "col5", typeof(string), "col6", typeof(string), "col7", typeof(string), "col8", typeof(string), "col9", typeof(string));
                while (reader.Read())
                {

                    tab.AddRow(new object[]{
                    reader["col1"],
                    reader["col2"],
                    reader["col3"],
                    reader["col4"],
                    reader["col5"],
                    reader["col6"],
                    reader["col7"],
                    reader["col8"],
                    reader["col9"]
                    });
                }
                reader.Close();

            }
        }


        /// <summary>
        /// Uses the nine-field LZ2 pivot with only column 3 required, so it returns a superset of
        /// V_SelectList_LZ2_990's rows for the same part.
        /// </summary>
        public void V_SelectList_LZ7_990(Guid docId, int partId, out OiDataTable tab, string dbName = null, string tabNo = null)
        {
            using (var ctx = ConnectionManager<NpgsqlConnection>.GetManager("B2PgDbContext"))
            {

                var cmd = ctx.Connection.CreateCommand();
                cmd.CommandType = CommandType.Text;
                cmd.CommandTimeout = 0;
                cmd.CommandType = CommandType.Text;
                cmd.CommandText = @"select * from ( SELECT  row_id, COALESCE(MAX(CASE WHEN col_num = 3 THEN cell_value END), null) col1, 
COALESCE(MAX(CASE WHEN col_num = 22 THEN cell_value END), null) col2, 
COALESCE(MAX(CASE WHEN col_num = 16 THEN cell_value END), null) col3, 
COALESCE(MAX(CASE WHEN col_num = 12 THEN cell_value END), null) col4, 
COALESCE(MAX(CASE WHEN col_num = 23 THEN cell_value END), null) col5, 
COALESCE(MAX(CASE WHEN col_num = 24 THEN cell_value END), null) col6,
COALESCE(MAX(CASE WHEN col_num = 25 THEN cell_value END), null) col7,
COALESCE(MAX(CASE WHEN col_num = 1 THEN cell_value END), null) col8,
COALESCE(MAX(CASE WHEN col_num = 2 THEN cell_value END), null) col9 " +
                    " FROM " + BigDataControlClass.GetTableCellName(dbName, tabNo) + " cc, " +
                    BigDataControlClass.GetTableRowName(dbName, tabNo) + " rr " +
                    " where  cc.ROW_ID = rr.ID and rr.PART_ID = " + partId + " group by ROW_ID) inns " +
                    " where  not BDCalc_IsEmpty(col1);";
                var reader = cmd.ExecuteReader();
                tab = new OiDataTable("col1", typeof(string), "col2", typeof(string), "col3", typeof(string), "col4", typeof(string)
                    , "col5", typeof(string), "col6", typeof(string), "col7", typeof(string), "col8", typeof(string), "col9", typeof(string));
                while (reader.Read())
                {

                    tab.AddRow(new object[]{
                    reader["col1"],
                    reader["col2"],
                    reader["col3"],
                    reader["col4"],
                    reader["col5"],
                    reader["col6"],
                    reader["col7"],
                    reader["col8"],
                    reader["col9"]
                    });
                }
                reader.Close();

            }
        }

        /// <summary>
        /// Returns columns 1, 2 and 3 of each grid row in the part where all three are non-empty.
        /// </summary>
        public void V_SelectList_LZ4_990(Guid docId, int partId, out OiDataTable tab, string dbName = null, string tabNo = null)
        {
            using (var ctx = ConnectionManager<NpgsqlConnection>.GetManager("B2PgDbContext"))
            {

                var cmd = ctx.Connection.CreateCommand();
                cmd.CommandType = CommandType.Text;
                cmd.CommandTimeout = 0;
                cmd.CommandType = CommandType.Text;
                cmd.CommandText = @"select * from ( SELECT  row_id, COALESCE(MAX(CASE WHEN col_num = 1 THEN cell_value END), null) col1, 
COALESCE(MAX(CASE WHEN col_num = 2 THEN cell_value END), null) col2, 
COALESCE(MAX(CASE WHEN col_num = 3 THEN cell_value END), null) col3 " +
                    " FROM " + BigDataControlClass.GetTableCellName(dbName, tabNo) + " cc, " +
                    BigDataControlClass.GetTableRowName(dbName, tabNo) + " rr " +
                    " where  cc.ROW_ID = rr.ID and rr.PART_ID = " + partId + " group by ROW_ID) inns " +
                    " where   " +
                    " not BDCalc_IsEmpty(col1) and not BDCalc_IsEmpty(col2) and not BDCalc_IsEmpty(col3);";
                var reader = cmd.ExecuteReader();
                tab = new OiDataTable("col1", typeof(string), "col2", typeof(string), "col3", typeof(string));
                while (reader.Read())
                {

                    tab.AddRow(new object[]{
                    reader["col1"],
                    reader["col2"],
                    reader["col3"]
                    });
                }
                reader.Close();

            }
        }

        /// <summary>
        /// Returns columns 3, 16, 12 and 23 of the grid rows with a non-empty column 3.
        /// </summary>
        public void V_SelectList_PR2_990(Guid docId, int partId, out OiDataTable tab, string dbName = null, string tabNo = null)
        {
            using (var ctx = ConnectionManager<NpgsqlConnection>.GetManager("B2PgDbContext"))
            {

                var cmd = ctx.Connection.CreateCommand();
                cmd.CommandType = CommandType.Text;
                cmd.CommandTimeout = 0;
                cmd.CommandType = CommandType.Text;
                cmd.CommandText = @"select * from ( SELECT  row_id, COALESCE(MAX(CASE WHEN col_num = 3 THEN cell_value END), null) col1, 
COALESCE(MAX(CASE WHEN col_num = 16 THEN cell_value END), null) col2, 
COALESCE(MAX(CASE WHEN col_num = 12 THEN cell_value END), null) col3, 
COALESCE(MAX(CASE WHEN col_num = 23 THEN cell_value END), null) col4 
" +
                    " FROM " + BigDataControlClass.GetTableCellName(dbName, tabNo) + " cc, " +
                    BigDataControlClass.GetTableRowName(dbName, tabNo) + " rr " +
                    " where  cc.ROW_ID = rr.ID and rr.PART_ID = " + partId + " group by ROW_ID) inns " +
                    " where  not BDCalc_IsEmpty(col1);";
                var reader = cmd.ExecuteReader();
                tab = new OiDataTable("col1", typeof(string), "col2", typeof(string), "col3", typeof(string), "col4", typeof(string));
                while (reader.Read())
                {

                    tab.AddRow(new object[]{
                    reader["col1"],
                    reader["col2"],
                    reader["col3"],
                    reader["col4"]

                    });
                }
                reader.Close();

            }
        }

        /// <summary>
        /// Returns columns 3, 16, 25 and 22 of the grid rows whose column 25 is exactly '1' and
        /// whose column 16 is non-empty.
        /// </summary>
        public void V_SelectList_LZ5_990(Guid docId, int partId, out OiDataTable tab, string dbName = null, string tabNo = null)
        {
            using (var ctx = ConnectionManager<NpgsqlConnection>.GetManager("B2PgDbContext"))
            {

                var cmd = ctx.Connection.CreateCommand();
                cmd.CommandType = CommandType.Text;
                cmd.CommandTimeout = 0;
                cmd.CommandType = CommandType.Text;
                cmd.CommandText = @"select * from ( SELECT  row_id, COALESCE(MAX(CASE WHEN col_num = 3 THEN cell_value END), null) col1, 
COALESCE(MAX(CASE WHEN col_num = 16 THEN cell_value END), null) col2, 
COALESCE(MAX(CASE WHEN col_num = 25 THEN cell_value END), null) col3, 
COALESCE(MAX(CASE WHEN col_num = 22 THEN cell_value END), null) col4 
" +
                    " FROM " + BigDataControlClass.GetTableCellName(dbName, tabNo) + " cc, " +
                    BigDataControlClass.GetTableRowName(dbName, tabNo) + " rr " +
                    " where  cc.ROW_ID = rr.ID and rr.PART_ID = " + partId + " group by ROW_ID) inns " +
                    " where not BDCalc_IsEmpty(col2) and  not BDCalc_IsEmpty(col3) and col3= '1';";
                var reader = cmd.ExecuteReader();
                tab = new OiDataTable("col1", typeof(string), "col2", typeof(string), "col3", typeof(string), "col4", typeof(string));
                while (reader.Read())
                {

                    tab.AddRow(new object[]{
                    reader["col1"],
                    reader["col2"],
                    reader["col3"],
                    reader["col4"]

                    });
                }
                reader.Close();

            }
        }

        /// <summary>
        /// Returns columns 1 and 17 of the grid rows with a non-empty column 1; the DISTINCT also
        /// sees row_id, so repeated pairs from different grid rows remain.
        /// </summary>
        public void V_SelectList_PR3_990(Guid docId, int partId, out OiDataTable tab, string dbName = null, string tabNo = null)
        {
            using (var ctx = ConnectionManager<NpgsqlConnection>.GetManager("B2PgDbContext"))
            {

                var cmd = ctx.Connection.CreateCommand();
                cmd.CommandType = CommandType.Text;
                cmd.CommandTimeout = 0;
                cmd.CommandType = CommandType.Text;
                cmd.CommandText = @"select DISTINCT * from ( SELECT  row_id, COALESCE(MAX(CASE WHEN col_num = 1 THEN cell_value END), null) col1, 
COALESCE(MAX(CASE WHEN col_num = 17 THEN cell_value END), null) col2 
" +
                    " FROM " + BigDataControlClass.GetTableCellName(dbName, tabNo) + " cc, " +
                    BigDataControlClass.GetTableRowName(dbName, tabNo) + " rr " +
                    " where  cc.ROW_ID = rr.ID and rr.PART_ID = " + partId + " group by ROW_ID) inns " +
                    " where  not BDCalc_IsEmpty(col1);";
                var reader = cmd.ExecuteReader();
                tab = new OiDataTable("col1", typeof(string), "col2", typeof(string));
                while (reader.Read())
                {

                    tab.AddRow(new object[]{
                    reader["col1"],
                    reader["col2"]

                    });
                }
                reader.Close();

            }
        }


        /// <summary>
        /// Returns the non-empty column 1 values of the part, one per grid row.
        /// </summary>
        public void V_SelectList_PR4_990(Guid docId, int partId, out OiDataTable tab, string dbName = null, string tabNo = null)
        {
            using (var ctx = ConnectionManager<NpgsqlConnection>.GetManager("B2PgDbContext"))
            {

                var cmd = ctx.Connection.CreateCommand();
                cmd.CommandType = CommandType.Text;
                cmd.CommandTimeout = 0;
                cmd.CommandType = CommandType.Text;
                cmd.CommandText = @"select * from ( SELECT  row_id, COALESCE(MAX(CASE WHEN col_num = 1 THEN cell_value END), null) col1 
" +
                    " FROM " + BigDataControlClass.GetTableCellName(dbName, tabNo) + " cc, " +
                    BigDataControlClass.GetTableRowName(dbName, tabNo) + " rr " +
                    " where  cc.ROW_ID = rr.ID and rr.PART_ID = " + partId + " group by ROW_ID) inns " +
                    " where  not BDCalc_IsEmpty(col1);";
                var reader = cmd.ExecuteReader();
                tab = new OiDataTable("col1", typeof(string));
                while (reader.Read())
                {

                    tab.AddRow(new object[]{
                    reader["col1"]
                    });
                }
                reader.Close();

            }
        }


        /// <summary>
        /// Returns column 5 as col1 and column 1 as col2 for the grid rows whose column 5 is
        /// non-empty.
        /// </summary>
        public void V_SelectList_LP41_990(Guid docId, int partId, out OiDataTable tab, string dbName = null, string tabNo = null)
        {
            using (var ctx = ConnectionManager<NpgsqlConnection>.GetManager("B2PgDbContext"))
            {

                var cmd = ctx.Connection.CreateCommand();
                cmd.CommandType = CommandType.Text;
                cmd.CommandTimeout = 0;
                cmd.CommandType = CommandType.Text;
                cmd.CommandText = @"select * from ( SELECT  row_id, COALESCE(MAX(CASE WHEN col_num = 5 THEN cell_value END), null) col1, 
COALESCE(MAX(CASE WHEN col_num = 1 THEN cell_value END), null) col2 
" +
                    " FROM " + BigDataControlClass.GetTableCellName(dbName, tabNo) + " cc, " +
                    BigDataControlClass.GetTableRowName(dbName, tabNo) + " rr " +
                    " where  cc.ROW_ID = rr.ID and rr.PART_ID = " + partId + " group by ROW_ID) inns " +
                    " where  not BDCalc_IsEmpty(col1);";
                var reader = cmd.ExecuteReader();
                tab = new OiDataTable("col1", typeof(string), "col2", typeof(string));
                while (reader.Read())
                {

                    tab.AddRow(new object[]{
                    reader["col1"],
                    reader["col2"]


                    });
                }
                reader.Close();

            }
        }



        /// <summary>
        /// Returns columns 3, 22 and 16 for the grid rows whose column 3 is non-empty.
        /// </summary>
        public void V_SelectList_LP2_990(Guid docId, int partId, out OiDataTable tab, string dbName = null, string tabNo = null)
        {
            using (var ctx = ConnectionManager<NpgsqlConnection>.GetManager("B2PgDbContext"))
            {

                var cmd = ctx.Connection.CreateCommand();
                cmd.CommandType = CommandType.Text;
                cmd.CommandTimeout = 0;
                cmd.CommandType = CommandType.Text;
                cmd.CommandText = @"select * from ( SELECT  row_id, COALESCE(MAX(CASE WHEN col_num = 3 THEN cell_value END), null) col1, 
COALESCE(MAX(CASE WHEN col_num = 22 THEN cell_value END), null) col2, 
COALESCE(MAX(CASE WHEN col_num = 16 THEN cell_value END), null) col3 
" +
                    " FROM " + BigDataControlClass.GetTableCellName(dbName, tabNo) + " cc, " +
                    BigDataControlClass.GetTableRowName(dbName, tabNo) + " rr " +
                    " where  cc.ROW_ID = rr.ID and rr.PART_ID = " + partId + " group by ROW_ID) inns " +
                    " where  not BDCalc_IsEmpty(col1);";
                var reader = cmd.ExecuteReader();
                tab = new OiDataTable("col1", typeof(string), "col2", typeof(string), "col3", typeof(string));
                while (reader.Read())
                {

                    tab.AddRow(new object[]{
                    reader["col1"],
                    reader["col2"],
                    reader["col3"]
                    });
                }
                reader.Close();

            }
        }



        /// <summary>
        /// Appends to LZ4 every ALL_&lt;partId&gt; row whose LIST_VALUE1, 2 and 3 are all neither
        /// null nor empty text, copying those three values. The test is plain comparison, so a
        /// value made of spaces passes. There is no distinct.
        /// </summary>
        public void CreateLz4_844(Guid docId, int partId, string dbName = null,
           string tabNo = null,
           TransactionManager<NpgsqlConnection, NpgsqlTransaction> man = null)
        {
            using (var cmd = man.Connection.CreateCommand())
            {
                cmd.Transaction = man.Transaction;
                cmd.CommandTimeout = 0;
                cmd.CommandType = CommandType.Text;
                // Each value needs both checks, since comparing a null with '' yields null rather
                // than true and would not reject the row on its own.
                cmd.CommandText = " insert into " + BigDataControlClass.GetTableCalcName(dbName, tabNo) +
                                  " (LIST_NAME, LIST_VALUE1, LIST_VALUE2, LIST_VALUE3 )  select 'LZ4', LIST_VALUE1, LIST_VALUE2, LIST_VALUE3   " +
                                  " from " + BigDataControlClass.GetTableCalcName(dbName, tabNo) +
                                  " where LIST_NAME = 'ALL_"+partId+"' and " +
                                  " LIST_VALUE1 is not null and LIST_VALUE1 != '' and " +
                                  " LIST_VALUE2 is not null and LIST_VALUE2 != '' and " +
                                  " LIST_VALUE3 is not null and LIST_VALUE3 != ''; ";
                cmd.ExecuteNonQuery();
            }
        }
        /// <summary>
        /// Calls BDCalc_UpdateListData_02_1, the procedure without a suffix, rather than the _1078
        /// or _990 ones, with the same argument list.
        /// </summary>
        public void UpdateListData_02_1_844(Guid docId, int partId, string dbName = null, string tabNo = null,
            List<TwoString> paramList = null, TransactionManager<NpgsqlConnection, NpgsqlTransaction> man = null)
        {
            using (var cmd = man.Connection.CreateCommand())
            {
                cmd.Transaction = man.Transaction;
                cmd.CommandTimeout = 0;
                cmd.CommandType = CommandType.Text;
                cmd.CommandText = "call BDCalc_UpdateListData_02_1(@docId, @partId, @DbName, @TbNo, @Params_k, @Params_v);";
                cmd.Parameters.Clear();
                cmd.Parameters.Add("@docId", NpgsqlTypes.NpgsqlDbType.Uuid).Value = docId;
                cmd.Parameters.Add("@partId", NpgsqlTypes.NpgsqlDbType.Integer).Value = partId;
                cmd.Parameters.Add("@DbName", NpgsqlTypes.NpgsqlDbType.Varchar, 50).Value = dbName ?? string.Empty;
                cmd.Parameters.Add("@TbNo", NpgsqlTypes.NpgsqlDbType.Varchar, 50).Value = tabNo ?? string.Empty;
                cmd.Parameters.Add("@Params_k", NpgsqlTypes.NpgsqlDbType.Array | NpgsqlTypes.NpgsqlDbType.Text).Value = paramList.Select(s => s.Value_K).ToArray();
                cmd.Parameters.Add("@Params_v", NpgsqlTypes.NpgsqlDbType.Array | NpgsqlTypes.NpgsqlDbType.Text).Value = paramList.Select(s => s.Value_V).ToArray();
                cmd.ExecuteNonQuery();

            }
        }


        /// <summary>
        /// Builds LZ2 from ALL_&lt;partId&gt;: for the rows in which columns 3, 22 and 16 pass
        /// BDCalc_IsEmpty, it writes values 3, 22, 16, 12, 23, 24, 25, 1 and 2 into LIST_VALUE1 to
        /// 9. LZ2's LIST_VALUE7 therefore holds ALL's LIST_VALUE25, the value that CreateLz3_844,
        /// SelectList_01_1_844 and SetDynamicRow_LZ2_70_844 compare with '1' or '3'.
        /// </summary>
        public void CreateLz2_844(Guid docId, int partId, string dbName = null, string tabNo = null,
            TransactionManager<NpgsqlConnection, NpgsqlTransaction> man = null)
        {
            using (var cmd = man.Connection.CreateCommand())
            {
                cmd.Transaction = man.Transaction;
                cmd.CommandTimeout = 0;
                cmd.CommandType = CommandType.Text;
                // There is no distinct, so repeated ALL rows stay repeated in LZ2 and are each
                // counted by SelectList_01_1_844.
                cmd.CommandText = " insert into " + BigDataControlClass.GetTableCalcName(dbName, tabNo) +
                                  " (LIST_NAME, LIST_VALUE1, LIST_VALUE2, LIST_VALUE3, LIST_VALUE4, LIST_VALUE5, LIST_VALUE6, LIST_VALUE7, LIST_VALUE8, LIST_VALUE9 )  select 'LZ2', LIST_VALUE3, LIST_VALUE22, LIST_VALUE16, LIST_VALUE12, LIST_VALUE23, LIST_VALUE24, LIST_VALUE25, LIST_VALUE1, LIST_VALUE2   " +
                                  " from " + BigDataControlClass.GetTableCalcName(dbName, tabNo) +
                                  " where LIST_NAME = 'ALL_" + partId + "' and " +
                                  " not BDCalc_IsEmpty(LIST_VALUE3) and  not BDCalc_IsEmpty(LIST_VALUE22) and  not BDCalc_IsEmpty(LIST_VALUE16); ";
                cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Appends to LZ3 the distinct LZ2 rows with LIST_VALUE7 of '1' or '3' and non-empty values
        /// 6, 3 and 5, copying values 6, 3, 5, 8 and 9. Through CreateLz2_844, these are ALL
        /// columns 24, 16, 23, 1 and 2 of the ALL rows whose LIST_VALUE25 is '1' or '3'.
        /// CreateLz2_844 must run first.
        /// </summary>
        public void CreateLz3_844(Guid docId, int partId, string dbName = null, string tabNo = null,
            TransactionManager<NpgsqlConnection, NpgsqlTransaction> man = null)
        {
            using (var cmd = man.Connection.CreateCommand())
            {
                cmd.Transaction = man.Transaction;
                cmd.CommandTimeout = 0;
                cmd.CommandType = CommandType.Text;
                // The parentheses around the two LIST_VALUE7 tests matter: without them, and
                // binding tighter than or, would let any LZ2 row with '3' through, whatever its
                // other values.
                cmd.CommandText = " insert into " + BigDataControlClass.GetTableCalcName(dbName, tabNo) +
                                  " (LIST_NAME, LIST_VALUE1, LIST_VALUE2, LIST_VALUE3, LIST_VALUE4, LIST_VALUE5 )  select distinct 'LZ3', LIST_VALUE6, LIST_VALUE3, LIST_VALUE5, LIST_VALUE8, LIST_VALUE9   " +
                                  " from " + BigDataControlClass.GetTableCalcName(dbName, tabNo) +
                                  " where LIST_NAME = 'LZ2' and (LIST_VALUE7 = '1' or LIST_VALUE7 = '3') and  " +
                                  " not BDCalc_IsEmpty(LIST_VALUE6) and  " +
                                  " not BDCalc_IsEmpty(LIST_VALUE3) and  " +
                                  " not BDCalc_IsEmpty(LIST_VALUE5); ";
                cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Returns the distinct LIST_VALUE1 values of LZ5 as a one-column table. LZ5 rows record no
        /// part or list of origin, so values from every source that filled LZ5 are mixed.
        /// </summary>
        public OiDataTable SetDynamicRow_LZ5_01_844(Guid docId, int partId, string dbName = null, string tabNo = null)
        {
            var list = new OiDataTable("col1", typeof(string));
            using (var ctx = ConnectionManager<NpgsqlConnection>.GetManager("B2PgDbContext"))
            {
                
                var cmd = ctx.Connection.CreateCommand();
                cmd.CommandType = CommandType.Text;
                cmd.CommandTimeout = 0;
                cmd.CommandText = "select distinct LIST_VALUE1 from " + BigDataControlClass.GetTableCalcName(dbName, tabNo) +
                    " where LIST_NAME= 'LZ5';";
                var reader = cmd.ExecuteReader();
                while (reader.Read())
                {
                    
                    // PostgreSQL folds the unquoted LIST_VALUE1 to list_value1; reading it by the
                    // upper-case name relies on Npgsql's case-insensitive fallback when looking up
                    // column names.
                    list.AddRow(new object[]{
                    reader["LIST_VALUE1"]
                    });
                    
                }
                reader.Close();
                
            }
            return list;
        }

        /// <summary>
        /// Makes the same two-step append to LZ5 as CreateLz5_990, but with three values (ALL 3, 16
        /// and 25) and with distinct on the first step. The list2 copy takes LIST_VALUE1 to 3 of
        /// that list. SetDynamicRow_LZ5_01_844 then reads LIST_VALUE1.
        /// </summary>
        public void CreateLz5_844(Guid docId, int partId, string dbName = null,
            string tabNo = null, string list2 = null,
            TransactionManager<NpgsqlConnection, NpgsqlTransaction> man = null)
        {
            using (var cmd = man.Connection.CreateCommand())
            {
                cmd.Transaction = man.Transaction;
                cmd.CommandTimeout = 0;
                cmd.CommandType = CommandType.Text;
                cmd.CommandText = " insert into " + BigDataControlClass.GetTableCalcName(dbName, tabNo) +
                                  " (LIST_NAME, LIST_VALUE1, LIST_VALUE2, LIST_VALUE3 )  select distinct 'LZ5', LIST_VALUE3, LIST_VALUE16, LIST_VALUE25   " +
                                  " from " + BigDataControlClass.GetTableCalcName(dbName, tabNo) +
                                  " where LIST_NAME = 'ALL_"+partId+"' and LIST_VALUE25 = '1' and  " +
                                  " not BDCalc_IsEmpty(LIST_VALUE16) and  " +
                                  " not BDCalc_IsEmpty(LIST_VALUE3);";
                cmd.ExecuteNonQuery();
                if (!String.IsNullOrWhiteSpace(list2))
                {
                    cmd.CommandText = " insert into " + BigDataControlClass.GetTableCalcName(dbName, tabNo) +
                                  " (LIST_NAME, LIST_VALUE1, LIST_VALUE2, LIST_VALUE3 )  select 'LZ5', LIST_VALUE1, LIST_VALUE2, LIST_VALUE3   " +
                                  " from " + BigDataControlClass.GetTableCalcName(dbName, tabNo) +
                                  " where LIST_NAME = @list2;";
                    cmd.Parameters.AddWithValue("list2", list2);
                    cmd.ExecuteNonQuery();
                }
                 
            }
        }

        /// <summary>
        /// Sums LZ2's LIST_VALUE3 per pair of LIST_VALUE1 and LIST_VALUE2 over the rows with
        /// LIST_VALUE7 = '1'. Through CreateLz2_844, that is ALL column 16 summed per ALL columns 3
        /// and 22, over the rows whose column 25 is '1'. Rows with '3', which CreateLz3_844
        /// accepts, are left out here.
        /// </summary>
        public void SelectList_01_1_844(Guid docId, int partId, out OiDataTable tab, string dbName = null, string tabNo = null)
        {
            using (var ctx = ConnectionManager<NpgsqlConnection>.GetManager("B2PgDbContext"))
            {
                
                var cmd = ctx.Connection.CreateCommand();
                cmd.CommandType = CommandType.Text;
                cmd.CommandTimeout = 0;
                cmd.CommandType = CommandType.Text;
                cmd.CommandText = "SELECT list_value1 tp1, list_value2 tp2,  sum(case when list_value3 = '' then '0' else coalesce(list_value3, '0') end::decimal(30,8)) sm from " + BigDataControlClass.GetTableCalcName(dbName, tabNo) +
                         " where LIST_NAME= 'LZ2' and LIST_VALUE7 = '1' group by LIST_VALUE1, list_value2;";
                var reader = cmd.ExecuteReader();
                tab = new OiDataTable("tp1", typeof(string), "tp2", typeof(string), "sm", typeof(decimal));
                while (reader.Read())
                {
                    
                    tab.AddRow(new object[]{
                        reader["tp1"], 
                        reader["tp2"], 
                        reader["sm"]
                    });
                }
                reader.Close();
                
            }
 
        }


        /// <summary>
        /// Returns the distinct (LIST_VALUE5, LIST_VALUE6) pairs of the LZ2 rows with LIST_VALUE7
        /// '1' or '3' and a non-empty LIST_VALUE6, as col1 and col2. SelectList_70_1_844 groups by
        /// the same pairs but in reverse order: its tp1 is LZ2 value 6 and its tp2 is LZ2 value 5.
        /// </summary>
        public OiDataTable SetDynamicRow_LZ2_70_844(Guid docId, int partId, string dbName = null, string tabNo = null)
        {
            var list = new OiDataTable("col1", typeof(string), "col2", typeof(string));
            using (var ctx = ConnectionManager<NpgsqlConnection>.GetManager("B2PgDbContext"))
            {

                var cmd = ctx.Connection.CreateCommand();
                cmd.CommandType = CommandType.Text;
                cmd.CommandTimeout = 0;
                cmd.CommandText = "select distinct LIST_VALUE5 col1, LIST_VALUE6 col2 from " + BigDataControlClass.GetTableCalcName(dbName, tabNo) +
                    " where LIST_NAME= 'LZ2' and (LIST_VALUE7 = '1' or LIST_VALUE7 = '3') and  not BDCalc_IsEmpty(LIST_VALUE6); ";
                var reader = cmd.ExecuteReader();
                while (reader.Read())
                {

                    list.AddRow(new object[]{
                    reader["col1"] ,reader["col2"]
                    });

                }
                reader.Close();

            }
            return list;
        }

        /// <summary>
        /// Sums LZ3's LIST_VALUE2 per LIST_VALUE1 and LIST_VALUE3, which through CreateLz3_844 is
        /// LZ2 value 3 per LZ2 values 6 (tp1) and 5 (tp2). Because that insert used distinct, LZ2
        /// rows equal in values 6, 3, 5, 8 and 9 add their amount once.
        /// </summary>
        public void SelectList_70_1_844(Guid docId, int partId, out OiDataTable tab, string dbName = null, string tabNo = null)
        {
            using (var ctx = ConnectionManager<NpgsqlConnection>.GetManager("B2PgDbContext"))
            {

                var cmd = ctx.Connection.CreateCommand();
                cmd.CommandType = CommandType.Text;
                cmd.CommandTimeout = 0;
                cmd.CommandType = CommandType.Text;
                cmd.CommandText = "SELECT list_value1 tp1, list_value3 tp2,  sum(case when list_value2 = '' then '0' else coalesce(list_value2, '0') end::decimal(30,8)) sm from " + BigDataControlClass.GetTableCalcName(dbName, tabNo) +
                         " where LIST_NAME= 'LZ3' group by LIST_VALUE1, list_value3;";
                var reader = cmd.ExecuteReader();
                tab = new OiDataTable("tp1", typeof(string), "tp2", typeof(string), "sm", typeof(decimal));
                while (reader.Read())
                {

                    tab.AddRow(new object[]{
                        reader["tp1"], 
                        reader["tp2"], 
                        reader["sm"]
                    });
                }
                reader.Close();

            }
        }

        /// <summary>
        /// Appends to LZ8 the distinct ALL_&lt;partId&gt; rows whose values 2, 1, 27 and 26 all
        /// pass BDCalc_IsEmpty, stored in that order, so LZ8's LIST_VALUE1 holds ALL value 2 and
        /// LIST_VALUE2 holds ALL value 1.
        /// </summary>
        public void CreateLz8_844(Guid docId, int partId, string dbName = null, string tabNo = null,
           TransactionManager<NpgsqlConnection, NpgsqlTransaction> man = null)
        {
            using (var cmd = man.Connection.CreateCommand())
            {
                cmd.Transaction = man.Transaction;
                cmd.CommandTimeout = 0;
                cmd.CommandType = CommandType.Text;
                cmd.CommandText = " insert into " + BigDataControlClass.GetTableCalcName(dbName, tabNo) +
                                  " (LIST_NAME, LIST_VALUE1, LIST_VALUE2, LIST_VALUE3, LIST_VALUE4 )  select distinct 'LZ8', LIST_VALUE2, LIST_VALUE1, LIST_VALUE27, LIST_VALUE26   " +
                                  " from " + BigDataControlClass.GetTableCalcName(dbName, tabNo) +
                                  " where LIST_NAME = 'ALL_"+partId+"' and " +
                                  " not BDCalc_IsEmpty(LIST_VALUE2) and  " +
                                  " not BDCalc_IsEmpty(LIST_VALUE1) and " +
                                  " not BDCalc_IsEmpty(LIST_VALUE27) and " +
                                  " not BDCalc_IsEmpty(LIST_VALUE26); ";
                cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Calls BDCalc_UpdateListData_02_2 in man's transaction and sends paramList as parallel
        /// key and value text arrays.
        /// </summary>
        public void UpdateListData_02_2_844(Guid docId, int partId, string dbName = null, string tabNo = null,
            List<TwoString> paramList = null, TransactionManager<NpgsqlConnection, NpgsqlTransaction> man = null)
        {
            using (var cmd = man.Connection.CreateCommand())
            {
                cmd.Transaction = man.Transaction;
                cmd.CommandTimeout = 0;
                cmd.CommandType = CommandType.Text;
                cmd.CommandText = "call BDCalc_UpdateListData_02_2(@docId, @partId, @DbName, @TbNo, @Params_k, @Params_v);";
                cmd.Parameters.Clear();
                cmd.Parameters.Add("@docId", NpgsqlTypes.NpgsqlDbType.Uuid).Value = docId;
                cmd.Parameters.Add("@partId", NpgsqlTypes.NpgsqlDbType.Integer).Value = partId;
                cmd.Parameters.Add("@DbName", NpgsqlTypes.NpgsqlDbType.Varchar, 50).Value = dbName ?? string.Empty;
                cmd.Parameters.Add("@TbNo", NpgsqlTypes.NpgsqlDbType.Varchar, 50).Value = tabNo ?? string.Empty;
                cmd.Parameters.Add("@Params_k", NpgsqlTypes.NpgsqlDbType.Array|NpgsqlTypes.NpgsqlDbType.Text).Value = paramList.Select(s=>s.Value_K).ToArray();
                cmd.Parameters.Add("@Params_v", NpgsqlTypes.NpgsqlDbType.Array|NpgsqlTypes.NpgsqlDbType.Text).Value = paramList.Select(s => s.Value_V).ToArray();
                cmd.ExecuteNonQuery();

            }
        }

        /// <summary>
        /// Calls BDCalc_UpdateListData_03_1 with the same six arguments; a null paramList fails in
        /// Select before the call is sent.
        /// </summary>
        public void UpdateListData_03_1_844(Guid docId, int partId, string dbName = null, string tabNo = null,
    List<TwoString> paramList = null, TransactionManager<NpgsqlConnection, NpgsqlTransaction> man = null)
        {
            using (var cmd = man.Connection.CreateCommand())
            {
                cmd.Transaction = man.Transaction;
                cmd.CommandTimeout = 0;
                cmd.CommandType = CommandType.Text;
                cmd.CommandText = "call BDCalc_UpdateListData_03_1(@docId, @partId, @DbName, @TbNo, @Params_k, @Params_v);";
                cmd.Parameters.Clear();
                cmd.Parameters.Add("@docId", NpgsqlTypes.NpgsqlDbType.Uuid).Value = docId;
                cmd.Parameters.Add("@partId", NpgsqlTypes.NpgsqlDbType.Integer).Value = partId;
                cmd.Parameters.Add("@DbName", NpgsqlTypes.NpgsqlDbType.Varchar, 50).Value = dbName ?? string.Empty;
                cmd.Parameters.Add("@TbNo", NpgsqlTypes.NpgsqlDbType.Varchar, 50).Value = tabNo ?? string.Empty;
                cmd.Parameters.Add("@Params_k", NpgsqlTypes.NpgsqlDbType.Array | NpgsqlTypes.NpgsqlDbType.Text).Value = paramList.Select(s => s.Value_K).ToArray();
                cmd.Parameters.Add("@Params_v", NpgsqlTypes.NpgsqlDbType.Array | NpgsqlTypes.NpgsqlDbType.Text).Value = paramList.Select(s => s.Value_V).ToArray();
                cmd.ExecuteNonQuery();

            }
        }
        /// <summary>
        /// Appends to LZ17 the distinct ALL_&lt;partId&gt; rows with a usable LIST_VALUE1, copying
        /// only values 1, 5, 10, 11 and 16. LIST_VALUE6 is left to its column default, and
        /// SelectList_07_1_844 likewise reads only up to LIST_VALUE5.
        /// </summary>
        public void CreateLz17_844(Guid docId, int partId, string dbName = null, string tabNo = null,
            TransactionManager<NpgsqlConnection, NpgsqlTransaction> man = null)
        {
            using (var cmd = man.Connection.CreateCommand())
            {
                cmd.Transaction = man.Transaction;
                cmd.CommandTimeout = 0;
                cmd.CommandType = CommandType.Text;
                cmd.CommandText = " insert into " + BigDataControlClass.GetTableCalcName(dbName, tabNo) +
                                  " (LIST_NAME, LIST_VALUE1, LIST_VALUE2, LIST_VALUE3, LIST_VALUE4, LIST_VALUE5 )  select distinct 'LZ17', LIST_VALUE1, LIST_VALUE5, LIST_VALUE10, LIST_VALUE11, LIST_VALUE16   " +
                                  " from " + BigDataControlClass.GetTableCalcName(dbName, tabNo) +
                                  " where LIST_NAME = 'ALL_" + partId + "' and " +
                                  " LIST_VALUE1 is not null and LIST_VALUE1 != ''; ";
                cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Sums LZ17's LIST_VALUE2 to 5 per LIST_VALUE1 and returns them as sm2 to sm5, one field
        /// fewer than the _990 and _1078 versions. Through CreateLz17_844 these are ALL values 5,
        /// 10, 11 and 16.
        /// </summary>
        public void SelectList_07_1_844(Guid docId, int partId, out OiDataTable tab, string dbName = null, string tabNo = null)
        {
            using (var ctx = ConnectionManager<NpgsqlConnection>.GetManager("B2PgDbContext"))
            {

                var cmd = ctx.Connection.CreateCommand();
                cmd.CommandType = CommandType.Text;
                cmd.CommandTimeout = 0;
                cmd.CommandType = CommandType.Text;
                cmd.CommandText = @"SELECT list_value1 tp1, sum(case when list_value2 = '' then '0' else coalesce(list_value2, '0') end::decimal(30,8)) sm2, 
 sum(case when list_value3 = '' then '0' else coalesce(list_value3, '0') end::decimal(30,8)) sm3,
sum(case when list_value4 = '' then '0' else coalesce(list_value4, '0') end::decimal(30,8)) sm4, 
 sum(case when list_value5 = '' then '0' else coalesce(list_value5, '0') end::decimal(30,8)) sm5
 from " + BigDataControlClass.GetTableCalcName(dbName, tabNo) +
                         " where LIST_NAME= 'LZ17' group by LIST_VALUE1;";
                var reader = cmd.ExecuteReader();
                tab = new OiDataTable("tp1", typeof(string), "sm2", typeof(decimal), "sm3", typeof(decimal)
                    , "sm4", typeof(decimal), "sm5", typeof(decimal));
                while (reader.Read())
                {

                    tab.AddRow(new object[]{
                        reader["tp1"], 
                        reader["sm2"],
                        reader["sm3"],
                        reader["sm4"],
                        reader["sm5"]
                    });
                }
                reader.Close();

            }
        }

        /// <summary>
        /// Invokes BDCalc_UpdateListData_02_3 exactly as V00_1078 and V00_990 do, within man's
        /// transaction.
        /// </summary>
        public void V00_844(Guid docId, int partId, string dbName = null, string tabNo = null,
            List<TwoString> paramList = null,
            TransactionManager<NpgsqlConnection, NpgsqlTransaction> man = null)
        {
            using (var cmd = man.Connection.CreateCommand())
            {
                cmd.Transaction = man.Transaction;
                cmd.CommandTimeout = 0;
                cmd.CommandType = CommandType.Text;
                cmd.CommandText = "call BDCalc_UpdateListData_02_3(@docId, @partId, @DbName, @TbNo, @Params_k, @Params_v);";
                cmd.Parameters.Clear();
                cmd.Parameters.Add("@docId", NpgsqlTypes.NpgsqlDbType.Uuid).Value = docId;
                cmd.Parameters.Add("@partId", NpgsqlTypes.NpgsqlDbType.Integer).Value = partId;
                cmd.Parameters.Add("@DbName", NpgsqlTypes.NpgsqlDbType.Varchar, 50).Value = dbName ?? string.Empty;
                cmd.Parameters.Add("@TbNo", NpgsqlTypes.NpgsqlDbType.Varchar, 50).Value = tabNo ?? string.Empty;
                cmd.Parameters.Add("@Params_k", NpgsqlTypes.NpgsqlDbType.Array | NpgsqlTypes.NpgsqlDbType.Text).Value = paramList.Select(s => s.Value_K).ToArray();
                cmd.Parameters.Add("@Params_v", NpgsqlTypes.NpgsqlDbType.Array | NpgsqlTypes.NpgsqlDbType.Text).Value = paramList.Select(s => s.Value_V).ToArray();
                cmd.ExecuteNonQuery();

            }
        }

        /// <summary>
        /// Returns the nine-field LZ2 pivot (columns 3, 22, 16, 12, 23, 24, 25, 1 and 2) of the
        /// grid rows with non-empty columns 3 and 16. It reads the grid cells directly, so its
        /// result does not depend on CreateLz2_844 having run.
        /// </summary>
        public void V_SelectList_LZ2_844(Guid docId, int partId, out OiDataTable tab, string dbName = null, string tabNo = null)
        {
            using (var ctx = ConnectionManager<NpgsqlConnection>.GetManager("B2PgDbContext"))
            {
                
                var cmd = ctx.Connection.CreateCommand();
                cmd.CommandType = CommandType.Text;
                cmd.CommandTimeout = 0;
                cmd.CommandType = CommandType.Text;
                cmd.CommandText = @"select * from ( SELECT  row_id, COALESCE(MAX(CASE WHEN col_num = 3 THEN cell_value END), null) col1, 
COALESCE(MAX(CASE WHEN col_num = 22 THEN cell_value END), null) col2, 
COALESCE(MAX(CASE WHEN col_num = 16 THEN cell_value END), null) col3, 
COALESCE(MAX(CASE WHEN col_num = 12 THEN cell_value END), null) col4, 
COALESCE(MAX(CASE WHEN col_num = 23 THEN cell_value END), null) col5, 
COALESCE(MAX(CASE WHEN col_num = 24 THEN cell_value END), null) col6,
COALESCE(MAX(CASE WHEN col_num = 25 THEN cell_value END), null) col7,
COALESCE(MAX(CASE WHEN col_num = 1 THEN cell_value END), null) col8,
COALESCE(MAX(CASE WHEN col_num = 2 THEN cell_value END), null) col9 " +
                    " FROM " + BigDataControlClass.GetTableCellName(dbName, tabNo) +  " cc, " +
                    BigDataControlClass.GetTableRowName(dbName, tabNo) + " rr " +
                    " where  cc.ROW_ID = rr.ID and rr.PART_ID = " + partId + " group by ROW_ID) inns " +
                    " where not BDCalc_IsEmpty(col1) and  not BDCalc_IsEmpty(col3);";
                var reader = cmd.ExecuteReader();
                tab = new OiDataTable("col1", typeof(string), "col2", typeof(string), "col3", typeof(string), "col4", typeof(string)
                    , "col5", typeof(string), "col6", typeof(string), "col7", typeof(string), "col8", typeof(string), "col9", typeof(string));
                while (reader.Read())
                {
                    
                    tab.AddRow(new object[]{
                    reader["col1"],
                    reader["col2"],
                    reader["col3"],
                    reader["col4"],
                    reader["col5"],
                    reader["col6"],
                    reader["col7"],
                    reader["col8"],
                    reader["col9"]
                    });
                }
                reader.Close();
                
            }
        }


        /// <summary>
        /// Returns the same nine fields for each grid row whose column 3 alone is non-empty.
        /// </summary>
        public void V_SelectList_LZ7_844(Guid docId, int partId, out OiDataTable tab, string dbName = null, string tabNo = null)
        {
            using (var ctx = ConnectionManager<NpgsqlConnection>.GetManager("B2PgDbContext"))
            {

                var cmd = ctx.Connection.CreateCommand();
                cmd.CommandType = CommandType.Text;
                cmd.CommandTimeout = 0;
                cmd.CommandType = CommandType.Text;
                cmd.CommandText = @"select * from ( SELECT  row_id, COALESCE(MAX(CASE WHEN col_num = 3 THEN cell_value END), null) col1, 
COALESCE(MAX(CASE WHEN col_num = 22 THEN cell_value END), null) col2, 
COALESCE(MAX(CASE WHEN col_num = 16 THEN cell_value END), null) col3, 
COALESCE(MAX(CASE WHEN col_num = 12 THEN cell_value END), null) col4, 
COALESCE(MAX(CASE WHEN col_num = 23 THEN cell_value END), null) col5, 
COALESCE(MAX(CASE WHEN col_num = 24 THEN cell_value END), null) col6,
COALESCE(MAX(CASE WHEN col_num = 25 THEN cell_value END), null) col7,
COALESCE(MAX(CASE WHEN col_num = 1 THEN cell_value END), null) col8,
COALESCE(MAX(CASE WHEN col_num = 2 THEN cell_value END), null) col9 " +
                    " FROM " + BigDataControlClass.GetTableCellName(dbName, tabNo) + " cc, " +
                    BigDataControlClass.GetTableRowName(dbName, tabNo) + " rr " +
                    " where  cc.ROW_ID = rr.ID and rr.PART_ID = " + partId + " group by ROW_ID) inns " +
                    " where  not BDCalc_IsEmpty(col1);";
                var reader = cmd.ExecuteReader();
                tab = new OiDataTable("col1", typeof(string), "col2", typeof(string), "col3", typeof(string), "col4", typeof(string)
                    , "col5", typeof(string), "col6", typeof(string), "col7", typeof(string), "col8", typeof(string), "col9", typeof(string));
                while (reader.Read())
                {

                    tab.AddRow(new object[]{
                    reader["col1"],
                    reader["col2"],
                    reader["col3"],
                    reader["col4"],
                    reader["col5"],
                    reader["col6"],
                    reader["col7"],
                    reader["col8"],
                    reader["col9"]
                    });
                }
                reader.Close();

            }
        }

        /// <summary>
        /// Returns columns 1, 2 and 3 for the grid rows in which none of the three is empty, the
        /// grid-side counterpart of the filter in CreateLz4_844.
        /// </summary>
        public void V_SelectList_LZ4_844(Guid docId, int partId, out OiDataTable tab, string dbName = null, string tabNo = null)
        {
            using (var ctx = ConnectionManager<NpgsqlConnection>.GetManager("B2PgDbContext"))
            {

                var cmd = ctx.Connection.CreateCommand();
                cmd.CommandType = CommandType.Text;
                cmd.CommandTimeout = 0;
                cmd.CommandType = CommandType.Text;
                cmd.CommandText = @"select * from ( SELECT  row_id, COALESCE(MAX(CASE WHEN col_num = 1 THEN cell_value END), null) col1, 
COALESCE(MAX(CASE WHEN col_num = 2 THEN cell_value END), null) col2, 
COALESCE(MAX(CASE WHEN col_num = 3 THEN cell_value END), null) col3 " +
                    " FROM " + BigDataControlClass.GetTableCellName(dbName, tabNo) + " cc, " +
                    BigDataControlClass.GetTableRowName(dbName, tabNo) + " rr " +
                    " where  cc.ROW_ID = rr.ID and rr.PART_ID = " + partId + " group by ROW_ID) inns " +
                    " where   " +
                    " not BDCalc_IsEmpty(col1) and not BDCalc_IsEmpty(col2) and not BDCalc_IsEmpty(col3);";
                var reader = cmd.ExecuteReader();
                tab = new OiDataTable("col1", typeof(string), "col2", typeof(string), "col3", typeof(string));
                while (reader.Read())
                {

                    tab.AddRow(new object[]{
                    reader["col1"],
                    reader["col2"],
                    reader["col3"]
                    });
                }
                reader.Close();

            }
        }

        /// <summary>
        /// Returns columns 3, 16, 12 and 23 for the grid rows with a non-empty column 3.
        /// </summary>
        public void V_SelectList_PR2_844(Guid docId, int partId, out OiDataTable tab, string dbName = null, string tabNo = null)
        {
            using (var ctx = ConnectionManager<NpgsqlConnection>.GetManager("B2PgDbContext"))
            {

                var cmd = ctx.Connection.CreateCommand();
                cmd.CommandType = CommandType.Text;
                cmd.CommandTimeout = 0;
                cmd.CommandType = CommandType.Text;
                cmd.CommandText = @"select * from ( SELECT  row_id, COALESCE(MAX(CASE WHEN col_num = 3 THEN cell_value END), null) col1, 
COALESCE(MAX(CASE WHEN col_num = 16 THEN cell_value END), null) col2, 
COALESCE(MAX(CASE WHEN col_num = 12 THEN cell_value END), null) col3, 
COALESCE(MAX(CASE WHEN col_num = 23 THEN cell_value END), null) col4 
" +
                    " FROM " + BigDataControlClass.GetTableCellName(dbName, tabNo) + " cc, " +
                    BigDataControlClass.GetTableRowName(dbName, tabNo) + " rr " +
                    " where  cc.ROW_ID = rr.ID and rr.PART_ID = " + partId + " group by ROW_ID) inns " +
                    " where  not BDCalc_IsEmpty(col1);";
                var reader = cmd.ExecuteReader();
                tab = new OiDataTable("col1", typeof(string), "col2", typeof(string), "col3", typeof(string), "col4", typeof(string));
                while (reader.Read())
                {

                    tab.AddRow(new object[]{
                    reader["col1"],
                    reader["col2"],
                    reader["col3"],
                    reader["col4"]

                    });
                }
                reader.Close();

            }
        }

        /// <summary>
        /// Returns only columns 3, 16 and 25, matching the three values CreateLz5_844 stores, for
        /// the grid rows where column 16 is non-empty and column 25 is '1'.
        /// </summary>
        public void V_SelectList_LZ5_844(Guid docId, int partId, out OiDataTable tab, string dbName = null, string tabNo = null)
        {
            using (var ctx = ConnectionManager<NpgsqlConnection>.GetManager("B2PgDbContext"))
            {

                var cmd = ctx.Connection.CreateCommand();
                cmd.CommandType = CommandType.Text;
                cmd.CommandTimeout = 0;
                cmd.CommandType = CommandType.Text;
                cmd.CommandText = @"select * from ( SELECT  row_id, COALESCE(MAX(CASE WHEN col_num = 3 THEN cell_value END), null) col1, 
COALESCE(MAX(CASE WHEN col_num = 16 THEN cell_value END), null) col2, 
COALESCE(MAX(CASE WHEN col_num = 25 THEN cell_value END), null) col3 " +
                    " FROM " + BigDataControlClass.GetTableCellName(dbName, tabNo) + " cc, " +
                    BigDataControlClass.GetTableRowName(dbName, tabNo) + " rr " +
                    " where  cc.ROW_ID = rr.ID and rr.PART_ID = " + partId + " group by ROW_ID) inns " +
                    " where not BDCalc_IsEmpty(col2) and  not BDCalc_IsEmpty(col3) and col3= '1';";
                var reader = cmd.ExecuteReader();
                tab = new OiDataTable("col1", typeof(string), "col2", typeof(string), "col3", typeof(string));
                while (reader.Read())
                {

                    tab.AddRow(new object[]{
                    reader["col1"],
                    reader["col2"],
                    reader["col3"]
                    });
                }
                reader.Close();

            }
        }

        /// <summary>
        /// Returns the pairs of columns 1 and 17 for the grid rows with a non-empty column 1;
        /// because row_id is part of each row, the DISTINCT does not merge grid rows.
        /// </summary>
        public void V_SelectList_PR3_844(Guid docId, int partId, out OiDataTable tab, string dbName = null, string tabNo = null)
        {
            using (var ctx = ConnectionManager<NpgsqlConnection>.GetManager("B2PgDbContext"))
            {

                var cmd = ctx.Connection.CreateCommand();
                cmd.CommandType = CommandType.Text;
                cmd.CommandTimeout = 0;
                cmd.CommandType = CommandType.Text;
                cmd.CommandText = @"select DISTINCT * from ( SELECT  row_id, COALESCE(MAX(CASE WHEN col_num = 1 THEN cell_value END), null) col1, 
COALESCE(MAX(CASE WHEN col_num = 17 THEN cell_value END), null) col2 
" +
                    " FROM " + BigDataControlClass.GetTableCellName(dbName, tabNo) + " cc, " +
                    BigDataControlClass.GetTableRowName(dbName, tabNo) + " rr " +
                    " where  cc.ROW_ID = rr.ID and rr.PART_ID = " + partId + " group by ROW_ID) inns " +
                    " where  not BDCalc_IsEmpty(col1);";
                var reader = cmd.ExecuteReader();
                tab = new OiDataTable("col1", typeof(string), "col2", typeof(string));
                while (reader.Read())
                {

                    tab.AddRow(new object[]{
                    reader["col1"],
                    reader["col2"]

                    });
                }
                reader.Close();

            }
        }


        /// <summary>
        /// Returns the non-empty column 1 value of each grid row in the part.
        /// </summary>
        public void V_SelectList_PR4_844(Guid docId, int partId, out OiDataTable tab, string dbName = null, string tabNo = null)
        {
            using (var ctx = ConnectionManager<NpgsqlConnection>.GetManager("B2PgDbContext"))
            {

                var cmd = ctx.Connection.CreateCommand();
                cmd.CommandType = CommandType.Text;
                cmd.CommandTimeout = 0;
                cmd.CommandType = CommandType.Text;
                cmd.CommandText = @"select * from ( SELECT  row_id, COALESCE(MAX(CASE WHEN col_num = 1 THEN cell_value END), null) col1 
" +
                    " FROM " + BigDataControlClass.GetTableCellName(dbName, tabNo) + " cc, " +
                    BigDataControlClass.GetTableRowName(dbName, tabNo) + " rr " +
                    " where  cc.ROW_ID = rr.ID and rr.PART_ID = " + partId + " group by ROW_ID) inns " +
                    " where  not BDCalc_IsEmpty(col1);";
                var reader = cmd.ExecuteReader();
                tab = new OiDataTable("col1", typeof(string));
                while (reader.Read())
                {

                    tab.AddRow(new object[]{
                    reader["col1"]
                    });
                }
                reader.Close();

            }
        }

        /// <summary>
        /// Returns true when the part has no cell whose value is other than null or empty text, and
        /// false once one is found. Npgsql copies the first result row into output-direction
        /// parameters whose names match the result columns, so the InputOutput parameter named id
        /// receives the id of the hit. When the query returns no row, the parameter keeps DBNull.
        /// </summary>
        public bool IsEmptyPart(Guid docId, int partId, string dbName, string tabNo = null)
        {
            using(var ctx = ConnectionManager<NpgsqlConnection>.GetManager("B2PgDbContext"))
            {
                var cmd = ctx.Connection.CreateCommand();
                cmd.CommandTimeout = 0;
                cmd.CommandType = CommandType.Text;
                // limit 1 ends the scan at the first cell with a value; the subquery collects the
                // ids of the part's rows.
                cmd.CommandText = " select id from " + BigDataControlClass.GetTableCellName(dbName, tabNo) +
                                  " where  cell_value is not null and cell_value != '' and row_id  " +
                                  " in  (select id from " + BigDataControlClass.GetTableRowName(dbName, tabNo) +
                                  "  where part_id=" + partId + ") limit 1;";
                // The parameter has no placeholder in the SQL and only receives the value. A cell
                // holding only spaces counts as a value, so such a part is not empty.
                var p = new NpgsqlParameter{Direction = ParameterDirection.InputOutput, 
                    NpgsqlDbType = NpgsqlTypes.NpgsqlDbType.Bigint, 
                    ParameterName = "id", Value = DBNull.Value};
                cmd.Parameters.Add(p);
                cmd.ExecuteNonQuery();
                // DBNull.Value is a single shared instance, so comparing references is enough to
                // tell whether a row came back.
                return p.Value == DBNull.Value;
            }
        }

        /// <summary>
        /// Calls BDCalc_CreateAllData in man's transaction with the document, part, database and
        /// table arguments, built as explicit input NpgsqlParameter objects. A null dbName or tabNo
        /// is sent as an empty string.
        /// </summary>
        public void CreateData(Guid docId, int partId, string dbName = null, string tabNo = null, TransactionManager<NpgsqlConnection, NpgsqlTransaction> man = null)
        {
            using(var cmd = man.Connection.CreateCommand())
            {
                cmd.Transaction = man.Transaction;
                cmd.CommandType = CommandType.Text;
                // The placeholder names match the ParameterName values below without the @ prefix,
                // and Npgsql binds them by name.
                cmd.CommandText = "call BDCalc_CreateAllData(@docId, @partId, @DbName, @TbNo);";
                cmd.CommandTimeout = 0;
                cmd.Parameters.Clear();
                var docIdParam = new NpgsqlParameter { Direction = ParameterDirection.Input, NpgsqlDbType = NpgsqlTypes.NpgsqlDbType.Uuid, ParameterName = "docId", Value = docId };
                cmd.Parameters.Add(docIdParam);
                var partParam = new NpgsqlParameter { Direction = ParameterDirection.Input, NpgsqlDbType = NpgsqlTypes.NpgsqlDbType.Integer, ParameterName = "partId", Value = partId };
                cmd.Parameters.Add(partParam);
                var dbParam = new NpgsqlParameter { Direction = ParameterDirection.Input, NpgsqlDbType = NpgsqlTypes.NpgsqlDbType.Varchar, Size = 50, ParameterName = "DbName", Value = dbName ?? string.Empty };
                cmd.Parameters.Add(dbParam);
                var tbParam = new NpgsqlParameter { Direction = ParameterDirection.Input, NpgsqlDbType = NpgsqlTypes.NpgsqlDbType.Varchar, Size = 50, ParameterName = "TbNo", Value = tabNo ?? string.Empty };
                cmd.Parameters.Add(tbParam);
                cmd.ExecuteNonQuery();
            }
        }

        public void CreateListFomOiTable(Guid docId, int partId, OiDataTable tab, string listName, string dbName = null, string tabNo = null, TransactionManager<NpgsqlConnection, NpgsqlTransaction> man = null)
        {
            using (var cmd = man.Connection.CreateCommand())
            {
                cmd.Transaction = man.Transaction;
                cmd.CommandType = CommandType.Text;
                cmd.CommandTimeout = 0;
                // DeleteList runs before any insert and shares man, so a rollback of the caller's
                // transaction also undoes it together with the inserts.
                new CalculateUtils().DeleteList(listName, dbName, tabNo, man);

                // Each row is its own statement and round trip, so time grows linearly with the
                // row count.
                foreach (var row in tab.Rows)
                {
                    var condition = "insert into " + BigDataControlClass.GetTableCalcName(dbName, tabNo) + " (LIST_NAME ";
                    var values = ") values(@listName ";
                    var values2 = ")";
                    cmd.CommandText = condition;
                    // The same command is reused for each row, so its parameters are cleared
                    // first; otherwise the previous row's values would still be attached.
                    cmd.Parameters.Clear();
                    cmd.Parameters.AddWithValue("listName", listName ?? "");
                    var j = 1;
                    // The first pass writes only the column list; the second pass, in the same
                    // order, adds matching placeholders, so the number of columns and parameters
                    // always agree.
                    foreach (var column in tab.Columns)
                    {
                        cmd.CommandText += ", LIST_VALUE"+ j;
                        j++;
                    }
                    cmd.CommandText += values;
                    j = 1;
                    // A tab with more columns than the calc table has LIST_VALUE columns names a
                    // column that does not exist, and PostgreSQL rejects the insert.
                    foreach (var column in tab.Columns)
                    {
                        cmd.CommandText += ", @v" + j;
                        // A null value from GetString is stored as empty text, so these inserts
                        // never write NULL into the columns they list.
                        cmd.Parameters.AddWithValue("v" + j, row.GetString(column.Name) ?? "");
                        j++;
                    }
                    cmd.CommandText += values2;
                    cmd.ExecuteNonQuery();
                }
            }
        }

        /// <summary>
        /// Calls the procedure DublicatePartBigData in man's transaction with the document,
        /// database and table names, partOld and partNew, paramList through ToStringArray, and the
        /// items of param from the third one on, as a quoted comma-separated string.
        /// </summary>
        public void DuplicatePart(Guid docId, int partOld, int partNew, string dbName = null, string tabNo = null, List<TwoString> paramList = null, List<string> param = null, TransactionManager<NpgsqlConnection, NpgsqlTransaction> man = null)
        {
            using(var cmd = man.Connection.CreateCommand())
            {
                cmd.Transaction = man.Transaction;
                cmd.CommandTimeout = 0;
                cmd.CommandType = CommandType.Text;
                // The seven placeholders are bound by name, so their order here must match the
                // procedure's parameter order, not the order of the Add calls.
                cmd.CommandText = "call DublicatePartBigData(@DOC_ID, @DBNAME, @TBNAME, @PARTIDOLD, @PARTIDNEW, @LISTNUM, @LISTUNIQUE);";
                cmd.Parameters.Clear();
                cmd.Parameters.Add("DOC_ID", NpgsqlTypes.NpgsqlDbType.Uuid).Value = docId;
                cmd.Parameters.Add("DBNAME", NpgsqlTypes.NpgsqlDbType.Varchar, 50).Value = dbName ?? string.Empty;
                cmd.Parameters.Add("TBNAME", NpgsqlTypes.NpgsqlDbType.Varchar, 50).Value = tabNo ?? string.Empty;
                cmd.Parameters.Add("PARTIDOLD", NpgsqlTypes.NpgsqlDbType.Integer).Value = partOld;
                cmd.Parameters.Add("PARTIDNEW", NpgsqlTypes.NpgsqlDbType.Integer).Value = partNew;
                cmd.Parameters.Add("LISTNUM", NpgsqlTypes.NpgsqlDbType.Array|NpgsqlTypes.NpgsqlDbType.Text).Value = paramList.ToStringArray();
                // For param ["a","b","x","y"] the value is 'x','y'. A null param gives an empty
                // string, exactly two items give an empty string, and fewer than two make GetRange
                // throw ArgumentOutOfRangeException.
                cmd.Parameters.Add("LISTUNIQUE", NpgsqlTypes.NpgsqlDbType.Varchar, 4000).Value = String.Join(",", param != null ? param.GetRange(2, param.Count-2).Select(s=>"'"+s+"'") : new List<string>());
                cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Returns the sum of column numCol over the cells of the part, each cast to numeric(30,8);
        /// a part with no such cells returns 0. PostgreSQL names the unnamed sum(...) column sum,
        /// so when Npgsql copies the first row into output parameters, the InputOutput parameter
        /// named sum receives it.
        /// </summary>
        public decimal GetSumCol(Guid docId, int partId, short numCol, short precision, short scale, string dbName,string tabNo = null)
        {
            using(var ctx = ConnectionManager<NpgsqlConnection>.GetManager("B2PgDbContext"))
            {
                var cmd = ctx.Connection.CreateCommand();
                cmd.CommandTimeout = 0;
                cmd.CommandType = CommandType.Text;
                // coalesce only covers null, and the cast runs first, so a cell holding empty text
                // or other non-numeric text makes the whole query raise an error.
                cmd.CommandText = " select sum(coalesce(cell_value::numeric(30,8),0)) from "+
                                  BigDataControlClass.GetTableCellName(dbName, tabNo) +" cl, "+
                                  BigDataControlClass.GetTableRowName(dbName, tabNo) + " rw "+
                                  " where "+
                                  " cl.row_id = rw.id and rw.part_id = "+partId+" and cl.col_num ="+numCol +";";
                // precision and scale are narrowed to byte for the parameter; in the default
                // unchecked context, a value above 255 wraps around.
                var param = new NpgsqlParameter{Direction = ParameterDirection.InputOutput,NpgsqlDbType = NpgsqlTypes.NpgsqlDbType.Numeric, Precision = (byte)precision, Scale = (byte)scale, ParameterName = "sum", Value = DBNull.Value};
                cmd.Parameters.Add(param);
                cmd.ExecuteNonQuery();
                // SUM over no rows yields NULL, so this check turns an empty part or an unused
                // column into 0.
                if (param.Value == DBNull.Value)
                    param.Value = 0;
                // The filled value is already numeric, so the culture only matters if the value
                // arrives as text.
                return Convert.ToDecimal(param.Value, B2Culture.ClientCulture);
            }
        }
        /// <summary>
        /// Works like GetSumCol but over several columns, optionally only for the rows whose
        /// condCol cell contains condColValue. numCols {3,5} becomes col_num in (3,5), while an
        /// empty array produces in (), which PostgreSQL rejects. A null or empty result is returned
        /// as 0.
        /// </summary>
        public decimal GetSumManyCol(Guid docId, int partId, short[] numCols, short precision, short scale, short condCol = -1,string condColValue = null, string dbName = null, string tabNo = null)
        {
            using(var ctx = ConnectionManager<NpgsqlConnection>.GetManager("B2PgDbContext"))
            {
                var cmd = ctx.Connection.CreateCommand();
                cmd.CommandTimeout = 0;
                cmd.CommandType = CommandType.Text;
                // A row that has values in several of the listed columns contributes each of them,
                // so columns 3 and 5 holding 2 and 4 add 6.
                cmd.CommandText = " select sum(coalesce(cell_value::numeric(30,8),0)) from " +
                                  BigDataControlClass.GetTableCellName(dbName, tabNo) + " cl, " +
                                  BigDataControlClass.GetTableRowName(dbName, tabNo) + " rw " +
                                  " where " +
                                  " cl.row_id = rw.id and rw.part_id = " + partId + " and cl.col_num in (" +
                                  string.Join(",",numCols) + ") ";
                // condCol -1 means no condition. Otherwise a row qualifies if its condCol cell
                // equals the value or holds it as one item of a ';'-separated list: with condValue
                // B, the cells 'B', 'B;C', 'A;B' and 'A;B;C' match, but 'AB;C' does not. In the
                // like forms, % or _ inside the value act as wildcards.
                if (condCol != -1)
                {
                    cmd.CommandText += " and cl.row_id in (select row_id from "+BigDataControlClass.GetTableCellName(dbName, tabNo) + 
                                       " where col_num = "+ condCol + " and (cell_value = @condValue or cell_value like @condValue || ';%' or cell_value like '%;' || @condValue or cell_value like '%;' || @condValue || ';%' ));";
                    cmd.Parameters.AddWithValue("condValue", condColValue ?? "");
                }
                // The parameter is named sum so that Npgsql fills it from the result column
                // PostgreSQL names sum.
                var param = new NpgsqlParameter{Direction = ParameterDirection.InputOutput,NpgsqlDbType = NpgsqlTypes.NpgsqlDbType.Numeric, Precision = (byte)precision, Scale = (byte)scale, ParameterName = "sum", Value = DBNull.Value};
                cmd.Parameters.Add(param);
                cmd.ExecuteNonQuery();
                if (param.Value == DBNull.Value)
                    param.Value = 0;
                return Convert.ToDecimal(param.Value, B2Culture.ClientCulture);
            }
        }

        /// <summary>
        /// Counts the top-level rows of the part, those whose parent_cell_id is null. With condCol
        /// set, only rows whose condCol cell matches condColValue by the same ';'-list rule as
        /// GetSumManyCol are counted. Otherwise only rows with at least one non-null cell count, so
        /// a row whose cells are all empty text still counts.
        /// </summary>
        public int GetCount(Guid docId, int partId, short condCol = -1,string condColValue = null, string dbName = null, string tabNo = null)
        {
            using(var ctx = ConnectionManager<NpgsqlConnection>.GetManager("B2PgDbContext"))
            {
                var cmd = ctx.Connection.CreateCommand();
                cmd.CommandTimeout = 0;
                cmd.CommandType = CommandType.Text;
                cmd.CommandText = " select count(*)  from "+
                                  BigDataControlClass.GetTableRowName(dbName, tabNo) + " rw "+
                                  " where "+
                                  " rw.part_id = "+partId+" and parent_cell_id is null ";
                // The condition subquery scans the whole cell table by col_num; the outer part_id
                // and parent_cell_id tests keep the count to this part.
                if (condCol != -1)
                {
                    cmd.CommandText += " and id in (select row_id from "+BigDataControlClass.GetTableCellName(dbName, tabNo) + 
                                       " where col_num = "+ condCol + " and (cell_value = @condValue or cell_value like @condValue || ';%' or cell_value like '%;' || @condValue or cell_value like '%;' || @condValue || ';%' ))";
                    cmd.Parameters.AddWithValue("condValue", condColValue ?? "");
                }
                else cmd.CommandText += " and id in (select row_id from "+BigDataControlClass.GetTableCellName(dbName,tabNo)+" where cell_value is not null )";
                // count(*) produces a column named count, which fills the parameter of the same
                // name; with no matching rows it returns 0, not null.
                var param = new NpgsqlParameter{Direction =  ParameterDirection.InputOutput, DbType = System.Data.DbType.Int32, ParameterName = "count", Value = DBNull.Value};
                cmd.Parameters.Add(param);
                cmd.ExecuteNonQuery();
                if (param.Value == DBNull.Value)
                    param.Value = 0;
                return Convert.ToInt32(param.Value);
            }
        }
    }

}
