/*
 * Gives every database and solver operation a member of one enum, so an operation is identified by
 * a single integer. The sequential members get implicit values counted from None = 0 in
 * declaration order. They are grouped by area: samples, big documents, documents, templates,
 * report streams, periods, import, warrants, PFR persons, PFR documents and forms, then the solver
 * block, which ends at Solver_CheckASUAnswer = 144. Every member after that is an alias bound to
 * an existing member, so the aliases add no new values and several names can share one value.
 */
using DrasaVex.Domain.QueryRecords.Pfr;
using DrasaVex.Domain.QueryRecords.Solver;

namespace DrasaVex.Domain.GenericQueries
{
    /// <summary>
    /// Position is the identity of each operation. Inserting, removing or reordering a member above
    /// the end of the solver block shifts every later value by one, so an integer code kept
    /// elsewhere would then name a different operation. For example, adding one member before
    /// SampleQuery1 would turn Solver_CheckASUAnswer from 144 into 145. New sequential members
    /// therefore go directly after Solver_CheckASUAnswer.
    /// </summary>
    public enum QueryType
    {
        /// <summary>
        /// None is 0, the default of the enum; NotDefined, _Unknown and NotSpecified in the alias
        /// block all resolve to it, so each compares equal to an unset value.
        /// </summary>
        None,

        #region Семпловые тестовые вызовы
        /// <summary>
        /// Sample calls take values 1 to 5; SampleTableQuery in the alias block equals
        /// SampleQuery3.
        /// </summary>
        SampleQuery1,
        SampleQuery2,
        SampleQuery3,
        SampleQuery4,
        SampleQuery5,

        /// <summary>
        /// Value 6; the ArtificalError alias refers here, while the solver's own error sample is a
        /// separate value further down.
        /// </summary>
        SampleQuery_ArtificalError,

        /// <summary>
        /// Values 7 and 8: SampleQuery6 comes after the error sample, so it is 7 rather than 6.
        /// SampleQueryTwoTables and SampleDataListQuery alias these two.
        /// </summary>
        SampleQuery6,
        SampleQuery7,
        #endregion Семпловые тестовые вызовы

        #region Работа с большими типами данных

        /// <summary>
        /// Big-document operations, values 9 to 11.
        /// </summary>
        BigDocQueries_ClearPart,
        BigDocQueries_ClearAloneEmptyLineInPart,
        BigDocQueries_IsPartEmpty,
        #endregion Работа с большими типами данных

        #region Queries для документов

        /// <summary>
        /// Document queries, values 12 to 17; shorter names such as LoadDocCells and
        /// GetYearCorrections alias them.
        /// </summary>
        DocQueries_LoadDocCells,
        DocQueries_GetDocsByPeriodAndAccStream,
        DocQueries_GetYearDocCorrections,
        DocQueries_GetPeriodCorrections,
        DocQueries_GetActualDocInPeriod,
        DocQueries_GetDocsInfoInPeriodForImport,
        #endregion

        #region Работа с шаблонами (в духе получения списков)
        /// <summary>
        /// Template list queries, values 18 to 20.
        /// </summary>
        DocFormQueries_GetExportFormatsOfAllForms,
        DocFormQueries_GetAllTemplTypesList,
        DocFormQueries_GetAllTemplatesList,
        #endregion

        #region Работа с информацией о потоках отчетности
        /// <summary>
        /// Report stream queries, values 21 to 23.
        /// </summary>
        ReportStream_GetAllReportStreamTypes,
        ReportStream_GetReportStreamsWithGiin,
        ReportStream_GetReportStreamsWithType,
        #endregion

        #region Работа с периодами
        /// <summary>
        /// Period queries, values 24 and 25.
        /// </summary>
        Period_FindPeriodByYearAndB2WMonth,
        Period_GetAllPeriodsList,
        #endregion

        #region Работа с типа Импорт

        /// <summary>
        /// Import lookups, values 26 to 31; the blank lines inside the group do not break the
        /// numbering.
        /// </summary>
        Import_FindExistingReportStream,
        Import_FindExistingReportStream2,

