/*
 * Reads the import link row whose B2N id equals the command's and copies that row's object context
 * onto the command. When no row matches, Context keeps whatever value the caller set.
 */
using Csla;
using DrasaVex.Domain.B2WMasterImport.B2NImportLinkB2W.Command;
using System.Linq;

using Csla.Server;
using Csla.Data.EF6;
using DrasaVex.Server.Factory.Main.PgSqlServer;

namespace DrasaVex.Server.Factory.Main.PgSql.B2WMasterImport.B2NImportLinkB2W.Command
{
    public class GetContextFromLinkCommandFactory : ObjectFactory
    {
        [RunLocal]
        public GetContextFromLinkCommand Execute(GetContextFromLinkCommand cmd)
        {
            using (var ctx = DbContextManager<B2PgDbContext>.GetManager("B2PgDbContext"))
            {

                // No ordering is applied, so if several rows share a B2N id, whichever row the
                // database returns first supplies the context.
                var dtoImportLinkB2W = ctx.DbContext.B2NImportLinkB2W.FirstOrDefault(i => i.B2NId == cmd.B2NId);
                if (dtoImportLinkB2W != null)
                {
                    cmd.Context = dtoImportLinkB2W.ObjectContext;
                }
            }
            return cmd;
        }
    }
}
