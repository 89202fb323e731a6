/*
 * Keeps income lines in ascending month order. Normalize first scans for a month lower than the
 * one before it and sorts only when it finds one.
 */
using System;
using System.Linq;
using DrasaVex.Client.Main.Pfr.SDCore;

namespace DrasaVex.Client.Main.Pfr.Concrete.Ndfl.Ndfl_2021 {
    internal class IncomesList: SDList<IncomeRec> {
        public void Normalize() {
            if (NeedsSortByMonth()) {
                SortByMonth();
            }
        }

        private bool NeedsSortByMonth() {
            var xPrevMonth = -1;
            foreach (var xIncome in this) {
                if (xIncome.Month < xPrevMonth) {
                    return true;
                }
                xPrevMonth = xIncome.Month;
            }
            return false;
        }

        private void SortByMonth() {
            var xOthers = this.ToArray();

            Array.Sort(xOthers, (x, y) => {
                if (x.Month == y.Month) { return 0; }
                return (x.Month > y.Month) ? 1 : -1;
            });

            // Only slots whose object differs are reassigned. For example, months 3, 1, 2 become
            // 1, 2, 3 with all three slots written, while an already sorted list is never sorted
            // at all.
            for (int xI = 0; xI < this.Count; xI++) {
                if (!ReferenceEquals(xOthers[xI], this[xI])) {
                    this[xI] = xOthers[xI];
                }
            }
        }
    }
}
