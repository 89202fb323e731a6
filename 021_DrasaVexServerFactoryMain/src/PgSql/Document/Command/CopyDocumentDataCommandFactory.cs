/*
 * Copies stored data from one document to another by calling copydocumentdata with the source
 * DocId and target NewDocId in one transaction. It runs locally through the data portal and
 * returns the same command, with no result filled in. The target document is expected to be
 * identified by the caller beforehand.
 */
using System.ComponentModel;
using Csla;
using Csla.Data;
using Csla.Server;
using Npgsql;
using NpgsqlTypes;
using DrasaVex.Domain.Document.Command;

namespace DrasaVex.Server.Factory.Main.PgSql.Document.Command
{
    public class CopyDocumentDataCommandFactory : ObjectFactory
    {
        [RunLocal]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public CopyDocumentDataCommand Execute(CopyDocumentDataCommand cmd2)
        {
            using (
                var man =
                    TransactionManager<NpgsqlConnection, NpgsqlTransaction>.GetManager("B2PgDbContext")
                )
            {
                using (NpgsqlCommand cmd = man.Connection.CreateCommand())
                {
                    cmd.Transaction = man.Transaction;
                    cmd.CommandType = System.Data.CommandType.Text;
                    // A zero timeout lets the copy run with no limit, since its length depends on
                    // how much data the source document holds.
                    cmd.CommandTimeout = 0;
                    cmd.CommandText = "call copydocumentdata(@olddocid, @newdocid);";

                    cmd.Parameters.Add("olddocid", NpgsqlDbType.Uuid).Value = cmd2.DocId;
                    cmd.Parameters.Add("newdocid", NpgsqlDbType.Uuid).Value = cmd2.NewDocId;

                    cmd.ExecuteNonQuery();
                }

                // Commit follows the procedure call directly; any failure before it leaves the
                // copy unapplied.
                man.Commit();
            }

            return cmd2;
        }
    }
}
