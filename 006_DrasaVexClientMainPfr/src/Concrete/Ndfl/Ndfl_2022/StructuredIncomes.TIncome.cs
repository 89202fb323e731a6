/*
 * Models one income entry of a month: an ID, a sum, a mark flag and an ordered list of TDeduct
 * children that point back to it. Deducts are created, copied, looked up by ID and removed by
 * reference here, while the income itself is detached or reparented through its TMonth.
 * MergeFromIncome folds another income's sum and deducts into this one, and Duplicate copies it
 * under another month. None of these methods raise the root's OnChanged, so callers that need a
 * notification call StructuredIncomes.Changed themselves.
 */
using System.Collections.Generic;
using System.Linq;

namespace DrasaVex.Client.Main.Pfr.Concrete.Ndfl.Ndfl_2022 {
    partial class StructuredIncomes {
        internal class TIncome : DrasaVex.CoreLib.Crypto.IFieldsHasheable {
            public int ID;
            public decimal Sum;
            /// <summary>
            /// Read by TMonth.RemoveMarkedIncomes. Duplicate does not copy it.
            /// </summary>
            public bool IsMarked;
            private StructuredIncomes.TMonth fParent;
            public StructuredIncomes.TMonth Parent {
                get {
                    return fParent;
                }
            }
            public StructuredIncomes Root {
                get {
                    return Parent.Parent;
                }
            }
            public readonly List<StructuredIncomes.TDeduct> Deducts = new List<StructuredIncomes.TDeduct>();

            public TIncome(StructuredIncomes.TMonth aParent) {
                fParent = aParent;
            }

            internal void SetParent(StructuredIncomes.TMonth aNewParent) {
                fParent = aNewParent;
            }

            public void Sort() {
                // List.Sort is not stable, so deducts that share an ID may change their relative
                // order.
                Deducts.Sort((x, y) => CoreLib.SortUtils.Compare(x.ID, y.ID, false));
            }

            public bool HasDeduct(int aDeductID) {
                return Deducts.Any(x => x.ID == aDeductID);
            }

            public StructuredIncomes.TDeduct FindDeduct(int aDeductID) {
                // Returns the first deduct with this ID, or null. Later entries with the same ID
                // are never returned here.
                return Deducts.FirstOrDefault(x => x.ID == aDeductID);
            }

            /// <summary>
            /// A missing ID is appended with sum 0, so the result is never null.
            /// </summary>
            public StructuredIncomes.TDeduct FindOrCreateDeduct(int aDeductID) {
                var res = Deducts.FirstOrDefault(x => x.ID == aDeductID);
                if (res == null) {
                    res = AddDeduct(aDeductID, 0);
                }
                return res;
            }

            /// <summary>
            /// The new deduct has ID 0 and Sum 0 until the caller sets them.
            /// </summary>
            public StructuredIncomes.TDeduct AddDeduct() {
                var res = new StructuredIncomes.TDeduct(this);
                Deducts.Add(res);
                return res;
            }

            public StructuredIncomes.TDeduct AddDeduct(int aDeductID, decimal aSum) {
                var res = new StructuredIncomes.TDeduct(this) {
                    ID = aDeductID,
                    Sum = aSum,
                };
                Deducts.Add(res);
                return res;
            }

            public StructuredIncomes.TDeduct AddDeduct(StructuredIncomes.TDeduct aSrcDeduct) {
                var res = new StructuredIncomes.TDeduct(this, aSrcDeduct);
                Deducts.Add(res);
                return res;
            }

            public void RemoveFromParent() {
                fParent.RemoveIncome(this);
            }

            public void RemoveDeduct(StructuredIncomes.TDeduct aDeduct) {
                // Matches by reference, not by ID. It removes at most one entry and does nothing
                // if the deduct is not in the list.
                for (int i = 0; i < Deducts.Count; i++) {
                    if (ReferenceEquals(aDeduct, Deducts[i])) {
                        Deducts.RemoveAt(i);
                        break;
                    }
                }
            }

            /// <summary>
            /// Detaches the deduct from its old income first. If aDeduct already belongs to this
            /// income, it ends up moved to the end of the list.
            /// </summary>
            public void MoveDeductFromAnotherParent(StructuredIncomes.TDeduct aDeduct) {
                if (aDeduct.Parent != null) {
                    aDeduct.Parent.RemoveDeduct(aDeduct);
                }
                aDeduct.SetParent(this);
                Deducts.Add(aDeduct);
            }

            public void MergeFromIncome(StructuredIncomes.TIncome aSrc, MergeIncomesParams aOptions, bool aRemoveSource) {
                // Example: sums of 1000 here and 250 in aSrc give 1250 here, and aSrc keeps its
                // 250.
                Sum = Sum + aSrc.Sum;
                if (aSrc.Deducts.Count > 0) {
                    // With MergeMDeducts, a deduct 403 of 100 here and a deduct 403 of 50 in aSrc
                    // become one 403 of 150. IDs missing here are appended as copies.
                    if (aOptions.MergeMDeducts) {
                        foreach (var srcDeduct in aSrc.Deducts) {
                            var currDeduct = FindDeduct(srcDeduct.ID);
                            if (currDeduct != null) {
                                currDeduct.Sum = currDeduct.Sum + srcDeduct.Sum;
                            } else {
                                AddDeduct(srcDeduct.ID, srcDeduct.Sum);
                            }
                        }
                    } else {
                        // Without MergeMDeducts, every source deduct is appended as a new copy, so
                        // the same ID may then appear twice.
                        foreach (var srcDeduct in aSrc.Deducts) {
                            AddDeduct(srcDeduct.ID, srcDeduct.Sum);
                        }
                    }
                }
                // Detaches aSrc from its month only after its sum and deducts have been read.
                if (aRemoveSource) {
                    aSrc.RemoveFromParent();
                }
            }

            /// <summary>
            /// The copy points to aNewParent but is not added to its Incomes list, so the caller
            /// must add it. Deducts are copied into new objects, and IsMarked is left false.
            /// </summary>
            public TIncome Duplicate(StructuredIncomes.TMonth aNewParent) {
                var res = new TIncome(aNewParent) {
                    ID = ID,
                    Sum = Sum,
                };
                foreach (var src in Deducts) {
                    res.AddDeduct(src);
                }
                return res;
            }

            #region IFieldsHasheable implementation for TIncome

            void DrasaVex.CoreLib.Crypto.IFieldsHasheable.AddToHasher(DrasaVex.CoreLib.Crypto.FieldsHasher aHasher) {
                aHasher.Add(ID);
                aHasher.Add(Sum);
                aHasher.Add(Deducts);
            }
            #endregion IFieldsHasheable implementation for TIncome

            /// <summary>
            /// Returns 0 when there are no deducts.
            /// </summary>
            public decimal DeductsSum() {
                decimal res = 0;
                foreach (var deduct in Deducts) {
                    res += deduct.Sum;
                }
                return res;
            }
        }
    }
}
