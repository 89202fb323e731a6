/*
 * Static wrappers that send requests to the solver through WcfQuerier's solver-specific entry
 * points rather than the general ones the other query classes use. Most take a single
 * TrSolvRequestData and return a response type for the operation asked for. Some calls pass their
 * arguments directly instead of in an object array. Sharing tokens arrive as token/time pairs and
 * are turned into records before being returned.
 */
using System;
using System.Collections.Generic;

using DrasaVex.Domain.GenericQueries;
using DrasaVex.Domain.QueryRecords.Solver;
using DrasaVex.Domain.WcfQueries.Base;

using System.Linq;

using DrasaVex.CoreLib.Data;

namespace DrasaVex.Domain.Queries
{
	/// <summary>
	/// The constructors mirror the other query shells, but every method here is static and none
	/// uses the base Client.
	/// </summary>
	public class WcfSolverQueries : WcfShellBase
	{
		public WcfSolverQueries() { }
		public WcfSolverQueries(WcfQuerier aClientToShare) : base(aClientToShare) { }

		public static String SampleQuery1_Solo(String aParam)
		{
			return WcfQuerier.StaticSolverFunctionCall<String>(QueryType.Solver_SampleQuery1, new object[] { aParam });
		}

		public static String SampleArtrificalError_Solo(String aParam)
		{
			return WcfQuerier.StaticSolverFunctionCall<String>(QueryType.Solver_SampleQuery_ArtificalError, new object[] { aParam });
		}


		/// <summary>
		/// The three period-solving calls share one request type and differ only in the query type
		/// they send.
		/// </summary>
		public static TrSolvResponse SolvePeriodForDecoration(TrSolvRequestData aRequest)
		{
			return WcfQuerier.StaticSolverFunctionCall<TrSolvResponse>(QueryType.Solver_SolvePeriodForDecoration, aRequest);
		}

		public static TrSolvResponse SolvePeriod(TrSolvRequestData aRequest)
		{
			return WcfQuerier.StaticSolverFunctionCall<TrSolvResponse>(QueryType.Solver_SolvePeriod, aRequest);
		}

		public static TrSolvResponse SolvePeriodAndDocument(TrSolvRequestData aRequest)
		{
			return WcfQuerier.StaticSolverFunctionCall<TrSolvResponse>(QueryType.Solver_SolvePeriodAndDocument, aRequest);
		}

		/// <summary>
		/// The year list is sent as the only argument and the reply comes back as an LMapStorage.
		/// </summary>
		public static LMapStorage GetMap(List<int> aYears)
		{
			return WcfQuerier.StaticSolverFunctionCall<LMapStorage>(QueryType.Solver_GetMap, aYears);
		}

		public static OiDataTable GetMailOrgsForMap()
		{
			return WcfQuerier.StaticSolverFunctionCall<OiDataTable>(QueryType.Solver_GetMainOrgsForMap);
		}

		/// <summary>
		/// Returns nothing; the caller gets no confirmation beyond the call completing.
		/// </summary>
		public static void InvalidatePlane()
		{
			WcfQuerier.StaticSolverMethodCall(QueryType.Solver_InvalidatePlane);
		}

		public static TrSolvDynResponse SolveDynamicsForDocument(TrSolvRequestData aRequest)
		{
			return WcfQuerier.StaticSolverFunctionCall<TrSolvDynResponse>(QueryType.Solver_SolveDynamicsForDocument, aRequest);
		}

		public static TrSolvOperResponse SolveDocCreate(TrSolvRequestData aRequest)
		{
			return WcfQuerier.StaticSolverFunctionCall<TrSolvOperResponse>(QueryType.Solver_SolveDocCreate, aRequest);
		}

		public static TrSolvSharingResponse CheckAndRegisterSharing(TrSolvRequestData aRequest)
		{
			return WcfQuerier.StaticSolverFunctionCall<TrSolvSharingResponse>(QueryType.Solver_CheckAndRegisterSharing, aRequest);
		}

		/// <summary>
		/// A null reply is turned into an empty list, so callers can always iterate the result;
		/// otherwise each pair becomes a record with Item1 as Token and Item2 as Time, keeping the
		/// server's order.
		/// </summary>
		public static List<TrSolvSharingResponse_UserRec> GetAllSharingTokensList()
		{
			var rq = WcfQuerier.StaticSolverFunctionCall<List<Tuple<string, DateTime>>>(QueryType.Solver_GetAllSharingTokensList);
			if (rq == null)
				return new List<TrSolvSharingResponse_UserRec>();
			else
			{
				var rr = rq.Select(x => new TrSolvSharingResponse_UserRec() { Token = x.Item1, Time = x.Item2 }).ToList();
				return rr;
			}
		}

		public static void DeleteSharingToken(string aToken)
		{
			WcfQuerier.StaticSolverMethodCall(QueryType.Solver_DeleteSharingToken, aToken);
		}

		public static string GetASUCode()
		{
			return WcfQuerier.StaticSolverFunctionCall<string>(QueryType.Solver_GetASUCode);
		}

		public static bool CheckASUAnswer(string aCode, string aAnswer)
		{
			// Code and answer are passed as two separate arguments, in that order.
			return WcfQuerier.StaticSolverFunctionCall<bool>(QueryType.Solver_CheckASUAnswer, aCode, aAnswer);
		}

		public static string GetDbAnchor(bool aCreateIfNotExists)
		{
			return WcfQuerier.StaticSolverFunctionCall<string>(QueryType.Solver_GetDbAnchor, aCreateIfNotExists);
		}

		public static TrSolvPermSysResponse SolvePermSys()
		{
			return WcfQuerier.StaticSolverFunctionCall<TrSolvPermSysResponse>(QueryType.Solver_SolvePermSys);
		}

		public static TrSolvOperResponse SolveOperation(TrSolvRequestData aRequest)
		{
			return WcfQuerier.StaticSolverFunctionCall<TrSolvOperResponse>(QueryType.Solver_SolveOperation, aRequest);
		}

		/// <summary>
		/// Returns the solver's int result as is, with no conversion here.
		/// </summary>
		public static int CheckForPermSystemActivation()
		{
			return WcfQuerier.StaticSolverFunctionCall<int>(QueryType.Solver_CheckForPermSystemActivation);
		}
	}
}
