/*
 * Loads every OKEI row and returns them as a read-only OkeiInfoList, with one OkeiInfo per row
 * carrying Id, Name, Code and Category. No OrderBy is applied, so item order is whatever the query
 * returns.
 */
using System.Collections.Generic;
using System.Linq;
using DrasaVex.Domain.NsiOkei.Info;
using Csla;
using Csla.Data.EF6;
using DrasaVex.Server.Factory.Main.PgSqlServer;
using Csla.Data;


namespace DrasaVex.Server.Factory.Main.PgSql.NsiOkei.Info
{
  /// <summary>
  /// Список для объекта "Информация об ОКЕИ"
  /// </summary>
  public class OkeiInfoListFactory : Csla.Server.ObjectFactory
  {
    /// <summary>
    /// Метод для получения списка ОКЕИ
    /// </summary>
    [RunLocal]
    public OkeiInfoList Fetch()
    {
      OkeiInfoList rez = new OkeiInfoList();
      // The read-only list accepts Add only while it is unlocked, and it is relocked before
      // return.
      SetIsReadOnly(rez, false);
      IList<B2NNsiOkei> list;
      using (var ctx = DbContextManager<B2PgDbContext>.GetManager("B2PgDbContext"))
      {
        list = ctx.DbContext
         .B2NNsiOkei
         .ToList();
        // Mapping runs while the context is still open, and the rows are already materialised by
        // ToList.
        foreach (var dto in list)
        {
          var item = new OkeiInfo();
          LoadProperty(item, OkeiInfo.IdProperty, dto.Id);
          LoadProperty(item, OkeiInfo.NameProperty, dto.Name);
          LoadProperty(item, OkeiInfo.CodeProperty, dto.Code);
          LoadProperty(item, OkeiInfo.CategoryProperty, dto.Category);
          rez.Add(item);    
        }
      }
      SetIsReadOnly(rez, true);
      return rez;
    }
  }
}
