/*
 * Deletes event-log rows older than the retention period, in days, stored under the ClearPeriodLog
 * setting, inside a transaction that is committed after the delete.
 */
using System.Data;
using Csla.Data;
using DrasaVex.Domain.EventLog.Command;

namespace DrasaVex.Server.Factory.Main.SqlServer.EventLog.Command
{
    public class ClearLogEventCommandFactory
        : Csla.Server.ObjectFactory
    {
        public ClearLogEventCommand Execute(ClearLogEventCommand obj)
        {
            using (var mgr = TransactionManager<System.Data.SqlClient.SqlConnection, System.Data.SqlClient.SqlTransaction>.GetManager("B2SqlDbContext"))
            {
                using (var cmd = mgr.Connection.CreateCommand())
                {
                    cmd.Transaction = mgr.Transaction;
                    cmd.CommandType = CommandType.Text;
                    // A timeout of 0 lets the command run with no time limit, since a large log
                    // can take a long time to delete.
                    cmd.CommandTimeout = 0; // БЕСКОНЕЧНОСТЬ!!!
                    // Example: with the setting '30', rows with EVENT_TIME more than 30 days
                    // before now are removed. If the setting is missing or '0', the subquery
                    // returns NULL, DATEADD gives NULL, the comparison is never true and no rows
                    // are deleted.
                    cmd.CommandText =
                        "delete from dbo.B2N_EVENT_LOG where EVENT_TIME < DATEADD(day, -(select CONVERT(int, value) from dbo.B2N_SETTINGS s where s.[KEY] = 'ClearPeriodLog' and s.value != '0') ,GETDATE())";

                    cmd.ExecuteNonQuery();

                    mgr.Commit();
                }
            }
            return obj;
        }

    }
}
