/*
 * Holds one deduction attached to an income line: a deduction code and an amount, each stored
 * through its registered property info. The static constructor maps both values to their PfrKey
 * cells before the type is used. Duplicate returns a new record with the same two values.
 * AddToHasher feeds code then amount into the hasher, the same order used for the deductions list
 * inside IncomeRec's hash.
 */
using System.Collections.Generic;
using System.Linq;
using DrasaVex.Client.Main.Pfr.SDCore;
using DrasaVex.Domain.Enums;
using DrasaVex.CoreLib.Crypto;

namespace DrasaVex.Client.Main.Pfr.Concrete.Ndfl.Ndfl_2021 {
    internal class MDeductRec : SDChildRecord<MDeductRec>, IFieldsHasheable {
        #region --- properties ---
        private int fDeductID;
        public static OiPropertyInfo<int> PDeductID = RegisterProperty<int>(x => x.DeductID, "Код вычета");
        public int DeductID {
            get { return GetProperty(PDeductID, ref fDeductID); }
            set { SetProperty(PDeductID, ref fDeductID, value); }
        }

        private decimal fSum;
        public static OiPropertyInfo<decimal> PSum = RegisterProperty<decimal>(x => x.Sum, "Сумма вычета");
        public decimal Sum {
            get { return GetProperty(PSum, ref fSum); }
            set { SetProperty(PSum, ref fSum, value); }
        }
        #endregion --- properties ---

        #region --- methods & functions ---
        /// <summary>
        /// Both fields are value types, so the returned copy is fully independent of the original.
        /// </summary>
        public MDeductRec Duplicate() {
            return new MDeductRec { DeductID = this.DeductID, Sum = this.Sum };
        }
        #endregion --- methods ---

        static MDeductRec() {
            SetCellRules(GetCellRules());
        }

        protected static List<PropertyToCellRule> GetCellRules() {
            var xRetVal = new List<PropertyToCellRule>();

            xRetVal.Add(Rule_Int(PDeductID, PfrKey.NdflShMDeductDeductID));
            xRetVal.Add(Rule_Decimal(PSum, PfrKey.NdflShMDeductSum));

            return xRetVal;
        }

        /// <summary>
        /// Changing this order changes the hash of every income line that contains deductions.
        /// </summary>
        void IFieldsHasheable.AddToHasher(FieldsHasher aHasher) {
            aHasher.Add(this.DeductID);
            aHasher.Add(this.Sum);
        }
    }
}
