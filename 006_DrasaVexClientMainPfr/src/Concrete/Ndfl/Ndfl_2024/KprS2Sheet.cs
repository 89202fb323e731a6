/*
 * Holds one sheet's values as plain public fields and moves them between cell storage and memory.
 * ReadFromCells fills every field from an IKprCellsStorage, using a fixed cell code per field, and
 * records which sheet it read. The two WriteToCells overloads push the same fields back out, one
 * to an IKprCellsStorage and one to a StdReportDirectStorage. IsEmpty lets callers tell whether
 * any field carries data. The field-to-code mapping is repeated in each method, so a field that is
 * added or renamed must be changed in IsEmpty, ReadFromCells and both WriteToCells overloads
 * together, or it will silently drop out of one of those paths.
 */
using System.Text;
using DrasaVex.Client.Main.Export.Cells;
using DrasaVex.CoreLib;
using DrasaVex.Domain;

namespace DrasaVex.Client.Main.Pfr.Concrete.Ndfl.Ndfl_2024
{
	class KprS2Sheet
	{
		/// <summary>
		/// Set by ReadFromCells to the sheet it read. Neither WriteToCells overload reads it; they
		/// take the target sheet from their own argument.
		/// </summary>
		public int SheetIndex;
		/// <summary>
		/// Every value field except Kbk is nullable, so an absent value can pass from read to write
		/// without this class turning it into zero.
		/// </summary>
		public decimal? Rate;
		public string Kbk;
		public decimal? IncomeSum;
		public decimal? Income_Specs;
		public int? PersonsCount;
		public int? PersonsSpecsCount;
		public decimal? DeductSum;
		public decimal? TaxingIncome;
		public decimal? CalculTax;
		public decimal? CalculTaxSpecs;
		public decimal? AdvancePayment;
		public decimal? ProfitTaxCredit;
		public decimal? ForeignTax;
		public decimal? TakenTax;
		public decimal? TakenTax1;
		public decimal? TakenTax2;
		public decimal? TakenTax3;
		public decimal? TakenTax4;
		public decimal? TakenTax5;
		public decimal? TakenTax6;
		public decimal? NonTakenTax;
		public decimal? OvertakenTax;
		public decimal? RetTax;
		public decimal? RetTax1;
		public decimal? RetTax2;
		public decimal? RetTax3;
		public decimal? RetTax4;
		public decimal? RetTax5;
		public decimal? RetTax6;
		/// <summary>
		/// Returns false at the first field that Stuff.NotNullOrEmpty accepts, and true only when
		/// it accepts none. SheetIndex is not checked, so a record read from any sheet can still
		/// count as empty. The checks cover the same twenty-nine fields that the read and write
		/// methods map, in a slightly different order, which does not change the result.
		/// </summary>
		public bool IsEmpty()
		{
			if (Stuff.NotNullOrEmpty(Rate)) return false;
			if (Stuff.NotNullOrEmpty(Kbk)) return false;
			if (Stuff.NotNullOrEmpty(PersonsCount)) return false;
			if (Stuff.NotNullOrEmpty(PersonsSpecsCount)) return false;
			if (Stuff.NotNullOrEmpty(IncomeSum)) return false;
			if (Stuff.NotNullOrEmpty(Income_Specs)) return false;
			if (Stuff.NotNullOrEmpty(DeductSum)) return false;
			if (Stuff.NotNullOrEmpty(TaxingIncome)) return false;
			if (Stuff.NotNullOrEmpty(CalculTax)) return false;
			if (Stuff.NotNullOrEmpty(CalculTaxSpecs)) return false;
			if (Stuff.NotNullOrEmpty(AdvancePayment)) return false;
			if (Stuff.NotNullOrEmpty(ProfitTaxCredit)) return false;
			if (Stuff.NotNullOrEmpty(ForeignTax)) return false;
			if (Stuff.NotNullOrEmpty(TakenTax)) return false;
			if (Stuff.NotNullOrEmpty(TakenTax1)) return false;
			if (Stuff.NotNullOrEmpty(TakenTax2)) return false;
			if (Stuff.NotNullOrEmpty(TakenTax3)) return false;
			if (Stuff.NotNullOrEmpty(TakenTax4)) return false;
			if (Stuff.NotNullOrEmpty(TakenTax5)) return false;
			if (Stuff.NotNullOrEmpty(TakenTax6)) return false;
			if (Stuff.NotNullOrEmpty(NonTakenTax)) return false;
			if (Stuff.NotNullOrEmpty(OvertakenTax)) return false;
			if (Stuff.NotNullOrEmpty(RetTax)) return false;
			if (Stuff.NotNullOrEmpty(RetTax1)) return false;
			if (Stuff.NotNullOrEmpty(RetTax2)) return false;
			if (Stuff.NotNullOrEmpty(RetTax3)) return false;
			if (Stuff.NotNullOrEmpty(RetTax4)) return false;
			if (Stuff.NotNullOrEmpty(RetTax5)) return false;
			if (Stuff.NotNullOrEmpty(RetTax6)) return false;
			return true;
		}

