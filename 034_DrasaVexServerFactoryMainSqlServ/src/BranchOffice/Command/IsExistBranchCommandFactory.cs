/*
 * Sets Result to true when the tax payer with cmd.TaxPayerId exists and its B2NSubject has at
 * least one B2NBranchOffice_ParentId entry, and to false otherwise. The context comes from the
 * "B2SqlDbContext" manager and is released when the using ends.
 */
using System.Data.Entity;
using System.Linq;
using Csla.Data.EF6;
using Csla.Server;
using DrasaVex.Domain.BranchOffice.Command;

namespace DrasaVex.Server.Factory.Main.SqlServer.BranchOffice.Command
{
  public class IsExistBranchCommandFactory:ObjectFactory
  {
#pragma warning disable 1998
    public IsExistBranchCommand Execute(IsExistBranchCommand cmd)
#pragma warning restore 1998
    {
      using (var ctx = DbContextManager<B2SqlDbContext>.GetManager("B2SqlDbContext"))
      {
        // Any sends a single existence query to the database and returns only a bool, so no
        // entities are kept.
        var result = ctx.DbContext.B2NTaxPayer.Include(t => t.B2NSubject.B2NBranchOffice_ParentId).Any(t => t.Id == cmd.TaxPayerId && t.B2NSubject.B2NBranchOffice_ParentId.Any());
        cmd.Result = result;
      }
      return cmd;
    }
  }
}
