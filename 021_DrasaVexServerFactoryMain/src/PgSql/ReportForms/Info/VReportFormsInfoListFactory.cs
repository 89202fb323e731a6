using Csla;
using Csla.Server;
using DrasaVex.Domain.ReportForms.Criteria;
using DrasaVex.Domain.ReportForms.Info;
using DrasaVex.Server.Factory.Main.PgSqlServer;
using Csla.Data.EF6;

namespace DrasaVex.Server.Factory.Main.PgSql.ReportForms.Info
{
  /// <summary>
  /// Фабрика для создания списка форм отчетности.
  /// </summary>
  public class VReportFormsInfoListFactory : ObjectFactory
  {
  }
}