		/// <summary>
		/// Overwrites every field, including SheetIndex, so no value from an earlier read survives.
		/// Each getter receives the cell code, the sheet index and a constant 0. The assignments
		/// are independent of each other, so their order has no effect.
		/// </summary>
		public void ReadFromCells(IKprCellsStorage aCells, int aSheetIndex)
		{
			SheetIndex = aSheetIndex;
			// Each code here is the same string that the IKprCellsStorage overload of WriteToCells
			// uses for that field. Reading a sheet and writing it back to the same index therefore
			// addresses the same cells.
			Rate = aCells.GetNuDecimal("020000100003", aSheetIndex, 0);
			Kbk = aCells.GetString("020000200003", aSheetIndex, 0);
			// The two person counts are read through GetNuInt as nullable ints; every other field
			// except Kbk is read as a nullable decimal.
			PersonsCount = aCells.GetNuInt("020001000003", aSheetIndex, 0);
			PersonsSpecsCount = aCells.GetNuInt("020002000003", aSheetIndex, 0);
			IncomeSum = aCells.GetNuDecimal("020000500003", aSheetIndex, 0);
			Income_Specs = aCells.GetNuDecimal("020002400003", aSheetIndex, 0);
			DeductSum = aCells.GetNuDecimal("020001100003", aSheetIndex, 0);
			TaxingIncome = aCells.GetNuDecimal("020002800003", aSheetIndex, 0);
			CalculTax = aCells.GetNuDecimal("020001200003", aSheetIndex, 0);
			CalculTaxSpecs = aCells.GetNuDecimal("020002200003", aSheetIndex, 0);
			AdvancePayment = aCells.GetNuDecimal("020001400003", aSheetIndex, 0);
			ProfitTaxCredit = aCells.GetNuDecimal("020002300003", aSheetIndex, 0);
			ForeignTax = aCells.GetNuDecimal("020003700003", aSheetIndex, 0);
			TakenTax = aCells.GetNuDecimal("020001500003", aSheetIndex, 0);
			TakenTax1 = aCells.GetNuDecimal("020000600003", aSheetIndex, 0);
			TakenTax2 = aCells.GetNuDecimal("020000700003", aSheetIndex, 0);
			TakenTax3 = aCells.GetNuDecimal("020000800003", aSheetIndex, 0);
			TakenTax4 = aCells.GetNuDecimal("020000900003", aSheetIndex, 0);
			TakenTax5 = aCells.GetNuDecimal("020003300003", aSheetIndex, 0);
			TakenTax6 = aCells.GetNuDecimal("020003400003", aSheetIndex, 0);
			NonTakenTax = aCells.GetNuDecimal("020001600003", aSheetIndex, 0);
			OvertakenTax = aCells.GetNuDecimal("020001700003", aSheetIndex, 0);
			RetTax = aCells.GetNuDecimal("020001800003", aSheetIndex, 0);
			RetTax1 = aCells.GetNuDecimal("020002900003", aSheetIndex, 0);
			RetTax2 = aCells.GetNuDecimal("020003000003", aSheetIndex, 0);
			RetTax3 = aCells.GetNuDecimal("020003100003", aSheetIndex, 0);
			RetTax4 = aCells.GetNuDecimal("020003200003", aSheetIndex, 0);
			RetTax5 = aCells.GetNuDecimal("020003500003", aSheetIndex, 0);
			RetTax6 = aCells.GetNuDecimal("020003600003", aSheetIndex, 0);
		}
	
