/*
 * Returns the visible report levels in navigation order as a ReportLevelInfoList. Both Fetch
 * overloads run the same query. dto2Info turns each row into an info object by copying the same
 * columns that the single-level fetch loads.
 */
using System.Collections.Generic;
using System.Linq;
using Csla.Data;
using Csla.Data.EF6;
using Csla.Server;
using DrasaVex.Domain;
using DrasaVex.CoreLib;

using DrasaVex.Domain.ReportLevel.Info;
using System.Data.SqlClient;
using DrasaVex.Server.Factory.Main.PgSqlServer;

namespace DrasaVex.Server.Factory.Main.PgSql.ReportLevel.Info
{
  public class ReportLevelInfoListFactory : ObjectFactory
  {
    public DrasaVex.Domain.ReportLevel.Info.ReportLevelInfoList Fetch(string filter)
    {
      DrasaVex.Domain.ReportLevel.Info.ReportLevelInfoList obj = new DrasaVex.Domain.ReportLevel.Info.ReportLevelInfoList();
      // The new list is made writable so the loop can Add to it.
      this.SetIsReadOnly(obj, false);

      List<B2NReportLevel> list;
      using (var ctx = DbContextManager<B2PgDbContext>.GetManager("B2PgDbContext")) {

        // The database drops rows whose Visible is false and also sorts by the nullable
        // NavOrderNum. Where rows without a number appear therefore depends on how the database
        // orders nulls.
        var query = (from m in ctx.DbContext.B2NReportLevel
                     where m.Visible
                     orderby m.NavOrderNum
                     select m);
        list = query.ToList();

        // With no rows the list is returned empty, not null.
        if (list.Any())
        {
          foreach (var dto in list)
          {
            obj.Add(this.dto2Info(dto));
          }
        }
      }
      return obj;
    }

    /// <summary>
    /// The form catalogue asks with no criteria: the same visible levels.
    /// </summary>
    public DrasaVex.Domain.ReportLevel.Info.ReportLevelInfoList Fetch()
    {
      return Fetch(null);
    }

    /// <summary>
    /// Converts dto to info
    /// </summary>
    private DrasaVex.Domain.ReportLevel.Info.ReportLevelInfo dto2Info(B2NReportLevel l)
    {
      DrasaVex.Domain.ReportLevel.Info.ReportLevelInfo info = new DrasaVex.Domain.ReportLevel.Info.ReportLevelInfo();
      this.LoadProperty(info, DrasaVex.Domain.ReportLevel.Info.ReportLevelInfo.propId, l.Id);
      this.LoadProperty(info, DrasaVex.Domain.ReportLevel.Info.ReportLevelInfo.propName, l.Name);
      // A null NavOrderNum becomes 0 in the info object, after the sort has already been done in
      // the database.
      this.LoadProperty(info, DrasaVex.Domain.ReportLevel.Info.ReportLevelInfo.propNavOrderNum, l.NavOrderNum ?? 0);
      this.LoadProperty(info, DrasaVex.Domain.ReportLevel.Info.ReportLevelInfo.propAlias, l.Alias);
      this.LoadProperty(info, DrasaVex.Domain.ReportLevel.Info.ReportLevelInfo.propVisible, l.Visible);
      this.LoadProperty(info, DrasaVex.Domain.ReportLevel.Info.ReportLevelInfo.propLevelType, l.LevelType);

      return info;
    }
  }
}
