/*
 * Finds the document that a correction was based on. For the document named by ReportId with a
 * nonzero CorrectionNumber, it looks up a document with the same stream, period, form and instance
 * number. That document must have the previous correction number, or correction 0 when IsMainDoc
 * is set. Result holds its id as a string, or null.
 */
using System;
using System.ComponentModel;
using System.Linq;
using Csla;
using Csla.Data;
using Csla.Server;
using DrasaVex.Domain.Document.Command;

namespace DrasaVex.Server.Factory.Main.SqlServer.Document.Command
{
  public class SearchUtochDocumentCommandFactory : ObjectFactory
  {

    [EditorBrowsable(EditorBrowsableState.Never)]
    [RunLocal]
    public SearchUtochDocumentCommand Execute(SearchUtochDocumentCommand cmd)
    {
      B2NDocument doc = null;
      using (var k = Csla.Data.EF6.DbContextManager<B2SqlDbContext>.GetManager("B2SqlDbContext"))
      {
        // The Guid constructor throws when ReportId is not a valid Guid string.
        var gId = new Guid(cmd.ReportId);
        doc = k.DbContext.B2NDocument.FirstOrDefault(s => s.Id == gId);
      }


      // Correction 0 has no predecessor, so Result is null both for it and for a missing document.
      if (doc == null || doc.CorrectionNumber == 0)
      {
        cmd.Result = null;
      }
      else
      {
        B2NDocument res = null;
        using (var k = Csla.Data.EF6.DbContextManager<B2SqlDbContext>.GetManager("B2SqlDbContext"))
        {
          // Example: for correction 3, the search returns correction 2 when IsMainDoc is false and
          // correction 0 when it is true.
          res = k.DbContext.B2NDocument.FirstOrDefault(d => (d.ReportStreamId == doc.ReportStreamId)
                                                            && (d.ReportPeriodId == doc.ReportPeriodId)
                                                            && (d.DocFormId == doc.DocFormId)
                                                            && (d.InstanceNumber == doc.InstanceNumber)
                                                            && (((d.CorrectionNumber == doc.CorrectionNumber - 1) && (!cmd.IsMainDoc))
                                                            || ((d.CorrectionNumber == 0) && (cmd.IsMainDoc))));

        }

        cmd.Result = (res == null) ? null : res.Id.ToString();
      }

      return cmd;

    }
  }
}
