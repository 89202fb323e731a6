/*
 * Loads every currency row through the EF6 context into a read-only NsiCurrencyInfoList, copying
 * four fields per row. The list is unlocked while items are added and locked again before it is
 * returned.
 */
using Csla;
using Csla.Server;
using System.Data.SqlClient;
using Csla.Data.EF6;
using DrasaVex.Domain.NsiCurrency.Info;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace DrasaVex.Server.Factory.Main.SqlServer.NsiCurrency.Info
{
    public class NsiCurrencyInfoListFactory : ObjectFactory
    {
        [RunLocal()]
        public NsiCurrencyInfoList Fetch()
        {
            var result = new NsiCurrencyInfoList();
            SetIsReadOnly(result, false);

            IList<B2NNsiCurrency> currency = null;

            using (var ctx = DbContextManager<B2SqlDbContext>.GetManager("B2SqlDbContext"))
            {
                // Rows whose NumberCode is "643" get sort key 1 and all others get 2, so they lead
                // the list and ties are sorted by CurrName; for example, codes 840 "B", 643 "C"
                // and 978 "A" come out as C, A, B.
                currency = ctx.DbContext.B2NNsiCurrency
                         .OrderBy(o => o.NumberCode == "643" ? 1 : 2)
                         .ThenBy(c => c.CurrName).ToList<B2NNsiCurrency>();
            }

            foreach (var c in currency)
            {
                var cur = new NsiCurrencyInfo();

                LoadProperty<int>(cur, NsiCurrencyInfo.IdProperty, c.Id);
                LoadProperty<string>(cur, NsiCurrencyInfo.NumCodeProperty, c.NumberCode);
                LoadProperty<string>(cur, NsiCurrencyInfo.IsoCodeProperty, c.IsoCode);
                LoadProperty<String>(cur, NsiCurrencyInfo.CurrNameProperty, c.CurrName);

                result.Add(cur);
            }

            SetIsReadOnly(result, true);

            return result;
        }
    }
}
