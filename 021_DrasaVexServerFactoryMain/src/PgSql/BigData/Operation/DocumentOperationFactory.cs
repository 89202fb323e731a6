/*
 * Manages the numbered table sets that hold big-data documents, where the part, row, cell and
 * calculate tables share one numeric suffix, and the data of a single document inside them.
 * Creation picks the next free suffix from the existing part tables and runs embedded SQL scripts
 * with that suffix substituted. Re-creation runs one script for either a database name or a table
 * suffix, and dropping removes all four tables. Deleting or clearing a document runs ordered
 * statements inside the caller's transaction, reaching rows and cells through the document's
 * parts.
 */
using System;
using System.Linq;
using System.Data;
using Csla.Server;
using Csla.Data;
using System.IO;
using System.Reflection;
using Npgsql;

namespace DrasaVex.Server.Factory.Main.PgSql.BigData.Operation
{
    public class DocumentOperationFactory : ObjectFactory
    {
        /// <summary>
        /// Null or empty passes; a suffix like "3" passes, while "3;x" throws.
        /// </summary>
        private static void CheckTableNo(string tabNo)
        {
            if (!String.IsNullOrEmpty(tabNo) && !tabNo.All(c => c >= '0' && c <= '9'))
                throw new ArgumentException("Invalid table number.", "tabNo");
        }
        /// <summary>
        /// Removes a document's parts together with their rows and cells in four statements that
        /// must run in this order inside the caller's transaction. Committing or rolling back is
        /// left to the caller.
        /// </summary>
        public static void DeleteBigDataDocument(Guid docId, string dbName, TransactionManager<NpgsqlConnection, NpgsqlTransaction> man, string tabNo = null)
        {
            CheckTableNo(tabNo);
            NpgsqlCommand cmd = man.Connection.CreateCommand();
            cmd.Transaction = man.Transaction;
            // Each statement may scan every row of a large document, and this caps each one at 300
            // seconds.
            cmd.CommandTimeout = 300;
            cmd.CommandType = CommandType.Text;

            
            // Step 1 clears the parent cell link on every row of the document, so no row still
            // points at a cell when the cells are deleted next.
            cmd.CommandText = @"update " +
                BigDataControlClass.GetTableRowName(dbName, tabNo) +
                " set parent_cell_id = null where id in (select r.id from " +
                BigDataControlClass.GetTableRowName(dbName, tabNo) +
                " r, " +
                BigDataControlClass.GetTablePartName(dbName, tabNo) +
                " p where r.part_id = p.id and p.document_id = @docId);";
            NpgsqlParameter p0 = new NpgsqlParameter() { Direction = ParameterDirection.Input, NpgsqlDbType = NpgsqlTypes.NpgsqlDbType.Uuid, Value = docId, ParameterName = "docId" };
            cmd.Parameters.Add(p0);
            cmd.ExecuteNonQuery();
            cmd.Parameters.Clear();

            // Step 2 deletes the cells of all the document's rows; the rows are still present, so
            // the subquery can find them.
            cmd.CommandText = @"delete from " +
                BigDataControlClass.GetTableCellName(dbName, tabNo) +
                " where ROW_ID in (select r.id from " +
                BigDataControlClass.GetTableRowName(dbName, tabNo) +
                " r, " +
                BigDataControlClass.GetTablePartName(dbName, tabNo) +
                " p where r.part_id = p.id and p.document_id = @docId);";
            p0 = new NpgsqlParameter() { Direction = ParameterDirection.Input, NpgsqlDbType = NpgsqlTypes.NpgsqlDbType.Uuid, Value = docId, ParameterName = "docId" };
            cmd.Parameters.Add(p0);
            cmd.ExecuteNonQuery();
            cmd.Parameters.Clear();

            // Step 3 deletes the rows themselves, matched through the parts, which must still
            // exist for the join.
            cmd.CommandText =
                "delete from " +
                BigDataControlClass.GetTableRowName(dbName, tabNo) +
                " where id in (select r.id from " +
                BigDataControlClass.GetTableRowName(dbName, tabNo) +
                " r, " +
                BigDataControlClass.GetTablePartName(dbName, tabNo) +
                " p where r.part_id = p.id and p.document_id = @docId);";
            p0 = new NpgsqlParameter() { Direction = ParameterDirection.Input, NpgsqlDbType = NpgsqlTypes.NpgsqlDbType.Uuid, Value = docId, ParameterName = "docId" };
            cmd.Parameters.Add(p0);
            cmd.ExecuteNonQuery();
            cmd.Parameters.Clear();


            // Step 4 deletes the parts last, because the earlier subqueries locate rows through
            // them.
            cmd.CommandText = @"delete from " + BigDataControlClass.GetTablePartName(dbName, tabNo) + " where document_id = @docId;";
            p0 = new NpgsqlParameter() { Direction = ParameterDirection.Input, NpgsqlDbType = NpgsqlTypes.NpgsqlDbType.Uuid, Value = docId, ParameterName = "docId" };
            cmd.Parameters.Add(p0);
            cmd.ExecuteNonQuery();
        }

