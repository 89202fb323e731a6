/*
 * Provides static wrappers that each forward their arguments to WcfQuerier under one QueryType
 * member, so the query's form and year are picked by which wrapper is called. Value-returning
 * wrappers use StaticFunctionCall<T> and return its typed result unchanged. Wrappers with out
 * parameters use StaticMethodCall, which fills those values. Arguments are passed positionally in
 * their declared order, so that order must match what the query for that QueryType expects. No
 * wrapper reads instance state, and calls in one year group share nothing on this side, so they
 * can be made in any order.
 */
using DrasaVex.CoreLib.Data;
using DrasaVex.Domain.Enums;
using DrasaVex.Domain.GenericQueries;
using DrasaVex.Domain.QueryRecords.Pfr;
using DrasaVex.Domain.WcfQueries.Base;
using System;
using System.Collections.Generic;

namespace DrasaVex.Domain.Queries
{
	/// <summary>
	/// Методы для работы со справками РСВ и 4-ФСС
	/// </summary>
	public class WcfPfrFormQueries : WcfShellBase
	{
		#region Constructors

		/// <summary>
		/// Adds nothing to the default WcfShellBase setup; the static wrappers work the same
		/// whichever constructor, if any, was used.
		/// </summary>
		public WcfPfrFormQueries()
		{
		}
		/// <summary>
		/// Hands an existing WcfQuerier to the base so inherited instance members can reuse that
		/// client; none of the static wrappers below use it.
		/// </summary>
		public WcfPfrFormQueries(WcfQuerier aClientToShare)
			: base(aClientToShare)
		{
		}

		#endregion


		#region Wrappers

		/// <summary>
		/// Sends the end-form ID and the per-sheaf limit as one request with no result; the wrapper
		/// checks neither value, so zero or negative limits reach the query unchanged.
		/// </summary>
		public static void SetEndFormOptions_Solo(int aEndFormID, int aPerSheafLimit)
		{
			WcfQuerier.StaticMethodCall(QueryType.PfrForm_SetEndFormOptions, aEndFormID, aPerSheafLimit);
		}

		/// <summary>
		/// Возвращает опции для выгрузки типовой формы сверки (4-ФСС и РСВ).
		/// </summary>
		/// <param name="aEndFormID">Id компании для конечных форм. Обязательно указывать ID компании по текущим представлениям.</param>
		public static int GetOneEndFormOptions_Solo(int aEndFormID)
		{
			// The int comes back as StaticFunctionCall<int> produced it; no default or range check
			// is applied here for an unknown ID.
			return WcfQuerier.StaticFunctionCall<int>(QueryType.PfrForm_GetOneEndFormOptions, aEndFormID);
		}

		/// <summary>
		/// Takes no filter and asks for every stored option row in one table, the bulk counterpart
		/// of the single-ID read above.
		/// </summary>
		public static OiDataTable GetAllEndFormOptions_Solo()
		{
			return WcfQuerier.StaticFunctionCall<OiDataTable>(QueryType.PfrForm_GetAllEndFormOptions);
		}

		public static OiDataTable GetAllActualSubDocs_InPeriodForPersons(Guid aAccStreamID, Guid aPeriodID, Guid aTemplateTypeID,
			PfrSubDocType aSubDocType, List<Guid> aPfrPersonIDs)
		{
			// Unlike the per-year InPeriodForPersons wrappers, this one also sends a template type
			// and a sub-document kind. The person list is neither copied nor checked, so a null or
			// empty list is passed on as given.
			return WcfQuerier.StaticFunctionCall<OiDataTable>(QueryType.PfrForm_GetAllActualSubDocs_InPeriodForPersons,
				aAccStreamID, aPeriodID, aTemplateTypeID, aSubDocType, aPfrPersonIDs);
		}

		#endregion Wrappers


		#region Ndfl2015

		/// <summary>
		/// The 2015 form is keyed by a database name and a volume ID, while the later NDFL years
		/// key the same kind of query by a document GUID.
		/// </summary>
		public static int Ndfl2015_GetMaxSheetNum_Solo(string aDbName, int aVolumeID)
		{
			return WcfQuerier.StaticFunctionCall<int>(QueryType.PfrForm_Ndfl2015_GetMaxSheetNum, aDbName, aVolumeID);
		}

