/*
 * Looks up one OKATO/OKTMO row by exact Code match and copies its Id, Code and Name into an
 * NsiOkatoInfo. When no row matches, null is returned instead of an empty object.
 */
using System;
using System.Linq;
using DrasaVex.Domain.NsiOkato.Info;
using Csla;
using Csla.Data.EF6;
using DrasaVex.Server.Factory.Main.PgSqlServer;
 

namespace DrasaVex.Server.Factory.Main.PgSql.NsiOkato.Info
{
  /// <summary>
  /// Информация об ОКАТО/ОКТМО
  /// </summary>
  public class NsiOkatoInfoFactory : Csla.Server.ObjectFactory
  {
    /// <summary>
    /// Метод для получения ОКАТО/ОКТМО
    /// </summary>
    /// <param name="code">Код</param>
    public NsiOkatoInfo Fetch(String code)
    {
      NsiOkatoInfo rez = new NsiOkatoInfo();
      B2NNsiOkato dto = null;
      using (var dbContextManager = DbContextManager<B2PgDbContext>.GetManager("B2PgDbContext"))
      {
        // The query runs inside the using block while the context is open, and mapping happens
        // after it is released.
        dto = dbContextManager.DbContext
         .B2NNsiOkato
         .FirstOrDefault(o => o.Code == code);
      }
      if (dto != null)
      {
        rez = new NsiOkatoInfo();
        LoadProperty(rez, NsiOkatoInfo.IdProperty, dto.Id);
        LoadProperty(rez, NsiOkatoInfo.CodeProperty, dto.Code);
        LoadProperty(rez, NsiOkatoInfo.NameProperty, dto.Name);
        return rez;
      }
      else return null;

    }
  }
}
