/*
 * Fetch builds an empty list without reading its criteria and returns it read-only; getVersion
 * returns one fixed string whatever form number it is given.
 */
namespace DrasaVex.Server.Factory.Main.PgSql.ReportStreamFinZ.Info
{
  using System;
  using Csla;
  using DrasaVex.Domain.ReportStreamFinZ.Info;

  [Serializable]
  public class DocFinZInfoListFactory : Csla.Server.ObjectFactory
  {
    /// <summary>
    /// Загрузка списка
    /// </summary>
    public DocFinZInfoList Fetch(criteriaDocFinZInfoList criteria)
    {
      var result = new DocFinZInfoList();
      SetIsReadOnly(result, false);
      SetIsReadOnly(result, true);
      return result;
    }

    string getVersion(string DocFormNum)
    {
      return "version";
    }
  }
}
