/*
 * Deletes event log entries older than a retention period in days, read from the settings table,
 * inside a transaction from the named connection manager.
 */
using Csla.Server;
using DrasaVex.Domain.EventLog.Command;
using DrasaVex.Server.Factory.Main.PgSqlServer;
using System.Data;
using System.Linq;
using Csla.Data;
using Npgsql;

namespace DrasaVex.Server.Factory.Main.PgSql.EventLog.Command
{
    public class ClearLogEventCommandFactory : ObjectFactory
    {
        public ClearLogEventCommand Execute(ClearLogEventCommand obj)
        {
            using (var tr = TransactionManager<NpgsqlConnection, NpgsqlTransaction>.GetManager("B2PgDbContext"))
            {
                using (var cmd = tr.Connection.CreateCommand())
                {
                    cmd.Transaction = tr.Transaction;
                    // A timeout of 0 lets the delete run without a time limit.
                    cmd.CommandTimeout = 0;
                    cmd.CommandType = CommandType.Text;
                    // CURRENT_DATE minus the integer gives a date that many days back, so a value
                    // of 30 removes events from before 30 days ago; a missing setting or a value
                    // of '0' makes the subquery yield NULL, and nothing is deleted.
                    cmd.CommandText = "delete from B2N_EVENT_LOG where EVENT_TIME < (CURRENT_DATE -(select cast(value as int) from B2N_SETTINGS s  where s.KEY = 'ClearPeriodLog' and s.value != '0'))";
                    cmd.ExecuteNonQuery();
                    tr.Commit();
                }
            }
            return obj;
        }
    }
}
