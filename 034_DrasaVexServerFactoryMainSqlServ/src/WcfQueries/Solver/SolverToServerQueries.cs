/*
 * Serves the solver's requests on the server by implementing each member of the solver-to-server
 * interface explicitly. Most members build a fresh query context through CreateWcfQueryContext and
 * forward their arguments unchanged to the static SolverQueries, DocFormQueries or PeriodQueries
 * helpers, returning whatever those give back. The three period lookups differ: they pass null to
 * PeriodQueries instead of a context and convert the result through ToPeriodInfo. GetUnifiedTime
 * runs no query and answers from the CommonQueries clock helpers.
 */
using System;
using System.Collections.Generic;

namespace DrasaVex.Server.Factory.Main.SqlServer.WcfQueries.Solver
{
    // ReSharper disable once InconsistentNaming

    /// <summary> Реализация интерфейсной прослойки (на сервере): Solver -> Server. </summary>
    /// <remarks>
    ///  Не содержит состояния (его нельзя сделать иначе).
    /// </remarks>
    // ReSharper disable once UnusedMember.Global

    public class SolverToServerQueries : DrasaVex.Domain.Solver.ISolverToServerQueries
    { // класс один на все возможные соединения, не храним
        // reSharper restore InconsistentNaming
        #region private

        private static IWcfQueryContext CreateWcfQueryContext()
        {
            // A new context is built on every call and nothing is cached, so each forwarded query
            // gets its own context and, through it, its own database manager.
            return new WcfQueryDispatcher.WcfQueryContext();
        }

        #endregion //private

        #region implemented interface

        /// <summary>
        /// Explicit implementation: this method and every one below can be reached only through an
        /// ISolverToServerQueries reference, not through a SolverToServerQueries variable.
        /// </summary>
        List<Domain.QueryRecords.Solver.SolvRecord> DrasaVex.Domain.Solver.ISolverToServerQueries.GetAllRecords()
        {
            return SolverQueries.GetAllRecords(CreateWcfQueryContext());
        }

        bool DrasaVex.Domain.Solver.ISolverToServerQueries.AddRecord(Domain.QueryRecords.Solver.SolvRecord aRecord)
        {
            return SolverQueries.AddRecord(CreateWcfQueryContext(), aRecord);
        }

        int DrasaVex.Domain.Solver.ISolverToServerQueries.AddRecords(List<Domain.QueryRecords.Solver.SolvRecord> aRecords)
        {
            // The returned count is whatever SolverQueries.AddRecords reports; nothing here
            // compares it with aRecords.Count.
            return SolverQueries.AddRecords(CreateWcfQueryContext(), aRecords);
        }

        void DrasaVex.Domain.Solver.ISolverToServerQueries.DeleteRecord(Guid aID)
        {
            SolverQueries.DeleteRecord(CreateWcfQueryContext(), aID);
        }

        void DrasaVex.Domain.Solver.ISolverToServerQueries.DeleteRecords(List<Guid> aIDs)
        {
            SolverQueries.DeleteRecords(CreateWcfQueryContext(), aIDs);
        }

        bool DrasaVex.Domain.Solver.ISolverToServerQueries.HasUniqueHash(string aUniqueHash)
        {
            return SolverQueries.HasUniqueHash(CreateWcfQueryContext(), aUniqueHash);
        }

        int DrasaVex.Domain.Solver.ISolverToServerQueries.GetSharingCount(Guid aReportStreamID, int aYear, int aMonthID, int aGrp, string aExcludeToken, double aSeekRange)
        {
            // aExcludeToken and aSeekRange are passed through untouched, and their handling is
            // decided inside SolverQueries.GetSharingCount.
            return SolverQueries.GetSharingCount(CreateWcfQueryContext(), aReportStreamID, aYear, aMonthID, aGrp, aExcludeToken, aSeekRange);
        }

