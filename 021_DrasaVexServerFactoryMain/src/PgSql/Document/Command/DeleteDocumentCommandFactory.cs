/*
 * Deletes one document's stored data in PostgreSQL, identified by the command's ReportId, which
 * must be a GUID string. It reads the document row through the Entity Framework context. It then
 * opens a transaction-managed Npgsql connection under the same context name and drops the
 * document's big-data table when it has one. Next it deletes cells, then sub-documents, then
 * volumes, and finally calls the DeleteDocument procedure. Every statement is bound to the
 * manager's transaction and gets ReportId as a UUID parameter.
 */
using Csla.Server;
using Csla;
using Csla.Data;
using Csla.Data.EF6;
using DrasaVex.Server.Factory.Main.PgSql.BigData.Operation;
using DrasaVex.Server.Factory.Main.PgSqlServer;
using System;
using System.Linq;

namespace DrasaVex.Server.Factory.Main.PgSql.Document.Command
{
    using DrasaVex.Domain.Document.Command;

    /// <summary>
    ///     DeleteDocumentCommandFactory
    /// </summary>
    public class DeleteDocumentCommandFactory : ObjectFactory
    {
        /// <summary>
        ///     Execute DeleteDocumentCommand
        /// </summary>
        /// <param name="cmd">command object</param>
        /// <returns>command object</returns>
        [RunLocal]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public DeleteDocumentCommand Execute(DeleteDocumentCommand cmd)
        {
            // The document is loaded in its own short-lived context, which is disposed before the
            // transaction opens; only its TableNo is used after that.
            B2NDocument document = null;
            using (var ctx = DbContextManager<B2PgDbContext>.GetManager(B2PgDbContext.DbContextName))
            {
                document = ctx.DbContext.B2NDocument.FirstOrDefault(s => s.Id == new Guid(cmd.ReportId));
            }

            using (var ctx = TransactionManager<Npgsql.NpgsqlConnection, Npgsql.NpgsqlTransaction>.GetManager(B2PgDbContext.DbContextName))
            {
                // A blank or whitespace TableNo means the document has no big-data table, so the
                // drop is skipped.
                if (!string.IsNullOrWhiteSpace(document.TableNo))
                    DocumentOperationFactory.DropBigDataDocument(ctx, document.TableNo);

                using (Npgsql.NpgsqlCommand comm = ctx.Connection.CreateCommand())
                {
                    comm.Transaction = ctx.Transaction;
                    comm.CommandType = System.Data.CommandType.Text;
                    // A timeout of 0 lets the command wait without limit, so a long delete over
                    // many cell rows is not cut off.
                    comm.CommandTimeout = 0;

                    // Cells are reached only through their sub-document and volume, so they must
                    // be deleted while those parent rows still exist; run after the volume delete,
                    // this subquery would match nothing and leave the cells in place.
                    comm.CommandText =
                        "delete from B2N_PFR_CELL AS a where a.SUBDOC_ID in " +
                        " ( select s.ID from B2N_PFR_SUBDOC s where s.VOLUME_ID in " +
                        "  ( select v.ID " +
                        "    from B2N_PFR_VOLUME v " +
                        "    where v.DOC_ID = @DocID " +
                        "  ) " +
                        " ); ";
                    comm.Parameters.Add("DocID", NpgsqlTypes.NpgsqlDbType.Uuid).Value = new Guid(cmd.ReportId);
                    comm.ExecuteNonQuery();
                    ctx.Commit();
                }

                using (Npgsql.NpgsqlCommand comm = ctx.Connection.CreateCommand())
                {
                    comm.Transaction = ctx.Transaction;
                    comm.CommandType = System.Data.CommandType.Text;
                    comm.CommandTimeout = 0;

                    // Sub-documents are found through the document's volumes, which must still be
                    // present for this subquery to match.
                    comm.CommandText =
                        "delete from B2N_PFR_SUBDOC AS s where s.VOLUME_ID in " +
                        "  ( select v.ID " +
                        "    from B2N_PFR_VOLUME v " +
                        "    where v.DOC_ID = @DocID " +
                        " ); ";
                    comm.Parameters.Add("DocID", NpgsqlTypes.NpgsqlDbType.Uuid).Value = new Guid(cmd.ReportId);
                    comm.ExecuteNonQuery();
                    ctx.Commit();
                }

                using (Npgsql.NpgsqlCommand comm = ctx.Connection.CreateCommand())
                {
                    comm.Transaction = ctx.Transaction;
                    comm.CommandType = System.Data.CommandType.Text;
                    comm.CommandTimeout = 0;

                    // Volumes are deleted last among these tables because both earlier statements
                    // locate their rows through them.
                    comm.CommandText =
                        "delete from B2N_PFR_VOLUME AS v where v.DOC_ID = @DocID; ";

                    comm.Parameters.Add("DocID", NpgsqlTypes.NpgsqlDbType.Uuid).Value = new Guid(cmd.ReportId);
                    comm.ExecuteNonQuery();
                    ctx.Commit();
                }

                using (Npgsql.NpgsqlCommand comm = ctx.Connection.CreateCommand())
                {
                    comm.CommandType = System.Data.CommandType.Text;
                    comm.CommandTimeout = 0;
                    // The stored procedure runs only after the cell, sub-document and volume rows
                    // are gone; what it removes is defined in the database.
                    comm.CommandText =
                        "call DeleteDocument(@reportId);";

                    comm.Transaction = ctx.Transaction;
                    comm.Parameters.Add("reportId", NpgsqlTypes.NpgsqlDbType.Uuid).Value = new Guid(cmd.ReportId);
                    comm.ExecuteNonQuery();
                }

                ctx.Commit();
            }

            // The command is returned unchanged, so the caller can tell that the delete finished
            // only because no exception was raised.
            return cmd;
        }
    }
}
