/*
 * Builds a read-only list of country–currency entries for the FATCA exchange flag. Rows are read
 * with their country and currency eagerly loaded, then the database context is closed. Each row is
 * mapped into a FatcaCountryCurrencyInfo with nested country and currency info objects. The list
 * is unlocked while items are added and locked again before it is returned.
 */
namespace DrasaVex.Server.Factory.Main.SqlServer.FatcaCountryCurrency.Info
{
  using System.Collections.Generic;
  using System.Data.Entity;
  using System.Linq;
  using Csla;
  using Csla.Data;
  using Csla.Data.EF6;
  using Csla.Server;
  using Domain.FatcaCountryCurrency.Criteria;
  using Domain.FatcaCountryCurrency.Info;
  using Domain.NsiCountry.Info;
  using Domain.NsiCurrency.Info;

  /// <summary>
  /// Cписок стран с признаком обмена фатка
  /// </summary>
  public class FatcaCountryCurrencyInfoListFactory : ObjectFactory
  {
    /// <summary>
    /// Выбрать иформацию о странах с признаком обмена фатка
    /// </summary>
    /// <param name="criteria">Критерий поиска(для того чтобы выбрать все страны)</param>
    /// <returns>СписокИнформации</returns>
    [RunLocal]
    public FatcaCountryCurrencyInfoList Fetch(FatcaCountryCurrencyCriteria criteria)
    {

      FatcaCountryCurrencyInfoList res = new FatcaCountryCurrencyInfoList();
      // The list has to be writable for Add to succeed. It is locked again once it is filled.
      this.SetIsReadOnly(res, false);

      IList<B2NNsiFatcaCountryCurrency> cclist;
      using (var ctx = DbContextManager<B2SqlDbContext>.GetManager("B2SqlDbContext"))
      {
        // The Include calls load the navigation properties up front, so they are still available
        // after the context is disposed below. When IsAll is true every row is returned; otherwise
        // only rows with CrsInfoExchange set to true.
        cclist =
            ctx.DbContext.B2NNsiFatcaCountryCurrency
              .Include(d => d.B2NNsiCountry)
              .Include(d => d.B2NNsiCurrency)
              .Where(cc => criteria.IsAll || cc.CrsInfoExchange).ToList();
      }
      foreach (var nsicc in cclist)
      {
        FatcaCountryCurrencyInfo s = new FatcaCountryCurrencyInfo();
        this.LoadProperty(s, FatcaCountryCurrencyInfo.IdProperty, nsicc.Id);
        this.LoadProperty(s, FatcaCountryCurrencyInfo.CrsInfoExchangeProperty, nsicc.CrsInfoExchange);
        this.LoadProperty(s, FatcaCountryCurrencyInfo.CountryProperty, DataPortal.Fetch<CountryInfo>(nsicc.B2NNsiCountry));
        this.LoadProperty(s, FatcaCountryCurrencyInfo.CntryProperty, nsicc.B2NNsiCountry.ShortName);          
        // Currency is optional, so entries without one leave both currency properties unset.
        if (nsicc.CurrencyId != null)
        {
          this.LoadProperty(s, FatcaCountryCurrencyInfo.CurrencyProperty, DataPortal.Fetch<NsiCurrencyInfo>(nsicc.B2NNsiCurrency));
          this.LoadProperty(s, FatcaCountryCurrencyInfo.CurrProperty, nsicc.B2NNsiCurrency.CurrName);
        }

        res.Add(s);
      }
      this.SetIsReadOnly(res, true);
      return res;
    }
  }
}
