/*
 * Reads the document whose id equals the command's Id and loads its DocVersion into the command's
 * DocVersionProperty. RunLocal makes the method execute where it is called, without a data portal
 * round trip.
 */
using System.ComponentModel;
using System.Linq;
using Csla;
using Csla.Data;
using Csla.Server;
using DrasaVex.CoreLib;
using DrasaVex.Domain.Document.Command;

namespace DrasaVex.Server.Factory.Main.SqlServer.Document.Command
{
  public class GetDocTimeStampFactory : ObjectFactory
  {
    [EditorBrowsable(EditorBrowsableState.Never)]
    [RunLocal]
    public GetDocTimeStamp Execute(GetDocTimeStamp cmd)
    {
      var doc = new B2NDocument();
      using (var k = Csla.Data.EF6.DbContextManager<B2SqlDbContext>.GetManager("B2SqlDbContext"))
      {
        doc = k.DbContext.B2NDocument.FirstOrDefault((d => (d.Id == cmd.Id)));
      }


      LoadProperty(cmd, GetDocTimeStamp.DocVersionProperty, doc.DocVersion);

      return cmd;
    }
  }
}
