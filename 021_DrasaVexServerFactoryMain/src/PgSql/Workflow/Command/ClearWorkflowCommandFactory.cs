/*
 * Deletes every workflow document row with the command's DocumentId, together with the file rows
 * those rows point to, in one SaveChanges call.
 */
using System.Data.Entity;
using System.Linq;
using Csla;
using Csla.Server;
using Csla.Data;
using Csla.Data.EF6;

using DrasaVex.Domain.Workflow.Command;
using DrasaVex.Server.Factory.Main.PgSql.WcfQueries;

namespace DrasaVex.Server.Factory.Main.PgSql.Workflow.Command
{
  /// <summary>
  /// Удаление документов документооборота и их файлов из базы по идентификатору документа
  /// </summary>
  public class ClearWorkflowCommandFactory : ObjectFactory
  {
    [RunLocal]
    public ClearWorkflowCommand Execute(ClearWorkflowCommand cmd)
    {
      using (var outCtxMan = DbContextManager<PgSqlServer.B2PgDbContext>.GetManager("B2PgDbContext"))
      {
        // _res selects the files linked to the matching workflow rows; like list, it stays only a
        // query until RemoveRange enumerates it.
        var _res = outCtxMan.DbContext.B2NWorkflowDocument.Include(i => i.B2NFile).Where(w => w.DocId == cmd.DocumentId).Select(s => s.B2NFile);
        var list = outCtxMan.DbContext.B2NWorkflowDocument.Where(w => w.DocId == cmd.DocumentId);
        outCtxMan.DbContext.B2NWorkflowDocument.RemoveRange(list);
        outCtxMan.DbContext.B2NFile.RemoveRange(_res);
        // Both removals are written to the database by this single SaveChanges call.
        outCtxMan.DbContext.SaveChanges();
      }
      return cmd;
    }
    public ClearWorkflowCommandFactory()
    {

    }
  }
}
