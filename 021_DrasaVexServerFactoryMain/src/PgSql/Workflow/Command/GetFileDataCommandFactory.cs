/*
 * Loads the stored bytes of the file whose Id equals the command's FileId into the command's
 * FielData, then returns the command.
 */
using System.Linq;
using Csla;
using Csla.Server;
using Csla.Data;
using Csla.Data.EF6;
using DrasaVex.Domain.Workflow.Command;
using DrasaVex.Server.Factory.Main.PgSql.WcfQueries;
using DrasaVex.Server.Factory.Main.PgSql.Util;
using DrasaVex.Server.Factory.Main.PgSqlServer;

namespace DrasaVex.Server.Factory.Main.PgSql.Workflow.Command
{
  public class GetFileDataCommandFactory : ObjectFactory
  {
    [RunLocal]
    public GetFileDataCommand Execute(GetFileDataCommand cmd)
    {
      using (var outCtxMan = DbContextManager<PgSqlServer.B2PgDbContext>.GetManager("B2PgDbContext"))
      {
        var _res = outCtxMan.DbContext.B2NFile.Where(w => w.Id == cmd.FileId);

        // When no row matches, FielData keeps whatever value the command arrived with.
        if (_res.Any()) cmd.FielData = _res.FirstOrDefault().FileData;
      }
      return cmd;
    }
  }
}
