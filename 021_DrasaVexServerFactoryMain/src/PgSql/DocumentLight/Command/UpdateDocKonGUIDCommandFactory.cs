/*
 * Stores the command's Kon_GUID in KondcGuid of the document with the given Id. An unknown Id is
 * ignored, and the command comes back unchanged.
 */
using System.Linq;
using Csla;
using Csla.Data.EF6;
using Csla.Server;
using DrasaVex.Domain.DocumentLight.Command;
using DrasaVex.Server.Factory.Main.PgSqlServer;

namespace DrasaVex.Server.Factory.Main.PgSql.DocumentLight.Command
{
    public class UpdateDocKonGUIDCommandFactory : ObjectFactory
    {
        public UpdateDocKonGUIDCommand Execute(UpdateDocKonGUIDCommand obj)
        {
            using (var ctx = DbContextManager<B2PgDbContext>.GetManager("B2PgDbContext"))
            {
                var doc = ctx.DbContext.B2NDocument.FirstOrDefault(a => a.Id == obj.DocumentId);
                if (doc != null)
                {
                    doc.KondcGuid = obj.Kon_GUID;
                    // Saves only if this call owns the context (RefCount 1). An outer holder of
                    // the same managed context must save.
                    if (ctx.RefCount == 1) ctx.DbContext.SaveChanges();
                }
            }

            return obj;
        }
    }
}
