/*
 * Keeps income records ordered by Month. Normalize first scans for any step down in month and
 * sorts only if one is found, writing back only the positions whose item changed.
 */
using System;
using System.Linq;
using DrasaVex.Client.Main.Pfr.SDCore;

namespace DrasaVex.Client.Main.Pfr.Concrete.Ndfl.Ndfl_2015
{
    internal class IncomesList : SDList<IncomeRec>
    {
        public void Normalize()
        {
            if (NeedsSortByMonth())
                SortByMonth();
        }

        /// <summary>
        /// Returns true at the first item whose month is below the previous one; for months 1, 3, 2
        /// it stops at 2. An empty list or non-decreasing months return false.
        /// </summary>
        private bool NeedsSortByMonth()
        {
            int lPrevMonth = -1;
            foreach (var lItem in this)
            {
                if (lItem.Month < lPrevMonth)
                    return true;
                lPrevMonth = lItem.Month;
            }
            return false;
        }

        private void SortByMonth()
        {
            var lNewItems = this.ToArray();

            // Array.Sort is not stable, so records that share a month may change their relative
            // order.
            Array.Sort(lNewItems, (x,y) =>
                                      {
                                          if (x.Month == y.Month)
                                              return 0;
                                          return x.Month > y.Month ? 1 : -1;
                                      });

            for (int i = 0; i < Count; i++)
            {
                // Slots that already hold the right item are left untouched, so the indexer setter
                // runs only for items that moved.
                if (!ReferenceEquals(lNewItems[i], this[i]))
                    this[i] = lNewItems[i];
            }
        }
    }
}
