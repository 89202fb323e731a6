/*
 * Sets Result to true when the tax payer with cmd.TaxPayerId exists and its B2NSubject has at
 * least one B2NBranchOffice_ChildId entry, and to false otherwise.
 */
using System.Linq;
using Csla.Data.EF6;
using Csla.Server;
using DrasaVex.Domain.BranchOffice.Command;
using Csla;

namespace DrasaVex.Server.Factory.Main.SqlServer.BranchOffice.Command
{
  public class IsBranchCommandFactory:ObjectFactory
  {
    /// <summary>
    /// RunLocal makes CSLA run Execute on the calling side instead of sending it through the data
    /// portal.
    /// </summary>
    [RunLocal]
#pragma warning disable 1998
    public IsBranchCommand Execute(IsBranchCommand cmd)
#pragma warning restore 1998
    {
      using (var ctx = DbContextManager<B2SqlDbContext>.GetManager("B2SqlDbContext"))
      {
        var result = ctx.DbContext.B2NTaxPayer.Any(t => t.Id == cmd.TaxPayerId && t.B2NSubject.B2NBranchOffice_ChildId.Any());
        cmd.Result = result;
      }

      return cmd;
    }
  }
}
