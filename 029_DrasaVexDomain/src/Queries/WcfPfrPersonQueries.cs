/*
 * Thin client wrappers that send person-record requests (load, save, delete, search, link, merge
 * and raw import) to the server as typed queries. Each wrapper tags its call with a QueryType
 * value and packs its arguments into an object array, so the handler receives them by position
 * rather than by name. Methods ending in _Solo and most other static members go through
 * WcfQuerier's static entry points. Load, save and delete also have instance forms that use the
 * Client held by WcfShellBase, so several of them can run over one querier.
 */
using System;
using System.Collections.Generic;
using DrasaVex.CoreLib.Data;
using DrasaVex.Domain.GenericQueries;
using DrasaVex.Domain.QueryRecords.Pfr;
using DrasaVex.Domain.QueryRecords.TrRecords;
using DrasaVex.Domain.WcfQueries.Base;

namespace DrasaVex.Domain.Queries
{
	/// <summary>
	/// Holds no state of its own beyond what WcfShellBase keeps; only the instance methods use the
	/// base's Client.
	/// </summary>
	public class WcfPfrPersonQueries : WcfShellBase
	{
		public WcfPfrPersonQueries() { }
		/// <summary>
		/// Passes an existing querier to the base so that the instance calls below share that
		/// querier instead of a new one.
		/// </summary>
		public WcfPfrPersonQueries(WcfQuerier aClientToShare) : base(aClientToShare) { }

		/// <summary>
		/// The two flags go in the array after the ID, in the same order the instance form below
		/// uses, because both forms target the same query type.
		/// </summary>
		public static TrPfrPerson LoadPfrPerson_Solo(Guid aID, bool aLoadAddress, bool aLoadPassport)
		{
			return WcfQuerier.StaticFunctionCall<TrPfrPerson>(QueryType.PfrPerson_LoadPfrPerson, new object[] { aID, aLoadAddress, aLoadPassport });
		}
		public TrPfrPerson LoadPfrPerson(Guid aID, bool aLoadAddress, bool aLoadPassport)
		{
			return Client.FunctionCall<TrPfrPerson>(QueryType.PfrPerson_LoadPfrPerson, new object[] { aID, aLoadAddress, aLoadPassport });
		}

		/// <summary>
		/// Returns the Guid the server reports for the saved record; aChangedOnly travels with the
		/// record as its second positional argument.
		/// </summary>
		public static Guid SavePfrPerson_Solo(TrPfrPerson aRecord, bool aChangedOnly)
		{
			return WcfQuerier.StaticFunctionCall<Guid>(QueryType.PfrPerson_SavePfrPerson, new object[] { aRecord, aChangedOnly });
		}
		public Guid SavePfrPerson(TrPfrPerson aRecord, bool aChangedOnly)
		{
			return Client.FunctionCall<Guid>(QueryType.PfrPerson_SavePfrPerson, new object[] { aRecord, aChangedOnly });
		}

		/// <summary>
		/// MethodCall variants take their arguments directly rather than as an object array and
		/// return nothing.
		/// </summary>
		public static void DeletePfrPerson_Solo(Guid aID)
		{
		    WcfQuerier.StaticMethodCall(QueryType.PfrPerson_DeletePfrPerson, aID);
		}
		public void DeletePfrPerson(Guid aID)
		{
		    Client.MethodCall(QueryType.PfrPerson_DeletePfrPerson, aID);
		}

        /// <summary>
        /// Both out values are filled in by the static call, so a caller gets the verdict and its
        /// reason together from one round trip.
        /// </summary>
        public static void CanDeletePfrPerson_Solo(Guid aId, out bool rCanDelete, out string rReasonMessage)
        {
            WcfQuerier.StaticMethodCall(QueryType.PfrPerson_CanDeletePfrPerson, aId, out rCanDelete, out rReasonMessage);
        }

        /// <summary>
        /// Lists are scoped by the employer's ID, which every search below also sends as its first
        /// argument.
        /// </summary>
        public static OiDataTable GetPfrPersonsInfoList_Solo(Guid aEmployerTpID)
		{
			return WcfQuerier.StaticFunctionCall<OiDataTable>(QueryType.PfrPerson_GetPfrPersonsInfoList, new object[] { aEmployerTpID });
		}

		public static List<FoundPfrPerson> FindPfrPersonsByInn_Solo(Guid aEmployerTpID, string aInn)
		{
			return WcfQuerier.StaticFunctionCall<List<FoundPfrPerson>>(QueryType.PfrPerson_FindPfrPersonsByInn, new object[] { aEmployerTpID, aInn });
		}

		public static List<FoundPfrPerson> FindPfrPersonsBySnils_Solo(Guid aEmployerTpID, string aSnils)
		{
			return WcfQuerier.StaticFunctionCall<List<FoundPfrPerson>>(QueryType.PfrPerson_FindPfrPersonsBySnils, new object[] { aEmployerTpID, aSnils });
		}

