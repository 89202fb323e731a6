/*
 * Looks up the document whose Id equals the command's DocumentId and sets Result to whether its
 * Status equals 3. If no document matches, Result keeps the value it already had.
 */
using System.Linq;
using Csla;
using Csla.Data;
using Csla.Server;
using DrasaVex.Domain.Document.Command;

namespace DrasaVex.Server.Factory.Main.SqlServer.Document.Command
{
  public class CanCorrectReportCommandFactory : ObjectFactory
  {
    public CanCorrectReportCommand Execute(CanCorrectReportCommand cmd)
    {
      using (var k = Csla.Data.EF6.DbContextManager<B2SqlDbContext>.GetManager("B2SqlDbContext"))
      {
        var doc = k.DbContext.B2NDocument.FirstOrDefault((d => (d.Id == cmd.DocumentId)));
        if ((doc != null))
        {
          cmd.Result = (doc.Status == 3);
        }
      }

      return cmd;
    }
  }
}
