/*
 * Finds a B2N document whose KondcGuid equals the command's Kon_GUID and writes its Id into the
 * command, or Guid.Empty when no row matches, then returns the same command.
 */
using System.Linq;
using Csla;
using Csla.Data.EF6;
using Csla.Server;
using DrasaVex.Domain.DocumentLight.Command;
using DrasaVex.Server.Factory.Main.PgSqlServer;

namespace DrasaVex.Server.Factory.Main.PgSql.DocumentLight.Command
{
    public class GetB2NDocByKonGUIDCommandFactory : ObjectFactory
    {
        public GetB2NDocByKonGUIDCommand Execute(GetB2NDocByKonGUIDCommand obj)
        {
            using (var ctx = DbContextManager<B2PgDbContext>.GetManager("B2PgDbContext"))
            {
                // If several documents share the GUID, the first row the query returns wins; no
                // ordering is applied.
                var doc = ctx.DbContext.B2NDocument.FirstOrDefault(a => a.KondcGuid == obj.Kon_GUID);

                if (doc != null)
                    obj.DocumentId = doc.Id;
                else
                    obj.DocumentId = System.Guid.Empty;
            }

            return obj;
        }        
    }
}