		public static List<FoundPfrPerson> FindPfrPersonsByCustomID_Solo(Guid aEmployerTpID, string aCustomID)
		{
			return WcfQuerier.StaticFunctionCall<List<FoundPfrPerson>>(QueryType.PfrPerson_FindPfrPersonsByCustomID, new object[] { aEmployerTpID, aCustomID });
		}

		public static List<FoundPfrPerson> FindPfrPersonsByFio_Solo(Guid aEmployerTpID, string aSurname, string aName, string aPatronymic)
		{
			return WcfQuerier.StaticFunctionCall<List<FoundPfrPerson>>(QueryType.PfrPerson_FindPfrPersonsByFio, new object[] { aEmployerTpID, aSurname, aName, aPatronymic });
		}

		/// <summary>
		/// Seven arguments are sent in this exact order: employer, the three name parts, the
		/// passport type ID, then series and number.
		/// </summary>
		public static List<FoundPfrPerson> FindPfrPersonsByPassport_Solo(Guid aEmployerTpID, string aSurname, string aName, string aPatronymic, int aPassportTypeId, string aSeries, string aNumber)
		{
			return WcfQuerier.StaticFunctionCall<List<FoundPfrPerson>>(QueryType.PfrPerson_FindPfrPersonsByPassport, new object[] { aEmployerTpID, aSurname, aName, aPatronymic, aPassportTypeId, aSeries, aNumber });
		}

		/// <summary>
		/// The nullable return lets the server answer with no date at all.
		/// </summary>
		public static DateTime? GetPfrPersonDismissDate_Solo(Guid aPfrPersonID)
		{
			return WcfQuerier.StaticFunctionCall<DateTime?>(QueryType.PfrPerson_GetPfrPersonDismissDate, new object[] { aPfrPersonID });
		}

		/// <summary>
		/// Sends the employer ID, database name and link list together and returns one result entry
		/// type per processed sub-document list item.
		/// </summary>
		public static OiDataList<PfrLinker_SubDocResult> LinkPfrPersons_Solo(Guid aEmployerTpID, string aDbName, List<PfrLinker_Link> aLinks)
		{
			return WcfQuerier.StaticFunctionCall<OiDataList<PfrLinker_SubDocResult>>(QueryType.PfrPerson_LinkPfrPersons, new object[] { aEmployerTpID, aDbName, aLinks });
		}

		public static void UnlinkSubDocs_Solo(string aDbName, long[] aSubDocIDs)
		{
			 WcfQuerier.StaticMethodCall(QueryType.PfrPerson_UnlinkSubDocs, aDbName, aSubDocIDs);
		}

		/// <summary>
		/// Returns a single flag for the whole ID list, whereas the next method returns the IDs
		/// themselves.
		/// </summary>
		public static bool IsPfrPersonsUsedInDocs_Solo(List<Guid> aPfrPersonIDs)
		{
			return WcfQuerier.StaticFunctionCall<bool>(QueryType.PfrPerson_IsPfrPersonsUsedInDocs, new object[] { aPfrPersonIDs });
		}

		public static List<Guid> FindPfrPersonsUsedInDocumens(List<Guid> aPfrPersonIDs)
		{
			return WcfQuerier.StaticFunctionCall<List<Guid>>(QueryType.PfrPerson_FindPfrPersonsUsedInDocumens, new object[] { aPfrPersonIDs });
		}

		public static void UnlinkPfrPersons_Solo(string aDbName, List<Guid> aPfrPersonIDs)
		{
			WcfQuerier.StaticMethodCall(QueryType.PfrPerson_UnlinkPfrPersons, aPfrPersonIDs);
		}

		/// <summary>
		/// aUnlinkSubDocs is sent with the IDs so the deletion request carries the unlink choice in
		/// the same call.
		/// </summary>
		public static void DeletePfrPersons_Solo(List<Guid> aPfrPersonIDs, bool aUnlinkSubDocs)
		{
			WcfQuerier.StaticMethodCall(QueryType.PfrPerson_DeletePfrPersons, aPfrPersonIDs, aUnlinkSubDocs);
		}

		public static OiDataList<PfrMerge_Result> MergePfrPersons(List<PfrMerge_Group> aGroups)
		{
			return WcfQuerier.StaticFunctionCall<OiDataList<PfrMerge_Result>>(QueryType.PfrPerson_MergePfrPersons, new object[] { aGroups });
		}

		/// <summary>
		/// Sends the employer ID, the imported person and the import options as one request and
		/// returns the server's result object.
		/// </summary>
		public static PfrRawPersonImportResult FindOrCreatePersonForRawImport(Guid aEmployerTpID, TrPfrPerson aImPerson, PfrRawPersonImportOptions aOptions)
		{
			return WcfQuerier.StaticFunctionCall<PfrRawPersonImportResult>(QueryType.PfrPerson_FindOrCreatePersonForRawImport, new object[] { aEmployerTpID, aImPerson, aOptions });
		}
	}
}
