/*
 * Sets the checked flag on the document whose Id matches the command and saves the change. An
 * unknown Id leaves the database untouched, and the command is returned as it came in either way.
 */
using Csla.Data.EF6;
using Csla.Server;
using DrasaVex.Domain.Document.Command;
using DrasaVex.Domain.Document.Info;
using System.Linq;

namespace DrasaVex.Server.Factory.Main.SqlServer.Document.Command
{
    public class MarkAsCheckedCommandFactory : ObjectFactory
    {
        public MarkAsCheckedCommand Execute(MarkAsCheckedCommand cmd)
        {
            using (var ctx = DbContextManager<B2SqlDbContext>.GetManager("B2SqlDbContext"))
            {
                var doc = (from d in ctx.DbContext.B2NDocument where d.Id == cmd.DocId select d).FirstOrDefault();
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
