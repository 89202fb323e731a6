/*
 * Declares contracts for the solver and its data access, with no implementation. A factory hands
 * out the engine and request objects. The engine reports its last error and caption and can
 * invalidate its caches, while requests answer permission, dynamics-limit and sharing questions.
 * ISolverToServerQueries groups record, sharing-token, period, template and document lookups. Most
 * request checks come in overloads that either name a document directly or name a report stream
 * with a period, given either by ID or by year and month.
 */
using System;
using System.Collections.Generic;
using DrasaVex.CoreLib.Data;
using DrasaVex.Domain.QueryRecords.Solver;

namespace DrasaVex.Domain.Solver
{
    public interface ISolverFactory
    {
        ISolverRequest NewRequest();
        ISolverEngine GetEngine();
    }

    public interface ISolverEngine
    {
        /// <summary>
        /// LastError and LastCaption are read-only here, and the interface offers no way to clear
        /// them.
        /// </summary>
        string LastError { get; }
        string LastCaption { get; }

        bool IsEngineEnabled();
        /// <summary>
        /// This differs from ISolverToServerQueries.GetDbAnchor, which takes only the create flag,
        /// so an implementer must provide both signatures separately.
        /// </summary>
        string GetDbAnchor(bool aCreateIfNotExists, bool aMakeFine);

        void InvalidateSolverCaches();
    }

    public interface ISolverToServerQueries
    {
        //routines for solver services

        List<SolvRecord> GetAllRecords();
        bool AddRecord(SolvRecord aRecord);

        int AddRecords(List<SolvRecord> aRecords);
        void DeleteRecord(Guid aID);
        void DeleteRecords(List<Guid> aIDs);
        bool HasUniqueHash(string aUniqueHash);

        /// <summary>
        /// The sharing methods all key on the same report stream, year, month and group values.
        /// aSeekRange is a double whose unit the interface does not fix.
        /// </summary>
        int GetSharingCount(Guid aReportStreamID, int aYear, int aMonthID, int aGrp, string aExcludeToken, double aSeekRange);
        void RegisterSharingEvent(Guid aReportStreamID, int aYear, int aMonthID, int aGrp, string aToken);

        List<Tuple<string, DateTime>> GetSharingList(Guid aReportStreamID, int aYear, int aMonthID, int aGrp, double aSeekRange);
        List<Tuple<string, DateTime>> GetAllSharingTokensList();
        void DeleteSharingToken(string aToken);

        DateTime GetUnifiedTime(bool aDateOnly);

        OiDataTable GetAccStreamsForSolver();
        OiDataTable GetAccStreamsForMapSolver();
        OiDataTable GetMainOrgsForMapSolver();

        PeriodInfo GetPeriodInfo(Guid aPeriodID);
        PeriodInfo GetPeriodByYearAndMonth(int aYear, DrasaVex.Domain.Enums.B2WMonth aMonthID);
        PeriodInfo GetGlobalOtherPeriod();

        /// <summary>
        /// Returns a bool alongside six out values. C# requires an implementation to assign every
        /// out parameter even when it returns false.
        /// </summary>
        bool GetDocInfo(Guid aDocID, out Guid rAccStreamID, out Guid rPeriodID, out int rPeriodYear, out Enums.B2WMonth rPeriodMonth, out Guid rTemplateID, out Guid rTemplTypeID);
        OiDataTable GetTemplTypesList();
        OiDataTable GetTemplatesList();
        OiDataTable GetTemplatesFoldersList();
        OiDataTable GetAllPeriodsList();
        /// <summary>
        /// aExcludeDocTypeID is nullable, so callers may pass null instead of an ID.
        /// </summary>
        int GetDocTypesCountInPeriod(Guid aReportStreamID, Guid aPeriodID, Guid? aExcludeDocTypeID);
        string GetDbAnchor(bool aCreateIfNotExists);
        void SetActivationOfPermSystem(bool aActivate);
        bool IsPermSystemActive();

        int GetDocTypesCountForTaxmon(Guid aAccStreamID, Guid aPeriodID, Guid? aExcludeTemplTypeID, bool aForImnsFolder);
    }

    public interface ISolverRequest
    {
        bool CanCreateDocument(Guid aReportStreamID, Guid aPeriodID, Guid aTemplateID);
        bool CanCreateDocument(Guid aReportStreamID, int aYear, Enums.B2WMonth aMonthID, Guid aTemplateID);

        Enums.SolvPower SolvePeriodForDecoration(Guid aReportStreamID, Guid aPeriodID);
        Enums.SolvPower SolvePeriodForDecoration(Guid aReportStreamID, int aYear, Enums.B2WMonth aMonthID);

        bool SilentMode { get; }

        string ErrorMessage { get; }
        string ErrorCaption { get; }

        //dynamics limits for document
        TrSolvDynResponse GetDynamicsLimits(Guid aDocID);
        TrSolvDynResponse GetDynamicsLimits(Guid aReportStreamID, Guid aPeriodID, Guid aTemplateID);
        TrSolvDynResponse GetDynamicsLimits(Guid aReportStreamID, int aYear, Enums.B2WMonth aMonthID, Guid aTemplateID);

        //pfr dynamics limits for document
        int GetPfrWorkersLimit(Guid aDocID);
        int GetPfrWorkersLimit(Guid aReportStreamID, Guid aPeriodID, Guid aTemplateID);
        int GetPfrWorkersLimit(Guid aReportStreamID, int aYear, Enums.B2WMonth aMonthID, Guid aTemplateID);

        //sharing
        bool CheckAndRegisterSharing(Guid aDocID, string aUToken);
        bool CheckAndRegisterSharing(Guid aReportStreamID, Guid aPeriodID, Guid aTemplateID, string aUToken);

        //permissions
        bool IsPermSysLicActive();
        Enums.SolvPermSysPower IsPermSysLicActiveEx();

        bool IsOperationAllowedForDocument(Guid aDocID, Enums.SolvOperation aOperation);
        bool IsOperationAllowedForDocument(Guid aDocID, Enums.SolvOperation aOperation, int aSheet, int aRow, int aCol);
        int CheckForPermActivation();
    }
}
