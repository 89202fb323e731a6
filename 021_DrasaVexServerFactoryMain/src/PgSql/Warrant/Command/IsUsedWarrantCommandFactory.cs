/*
 * Checks whether any document refers to the given warrant and stores the answer in the command's
 * Result property, returning the same command.
 */
using System.Linq;
using Csla;
using Csla.Server;
using Csla.Data.EF6;

using DrasaVex.Domain.Warrant.Command;
using DrasaVex.Server.Factory.Main.PgSqlServer;

namespace DrasaVex.Server.Factory.Main.PgSql.Warrant.Command
{
  public class IsUsedWarrantCommandFactory : ObjectFactory
  {
    #region Methods

    [RunLocal]
    public IsUsedWarrantCommand Execute (IsUsedWarrantCommand obj)
    {
      bool isUsed;

      // A general-warrant reference always counts, but an envoy-warrant reference is ignored when
      // the document's KonStatus is 9.
      using (var ctx = DbContextManager<B2PgDbContext>.GetManager("B2PgDbContext"))
        isUsed = ctx.DbContext.B2NDocument.Any(d => (d.AccGeneralWarrantId.HasValue && d.AccGeneralWarrantId.Value == obj.WarrantId) || (d.EnvoyWarrantId.HasValue && d.EnvoyWarrantId.Value == obj.WarrantId && d.KonStatus != 9));

      LoadProperty(obj, IsUsedWarrantCommand.ResultProperty, isUsed);

      return obj;
    }

    #endregion
  }
}
