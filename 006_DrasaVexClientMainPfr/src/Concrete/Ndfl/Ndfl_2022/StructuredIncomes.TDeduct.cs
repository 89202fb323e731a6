/*
 * Holds one deduction, an ID and a sum, inside a TIncome, reaches the owning StructuredIncomes
 * through that income's month, and feeds ID then Sum to the fields hasher.
 */
namespace DrasaVex.Client.Main.Pfr.Concrete.Ndfl.Ndfl_2022 {
    partial class StructuredIncomes {
        internal class TDeduct : CoreLib.Crypto.IFieldsHasheable {
            public int ID;
            public decimal Sum;

            private StructuredIncomes.TIncome fParent;
            public StructuredIncomes.TIncome Parent {
                get {
                    return fParent;
                }
            }
            public StructuredIncomes Root {
                get {
                    // Goes two steps up: the income's Parent is its TMonth, and that month's
                    // Parent is the root.
                    return fParent.Parent.Parent;
                }
            }

            public TDeduct(StructuredIncomes.TIncome aParent) {
                fParent = aParent;
            }

            /// <summary>
            /// Copies only ID and Sum. The new deduct belongs to aParent, and aSrcDeduct stays in
            /// its own income.
            /// </summary>
            public TDeduct(StructuredIncomes.TIncome aParent, StructuredIncomes.TDeduct aSrcDeduct) {
                fParent = aParent;
                ID = aSrcDeduct.ID;
                Sum = aSrcDeduct.Sum;
            }

            public void RemoveFromParent() {
                // Removes the deduct from its income's list by reference and does not raise the
                // root's OnChanged.
                fParent.RemoveDeduct(this);
            }

            internal void SetParent(StructuredIncomes.TIncome aNewParent) {
                // Changes only the back-reference. Moving between Deducts lists is left to the
                // caller, as TIncome.MoveDeductFromAnotherParent does.
                fParent = aNewParent;
            }

            #region IFieldsHasheable implementation for TDeduct

            void DrasaVex.CoreLib.Crypto.IFieldsHasheable.AddToHasher(DrasaVex.CoreLib.Crypto.FieldsHasher aHasher) {
                aHasher.Add(ID);
                aHasher.Add(Sum);
            }

            #endregion IFieldsHasheable implementation for TDeduct
        }
    }
}