        /// <summary>
        /// Deletes all rows under the document's parts in one statement. The part records remain,
        /// and this statement does not delete any cells.
        /// </summary>
        public static void ClearBigDataDocument(Guid docId, string dbName, TransactionManager<NpgsqlConnection, NpgsqlTransaction> man, string tabNo = null)
        {
            CheckTableNo(tabNo);
            NpgsqlCommand cmd = man.Connection.CreateCommand();
            cmd.Transaction = man.Transaction;
            cmd.CommandTimeout = 300;
            cmd.CommandType = CommandType.Text;
            cmd.Parameters.Clear();
            cmd.CommandText = @"delete from " +
                BigDataControlClass.GetTableRowName(dbName, tabNo) +
                " r where r.part_id in (select id from " +
                BigDataControlClass.GetTablePartName(dbName, tabNo) +
                " where document_id = @docId);";
            NpgsqlParameter p0 = new NpgsqlParameter() { Direction = ParameterDirection.Input, NpgsqlDbType = NpgsqlTypes.NpgsqlDbType.Uuid, Value = docId, ParameterName = "docId" };
            cmd.Parameters.Add(p0);
            cmd.ExecuteNonQuery();
        }


        /// <summary>
        /// Allocates a new table suffix, builds its tables from two embedded scripts and returns
        /// the suffix as a string. It opens its own connection rather than taking the caller's
        /// transaction.
        /// </summary>
        public static string CreateBigDataDocument()
        {
            string tbName = "";
            using (var cm = ConnectionManager<NpgsqlConnection>.GetManager("B2PgDbContext"))
            {
                using (var cmd = cm.Connection.CreateCommand())
                {
                    cmd.CommandType = CommandType.Text;
                    cmd.CommandTimeout = 0;

                    // Part tables are named b2n_big_data_part_ followed by the number. That prefix
                    // is 18 characters long, so the substring from position 19 takes up to 5
                    // digits. With tables ending in 3 and 7 the result is 8; with no such table,
                    // coalesce returns 1.
                    cmd.CommandText = @"select coalesce (max(substring(table_name , 19, 5)::int) + 1,1) mx from information_schema.tables where table_name like 'b2n_big_data_part_%';";
                    var dr = cmd.ExecuteReader();
                    while (dr.Read())
                        tbName = dr["mx"].ToString();
                    dr.Close();
                }

                using (var cmd = cm.Connection.CreateCommand())
                {
                    cmd.CommandType = CommandType.Text;
                    cmd.CommandTimeout = 0;

                    Assembly assembly = Assembly.GetExecutingAssembly();
                    string resourceName;
                    string script;

                    resourceName = "DrasaVex.Server.Factory.Main.PgSql.BigData.Scripts.BigDataObjects2.sql";
                    // GetManifestResourceStream returns null when the name matches no embedded
                    // resource, and StreamReader then throws ArgumentNullException.
                    using (Stream stream = assembly.GetManifestResourceStream(resourceName))
                    using (StreamReader reader = new StreamReader(stream))
                    {
                        script = reader.ReadToEnd();
                    }
                    // Every @TBNAME@ placeholder in the script is replaced with the new suffix
                    // before it runs.
                    cmd.CommandText = script.Replace("@TBNAME@", tbName);

                    cmd.ExecuteNonQuery();

                    // The second script runs with the same suffix on the same connection.
                    resourceName = "DrasaVex.Server.Factory.Main.PgSql.BigData.Scripts.BigDataObjects4.sql";
                    using (Stream stream = assembly.GetManifestResourceStream(resourceName))
                    using (StreamReader reader = new StreamReader(stream))
                    {
                        script = reader.ReadToEnd();
                    }
                    cmd.CommandText = script.Replace("@TBNAME@", tbName);
                    cmd.ExecuteNonQuery();
                }
            }

            return tbName;
        }

