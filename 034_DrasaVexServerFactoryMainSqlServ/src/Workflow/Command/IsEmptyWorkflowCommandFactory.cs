/*
 * Sets cmd.Result to true when no workflow document exists for cmd.DocumentId. When cmd.FileType
 * has a value, only documents whose file has that type count, so rows of other types still give
 * true.
 */
using System.Linq;
using Csla.Server;

namespace DrasaVex.Server.Factory.Main.SqlServer.Workflow.Command
{
    public class IsEmptyWorkflowCommandFactory : ObjectFactory
    {
        public Domain.Workflow.Command.IsEmptyWorkflowCommand Execute(Domain.Workflow.Command.IsEmptyWorkflowCommand cmd)
        {
            using (var ctx = Csla.Data.EF6.DbContextManager<B2SqlDbContext>.GetManager("B2SqlDbContext"))
            {
                cmd.Result = !ctx.DbContext.B2NWorkflowDocument.Any(kv => kv.DocId == cmd.DocumentId
                    && (!cmd.FileType.HasValue || kv.B2NFile.FileType == (int)cmd.FileType.Value));
            }

            return cmd;
        }
    }
}
