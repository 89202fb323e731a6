/*
 * Wraps PFR document operations as calls to a remote query service. Each call is named by a
 * QueryType value, and its arguments are passed positionally in the order the service reads them.
 * Static methods ending in _Solo go through WcfQuerier's static entry points, while instance
 * methods go through the Client member inherited from WcfShellBase, which the constructor can
 * share with other shells. FindVolume_Solo produces the database name and volume ID pair that the
 * volume-level calls take as input. Results come back as return values or through out parameters
 * filled by the querier.
 */
using DrasaVex.CoreLib.Data;
using DrasaVex.Domain.Enums;
using DrasaVex.Domain.GenericQueries;
using DrasaVex.Domain.QueryRecords.Pfr;
using DrasaVex.Domain.WcfQueries.Base;
using System;
using System.Collections.Generic;

namespace DrasaVex.Domain.Queries {
    public class WcfPfrDocQueries : WcfShellBase {
        /// <summary>
        /// Lets the base class set up the client that the instance methods use.
        /// </summary>
        public WcfPfrDocQueries()
            : base() {
        }

        /// <summary>
        /// Reuses an existing querier, so this shell's instance calls go through the same client as
        /// other shells built with it.
        /// </summary>
        public WcfPfrDocQueries(WcfQuerier aClientToShare)
            : base(aClientToShare) {
        }



        /// <summary>
        /// Looks up a document's volume by code and returns its database name and numeric ID
        /// through out parameters. aCreateIfNotExists is forwarded to the service unchanged.
        /// </summary>
        public static void FindVolume_Solo(Guid aDocID, string aVolumeCode, bool aCreateIfNotExists,
            out string rDbName, out int rVolumeID) {
            WcfQuerier.StaticMethodCall(
                QueryType.PfrDoc_FindVolume,
                aDocID, aVolumeCode, aCreateIfNotExists,
                out rDbName, out rVolumeID);
        }

        /// <summary>
        /// Optional arguments are forwarded as given, so a null aSubDocTypes and a false aSortByFio
        /// reach the service as null and false.
        /// </summary>
        public static OiDataTable GetSubdocsList_Solo(string aDbName, int aVolumeID, 
            List<PfrSubDocType> aSubDocTypes = null, bool aSortByFio = false) {
            OiDataTable resList = WcfQuerier.StaticFunctionCall<OiDataTable>(
                QueryType.PfrDoc_GetSubdocsList,
                aDbName, aVolumeID, aSubDocTypes, aSortByFio);
            return resList;
        }

        /// <summary>
        /// Uses its own query type, separate from GetSubdocsList_Solo. aNeedAdjustmentInfo is
        /// forwarded as the third argument.
        /// </summary>
        public static OiDataTable GetSubdocsListForEditor_Solo(
            string aDbName, int aVolumeID, bool aNeedAdjustmentInfo) {
            OiDataTable resList = WcfQuerier.StaticFunctionCall<OiDataTable>(
                QueryType.PfrDoc_GetSubdocsListForEditor,
                aDbName, aVolumeID, aNeedAdjustmentInfo);
            return resList;
        }

        /// <summary>
        /// Static form of GetSubdocCells below. Both send the same query type and arguments.
        /// </summary>
        public static PfrSubDocContent GetSubdocCells_Solo(string aDbName, long aSubDocID) {
            PfrSubDocContent resCells = WcfQuerier.StaticFunctionCall<PfrSubDocContent>(
                QueryType.PfrDoc_GetSubdocCells,
                aDbName, aSubDocID);
            return resCells;
        }

        /// <summary>
        /// Runs on this instance's Client rather than through the static querier.
        /// </summary>
        public PfrSubDocContent GetSubdocCells(string aDbName, long aSubDocID) {
            PfrSubDocContent resCells = Client.FunctionCall<PfrSubDocContent>(
                QueryType.PfrDoc_GetSubdocCells, aDbName, aSubDocID);
            return resCells;
        }

        /// <summary>
        /// Sends the whole ID list in a single query and receives a list of contents in return,
        /// instead of one call per sub-document.
        /// </summary>
        public static List<PfrSubDocContent> GetSubdocCellsBuffered_Solo(string aDbName, List<long> aSubDocIDs) {
            List<PfrSubDocContent> resList = WcfQuerier.StaticFunctionCall<List<PfrSubDocContent>>(
                QueryType.PfrDoc_GetSubdocCellsBuffered,
                aDbName, aSubDocIDs);
            return resList;
        }

