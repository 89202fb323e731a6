/*
 * Builds one static table that maps each QueryType value to an IQueryCaller wrapping a static
 * query method. The grouped entries cover samples, report streams, periods, documents, export
 * formats, big data, import, warrants, persons, XML-stored subdocuments and form-specific queries.
 * In each FunctionCaller the generic arguments list the wrapped method's parameter types followed
 * by its return type. For example, GetExportFormatsOfAllForms takes nothing and returns an
 * OiDataTable, so it is registered as FunctionCaller<CL.OiDataTable>. The table is created once
 * when the class is first used, and GetQueryCallers hands that same instance to every caller.
 */
using DrasaVex.Domain;
using DrasaVex.Domain.BigData.Criteria;
using DrasaVex.Domain.BigData.Info;
using DrasaVex.Domain.Enums;
using DrasaVex.Domain.GenericQueries;
using DrasaVex.Domain.QueryRecords.Pfr;
using DrasaVex.Server.Factory.Main.SqlServer.QueryDispatcher;
using System;
using System.Collections.Generic;

using CL = DrasaVex.CoreLib.Data;

namespace DrasaVex.Server.Factory.Main.SqlServer.Queries.DeleteMe
{
    /// <summary>
    /// Internal, so the catalogue is reachable only from inside this assembly, and only through
    /// GetQueryCallers.
    /// </summary>
    internal static class Catalogue
    {
        /// <summary>
        /// The collection initializer calls Add once per entry, so listing the same QueryType twice
        /// makes Add throw ArgumentException. Because this is a static field initializer, that
        /// error would surface as a TypeInitializationException on the first use of Catalogue, and
        /// the class would stay unusable afterwards. The generic arguments of each caller must
        /// match the target method's signature exactly, or the method group will not convert and
        /// the file will not compile. For example, GetYearCorrections needs three Guids and two
        /// bools before its YearDocCorrections result. ClearPart is passed through a lambda that
        /// forwards its three arguments unchanged rather than as a method group. The final entry
        /// maps QueryType.None to a null caller, so looking up None finds a key but no caller
        /// object.
        /// </summary>
        private static readonly Dictionary<QueryType, IQueryCaller> fCatalogue = new Dictionary<QueryType, IQueryCaller>
        {
        	//общее
            { QueryType.Sample1, new FunctionCaller<int, string, Guid, DateTime?, string>(SampleQueriesFactory.SampleQuery1) },
            { QueryType.Sample2, new MethodCaller   <string, string, string, bool>(SampleQueriesFactory.SampleQuery2) },
            { QueryType.Sample3, new FunctionCaller <int, LinearStruct>(SampleQueriesFactory.SampleQuery3) },
            { QueryType.Sample5, new FunctionCaller <ListLinearStructCriteria, CL.OiDataTable>(SampleQueriesFactory.SampleQuery5) },
            //ReportStream
            {QueryType.GetAllReportStreamTypes, new FunctionCaller<CL.OiDataTable>(ReportStreamQueries.GetAllReportStreamTypes)},
            {QueryType.GetReportStreamsWithGiin, new FunctionCaller<string, CL.OiDataTable>(ReportStreamQueries.GetReportStreamsWithGiin)},
            //Period
            {QueryType.FindPeriodByYearAndB2WMonth, new FunctionCaller<int, int, Guid?>(PeriodQueries.FindPeriodByYearAndB2WMonth)},
            
            //Документ пенсионный ОДВ
            { QueryType.LoadDocCells, new MethodCaller<Guid, CL.OiDataTable, CL.OiDataTable, CL.OiDataTable>(DocQueries.LoadDocCells) },
            { QueryType.GetDocsByPeriodAndAccStream, new FunctionCaller<Guid, Guid, List<Guid>>(DocQueries.GetDocsByPeriodAndAccStream) },
            { QueryType.GetYearCorrections, new FunctionCaller<Guid, Guid, Guid, bool, bool, YearDocCorrections>(DocQueries.GetYearCorrections)},
            { QueryType.GetPeriodCorrections, new FunctionCaller<Guid, Guid, Guid, PeriodCorrectiosType, Guid, PeriodDocCorrections>(DocQueries.GetPeriodCorrections)},
            { QueryType.GetActualDocInPeriod, new FunctionCaller<Guid, Guid, Guid, Guid?>(DocQueries.GetActualDocInPeriod)},
            
            //Форматы печати
            {QueryType.GetExportFormatsOfAllForms, new FunctionCaller<CL.OiDataTable>(DocFormQueries.GetExportFormatsOfAllForms)},
            
            //Big Data
            { QueryType.ClearPart, new MethodCaller<Guid, string, string>((a, b, c) => BigDocQueries.ClearPart(a, b, c)) },
            { QueryType.IsPartEmpty, new FunctionCaller<Guid, string, string, bool>(BigDocQueries.IsPartEmpty) },

            //Importer
            { QueryType.FindExistingReportStream, new FunctionCaller<DrasaVex.Domain.Enums.ReportStreamType, string, string, string, CL.OiDataTable>(ImportQueries.FindExistingReportStream) },
            { QueryType.FindExistingDocument, new FunctionCaller<Guid, Guid, Guid, int, int, Guid?>(ImportQueries.FindExistingDocument) },
            { QueryType.GetCorrectionsContext, new MethodCaller<Guid, Guid, Guid, int, int, Guid?, Guid?>(ImportQueries.GetCorrectionsContext) },
            { QueryType.FindExistingTaxpayer, new FunctionCaller<string, string, Guid?>(ImportQueries.FindExistingTaxpayer) },
            
            //Доверенности
            { QueryType.GetActiveWarrant, new FunctionCaller<Guid, Guid, Guid?>(WarrantQueries.GetActiveWarrant) },
            
            //Сведения о ЗЛ
            {QueryType.CanDeletePfrPerson, new MethodCaller<Guid, bool, string>(PfrPersonQueries.CanDeletePfrPerson)},
            {QueryType.GetPfrPersonsInfoList, new FunctionCaller<Guid, CL.OiDataTable>(PfrPersonQueries.GetPfrPersonsInfoList)},
			{QueryType.FindPfrPersonsByInn, new FunctionCaller<Guid, string, List<FoundPfrPerson>>(PfrPersonQueries.FindPfrPersonsByInn)},
			{QueryType.FindPfrPersonsBySnils, new FunctionCaller<Guid, string, List<FoundPfrPerson>>(PfrPersonQueries.FindPfrPersonsBySnils)},
			{QueryType.FindPfrPersonsByFio, new FunctionCaller<Guid, string, string, string, List<FoundPfrPerson>>(PfrPersonQueries.FindPfrPersonsByFio)},
			{QueryType.FindPfrPersonsByPassport, new FunctionCaller<Guid, string, string, string, int, string, string, 
									List<FoundPfrPerson>>(PfrPersonQueries.FindPfrPersonsByPassport)},
			{QueryType.GetPfrPersonDismissDate, new FunctionCaller<Guid, DateTime?>(PfrPersonQueries.GetPfrPersonDismissDate)},

			// XmlStoredDsv 
			{ QueryType.FindOrCreateVolume, new MethodCaller<Guid, string, bool, string, int>(PfrDocQueries.FindOrCreateVolume) },
			{ QueryType.GetSubdocsList, new FunctionCaller<string, int, List<PfrSubDocType>, bool, CL.OiDataTable>(PfrDocQueries.GetSubdocsList) },
			{ QueryType.GetSubdocsListForEditor, new FunctionCaller<string, int, CL.OiDataTable>(PfrDocQueries.GetSubdocsListForEditor) },
			{ QueryType.GetSubdocCells, new MethodCaller<string, long, CL.OiDataTable, PfrSubDocExpressFields, PfrSubDocType, Guid>(PfrDocQueries.GetSubdocCells) },
			{ QueryType.SetSubdocCells, new MethodCaller<string, long, CL.OiDataTable, PfrSubDocExpressFields>(PfrDocQueries.SetSubdocCells) },
			{ QueryType.InsertSubDoc, new MethodCaller<string, int, Guid, PfrSubDocType, CL.OiDataTable, PfrSubDocExpressFields, long>(PfrDocQueries.InsertSubDoc) },
			{ QueryType.DeleteSubDoc, new MethodCaller<string, long>(PfrDocQueries.DeleteSubDoc) },
			{ QueryType.DeleteSubDocsWithTypes, new MethodCaller<string, int, List<PfrSubDocType>>(PfrDocQueries.DeleteSubDocsWithTypes) },
			{ QueryType.DeleteAllSubDocs, new MethodCaller<string, int>(PfrDocQueries.DeleteAllSubDocs) },
			{ QueryType.IsSubdocWithTypeExist, new FunctionCaller<string, int, PfrSubDocType, bool>(PfrDocQueries.IsSubdocWithTypeExist) },
			{ QueryType.GetFirstSubdocWithType, new FunctionCaller<string, int, PfrSubDocType, long>(PfrDocQueries.GetFirstSubdocWithType) },
			{ QueryType.GetPersonsDismissInfo, new FunctionCaller<string, int, CL.OiDataTable>(PfrDocQueries.GetPersonsDismissInfo) },
			{ QueryType.GetDocsToCopyFrom, new FunctionCaller<Guid, Guid, DateTime?, DateTime?, Guid?, List<Guid>>(PfrDocQueries.GetDocsToCopyFrom) },

			// XmlStoredDsv: EndForm340
			{ QueryType.SetEndFormOptions, new MethodCaller<int, int>(PfrFormQueries.SetEndFormOptions) },
			{ QueryType.GetOneEndFormOptions, new FunctionCaller<int, int>(PfrFormQueries.GetOneEndFormOptions) },
			{ QueryType.GetAllEndFormOptions, new FunctionCaller<CL.OiDataTable>(PfrFormQueries.GetAllEndFormOptions) },

			// XmlStoredDsv: NDFL2_2015
			{ QueryType.Ndfl2015_GetMaxSheetNum, new FunctionCaller<string, int, int>(PfrFormQueries.Ndfl2015_GetMaxSheetNum) },
			{ QueryType.Ndfl2015_GetMergePersonsInfos, new FunctionCaller<Guid, CL.OiDataTable>(PfrFormQueries.Ndfl2015_GetMergePersonsInfos) },

			// XmlStoredDsv: RSV1_2017
			{ QueryType.Rsv2017_CalcPersonPastSums, new FunctionCaller<Guid, Guid, Guid, string, string, YearDocCorrections, PfrRsvPersonPastSums>(PfrFormQueries.Rsv2017_CalcPersonPastSums) },
			{ QueryType.Rsv2017_GetNewSheetAndCorrNum, new FunctionCaller<Guid, Guid, Guid, string, bool, Guid, PeriodDocCorrections, PfrRsvSheetAndCorrNumInfo>(PfrFormQueries.Rsv2017_GetNewSheetAndCorrNum) },
			{ QueryType.Rsv2017_GetStartSheetNumForRenumbering, new FunctionCaller<Guid, Guid, Guid, bool, int>(PfrFormQueries.Rsv2017_GetStartSheetNumForRenumbering) },
			{ QueryType.Rsv2017_GetRsvAllActualSubDocs, new FunctionCaller<Guid, bool, CL.OiDataTable>(PfrFormQueries.Rsv2017_GetRsvAllActualSubDocs) },

			{ QueryType.None, null }
        };

        /// <summary>
        /// Gives the whole QueryType-to-caller map to the code that dispatches queries. Reading a
        /// QueryType that has no entry through the indexer throws KeyNotFoundException, while
        /// TryGetValue reports false. Reading QueryType.None succeeds but yields null, so code
        /// using the result has to handle both cases before invoking a caller.
        /// </summary>
        internal static Dictionary<QueryType, IQueryCaller> GetQueryCallers()
        {
            // Returns the field's own dictionary reference, not a copy. Any Add, Remove or
            // overwrite made by one caller is therefore seen by every other caller and by later
            // calls. Dictionary is also not safe for concurrent writes, so callers should treat
            // the map as read-only after initialization.
            return fCatalogue;
        }
    }
}
