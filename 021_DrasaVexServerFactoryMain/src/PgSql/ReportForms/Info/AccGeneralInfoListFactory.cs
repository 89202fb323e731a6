/*
 * Declares a CSLA object factory class that defines no factory methods of its own.
 */
using Csla;
using Csla.Data.EF6;
using Csla.Server;
using System.Data.Entity;
using DrasaVex.Domain.ReportForms.Criteria;
using DrasaVex.Domain.ReportForms.Info;

namespace DrasaVex.Server.Factory.Main.PgSql.ReportForms.Info
{
  public class AccGeneralInfoListFactory : ObjectFactory
  {
    #region factory methods

    #endregion
  }
}
