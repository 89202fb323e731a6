/*
 * Holds one deduction within an income line's Deducts list: a deduction code and an amount. Both
 * are registered properties whose cell mapping is set once per type by the static constructor.
 * Duplicate returns a new record with both values copied, and AddToHasher adds the code and then
 * the sum, so a parent record's hash reflects its deductions.
 */
using System.Collections.Generic;
using System.Linq;
using DrasaVex.CoreLib.Crypto;
using DrasaVex.Domain.Enums;
using DrasaVex.Client.Main.Pfr.SDCore;

namespace DrasaVex.Client.Main.Pfr.Concrete.Ndfl.Ndfl_2024
{
    internal class MDeductRec : SDChildRecord<MDeductRec>, IFieldsHasheable
    {
        #region int DeductID
        private int fDeductID;
        public static OiPropertyInfo<int> PDeductID = RegisterProperty<int>(x => x.DeductID, "Код вычета");
        public int DeductID
        {
            get
            {
                return GetProperty<int>(PDeductID, ref this.fDeductID);
            }
            set
            {
                SetProperty<int>(PDeductID, ref this.fDeductID, value);
            }
        }
        #endregion int DeductID

        #region decimal Sum
        private decimal fSum;
        public static OiPropertyInfo<decimal> PSum = RegisterProperty<decimal>(x => x.Sum, "Сумма вычета");
        public decimal Sum
        {
            get
            {
                return GetProperty<decimal>(PSum, ref this.fSum);
            }
            set
            {
                SetProperty<decimal>(PSum, ref this.fSum, value);
            }
        }
        #endregion decimal Sum

        #region Duplicate
        /// <summary>
        /// The record has only value fields, so this plain copy is already independent of the
        /// source. IncomeRec.Duplicate relies on it when it copies its deductions.
        /// </summary>
        public MDeductRec Duplicate()
        {
            return new MDeductRec()
            {
                DeductID = this.DeductID,
                Sum = this.Sum
            };
        }
        #endregion Duplicate
        #region MDeductRec Metadata
        /// <summary>
        /// Registers the two cell rules once per type, before any instance is loaded from or saved
        /// to cells.
        /// </summary>
        static MDeductRec()
        {
            SetCellRules(GetCellRules());
        }

        protected static List<PropertyToCellRule> GetCellRules()
        {
            // The code and the amount each map to one cell. Unlike IncomeRec, this record has no
            // nested list.
            var result = new List<PropertyToCellRule>()
            {
                Rule_Int(PDeductID, PfrKey.NdflShMDeductDeductID),
                Rule_Decimal(PSum, PfrKey.NdflShMDeductSum)
            };
            return result;
        }
        #endregion MDeductRec Metadata
        /// <summary>
        /// The fixed order, code first and then sum, is part of the hash input, so swapping the two
        /// calls changes the hash.
        /// </summary>
        void IFieldsHasheable.AddToHasher(FieldsHasher aHasher)
        {
            aHasher.Add(this.DeductID);
            aHasher.Add(this.Sum);
        }
    }
}
