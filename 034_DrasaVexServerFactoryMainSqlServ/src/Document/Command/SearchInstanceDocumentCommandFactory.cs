/*
 * Resolves a document id in one of two modes. If ReportId is blank or matches no document, it
 * returns the latest instance for the command's stream, period and document type. If a document is
 * found, it looks in the period returned by SearchReportPeriodCommand for the document of the same
 * stream and type whose InstanceNumber is the highest one below the found document's.
 */
using System;
using System.ComponentModel;
using System.Linq;
using Csla;
using Csla.Data;
using Csla.Server;
using DrasaVex.Domain.Document.Command;
using DrasaVex.Domain.ReportPeriod.Command;

namespace DrasaVex.Server.Factory.Main.SqlServer.Document.Command
{
  public class SearchInstanceDocumentCommandFactory : ObjectFactory
  {
    [EditorBrowsable(EditorBrowsableState.Never)]
    [RunLocal]
    public SearchInstanceDocumentCommand Execute(SearchInstanceDocumentCommand cmd)
    {
      B2NDocument doc = null;
      using (var k = Csla.Data.EF6.DbContextManager<B2SqlDbContext>.GetManager("B2SqlDbContext"))
      {
        // A ReportId that is not a valid Guid string makes the Guid constructor throw.
        if (!string.IsNullOrWhiteSpace(cmd.ReportId))
        {
          var gId = new Guid(cmd.ReportId);
          doc = k.DbContext.B2NDocument.FirstOrDefault(s => s.Id == gId);
        }

        if (doc == null)
        {
          var forms = k.DbContext.B2NDocument.Where(d => (d.ReportStreamId == cmd.ReportStreamId) && (d.ReportPeriodId == cmd.ReportPeriodId) && (d.DocTypeId == cmd.DocTypeId));
          if (forms.Any())
          {
            // Example: instances 1, 2 and 4 yield the one numbered 4. Result is null when no row
            // matches.
            doc = forms.OrderByDescending(o => o.InstanceNumber).FirstOrDefault();
          }

          cmd.Result = (doc == null) ? null : doc.Id.ToString();
          return cmd;
        }
      }


      if (doc == null) return cmd;

      var period = SearchReportPeriodCommand.Execute((System.Guid)doc.ReportPeriodId, null, null);

      B2NDocument preDoc = null;
      using (var k = Csla.Data.EF6.DbContextManager<B2SqlDbContext>.GetManager("B2SqlDbContext"))
      {
        var forms = k.DbContext.B2NDocument.Where(d => d.ReportStreamId == doc.ReportStreamId && d.ReportPeriodId == period && d.DocTypeId == doc.DocTypeId);
        if (forms.Any())
        {
          // Example: with a current instance of 3 and rows numbered 1, 2 and 5 in the searched
          // period, the row numbered 2 is picked.
          var max = forms.Where(w => w.InstanceNumber < doc.InstanceNumber);
          if (max.Any())
          {
            preDoc = forms.FirstOrDefault(m => m.InstanceNumber == max.Max(i => i.InstanceNumber));
          }
        }

        cmd.Result = (preDoc == null) ? null : preDoc.Id.ToString();
      }


      return cmd;
    }
  }
}
