using DrasaVex.Domain.QueryRecords.Pfr;
using DrasaVex.Domain.QueryRecords.Solver;

namespace DrasaVex.Domain.GenericQueries
{
    public enum QueryType
    {
        None,

        #region Семпловые тестовые вызовы
        SampleQuery1,
        SampleQuery2,
        SampleQuery3,
        SampleQuery4,
        SampleQuery5,

        SampleQuery_ArtificalError,

        SampleQuery6,
        SampleQuery7,
        #endregion Семпловые тестовые вызовы

        #region Работа с большими типами данных

        BigDocQueries_ClearPart,
        BigDocQueries_ClearAloneEmptyLineInPart,
        BigDocQueries_IsPartEmpty,
        #endregion Работа с большими типами данных

        #region Queries для документов

        DocQueries_LoadDocCells,
        DocQueries_GetDocsByPeriodAndAccStream,
        DocQueries_GetYearDocCorrections,
        DocQueries_GetPeriodCorrections,
        DocQueries_GetActualDocInPeriod,
        DocQueries_GetDocsInfoInPeriodForImport,
        #endregion

        #region Работа с шаблонами (в духе получения списков)
        DocFormQueries_GetExportFormatsOfAllForms,
        DocFormQueries_GetAllTemplTypesList,
        DocFormQueries_GetAllTemplatesList,
        #endregion

        #region Работа с информацией о потоках отчетности
        ReportStream_GetAllReportStreamTypes,
        ReportStream_GetReportStreamsWithGiin,
        ReportStream_GetReportStreamsWithType,
        #endregion

        #region Работа с периодами
        Period_FindPeriodByYearAndB2WMonth,
        Period_GetAllPeriodsList,
        #endregion

        #region Работа с типа Импорт

        Import_FindExistingReportStream,
        Import_FindExistingReportStream2,

        Import_FindExistingDocument,
        Import_GetCorrectionsContext,

        Import_FindExistingTaxpayer,
        Import_GetMaximumInstanceNumber,
        #endregion Работа с типа Импорт

        #region Работа с доверенностями
        Warrant_GetActiveWrrant,
        #endregion

        #region Работа с типом ПФРПерсона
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

        PfrPerson_FindMergingCandidate,
        PfrPerson_GetPfrPersonDismissDate,
        PfrPerson_LinkPfrPersons,
        PfrPerson_UnlinkSubDocs,
        PfrPerson_IsPfrPersonsUsedInDocs,
        PfrPerson_UnlinkPfrPersons,

        PfrPerson_FindPfrPersonsUsedInDocumens,
        PfrPerson_DeletePfrPersons,

        #region Группа методов для проверки и ремонта связи

        PfrPerson_MergePfrPersons,
        #endregion
        PfrPerson_FindOrCreatePersonForRawImport,
        #endregion

        #region Работа с типом ПФРДокумент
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

        PfrForm_SetEndFormOptions,
        PfrForm_GetOneEndFormOptions,
        PfrForm_GetAllEndFormOptions,
        PfrForm_GetAllActualSubDocs_InPeriodForPersons,

        #region Ндфл-2 (РАЗНЫЕ версии)
        PfrForm_Ndfl2015_GetMaxSheetNum,
        PfrForm_Ndfl2015_GetMergePersonsInfos,
        #endregion  Ндфл-2 (РАЗНЫЕ версии)

        #region Рсв-2017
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
        PfrForm_Efs2023_CanDeleteDsvOrder,
        PfrForm_Efs2023_GetDsvOrdersTotalSums,
        PfrForm_Efs2023_GetSubdocsForTdRegistry,
        #endregion

        #endregion
        #region Solver

        #region Семпловые тестовые вызовы
        Solver_SampleQuery1,
        Solver_SampleQuery2,
        Solver_SampleQuery3,
        Solver_SampleQuery4,
        Solver_SampleQuery5,

        Solver_SampleQuery_ArtificalError,
        #endregion Семпловые тестовые вызовы

        #region Лицензии
        Solver_GetAllLics,
        Solver_ValidateLic,
        Solver_AddLics,
        Solver_InvalidatePlane,
        Solver_DeleteLics,
        #endregion Лицензии

        Solver_SolvePeriodForDecoration,
        Solver_SolvePeriod,
        Solver_SolvePeriodAndDocument,
        Solver_GetMap,
        Solver_GetMainOrgsForMap,

        Solver_SolveDynamicsForDocument,

        Solver_SolveDocCreate,
        Solver_CheckAndRegisterSharing,

        Solver_GetDbAnchor,

        #region Разграничение прав доступа
        Solver_SolvePermSys,
        Solver_SolveOperation,
        Solver_CheckForPermSystemActivation,
        #endregion

        #region Ноды-наблюдатели
        Solver_GetAllSharingTokensList,
        Solver_DeleteSharingToken,
        #endregion Ноды-наблюдатели

        #region АСУ 145-И
        Solver_GetASUCode,
        Solver_CheckASUAnswer,
        #endregion АСУ 145-И
        #endregion Solver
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
    }
}
