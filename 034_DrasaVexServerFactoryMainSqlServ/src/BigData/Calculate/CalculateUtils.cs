/*
 * Looks up a part's integer id by its code, and deletes rows from a calc table. Both table names
 * come from BigDataControlClass, built from dbName and tabNo. GetPartId opens its own
 * "B2SqlDbContext" connection and reads the id back through an output parameter. DeleteList runs
 * on the connection and transaction of a manager supplied by the caller, so its delete commits
 * together with the caller's other work.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Data.SqlTypes;
using System.Linq;
using Csla;
using Csla.Data;
using Csla.Rules;
using Csla.Security;
using Csla.Server;
using NLog;
using DrasaVex.Server.Factory.Main.SqlServer;
using DrasaVex.Server.Factory.Main.SqlServer.BigData;
using DrasaVex.CoreLib.Data;
using DrasaVex.Server.Factory.Main.SqlServer.BigData.Operation;

namespace DrasaVex.Server.Factory.Main.SqlServer.BigData.Calculate
{
    public class CalculateUtils
    {
        public int? GetPartId(Guid docId, string partCode, string dbName = null, string tabNo = null)
        {
            int? result;
            using (var cm = Csla.Data.ConnectionManager<SqlConnection>.GetManager("B2SqlDbContext"))
            {
                SqlCommand cmd = cm.Connection.CreateCommand();

                cmd.CommandTimeout = 0;
                cmd.CommandType = CommandType.Text;
                // If several rows share the code, @idPart keeps the id of one of them; if none
                // match, it stays NULL.
                cmd.CommandText = " select @idPart=id from " + BigDataControlClass.GetTablePartName(dbName, tabNo) + " where code = @code";
                var paramid = new SqlParameter
                {
                    Direction = ParameterDirection.Output,
                    DbType = DbType.Int32,
                    ParameterName = "@idPart"
                };

                cmd.Parameters.Add(paramid);
                // A null code is sent as an empty string, so it matches only rows whose code is
                // empty.
                cmd.Parameters.Add("@code", SqlDbType.VarChar).Value = partCode ?? string.Empty;
                cmd.ExecuteNonQuery();
                cmd.Parameters.Clear();

                // Example: no matching row leaves DBNull and the method returns null, while a
                // match with id 17 returns 17.
                result = (paramid.Value == DBNull.Value) ? (int?)null : (int)paramid.Value;
            }

            return result;
        }

        /// <summary>
        /// man has to be supplied, because the command is created from its connection and enlisted
        /// in its transaction.
        /// </summary>
        public void DeleteList(string listName, string dbName = null, string tabNo = null, TransactionManager<SqlConnection, SqlTransaction> man = null)
        {
            using (SqlCommand cmd = man.Connection.CreateCommand())
            {
                cmd.Transaction = man.Transaction;
                cmd.CommandType = CommandType.Text;
                cmd.CommandTimeout = 0;
                cmd.CommandText = " delete from " + BigDataControlClass.GetTableCalcName(dbName, tabNo);
                // A null, empty or whitespace listName adds no filter, so every row of the calc
                // table is deleted; with "L1", only rows whose LIST_NAME is "L1" are deleted.
                if (!string.IsNullOrWhiteSpace(listName))
                {
                    cmd.CommandText = cmd.CommandText + " where LIST_NAME = @listName";
                    cmd.Parameters.Add("@listName", SqlDbType.VarChar).Value = listName;
                }
                cmd.ExecuteNonQuery();
            }
        }
    }
}
