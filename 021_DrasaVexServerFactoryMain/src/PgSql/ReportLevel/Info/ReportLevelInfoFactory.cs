/*
 * Reads one report level row and copies its columns into a ReportLevelInfo through LoadProperty.
 * It returns null when the table yields no row.
 */
using System.Linq;
using Csla.Data;
using Csla.Data.EF6;
using Csla.Server;
using DrasaVex.Domain;
using DrasaVex.CoreLib;
using System.Data.SqlClient;

using DrasaVex.Domain.ReportLevel.Info;
using DrasaVex.Server.Factory.Main.PgSqlServer;
using Csla.Server.Hosts;

namespace DrasaVex.Server.Factory.Main.PgSql.ReportLevel.Info
{
  public class ReportLevelInfoFactory : ObjectFactory
  {
    public DrasaVex.Domain.ReportLevel.Info.ReportLevelInfo Fetch(string code)
    {
      DrasaVex.Domain.ReportLevel.Info.ReportLevelInfo lLevel = new DrasaVex.Domain.ReportLevel.Info.ReportLevelInfo();

      B2NReportLevel reportLevelDto = null;

      // The context is released before mapping. After that only scalar columns of the already
      // loaded entity are read, so nothing more is fetched from the database.
      using (var ctx = DbContextManager<B2PgDbContext>.GetManager("B2PgDbContext")) {

        reportLevelDto = ctx.DbContext.B2NReportLevel.FirstOrDefault();
      }

      if (reportLevelDto != null)
      {
        this.LoadProperty(lLevel, DrasaVex.Domain.ReportLevel.Info.ReportLevelInfo.propId, reportLevelDto.Id);

        this.LoadProperty(lLevel, DrasaVex.Domain.ReportLevel.Info.ReportLevelInfo.propName, reportLevelDto.Name);
        // A missing NavOrderNum is loaded as 0, so a caller cannot tell it apart from a stored 0.
        this.LoadProperty(lLevel, DrasaVex.Domain.ReportLevel.Info.ReportLevelInfo.propNavOrderNum, reportLevelDto.NavOrderNum ?? 0);
        this.LoadProperty(lLevel, DrasaVex.Domain.ReportLevel.Info.ReportLevelInfo.propAlias, reportLevelDto.Alias);
        this.LoadProperty(lLevel, DrasaVex.Domain.ReportLevel.Info.ReportLevelInfo.propVisible, reportLevelDto.Visible);

        this.LoadProperty(lLevel, DrasaVex.Domain.ReportLevel.Info.ReportLevelInfo.propLevelType, reportLevelDto.LevelType);

        return lLevel;
      }
      else
        return null;
    }

  }
}
