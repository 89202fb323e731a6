/*
 * Reads all ownership-form rows sorted by Code and returns them as a read-only OkfsInfoList. Each
 * OkfsInfo holds the Id, Code and Name of one row.
 */
using System.Linq;
using DrasaVex.Domain.NsiOkfs.Info;
using Csla;
using Csla.Data.EF6;
using DrasaVex.Server.Factory.Main.PgSqlServer;


namespace DrasaVex.Server.Factory.Main.PgSql.NsiOkfs.Info
{
  /// <summary>
  /// Грузим список "Формы собственности"
  /// </summary>
  public class OkfsInfoListFactory : Csla.Server.ObjectFactory
  {
    /// <summary>
    /// Метод для получения списка форм собственности
    /// </summary>
    public OkfsInfoList Fetch()
    {
      OkfsInfoList rez = new OkfsInfoList();
      // A locked read-only list refuses Add, so the list is unlocked only while items are added
      // and relocked before return.
      SetIsReadOnly(rez, false);
      using (var ctx = DbContextManager<B2PgDbContext>.GetManager("B2PgDbContext"))
      {
        var list = ctx.DbContext
         .B2NNsiOkfs
         .OrderBy(o => o.Code)
         .ToList();

        foreach (var dto in list)
        {
          OkfsInfo item = new OkfsInfo();
          // LoadProperty sets values directly, without running business rules on the child.
          LoadProperty(item, OkfsInfo.IdProperty, dto.Id);
          LoadProperty(item, OkfsInfo.CodeProperty, dto.Code);
          LoadProperty(item, OkfsInfo.NameProperty, dto.Name);
          rez.Add(item);
        }
      }
      SetIsReadOnly(rez, true);
      return rez;
    }
  }
}
