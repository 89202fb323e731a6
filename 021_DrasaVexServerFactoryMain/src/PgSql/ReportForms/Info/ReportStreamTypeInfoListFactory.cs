/*
 * Builds lists of report stream types in two ways: those named by at least one state agency's
 * Type, and those referenced by at least one report stream. Each method runs a distinct projection
 * over id, name and code and sorts it by TypeName. It materializes the result while the context
 * manager is open, then wraps each row in a ReportStreamTypeInfo.
 */
using System;
using System.Linq;
using Csla;
using Csla.Data.EF6;
using Csla.Server;
using System.Data.Entity;
using DrasaVex.Domain.ReportForms.Criteria;
using DrasaVex.Domain.ReportForms.Info;
using DrasaVex.Server.Factory.Main.PgSqlServer;


namespace DrasaVex.Server.Factory.Main.PgSql.ReportForms.Info
{
  public class ReportStreamTypeInfoListFactory : ObjectFactory
  {
    #region factory methods

    public ReportStreamTypeInfoList Fetch(SelectFromVReportSlotCriteria criteria)
    {
      var returnValue = new ReportStreamTypeInfoList();
      // Unlocks the list so that Add works while it is being filled.
      SetIsReadOnly(returnValue, false);
      using (var dbContextManager = DbContextManager<B2PgDbContext>.GetManager("B2PgDbContext"))
      {
        var agencies = dbContextManager.DbContext.B2NStateAgency;
        var streamtypes = dbContextManager.DbContext.B2NReportStreamType;

        // Inner join on agency type matching stream type code, so only stream types used by at
        // least one agency are kept. Distinct runs on the stream type fields only, so a type shared
        // by two agencies yields one row.
        var result = agencies.Join(streamtypes, agc => agc.Type, st => st.Code,
          (agc, st) => new { streamTypeID = st.Id, st.TypeName, st.Code }).Distinct().OrderBy(p => p.TypeName);

        // ToList executes the deferred query while the context is still open; enumerating it after
        // disposal would fail.
        var streamlist = result.ToList();
        if (streamlist.Any())
        {
          foreach (var str in streamlist)
          {
            returnValue.Add(new ReportStreamTypeInfo(str.streamTypeID, str.TypeName, str.Code));
          }
        }
      }
      return returnValue;
    }

    

    /// <summary>
    /// Keeps only the stream types that at least one report stream points to; for example, three
    /// streams over two types give two entries, sorted by TypeName.
    /// </summary>
    public ReportStreamTypeInfoList Fetch()
    {
      var returnValue = new ReportStreamTypeInfoList();
      SetIsReadOnly(returnValue, false);
      using (var dbContextManager = DbContextManager<B2PgDbContext>.GetManager("B2PgDbContext"))
      {
        var result = dbContextManager.DbContext.B2NReportStream.Include(s => s.B2NReportStreamType).Select(p => new { Id = p.B2NReportStreamType.Id, p.B2NReportStreamType.TypeName, p.B2NReportStreamType.Code }).Distinct()
        .OrderBy(p => p.TypeName);
        var streamlist = result.ToList();
        if (streamlist.Any())
        {
          foreach (var str in streamlist)
          {
            // An empty result leaves the list empty rather than null.
            returnValue.Add(new ReportStreamTypeInfo(str.Id, str.TypeName, str.Code));
          }
        }
      }

      return returnValue;
    }
    #endregion
  }
}