        Import_FindExistingDocument,
        Import_GetCorrectionsContext,

        Import_FindExistingTaxpayer,
        Import_GetMaximumInstanceNumber,
        #endregion Работа с типа Импорт

        #region Работа с доверенностями
        /// <summary>
        /// Value 32, the only warrant operation; GetActiveWarrant in the alias block points here.
        /// </summary>
        Warrant_GetActiveWrrant,
        #endregion

        #region Работа с типом ПФРПерсона
        /// <summary>
        /// PFR person operations start at 33 with LoadPfrPerson and run without gaps to
        /// FindPfrPersonsByFio at 42.
        /// </summary>
        PfrPerson_LoadPfrPerson,
        PfrPerson_SavePfrPerson,
        PfrPerson_DeletePfrPerson,
        PfrPerson_GetPfrPersonsInfoList,
        PfrPerson_CanDeletePfrPerson,
        PfrPerson_FindPfrPersonsByInn,
        PfrPerson_FindPfrPersonsByPassport,
        PfrPerson_FindPfrPersonsBySnils,
        PfrPerson_FindPfrPersonsByCustomID,
        PfrPerson_FindPfrPersonsByFio,

        /// <summary>
        /// Values 43 to 48.
        /// </summary>
        PfrPerson_FindMergingCandidate,
        PfrPerson_GetPfrPersonDismissDate,
        PfrPerson_LinkPfrPersons,
        PfrPerson_UnlinkSubDocs,
        PfrPerson_IsPfrPersonsUsedInDocs,
        PfrPerson_UnlinkPfrPersons,

        /// <summary>
        /// Values 49 and 50.
        /// </summary>
        PfrPerson_FindPfrPersonsUsedInDocumens,
        PfrPerson_DeletePfrPersons,

        #region Группа методов для проверки и ремонта связи

        /// <summary>
        /// Value 51; the nested region does not affect numbering.
        /// </summary>
        PfrPerson_MergePfrPersons,
        #endregion
        /// <summary>
        /// Value 52, the last PFR person operation.
        /// </summary>
        PfrPerson_FindOrCreatePersonForRawImport,
        #endregion

        #region Работа с типом ПФРДокумент
        /// <summary>
        /// PFR document operations take values 53 to 72, from FindVolume to
        /// CheckAndCorrectSequences. FindVolume is also reachable as FindOrCreateVolume, and
        /// GetSubdocsListForEditor as GetSubdocCellsMax1.
        /// </summary>
        PfrDoc_FindVolume,
        PfrDoc_GetSubdocsList,
        PfrDoc_GetSubdocsListForEditor,
        PfrDoc_GetSubdocCells,
        PfrDoc_GetSubdocCellsBuffered,
        PfrDoc_GetSubdocsLightContentBuffered,
        PfrDoc_SetSubdocCells,
        PfrDoc_InsertSubdoc,
        PfrDoc_SaveSubDocCellsBuffered,
        PfrDoc_DeleteSubdoc,
        PfrDoc_DeleteSubdocsWithTypes,
        PfrDoc_DeleteAllSubdocs,
        PfrDoc_IsSubdocWithTypeExist,
        PfrDoc_GetFirstSubdocWithType,
        PfrDoc_GetPersonsDismissInfo,
        PfrDoc_GetDocsToCopyFrom,
        PfrDoc_GetNonLinkedSubdocsStatistics,
        PfrDoc_GetPfrPersonsBySubdocsBuffered,

        PfrDoc_GetPersonPresenceInAdjustmentsChain,
        PfrDoc_CheckAndCorrectSequences,
        #endregion  Работа с типом ПФРДокумент

        #region PfrForm

        /// <summary>
        /// Form options and the shared in-period subdocument query take values 73 to 76; the
        /// in-period query is also named Ndfl2015GetAllSubDocs.
        /// </summary>
        PfrForm_SetEndFormOptions,
        PfrForm_GetOneEndFormOptions,
        PfrForm_GetAllEndFormOptions,
        PfrForm_GetAllActualSubDocs_InPeriodForPersons,

