/*
 * Holds one yearly deduction as a stored deduction code and sum, plus four read-only values looked
 * up from that code through NdflDicts. The static constructor registers every property descriptor,
 * binds the two stored ones to cells and makes each computed value depend on DeductID. Hashing
 * covers only the stored fields.
 */
using System.Collections.Generic;
using System.Linq;
using DrasaVex.Domain.Enums;
using DrasaVex.Client.Main.Pfr.SDCore;
using DrasaVex.CoreLib.Crypto;
using DrasaVex.Client.Main.Pfr.Dicts;

namespace DrasaVex.Client.Main.Pfr.Concrete.Ndfl.Ndfl_2022
{
	/// <summary>
	/// Вычет за год
	/// </summary>
	class YDeductRec : SDChildRecord<YDeductRec>, IFieldsHasheable
	{
		/// <summary>
		/// Each stored property reads and writes through GetProperty and SetProperty, using its
		/// registered descriptor and its backing field.
		/// </summary>
		int fDeductID; public static OiPropertyInfo<int> PDeductID; public int DeductID { get { return GetProperty<int>(PDeductID, ref fDeductID); } set { SetProperty<int>(PDeductID, ref fDeductID, value); } }
		decimal fSum; public static OiPropertyInfo<decimal> PSum; public decimal Sum { get { return GetProperty<decimal>(PSum, ref fSum); } set { SetProperty<decimal>(PSum, ref fSum, value); } }


		static YDeductRec()
		{
			PDeductID = RegisterProperty<int>(x => x.DeductID, "Код вычета");
			PSum = RegisterProperty<decimal>(x => x.Sum, "Сумма вычета");

			// Computed properties are flagged ReadOnly and Calculable and have neither setters nor
			// backing fields.
			PCode = RegisterProperty<string>(x => x.Code, OiPropertyFlags.ReadOnly | OiPropertyFlags.Calculable, "Код вычета");
			PCategory = RegisterProperty<int>(x => x.Category, OiPropertyFlags.ReadOnly | OiPropertyFlags.Calculable, "Категория вычета");
			PCategoryShortName = RegisterProperty<string>(x => x.CategoryShortName, OiPropertyFlags.ReadOnly | OiPropertyFlags.Calculable, "Категория вычета");
			PCategoryFullName = RegisterProperty<string>(x => x.CategoryFullName, OiPropertyFlags.ReadOnly | OiPropertyFlags.Calculable, "Категория вычета");

			// Cell rules list only DeductID and Sum, so only those two map to cells.
			SetCellRules(GetCellRules());
			// Runs last because the dependencies use the computed descriptors assigned just above.
			BuildDependencies();
		}

		/// <summary>
		/// Copies only the stored values; the computed ones follow from DeductID.
		/// </summary>
		public YDeductRec Duplicate()
		{
			return new YDeductRec
			{
				DeductID = this.DeductID,
				Sum = this.Sum
			};
		}

		protected static List<PropertyToCellRule> GetCellRules()
		{
			return new List<PropertyToCellRule>()
			{
				Rule_Int(PDeductID, PfrKey.NdflShYDeductDeductID),
				Rule_Decimal(PSum, PfrKey.NdflShYDeductSum),
			};
		}

		#region Вычисляемые свойства

		public static OiPropertyInfo<string> PCode;
		public string Code { get { return NdflDicts.DeductIDToCode(DeductID); } }

		public static OiPropertyInfo<int> PCategory;
		public int Category { get { return NdflDicts.GetYearDeductCategory(DeductID); } }

		public static OiPropertyInfo<string> PCategoryShortName;
		/// <summary>
		/// Short and full names both look up the category from DeductID and differ only in the flag
		/// passed.
		/// </summary>
		public string CategoryShortName { get { return NdflDicts.GetYearDeductCategoryName(NdflDicts.GetYearDeductCategory(DeductID), true); } }

		public static OiPropertyInfo<string> PCategoryFullName;
		public string CategoryFullName { get { return NdflDicts.GetYearDeductCategoryName(NdflDicts.GetYearDeductCategory(DeductID), false); } }


		protected static void BuildDependencies()
		{
			// Registers each computed property as depending on DeductID.
			RegisterDependency_OnChangeMasterProperty(PCode, PDeductID);
			RegisterDependency_OnChangeMasterProperty(PCategory, PDeductID);
			RegisterDependency_OnChangeMasterProperty(PCategoryShortName, PDeductID);
			RegisterDependency_OnChangeMasterProperty(PCategoryFullName, PDeductID);
		}

		#endregion

		#region IFieldsHasheable
		void IFieldsHasheable.AddToHasher(FieldsHasher aHasher)
		{
			// Adds DeductID and then Sum, in that order.
			aHasher.Add(DeductID);
			aHasher.Add(Sum);
		}
		#endregion
	}
}