        void DrasaVex.Domain.Solver.ISolverToServerQueries.RegisterSharingEvent(Guid aReportStreamID, int aYear, int aMonthID, int aGrp, string aToken)
        {
            SolverQueries.RegisterSharingEvent(CreateWcfQueryContext(), aReportStreamID, aYear, aMonthID, aGrp, aToken);
        }

        List<Tuple<string, DateTime>> DrasaVex.Domain.Solver.ISolverToServerQueries.GetSharingList(Guid aReportStreamID, int aYear, int aMonthID, int aGrp, double aSeekRange)
        {
            return SolverQueries.GetSharingList(CreateWcfQueryContext(), aReportStreamID, aYear, aMonthID, aGrp, aSeekRange);
        }

        List<Tuple<string, DateTime>> DrasaVex.Domain.Solver.ISolverToServerQueries.GetAllSharingTokensList()
        {
            return SolverQueries.GetAllSharingTokensList(CreateWcfQueryContext());
        }

        void DrasaVex.Domain.Solver.ISolverToServerQueries.DeleteSharingToken(string aToken)
        {
            SolverQueries.DeleteSharingToken(CreateWcfQueryContext(), aToken);
        }

        DateTime DrasaVex.Domain.Solver.ISolverToServerQueries.GetUnifiedTime(bool aDateOnly)
        {
            // No database query here: a true aDateOnly returns the value of UnifiedTodayDate, and
            // false returns the full timestamp from UnifiedNowDateTime.
            return aDateOnly ? Util.CommonQueries.UnifiedTodayDate() : Util.CommonQueries.UnifiedNowDateTime();
        }

        CoreLib.Data.OiDataTable DrasaVex.Domain.Solver.ISolverToServerQueries.GetAccStreamsForSolver()
        {
            return SolverQueries.GetAccStreamsForSolver(CreateWcfQueryContext());
        }

        CoreLib.Data.OiDataTable DrasaVex.Domain.Solver.ISolverToServerQueries.GetAccStreamsForMapSolver()
        {
            return SolverQueries.GetAccStreamsForMapSolver(CreateWcfQueryContext());
        }

        CoreLib.Data.OiDataTable DrasaVex.Domain.Solver.ISolverToServerQueries.GetMainOrgsForMapSolver()
        {
            return SolverQueries.GetMainOrgsForMapSolver(CreateWcfQueryContext());
        }

        DrasaVex.Domain.Solver.PeriodInfo DrasaVex.Domain.Solver.ISolverToServerQueries.GetPeriodInfo(Guid aPeriodID)
        {
            // PeriodQueries gets null in place of a query context here and in the two period
            // methods below.
            return ToPeriodInfo(PeriodQueries.GetPeriodInfo(null, aPeriodID));
        }

        DrasaVex.Domain.Solver.PeriodInfo DrasaVex.Domain.Solver.ISolverToServerQueries.GetPeriodByYearAndMonth(int aYear, Domain.Enums.B2WMonth aMonthID)
        {
            return ToPeriodInfo(PeriodQueries.GetPeriodByYearAndMonth(null, aYear, aMonthID));
        }

        DrasaVex.Domain.Solver.PeriodInfo DrasaVex.Domain.Solver.ISolverToServerQueries.GetGlobalOtherPeriod()
        {
            return ToPeriodInfo(PeriodQueries.GetGlobalOtherPeriod(null));
        }

        /// <summary> Преобразует аргумент в значение; null-input дает null-output </summary>
        private static DrasaVex.Domain.Solver.PeriodInfo ToPeriodInfo(PeriodQueries.TPeriodItem aSrc)
        {
            // Callers of the three period methods must therefore check for null rather than for an
            // empty PeriodInfo.
            if (aSrc == null)
                return null;
            else
            {
                // Only five fields are copied: ID, Year, MonthID, BegDate and EndDate; nothing
                // else on TPeriodItem reaches the caller.
                return new DrasaVex.Domain.Solver.PeriodInfo()
                {
                    ID = aSrc.ID,
                    Year = aSrc.Year,
                    MonthID = aSrc.MonthID,
                    BegDate = aSrc.BegDate,
                    EndDate = aSrc.EndDate,
                };
            }
        }