		/// <summary>
		/// Writes all twenty-nine value fields to sheet aSheetIndex, which may differ from
		/// SheetIndex. For example, a record read from sheet 2 and written with index 5 copies its
		/// values to sheet 5. Null fields are passed to SetValue as they are.
		/// </summary>
		public void WriteToCells(IKprCellsStorage aCells, int aSheetIndex)
		{
			aCells.SetValue("020000100003", Rate, aSheetIndex);
			aCells.SetValue("020000200003", Kbk, aSheetIndex);
			aCells.SetValue("020001000003", PersonsCount, aSheetIndex);
			aCells.SetValue("020002000003", PersonsSpecsCount, aSheetIndex);
			aCells.SetValue("020000500003", IncomeSum, aSheetIndex);
			aCells.SetValue("020002400003", Income_Specs, aSheetIndex);
			aCells.SetValue("020001100003", DeductSum, aSheetIndex);
			aCells.SetValue("020002800003", TaxingIncome, aSheetIndex);
			aCells.SetValue("020001200003", CalculTax, aSheetIndex);
			aCells.SetValue("020002200003", CalculTaxSpecs, aSheetIndex);
			aCells.SetValue("020001400003", AdvancePayment, aSheetIndex);
			aCells.SetValue("020002300003", ProfitTaxCredit, aSheetIndex);
			aCells.SetValue("020003700003", ForeignTax, aSheetIndex);
			aCells.SetValue("020001500003", TakenTax, aSheetIndex);
			aCells.SetValue("020000600003", TakenTax1, aSheetIndex);
			aCells.SetValue("020000700003", TakenTax2, aSheetIndex);
			aCells.SetValue("020000800003", TakenTax3, aSheetIndex);
			aCells.SetValue("020000900003", TakenTax4, aSheetIndex);
			aCells.SetValue("020003300003", TakenTax5, aSheetIndex);
			aCells.SetValue("020003400003", TakenTax6, aSheetIndex);
			aCells.SetValue("020001600003", NonTakenTax, aSheetIndex);
			aCells.SetValue("020001700003", OvertakenTax, aSheetIndex);
			aCells.SetValue("020001800003", RetTax, aSheetIndex);
			aCells.SetValue("020002900003", RetTax1, aSheetIndex);
			aCells.SetValue("020003000003", RetTax2, aSheetIndex);
			aCells.SetValue("020003100003", RetTax3, aSheetIndex);
			aCells.SetValue("020003200003", RetTax4, aSheetIndex);
			aCells.SetValue("020003500003", RetTax5, aSheetIndex);
			aCells.SetValue("020003600003", RetTax6, aSheetIndex);
		}
	
		/// <summary>
		/// Writes the same fields in the same order as the IKprCellsStorage overload. Each code has
		/// NN as its third and fourth characters where that overload has 00, so 020000100003 for
		/// Rate becomes 02NN00100003. A code changed in one overload needs the matching change in
		/// the other.
		/// </summary>
		public void WriteToCells(StdReportDirectStorage aCells, int aSheetIndex)
		{
			aCells.SetValue("02NN00100003", Rate, aSheetIndex);
			aCells.SetValue("02NN00200003", Kbk, aSheetIndex);
			aCells.SetValue("02NN01000003", PersonsCount, aSheetIndex);
			aCells.SetValue("02NN02000003", PersonsSpecsCount, aSheetIndex);
			aCells.SetValue("02NN00500003", IncomeSum, aSheetIndex);
			aCells.SetValue("02NN02400003", Income_Specs, aSheetIndex);
			aCells.SetValue("02NN01100003", DeductSum, aSheetIndex);
			aCells.SetValue("02NN02800003", TaxingIncome, aSheetIndex);
			aCells.SetValue("02NN01200003", CalculTax, aSheetIndex);
			aCells.SetValue("02NN02200003", CalculTaxSpecs, aSheetIndex);
			aCells.SetValue("02NN01400003", AdvancePayment, aSheetIndex);
			aCells.SetValue("02NN02300003", ProfitTaxCredit, aSheetIndex);
			aCells.SetValue("02NN03700003", ForeignTax, aSheetIndex);
			aCells.SetValue("02NN01500003", TakenTax, aSheetIndex);
			aCells.SetValue("02NN00600003", TakenTax1, aSheetIndex);
			aCells.SetValue("02NN00700003", TakenTax2, aSheetIndex);
			aCells.SetValue("02NN00800003", TakenTax3, aSheetIndex);
			aCells.SetValue("02NN00900003", TakenTax4, aSheetIndex);
			aCells.SetValue("02NN03300003", TakenTax5, aSheetIndex);
			aCells.SetValue("02NN03400003", TakenTax6, aSheetIndex);
			aCells.SetValue("02NN01600003", NonTakenTax, aSheetIndex);
			aCells.SetValue("02NN01700003", OvertakenTax, aSheetIndex);
			aCells.SetValue("02NN01800003", RetTax, aSheetIndex);
			aCells.SetValue("02NN02900003", RetTax1, aSheetIndex);
			aCells.SetValue("02NN03000003", RetTax2, aSheetIndex);
			aCells.SetValue("02NN03100003", RetTax3, aSheetIndex);
			aCells.SetValue("02NN03200003", RetTax4, aSheetIndex);
			aCells.SetValue("02NN03500003", RetTax5, aSheetIndex);
			aCells.SetValue("02NN03600003", RetTax6, aSheetIndex);
		}
	}
}
