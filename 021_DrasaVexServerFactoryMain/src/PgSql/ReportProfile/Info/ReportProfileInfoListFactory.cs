/*
 * Loads report profiles from the PostgreSQL context into a read-only info list, optionally
 * narrowed to one document type. The parameterless Fetch passes null, so it takes the unfiltered
 * path, and loadFromDTO copies each row's four columns into a ReportProfileInfo.
 */
namespace DrasaVex.Server.Factory.Main.PgSql.ReportProfile.Info
{
  using System;
  using System.Linq;
  using Csla;
  using Csla.Data.EF6;
  using DrasaVex.Domain.ReportProfile.Info;
  using DrasaVex.Server.Factory.Main.PgSqlServer;

  internal class ReportProfileInfoListFactory : Csla.Server.ObjectFactory
  {
    [RunLocal]
    public ReportProfileInfoList Fetch(Guid? TypeId)
    {
      var result = new ReportProfileInfoList();
      // The list is unlocked so the loop can add items, and it is locked again once all rows are
      // in.
      SetIsReadOnly(result, false);
      using (var ctx = DbContextManager<B2PgDbContext>.GetManager("B2PgDbContext"))
      {
        // A null or Guid.Empty TypeId matches every row; any other value keeps only rows whose
        // DocTypeId equals it.
        var results = ctx.DbContext.B2NReportProfile.Where(w => (TypeId == null || TypeId == Guid.Empty || w.DocTypeId == TypeId)).ToList();
        foreach (var p in results)
          result.Add(loadFromDTO(p));
      }
      SetIsReadOnly(result, true);
      return result;
    }

    /// <summary>
    /// The form catalogue asks with no criteria: every profile.
    /// </summary>
    [RunLocal]
    public ReportProfileInfoList Fetch()
    {
      return Fetch(null);
    }

    private ReportProfileInfo loadFromDTO(Server.Factory.Main.PgSqlServer.B2NReportProfile p)
    {
      ReportProfileInfo result = new ReportProfileInfo();
      LoadProperty(result, ReportProfileInfo.IdProperty, p.Id);
      LoadProperty(result, ReportProfileInfo.DocTypeIdProperty, p.DocTypeId);
      LoadProperty(result, ReportProfileInfo.ReportLevelIdProperty, p.ReportLevelId);
      LoadProperty(result, ReportProfileInfo.ReportStreamTypeIdProperty, p.ReportStreamTypeId);
      return result;
    }
  }
}
