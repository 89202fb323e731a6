/*
 * Marks the document whose Id equals the command's DocId as checked and saves the change through
 * the shared EF6 context, then returns the command instance unchanged.
 */
using System.Linq;
using DrasaVex.Server.Factory.Main.PgSqlServer;
using Csla.Data.EF6;
using Csla.Server;

namespace DrasaVex.Server.Factory.Main.PgSql.Document.Command
{
    public class MarkAsCheckedCommandFactory : ObjectFactory
    {

        public DrasaVex.Domain.Document.Command.MarkAsCheckedCommand Execute(DrasaVex.Domain.Document.Command.MarkAsCheckedCommand cmd)
        {
            using (var ctx = DbContextManager<B2PgDbContext>.GetManager("B2PgDbContext"))
            {
                var doc = ctx.DbContext.B2NDocument.FirstOrDefault(d => d.Id == cmd.DocId);
                // An unknown DocId raises no error: nothing is saved and the command returns as it
                // came.
                if (doc != null)
                {
                    doc.IsChecked = true;
                    ctx.DbContext.SaveChanges();
                }
                
            }

            return cmd;
        }
    }
}
