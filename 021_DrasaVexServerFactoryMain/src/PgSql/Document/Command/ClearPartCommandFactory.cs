/*
 * Calls the clearpart procedure for one document and part code inside a single committed
 * PostgreSQL transaction, passing a shortened part code. The command object is returned unchanged.
 */
using Csla;
using Csla.Data;
using Csla.Server;
using Npgsql;
using NpgsqlTypes;
using DrasaVex.Domain.Document.Command;

namespace DrasaVex.Server.Factory.Main.PgSql.Document.Command
{
    public class ClearPartCommandFactory : ObjectFactory
    {
        [RunLocal]
        public ClearPartCommand Execute(ClearPartCommand cmd2)
        {
            using (var man = TransactionManager<NpgsqlConnection, NpgsqlTransaction>.GetManager("B2PgDbContext"))
            {
                using (NpgsqlCommand cmd = man.Connection.CreateCommand())
                {
                    cmd.Transaction = man.Transaction;
                    cmd.CommandType = System.Data.CommandType.Text;
                    // Zero disables the Npgsql command timeout, so a long clear is not cut off.
                    cmd.CommandTimeout = 0;
                    cmd.CommandText = "call clearpart(@reportId, @partcode);";

                    cmd.Parameters.Add("reportId", NpgsqlDbType.Uuid).Value = cmd2.DocumentId;
                    // Only "CRS" is passed whole; any other code is cut to its first two
                    // characters, so "AB7" becomes "AB". PartCode must be non-null and, unless it
                    // is "CRS", at least two characters long, or Substring throws.
                    cmd.Parameters.Add("partcode", NpgsqlDbType.Varchar, 3).Value = cmd2.PartCode != "CRS" ? cmd2.PartCode.Substring(0, 2) : cmd2.PartCode;

                    cmd.ExecuteNonQuery();
                }

                man.Commit();
            }

            return cmd2;
        }
    }
}
