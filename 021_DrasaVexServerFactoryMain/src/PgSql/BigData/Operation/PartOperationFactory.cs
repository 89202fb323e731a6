/*
 * Reads the parts of a big-data document, adds new parts, and deletes the rows that belong to a
 * part. Each call builds its table names from dbName and tabNo through BigDataControlClass and
 * concatenates them into the SQL, while document and part ids travel as parameters. The reading
 * method opens its own connection from the B2PgDbContext manager. The writing methods run on the
 * connection and transaction of the TransactionManager passed in, so their changes commit or roll
 * back with the caller's other work.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Csla.Data;
using NLog;
using Npgsql;
using NpgsqlTypes;

namespace DrasaVex.Server.Factory.Main.PgSql.BigData.Operation
{
    /// <summary>
    /// Фабрика по частям
    /// </summary>
    public class PartOperationFactory : Csla.Server.ObjectFactory
    {
        #region Методы

        public static Dictionary<int, string> GetPartList(Guid docId, string dbName = null, string tabNo = null)
        {
            var dict = new Dictionary<int, string>();

            // Without a database name or a table number there is no table to query, so an empty
            // map is returned and the database is not touched.
            if (string.IsNullOrEmpty(dbName) && string.IsNullOrEmpty(tabNo))
                return dict;

            // The connection comes from the manager named B2PgDbContext and is released when the
            // using block ends; no transaction is attached to this command.
            using (var m = ConnectionManager<NpgsqlConnection>.GetManager("B2PgDbContext"))
            using (var c = m.Connection.CreateCommand())
            {
                c.CommandType = CommandType.Text;
                c.CommandTimeout = 0;
                c.CommandText = "select id, code from " + BigDataControlClass.GetTablePartName(dbName, tabNo) +
                                " where document_id = @id;";
                var id = new NpgsqlParameter
                         {
                             Direction = ParameterDirection.Input,
                             NpgsqlDbType = NpgsqlDbType.Uuid,
                             Value = docId,
                             ParameterName = "id"
                         };
                c.Parameters.Add(id);

                var reader = c.ExecuteReader();

                // Each part row becomes an id-to-code entry; a repeated id would make
                // Dictionary.Add throw.
                while (reader.Read())
                {
                    dict.Add(Convert.ToInt32(reader["id"]), reader["code"].ToString());
                }
                reader.Close();
            }

            return dict;
        }

        public static void SavePartList(Guid docId, string dbName, Dictionary<int, string> list, 
            TransactionManager<NpgsqlConnection, NpgsqlTransaction> man, string tabNo = null)
        {
            // Only each entry's code is written, not its key, so the new parts get their ids from
            // the table itself. An empty list issues no command.
            foreach (var item in list.ToList())
            {
                using (var c = man.Connection.CreateCommand())
                {
                    c.Transaction = man.Transaction;
                    c.CommandType = CommandType.Text;
                    c.CommandTimeout = 0;
                    c.CommandText = "insert into " + BigDataControlClass.GetTablePartName(dbName, tabNo) +
                                    "(code, document_id) values(@code, @docId);";

                    var code = new NpgsqlParameter()
                               {
                                   Direction = ParameterDirection.Input,
                                   NpgsqlDbType = NpgsqlTypes.NpgsqlDbType.Varchar,
                                   Size = 20,
                                   Value = item.Value,
                                   ParameterName = "code"
                               };
                    c.Parameters.Add(code);
                    var did = new NpgsqlParameter()
                              {
                                  Direction = ParameterDirection.Input,
                                  NpgsqlDbType = NpgsqlTypes.NpgsqlDbType.Uuid,
                                  Value = docId,
                                  ParameterName = "docId"
                              };
                    c.Parameters.Add(did);

                    c.ExecuteNonQuery();
                }
            }
        }

        public static bool ClearPart(Guid docId, string dbName, int partId, TransactionManager<NpgsqlConnection, NpgsqlTransaction> man, string tabNo = null)
        {
            using (var c = man.Connection.CreateCommand())
            {
                c.Transaction = man.Transaction;
                c.CommandTimeout = 0;
                c.CommandType = CommandType.Text;
                c.Parameters.Clear();
                // Removes every row whose part_id matches; the part record in the part table is
                // kept.
                c.CommandText =
                    "delete from " + BigDataControlClass.GetTableRowName(dbName, tabNo) + "  where part_id = @partId;";
                var pid = new NpgsqlParameter()
                          {
                              Direction = ParameterDirection.Input,
                              NpgsqlDbType = NpgsqlTypes.NpgsqlDbType.Integer,
                              Value = partId,
                              ParameterName = "partId"
                          };
                c.Parameters.Add(pid);

                c.ExecuteNonQuery();
            }

            return false;
        }

        public static void ClearEmptyRowPart(Guid docId, string dbName, int partId, TransactionManager<NpgsqlConnection, NpgsqlTransaction> man, string tabNo = null)
        {
            using (var c = man.Connection.CreateCommand())
            {
                c.Transaction = man.Transaction;
                c.CommandTimeout = 0;
                c.CommandType = CommandType.Text;
                // Deletes the part's rows that have no cell holding a non-null, non-empty value:
                // EXCEPT takes away from the part's row ids every id joined to such a cell. For a
                // part with rows 1, 2 and 3, where only row 2 has a cell 'x' and row 3 has only
                // empty-string cells, rows 1 and 3 are deleted.
                c.CommandText =
                    "delete from " + BigDataControlClass.GetTableRowName(dbName, tabNo) +
                    " where id in (SELECT id FROM " + BigDataControlClass.GetTableRowName(dbName, tabNo) +
                    " where PART_ID = @partId except SELECT rr.id FROM " + BigDataControlClass.GetTableRowName(dbName, tabNo) +
                    " rr, " + BigDataControlClass.GetTableCellName(dbName, tabNo) + " cc where PART_ID = @partId " +
                    "and rr.id = cc.ROW_ID and cc.CELL_VALUE is not null and cc.CELL_VALUE != '');";
                var pid = new NpgsqlParameter()
                {
                    Direction = ParameterDirection.Input,
                    NpgsqlDbType = NpgsqlTypes.NpgsqlDbType.Integer,
                    Value = partId,
                    ParameterName = "partId"
                };
                c.Parameters.Add(pid);

                c.ExecuteNonQuery();
            }
        }
        #endregion
    }
}
