/*
 * Reads all OKATO/OKTMO rows sorted by Code and returns them as a read-only list of NsiOkatoInfo
 * items, one per row.
 */
using System.Linq;
using DrasaVex.Domain.NsiOkato.Info;
using Csla;
using Csla.Data.EF6;
using DrasaVex.Server.Factory.Main.PgSqlServer;
 

namespace DrasaVex.Server.Factory.Main.PgSql.NsiOkato.Info
{
  /// <summary>
  /// Cписок для информации об ОКАТО/ОКТМО
  /// </summary>
  public class NsiOkatoInfoListFactory : Csla.Server.ObjectFactory
  {
    /// <summary>
    /// Метод для получения ОКАТО/ОКТМО
    /// </summary>
    public NsiOkatoInfoList Fetch()
    {
      var rez = new NsiOkatoInfoList();
      // Items can be added only while the list is unlocked, and the lock is restored before
      // return.
      SetIsReadOnly(rez, false);
      using (var ctx = DbContextManager<B2PgDbContext>.GetManager("B2PgDbContext"))
      {
        // Sorting is done in the database query, before ToList materialises the rows.
        var list = ctx.DbContext
         .B2NNsiOkato
         .OrderBy(o => o.Code)
         .ToList();

        foreach (var dto in list)
        {
          NsiOkatoInfo item = new NsiOkatoInfo();

          LoadProperty(item, NsiOkatoInfo.IdProperty, dto.Id);
          LoadProperty(item, NsiOkatoInfo.CodeProperty, dto.Code);
          LoadProperty(item, NsiOkatoInfo.NameProperty, dto.Name);
          rez.Add(item);
        }
      }
      SetIsReadOnly(rez, true);
      return rez;
    }
  }
}
