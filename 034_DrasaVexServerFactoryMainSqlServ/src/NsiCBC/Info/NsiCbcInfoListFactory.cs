/*
 * Builds a read-only list of CBC records in one of two ways. When the criteria carry a
 * comma-separated id list, each id is fetched one at a time through the data portal using the
 * list's dates. Otherwise the EF6 table is queried for records valid now, under fixed id and code
 * rules. Either way, entries with a blank Code are dropped. The list is unlocked while items are
 * added and locked again before it is returned.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Csla;
using Csla.Server;
using Csla.Data.EF6;
using DrasaVex.Domain.NsiCbc.Criteria;
using DrasaVex.Domain.NsiCbc.Info;

namespace DrasaVex.Server.Factory.Main.SqlServer.NsiCbc.Info
{
    public class NsiCbcInfoListFactory : ObjectFactory
    {
        [RunLocal()]
        public NsiCbcInfoList Fetch(NsiCbcListCriteria criteria)
        {
            var result = new NsiCbcInfoList();
            this.SetIsReadOnly(result, false);

            if (!string.IsNullOrWhiteSpace(criteria.List))
            {
                string[] x = criteria.List.Split(',');

                // Convert.ToInt32 tolerates surrounding spaces, so "12, 34" yields 12 and 34, but
                // an empty piece such as the middle of "1,,2" throws a FormatException and aborts
                // the whole fetch.
                var l = x.Select(e => Convert.ToInt32(e)).ToList();

                foreach (int item in l)
                {
                    var o = new NsiCbcInfo();
                    var crit = new NsiCbcCriteria(item, criteria.BeginDate, criteria.EndDate, "");
                    o = DataPortal.Fetch<NsiCbcInfo>(crit);

                    // Only records with a non-blank Code are added, so an id that resolves to an
                    // empty info object is silently left out.
                    if (!string.IsNullOrWhiteSpace(o.Code))
                    {
                        result.Add(o);
                    }
                }
            }
            else
            {
                IList<B2NNsiCbc> cbcs = null;
                // The current time is taken once, so every row is compared against the same
                // instant.
                var dat = DateTime.Now;

                using (var ctx = DbContextManager<B2SqlDbContext>.GetManager("B2SqlDbContext"))
                {

                    // A row must be valid at dat and also pass one id rule: IdB2W up to 1180 needs
                    // a Code starting with "182", IdB2W above 1180 accepts any code, and IdB2W 634
                    // is accepted whatever its code; for example, IdB2W 500 with code "1001" is
                    // excluded, while IdB2W 1200 with the same code is kept.
                    cbcs = ctx.DbContext.B2NNsiCbc
                        .Where(c => (c.IdB2W <= 1180 && c.Code.StartsWith("182")) && c.BeginDate <= dat && (c.EndDate == null || c.EndDate >= dat)
                              || c.IdB2W > 1180 && (c.BeginDate <= dat && (c.EndDate == null || c.EndDate >= dat))
                              || c.IdB2W == 634 && (c.BeginDate <= dat && (c.EndDate == null || c.EndDate >= dat))
                          )
                        .OrderBy(c => c.Code).ToList<B2NNsiCbc>();
                }

                foreach (var cbc in cbcs)
                {
                    var o = new NsiCbcInfo();
                    // Each item is unlocked while its properties are loaded and locked again
                    // before it joins the list.
                    SetIsReadOnly(o, false);

                    LoadProperty(o, NsiCbcInfo.IdProperty, cbc.Id);
                    LoadProperty(o, NsiCbcInfo.BeginDateProperty, cbc.BeginDate);
                    LoadProperty(o, NsiCbcInfo.CodeProperty, cbc.Code);
                    LoadProperty(o, NsiCbcInfo.EndDateProperty, cbc.EndDate);
                    LoadProperty(o, NsiCbcInfo.FullNameProperty, cbc.FullName);
                    LoadProperty(o, NsiCbcInfo.IdB2WProperty, cbc.IdB2W);
                    LoadProperty(o, NsiCbcInfo.ShortNameProperty, cbc.ShortName);

                    SetIsReadOnly(o, true);

                    if (!string.IsNullOrWhiteSpace(o.Code))
                    {
                        result.Add(o);
                    }
                }
            }

            SetIsReadOnly(result, true);
            return result;
        }
    }
}
