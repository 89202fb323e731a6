/*
 * Maps each supported QueryType to a caller object that wraps one static query method, so a query
 * can be looked up by its type. The table is built once in a static readonly dictionary and handed
 * out whole by GetWcfQueryCallers. Each entry is made by
 * WcfQueryCallers<IWcfQueryContext>.FunctionCaller or MethodCaller, with the target method's
 * parameter types given explicitly. Handlers come from separate query classes covering samples,
 * big documents, periods, document forms, documents, import, persons, subdocuments, versioned
 * report forms, report streams and warrants.
 */
using System;
using DrasaVex.CoreLib.Data;
using DrasaVex.Domain.Document.Edit.Cell;
using DrasaVex.Domain.Document.Edit.Dynamic;
using DrasaVex.Domain.Enums;
using DrasaVex.Domain.GenericQueries;
using DrasaVex.Domain.QueryRecords;
using DrasaVex.Domain.QueryRecords.Pfr;
using DrasaVex.Domain.QueryRecords.TrRecords;
using DrasaVex.Domain.WcfServer;
using DrasaVex.Server.Factory.Main.SqlServer.WcfQueries.PfrUtils;
using System.Collections.Generic;

namespace DrasaVex.Server.Factory.Main.SqlServer.WcfQueries
{
	using ReportStreamType = DrasaVex.Domain.Enums.ReportStreamType;

