/*
 * Deletes every document lock and every active-client record held by one computer user. A row is
 * removed only when both its user name and its computer name equal the command's values. Both
 * removals are saved by one SaveChanges call, and the command itself is returned unchanged.
 */
using System.Linq;
using DrasaVex.Domain.DocumentLock.Command;
using Csla;
using Csla.Data;
using Csla.Data.EF6;
using Csla.Server;
using DrasaVex.Server.Factory.Main.PgSqlServer;

namespace DrasaVex.Server.Factory.Main.PgSql.DocumentLock.Command
{
    public class DeleteUserLocksCommandFactory : ObjectFactory
    {
        public DeleteUserLocksCommand Execute(DeleteUserLocksCommand cmd)
        {
            using (DbContextManager<B2PgDbContext> ctx = DbContextManager<B2PgDbContext>.GetManager("B2PgDbContext"))
            {
                var r = ctx.DbContext.B2NDocumentLock.Where(l => l.UserName == cmd.ComputerUserName && l.CompName == cmd.ComputerName).ToList();
                // RemoveRange runs only when at least one row matched.
                if (r.Any())
                    ctx.DbContext.B2NDocumentLock.RemoveRange(r);

                var c = ctx.DbContext.B2NActiveClient.Where(client => client.CompName == cmd.ComputerName && client.UserName == cmd.ComputerUserName).ToList();
                if (c.Any())
                    ctx.DbContext.B2NActiveClient.RemoveRange(c);
                // This single call writes the lock and client deletions together. When nothing
                // matched, it has no changes to write.
                ctx.DbContext.SaveChanges();

            }
            return cmd;
        }
    }


}
