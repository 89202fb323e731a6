/*
 * Reads report profile detail rows, with their report period, into a read-only info list,
 * optionally limited to one document form. Fetch() passes null, so it gets every row. Rows come
 * back ordered by period index and then by form and period ids, and LoadFromDto copies seven
 * columns into each item. The list is unlocked only while items are added.
 */
namespace DrasaVex.Server.Factory.Main.PgSql.ReportProfileDetails.Info
{
  using System;
  using System.Data.Entity;
  using System.Linq;
  using Csla;
  using Csla.Data.EF6;
  using DrasaVex.Domain.ReportProfileDetails.Info;
  using DrasaVex.Server.Factory.Main.PgSqlServer;

  internal class ReportProfileDetailsInfoListFactory : Csla.Server.ObjectFactory
  {
    /// <summary>
    /// Загрузка списка
    /// </summary>
    [RunLocal]
    public ReportProfileDetailsInfoList Fetch(Guid? FormId)
    {
      var result = new ReportProfileDetailsInfoList();
      SetIsReadOnly(result, false);
      using (var Context = DbContextManager<B2PgDbContext>.GetManager("B2PgDbContext"))
      {
        // Null or Guid.Empty FormId returns all rows. Sorting is by the joined period's
        // PeriodIndex first, so rows from several forms interleave by period; DocFormId and then
        // ReportPeriodId break ties, for example two rows with PeriodIndex 3 are ordered by form
        // id.
        var details = Context.DbContext.B2NReportProfDetails.Include(rpd => rpd.B2NReportPeriod).Where(w => (FormId == null || FormId == Guid.Empty || w.DocFormId == FormId)).OrderBy(w=>w.B2NReportPeriod.PeriodIndex).ThenBy(w => w.DocFormId).ThenBy(w => w.ReportPeriodId).ToList();
        foreach (Server.Factory.Main.PgSqlServer.B2NReportProfDetails d in details)
        {
          result.Add(LoadFromDto(d));
        }
      }
      SetIsReadOnly(result, true);
      return result;
    }

    /// <summary>
    /// The form catalogue asks with no criteria: every detail row.
    /// </summary>
    [RunLocal]
    public ReportProfileDetailsInfoList Fetch()
    {
      return Fetch(null);
    }

    /// <summary>
    /// Copies the entity's columns as they stand, with no conversion; the navigation period is used
    /// only for sorting and is not copied.
    /// </summary>
    private ReportProfileDetailsInfo LoadFromDto(Server.Factory.Main.PgSqlServer.B2NReportProfDetails d)
    {
      ReportProfileDetailsInfo result = new ReportProfileDetailsInfo();
      LoadProperty(result, ReportProfileDetailsInfo.IdProperty, d.Id);
      LoadProperty(result, ReportProfileDetailsInfo.ReportPeriodIdProperty, d.ReportPeriodId);
      LoadProperty(result, ReportProfileDetailsInfo.ReportProfileIdProperty, d.ReportProfileId);
      LoadProperty(result, ReportProfileDetailsInfo.DocFormIdProperty, d.DocFormId);
      LoadProperty(result, ReportProfileDetailsInfo.DateOfRreportProperty, d.DateOfReport);
      LoadProperty(result, ReportProfileDetailsInfo.FullPathProperty, d.FullPath);
      LoadProperty(result, ReportProfileDetailsInfo.DateOfRreportFlProperty, d.DateOfReportFl);
      return result;
    }
  }
}
