/*
 * Runs the database procedure importunitittable with the load id and document id inside a
 * transaction, and commits after it returns.
 */
using System.Data;
using Csla.Data;
using Csla.Server;
using Npgsql;
using NpgsqlTypes;
using DrasaVex.Domain.UniInterfaceTable.Command;

namespace DrasaVex.Server.Factory.Main.PgSql.UniInterfaceTable.Command
{
    /// <summary>Loads a document of the interface tables into the document (procedure importunitittable).</summary>
    public class ImportUniITCommandFactory : ObjectFactory
    {
        public ImportUniITCommand Execute(ImportUniITCommand obj)
        {
            using (var ctx = TransactionManager<NpgsqlConnection, NpgsqlTransaction>.GetManager("B2PgDbContext"))
            {
                using (var command = ctx.Connection.CreateCommand())
                {
                    command.Transaction = ctx.Transaction;
                    // A timeout of 0 means the call is never cut short.
                    command.CommandTimeout = 0;
                    command.CommandType = CommandType.Text;
                    command.CommandText = "call importunitittable(@loadid, @docid);";
                    command.Parameters.Add("loadid", NpgsqlDbType.Integer).Value = obj.LoadDocId;
                    command.Parameters.Add("docid", NpgsqlDbType.Uuid).Value = obj.DocId;
                    command.ExecuteNonQuery();
                }
                // If ExecuteNonQuery throws, this Commit is skipped and the procedure's changes
                // are not committed.
                ctx.Commit();
            }
            return obj;
        }
    }
}
