/*
 * Writes the command's TargetStatus, cast to short, into FssStatus of the document with the given
 * Id. An unknown Id is silently ignored, and the command returns unchanged either way.
 */
using System.Linq;
using Csla;
using Csla.Data.EF6;
using Csla.Server;
using DrasaVex.Domain.DocumentLight.Command;
using DrasaVex.Server.Factory.Main.PgSqlServer;

namespace DrasaVex.Server.Factory.Main.PgSql.DocumentLight.Command
{
    public class UpdateDocFssStatusCommandFactory : ObjectFactory
    {
        public UpdateDocFssStatusCommand Execute(UpdateDocFssStatusCommand obj)
        {
            using (var ctx = DbContextManager<B2PgDbContext>.GetManager("B2PgDbContext"))
            {
                var doc = ctx.DbContext.B2NDocument.FirstOrDefault(a => a.Id == obj.DocumentId);
                if (doc != null)
                {
                    doc.FssStatus = ((short)obj.TargetStatus);
                    // RefCount is 1 only when this call opened the shared context. When an outer
                    // caller holds it, saving is left to that caller.
                    if (ctx.RefCount == 1) ctx.DbContext.SaveChanges();
                }
            }

            return obj;
        }
    }
}