        #region Ндфл-2 (РАЗНЫЕ версии)
        /// <summary>
        /// Values 77 and 78.
        /// </summary>
        PfrForm_Ndfl2015_GetMaxSheetNum,
        PfrForm_Ndfl2015_GetMergePersonsInfos,
        #endregion  Ндфл-2 (РАЗНЫЕ версии)

        #region Рсв-2017
        /// <summary>
        /// Each form version gets its own run of consecutive values: Rsv2017 takes 79 to 82,
        /// Rsv2020 takes 83 to 85 and Rsv2022 takes 86 to 88.
        /// </summary>
        PfrForm_Rsv2017_CalcPersonPastSums,
        PfrForm_Rsv2017_GetNewSheetAndCorrNum,
        PfrForm_Rsv2017_GetStartSheetNumForRenumbering,
        PfrForm_Rsv2017_GetRsvAllActualSubDocs,
        #endregion Рсв-2017

        #region Рсв-2020
        PfrForm_Rsv2020_CalcPersonPastSums,
        PfrForm_Rsv2020_GetRsvAllActualSubDocs,
        PfrForm_Rsv2020_GetPreceededCorrectedSubDoc,
        #endregion Рсв-2020

        #region Рсв-2022
        PfrForm_Rsv2022_CalcPersonPastSums,
        PfrForm_Rsv2022_GetRsvAllActualSubDocs,
        PfrForm_Rsv2022_GetPreceededCorrectedSubDoc,
        #endregion Рсв-2022

        #region Рсв-2023
        /// <summary>
        /// Rsv2023 takes 89 to 92, Rsv2025 takes 93 to 96 and Rsv2026 takes 97 to 100. A new
        /// version block inserted among them would shift every Ndfl, Efs and solver value after it.
        /// </summary>
        PfrForm_Rsv2023_CalcPersonPastSums,
        PfrForm_Rsv2023_GetRsvAllActualSubDocs,
        PfrForm_Rsv2023_GetRsvAllActualSubDocs_InPeriodForPersons,
        PfrForm_Rsv2023_GetPreceededCorrectedSubDoc,
        #endregion Рсв-2023

        #region Рсв-2025
        PfrForm_Rsv2025_CalcPersonPastSums,
        PfrForm_Rsv2025_GetRsvAllActualSubDocs,
        PfrForm_Rsv2025_GetRsvAllActualSubDocs_InPeriodForPersons,
        PfrForm_Rsv2025_GetPreceededCorrectedSubDoc,
        #endregion Рсв-2025

        #region Рсв-2026
        PfrForm_Rsv2026_CalcPersonPastSums,
        PfrForm_Rsv2026_GetRsvAllActualSubDocs,
        PfrForm_Rsv2026_GetRsvAllActualSubDocs_InPeriodForPersons,
        PfrForm_Rsv2026_GetPreceededCorrectedSubDoc,
        #endregion Рсв-2026

        #region Ндфл-2021
        /// <summary>
        /// Ndfl2021 takes 101 to 104, Ndfl2022 takes 105 to 109 and Ndfl2024 takes 110 to 114; the
        /// 2022 and 2024 blocks each have one member more than 2021.
        /// </summary>
        PfrForm_Ndfl2021_GetAllActualSubDocs,
        PfrForm_Ndfl2021_GetMaxSheetNum,
        PfrForm_Ndfl2021_GetSheetAndCorrectionNumForPerson,
        PfrForm_Ndfl2021_CheckForSubdocsCollisions,
        #endregion  Ндфл-2021

        #region Ндфл-2022
        PfrForm_Ndfl2022_GetAllActualSubDocs,
        PfrForm_Ndfl2022_GetMaxSheetNum,
        PfrForm_Ndfl2022_GetSheetAndCorrectionNumForPerson,
        PfrForm_Ndfl2022_CheckForSubdocsCollisions,
        PfrForm_Ndfl2022_GetInfoForReestr,
        #endregion  Ндфл-2022