	/// <summary> Справочник сопоставления типов запросов и обработчиков </summary>
	internal static class Catalogue
	{
		/// <summary>
		/// The collection initializer calls Add for every pair, so listing the same QueryType twice
		/// throws ArgumentException while the class initializes, and the first use of Catalogue
		/// then fails with TypeInitializationException. Each method group is passed where the
		/// caller factory expects it, so its generic arguments must match the referenced method;
		/// changing a query method's parameters means updating its entry here. Keys and method
		/// names don't always match: GetSubdocCellsMax1 runs GetSubdocsListForEditor, and
		/// Ndfl2015GetAllSubDocs runs GetAllActualSubDocs_InPeriodForPersons. ReportStreamType,
		/// through the alias above, and the fully qualified spelling name the same enum.
		/// </summary>
		private static readonly Dictionary<QueryType, IWcfQueryCaller<IWcfQueryContext>> fCatalogue =
			new Dictionary<QueryType, IWcfQueryCaller<IWcfQueryContext>>()
			{
				{ QueryType.SampleQuery1, WcfQueryCallers<IWcfQueryContext>.FunctionCaller<string, string>( SampleQueries.SampleQuery1)},
				{ QueryType.ArtificalError, WcfQueryCallers<IWcfQueryContext>.FunctionCaller<string, string>( SampleQueries.ArtificalError)},
				{ QueryType.SampleTableQuery, WcfQueryCallers<IWcfQueryContext>.FunctionCaller<int, OiDataTable>( SampleQueries.SampleQuery3)},
				{ QueryType.SampleQueryTwoTables, WcfQueryCallers<IWcfQueryContext>.FunctionCaller<List<CellRec>, List<DynamicRec>, int>( SampleQueries.SampleQuery6)},
				{ QueryType.SampleDataListQuery, WcfQueryCallers<IWcfQueryContext>.FunctionCaller<OiDataList<CellRec>, OiDataList<DynamicRec>, int>( SampleQueries.SampleQuery7)},
				{ QueryType.ClearPartInBigDoc, WcfQueryCallers<IWcfQueryContext>.MethodCaller<Guid, String, String>( BigDocQueries.ClearPart)},
				{ QueryType.ClearAloneEmptyRowInPart, WcfQueryCallers<IWcfQueryContext>.MethodCaller<Guid, String, String>( BigDocQueries.ClearAloneEmptyRowInPart)},
				{ QueryType.IsPartEmpty, WcfQueryCallers<IWcfQueryContext>.FunctionCaller<Guid, String, String, Boolean>( BigDocQueries.IsPartEmpty)},
				{ QueryType.FindPeriodByYearAndB2WMonth, WcfQueryCallers<IWcfQueryContext>.FunctionCaller<int, int, Guid?>( PeriodQueries.FindPeriodByYearAndB2WMonth)},
				{ QueryType.GetAllPeriodsList, WcfQueryCallers<IWcfQueryContext>.FunctionCaller<OiDataTable>( PeriodQueries.GetAllPeriodsList)},
				{ QueryType.GetExportFormatsOfAllForms, WcfQueryCallers<IWcfQueryContext>.FunctionCaller<OiDataTable>( DocFormQueries.GetExportFormatsOfAllForms)},
				{ QueryType.GetTemplTypesList, WcfQueryCallers<IWcfQueryContext>.FunctionCaller<OiDataTable>( DocFormQueries.GetTemplTypesList)},
				{ QueryType.GetTemplatesList, WcfQueryCallers<IWcfQueryContext>.FunctionCaller<OiDataTable>( DocFormQueries.GetTemplatesList)},
				{ QueryType.LoadDocCells, WcfQueryCallers<IWcfQueryContext>.MethodCaller<Guid, OiDataTable, OiDataTable, OiDataTable>( DocQueries.LoadDocCells)},
				{ QueryType.GetDocsByPeriodAndAccStream, WcfQueryCallers<IWcfQueryContext>.FunctionCaller<Guid, Guid, List<Guid>>( DocQueries.GetDocsByPeriodAndAccStream)},
				{ QueryType.GetYearCorrections, WcfQueryCallers<IWcfQueryContext>.FunctionCaller<Guid, Guid, Guid, bool, bool, YearDocCorrections>( DocQueries.GetYearCorrections)},
				{ QueryType.GetPeriodCorrections, WcfQueryCallers<IWcfQueryContext>.FunctionCaller<Guid, Guid, Guid, PeriodCorrectiosType, Guid, Domain.QueryRecords.Pfr.PeriodDocCorrections>( DocQueries.GetPeriodCorrections)},
				{ QueryType.GetActualDocInPeriod, WcfQueryCallers<IWcfQueryContext>.FunctionCaller<Guid, Guid, Guid, Guid?>( DocQueries.GetActualDocInPeriod)},
				{ QueryType.GetDocsInfoInPeriodForImport, WcfQueryCallers<IWcfQueryContext>.FunctionCaller<Guid, Guid, Guid, OiDataTable>( DocQueries.GetDocsInfoInPeriodForImport)},
				{ QueryType.FindExistingReportStream, WcfQueryCallers<IWcfQueryContext>.FunctionCaller<DrasaVex.Domain.Enums.ReportStreamType, string, string, string, OiDataTable>( ImportQueries.FindExistingReportStream)},
				{ QueryType.FindExistingReportStream2, WcfQueryCallers<IWcfQueryContext>.FunctionCaller<DrasaVex.Domain.Enums.ReportStreamType, string, string, string, string, OiDataTable>( ImportQueries.FindExistingReportStream2)},
				{ QueryType.FindExistingDocument, WcfQueryCallers<IWcfQueryContext>.FunctionCaller<Guid, Guid, Guid, int, int, Guid?>( ImportQueries.FindExistingDocument)},
				{ QueryType.GetCorrectionsContext, WcfQueryCallers<IWcfQueryContext>.MethodCaller<Guid, Guid, Guid, int, int, Guid?, Guid?>( ImportQueries.GetCorrectionsContext)},
				{ QueryType.FindExistingTaxpayer, WcfQueryCallers<IWcfQueryContext>.FunctionCaller<string, string, Guid?>( ImportQueries.FindExistingTaxpayer)},
				{ QueryType.GetMaximumInstanceNumber, WcfQueryCallers<IWcfQueryContext>.FunctionCaller<Guid, Guid, Guid, int?>( ImportQueries.GetMaximumInstanceNumber)},
				{ QueryType.LoadPfrPerson, WcfQueryCallers<IWcfQueryContext>.FunctionCaller<Guid, bool, bool, TrPfrPerson>( PfrPersonQueries.LoadPfrPerson)},
				{ QueryType.SavePfrPerson, WcfQueryCallers<IWcfQueryContext>.FunctionCaller<TrPfrPerson, bool, Guid>( PfrPersonQueries.SavePfrPerson)},
				{ QueryType.DeletePfrPerson, WcfQueryCallers<IWcfQueryContext>.MethodCaller<Guid>( PfrPersonQueries.DeletePfrPerson)},
				{ QueryType.GetPfrPersonInfoList, WcfQueryCallers<IWcfQueryContext>.FunctionCaller<Guid, OiDataTable>( PfrPersonQueries.GetPfrPersonsInfoList)},
				{ QueryType.CanDeletePfrPerson, WcfQueryCallers<IWcfQueryContext>.MethodCaller<Guid, bool, string>( PfrPersonQueries.CanDeletePfrPerson)},
				{ QueryType.FindPfrPersonsByInn, WcfQueryCallers<IWcfQueryContext>.FunctionCaller<Guid, string, List<FoundPfrPerson>>( PfrPersonQueries.FindPfrPersonsByInn)},
				{ QueryType.FindPfrPersonsByCustomID, WcfQueryCallers<IWcfQueryContext>.FunctionCaller<Guid, string, List<FoundPfrPerson>>( PfrPersonQueries.FindPfrPersonsByCustomID)},
				{ QueryType.FindPfrPersonsByPassportDul, WcfQueryCallers<IWcfQueryContext>.FunctionCaller<Guid, string, string, string, int, string, string, List<FoundPfrPerson>>( PfrPersonQueries.FindPfrPersonsByPassport)},
				{ QueryType.FindPfrPersonsBySnils, WcfQueryCallers<IWcfQueryContext>.FunctionCaller<Guid, string, List<FoundPfrPerson>>( PfrPersonQueries.FindPfrPersonsBySnils)},
				{ QueryType.FindPfrPersonsByFio, WcfQueryCallers<IWcfQueryContext>.FunctionCaller<Guid, string, string, string, List<FoundPfrPerson>>( PfrPersonQueries.FindPfrPersonsByFio)},

				{ QueryType.GetPfrPersonDismissDate, WcfQueryCallers<IWcfQueryContext>.FunctionCaller<Guid, DateTime?>( PfrPersonQueries.GetPfrPersonDismissDate)},
				{ QueryType.LinkPfrPersons, WcfQueryCallers<IWcfQueryContext>.FunctionCaller<Guid, string, List<PfrLinker_Link>, OiDataList<PfrLinker_SubDocResult>>( PfrPersonQueries.LinkPfrPersons)},
				{ QueryType.UnlinkSubDocs, WcfQueryCallers<IWcfQueryContext>.MethodCaller<string, long[]>( PfrPersonQueries.UnlinkSubDocs)},
				{ QueryType.IsPfrPersonsUsedInDocs, WcfQueryCallers<IWcfQueryContext>.FunctionCaller<List<Guid>, bool>( PfrPersonQueries.IsPfrPersonsUsedInDocs)},
				{ QueryType.UnlinkPfrPersons, WcfQueryCallers<IWcfQueryContext>.MethodCaller<List<Guid>>( PfrPersonQueries.UnlinkPfrPersons)},
				{ QueryType.FindPfrPersonsUsedInDocumens, WcfQueryCallers<IWcfQueryContext>.FunctionCaller<List<Guid>, List<Guid>>( PfrPersonQueries.FindPfrPersonsUsedInDocumens)},
				{ QueryType.DeletePfrPersons, WcfQueryCallers<IWcfQueryContext>.MethodCaller<List<Guid>, bool>( PfrPersonQueries.DeletePfrPersons)},
				{ QueryType.MergePfrPersons, WcfQueryCallers<IWcfQueryContext>.FunctionCaller<List<PfrMerge_Group>, OiDataList<PfrMerge_Result>>( PfrPersonQueries.MergePfrPersons)},
				{ QueryType.FindOrCreatePersonForRawImport, WcfQueryCallers<IWcfQueryContext>.FunctionCaller<Guid, TrPfrPerson, PfrRawPersonImportOptions, PfrRawPersonImportResult>( PfrPersonQueries.FindOrCreatePersonForRawImport)},
				{ QueryType.FindOrCreateVolume, WcfQueryCallers<IWcfQueryContext>.MethodCaller<Guid, string, bool, string, int>( PfrDocQueries.FindOrCreateVolume)},
				{ QueryType.GetSubdocsList, WcfQueryCallers<IWcfQueryContext>.FunctionCaller<string, int, List<PfrSubDocType>, bool, OiDataTable>( PfrDocQueries.GetSubdocsList) },
				{ QueryType.GetSubdocCellsMax1, WcfQueryCallers<IWcfQueryContext>.FunctionCaller<string, int, bool, OiDataTable>( PfrDocQueries.GetSubdocsListForEditor) },
				{ QueryType.GetSubdocCells, WcfQueryCallers<IWcfQueryContext>.FunctionCaller<string, long, PfrSubDocContent>( PfrDocQueries.GetSubdocCells) },
				{ QueryType.GetSubdocCellsBuffered, WcfQueryCallers<IWcfQueryContext>.FunctionCaller<string, List<long>, List<PfrSubDocContent>>( PfrDocQueries.GetSubdocCellsBuffered) },
				{ QueryType.GetSubdocsLightContentBuffered, WcfQueryCallers<IWcfQueryContext>.FunctionCaller<string, List<long>, List<PfrKey>, PfrSubDocsLightContent>( PfrDocQueries.GetSubdocsLightContentBuffered) },
				{ QueryType.SetSubdocCells, WcfQueryCallers<IWcfQueryContext>.MethodCaller<string, long, OiDataTable, PfrSubDocExpressFields>( PfrDocQueries.SetSubdocCells) },
				{ QueryType.InsertSubDoc, WcfQueryCallers<IWcfQueryContext>.MethodCaller<string, int, Guid, PfrSubDocType, OiDataTable, PfrSubDocExpressFields, long>( PfrDocQueries.InsertSubDoc) },
				{ QueryType.SaveSubDocCellsBuffered, WcfQueryCallers<IWcfQueryContext>.FunctionCaller<List<PfrBufferedSaveSubDocItem>, List<PfrBufferedSaveSubDocItem>>( PfrDocQueries.SaveSubDocCellsBuffered) },
				{ QueryType.DeleteSubDoc, WcfQueryCallers<IWcfQueryContext>.MethodCaller<string, long>( PfrDocQueries.DeleteSubDoc) },
				{ QueryType.DeleteSubDocsWithTypes, WcfQueryCallers<IWcfQueryContext>.MethodCaller<string, int, List<PfrSubDocType>>( PfrDocQueries.DeleteSubDocsWithTypes) },
				{ QueryType.DeleteAllSubDocs, WcfQueryCallers<IWcfQueryContext>.MethodCaller<string, int>( PfrDocQueries.DeleteAllSubDocs) },
				{ QueryType.IsSubdocWithTypeExist, WcfQueryCallers<IWcfQueryContext>.FunctionCaller<string, int, PfrSubDocType, bool>( PfrDocQueries.IsSubdocWithTypeExist) },
				{ QueryType.GetFirstSubdocWithType, WcfQueryCallers<IWcfQueryContext>.FunctionCaller<string, int, PfrSubDocType, long>( PfrDocQueries.GetFirstSubdocWithType) },
				{ QueryType.GetPersonsDismissInfo, WcfQueryCallers<IWcfQueryContext>.FunctionCaller<string, int, OiDataTable>( PfrDocQueries.GetPersonsDismissInfo) },
				{ QueryType.GetDocsToCopyFrom, WcfQueryCallers<IWcfQueryContext>.FunctionCaller<Guid, Guid, DateTime?, DateTime?, Guid?, List<Guid>>( PfrDocQueries.GetDocsToCopyFrom) },
				{ QueryType.GetNonLinkedSubdocsStatistics, WcfQueryCallers<IWcfQueryContext>.MethodCaller<string, int, List<PfrSubDocType>, int, int, int>( PfrDocQueries.GetNonLinkedSubdocsStatistics) },
				{ QueryType.GetPfrPersonsBySubdocsBuffered, WcfQueryCallers<IWcfQueryContext>.FunctionCaller<string, List<long>, OiDataList<PfrBufferedPerson>>( PfrDocQueries.GetPfrPersonsBySubdocsBuffered) },
				{ QueryType.GetPersonPresenceInAdjustmentsChain, WcfQueryCallers<IWcfQueryContext>.FunctionCaller<Guid, Guid, OiDataTable>( PfrDocQueries.GetPersonPresenceInAdjustmentsChain) },
				{ QueryType.CheckAndCorrectSequences, WcfQueryCallers<IWcfQueryContext>.MethodCaller<int>( PfrDocQueries.CheckAndCorrectSequences) },
				{ QueryType.PfrFormsSetEndFormOptions, WcfQueryCallers<IWcfQueryContext>.MethodCaller<int, int>( PfrFormQueries.SetEndFormOptions) },
				{ QueryType.PfrFormsGetOneEndFormOptions, WcfQueryCallers<IWcfQueryContext>.FunctionCaller<int, int>( PfrFormQueries.GetOneEndFormOptions) },
				{ QueryType.PfrFormsGetAllEndFormOptions, WcfQueryCallers<IWcfQueryContext>.FunctionCaller<OiDataTable>( PfrFormQueries.GetAllEndFormOptions) },
				{ QueryType.Ndfl2015GetAllSubDocs, WcfQueryCallers<IWcfQueryContext>.FunctionCaller<Guid, Guid, Guid, PfrSubDocType, List<Guid>, OiDataTable>( PfrFormQueries.GetAllActualSubDocs_InPeriodForPersons) },
				{ QueryType.Ndfl2015GetMaxSheetNum, WcfQueryCallers<IWcfQueryContext>.FunctionCaller<string, int, int>( PfrFormQueries.Ndfl2015_GetMaxSheetNum) },
				{ QueryType.Ndfl2015GetMergePersonsInfos, WcfQueryCallers<IWcfQueryContext>.FunctionCaller<Guid, OiDataTable>( PfrFormQueries.Ndfl2015_GetMergePersonsInfos) },
				{ QueryType.Ndfl2021GetAllSubDocs, WcfQueryCallers<IWcfQueryContext>.FunctionCaller<Guid, bool, OiDataTable>( PfrFormQueries.Ndfl2021_GetAllActualSubDocs) },
				{ QueryType.Ndfl2021GetMaxSheetNum, WcfQueryCallers<IWcfQueryContext>.FunctionCaller<Guid, int>( PfrFormQueries.Ndfl2021_GetMaxSheetNum) },
				{ QueryType.Ndfl2021GetSheetNumsAndCorrNotes, WcfQueryCallers<IWcfQueryContext>.MethodCaller<Guid, Guid, int, int>( PfrFormQueries.Ndfl2021_GetSheetAndCorrectionNumForPerson) },
				{ QueryType.Ndfl2021CheckForSubdocsCollisions, WcfQueryCallers<IWcfQueryContext>.FunctionCaller<Guid, PfrNdfl2021CheckSubdocsCollisionsResult>( PfrFormQueries.Ndfl2021_CheckForSubdocsCollisions) },
				{ QueryType.Ndfl2022GetAllSubDocs, WcfQueryCallers<IWcfQueryContext>.FunctionCaller<Guid, bool, OiDataTable>( PfrFormQueries.Ndfl2022_GetAllActualSubDocs) },
				{ QueryType.Ndfl2022GetMaxSheetNum, WcfQueryCallers<IWcfQueryContext>.FunctionCaller<Guid, int>( PfrFormQueries.Ndfl2022_GetMaxSheetNum) },
				{ QueryType.Ndfl2022GetSheetNumsAndCorrNotes, WcfQueryCallers<IWcfQueryContext>.MethodCaller<Guid, Guid, int, int>( PfrFormQueries.Ndfl2022_GetSheetAndCorrectionNumForPerson) },
				{ QueryType.Ndfl2022CheckForSubdocsCollisions, WcfQueryCallers<IWcfQueryContext>.FunctionCaller<Guid, PfrNdfl2021CheckSubdocsCollisionsResult>( PfrFormQueries.Ndfl2022_CheckForSubdocsCollisions) },
				{ QueryType.Ndfl2022GetInfoForReestr, WcfQueryCallers<IWcfQueryContext>.FunctionCaller<Guid, OiDataTable>( PfrFormQueries.Ndfl2022_GetInfoForReestr) },
				{ QueryType.Ndfl2024GetAllSubDocs, WcfQueryCallers<IWcfQueryContext>.FunctionCaller<Guid, bool, OiDataTable>( PfrFormQueries.Ndfl2024_GetAllActualSubDocs) },
				{ QueryType.Ndfl2024GetMaxSheetNum, WcfQueryCallers<IWcfQueryContext>.FunctionCaller<Guid, int>( PfrFormQueries.Ndfl2024_GetMaxSheetNum) },
				{ QueryType.Ndfl2024GetSheetNumsAndCorrNotes, WcfQueryCallers<IWcfQueryContext>.MethodCaller<Guid, Guid, int, int>( PfrFormQueries.Ndfl2024_GetSheetAndCorrectionNumForPerson) },
				{ QueryType.Ndfl2024CheckForSubdocsCollisions, WcfQueryCallers<IWcfQueryContext>.FunctionCaller<Guid, PfrNdfl2021CheckSubdocsCollisionsResult>( PfrFormQueries.Ndfl2024_CheckForSubdocsCollisions) },
				{ QueryType.Ndfl2024GetInfoForReestr, WcfQueryCallers<IWcfQueryContext>.FunctionCaller<Guid, OiDataTable>( PfrFormQueries.Ndfl2024_GetInfoForReestr) },
				{ QueryType.Rsv2017CalcPersonPastSums, WcfQueryCallers<IWcfQueryContext>.FunctionCaller<Guid, Guid, Guid, string, string, YearDocCorrections, PfrRsvPersonPastSums>( PfrFormQueries.Rsv2017_CalcPersonPastSums) },
				{ QueryType.Rsv2017GetNewSheetAndCorrNum, WcfQueryCallers<IWcfQueryContext>.FunctionCaller<Guid, Guid, Guid, string, bool, Guid, PeriodDocCorrections, PfrRsvSheetAndCorrNumInfo>( PfrFormQueries.Rsv2017_GetNewSheetAndCorrNum) },
				{ QueryType.Rsv2017GetStartSheetNumForRenumbering, WcfQueryCallers<IWcfQueryContext>.FunctionCaller<Guid, Guid, Guid, bool, int>( PfrFormQueries.Rsv2017_GetStartSheetNumForRenumbering) },
				{ QueryType.Rsv2017GetAllActualSubDocs, WcfQueryCallers<IWcfQueryContext>.FunctionCaller<Guid, bool, OiDataTable>( PfrFormQueries.Rsv2017_GetRsvAllActualSubDocs) },
				{ QueryType.Rsv2020CalcPersonPastSums, WcfQueryCallers<IWcfQueryContext>.FunctionCaller<Guid, Guid, Guid, string, string, YearDocCorrections, PfrRsvPersonPastSums>( PfrFormQueries.Rsv2020_CalcPersonPastSums) },
				{ QueryType.Rsv2020GetAllActualSubDocs, WcfQueryCallers<IWcfQueryContext>.FunctionCaller<Guid, bool, OiDataTable>( PfrFormQueries.Rsv2020_GetRsvAllActualSubDocs) },
				{ QueryType.Rsv2020GetPreceededCorrectedSubDoc, WcfQueryCallers<IWcfQueryContext>.FunctionCaller<Guid, Guid, Guid, Guid, PeriodDocCorrections, PreceededSubDocInfo>( PfrFormQueries.Rsv2020_GetPreceededCorrectedSubDoc) },
				{ QueryType.Rsv2022CalcPersonPastSums, WcfQueryCallers<IWcfQueryContext>.FunctionCaller<Guid, Guid, Guid, string, string, YearDocCorrections, PfrRsvPersonPastSums>( PfrFormQueries.Rsv2022_CalcPersonPastSums) },
				{ QueryType.Rsv2022GetAllActualSubDocs, WcfQueryCallers<IWcfQueryContext>.FunctionCaller<Guid, bool, OiDataTable>( PfrFormQueries.Rsv2022_GetRsvAllActualSubDocs) },
				{ QueryType.Rsv2022GetPreceededCorrectedSubDoc, WcfQueryCallers<IWcfQueryContext>.FunctionCaller<Guid, Guid, Guid, Guid, PeriodDocCorrections, PreceededSubDocInfo>( PfrFormQueries.Rsv2022_GetPreceededCorrectedSubDoc) },
				{ QueryType.Rsv2023CalcPersonPastSums, WcfQueryCallers<IWcfQueryContext>.FunctionCaller<Guid, Guid, Guid, string, string, YearDocCorrections, PfrRsvPersonPastSums>( PfrFormQueries.Rsv2023_CalcPersonPastSums) },
				{ QueryType.Rsv2023GetAllActualSubDocs, WcfQueryCallers<IWcfQueryContext>.FunctionCaller<Guid, bool, OiDataTable>( PfrFormQueries.Rsv2023_GetRsvAllActualSubDocs) },
				{ QueryType.Rsv2023GetAllActualSubDocs_InPeriodForPersons, WcfQueryCallers<IWcfQueryContext>.FunctionCaller<Guid, Guid, List<Guid>, OiDataTable>( PfrFormQueries.Rsv2023_GetRsvAllActualSubDocs_InPeriodForPersons) },
				{ QueryType.Rsv2023GetPreceededCorrectedSubDoc, WcfQueryCallers<IWcfQueryContext>.FunctionCaller<Guid, Guid, Guid, Guid, PeriodDocCorrections, PreceededSubDocInfo>( PfrFormQueries.Rsv2023_GetPreceededCorrectedSubDoc) },
				{ QueryType.Rsv2025CalcPersonPastSums, WcfQueryCallers<IWcfQueryContext>.FunctionCaller<Guid, Guid, Guid, string, string, YearDocCorrections, PfrRsvPersonPastSums>( PfrFormQueries.Rsv2025_CalcPersonPastSums) },
				{ QueryType.Rsv2025GetAllActualSubDocs, WcfQueryCallers<IWcfQueryContext>.FunctionCaller<Guid, bool, OiDataTable>( PfrFormQueries.Rsv2025_GetRsvAllActualSubDocs) },
				{ QueryType.Rsv2025GetAllActualSubDocs_InPeriodForPersons, WcfQueryCallers<IWcfQueryContext>.FunctionCaller<Guid, Guid, List<Guid>, OiDataTable>( PfrFormQueries.Rsv2025_GetRsvAllActualSubDocs_InPeriodForPersons) },
				{ QueryType.Rsv2025GetPreceededCorrectedSubDoc, WcfQueryCallers<IWcfQueryContext>.FunctionCaller<Guid, Guid, Guid, Guid, PeriodDocCorrections, PreceededSubDocInfo>( PfrFormQueries.Rsv2025_GetPreceededCorrectedSubDoc) },
				{ QueryType.Rsv2026CalcPersonPastSums, WcfQueryCallers<IWcfQueryContext>.FunctionCaller<Guid, Guid, Guid, string, string, YearDocCorrections, PfrRsvPersonPastSums>( PfrFormQueries.Rsv2026_CalcPersonPastSums) },
				{ QueryType.Rsv2026GetAllActualSubDocs, WcfQueryCallers<IWcfQueryContext>.FunctionCaller<Guid, bool, OiDataTable>( PfrFormQueries.Rsv2026_GetRsvAllActualSubDocs) },
				{ QueryType.Rsv2026GetAllActualSubDocs_InPeriodForPersons, WcfQueryCallers<IWcfQueryContext>.FunctionCaller<Guid, Guid, List<Guid>, OiDataTable>( PfrFormQueries.Rsv2026_GetRsvAllActualSubDocs_InPeriodForPersons) },
				{ QueryType.Rsv2026GetPreceededCorrectedSubDoc, WcfQueryCallers<IWcfQueryContext>.FunctionCaller<Guid, Guid, Guid, Guid, PeriodDocCorrections, PreceededSubDocInfo>( PfrFormQueries.Rsv2026_GetPreceededCorrectedSubDoc) },
				{ QueryType.Efs2023_CanDeleteDsvOrder, WcfQueryCallers<IWcfQueryContext>.MethodCaller<Guid, string, string, bool, int>( PfrFormQueries.Efs2023_CanDeleteDsvOrder) },
				{ QueryType.Efs2023_GetDsvOrdersTotalSums, WcfQueryCallers<IWcfQueryContext>.FunctionCaller<Guid, string, OiDataList<PfrEfsDsvOrderTotal>>( PfrFormQueries.Efs2023_GetDsvOrdersTotalSums) },
				{ QueryType.Efs2023_GetSubdocsForTdRegistry, WcfQueryCallers<IWcfQueryContext>.FunctionCaller<Guid, Guid, OiDataList<PfrTdRegistrySubDoc>>( PfrFormQueries.Efs2023_GetSubdocsForTdRegistry) },
				{ QueryType.GetAllReportStreamTypes, WcfQueryCallers<IWcfQueryContext>.FunctionCaller<OiDataTable>( ReportStreamQueries.GetAllReportStreamTypes) },
				{ QueryType.GetReportStreamsWithGiin, WcfQueryCallers<IWcfQueryContext>.FunctionCaller<string, OiDataTable>( ReportStreamQueries.GetReportStreamsWithGiin) },
				{ QueryType.GetReportStreamsWithType, WcfQueryCallers<IWcfQueryContext>.FunctionCaller<ReportStreamType, bool, OiDataTable>( ReportStreamQueries.GetReportStreamsWithType) },
				{ QueryType.GetActiveWarrant, WcfQueryCallers<IWcfQueryContext>.FunctionCaller<Guid, Guid, Guid?>( WarrantQueries.GetActiveWarrant) },
			};

		/// <summary>
		/// Returns the same dictionary instance on every call rather than a copy, so entries added
		/// or removed through the result change the table for all later callers. A QueryType left
		/// out of the initializer has no handler in it. Because the field is static and readonly,
		/// the table is built once, no later than its first use, and the reference itself can't be
		/// replaced afterwards.
		/// </summary>
		internal static Dictionary<QueryType, IWcfQueryCaller<IWcfQueryContext>> GetWcfQueryCallers() => fCatalogue;
	}
}
