/*
 * Declares the enums the income-tax editors use for ambiguity, merge, reorganisation and threshold
 * choices, plus the interface that lets those editors handle a person record of any form year.
 * Both ambiguity-action enums start with NotSpecified, so a zero-initialised field holds that
 * value.
 */
namespace DrasaVex.Client.Main.Pfr.Concrete.Ndfl
{
	internal enum EnAddIncomeAbigutyActionForIncome { NotSpecified, Cancel, ForceAppend, DontChangeIncomesList, AddSum, ReplaceSum, DontChangeSum }
	internal enum EnAddIncomeAbigutyActionForDeduct { NotSpecified, Cancel, ForceAppend, DontChangeDeductsList, ReplaceDeductsList, AddSum, ReplaceSum, DontChangeSum }
}

namespace DrasaVex.Client.Main.Pfr.Concrete.Ndfl
{
	/// <summary>What the income-tax editors do with any year's person record (merging sheets, list columns).</summary>
	internal interface INdflRootRec
	{
		DrasaVex.Domain.Enums.PfrCorrType NdflCorrType { get; }
		decimal? NdflTotalIncomes_Raw();
		string NdflIncomeCodesStrForGrid_Raw();
		void NdflRecalcAutoCalc();
		void NdflMergeFromAnotherPerson(INdflRootRec aSrcRec, MergeIncomesParams aOptions);
		/// <summary>
		/// Takes several source records at once, with one options object shared by all of them.
		/// </summary>
		void NdflMergeFromAnotherPersons(System.Collections.Generic.IEnumerable<INdflRootRec> aSrcRecs, MergeIncomesParams aOptions);
	}
}

namespace DrasaVex.Client.Main.Pfr.Concrete.Ndfl.Merge
{
	internal enum EnMergeAction { DontMerge, Merge, Delete, Keep }
	internal enum EnMergeFind { None, ByInn, ByFio }
}

namespace DrasaVex.Client.Main.Pfr.Concrete.Ndfl.NdflOpt_2017
{
	internal enum EnReorgType { Reform, Merger, Separation, Join, SeparationAndJoin, Liquidation, AuthorityDeprivation }
}

namespace DrasaVex.Client.Main.Pfr.Concrete.Ndfl.Ndfl_2024
{
	/// <summary>
	/// None is the default value and is distinct from both OK results and the ambiguity error.
	/// </summary>
	internal enum EnThresholdResult { None, OK_NoChanges, OK_SaveNeed, Error_Ambiguity }
}
