/*
 * Declares a serializable object factory with only an empty constructor.
 */
namespace DrasaVex.Server.Factory.Main.PgSql.ReportStreamFinZ.Info
{
  using System;
  using Csla;
  using DrasaVex.Domain.ReportStreamFinZ.Info;

  [Serializable]
  public class Ndfl2SummFactory : Csla.Server.ObjectFactory
  {
    public Ndfl2SummFactory() { }
  }
}
