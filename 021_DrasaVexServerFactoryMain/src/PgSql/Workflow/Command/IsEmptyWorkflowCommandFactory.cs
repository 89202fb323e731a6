/*
 * Sets the command's Result to true when no workflow document exists for its DocumentId,
 * optionally counting only the documents whose file has the given FileType.
 */
using System.Linq;
using Csla;
using Csla.Server;
using Csla.Data;
using Csla.Data.EF6;
using DrasaVex.Domain.Workflow.Command;
using DrasaVex.Server.Factory.Main.PgSql.WcfQueries;
using DrasaVex.Server.Factory.Main.PgSqlServer;
using DrasaVex.Domain.Enums;

namespace DrasaVex.Server.Factory.Main.PgSql.Workflow.Command
{
  public class IsEmptyWorkflowCommandFactory : ObjectFactory
  {
    public IsEmptyWorkflowCommand Execute(IsEmptyWorkflowCommand cmd)
    {
      using (var outCtxMan = DbContextManager<PgSqlServer.B2PgDbContext>.GetManager("B2PgDbContext"))
      {
        // A null FileType makes the second condition true for every row, so only DocId filters;
        // with a value, a row counts only if its file's FileType equals that int.
        cmd.Result = !outCtxMan.DbContext.B2NWorkflowDocument.Where(kv => kv.DocId == cmd.DocumentId && (!cmd.FileType.HasValue || kv.B2NFile.FileType == (int)cmd.FileType.Value)).Any();
      }
      return cmd;
    }
  }
}
