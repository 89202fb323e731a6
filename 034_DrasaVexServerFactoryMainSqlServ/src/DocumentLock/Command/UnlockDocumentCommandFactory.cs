using System.Linq;
using Csla.Data.EF6;
using Csla.Server;
using DrasaVex.Domain.DocumentLock.Command;

namespace DrasaVex.Server.Factory.Main.SqlServer.DocumentLock.Command
{
    /// <summary> Drops the document's lock given by id, or the locks this user holds from this computer. </summary>
    public class UnlockDocumentCommandFactory : ObjectFactory
    {
        public UnlockDocumentCommand Execute(UnlockDocumentCommand cmd)
        {
            using (var ctx = DbContextManager<B2SqlDbContext>.GetManager("B2SqlDbContext"))
            {
                var locks = ctx.DbContext.B2NDocumentLock.Where(l => l.DocumentId == cmd.DocumentId);
                locks = cmd.LockId.HasValue ? locks.Where(l => l.Id == cmd.LockId.Value) : locks.Where(l => l.UserName == cmd.UserName && l.CompName == cmd.CompName);
                ctx.DbContext.B2NDocumentLock.RemoveRange(locks.ToList());
                ctx.DbContext.SaveChanges();
            }
            return cmd;
        }
    }
}
