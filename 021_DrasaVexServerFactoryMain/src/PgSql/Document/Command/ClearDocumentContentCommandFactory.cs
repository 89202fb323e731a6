/*
 * Runs the database procedure cleardocument for one document id inside a managed PostgreSQL
 * transaction, then returns the same command object unchanged. RunLocal makes the data portal
 * execute this on the calling side rather than sending it to a remote server.
 */
using Csla;
using Csla.Data;
using Csla.Server;
using Npgsql;
using NpgsqlTypes;
using DrasaVex.Domain.Document.Command;

namespace DrasaVex.Server.Factory.Main.PgSql.Document.Command
{
    public class ClearDocumentContentCommandFactory : ObjectFactory
    {
        [RunLocal]
        public ClearDocumentContentCommand Execute(ClearDocumentContentCommand cmd2)
        {
            using (var man = TransactionManager<NpgsqlConnection, NpgsqlTransaction>.GetManager("B2PgDbContext"))
            {
                using (NpgsqlCommand cmd = man.Connection.CreateCommand())
                {
                    cmd.Transaction = man.Transaction;
                    cmd.CommandType = System.Data.CommandType.Text;
                    cmd.CommandText = "call cleardocument(@reportId);";

                    cmd.Parameters.Add("reportId", NpgsqlDbType.Uuid).Value = cmd2.DocId;

                    cmd.ExecuteNonQuery();
                }

                // The procedure's changes become durable only with this commit; an exception
                // earlier leaves the transaction uncommitted.
                man.Commit();
            }

            return cmd2;
        }
    }
}