		public static OiDataTable Ndfl2015_GetMergePersonsInfos_Solo(Guid aDocID)
		{
			// Returns the merge data for one document as an untyped table; column layout is set by
			// the query, not here.
			return WcfQuerier.StaticFunctionCall<OiDataTable>(QueryType.PfrForm_Ndfl2015_GetMergePersonsInfos, aDocID);
		}

		#endregion Ndfl2015


		#region Ndfl2021

		/// <summary>
		/// For NDFL 2021 and later the maximum sheet number is looked up by document ID alone.
		/// </summary>
		public static int Ndfl2021_GetMaxSheetNum_Solo(Guid aDocID)
		{
			return WcfQuerier.StaticFunctionCall<int>(QueryType.PfrForm_Ndfl2021_GetMaxSheetNum, aDocID);
		}

		public static void Ndfl2021_GetSheetAndCorrectionNumForPerson_Solo(Guid aDocID, Guid aPfrPersonID, out int rSheetNum, out int rCorrectionNum)
		{
			// Both out values are filled by one StaticMethodCall, so a caller gets the person's
			// sheet number and correction number from a single request instead of two.
			WcfQuerier.StaticMethodCall(QueryType.PfrForm_Ndfl2021_GetSheetAndCorrectionNumForPerson, aDocID, aPfrPersonID, out rSheetNum, out rCorrectionNum);
		}

		public static OiDataTable Ndfl2021_GetAllActualSubDocs_Solo(Guid aDocID, bool aSortByFio)
		{
			// The sort flag is only forwarded; any ordering of the rows comes from the query.
			return WcfQuerier.StaticFunctionCall<OiDataTable>(QueryType.PfrForm_Ndfl2021_GetAllActualSubDocs, aDocID, aSortByFio);
		}

		public static PfrNdfl2021CheckSubdocsCollisionsResult Ndfl2021_CheckForSubdocsCollisions_Solo(Guid aDocID)
		{
			// Returns a dedicated result type rather than a table, so the caller reads collision
			// data through typed members.
			return WcfQuerier.StaticFunctionCall<PfrNdfl2021CheckSubdocsCollisionsResult>(QueryType.PfrForm_Ndfl2021_CheckForSubdocsCollisions, aDocID);
		}

		#endregion Ndfl2021


		#region Ndfl2022

		public static int Ndfl2022_GetMaxSheetNum_Solo(Guid aDocID)
		{
			return WcfQuerier.StaticFunctionCall<int>(QueryType.PfrForm_Ndfl2022_GetMaxSheetNum, aDocID);
		}

		public static void Ndfl2022_GetSheetAndCorrectionNumForPerson_Solo(Guid aDocID, Guid aPfrPersonID, out int rSheetNum, out int rCorrectionNum)
		{
			// Same shape as the 2021 wrapper, but the QueryType selects the 2022 query; the
			// argument order is document, then person.
			WcfQuerier.StaticMethodCall(QueryType.PfrForm_Ndfl2022_GetSheetAndCorrectionNumForPerson, aDocID, aPfrPersonID, out rSheetNum, out rCorrectionNum);
		}

		public static OiDataTable Ndfl2022_GetAllActualSubDocs_Solo(Guid aDocID, bool aSortByFio)
		{
			return WcfQuerier.StaticFunctionCall<OiDataTable>(QueryType.PfrForm_Ndfl2022_GetAllActualSubDocs, aDocID, aSortByFio);
		}

		/// <summary>
		/// Reuses the 2021 collision result type while sending its own 2022 QueryType, so changing
		/// that type affects the 2021, 2022 and 2024 checks together.
		/// </summary>
		public static PfrNdfl2021CheckSubdocsCollisionsResult Ndfl2022_CheckForSubdocsCollisions_Solo(Guid aDocID)
		{
			return WcfQuerier.StaticFunctionCall<PfrNdfl2021CheckSubdocsCollisionsResult>(QueryType.PfrForm_Ndfl2022_CheckForSubdocsCollisions, aDocID);
		}
		/// <summary>
		/// This registry lookup appears only in the 2022 and 2024 groups; other years have no
		/// wrapper for it.
		/// </summary>
		public static OiDataTable Ndfl2022_GetInfoForReestr_Solo(Guid aDocID)
		{
			return WcfQuerier.StaticFunctionCall<OiDataTable>(QueryType.PfrForm_Ndfl2022_GetInfoForReestr, aDocID);
		}

		#endregion Ndfl2022

		#region Ndfl2024

