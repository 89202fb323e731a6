/*
 * Reads all OKOPF rows sorted by Code and returns them as a read-only OkopfInfoList. Each
 * OkopfInfo holds the Id, Code and Name of one row.
 */
using System.Linq;
using DrasaVex.Domain.NsiOkopf.Info;
using Csla;
using Csla.Data.EF6;
using DrasaVex.Server.Factory.Main.PgSqlServer;


namespace DrasaVex.Server.Factory.Main.PgSql.NsiOkopf.Info
{
  /// <summary>
  /// Грузим список "ОКОПФ"
  /// </summary>
  public class OkopfInfoListFactory : Csla.Server.ObjectFactory
  {
    /// <summary>
    /// Метод для получения списка ОКОПФ
    /// </summary>
    public OkopfInfoList Fetch()
    {
      OkopfInfoList rez = new OkopfInfoList();
      // The list must be unlocked for Add to succeed, and it is locked again once filling is done.
      SetIsReadOnly(rez, false);
      using (var ctx = DbContextManager<B2PgDbContext>.GetManager("B2PgDbContext"))
      {
        var list = ctx.DbContext
         .B2NNsiOkopf
         .OrderBy(o => o.Code)
         .ToList();

        foreach (var dto in list)
        {
          OkopfInfo item = new OkopfInfo();
          // LoadProperty writes the values without authorisation checks or rule runs.
          LoadProperty(item, OkopfInfo.IdProperty, dto.Id);
          LoadProperty(item, OkopfInfo.CodeProperty, dto.Code);
          LoadProperty(item, OkopfInfo.NameProperty, dto.Name);
          rez.Add(item);
        }
      }
      SetIsReadOnly(rez, true);
      return rez;
    }
  }
}