        /// <summary>
        /// Besides the sub-document IDs, passes aCellKeys so the service receives the selection of
        /// cells to return.
        /// </summary>
        public static PfrSubDocsLightContent GetSubdocsLightContentBuffered_Solo(string aDbName, 
            List<long> aSubDocIDs, List<PfrKey> aCellKeys) {
            PfrSubDocsLightContent resContent = WcfQuerier.StaticFunctionCall<PfrSubDocsLightContent>(
                QueryType.PfrDoc_GetSubdocsLightContentBuffered,
                aDbName, aSubDocIDs, aCellKeys);
            return resContent;
        }

        /// <summary>
        /// Sends the cell table and express fields for an existing sub-document. Nothing is
        /// returned.
        /// </summary>
        public static void SetSubdocCells_Solo(string aDbName, long aSubDocID, 
            OiDataTable aCells, PfrSubDocExpressFields aExpressFields) {
            WcfQuerier.StaticMethodCall(
                QueryType.PfrDoc_SetSubdocCells,
                aDbName, aSubDocID, aCells, aExpressFields);
        }

        public void SetSubdocCells(string aDbName, long aSubDocID, 
            OiDataTable aCells, PfrSubDocExpressFields aExpressFields) {
            Client.MethodCall(
                QueryType.PfrDoc_SetSubdocCells,
                aDbName, aSubDocID, aCells, aExpressFields);
        }

        /// <summary>
        /// Creates a sub-document for a person in a volume. The service's new sub-document ID comes
        /// back in rSubDocID.
        /// </summary>
        public static void InsertSubDoc_Solo(string aDbName, int aVolumeID, Guid aPfrPersonID, 
                PfrSubDocType aSubDocType, OiDataTable aCells, PfrSubDocExpressFields aExpressFields,
                out long rSubDocID) {
            WcfQuerier.StaticMethodCall(
                QueryType.PfrDoc_InsertSubdoc,
                aDbName, aVolumeID, aPfrPersonID, aSubDocType, aCells, aExpressFields,
                out rSubDocID);
        }

        /// <summary>
        /// Instance counterpart of InsertSubDoc_Solo, sent through Client.
        /// </summary>
        public void InsertSubDoc(string aDbName, int aVolumeID, Guid aPfrPersonID, 
                PfrSubDocType aSubDocType, OiDataTable aCells, PfrSubDocExpressFields aExpressFields,
                out long rSubDocID) {
            Client.MethodCall(
                QueryType.PfrDoc_InsertSubdoc,
                aDbName, aVolumeID, aPfrPersonID, aSubDocType, aCells, aExpressFields,
                out rSubDocID);
        }

        /// <summary>
        /// Unlike the other calls, takes no separate database name. Only the item list is sent, and
        /// the returned list of the same item type is handed back.
        /// </summary>
        public static List<PfrBufferedSaveSubDocItem> SaveSubDocCellsBuffered(
                List<PfrBufferedSaveSubDocItem> aSubDocItems) {
            List<PfrBufferedSaveSubDocItem> resList = WcfQuerier.StaticFunctionCall<List<PfrBufferedSaveSubDocItem>>(
                QueryType.PfrDoc_SaveSubDocCellsBuffered,
                aSubDocItems);
            return resList;
        }

        /// <summary>
        /// Removes one sub-document identified by database name and sub-document ID.
        /// </summary>
        public static void DeleteSubDoc_Solo(string aDbName, long aSubDocID) {
            WcfQuerier.StaticMethodCall(
                QueryType.PfrDoc_DeleteSubdoc,
                aDbName, aSubDocID);
        }

        /// <summary>
        /// Instance counterpart of DeleteSubDoc_Solo, using the same query type.
        /// </summary>
        public void DeleteSubDoc(string aDbName, long aSubDocID) {
            Client.MethodCall(QueryType.PfrDoc_DeleteSubdoc, aDbName, aSubDocID);
        }

        /// <summary>
        /// Scopes the deletion to one volume and to the listed sub-document types.
        /// </summary>
        public static void DeleteSubDocsWithTypes_Solo(string aDbName, int aVolumeID, List<PfrSubDocType> aTypes) {
            WcfQuerier.StaticMethodCall(
                QueryType.PfrDoc_DeleteSubdocsWithTypes,
                aDbName, aVolumeID, aTypes);
        }

        /// <summary>
        /// Same volume scope as DeleteSubDocsWithTypes_Solo, but no type filter is sent.
        /// </summary>
        public static void DeleteAllSubDocs_Solo(string aDbName, int aVolumeID) {
            WcfQuerier.StaticMethodCall(
                QueryType.PfrDoc_DeleteAllSubdocs,
                aDbName, aVolumeID);
        }

