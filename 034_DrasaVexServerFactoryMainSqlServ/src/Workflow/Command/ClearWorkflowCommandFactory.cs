/*
 * Deletes every workflow document row for cmd.DocumentId together with the file rows those
 * documents point to, saves both removals in one SaveChanges call, and returns the same command.
 */
using System.Data.Entity;
using Csla;
using Csla.Server;
using System.Linq;
using System.Data;
using DrasaVex.Server.Factory.Main.SqlServer.Workflow;

namespace DrasaVex.Server.Factory.Main.SqlServer.Workflow.Command
{
    public class ClearWorkflowCommandFactory : ObjectFactory
    {
        [RunLocal]
        public Domain.Workflow.Command.ClearWorkflowCommand Execute(Domain.Workflow.Command.ClearWorkflowCommand cmd)
        {
            using (var ctx = Csla.Data.EF6.DbContextManager<B2SqlDbContext>.GetManager("B2SqlDbContext"))
            {
                // This query only runs when RemoveRange enumerates it, which happens before
                // SaveChanges, so it still reads the database and finds every linked file.
                var records = ctx.DbContext.B2NWorkflowDocument.Where(w => w.DocId == cmd.DocumentId).Include(i => i.B2NFile).Select(s => s.B2NFile);

                var workflows = ctx.DbContext.B2NWorkflowDocument.Where(w => w.DocId == cmd.DocumentId);

                ctx.DbContext.B2NWorkflowDocument.RemoveRange(workflows);
                ctx.DbContext.B2NFile.RemoveRange(records);

                ctx.DbContext.SaveChanges();
            }

            return cmd;
        }
    }
}
