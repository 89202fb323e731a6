using System.Linq;
using Csla.Data.EF6;
using Csla.Server;
using DrasaVex.Domain.DocumentLock.Command;
using DrasaVex.Server.Factory.Main.PgSqlServer;

namespace DrasaVex.Server.Factory.Main.PgSql.DocumentLock.Command
{
    /// <summary>Releases a document lock: the lock with the given id, else the locks the user holds on the document from that computer.</summary>
    public class UnlockDocumentCommandFactory : ObjectFactory
    {
        public UnlockDocumentCommand Execute(UnlockDocumentCommand cmd)
        {
            using (var ctx = DbContextManager<B2PgDbContext>.GetManager(B2PgDbContext.Name))
            {
                var locks = ctx.DbContext.B2NDocumentLock.Where(l => l.DocumentId == cmd.DocumentId);
                locks = cmd.LockId.HasValue
                    ? locks.Where(l => l.Id == cmd.LockId.Value)
                    : locks.Where(l => l.UserName == cmd.UserName && l.CompName == cmd.CompName);
                foreach (var l in locks.ToList())
                    ctx.DbContext.B2NDocumentLock.Remove(l);
                ctx.DbContext.SaveChanges();
            }
            return cmd;
        }
    }
}
