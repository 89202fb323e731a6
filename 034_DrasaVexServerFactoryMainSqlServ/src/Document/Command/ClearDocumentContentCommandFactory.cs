/*
 * Clears a document's content by calling the context's ClearDocument method for the command's
 * DocId, then saves changes and returns the command.
 */
using Csla;
using Csla.Data;
using Csla.Server;
using DrasaVex.Domain.Document.Command;

namespace DrasaVex.Server.Factory.Main.SqlServer.Document.Command
{
  public class ClearDocumentContentCommandFactory : ObjectFactory
  {
    public ClearDocumentContentCommand Execute(ClearDocumentContentCommand cmd)
    {
      using (var k = Csla.Data.EF6.DbContextManager<B2SqlDbContext>.GetManager("B2SqlDbContext"))
      {
        k.DbContext.ClearDocument(cmd.DocId);
        k.DbContext.SaveChanges();
      }

      return cmd;
    }
  }
}