		public static int Ndfl2024_GetMaxSheetNum_Solo(Guid aDocID)
		{
			return WcfQuerier.StaticFunctionCall<int>(QueryType.PfrForm_Ndfl2024_GetMaxSheetNum, aDocID);
		}

		/// <summary>
		/// Mirrors the 2022 wrapper except for the QueryType; the sheet and correction numbers
		/// still arrive through out parameters.
		/// </summary>
		public static void Ndfl2024_GetSheetAndCorrectionNumForPerson_Solo(Guid aDocID, Guid aPfrPersonID, out int rSheetNum, out int rCorrectionNum)
		{
			WcfQuerier.StaticMethodCall(QueryType.PfrForm_Ndfl2024_GetSheetAndCorrectionNumForPerson, aDocID, aPfrPersonID, out rSheetNum, out rCorrectionNum);
		}

		public static OiDataTable Ndfl2024_GetAllActualSubDocs_Solo(Guid aDocID, bool aSortByFio)
		{
			return WcfQuerier.StaticFunctionCall<OiDataTable>(QueryType.PfrForm_Ndfl2024_GetAllActualSubDocs, aDocID, aSortByFio);
		}

		public static PfrNdfl2021CheckSubdocsCollisionsResult Ndfl2024_CheckForSubdocsCollisions_Solo(Guid aDocID)
		{
			// The 2024 check also returns the 2021 result type, so callers can handle all three
			// years with one code path.
			return WcfQuerier.StaticFunctionCall<PfrNdfl2021CheckSubdocsCollisionsResult>(QueryType.PfrForm_Ndfl2024_CheckForSubdocsCollisions, aDocID);
		}
		public static OiDataTable Ndfl2024_GetInfoForReestr_Solo(Guid aDocID)
		{
			return WcfQuerier.StaticFunctionCall<OiDataTable>(QueryType.PfrForm_Ndfl2024_GetInfoForReestr, aDocID);
		}

		#endregion Ndfl2024


		#region Rsv2017

		/// <summary>
		/// The cached corrections argument is optional and defaults to null. It is still forwarded,
		/// so the query always receives six arguments; passing a filled cache or null is the
		/// caller's choice.
		/// </summary>
		public static PfrRsvPersonPastSums Rsv2017_CalcPersonPastSums_Solo(Guid aAccStreamID, Guid aPeriodID, Guid aPfrPersonID,
			string aMainCode, string aAddCode, YearDocCorrections aCachedCorrectionsInfo = null)
		{
			return WcfQuerier.StaticFunctionCall<PfrRsvPersonPastSums>(QueryType.PfrForm_Rsv2017_CalcPersonPastSums,
				aAccStreamID, aPeriodID, aPfrPersonID, aMainCode, aAddCode, aCachedCorrectionsInfo);
		}

		/// <summary>
		/// Получить основные и "второстепенные", зависимые реквизиты Раздела 1 для второго раздела.
		/// </summary>
		public static PfrRsvSheetAndCorrNumInfo Rsv2017_GetNewSheetAndCorrNum_Solo(Guid aAccStreamID, Guid aPeriodID, Guid aDocID, string aDbName,
			bool aIsCorrectingDoc, Guid aPfrPersonID, PeriodDocCorrections aCachedCorrectionsInfo)
		{
			// Unlike CalcPersonPastSums, this takes PeriodDocCorrections with no default, so every
			// caller must pass it explicitly, even as null. Seven arguments go out in the declared
			// order.
			return WcfQuerier.StaticFunctionCall<PfrRsvSheetAndCorrNumInfo>(QueryType.PfrForm_Rsv2017_GetNewSheetAndCorrNum,
				aAccStreamID, aPeriodID, aDocID, aDbName, aIsCorrectingDoc, aPfrPersonID, aCachedCorrectionsInfo);
		}

		/// <summary>
		/// Получить актуальный номер листа, с которого нужно перенумеровывать корректировку.
		/// </summary>
		/// <param name="aIsCorrectingDoc">
		/// Признак "этот документ является корректировкой".
		/// НЕ ИСПОЛЬЗУЕТСЯ, ЗАРЕЗЕРВИРОВАНО ДЛЯ БУДУЩИХ ИЗМЕНЕНИЙ.
		/// </param>
		public static int Rsv2017_GetStartSheetNumForRenumbering_Solo(Guid aAccStreamID, Guid aPeriodID, Guid aDocID, bool aIsCorrectingDoc)
		{
			// The correcting-document flag is forwarded even though its value is not used, so the
			// argument count stays at four.
			return WcfQuerier.StaticFunctionCall<int>(QueryType.PfrForm_Rsv2017_GetStartSheetNumForRenumbering,
				aAccStreamID, aPeriodID, aDocID, aIsCorrectingDoc);
		}

