/*
 * Describes one income entry of the 2015 personal income tax form: a month, an income code, an
 * amount and a child list of deductions. Each value is kept in a private field and read or written
 * through the base record's GetProperty/SetProperty, keyed by a static descriptor. The static
 * constructor maps those descriptors to PfrKey cells. Duplicate builds a detached copy that
 * includes new deduction records, and AddToHasher feeds the same values to a field hasher.
 */
using System.Collections.Generic;
using System.Linq;
using DrasaVex.Domain.Enums;
using DrasaVex.Client.Main.Pfr.SDCore;
using DrasaVex.CoreLib.Crypto;

namespace DrasaVex.Client.Main.Pfr.Concrete.Ndfl.Ndfl_2015
{
    internal class IncomeRec : SDChildRecord<IncomeRec>, IFieldsHasheable
    {
        ///<summary>
        /// Месяц
        ///</summary>
		
		private int fMonth;
        public static OiPropertyInfo<int> PMonth = RegisterProperty<int>(x => x.Month, "Месяц");
		///<summary>
		/// Код дохода
		///</summary>
		
		private int fIncomeID;
        public static OiPropertyInfo<int> PIncomeID = RegisterProperty<int>(x => x.IncomeID, "Код дохода");
		///<summary>
		/// Сумма дохода
		///</summary>
		
		private decimal fSum;
        public static OiPropertyInfo<decimal> PSum = RegisterProperty<decimal>(x => x.Sum, "Сумма дохода");
		///<summary>
		/// Список вычетов
		///</summary>
		
		private SDList<MDeductRec> fDeducts;
        public static OiPropertyInfo<SDList<MDeductRec>> PDeducts = RegisterList<SDList<MDeductRec>>(x => x.Deducts, "Список вычетов");
		
		/// <summary>
		/// Static field initializers run before this body, so every P* descriptor already exists
		/// when GetCellRules reads it; the rules are set once per type.
		/// </summary>
		static IncomeRec()
		{
			SetCellRules(GetCellRules());
		}
		
		///<summary>
        /// Месяц
        ///</summary>
        public int Month
        {
            get { return GetProperty(PMonth, ref fMonth); }
            set { SetProperty(PMonth, ref fMonth, value); }
        }
        
        ///<summary>
        /// Код дохода
        ///</summary>
        public int IncomeID
        {
            get { return GetProperty(PIncomeID, ref fIncomeID); }
            set { SetProperty(PIncomeID, ref fIncomeID, value); }
        }
        
        ///<summary>
        /// Сумма дохода
        ///</summary>
        public decimal Sum
        {
            get { return GetProperty(PSum, ref fSum); }
            set { SetProperty(PSum, ref fSum, value); }
        }
        
        ///<summary>
        /// Список вычетов
        ///</summary>
        public SDList<MDeductRec> Deducts
        {
            // There is no setter, so callers change the deductions by editing this list, never by
            // replacing it.
            get { return GetList(PDeducts, ref fDeducts); }
        }
        
		
        public IncomeRec Duplicate()
		{
			IncomeRec rec = new IncomeRec
			{
			    Month = this.Month,
			    IncomeID = this.IncomeID,
			    Sum = this.Sum};
			
            rec.SuspendPropertyChangedEvents();
            // Each deduction is duplicated, so the copy shares no MDeductRec instances with this
            // record, and later edits to either one stay separate.
            foreach (var item in this.Deducts)
            {
				var newItem = item.Duplicate(); 
				rec.Deducts.Add(newItem);
			}
			rec.ResumePropertyChangedEvents(false);
            return rec;
		}
		
		protected static List<PropertyToCellRule> GetCellRules()
		{
			return new List<PropertyToCellRule>
			{
				Rule_Int(PMonth, PfrKey.NdflShIncomeMonth),
				Rule_Int(PIncomeID, PfrKey.NdflShIncomeIncomeID),
				Rule_Decimal(PSum, PfrKey.NdflShIncomeSum),
				Rule_List(PDeducts, PfrKey.NdflShIncomeDeductsCount, ListDimension.Minis),
			};		
		}

        /// <summary>
        /// Hashes the same four values that the cell rules map, in the same order, with the
        /// deduction list passed as a whole.
        /// </summary>
        void IFieldsHasheable.AddToHasher(FieldsHasher aHasher)
        {
			aHasher.Add(Month);
			aHasher.Add(IncomeID);
			aHasher.Add(Sum);
			aHasher.Add(Deducts);
        }
	}		
}
