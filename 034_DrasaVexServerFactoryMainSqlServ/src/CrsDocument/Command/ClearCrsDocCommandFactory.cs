/*
 * Deletes every B2N_CRS_SHEET row whose doc_id equals the command's DocumentId. The delete runs
 * inside a transaction from the CSLA TransactionManager for the "B2SqlDbContext" connection, which
 * is then committed, and the same command object is returned.
 */
using System.Data.SqlClient;
using Csla;
using Csla.Data;
using Csla.Data.EF6;
using Csla.Server;
using DrasaVex.Domain.CrsDocument.Command;


namespace DrasaVex.Server.Factory.Main.SqlServer.CrsDocument.Command
{
    public class ClearCrsDocCommandFactory : ObjectFactory
    {
        [RunLocal]
        public ClearCrsDocCommand Execute(ClearCrsDocCommand cmd2)
        {
            using (var dbManager =
                TransactionManager<SqlConnection, SqlTransaction>.GetManager(
                    "B2SqlDbContext"))
            {
                using (var cmd = dbManager.Connection.CreateCommand())
                {
                    // The command joins the manager's transaction, so the Commit below is what
                    // makes the delete permanent.
                    cmd.Transaction = dbManager.Transaction;
                    cmd.CommandType = System.Data.CommandType.Text;
                    // A timeout of 0 lets the delete run with no time limit, however many rows the
                    // document has.
                    cmd.CommandTimeout = 0;
                    cmd.CommandText = "delete from B2N_CRS_SHEET where doc_id = @docId";
                    cmd.Parameters.AddWithValue("@docId", cmd2.DocumentId);
                    cmd.ExecuteNonQuery();
                }

                dbManager.Commit();
            }
            return cmd2;
        }
    }
}
