/*
 * Builds a read-only list of country and currency pairs from the Fatca country-currency table:
 * every row, or, when IsAll is false, only rows flagged for CRS info exchange. The query loads the
 * rows with their country and currency and the context is then closed. Each row becomes a
 * FatcaCountryCurrencyInfo whose nested country and currency info objects are fetched through the
 * data portal from those loaded entities.
 */
using System.Collections.Generic;
using System.Linq;
using Csla;
using Csla.Data.EF6;
using Csla.Server;
using DrasaVex.Domain.FatcaCountryCurrency.Criteria;
using DrasaVex.Domain.FatcaCountryCurrency.Info;
using DrasaVex.Domain.NsiCountry.Info;
using DrasaVex.Domain.NsiCurrency.Info;
using DrasaVex.Server.Factory.Main.PgSqlServer;
using System.Data.Entity;

namespace DrasaVex.Server.Factory.Main.PgSql.FatcaCountryCurrency.Info
{
    public class FatcaCountryCurrencyInfoListFactory : ObjectFactory
    {
        [RunLocal]
        public FatcaCountryCurrencyInfoList Fetch(FatcaCountryCurrencyCriteria criteria)
        {
            var result = new FatcaCountryCurrencyInfoList();
            // The list must be writable while items are added, and it is locked again before it is
            // returned.
            SetIsReadOnly(result, false);

            List<B2NNsiFatcaCountryCurrency> crslist;
            using (var ctx = DbContextManager<B2PgDbContext>.GetManager("B2PgDbContext"))
            {
                 // Include loads both related entities in the same query, because the loop below
                 // reads them after the context is disposed.
                 crslist = ctx.DbContext.B2NNsiFatcaCountryCurrency
                     .Include(i=>i.B2NNsiCountry).Include(i=>i.B2NNsiCurrency).
                    Where(cc=>criteria.IsAll || cc.CrsInfoExchange).ToList();
            }
            foreach (var cc in crslist)
            {
               var vinfo=new FatcaCountryCurrencyInfo();
               LoadProperty(vinfo,FatcaCountryCurrencyInfo.IdProperty,cc.Id);
               LoadProperty(vinfo,FatcaCountryCurrencyInfo.CrsInfoExchangeProperty,cc.CrsInfoExchange);
        
               LoadProperty(vinfo,FatcaCountryCurrencyInfo.CountryProperty, DataPortal.Fetch<CountryInfo>(cc.B2NNsiCountry));
               LoadProperty(vinfo, FatcaCountryCurrencyInfo.CntryProperty,cc.B2NNsiCountry.ShortName);

               if (cc.CurrencyId!=null)
               {
                   LoadProperty(vinfo,FatcaCountryCurrencyInfo.CurrencyProperty,
                       DataPortal.Fetch<NsiCurrencyInfo>(cc.B2NNsiCurrency));
                   LoadProperty(vinfo,FatcaCountryCurrencyInfo.CurrProperty,cc.B2NNsiCurrency.CurrName);
               }

               result.Add(vinfo);
            }
            SetIsReadOnly(result, true);
            return result;
        }
    }
}
