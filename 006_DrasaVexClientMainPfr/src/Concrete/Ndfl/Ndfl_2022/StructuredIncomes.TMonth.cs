/*
 * Represents one calendar month of the root's income table: a MonthNum fixed at construction and a
 * list of TIncome entries owned by it. Incomes are sorted, looked up by ID, removed by reference
 * or by mark, and moved in from other months with their back-reference updated. MergeFromMonth
 * takes every income out of the same month of another StructuredIncomes. Each one is either folded
 * into an income here with the same ID or adopted as an object, and the source month is left
 * empty. No method here raises OnChanged.
 */
using System.Collections.Generic;
using System.Linq;


namespace DrasaVex.Client.Main.Pfr.Concrete.Ndfl.Ndfl_2022 {
    partial class StructuredIncomes {
        internal class TMonth : DrasaVex.CoreLib.Crypto.IFieldsHasheable {
            public readonly int MonthNum;

            public StructuredIncomes Root {
                get {
                    return Parent;
                }
            }

            public readonly StructuredIncomes Parent;
            public readonly List<StructuredIncomes.TIncome> Incomes = new List<StructuredIncomes.TIncome>();

            public TMonth(StructuredIncomes aParent, int aMonthNum) {
                Parent = aParent;
                MonthNum = aMonthNum;
            }

            public void Sort() {
                // Sorts incomes by ID, then each income's deducts. Entries with equal IDs may
                // change their relative order because List.Sort is not stable.
                Incomes.Sort((x, y) => CoreLib.SortUtils.Compare(x.ID, y.ID, false));
                foreach (var income in Incomes) {
                    income.Sort();
                }
            }

            public bool HasIncome(int aIncomeID) {
                return Incomes.Any(x => x.ID == aIncomeID);
            }

            public StructuredIncomes.TIncome FindIncome(int aIncomeID) {
                return Incomes.FirstOrDefault(x => x.ID == aIncomeID);
            }

            public void RemoveIncome(StructuredIncomes.TIncome aIncome) {
                // Only the list changes: the removed income keeps its Parent reference. An income
                // that is not in the list is ignored.
                for (int i = 0; i < Incomes.Count; i++) {
                    if (ReferenceEquals(aIncome, Incomes[i])) {
                        Incomes.RemoveAt(i);
                        break;
                    }
                }
            }

            /// <summary>
            /// Called on another month's instance by MoveIncomeFromAnotherParent, so aIndex must be
            /// a position in this month's list.
            /// </summary>
            private void RemoveIncomeAt(int aIndex) {
                Incomes.RemoveAt(aIndex);
            }

            public void RemoveMarkedIncomes() {
                Incomes.RemoveAll(x => x.IsMarked);
            }

            public void ClearIncomes() {
                Incomes.Clear();
            }

            private void MoveIncomeFromAnotherParent(StructuredIncomes.TIncome aIncome, int aIndex = -1) { // Индекс ставится, только если точно известно, вт какой коллекции Income
                // aIndex is a position in aIncome.Parent's list. Without it, removal falls back to
                // a search by reference.
                if (aIncome.Parent != null) {
                    if (aIndex >= 0) {
                        aIncome.Parent.RemoveIncomeAt(aIndex);
                    } else {
                        aIncome.RemoveFromParent();
                    }
                }
                aIncome.SetParent(this);
                Incomes.Add(aIncome);
            }

            public void MergeFromMonth(StructuredIncomes.TMonth aSrcMonth, MergeIncomesParams aOptions) {
                StructuredIncomes.TIncome destIncome = null;
                bool removeSrcIncome = false;
                for (int i = 0; i < aSrcMonth.Incomes.Count; i++) {
                    var srcIncome = aSrcMonth.Incomes[i];
                    destIncome = null;
                    if (aOptions.MergeIncomes) {
                        // With MergeIncomes, the lookup also sees incomes adopted earlier in this
                        // loop. So two unmatched source incomes with ID 2000 end up as one: the
                        // first is adopted and the second merges into it.
                        destIncome = FindIncome(srcIncome.ID);
                    }
                    if (destIncome != null) {
                        destIncome.MergeFromIncome(srcIncome, aOptions, removeSrcIncome);
                    } else {
                        if (removeSrcIncome) {
                            MoveIncomeFromAnotherParent(srcIncome, i);
                            // Removing item i from the source list shifts the next item into slot
                            // i, so the index steps back.
                            i--;
                        } else {
                            // The source income object itself is adopted while it is still listed
                            // in aSrcMonth, which keeps index i valid. That list is emptied after
                            // the loop.
                            srcIncome.SetParent(this);
                            Incomes.Add(srcIncome);
                        }
                    }
                }
                if (!removeSrcIncome) {
                    // Drops the source list. Its entries have either been merged into incomes here
                    // or now belong to this month.
                    aSrcMonth.ClearIncomes();
                }
            }

            public bool dRemoveSrcIncome { get; set; }

            #region IFieldsHasheable implementation for TMonth

            void DrasaVex.CoreLib.Crypto.IFieldsHasheable.AddToHasher(DrasaVex.CoreLib.Crypto.FieldsHasher aHasher) {
                aHasher.Add(MonthNum);
                aHasher.Add(Incomes);
            }
            #endregion IFieldsHasheable implementation for TMonth
        }
    }
}
