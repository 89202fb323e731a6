/*
 * Maps each solver QueryType to a caller object that wraps one static query method, so the WCF
 * portal can dispatch by query number. The map is built once, when the class is first used, and
 * the same instance serves every request. Queries fall into test samples, licence list management,
 * period and document solving, sharing tokens, the database anchor, permission-system checks and
 * the code and answer exchange. Each entry's FunctionCaller or MethodCaller type arguments are
 * tied to the signature of the method it wraps.
 */
using System;
using System.Collections.Generic;
using DrasaVex.Domain.WcfServer;
using DrasaVex.CoreLib.Data;
using DrasaVex.Domain.GenericQueries;
using DrasaVex.Domain.QueryRecords.Solver;
using DrasaVex.Server.Solver.Server;

namespace DrasaVex.Server.Solver.WcfQueryDispatcher
{
	internal static class Catalogue
	{
		/// <summary>
		/// Collection initializers call Add. A repeated QueryType key would therefore throw while
		/// the class is being initialized, and every later dispatch through Catalogue would then
		/// fail.
		/// </summary>
		private static readonly Dictionary<QueryType, IWcfQueryCaller> fCatalogue =
			new Dictionary<QueryType, IWcfQueryCaller>()
		{
			{QueryType.SolverTest1, WcfQueryCallers.FunctionCaller<string, string>(SampleQueries.SampleQuery1)},
			{QueryType.SolverTest2, WcfQueryCallers.FunctionCaller<string, string>(SampleQueries.ArtificalError)},
			{QueryType.SolverTest3, WcfQueryCallers.FunctionCaller<int, OiDataTable>(SampleQueries.SampleQuery3)},

			{QueryType.SolverGetLics, WcfQueryCallers.FunctionCaller<bool, List<SolvRecord>>(LicsQueries.GetAllLics)},
			{QueryType.SolverValidateLic, WcfQueryCallers.FunctionCaller<SolvRecord, SolvRecord>(LicsQueries.ValidateLic)},
			{QueryType.SolverAddLics, WcfQueryCallers.FunctionCaller<List<SolvRecord>, int>(LicsQueries.AddLics)},
			{QueryType.SolverInvalidatePlane, WcfQueryCallers.MethodCaller(LicsQueries.InvalidatePlane)},
			{QueryType.SolverDeleteLics, WcfQueryCallers.MethodCaller<List<Guid>>(LicsQueries.DeleteLics)},


			{QueryType.SolverSolvePeriodForDecoration, WcfQueryCallers.FunctionCaller<TrSolvRequestData, TrSolvResponse>(SolvQueries.SolvePeriodForDecoration)},
			{QueryType.SolverSolvePeriod, WcfQueryCallers.FunctionCaller<TrSolvRequestData, TrSolvResponse>(SolvQueries.SolvePeriod)},
			{QueryType.SolverSolvePeriodAndDocument, WcfQueryCallers.FunctionCaller<TrSolvRequestData, TrSolvResponse>(SolvQueries.SolvePeriodAndDocument)},
            {QueryType.SolverGetMap, WcfQueryCallers.FunctionCaller<List<int>, LMapStorage>(SolvQueries.GetMap)},
            {QueryType.SolverGetMainOrgsForMap, WcfQueryCallers.FunctionCaller<OiDataTable>(SolvQueries.GetMainOrgsForMap)},
            {QueryType.SolverSolveDynamicsForDocument, WcfQueryCallers.FunctionCaller<TrSolvRequestData, TrSolvDynResponse>(SolvQueries.SolveDynamicsForDocument)},
            {QueryType.SolverSolveDocumentCreate, WcfQueryCallers.FunctionCaller<TrSolvRequestData, TrSolvOperResponse>(SolvQueries.SolveDocCreate)},
            
            {QueryType.SolverCheckAndRegisterSharing, WcfQueryCallers.FunctionCaller<TrSolvRequestData, TrSolvSharingResponse>(SolvQueries.CheckAndRegisterSharing)},
            {QueryType.SolverGetAllSharingTokens, WcfQueryCallers.FunctionCaller<List<Tuple<string, DateTime>>>(SolvQueries.GetAllSharingTokensList)},
            {QueryType.SolverDeleteSharingToken, WcfQueryCallers.MethodCaller<string>(SolvQueries.DeleteSharingToken)},

            {QueryType.SolverGetDbAnchor, WcfQueryCallers.FunctionCaller<bool, string>(SolvQueries.GetDbAnchor)},
            {QueryType.SolverSolvePermSys, WcfQueryCallers.FunctionCaller<TrSolvPermSysResponse>(SolvQueries.SolvePermSys)},

            {QueryType.SolverSolveOperation, WcfQueryCallers.FunctionCaller<TrSolvRequestData, TrSolvOperResponse>(SolvQueries.SolveOperation)},
            {QueryType.SolverCheckForPermSystemActivation, WcfQueryCallers.FunctionCaller<int>(SolvQueries.CheckForPermSystemActivation)},

            {QueryType.SolverASUGetCode, WcfQueryCallers.FunctionCaller<string>(SolvQueries.GetASUCode)},
            {QueryType.SolverASUCheckAnswer, WcfQueryCallers.FunctionCaller<string, string, bool>(SolvQueries.CheckASUAnswer)},
        
        };

		/// <summary>
		/// Returns the shared dictionary itself, not a copy, so any change a caller makes alters
		/// dispatch for all later requests.
		/// </summary>
		internal static Dictionary<QueryType, IWcfQueryCaller> GetWcfQueryCallers()
		{
			return fCatalogue;
		}

	}
}