        public static bool IsSubdocWithTypeExist_Solo(string aDbName, int aVolumeID, PfrSubDocType aSubDocType) {
            bool res = WcfQuerier.StaticFunctionCall<bool>(
                QueryType.PfrDoc_IsSubdocWithTypeExist,
                aDbName, aVolumeID, aSubDocType);
            return res;
        }

        /// <summary>
        /// Returns the long value the service produces for the first matching sub-document.
        /// </summary>
        public static long GetFirstSubdocWithType_Solo(string aDbName, int aVolumeID, PfrSubDocType aSubDocType) {
            long res = WcfQuerier.StaticFunctionCall<long>(
                QueryType.PfrDoc_GetFirstSubdocWithType,
                aDbName, aVolumeID, aSubDocType);
            return res;
        }

        public static OiDataTable GetPersonsDismissInfo_Solo(string aDbName, int aVolumeID) {
            OiDataTable resInfo = WcfQuerier.StaticFunctionCall<OiDataTable>(
                QueryType.PfrDoc_GetPersonsDismissInfo,
                aDbName, aVolumeID);
            return resInfo;
        }

        /// <summary>
        /// Nullable period dates and the excluded document ID are forwarded as-is, so null values
        /// reach the service unchanged.
        /// </summary>
        public static List<Guid> GetDocsToCopyFrom_Solo(Guid aAccStreamID, Guid aTemplateID,
                DateTime? aBegPeriodDate, DateTime? aEndPeriodDate, Guid? aExcludeDocID) {
            List<Guid> resList = WcfQuerier.StaticFunctionCall<List<Guid>>(
                QueryType.PfrDoc_GetDocsToCopyFrom,
                aAccStreamID, aTemplateID, aBegPeriodDate, aEndPeriodDate, aExcludeDocID);
            return resList;
        }

        /// <summary>
        /// Fills three separate counters through out parameters.
        /// </summary>
        public static void GetNonLinkedSubdocsStatistics_Solo(string aDbName, int aVolumeID, List<PfrSubDocType> aSubDocTypes,
                out int rTotalCount, out int rLinkedCount, out int rNonLinkedCount) {
            WcfQuerier.StaticMethodCall(
                QueryType.PfrDoc_GetNonLinkedSubdocsStatistics,
                aDbName, aVolumeID, aSubDocTypes,
                out rTotalCount, out rLinkedCount, out rNonLinkedCount);
        }

        /// <summary>
        /// Groups the three counters so callers can receive them as one value.
        /// </summary>
        public struct NonLinkedStats {
            public int Total;
            public int Linked;
            public int NonLinked;
        }

        /// <summary>
        /// Overload of the out-parameter version above, sending the same query. It passes the
        /// fields of a local struct as out arguments, which C# allows because res is a local
        /// variable, and then returns the filled struct.
        /// </summary>
        public static NonLinkedStats GetNonLinkedSubdocsStatistics_Solo(string aDbName, int aVolumeID, 
                List<PfrSubDocType> aSubDocTypes) {
            NonLinkedStats res = new NonLinkedStats();
            WcfQuerier.StaticMethodCall(
                QueryType.PfrDoc_GetNonLinkedSubdocsStatistics,
                aDbName, aVolumeID, aSubDocTypes,
                out res.Total, out res.Linked, out res.NonLinked);
            return res;
        }

        /// <summary>
        /// Resolves the persons linked to a batch of sub-documents in one query.
        /// </summary>
        public static OiDataList<PfrBufferedPerson> GetPfrPersonsBySubdocsBuffered(string aDbName, List<long> aSubDocIDs) {
            OiDataList<PfrBufferedPerson> resList =
                WcfQuerier.StaticFunctionCall<OiDataList<PfrBufferedPerson>>(
                    QueryType.PfrDoc_GetPfrPersonsBySubdocsBuffered, aDbName, aSubDocIDs);
            return resList;
        }

        /// <summary>
        /// Keyed by document and person IDs rather than by database name and volume.
        /// </summary>
        public static OiDataTable GetPersonPresenceInAdjustmentsChain(Guid aDocID, Guid aPfrPersonID) {
            OiDataTable resTbl = WcfQuerier.StaticFunctionCall<OiDataTable>(
                QueryType.PfrDoc_GetPersonPresenceInAdjustmentsChain,
                aDocID, aPfrPersonID);
            return resTbl;
        }

        /// <summary>
        /// Takes no inputs and returns nothing. The query is sent with a single integer argument
        /// set to zero.
        /// </summary>
        public static void CheckAndCorrectSequences() {
            int aDummy = 0;
            WcfQuerier.StaticMethodCall(QueryType.PfrDoc_CheckAndCorrectSequences, aDummy);
        }
    }
}
