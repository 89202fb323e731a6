/*
 * Finds the id of an active warrant for the command's subject and writes it back onto the same
 * command, or null when none matches.
 */
using System;
using System.Linq;
using Csla;
using Csla.Server;
using Csla.Data.EF6;

using DrasaVex.Domain.Warrant.Command;
using DrasaVex.Server.Factory.Main.PgSqlServer;

namespace DrasaVex.Server.Factory.Main.PgSql.Warrant.Command
{
  public class GetActiveWarrantCommandFactory : ObjectFactory
  {
    #region Methods

    [RunLocal]
    public GetActiveWarrantCommand Execute (GetActiveWarrantCommand obj)
    {

      var sub = obj.Subject;
      Guid? r = null;

      using (var ctx = DbContextManager<B2PgDbContext>.GetManager("B2PgDbContext"))
      {
        // Subject holds an envoy id or an employee id, and is first turned into the underlying
        // subject id.
        if (obj.IsEnvoy)
        {
          sub = ctx.DbContext.B2NEnvoy.FirstOrDefault(f => f.Id == obj.Subject).Subject.Id;
        }
        else
        {
          sub = ctx.DbContext.B2NEmployee.FirstOrDefault(f => f.Id == obj.Subject).B2NPrivatePerson.SubjectId;
        }

        // A null PrincipalId drops the origin filter, and when several warrants match, the first
        // one returned is used.
        var warrant = ctx.DbContext.B2NWarrant.FirstOrDefault(f => f.Subject.Id == sub && f.IsActive && (!obj.PrincipalId.HasValue || f.OriginSubjectId == obj.PrincipalId.Value) && f.ContoraType == (short)obj.ContoraType);
        if (warrant != null) r = warrant.Id;
      }

      obj.WarrantId = r;

      return obj;
    }

    #endregion

  }
}