		public static OiDataTable Rsv2017_GetRsvAllActualSubDocs_Solo(Guid aDocID, bool aSortByFio)
		{
			// The RSV 2017 list of actual sub-documents is requested per document, with the sort
			// flag forwarded unchanged.
			return WcfQuerier.StaticFunctionCall<OiDataTable>(QueryType.PfrForm_Rsv2017_GetRsvAllActualSubDocs, aDocID, aSortByFio);
		}

		#endregion Rsv2017


		#region Rsv2020

		public static PfrRsvPersonPastSums Rsv2020_CalcPersonPastSums_Solo(Guid aAccStreamID, Guid aPeriodID, Guid aPfrPersonID,
			string aMainCode, string aAddCode, YearDocCorrections aCachedCorrectionsInfo = null)
		{
			// Matches the 2017 past-sums wrapper argument for argument; only the QueryType
			// differs.
			return WcfQuerier.StaticFunctionCall<PfrRsvPersonPastSums>(QueryType.PfrForm_Rsv2020_CalcPersonPastSums,
				aAccStreamID, aPeriodID, aPfrPersonID, aMainCode, aAddCode, aCachedCorrectionsInfo);
		}

		public static OiDataTable Rsv2020_GetRsvAllActualSubDocs_Solo(Guid aDocID, bool aSortByFio)
		{
			return WcfQuerier.StaticFunctionCall<OiDataTable>(QueryType.PfrForm_Rsv2020_GetRsvAllActualSubDocs, aDocID, aSortByFio);
		}

		/// <summary>
		/// The argument order here starts with the document ID, then the account stream and period,
		/// unlike CalcPersonPastSums, which starts with the account stream. All three are Guid, so
		/// a swapped order still compiles and sends the wrong IDs.
		/// </summary>
		public static PreceededSubDocInfo Rsv2020_GetPreceededCorrectedSubDoc(Guid aDocID, Guid aAccStreamID, Guid aPeriodID,
			Guid aPfrPersonID, PeriodDocCorrections aCachedCorrectionsInfo)
		{
			return WcfQuerier.StaticFunctionCall<PreceededSubDocInfo>(QueryType.PfrForm_Rsv2020_GetPreceededCorrectedSubDoc,
				aDocID, aAccStreamID, aPeriodID, aPfrPersonID, aCachedCorrectionsInfo);
		}

		#endregion Rsv2020


		#region Rsv2022

		public static PfrRsvPersonPastSums Rsv2022_CalcPersonPastSums_Solo(Guid aAccStreamID, Guid aPeriodID, Guid aPfrPersonID,
			string aMainCode, string aAddCode, YearDocCorrections aCachedCorrectionsInfo = null)
		{
			return WcfQuerier.StaticFunctionCall<PfrRsvPersonPastSums>(QueryType.PfrForm_Rsv2022_CalcPersonPastSums,
				aAccStreamID, aPeriodID, aPfrPersonID, aMainCode, aAddCode, aCachedCorrectionsInfo);
		}

		public static OiDataTable Rsv2022_GetRsvAllActualSubDocs_Solo(Guid aDocID, bool aSortByFio)
		{
			return WcfQuerier.StaticFunctionCall<OiDataTable>(QueryType.PfrForm_Rsv2022_GetRsvAllActualSubDocs, aDocID, aSortByFio);
		}

		public static PreceededSubDocInfo Rsv2022_GetPreceededCorrectedSubDoc(Guid aDocID, Guid aAccStreamID, Guid aPeriodID,
			Guid aPfrPersonID, PeriodDocCorrections aCachedCorrectionsInfo)
		{
			// Same argument order as the 2020 wrapper, with document ID first; only the QueryType
			// selects the 2022 query.
			return WcfQuerier.StaticFunctionCall<PreceededSubDocInfo>(QueryType.PfrForm_Rsv2022_GetPreceededCorrectedSubDoc,
				aDocID, aAccStreamID, aPeriodID, aPfrPersonID, aCachedCorrectionsInfo);
		}

		#endregion Rsv2022


