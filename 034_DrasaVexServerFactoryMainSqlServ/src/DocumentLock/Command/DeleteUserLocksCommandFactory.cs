/*
 * Removes every document lock recorded for one user on one computer by passing the command's user
 * name and computer name to the context's DeleteUserLocks, then returns the command.
 */
using Csla;
using Csla.Data.EF6;
using Csla.Server;
using DrasaVex.Domain.DocumentLock.Command;

namespace DrasaVex.Server.Factory.Main.SqlServer.DocumentLock.Command
{
    public class DeleteUserLocksCommandFactory : ObjectFactory
    {
        public DeleteUserLocksCommand Execute(DeleteUserLocksCommand cmd)
        {
            using (var ctx = DbContextManager<B2SqlDbContext>.GetManager("B2SqlDbContext"))
            {
                var ctx2 = ctx.DbContext;
                ctx2.DeleteUserLocks(cmd.ComputerUserName, cmd.ComputerName);
            }
            return cmd;
        }
    }
}
