/*
 * Reports in the command whether a stored document has status 3, reading that document by its id
 * through the shared Entity Framework context named B2PgDbContext.
 */
using System.Linq;
using Csla.Server;
using DrasaVex.Domain.Document.Command;
using DrasaVex.Server.Factory.Main.PgSqlServer;
using Csla.Data.EF6;

namespace DrasaVex.Server.Factory.Main.PgSql.Document.Command
{
    public class CanCorrectReportCommandFactory : ObjectFactory
    {
        public CanCorrectReportCommand Execute(CanCorrectReportCommand cmd)
        {
            using (var cnt = DbContextManager<B2PgDbContext>.GetManager("B2PgDbContext"))
            {
                var doc = cnt.DbContext.B2NDocument.FirstOrDefault(d => d.Id == cmd.DocumentId);
                // When no document matches DocumentId, Result is left untouched, so the caller
                // gets whatever value the command already carried.
                if (doc != null)
                {
                    cmd.Result = doc.Status == 3;
                }
            }

            return cmd;
        }
    }
}