        CoreLib.Data.OiDataTable DrasaVex.Domain.Solver.ISolverToServerQueries.GetTemplTypesList()
        {
            return DocFormQueries.GetTemplTypesList(CreateWcfQueryContext());
        }

        CoreLib.Data.OiDataTable DrasaVex.Domain.Solver.ISolverToServerQueries.GetTemplatesList()
        {
            return DocFormQueries.GetTemplatesList(CreateWcfQueryContext());
        }

        CoreLib.Data.OiDataTable DrasaVex.Domain.Solver.ISolverToServerQueries.GetTemplatesFoldersList()
        {
            return DocFormQueries.GetTemplatesFoldersList(CreateWcfQueryContext());
        }

        CoreLib.Data.OiDataTable DrasaVex.Domain.Solver.ISolverToServerQueries.GetAllPeriodsList()
        {
            return PeriodQueries.GetAllPeriodsList(CreateWcfQueryContext());
        }

        int DrasaVex.Domain.Solver.ISolverToServerQueries.GetDocTypesCountInPeriod(Guid aReportStreamID, Guid aPeriodID, Guid? aExcludeDocTypeID)
        {
            return SolverQueries.GetDocTypesCountInPeriod(CreateWcfQueryContext(), aReportStreamID, aPeriodID, aExcludeDocTypeID);
        }

        string DrasaVex.Domain.Solver.ISolverToServerQueries.GetDbAnchor(bool aCreateIfNotExists)
        {
            // aCreateIfNotExists is forwarded as is, so whether an anchor gets created is decided
            // inside SolverQueries.GetDbAnchor.
            return SolverQueries.GetDbAnchor(CreateWcfQueryContext(), aCreateIfNotExists);
        }

        bool DrasaVex.Domain.Solver.ISolverToServerQueries.GetDocInfo(
            Guid aDocID, 
            out Guid rAccStreamID, 
            out Guid rPeriodID, 
            out int rPeriodYear, 
            out DrasaVex.Domain.Enums.B2WMonth rPeriodMonth,
            out Guid rTemplateID, 
            out Guid rTemplTypeID)
        {
            // The bool result and all six out values are exactly what SolverQueries.GetDocInfo
            // produced; nothing is checked or defaulted here.
            return SolverQueries.GetDocInfo(CreateWcfQueryContext(), aDocID, out rAccStreamID, out rPeriodID, out rPeriodYear, out rPeriodMonth, out rTemplateID, out rTemplTypeID);
        }

        void DrasaVex.Domain.Solver.ISolverToServerQueries.SetActivationOfPermSystem(bool aActivate)
        {
            SolverQueries.SetActivationOfPermSystem(CreateWcfQueryContext(), aActivate);
        }

        bool DrasaVex.Domain.Solver.ISolverToServerQueries.IsPermSystemActive()
        {
            return SolverQueries.IsPermSystemActive(CreateWcfQueryContext());
        }

        int DrasaVex.Domain.Solver.ISolverToServerQueries.GetDocTypesCountForTaxmon(Guid aAccStreamID, Guid aPeriodID, Guid? aExcludeTemplTypeID, bool aForImnsFolder)
        {
            // A null aExcludeTemplTypeID is forwarded as null, and aForImnsFolder is passed
            // through untouched.
            return SolverQueries.GetDocTypesCountForTaxmon(CreateWcfQueryContext(), aAccStreamID, aPeriodID, aExcludeTemplTypeID, aForImnsFolder);
        }

        #endregion //implemented interface

    } // class SolverToServerQueries

} // namespace DrasaVex.Server.Factory.Main.SqlServer.WcfQueries.Solver
