/*
 * Declares a CSLA object factory class with no members of its own.
 */
using Csla;
using Csla.Data.EF6;
using Csla.Server;
using DrasaVex.Domain.ReportForms.Info;

namespace DrasaVex.Server.Factory.Main.PgSql.ReportForms.Info
{
  public class ExecutorInfoListFactory : ObjectFactory
  {
  }
}
