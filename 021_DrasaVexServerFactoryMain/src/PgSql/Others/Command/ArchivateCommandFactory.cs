/*
 * Sets the Archived flag for an id that can name either a taxpayer or a report stream. Taxpayers
 * are searched first, and report streams only when the id does not match exactly one taxpayer. If
 * neither table matches exactly once, no flag changes.
 */
using System;
using System.Data.Entity;
using System.Data.Entity.Infrastructure;
using DrasaVex.Domain.Others.Command;
using DrasaVex.Server.Factory.Main.PgSqlServer;
using System.Linq;
using System.Data.Entity.Core.Metadata.Edm;
using DrasaVex.Domain.Subject.Edit;
using DrasaVex.Server.Factory.Main.PgSql.Subject.Edit;
using Csla;
using Csla.Data;
using Csla.Data.EF6;
using Csla.Server;

namespace DrasaVex.Server.Factory.Main.PgSql.Others.Command
{
  public class ArchivateCommandFactory : ObjectFactory
  {
    [RunLocal]
    public ArchivateCommand Execute(ArchivateCommand cmd)
    {
      using (var ctx = DbContextManager<B2PgDbContext>.GetManager("B2PgDbContext"))
      {
        var tp = ctx.DbContext.B2NTaxPayer.Where(kv => kv.Id == cmd.Id);
        // Count and then FirstOrDefault run as two separate queries.
        if (tp.Count() == 1)
        {
          var b2NTaxPayer = tp.FirstOrDefault();
          b2NTaxPayer.Archived = cmd.Archived;
        }
        else
        {
          var report = ctx.DbContext.B2NReportStream.Where(kv => kv.Id == cmd.Id);
          if (report.Count() == 1)
          {
            var b2NTaxPayer = report.FirstOrDefault();
            b2NTaxPayer.Archived = cmd.Archived;
          }
        }
        
        // SaveChanges runs here whatever the context's reference count is.
        ctx.DbContext.SaveChanges();
      }


      return cmd;
    }
  }
}
