/*
 * Describes one deduction inside an income entry: a deduction code and an amount. Each value is
 * kept in a private field behind the base record's property accessors and mapped to a PfrKey cell
 * by the static constructor. IncomeRec.Duplicate calls Duplicate here for each item of its list,
 * and AddToHasher covers both values.
 */
using System.Collections.Generic;
using System.Linq;
using DrasaVex.Domain.Enums;
using DrasaVex.Client.Main.Pfr.SDCore;
using DrasaVex.CoreLib.Crypto;

namespace DrasaVex.Client.Main.Pfr.Concrete.Ndfl.Ndfl_2015
{
    internal class MDeductRec : SDChildRecord<MDeductRec>, IFieldsHasheable
    {
        ///<summary>
        /// Код вычета
        ///</summary>
		
		private int fDeductID;
        public static OiPropertyInfo<int> PDeductID = RegisterProperty<int>(x => x.DeductID, "Код вычета");
		///<summary>
		/// Сумма вычета
		///</summary>
		
		private decimal fSum;
        public static OiPropertyInfo<decimal> PSum = RegisterProperty<decimal>(x => x.Sum, "Сумма вычета");
		
		/// <summary>
		/// The P* descriptors are created by static initializers before this body runs, so
		/// GetCellRules can use them safely.
		/// </summary>
		static MDeductRec()
		{
			SetCellRules(GetCellRules());
		}
		
		///<summary>
        /// Код вычета
        ///</summary>
        public int DeductID
        {
            get { return GetProperty(PDeductID, ref fDeductID); }
            set { SetProperty(PDeductID, ref fDeductID, value); }
        }
        
        ///<summary>
        /// Сумма вычета
        ///</summary>
        public decimal Sum
        {
            get { return GetProperty(PSum, ref fSum); }
            set { SetProperty(PSum, ref fSum, value); }
        }
        
		
        /// <summary>
        /// Both fields are value types, and there are no child lists to clone, so the copy is fully
        /// independent of the source.
        /// </summary>
        public MDeductRec Duplicate()
		{
			MDeductRec rec = new MDeductRec
			{
			    DeductID = this.DeductID,
			    Sum = this.Sum};
			
            return rec;
		}
		
		protected static List<PropertyToCellRule> GetCellRules()
		{
			return new List<PropertyToCellRule>
			{
				Rule_Int(PDeductID, PfrKey.NdflShMDeductDeductID),
				Rule_Decimal(PSum, PfrKey.NdflShMDeductSum),
			};		
		}

        /// <summary>
        /// The hash input follows the cell rule order: the code first, then the amount.
        /// </summary>
        void IFieldsHasheable.AddToHasher(FieldsHasher aHasher)
        {
			aHasher.Add(DeductID);
			aHasher.Add(Sum);
        }
	}		
}
