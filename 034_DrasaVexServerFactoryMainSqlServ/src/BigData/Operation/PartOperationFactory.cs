/*
 * Reads and writes the parts of a document and bulk-clears their rows, in tables named by
 * BigDataControlClass from dbName and tabNo. Parts link to a document by document_id, and rows
 * link to a part by part_id. GetPartList opens its own connection through the "B2SqlDbContext"
 * connection manager. The other three methods run on the caller's TransactionManager and leave
 * commit or rollback to it.
 */
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using Csla.Data;
using Csla.Server;

namespace DrasaVex.Server.Factory.Main.SqlServer.BigData.Operation
{
    public class PartOperationFactory : ObjectFactory
    {
        /// <summary>
        /// Returns id-to-code pairs for one document. With both dbName and tabNo empty it returns
        /// an empty dictionary without querying. Dictionary.Add throws if the query returns the
        /// same id twice.
        /// </summary>
        public static Dictionary<int, string> GetPartList(System.Guid docId, string dbName = null, string tabNo = null)
        {
            Dictionary<int, string> retList = new Dictionary<int, string>();

            if (string.IsNullOrEmpty(dbName) && string.IsNullOrEmpty(tabNo))
            {
                return retList;
            }

            // Disposing the manager at the end of the using releases its connection.
            using (ConnectionManager<SqlConnection> ctx = ConnectionManager<SqlConnection>.GetManager("B2SqlDbContext"))
            {
                using (var cmd = ctx.Connection.CreateCommand())
                {
                    cmd.CommandType = CommandType.Text;
                    cmd.CommandTimeout = 0;
                    cmd.CommandText = "select id, code from " + BigDataControlClass.GetTablePartName(dbName, tabNo) +
                                      " where document_id = @id;";
                    var p1 = new SqlParameter
                    {
                        Direction = ParameterDirection.Input,
                        DbType = DbType.Guid,
                        Value = docId,
                        ParameterName = "@id"
                    };
                    cmd.Parameters.Add(p1);

                    var reader = cmd.ExecuteReader();
                    while (reader.Read())
                    {
                        // A NULL code becomes an empty string, since DBNull.ToString returns "".
                        retList.Add(System.Convert.ToInt32(reader["id"]), reader["code"].ToString());
                    }
                    reader.Close();
                }
            }

            return retList;
        }

        /// <summary>
        /// Inserts one part per entry and stores only the value, as code. The dictionary keys are
        /// not written; the database assigns the ids. An empty list sends no command, and ToList
        /// iterates over a copy of the entries.
        /// </summary>
        public static void SavePartList(System.Guid docId, string dbName, Dictionary<int, string> list, TransactionManager<SqlConnection, SqlTransaction> man, string tabNo = null)
        {
            foreach (var kvp in list.ToList())
            {
                var cmd2 = man.Connection.CreateCommand();
                cmd2.Transaction = man.Transaction;
                cmd2.CommandType = CommandType.Text;
                cmd2.CommandTimeout = 0;
                cmd2.CommandText = "insert into " + BigDataControlClass.GetTablePartName(dbName, tabNo) + "(code, document_id) values(@code, @docId)";

                var p1 = new SqlParameter
                {
                    Direction = ParameterDirection.Input,
                    DbType = DbType.String,
                    Size = 20,
                    Value = kvp.Value,
                    ParameterName = "@code"
                };
                cmd2.Parameters.Add(p1);
                var p2 = new SqlParameter
                {
                    Direction = ParameterDirection.Input,
                    DbType = DbType.Guid,
                    Value = docId,
                    ParameterName = "@docId"
                };
                cmd2.Parameters.Add(p2);

                cmd2.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Deletes at most 100000 rows of the part per call and returns true if any were removed,
        /// so a caller can repeat it until it returns false. With 250000 rows, three calls return
        /// true (100000, 100000, 50000) and the fourth returns false. Only the row table is
        /// touched.
        /// </summary>
        public static bool ClearPart(System.Guid docId, string dbName, int partId, TransactionManager<SqlConnection, SqlTransaction> man, string tabNo = null)
        {
            var cmd = man.Connection.CreateCommand();
            cmd.Transaction = man.Transaction;
            cmd.CommandTimeout = 0;
            cmd.CommandType = CommandType.Text;
            cmd.Parameters.Clear();
            // @@ROWCOUNT is read right after the delete, before another statement can reset it,
            // and copied into the @rc output parameter.
            cmd.CommandText = "delete top (100000) from " + BigDataControlClass.GetTableRowName(dbName, tabNo) +
                                     "  where part_id = @partId; set @rc=@@ROWCOUNT;";

            var p1 = new SqlParameter
            {
                Direction = ParameterDirection.Input,
                DbType = DbType.Int32,
                Value = partId,
                ParameterName = "@partId"
            };

            cmd.Parameters.Add(p1);

            var rcParameter = new SqlParameter
            {
                Direction = ParameterDirection.Output,
                DbType = DbType.Int32,
                ParameterName = "@rc"
            };

            cmd.Parameters.Add(rcParameter);
            cmd.ExecuteNonQuery();

            return System.Convert.ToInt32(rcParameter.Value) > 0;

        }

        /// <summary>
        /// Очистка пустых строчек раздела (строки без непустых ячеек)
        /// </summary>
        public static void ClearEmptyRowPart(System.Guid docId, string dbName, int partId, TransactionManager<SqlConnection, SqlTransaction> man, string tabNo = null)
        {
            var cmd = man.Connection.CreateCommand();
            cmd.Transaction = man.Transaction;
            cmd.CommandTimeout = 0;
            cmd.CommandType = CommandType.Text;
            // EXCEPT keeps the ids of all rows in the part minus those that have at least one cell
            // whose value is neither NULL nor ''. Row 7 with cells NULL and '' is deleted, row 8
            // with one cell 'x' stays, and a row with no cells at all is deleted too. In SQL
            // Server a whitespace-only value compares equal to '', so it also counts as empty.
            cmd.CommandText = "delete from " + BigDataControlClass.GetTableRowName(dbName, tabNo) +
                                     " where id in (SELECT id FROM " + BigDataControlClass.GetTableRowName(dbName, tabNo) +
                                     " where PART_ID = @partId except SELECT rr.id FROM " + BigDataControlClass.GetTableRowName(dbName, tabNo) +
                                     " rr, " + BigDataControlClass.GetTableCellName(dbName, tabNo) + " cc where PART_ID = @partId and rr.id = cc.ROW_ID and cc.CELL_VALUE is not null and cc.CELL_VALUE != '')";

            var p1 = new SqlParameter
            {
                Direction = ParameterDirection.Input,
                DbType = DbType.Int32,
                Value = partId,
                ParameterName = "@partId"
            };

            // @partId appears twice in the text, but one parameter serves both uses.
            cmd.Parameters.Add(p1);
            cmd.ExecuteNonQuery();

        }


    }
}
