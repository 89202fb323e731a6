/*
 * Reads every currency row sorted by CurrName and returns them as a read-only NsiCurrencyInfoList,
 * with one NsiCurrencyInfo per row. The list is unlocked while items are added and locked before
 * it is returned.
 */
using System.Linq;
using DrasaVex.Domain.NsiCurrency.Info;
using Csla;
using Csla.Data.EF6;
using DrasaVex.Server.Factory.Main.PgSqlServer;

namespace DrasaVex.Server.Factory.Main.PgSql.NsiCurrency.Info
{
  /// <summary>
  /// Список для объекта "Информация о валюте"
  /// </summary>
  public class NsiCurrencyInfoListFactory : Csla.Server.ObjectFactory
  {
    /// <summary>
    /// Метод для получения валют из справочника
    /// </summary>
    [RunLocal]
    public NsiCurrencyInfoList Fetch()
    {
      NsiCurrencyInfoList rez = new NsiCurrencyInfoList();
      // Add is refused on a locked read-only list, so the list stays unlocked only while it is
      // being filled.
      SetIsReadOnly(rez, false);
      using (var ctx = DbContextManager<B2PgDbContext>.GetManager("B2PgDbContext"))
      {
        var list = ctx.DbContext.B2NNsiCurrency.OrderBy(c => c.CurrName).ToList();
        foreach (var dto in list)
        {
          NsiCurrencyInfo item = new NsiCurrencyInfo();

          LoadProperty(item, NsiCurrencyInfo.IdProperty, dto.Id);
          LoadProperty(item, NsiCurrencyInfo.NumCodeProperty, dto.NumberCode);
          LoadProperty(item, NsiCurrencyInfo.IsoCodeProperty, dto.IsoCode);
          LoadProperty(item, NsiCurrencyInfo.CurrNameProperty, dto.CurrName);

          rez.Add(item);
        }
      }
      // Relocking keeps callers from changing the returned list.
      SetIsReadOnly(rez, true);
      return rez;
    }
  }
}
