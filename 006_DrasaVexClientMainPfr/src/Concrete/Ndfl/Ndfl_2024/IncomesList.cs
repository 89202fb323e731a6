/*
 * Keeps a sheet's income lines in month order. Normalize first checks the order with one pass and
 * sorts only when some month is lower than the one before it. The sort then writes back only the
 * positions whose record changed.
 */
using System;
using System.Linq;
using DrasaVex.Client.Main.Pfr.SDCore;

namespace DrasaVex.Client.Main.Pfr.Concrete.Ndfl.Ndfl_2024
{
    internal class IncomesList : SDList<IncomeRec>
    {
        public void Normalize()
        {
            if (NeedsSortByMonth())
            {
                SortByMonth();
            }

        }

        /// <summary>
        /// Example: months 1, 3, 2 return true when 2 is reached. Months 1, 1, 2 return false
        /// because equal months count as ordered. An empty list returns false.
        /// </summary>
        private bool NeedsSortByMonth()
        {
            int prev = -1;
            foreach (var item in this)
            {
                if (item.Month < prev)
                {
                    return true;
                }
                else
                {
                    prev = item.Month;
                }
            }

            return false;
        }


        private void SortByMonth()
        {
            var arr = this.ToArray();

            // Array.Sort is not a stable sort, so incomes that share a month may end up in a
            // different relative order.
            Array.Sort(arr, // array sorted
                delegate(IncomeRec x, IncomeRec y)
                {
                    return (x.Month == y.Month) ? 0 : ((x.Month > y.Month) ? 1 : -1);
                }); // using anonymous delegate

            // Positions that already hold the right record are not assigned again, so an
            // already-ordered part of the list is not rewritten.
            for (int i = 0; i < this.Count; i++)
            {
                if (!ReferenceEquals(arr[i], base[i]))
                {
                    base[i] = arr[i];
                }
            }
        }
    }
}
