/*
 * Looks up and deletes rows in the per-database big-data tables whose names BigDataControlClass
 * builds from dbName and tabNo. GetPartId reads through its own connection from the B2PgDbContext
 * manager. DeleteList writes only through the transaction manager the caller passes, so its delete
 * commits or rolls back with the caller's other work.
 */
using System;
using System.Data;
using Csla.Data;
using Npgsql;
using DrasaVex.CoreLib;
using DrasaVex.CoreLib.Data;

namespace DrasaVex.Server.Factory.Main.PgSql.BigData.Calculate
{    
    public class CalculateUtils
    {

        public int? GetPartId(Guid docId, string partCode, string dbName = null, string tabNo = null)
        {
            using (ConnectionManager<NpgsqlConnection> cn = ConnectionManager<NpgsqlConnection>.GetManager("B2PgDbContext"))
            {
                NpgsqlCommand cmd = cn.Connection.CreateCommand();
                cmd.CommandTimeout = 0;
                cmd.CommandType = CommandType.Text;
                // The table name is joined into the SQL text because identifiers cannot be bound
                // as parameters; only the code value is bound, and a null partCode is sent as an
                // empty string.
                cmd.CommandText = " select id from " +
                                  BigDataControlClass.GetTablePartName(dbName, tabNo) +
                                  " where code = @code";
                cmd.Parameters.Add("code", NpgsqlTypes.NpgsqlDbType.Varchar).Value = partCode ?? "";
                NpgsqlParameter par = new NpgsqlParameter()
                {
                    Direction = ParameterDirection.InputOutput,
                    NpgsqlDbType = NpgsqlTypes.NpgsqlDbType.Integer,
                    ParameterName = "id",
                    Value = 0
                };
                cmd.Parameters.Add(par);
                // Npgsql copies the first result row into output parameters by column name, so the
                // selected id lands in par; a null id comes back as null.
                cmd.ExecuteNonQuery();
                cmd.Parameters.Clear();
                return par.Value == DBNull.Value ? null : (int?) par.Value;
            }
        }

        public void DeleteList(string listName, string dbName = null, string tabNo = null, TransactionManager<NpgsqlConnection, NpgsqlTransaction> man = null)
        {
            using (NpgsqlCommand cmd = man.Connection.CreateCommand())
            {
                cmd.Transaction = man.Transaction;
                cmd.CommandType = CommandType.Text;
                cmd.CommandTimeout = 0;
                // With a null, empty or whitespace listName no where clause is added, so every row
                // of the calc table is deleted rather than one list.
                cmd.CommandText = " delete from " + BigDataControlClass.GetTableCalcName(dbName, tabNo);
                if (!string.IsNullOrWhiteSpace(listName))
                {
                    cmd.CommandText += " where LIST_NAME = @listName";
                    cmd.Parameters.Add("listName", NpgsqlTypes.NpgsqlDbType.Varchar).Value = listName;
                }
                cmd.ExecuteNonQuery();
            }

        }
    }
}
