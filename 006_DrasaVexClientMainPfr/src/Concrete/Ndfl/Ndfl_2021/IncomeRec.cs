/*
 * Holds one income line of a certificate: month, income code, amount and a nested list of
 * deductions. Each value lives in a backing field reached through GetProperty and SetProperty with
 * its registered property info. The static constructor maps every property to a PfrKey cell, with
 * the deductions mapped as a list counted by its own key. Duplicate makes a deep copy, and
 * AddToHasher feeds the four values into a hasher in a fixed order.
 */
using System.Collections.Generic;
using System.Linq;
using DrasaVex.Client.Main.Pfr.SDCore;
using DrasaVex.Domain.Enums;
using DrasaVex.CoreLib.Crypto;

namespace DrasaVex.Client.Main.Pfr.Concrete.Ndfl.Ndfl_2021 {
    internal class IncomeRec : SDChildRecord<IncomeRec>, IFieldsHasheable {
        #region --- properties ---
        private int fMonth;
        public static OiPropertyInfo<int> PMonth = RegisterProperty<int>(x => x.Month, "Месяц");
        public int Month {
            get { return GetProperty(PMonth, ref fMonth); }
            set { SetProperty(PMonth, ref fMonth, value); }
        }

        private int fIncomeID;
        public static OiPropertyInfo<int> PIncomeID = RegisterProperty<int>(x => x.IncomeID, "Код дохода");
        public int IncomeID {
            get { return GetProperty(PIncomeID, ref fIncomeID); }
            set { SetProperty(PIncomeID, ref fIncomeID, value); }
        }

        private decimal fSum;
        public static OiPropertyInfo<decimal> PSum = RegisterProperty<decimal>(x => x.Sum, "Сумма дохода");
        public decimal Sum {
            get { return GetProperty(PSum, ref fSum); }
            set { SetProperty(PSum, ref fSum, value); }
        }

        private SDList<MDeductRec> fDeducts;
        public static OiPropertyInfo<SDList<MDeductRec>> PDeducts = RegisterList<SDList<MDeductRec>>(x => x.Deducts, "Список вычетов");
        public SDList<MDeductRec> Deducts {
            // The list has no setter and is reached only through GetList with its registered info.
            get { return GetList(PDeducts, ref fDeducts); }
        }
        #endregion --- properties ---

        #region --- methods & functions ---
        /// <summary>
        /// Scalars are copied directly, and each deduction is duplicated, so the copy shares no
        /// MDeductRec objects with the source.
        /// </summary>
        public IncomeRec Duplicate() {
            var xRetVal = new IncomeRec {
                Month = this.Month,
                IncomeID = this.IncomeID,
                Sum = this.Sum
            };
            // Property-changed events are suspended while the deductions are added and resumed
            // once the list is complete.
            xRetVal.SuspendPropertyChangedEvents();
            foreach (var xDeduct in this.Deducts) {
                xRetVal.Deducts.Add(xDeduct.Duplicate());
            }
            xRetVal.ResumePropertyChangedEvents();
            return xRetVal;
        }
        #endregion --- methods ---

        /// <summary>
        /// Runs once before the type is first used, so the cell rules are in place before any
        /// instance reads or writes cells.
        /// </summary>
        static IncomeRec() {
            SetCellRules(GetCellRules());
        }

        protected static List<PropertyToCellRule> GetCellRules() {
            var xRetVal = new List<PropertyToCellRule>();

            xRetVal.Add(Rule_Int(PMonth, PfrKey.NdflShIncomeMonth));
            xRetVal.Add(Rule_Int(PIncomeID, PfrKey.NdflShIncomeIncomeID));
            xRetVal.Add(Rule_Decimal(PSum, PfrKey.NdflShIncomeSum));

            // Deductions map as a list whose length goes under NdflShIncomeDeductsCount, with
            // dimension Minis.
            xRetVal.Add(Rule_List(PDeducts, PfrKey.NdflShIncomeDeductsCount, ListDimension.Minis));

            return xRetVal;
        }

        /// <summary>
        /// The hash depends on this order, so reordering or adding fields changes every hash
        /// produced.
        /// </summary>
        void IFieldsHasheable.AddToHasher(FieldsHasher aHasher) {
            aHasher.Add(this.Month);
            aHasher.Add(this.IncomeID);
            aHasher.Add(this.Sum);
            aHasher.Add(this.Deducts);
        }
    }
}
