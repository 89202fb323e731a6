/*
 * Declares a CSLA object factory class with no members beyond what ObjectFactory provides.
 */
using Csla;
using Csla.Data.EF6;
using Csla.Server;
using System.Data.Entity;
using DrasaVex.Domain.ReportForms.Criteria;
using DrasaVex.Domain.ReportForms.Info;

namespace DrasaVex.Server.Factory.Main.PgSql.ReportForms.Info
{
  public class EnvoyInfoListFactory : ObjectFactory
  {
  }
}