        #region Ндфл-2024
        PfrForm_Ndfl2024_GetAllActualSubDocs,
        PfrForm_Ndfl2024_GetMaxSheetNum,
        PfrForm_Ndfl2024_GetSheetAndCorrectionNumForPerson,
        PfrForm_Ndfl2024_CheckForSubdocsCollisions,
        PfrForm_Ndfl2024_GetInfoForReestr,
        #endregion  Ндфл-2024

        #region Эфс-2023
        /// <summary>
        /// Values 115 to 117, the last operations outside the solver block.
        /// </summary>
        PfrForm_Efs2023_CanDeleteDsvOrder,
        PfrForm_Efs2023_GetDsvOrdersTotalSums,
        PfrForm_Efs2023_GetSubdocsForTdRegistry,
        #endregion

        #endregion
        #region Solver

        #region Семпловые тестовые вызовы
        /// <summary>
        /// Solver operations begin here at 118 and the sample calls continue to 122.
        /// </summary>
        Solver_SampleQuery1,
        Solver_SampleQuery2,
        Solver_SampleQuery3,
        Solver_SampleQuery4,
        Solver_SampleQuery5,

        /// <summary>
        /// Value 123, which the SolverTest2 alias refers to.
        /// </summary>
        Solver_SampleQuery_ArtificalError,
        #endregion Семпловые тестовые вызовы

        #region Лицензии
        /// <summary>
        /// License operations, values 124 to 128.
        /// </summary>
        Solver_GetAllLics,
        Solver_ValidateLic,
        Solver_AddLics,
        Solver_InvalidatePlane,
        Solver_DeleteLics,
        #endregion Лицензии

        /// <summary>
        /// Values 129 to 133.
        /// </summary>
        Solver_SolvePeriodForDecoration,
        Solver_SolvePeriod,
        Solver_SolvePeriodAndDocument,
        Solver_GetMap,
        Solver_GetMainOrgsForMap,

        /// <summary>
        /// Value 134; document creation and sharing follow at 135 and 136, and the database anchor
        /// at 137.
        /// </summary>
        Solver_SolveDynamicsForDocument,

        Solver_SolveDocCreate,
        Solver_CheckAndRegisterSharing,

        Solver_GetDbAnchor,

        #region Разграничение прав доступа
        /// <summary>
        /// Permission system operations, values 138 to 140.
        /// </summary>
        Solver_SolvePermSys,
        Solver_SolveOperation,
        Solver_CheckForPermSystemActivation,
        #endregion

        #region Ноды-наблюдатели
        /// <summary>
        /// Values 141 and 142.
        /// </summary>
        Solver_GetAllSharingTokensList,
        Solver_DeleteSharingToken,
        #endregion Ноды-наблюдатели

