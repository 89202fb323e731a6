/*
 * Gathers the import enums, a pair of exception types and one array helper across two namespaces.
 */
namespace DrasaVex.Client.Main.Pfr.Import.Common
{
	internal enum ImUsePersonDict { None, LinkAll, DontLinkAll, DontLinkNonLinked, DontLoadNonLinked, CancelOnBadLinking }

	internal static class ImportArrayExtensions
	{
		/// <summary>
		/// Delegates to Array.FindIndex, so it returns the first matching index, or -1 when nothing
		/// matches.
		/// </summary>
		public static int FindIndex<T>(this T[] aArray, System.Predicate<T> aMatch) { return System.Array.FindIndex(aArray, aMatch); }
	}

	/// <summary>Sub-document type as written in the internal (raw) file: the value of PfrSubDocType.</summary>
	internal enum EnB2WPfrSubDocType
	{
		/// <summary>
		/// The numbers are set explicitly and must equal the PfrSubDocType values; renumbering a
		/// member would change how existing raw files are read. Members are grouped by form, not
		/// sorted.
		/// </summary>
		None = 0,
		pst2NdflData2015 = 23, pst2NdflTitle2017 = 37,
		pst6NdflData2021 = 43, pst6NdflKpr2021 = 45, pst6NdflData2021b = 48, pst6NdflKpr2021b = 50,
		pst6NdflData2024 = 66, pst6NdflKpr2024 = 68,
		pstSzvMData = 24, pstSzvMHeader = 25, pstSzvMData2023 = 54, pstSzvMKpr2023 = 55,
		pstRsv2020 = 38, pstRsv2020_Def = 39, pstRsv2022 = 51, pstRsv2022_Def = 52, pstRsv2023 = 56, pstRsv2023_Def = 57,
		pstRsv2025 = 70, pstRsv2025_Def = 71, pstRsv2026 = 73, pstRsv2026_Def = 74,
		pstRsv0_2020 = 140, pstRsv0_2022 = 141, pstRsv0_2023 = 142, pstRsv0_2025 = 143, pstRsv0_2026 = 144,
		pstSzvStage2017 = 29, pstSzvStageOdv1_2017 = 30, pstSzvStage2017_Def = 31,
		pstEfs2023 = 59, pstEfs2023_Def = 60, pstEfs2023_Kpr = 61, pstEfs2023_Orders = 62,
		pstEfTd2023 = 63, pstEfTd2023_Def = 64, pstEfTd2023_Kpr = 65,
	}
}

namespace DrasaVex.Client.Main.Pfr.Import
{
	internal enum EnImPersonAction { None, Create, AnotherLink }
	internal enum EnImPersonResult { Skipped, CreatedNew, Replaced, Enriched }
	/// <summary>
	/// None is -1, so Ndfl2, Ndfl6m and Ndfl6y take 0, 1 and 2, the radio indexes of the choice
	/// dialog.
	/// </summary>
	internal enum PfrMassImportDocType { None = -1, Ndfl2, Ndfl6m, Ndfl6y }

	internal class ExchangeBreakCurrentDocException : System.Exception { }
	internal class ExchangeBreakAllDocsException : System.Exception { }
}