		#region Rsv2023

		public static PfrRsvPersonPastSums Rsv2023_CalcPersonPastSums_Solo(Guid aAccStreamID, Guid aPeriodID, Guid aPfrPersonID,
			string aMainCode, string aAddCode, YearDocCorrections aCachedCorrectionsInfo = null)
		{
			// The RSV 2023 past-sums call keeps the optional null cache and the six-argument
			// layout of the earlier years.
			return WcfQuerier.StaticFunctionCall<PfrRsvPersonPastSums>(QueryType.PfrForm_Rsv2023_CalcPersonPastSums,
				aAccStreamID, aPeriodID, aPfrPersonID, aMainCode, aAddCode, aCachedCorrectionsInfo);
		}

		public static OiDataTable Rsv2023_GetRsvAllActualSubDocs_Solo(Guid aDocID, bool aSortByFio)
		{
			return WcfQuerier.StaticFunctionCall<OiDataTable>(QueryType.PfrForm_Rsv2023_GetRsvAllActualSubDocs, aDocID, aSortByFio);
		}

		/// <summary>
		/// The per-person period query starts in the 2023 group. Compared with the shared wrapper
		/// in Wrappers, it drops the template type and sub-document kind. The ID list is forwarded
		/// as given, without a copy or null check.
		/// </summary>
		public static OiDataTable Rsv2023_GetRsvAllActualSubDocs_InPeriodForPersons(Guid aAccStreamID, Guid aPeriodID,
			List<Guid> aPfrPersonIDs)
		{
			return WcfQuerier.StaticFunctionCall<OiDataTable>(QueryType.PfrForm_Rsv2023_GetRsvAllActualSubDocs_InPeriodForPersons,
				aAccStreamID, aPeriodID, aPfrPersonIDs);
		}

		public static PreceededSubDocInfo Rsv2023_GetPreceededCorrectedSubDoc(Guid aDocID, Guid aAccStreamID, Guid aPeriodID,
			Guid aPfrPersonID, PeriodDocCorrections aCachedCorrectionsInfo)
		{
			// The 2023 lookup keeps the document-first argument order of the 2020 and 2022
			// versions.
			return WcfQuerier.StaticFunctionCall<PreceededSubDocInfo>(QueryType.PfrForm_Rsv2023_GetPreceededCorrectedSubDoc,
				aDocID, aAccStreamID, aPeriodID, aPfrPersonID, aCachedCorrectionsInfo);
		}

		#endregion Rsv2023


		#region Rsv2025

		public static PfrRsvPersonPastSums Rsv2025_CalcPersonPastSums_Solo(Guid aAccStreamID, Guid aPeriodID, Guid aPfrPersonID,
			string aMainCode, string aAddCode, YearDocCorrections aCachedCorrectionsInfo = null)
		{
			// For 2025, only the QueryType changes; callers reuse the same PfrRsvPersonPastSums
			// result type as earlier years.
			return WcfQuerier.StaticFunctionCall<PfrRsvPersonPastSums>(QueryType.PfrForm_Rsv2025_CalcPersonPastSums,
				aAccStreamID, aPeriodID, aPfrPersonID, aMainCode, aAddCode, aCachedCorrectionsInfo);
		}

		public static OiDataTable Rsv2025_GetRsvAllActualSubDocs_Solo(Guid aDocID, bool aSortByFio)
		{
			return WcfQuerier.StaticFunctionCall<OiDataTable>(QueryType.PfrForm_Rsv2025_GetRsvAllActualSubDocs, aDocID, aSortByFio);
		}

		public static OiDataTable Rsv2025_GetRsvAllActualSubDocs_InPeriodForPersons(Guid aAccStreamID, Guid aPeriodID,
			List<Guid> aPfrPersonIDs)
		{
			// Same three-argument shape as the 2023 per-person query.
			return WcfQuerier.StaticFunctionCall<OiDataTable>(QueryType.PfrForm_Rsv2025_GetRsvAllActualSubDocs_InPeriodForPersons,
				aAccStreamID, aPeriodID, aPfrPersonIDs);
		}