        public static void ReCreateBigDataDocument(string dbName, string tbName)
        {
            using (var cm = ConnectionManager<NpgsqlConnection>.GetManager("B2PgDbContext"))
            {
                using (var cmd = cm.Connection.CreateCommand())
                {
                    cmd.CommandType = CommandType.Text;
                    cmd.CommandTimeout = 0;

                    Assembly assembly = Assembly.GetExecutingAssembly();
                    string resourceName;
                    string script;

                    if (!String.IsNullOrWhiteSpace(dbName))
                        resourceName = "DrasaVex.Server.Factory.Main.PgSql.BigData.Scripts.BigDataObjects3.sql";
                    else
                        resourceName = "DrasaVex.Server.Factory.Main.PgSql.BigData.Scripts.BigDataObjects4.sql";
                    using (Stream stream = assembly.GetManifestResourceStream(resourceName))
                    using (StreamReader reader = new StreamReader(stream))
                    {
                        script = reader.ReadToEnd();
                    }
                    if (!String.IsNullOrWhiteSpace(dbName))
                        cmd.CommandText = script.Replace("@DBNAME@", dbName);
                    else if (!String.IsNullOrWhiteSpace(tbName))
                    {
                        // The suffix must be all digits before it is put into the script.
                        CheckTableNo(tbName);
                        cmd.CommandText = script.Replace("@TBNAME@", tbName);
                    }
                    cmd.ExecuteNonQuery();
                    
                }
            }
        }

        /// <summary>
        /// Drops the four tables of one suffix within the caller's transaction. PostgreSQL runs
        /// DROP TABLE transactionally, so a rollback by the caller restores them.
        /// </summary>
        public static void DropBigDataDocument(TransactionManager<NpgsqlConnection, NpgsqlTransaction> man, string tbNo)
        {
            CheckTableNo(tbNo);
            using (var cmd = man.Connection.CreateCommand())
            {
                cmd.CommandType = CommandType.Text;
                cmd.CommandTimeout = 0;
                cmd.Transaction = man.Transaction;

                // The "if exists" clause lets a partly created set be dropped without errors for
                // missing tables. For tbNo "7" this drops b2n_big_data_cell_7 first, then the row,
                // part and calculate tables.
                cmd.CommandText = "drop table if exists " + "b2n_big_data_cell_"+ tbNo +";";
                cmd.ExecuteNonQuery();
                cmd.CommandText = "drop table if exists " + "b2n_big_data_row_" + tbNo + ";";
                cmd.ExecuteNonQuery();
                cmd.CommandText = "drop table if exists " + "b2n_big_data_part_" + tbNo + ";";
                cmd.ExecuteNonQuery();
                cmd.CommandText = "drop table if exists " + "b2n_big_data_calculate_" + tbNo + ";";
                cmd.ExecuteNonQuery();
            }
        }
    }
}
