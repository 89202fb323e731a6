/*
 * Deletes a batch of documents. It loads the rows whose Id is in the command's DocIds, then runs
 * the single-document delete command for each one inside a transaction manager opened under the
 * same context name. Ids with no matching row are skipped silently, and an empty DocIds list
 * deletes nothing.
 */
using Csla.Server;
using Csla;
using Csla.Data;
using Csla.Data.EF6;
using DrasaVex.Server.Factory.Main.PgSqlServer;
using System.Linq;

namespace DrasaVex.Server.Factory.Main.PgSql.Document.Command
{
    /// <summary>
    ///     DeleteDocumentsCommandFactory
    /// </summary>
    public class DeleteDocumentsCommandFactory : ObjectFactory
    {
        /// <summary>
        ///     Execute DocumentsCommand
        /// </summary>
        /// <param name="cmd">command object</param>
        /// <returns>command object</returns>
        [RunLocal]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public DrasaVex.Domain.Document.Command.DeleteDocumentsCommand Execute(DrasaVex.Domain.Document.Command.DeleteDocumentsCommand cmd)
        {
            System.Collections.Generic.List<B2NDocument> results = null;
            using (var ctx = DbContextManager<B2PgDbContext>.GetManager(B2PgDbContext.DbContextName))
            {
                // Contains on the id list becomes an IN filter, so every matching document comes
                // back in one query.
                results = ctx.DbContext.B2NDocument.Where(s => cmd.DocIds.Contains(s.Id)).ToList();
            }
            
            using (var ctx = TransactionManager<Npgsql.NpgsqlConnection, Npgsql.NpgsqlTransaction>.GetManager(B2PgDbContext.DbContextName))
            {
                foreach (var doc in results)
                {
                    DrasaVex.Domain.Document.Command.DeleteDocumentCommand.Execute(doc.Id.ToString());
                }

                ctx.Commit();
            }
            return cmd;
        }
    }
}