		public static PreceededSubDocInfo Rsv2025_GetPreceededCorrectedSubDoc(Guid aDocID, Guid aAccStreamID, Guid aPeriodID,
			Guid aPfrPersonID, PeriodDocCorrections aCachedCorrectionsInfo)
		{
			// The 2025 wrapper keeps the document-first order and requires the
			// PeriodDocCorrections argument, which may be null.
			return WcfQuerier.StaticFunctionCall<PreceededSubDocInfo>(QueryType.PfrForm_Rsv2025_GetPreceededCorrectedSubDoc,
				aDocID, aAccStreamID, aPeriodID, aPfrPersonID, aCachedCorrectionsInfo);
		}

		#endregion Rsv2025


		#region Rsv2026

		public static PfrRsvPersonPastSums Rsv2026_CalcPersonPastSums_Solo(Guid aAccStreamID, Guid aPeriodID, Guid aPfrPersonID,
			string aMainCode, string aAddCode, YearDocCorrections aCachedCorrectionsInfo = null)
		{
			// The 2026 past-sums wrapper repeats the earlier signature, so code written for one
			// RSV year can switch years by changing only the method called.
			return WcfQuerier.StaticFunctionCall<PfrRsvPersonPastSums>(QueryType.PfrForm_Rsv2026_CalcPersonPastSums,
				aAccStreamID, aPeriodID, aPfrPersonID, aMainCode, aAddCode, aCachedCorrectionsInfo);
		}

		public static OiDataTable Rsv2026_GetRsvAllActualSubDocs_Solo(Guid aDocID, bool aSortByFio)
		{
			return WcfQuerier.StaticFunctionCall<OiDataTable>(QueryType.PfrForm_Rsv2026_GetRsvAllActualSubDocs, aDocID, aSortByFio);
		}

		public static OiDataTable Rsv2026_GetRsvAllActualSubDocs_InPeriodForPersons(Guid aAccStreamID, Guid aPeriodID,
			List<Guid> aPfrPersonIDs)
		{
			// The 2026 per-person query mirrors the 2025 one; the ID list goes out unchanged.
			return WcfQuerier.StaticFunctionCall<OiDataTable>(QueryType.PfrForm_Rsv2026_GetRsvAllActualSubDocs_InPeriodForPersons,
				aAccStreamID, aPeriodID, aPfrPersonIDs);
		}

		public static PreceededSubDocInfo Rsv2026_GetPreceededCorrectedSubDoc(Guid aDocID, Guid aAccStreamID, Guid aPeriodID,
			Guid aPfrPersonID, PeriodDocCorrections aCachedCorrectionsInfo)
		{
			// Returns PreceededSubDocInfo for 2026 with the same argument layout as the 2020 to
			// 2025 versions.
			return WcfQuerier.StaticFunctionCall<PreceededSubDocInfo>(QueryType.PfrForm_Rsv2026_GetPreceededCorrectedSubDoc,
				aDocID, aAccStreamID, aPeriodID, aPfrPersonID, aCachedCorrectionsInfo);
		}

		#endregion Rsv2026


		#region Efs2023

		public static void Efs2023_CanDeleteDsvOrder(Guid aDocID, string aDbName, string aOrderID, out bool rCanDelete, out int rEntriesCount)
		{
			// One request yields two results through out parameters, a deletion flag and an entry
			// count. The order ID is a string here, while document IDs elsewhere are Guid.
			WcfQuerier.StaticMethodCall(QueryType.PfrForm_Efs2023_CanDeleteDsvOrder, aDocID, aDbName, aOrderID, out rCanDelete, out rEntriesCount);
		}

		public static OiDataList<PfrEfsDsvOrderTotal> Efs2023_GetDsvOrdersTotalSums(Guid aDocID, string aDbName)
		{
			// Returns a typed OiDataList of PfrEfsDsvOrderTotal rather than an untyped table,
			// keyed by document and database name.
			return WcfQuerier.StaticFunctionCall<OiDataList<PfrEfsDsvOrderTotal>>(QueryType.PfrForm_Efs2023_GetDsvOrdersTotalSums, aDocID, aDbName);
		}

		public static OiDataList<PfrTdRegistrySubDoc> Efs2023_GetSubdocsForTdRegistry(Guid aAccStreamID, Guid aPfrPersonID)
		{
			// Unlike the other EFS calls, this is keyed by account stream and person, not by
			// document, and returns typed PfrTdRegistrySubDoc entries.
			return WcfQuerier.StaticFunctionCall<OiDataList<PfrTdRegistrySubDoc>>(QueryType.PfrForm_Efs2023_GetSubdocsForTdRegistry,
				aAccStreamID, aPfrPersonID);
		}

		#endregion Efs2023
	}
}
