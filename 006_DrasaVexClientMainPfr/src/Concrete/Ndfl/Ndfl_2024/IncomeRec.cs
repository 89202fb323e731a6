/*
 * Holds one income line of a sheet: month, income code, amount and a nested list of deductions
 * against that income. Each value is a registered property that is read and written through the
 * base class, and the static constructor maps each property to a cell key once per type so the
 * record can be loaded from and saved to cells. Duplicate builds a deep copy by also copying every
 * deduction, and AddToHasher feeds all four values into a fields hasher.
 */
using System.Collections.Generic;
using System.Linq;
using DrasaVex.CoreLib.Crypto;
using DrasaVex.Domain.Enums;
using DrasaVex.Client.Main.Pfr.SDCore;

namespace DrasaVex.Client.Main.Pfr.Concrete.Ndfl.Ndfl_2024
{
    /// <summary>
    /// Lives in the sheet's income list; its Deducts list holds MDeductRec children.
    /// </summary>
    internal class IncomeRec : SDChildRecord<IncomeRec>, IFieldsHasheable
    {
        #region int Month
        private int fMonth;
        public static OiPropertyInfo<int> PMonth = RegisterProperty<int>(x => x.Month, "Месяц");
        public int Month
        {
            get
            {
                return GetProperty<int>(PMonth, ref this.fMonth);
            }
            set
            {
                SetProperty<int>(PMonth, ref this.fMonth, value);
            }
        }
        #endregion int Month


        #region int IncomeID
        private int fIncomeID;
        public static OiPropertyInfo<int> PIncomeID = RegisterProperty<int>(x => x.IncomeID, "Код дохода");
        public int IncomeID
        {
            get
            {
                return GetProperty<int>(PIncomeID, ref this.fIncomeID);
            }
            set
            {
                SetProperty<int>(PIncomeID, ref this.fIncomeID, value);
            }
        }
        #endregion int IncomeID


        #region decimal Sum
        private decimal fSum;
        public static OiPropertyInfo<decimal> PSum = RegisterProperty<decimal>(x => x.Sum, "Сумма дохода");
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


        #region SDList<MDeductRec> Deducts
        private SDList<MDeductRec> fDeducts;
        /// <summary>
        /// The list has no setter and is reached only through GetList, so callers add to and remove
        /// from the returned list.
        /// </summary>
        public static OiPropertyInfo<SDList<MDeductRec>> PDeducts = RegisterList<SDList<MDeductRec>>(x => x.Deducts, "Список вычетов");
        public SDList<MDeductRec> Deducts
        {
            get
            {
                return GetList<SDList<MDeductRec>>(PDeducts, ref this.fDeducts);
            }
        }
        #endregion SDList Deducts

        #region Duplicate
        /// <summary>
        /// Month, code and sum are copied by value. Each deduction is copied with its own
        /// Duplicate, so editing the copy's deductions leaves the source untouched.
        /// </summary>
        public IncomeRec Duplicate()
        {
            var result = new IncomeRec()
            {
                Month = this.Month,
                IncomeID = this.IncomeID,
                Sum = this.Sum
            };

            // Change events on the new record are held back while its deductions are added, so
            // filling the list does not raise one notification for each item.
            result.SuspendPropertyChangedEvents();
            foreach (var item in this.Deducts)
            {
                result.Deducts.Add(item.Duplicate());
            }

            result.ResumePropertyChangedEvents(false);

            return result;
        }
        #endregion Duplicate

        #region IncomeRec Metadata
        /// <summary>
        /// Runs once for the type before first use, so the cell rules are in place before any
        /// instance is loaded or saved.
        /// </summary>
        static IncomeRec()
        {
            SetCellRules(GetCellRules());
        }

        protected static List<PropertyToCellRule> GetCellRules()
        {
            // The scalar properties map one-to-one to cells. Deducts is stored as a list whose
            // length lives in the NdflShIncomeDeductsCount cell, with ListDimension.Minis giving
            // its dimension.
            var result = new List<PropertyToCellRule>()
		        {
		            Rule_Int(PMonth, PfrKey.NdflShIncomeMonth),
		            Rule_Int(PIncomeID, PfrKey.NdflShIncomeIncomeID),  
		            
		            Rule_Decimal(PSum, PfrKey.NdflShIncomeSum),
		            Rule_List<SDList<MDeductRec>>(PDeducts, PfrKey.NdflShIncomeDeductsCount, ListDimension.Minis),
		        };
            return result;
        }
        #endregion 

        /// <summary>
        /// Values are added in a fixed order: month, code, sum, then the deduction list. Changing
        /// this order changes the hash of identical data.
        /// </summary>
        void IFieldsHasheable.AddToHasher(FieldsHasher aHasher)
        {
            aHasher.Add(this.Month);
            aHasher.Add(this.IncomeID);
            aHasher.Add(this.Sum);
            aHasher.Add(this.Deducts);
        }
    }
}
