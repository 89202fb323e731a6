using System;
using DrasaVex.CoreLib;
using DrasaVex.CoreLib.Data;
using DrasaVex.Domain.Document.Edit.Cell;
using DrasaVex.Domain.Document.Edit.Dynamic;
using DrasaVex.Domain.Enums;
using DrasaVex.Domain.GenericQueries;
using DrasaVex.Domain.QueryRecords;
using DrasaVex.Domain.QueryRecords.Pfr;
using DrasaVex.Server.Factory.Main.PgSql.WcfQueries.PfrUtils;
using DrasaVex.Domain.WcfServer;
using System.Collections.Generic;
namespace DrasaVex.Server.Factory.Main.PgSql.WcfQueries
{
	using ReportStreamType = DrasaVex.Domain.Enums.ReportStreamType;

	/// <summary> Query types and their PostgreSQL handlers (the SQL Server catalogue without the PfrPersonQueries entries, which no edition has; keys under this version's QueryType names) </summary>
	internal static class Catalogue
	{
		private static readonly Dictionary<QueryType, IWcfQueryCaller<IWcfQueryContext>> fCatalogue =
			new Dictionary<QueryType, IWcfQueryCaller<IWcfQueryContext>>()
			{
				{ QueryType.SampleQuery1, WcfQueryCallers<IWcfQueryContext>.FunctionCaller<string, string>(SampleQueries.SampleQuery1)},
				{ QueryType.SampleQuery_ArtificalError, WcfQueryCallers<IWcfQueryContext>.FunctionCaller<string, string>(SampleQueries.ArtificalError)},
				{ QueryType.SampleQuery3, WcfQueryCallers<IWcfQueryContext>.FunctionCaller<int, OiDataTable>(SampleQueries.SampleQuery3)},
				{ QueryType.SampleQuery6, WcfQueryCallers<IWcfQueryContext>.FunctionCaller<List<CellRec>, List<DynamicRec>, int>(SampleQueries.SampleQuery6)},
				{ QueryType.SampleQuery7, WcfQueryCallers<IWcfQueryContext>.FunctionCaller<OiDataList<CellRec>, OiDataList<DynamicRec>, int>(SampleQueries.SampleQuery7)},
				{ QueryType.BigDocQueries_ClearPart, WcfQueryCallers<IWcfQueryContext>.MethodCaller<Guid, string, string>(BigDocQueries.ClearPart)},
				{ QueryType.BigDocQueries_ClearAloneEmptyLineInPart, WcfQueryCallers<IWcfQueryContext>.MethodCaller<Guid, string, string>(BigDocQueries.ClearAloneEmptyRowInPart)},
				{ QueryType.BigDocQueries_IsPartEmpty, WcfQueryCallers<IWcfQueryContext>.FunctionCaller<Guid, string, string, bool>(BigDocQueries.IsPartEmpty)},
				{ QueryType.Period_FindPeriodByYearAndB2WMonth, WcfQueryCallers<IWcfQueryContext>.FunctionCaller<int, int, Guid?>(PeriodQueries.FindPeriodByYearAndB2WMonth)},
				{ QueryType.Period_GetAllPeriodsList, WcfQueryCallers<IWcfQueryContext>.FunctionCaller<OiDataTable>(PeriodQueries.GetAllPeriodsList)},
				{ QueryType.DocFormQueries_GetExportFormatsOfAllForms, WcfQueryCallers<IWcfQueryContext>.FunctionCaller<OiDataTable>(DocFormQueries.GetExportFormatsOfAllForms)},
				{ QueryType.DocFormQueries_GetAllTemplTypesList, WcfQueryCallers<IWcfQueryContext>.FunctionCaller<OiDataTable>(DocFormQueries.GetTemplTypesList)},
				{ QueryType.DocFormQueries_GetAllTemplatesList, WcfQueryCallers<IWcfQueryContext>.FunctionCaller<OiDataTable>(DocFormQueries.GetTemplatesList)},
				{ QueryType.DocQueries_LoadDocCells, WcfQueryCallers<IWcfQueryContext>.MethodCaller<Guid, OiDataTable, OiDataTable, OiDataTable>(DocQueries.LoadDocCells)},
				{ QueryType.DocQueries_GetDocsByPeriodAndAccStream, WcfQueryCallers<IWcfQueryContext>.FunctionCaller<Guid, Guid, List<Guid>>(DocQueries.GetDocsByPeriodAndAccStream)},
				{ QueryType.DocQueries_GetYearDocCorrections, WcfQueryCallers<IWcfQueryContext>.FunctionCaller<Guid, Guid, Guid, bool, bool, YearDocCorrections>(DocQueries.GetYearCorrections)},
				{ QueryType.DocQueries_GetPeriodCorrections, WcfQueryCallers<IWcfQueryContext>.FunctionCaller<Guid, Guid, Guid, PeriodCorrectiosType, Guid, PeriodDocCorrections>(DocQueries.GetPeriodCorrections)},
				{ QueryType.DocQueries_GetActualDocInPeriod, WcfQueryCallers<IWcfQueryContext>.FunctionCaller<Guid, Guid, Guid, Guid?>(DocQueries.GetActualDocInPeriod)},
				{ QueryType.DocQueries_GetDocsInfoInPeriodForImport, WcfQueryCallers<IWcfQueryContext>.FunctionCaller<Guid, Guid, Guid, OiDataTable>(DocQueries.GetDocsInfoInPeriodForImport)},
				{ QueryType.Import_FindExistingReportStream, WcfQueryCallers<IWcfQueryContext>.FunctionCaller<ReportStreamType, string, string, string, OiDataTable>(ImportQueries.FindExistingReportStream)},
				{ QueryType.Import_FindExistingReportStream2, WcfQueryCallers<IWcfQueryContext>.FunctionCaller<ReportStreamType, string, string, string, string, OiDataTable>(ImportQueries.FindExistingReportStream2)},
				{ QueryType.Import_FindExistingDocument, WcfQueryCallers<IWcfQueryContext>.FunctionCaller<Guid, Guid, Guid, int, int, Guid?>(ImportQueries.FindExistingDocument)},
				{ QueryType.Import_GetCorrectionsContext, WcfQueryCallers<IWcfQueryContext>.MethodCaller<Guid, Guid, Guid, int, int, Guid?, Guid?>(ImportQueries.GetCorrectionsContext)},
				{ QueryType.Import_FindExistingTaxpayer, WcfQueryCallers<IWcfQueryContext>.FunctionCaller<string, string, Guid?>(ImportQueries.FindExistingTaxpayer)},
				{ QueryType.Import_GetMaximumInstanceNumber, WcfQueryCallers<IWcfQueryContext>.FunctionCaller<Guid, Guid, Guid, int?>(ImportQueries.GetMaximumInstanceNumber)},
				{ QueryType.PfrDoc_FindVolume, WcfQueryCallers<IWcfQueryContext>.MethodCaller<Guid, string, bool, string, int>(PfrDocQueries.FindOrCreateVolume)},
				{ QueryType.PfrDoc_GetSubdocsList, WcfQueryCallers<IWcfQueryContext>.FunctionCaller<string, int, List<PfrSubDocType>, bool, OiDataTable>(PfrDocQueries.GetSubdocsList) },
				{ QueryType.PfrDoc_GetSubdocsListForEditor, WcfQueryCallers<IWcfQueryContext>.FunctionCaller<string, int, bool, OiDataTable>(PfrDocQueries.GetSubdocsListForEditor) },
				{ QueryType.PfrDoc_GetSubdocCells, WcfQueryCallers<IWcfQueryContext>.FunctionCaller<string, long, PfrSubDocContent>(PfrDocQueries.GetSubdocCells) },
				{ QueryType.PfrDoc_GetSubdocCellsBuffered, WcfQueryCallers<IWcfQueryContext>.FunctionCaller<string, List<long>, List<PfrSubDocContent>>(PfrDocQueries.GetSubdocCellsBuffered) },
				{ QueryType.PfrDoc_GetSubdocsLightContentBuffered, WcfQueryCallers<IWcfQueryContext>.FunctionCaller<string, List<long>, List<PfrKey>, PfrSubDocsLightContent>(PfrDocQueries.GetSubdocsLightContentBuffered) },
				{ QueryType.PfrDoc_SetSubdocCells, WcfQueryCallers<IWcfQueryContext>.MethodCaller<string, long, OiDataTable, PfrSubDocExpressFields>(PfrDocQueries.SetSubdocCells) },
				{ QueryType.PfrDoc_InsertSubdoc, WcfQueryCallers<IWcfQueryContext>.MethodCaller<string, int, Guid, PfrSubDocType, OiDataTable, PfrSubDocExpressFields, long>(PfrDocQueries.InsertSubDoc) },
				{ QueryType.PfrDoc_SaveSubDocCellsBuffered, WcfQueryCallers<IWcfQueryContext>.FunctionCaller<List<PfrBufferedSaveSubDocItem>, List<PfrBufferedSaveSubDocItem>>(PfrDocQueries.SaveSubDocCellsBuffered) },
				{ QueryType.PfrDoc_DeleteSubdoc, WcfQueryCallers<IWcfQueryContext>.MethodCaller<string, long>(PfrDocQueries.DeleteSubDoc) },
				{ QueryType.PfrDoc_DeleteSubdocsWithTypes, WcfQueryCallers<IWcfQueryContext>.MethodCaller<string, int, List<PfrSubDocType>>(PfrDocQueries.DeleteSubDocsWithTypes) },
				{ QueryType.PfrDoc_DeleteAllSubdocs, WcfQueryCallers<IWcfQueryContext>.MethodCaller<string, int>(PfrDocQueries.DeleteAllSubDocs) },
				{ QueryType.PfrDoc_IsSubdocWithTypeExist, WcfQueryCallers<IWcfQueryContext>.FunctionCaller<string, int, PfrSubDocType, bool>(PfrDocQueries.IsSubdocWithTypeExist) },
				{ QueryType.PfrDoc_GetFirstSubdocWithType, WcfQueryCallers<IWcfQueryContext>.FunctionCaller<string, int, PfrSubDocType, long>(PfrDocQueries.GetFirstSubdocWithType) },
				{ QueryType.PfrDoc_GetPersonsDismissInfo, WcfQueryCallers<IWcfQueryContext>.FunctionCaller<string, int, OiDataTable>(PfrDocQueries.GetPersonsDismissInfo) },
				{ QueryType.PfrDoc_GetDocsToCopyFrom, WcfQueryCallers<IWcfQueryContext>.FunctionCaller<Guid, Guid, DateTime?, DateTime?, Guid?, List<Guid>>(PfrDocQueries.GetDocsToCopyFrom) },
				{ QueryType.PfrDoc_GetNonLinkedSubdocsStatistics, WcfQueryCallers<IWcfQueryContext>.MethodCaller<string, int, List<PfrSubDocType>, int, int, int>(PfrDocQueries.GetNonLinkedSubdocsStatistics) },
				{ QueryType.PfrDoc_GetPfrPersonsBySubdocsBuffered, WcfQueryCallers<IWcfQueryContext>.FunctionCaller<string, List<long>, OiDataList<PfrBufferedPerson>>(PfrDocQueries.GetPfrPersonsBySubdocsBuffered) },
				{ QueryType.PfrDoc_GetPersonPresenceInAdjustmentsChain, WcfQueryCallers<IWcfQueryContext>.FunctionCaller<Guid, Guid, OiDataTable>(PfrDocQueries.GetPersonPresenceInAdjustmentsChain) },
				{ QueryType.PfrDoc_CheckAndCorrectSequences, WcfQueryCallers<IWcfQueryContext>.MethodCaller<int>(PfrDocQueries.CheckAndCorrectSequences) },
				{ QueryType.PfrForm_SetEndFormOptions, WcfQueryCallers<IWcfQueryContext>.MethodCaller<int, int>(PfrFormQueries.SetEndFormOptions) },
				{ QueryType.PfrForm_GetOneEndFormOptions, WcfQueryCallers<IWcfQueryContext>.FunctionCaller<int, int>(PfrFormQueries.GetOneEndFormOptions) },
				{ QueryType.PfrForm_GetAllEndFormOptions, WcfQueryCallers<IWcfQueryContext>.FunctionCaller<OiDataTable>(PfrFormQueries.GetAllEndFormOptions) },
				{ QueryType.PfrForm_GetAllActualSubDocs_InPeriodForPersons, WcfQueryCallers<IWcfQueryContext>.FunctionCaller<Guid, Guid, Guid, PfrSubDocType, List<Guid>, OiDataTable>(PfrFormQueries.GetAllActualSubDocs_InPeriodForPersons) },
				{ QueryType.PfrForm_Ndfl2015_GetMaxSheetNum, WcfQueryCallers<IWcfQueryContext>.FunctionCaller<string, int, int>(PfrFormQueries.Ndfl2015_GetMaxSheetNum) },
				{ QueryType.PfrForm_Ndfl2015_GetMergePersonsInfos, WcfQueryCallers<IWcfQueryContext>.FunctionCaller<Guid, OiDataTable>(PfrFormQueries.Ndfl2015_GetMergePersonsInfos) },
				{ QueryType.PfrForm_Ndfl2021_GetAllActualSubDocs, WcfQueryCallers<IWcfQueryContext>.FunctionCaller<Guid, bool, OiDataTable>(PfrFormQueries.Ndfl2021_GetAllActualSubDocs) },
				{ QueryType.PfrForm_Ndfl2021_GetMaxSheetNum, WcfQueryCallers<IWcfQueryContext>.FunctionCaller<Guid, int>(PfrFormQueries.Ndfl2021_GetMaxSheetNum) },
				{ QueryType.PfrForm_Ndfl2021_GetSheetAndCorrectionNumForPerson, WcfQueryCallers<IWcfQueryContext>.MethodCaller<Guid, Guid, int, int>(PfrFormQueries.Ndfl2021_GetSheetAndCorrectionNumForPerson) },
				{ QueryType.PfrForm_Ndfl2021_CheckForSubdocsCollisions, WcfQueryCallers<IWcfQueryContext>.FunctionCaller<Guid, PfrNdfl2021CheckSubdocsCollisionsResult>(PfrFormQueries.Ndfl2021_CheckForSubdocsCollisions) },
				{ QueryType.PfrForm_Ndfl2022_GetAllActualSubDocs, WcfQueryCallers<IWcfQueryContext>.FunctionCaller<Guid, bool, OiDataTable>(PfrFormQueries.Ndfl2022_GetAllActualSubDocs) },
				{ QueryType.PfrForm_Ndfl2022_GetMaxSheetNum, WcfQueryCallers<IWcfQueryContext>.FunctionCaller<Guid, int>(PfrFormQueries.Ndfl2022_GetMaxSheetNum) },
				{ QueryType.PfrForm_Ndfl2022_GetSheetAndCorrectionNumForPerson, WcfQueryCallers<IWcfQueryContext>.MethodCaller<Guid, Guid, int, int>(PfrFormQueries.Ndfl2022_GetSheetAndCorrectionNumForPerson) },
				{ QueryType.PfrForm_Ndfl2022_CheckForSubdocsCollisions, WcfQueryCallers<IWcfQueryContext>.FunctionCaller<Guid, PfrNdfl2021CheckSubdocsCollisionsResult>(PfrFormQueries.Ndfl2022_CheckForSubdocsCollisions) },
				{ QueryType.PfrForm_Ndfl2022_GetInfoForReestr, WcfQueryCallers<IWcfQueryContext>.FunctionCaller<Guid, OiDataTable>(PfrFormQueries.Ndfl2022_GetInfoForReestr) },
				{ QueryType.PfrForm_Ndfl2024_GetAllActualSubDocs, WcfQueryCallers<IWcfQueryContext>.FunctionCaller<Guid, bool, OiDataTable>(PfrFormQueries.Ndfl2024_GetAllActualSubDocs) },
				{ QueryType.PfrForm_Ndfl2024_GetMaxSheetNum, WcfQueryCallers<IWcfQueryContext>.FunctionCaller<Guid, int>(PfrFormQueries.Ndfl2024_GetMaxSheetNum) },
				{ QueryType.PfrForm_Ndfl2024_GetSheetAndCorrectionNumForPerson, WcfQueryCallers<IWcfQueryContext>.MethodCaller<Guid, Guid, int, int>(PfrFormQueries.Ndfl2024_GetSheetAndCorrectionNumForPerson) },
				{ QueryType.PfrForm_Ndfl2024_CheckForSubdocsCollisions, WcfQueryCallers<IWcfQueryContext>.FunctionCaller<Guid, PfrNdfl2021CheckSubdocsCollisionsResult>(PfrFormQueries.Ndfl2024_CheckForSubdocsCollisions) },
				{ QueryType.PfrForm_Ndfl2024_GetInfoForReestr, WcfQueryCallers<IWcfQueryContext>.FunctionCaller<Guid, OiDataTable>(PfrFormQueries.Ndfl2024_GetInfoForReestr) },
				{ QueryType.PfrForm_Rsv2017_CalcPersonPastSums, WcfQueryCallers<IWcfQueryContext>.FunctionCaller<Guid, Guid, Guid, string, string, YearDocCorrections, PfrRsvPersonPastSums>(PfrFormQueries.Rsv2017_CalcPersonPastSums) },
				{ QueryType.PfrForm_Rsv2017_GetNewSheetAndCorrNum, WcfQueryCallers<IWcfQueryContext>.FunctionCaller<Guid, Guid, Guid, string, bool, Guid, PeriodDocCorrections, PfrRsvSheetAndCorrNumInfo>(PfrFormQueries.Rsv2017_GetNewSheetAndCorrNum) },
				{ QueryType.PfrForm_Rsv2017_GetStartSheetNumForRenumbering, WcfQueryCallers<IWcfQueryContext>.FunctionCaller<Guid, Guid, Guid, bool, int>(PfrFormQueries.Rsv2017_GetStartSheetNumForRenumbering) },
				{ QueryType.PfrForm_Rsv2017_GetRsvAllActualSubDocs, WcfQueryCallers<IWcfQueryContext>.FunctionCaller<Guid, bool, OiDataTable>(PfrFormQueries.Rsv2017_GetRsvAllActualSubDocs) },
				{ QueryType.PfrForm_Rsv2020_CalcPersonPastSums, WcfQueryCallers<IWcfQueryContext>.FunctionCaller<Guid, Guid, Guid, string, string, YearDocCorrections, PfrRsvPersonPastSums>(PfrFormQueries.Rsv2020_CalcPersonPastSums) },
				{ QueryType.PfrForm_Rsv2020_GetRsvAllActualSubDocs, WcfQueryCallers<IWcfQueryContext>.FunctionCaller<Guid, bool, OiDataTable>(PfrFormQueries.Rsv2020_GetRsvAllActualSubDocs) },
				{ QueryType.PfrForm_Rsv2020_GetPreceededCorrectedSubDoc, WcfQueryCallers<IWcfQueryContext>.FunctionCaller<Guid, Guid, Guid, Guid, PeriodDocCorrections, PreceededSubDocInfo>(PfrFormQueries.Rsv2020_GetPreceededCorrectedSubDoc) },
				{ QueryType.PfrForm_Rsv2022_CalcPersonPastSums, WcfQueryCallers<IWcfQueryContext>.FunctionCaller<Guid, Guid, Guid, string, string, YearDocCorrections, PfrRsvPersonPastSums>(PfrFormQueries.Rsv2022_CalcPersonPastSums) },
				{ QueryType.PfrForm_Rsv2022_GetRsvAllActualSubDocs, WcfQueryCallers<IWcfQueryContext>.FunctionCaller<Guid, bool, OiDataTable>(PfrFormQueries.Rsv2022_GetRsvAllActualSubDocs) },
				{ QueryType.PfrForm_Rsv2022_GetPreceededCorrectedSubDoc, WcfQueryCallers<IWcfQueryContext>.FunctionCaller<Guid, Guid, Guid, Guid, PeriodDocCorrections, PreceededSubDocInfo>(PfrFormQueries.Rsv2022_GetPreceededCorrectedSubDoc) },
				{ QueryType.PfrForm_Rsv2023_CalcPersonPastSums, WcfQueryCallers<IWcfQueryContext>.FunctionCaller<Guid, Guid, Guid, string, string, YearDocCorrections, PfrRsvPersonPastSums>(PfrFormQueries.Rsv2023_CalcPersonPastSums) },
				{ QueryType.PfrForm_Rsv2023_GetRsvAllActualSubDocs, WcfQueryCallers<IWcfQueryContext>.FunctionCaller<Guid, bool, OiDataTable>(PfrFormQueries.Rsv2023_GetRsvAllActualSubDocs) },
				{ QueryType.PfrForm_Rsv2023_GetRsvAllActualSubDocs_InPeriodForPersons, WcfQueryCallers<IWcfQueryContext>.FunctionCaller<Guid, Guid, List<Guid>, OiDataTable>(PfrFormQueries.Rsv2023_GetRsvAllActualSubDocs_InPeriodForPersons) },
				{ QueryType.PfrForm_Rsv2023_GetPreceededCorrectedSubDoc, WcfQueryCallers<IWcfQueryContext>.FunctionCaller<Guid, Guid, Guid, Guid, PeriodDocCorrections, PreceededSubDocInfo>(PfrFormQueries.Rsv2023_GetPreceededCorrectedSubDoc) },
				{ QueryType.PfrForm_Rsv2025_CalcPersonPastSums, WcfQueryCallers<IWcfQueryContext>.FunctionCaller<Guid, Guid, Guid, string, string, YearDocCorrections, PfrRsvPersonPastSums>(PfrFormQueries.Rsv2025_CalcPersonPastSums) },
				{ QueryType.PfrForm_Rsv2025_GetRsvAllActualSubDocs, WcfQueryCallers<IWcfQueryContext>.FunctionCaller<Guid, bool, OiDataTable>(PfrFormQueries.Rsv2025_GetRsvAllActualSubDocs) },
				{ QueryType.PfrForm_Rsv2025_GetRsvAllActualSubDocs_InPeriodForPersons, WcfQueryCallers<IWcfQueryContext>.FunctionCaller<Guid, Guid, List<Guid>, OiDataTable>(PfrFormQueries.Rsv2025_GetRsvAllActualSubDocs_InPeriodForPersons) },
				{ QueryType.PfrForm_Rsv2025_GetPreceededCorrectedSubDoc, WcfQueryCallers<IWcfQueryContext>.FunctionCaller<Guid, Guid, Guid, Guid, PeriodDocCorrections, PreceededSubDocInfo>(PfrFormQueries.Rsv2025_GetPreceededCorrectedSubDoc) },
				{ QueryType.PfrForm_Rsv2026_CalcPersonPastSums, WcfQueryCallers<IWcfQueryContext>.FunctionCaller<Guid, Guid, Guid, string, string, YearDocCorrections, PfrRsvPersonPastSums>(PfrFormQueries.Rsv2026_CalcPersonPastSums) },
				{ QueryType.PfrForm_Rsv2026_GetRsvAllActualSubDocs, WcfQueryCallers<IWcfQueryContext>.FunctionCaller<Guid, bool, OiDataTable>(PfrFormQueries.Rsv2026_GetRsvAllActualSubDocs) },
				{ QueryType.PfrForm_Rsv2026_GetRsvAllActualSubDocs_InPeriodForPersons, WcfQueryCallers<IWcfQueryContext>.FunctionCaller<Guid, Guid, List<Guid>, OiDataTable>(PfrFormQueries.Rsv2026_GetRsvAllActualSubDocs_InPeriodForPersons) },
				{ QueryType.PfrForm_Rsv2026_GetPreceededCorrectedSubDoc, WcfQueryCallers<IWcfQueryContext>.FunctionCaller<Guid, Guid, Guid, Guid, PeriodDocCorrections, PreceededSubDocInfo>(PfrFormQueries.Rsv2026_GetPreceededCorrectedSubDoc) },
				{ QueryType.PfrForm_Efs2023_CanDeleteDsvOrder, WcfQueryCallers<IWcfQueryContext>.MethodCaller<Guid, string, string, bool, int>(PfrFormQueries.Efs2023_CanDeleteDsvOrder) },
				{ QueryType.PfrForm_Efs2023_GetDsvOrdersTotalSums, WcfQueryCallers<IWcfQueryContext>.FunctionCaller<Guid, string, OiDataList<PfrEfsDsvOrderTotal>>(PfrFormQueries.Efs2023_GetDsvOrdersTotalSums) },
				{ QueryType.PfrForm_Efs2023_GetSubdocsForTdRegistry, WcfQueryCallers<IWcfQueryContext>.FunctionCaller<Guid, Guid, OiDataList<PfrTdRegistrySubDoc>>(PfrFormQueries.Efs2023_GetSubdocsForTdRegistry) },
				{ QueryType.ReportStream_GetAllReportStreamTypes, WcfQueryCallers<IWcfQueryContext>.FunctionCaller<OiDataTable>(ReportStreamQueries.GetAllReportStreamTypes) },
				{ QueryType.ReportStream_GetReportStreamsWithGiin, WcfQueryCallers<IWcfQueryContext>.FunctionCaller<string, OiDataTable>(ReportStreamQueries.GetReportStreamsWithGiin) },
				{ QueryType.ReportStream_GetReportStreamsWithType, WcfQueryCallers<IWcfQueryContext>.FunctionCaller<ReportStreamType, bool, OiDataTable>(ReportStreamQueries.GetReportStreamsWithType) },
				{ QueryType.Warrant_GetActiveWrrant, WcfQueryCallers<IWcfQueryContext>.FunctionCaller<Guid, Guid, Guid?>(WarrantQueries.GetActiveWarrant) },
			};
		internal static Dictionary<QueryType, IWcfQueryCaller<IWcfQueryContext>> GetWcfQueryCallers() => fCatalogue;
	}
}
