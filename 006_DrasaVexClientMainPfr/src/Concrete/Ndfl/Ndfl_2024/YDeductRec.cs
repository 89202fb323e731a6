/*
 * Holds one yearly tax deduction with two stored values, a deduction ID and a sum, plus four
 * read-only values worked out from the ID through NdflDicts. A static constructor registers the
 * properties, binds the two stored ones to sheet cells, and marks the calculated ones as depending
 * on the ID. The stored values feed the hasher and Duplicate, while the calculated ones are never
 * stored.
 */
using System.Collections.Generic;

using DrasaVex.Domain.Enums;
using DrasaVex.CoreLib.Crypto;
using DrasaVex.Client.Main.Pfr.SDCore;
using DrasaVex.Client.Main.Pfr.Dicts;


namespace DrasaVex.Client.Main.Pfr.Concrete.Ndfl.Ndfl_2024
{
	// вычет за год
	internal class YDeductRec : SDChildRecord<YDeductRec>, IFieldsHasheable
	{
		private int fDeductID;
		public static OiPropertyInfo<int> PDeductID;

		private decimal fSum;
		public static OiPropertyInfo<decimal> PSum;

		public static OiPropertyInfo<string> PCode;
		public static OiPropertyInfo<int> PCategory;
		public static OiPropertyInfo<string> PCategoryShortName;
		public static OiPropertyInfo<string> PCategoryFullName;


		/// <summary>
		/// The order matters: the property fields are assigned first because GetCellRules and
		/// BuildDependencies read them, and would see null descriptors if run earlier.
		/// </summary>
		static YDeductRec()
		{
			PDeductID = RegisterProperty<int>(x => x.DeductID, "Код вычета");
			PSum = RegisterProperty<decimal>(x => x.Sum, "Сумма вычета");

			PCode = RegisterProperty<string>(x => x.Code, OiPropertyFlags.ReadOnly | OiPropertyFlags.Calculable, "Код вычета");
			PCategory = RegisterProperty<int>(x => x.Category, OiPropertyFlags.ReadOnly | OiPropertyFlags.Calculable, "Категория вычета");
			PCategoryShortName = RegisterProperty<string>(x => x.CategoryShortName, OiPropertyFlags.ReadOnly | OiPropertyFlags.Calculable, "Категория вычета");
			PCategoryFullName = RegisterProperty<string>(x => x.CategoryFullName, OiPropertyFlags.ReadOnly | OiPropertyFlags.Calculable, "Категория вычета");

			SetCellRules(GetCellRules());
			BuildDependencies();
		}


		public YDeductRec()
		{
		}


		public int DeductID
		{
			get { return GetProperty(PDeductID, ref fDeductID); }
			set { SetProperty(PDeductID, ref fDeductID, value); }
		}

		public decimal Sum
		{
			get { return GetProperty(PSum, ref fSum); }
			set { SetProperty(PSum, ref fSum, value); }
		}


		/// <summary>
		/// Copies only the two stored values, because the code, category and names are recomputed
		/// from DeductID on the copy.
		/// </summary>
		public YDeductRec Duplicate()
		{
			return new YDeductRec { DeductID = DeductID, Sum = Sum };
		}


		/// <summary>
		/// Only DeductID and Sum are bound to sheet cells; the calculated properties have no cell
		/// rule.
		/// </summary>
		protected static List<PropertyToCellRule> GetCellRules()
		{
			return new List<PropertyToCellRule>
			{
				Rule_Int(PDeductID, PfrKey.NdflShYDeductDeductID, CellRuleOptions.None),
				Rule_Decimal(PSum, PfrKey.NdflShYDeductSum, CellRuleOptions.None),
			};
		}


		// вычисляемые свойства

		public string Code
		{
			get { return NdflDicts.DeductIDToCode(DeductID); }
		}

		public int Category
		{
			get { return NdflDicts.GetYearDeductCategory(DeductID); }
		}

		public string CategoryShortName
		{
			// The short and full category names differ only in the boolean passed to
			// GetYearDeductCategoryName, true for the short one.
			get { return NdflDicts.GetYearDeductCategoryName(NdflDicts.GetYearDeductCategory(DeductID), true); }
		}

		public string CategoryFullName
		{
			get { return NdflDicts.GetYearDeductCategoryName(NdflDicts.GetYearDeductCategory(DeductID), false); }
		}


		/// <summary>
		/// All four calculated properties hang off PDeductID alone, so Sum has no dependents.
		/// </summary>
		protected static void BuildDependencies()
		{
			RegisterDependency_OnChangeMasterProperty(PCode, PDeductID);
			RegisterDependency_OnChangeMasterProperty(PCategory, PDeductID);
			RegisterDependency_OnChangeMasterProperty(PCategoryShortName, PDeductID);
			RegisterDependency_OnChangeMasterProperty(PCategoryFullName, PDeductID);
		}


		/// <summary>
		/// Feeds DeductID and then Sum to the hasher; the calculated values are left out since they
		/// follow from DeductID.
		/// </summary>
		void IFieldsHasheable.AddToHasher(FieldsHasher aHasher)
		{
			aHasher.Add(DeductID);
			aHasher.Add(Sum);
		}
	}
}