        #region АСУ 145-И
        /// <summary>
        /// Values 143 and 144; Solver_CheckASUAnswer is the highest value in the enum.
        /// </summary>
        Solver_GetASUCode,
        Solver_CheckASUAnswer,
        #endregion АСУ 145-И
        #endregion Solver
        /// <summary>
        /// Each alias takes the value of the member it names, so aliases never change the numbering
        /// and can be reordered freely. A new member here without an initializer would get the
        /// previous member's value plus one. For example, appended after GetActiveWarrant (32) it
        /// would become 33 and equal PfrPerson_LoadPfrPerson. Because several names share one
        /// value, ToString may return any of them, so the printed name is not a stable key.
        /// </summary>
        NotDefined = None, SolverTest1 = Solver_SampleQuery1, SolverTest2 = Solver_SampleQuery_ArtificalError,
        SolverTest3 = Solver_SampleQuery3, SolverGetLics = Solver_GetAllLics, SolverValidateLic = Solver_ValidateLic,
        SolverAddLics = Solver_AddLics, SolverInvalidatePlane = Solver_InvalidatePlane, SolverDeleteLics = Solver_DeleteLics,
        SolverSolvePeriodForDecoration = Solver_SolvePeriodForDecoration, SolverSolvePeriod = Solver_SolvePeriod,
        SolverSolvePeriodAndDocument = Solver_SolvePeriodAndDocument, SolverGetMap = Solver_GetMap,
        SolverGetMainOrgsForMap = Solver_GetMainOrgsForMap, SolverSolveDynamicsForDocument = Solver_SolveDynamicsForDocument,
        SolverSolveDocumentCreate = Solver_SolveDocCreate, SolverCheckAndRegisterSharing = Solver_CheckAndRegisterSharing,
        SolverGetAllSharingTokens = Solver_GetAllSharingTokensList, SolverDeleteSharingToken = Solver_DeleteSharingToken,
        SolverGetDbAnchor = Solver_GetDbAnchor, SolverSolvePermSys = Solver_SolvePermSys, SolverSolveOperation = Solver_SolveOperation,
        SolverCheckForPermSystemActivation = Solver_CheckForPermSystemActivation, SolverASUGetCode = Solver_GetASUCode,
        SolverASUCheckAnswer = Solver_CheckASUAnswer,
        _Unknown = None,
        NotSpecified = None,
        // names the SQL Server catalogue (034) uses
        ArtificalError = SampleQuery_ArtificalError, SampleTableQuery = SampleQuery3, SampleQueryTwoTables = SampleQuery6, SampleDataListQuery = SampleQuery7,
        /// <summary>
        /// Each alias name only has to be unique within the enum, while the values repeat; the
        /// pairs are not kept in the order of the grouped members.
        /// </summary>
        ClearPartInBigDoc = BigDocQueries_ClearPart, ClearAloneEmptyRowInPart = BigDocQueries_ClearAloneEmptyLineInPart, IsPartEmpty = BigDocQueries_IsPartEmpty, FindPeriodByYearAndB2WMonth = Period_FindPeriodByYearAndB2WMonth,
        GetAllPeriodsList = Period_GetAllPeriodsList, GetExportFormatsOfAllForms = DocFormQueries_GetExportFormatsOfAllForms, GetTemplTypesList = DocFormQueries_GetAllTemplTypesList, GetTemplatesList = DocFormQueries_GetAllTemplatesList,
        LoadDocCells = DocQueries_LoadDocCells, GetDocsByPeriodAndAccStream = DocQueries_GetDocsByPeriodAndAccStream, GetYearCorrections = DocQueries_GetYearDocCorrections, GetPeriodCorrections = DocQueries_GetPeriodCorrections,
        GetActualDocInPeriod = DocQueries_GetActualDocInPeriod, GetDocsInfoInPeriodForImport = DocQueries_GetDocsInfoInPeriodForImport, FindExistingReportStream = Import_FindExistingReportStream, FindExistingReportStream2 = Import_FindExistingReportStream2,
        FindExistingDocument = Import_FindExistingDocument, GetCorrectionsContext = Import_GetCorrectionsContext, FindExistingTaxpayer = Import_FindExistingTaxpayer, GetMaximumInstanceNumber = Import_GetMaximumInstanceNumber,
        LoadPfrPerson = PfrPerson_LoadPfrPerson, SavePfrPerson = PfrPerson_SavePfrPerson, DeletePfrPerson = PfrPerson_DeletePfrPerson, GetPfrPersonInfoList = PfrPerson_GetPfrPersonsInfoList,
        CanDeletePfrPerson = PfrPerson_CanDeletePfrPerson, FindPfrPersonsByInn = PfrPerson_FindPfrPersonsByInn, FindPfrPersonsByCustomID = PfrPerson_FindPfrPersonsByCustomID, FindPfrPersonsByPassportDul = PfrPerson_FindPfrPersonsByPassport,
        FindPfrPersonsBySnils = PfrPerson_FindPfrPersonsBySnils, FindPfrPersonsByFio = PfrPerson_FindPfrPersonsByFio, GetPfrPersonDismissDate = PfrPerson_GetPfrPersonDismissDate, LinkPfrPersons = PfrPerson_LinkPfrPersons,
        UnlinkSubDocs = PfrPerson_UnlinkSubDocs, IsPfrPersonsUsedInDocs = PfrPerson_IsPfrPersonsUsedInDocs, UnlinkPfrPersons = PfrPerson_UnlinkPfrPersons, FindPfrPersonsUsedInDocumens = PfrPerson_FindPfrPersonsUsedInDocumens,
        DeletePfrPersons = PfrPerson_DeletePfrPersons, MergePfrPersons = PfrPerson_MergePfrPersons, FindOrCreatePersonForRawImport = PfrPerson_FindOrCreatePersonForRawImport, FindOrCreateVolume = PfrDoc_FindVolume,
        GetSubdocsList = PfrDoc_GetSubdocsList, GetSubdocCellsMax1 = PfrDoc_GetSubdocsListForEditor, GetSubdocCells = PfrDoc_GetSubdocCells, GetSubdocCellsBuffered = PfrDoc_GetSubdocCellsBuffered,
        GetSubdocsLightContentBuffered = PfrDoc_GetSubdocsLightContentBuffered, SetSubdocCells = PfrDoc_SetSubdocCells, InsertSubDoc = PfrDoc_InsertSubdoc, SaveSubDocCellsBuffered = PfrDoc_SaveSubDocCellsBuffered,
        DeleteSubDoc = PfrDoc_DeleteSubdoc, DeleteSubDocsWithTypes = PfrDoc_DeleteSubdocsWithTypes, DeleteAllSubDocs = PfrDoc_DeleteAllSubdocs, IsSubdocWithTypeExist = PfrDoc_IsSubdocWithTypeExist,
        GetFirstSubdocWithType = PfrDoc_GetFirstSubdocWithType, GetPersonsDismissInfo = PfrDoc_GetPersonsDismissInfo, GetDocsToCopyFrom = PfrDoc_GetDocsToCopyFrom, GetNonLinkedSubdocsStatistics = PfrDoc_GetNonLinkedSubdocsStatistics,
        GetPfrPersonsBySubdocsBuffered = PfrDoc_GetPfrPersonsBySubdocsBuffered, GetPersonPresenceInAdjustmentsChain = PfrDoc_GetPersonPresenceInAdjustmentsChain, CheckAndCorrectSequences = PfrDoc_CheckAndCorrectSequences, PfrFormsSetEndFormOptions = PfrForm_SetEndFormOptions,
        PfrFormsGetOneEndFormOptions = PfrForm_GetOneEndFormOptions, PfrFormsGetAllEndFormOptions = PfrForm_GetAllEndFormOptions, Ndfl2015GetAllSubDocs = PfrForm_GetAllActualSubDocs_InPeriodForPersons, Ndfl2015GetMaxSheetNum = PfrForm_Ndfl2015_GetMaxSheetNum,
        Ndfl2015GetMergePersonsInfos = PfrForm_Ndfl2015_GetMergePersonsInfos, Ndfl2021GetAllSubDocs = PfrForm_Ndfl2021_GetAllActualSubDocs, Ndfl2021GetMaxSheetNum = PfrForm_Ndfl2021_GetMaxSheetNum, Ndfl2021GetSheetNumsAndCorrNotes = PfrForm_Ndfl2021_GetSheetAndCorrectionNumForPerson,
        Ndfl2021CheckForSubdocsCollisions = PfrForm_Ndfl2021_CheckForSubdocsCollisions, Ndfl2022GetAllSubDocs = PfrForm_Ndfl2022_GetAllActualSubDocs, Ndfl2022GetMaxSheetNum = PfrForm_Ndfl2022_GetMaxSheetNum, Ndfl2022GetSheetNumsAndCorrNotes = PfrForm_Ndfl2022_GetSheetAndCorrectionNumForPerson,
        Ndfl2022CheckForSubdocsCollisions = PfrForm_Ndfl2022_CheckForSubdocsCollisions, Ndfl2022GetInfoForReestr = PfrForm_Ndfl2022_GetInfoForReestr, Ndfl2024GetAllSubDocs = PfrForm_Ndfl2024_GetAllActualSubDocs, Ndfl2024GetMaxSheetNum = PfrForm_Ndfl2024_GetMaxSheetNum,
        Ndfl2024GetSheetNumsAndCorrNotes = PfrForm_Ndfl2024_GetSheetAndCorrectionNumForPerson, Ndfl2024CheckForSubdocsCollisions = PfrForm_Ndfl2024_CheckForSubdocsCollisions, Ndfl2024GetInfoForReestr = PfrForm_Ndfl2024_GetInfoForReestr, Rsv2017CalcPersonPastSums = PfrForm_Rsv2017_CalcPersonPastSums,
        Rsv2017GetNewSheetAndCorrNum = PfrForm_Rsv2017_GetNewSheetAndCorrNum, Rsv2017GetStartSheetNumForRenumbering = PfrForm_Rsv2017_GetStartSheetNumForRenumbering, Rsv2017GetAllActualSubDocs = PfrForm_Rsv2017_GetRsvAllActualSubDocs, Rsv2020CalcPersonPastSums = PfrForm_Rsv2020_CalcPersonPastSums,
        Rsv2020GetAllActualSubDocs = PfrForm_Rsv2020_GetRsvAllActualSubDocs, Rsv2020GetPreceededCorrectedSubDoc = PfrForm_Rsv2020_GetPreceededCorrectedSubDoc, Rsv2022CalcPersonPastSums = PfrForm_Rsv2022_CalcPersonPastSums, Rsv2022GetAllActualSubDocs = PfrForm_Rsv2022_GetRsvAllActualSubDocs,
        Rsv2022GetPreceededCorrectedSubDoc = PfrForm_Rsv2022_GetPreceededCorrectedSubDoc, Rsv2023CalcPersonPastSums = PfrForm_Rsv2023_CalcPersonPastSums, Rsv2023GetAllActualSubDocs = PfrForm_Rsv2023_GetRsvAllActualSubDocs, Rsv2023GetAllActualSubDocs_InPeriodForPersons = PfrForm_Rsv2023_GetRsvAllActualSubDocs_InPeriodForPersons,
        Rsv2023GetPreceededCorrectedSubDoc = PfrForm_Rsv2023_GetPreceededCorrectedSubDoc, Rsv2025CalcPersonPastSums = PfrForm_Rsv2025_CalcPersonPastSums, Rsv2025GetAllActualSubDocs = PfrForm_Rsv2025_GetRsvAllActualSubDocs, Rsv2025GetAllActualSubDocs_InPeriodForPersons = PfrForm_Rsv2025_GetRsvAllActualSubDocs_InPeriodForPersons,
        Rsv2025GetPreceededCorrectedSubDoc = PfrForm_Rsv2025_GetPreceededCorrectedSubDoc, Rsv2026CalcPersonPastSums = PfrForm_Rsv2026_CalcPersonPastSums, Rsv2026GetAllActualSubDocs = PfrForm_Rsv2026_GetRsvAllActualSubDocs, Rsv2026GetAllActualSubDocs_InPeriodForPersons = PfrForm_Rsv2026_GetRsvAllActualSubDocs_InPeriodForPersons,
        Rsv2026GetPreceededCorrectedSubDoc = PfrForm_Rsv2026_GetPreceededCorrectedSubDoc, Efs2023_CanDeleteDsvOrder = PfrForm_Efs2023_CanDeleteDsvOrder, Efs2023_GetDsvOrdersTotalSums = PfrForm_Efs2023_GetDsvOrdersTotalSums, Efs2023_GetSubdocsForTdRegistry = PfrForm_Efs2023_GetSubdocsForTdRegistry,
        GetAllReportStreamTypes = ReportStream_GetAllReportStreamTypes, GetReportStreamsWithGiin = ReportStream_GetReportStreamsWithGiin, GetReportStreamsWithType = ReportStream_GetReportStreamsWithType, GetActiveWarrant = Warrant_GetActiveWrrant,
    }
}
