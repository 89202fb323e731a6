/*
 * Record operations routed through WcfQuerier's solver-specific static calls instead of the
 * general StaticFunctionCall used by the other query classes. Each method sends one QueryType key
 * and one argument. Nothing here touches the instance client, so creating an instance adds nothing
 * to these calls.
 */
using System;
using System.Collections.Generic;
using DrasaVex.Domain.GenericQueries;
using DrasaVex.Domain.QueryRecords.Solver;
using DrasaVex.Domain.WcfQueries.Base;

namespace DrasaVex.Domain.Queries
{
  public class WcfLicsQueries : WcfShellBase
  {
    #region Constructors
    public WcfLicsQueries()
    {
    }
    public WcfLicsQueries(WcfQuerier aClientToShare)
      : base(aClientToShare)
    {
    }
    #endregion

    #region Static Functions
    /// <summary>
    /// (Moscow)
    /// </summary>
    public static List<SolvRecord> GetAllLics_Solo(bool aIncludeBad = false)
    {
      // A call with no argument sends false for aIncludeBad.
      return WcfQuerier.StaticSolverFunctionCall<List<SolvRecord>>(QueryType.Solver_GetAllLics,
                                                                   aIncludeBad);
    }

    /// <summary>
    /// (Solver ; дата может быть невалидной в том и ТОЛЬКО том случае, если это подлица)
    /// </summary>
    public static SolvRecord ValidateLic_Solo(SolvRecord aLic)
    {
      return WcfQuerier.StaticSolverFunctionCall<SolvRecord>(QueryType.Solver_ValidateLic, aLic);
    }

    /// <summary>
    /// (Solver)
    /// </summary>
    public static int AddLics_Solo(List<SolvRecord> aLic)
    {
      // The whole list is sent in one call, and the int result is returned as received.
      return WcfQuerier.StaticSolverFunctionCall<int>(QueryType.Solver_AddLics, aLic);
    }

    /// <summary>
    /// (Solver)
    /// </summary>
    public static void DeleteLics_Solo(List<Guid> aLicIDs)
    {
      // The ID list is sent in one call and nothing comes back.
      WcfQuerier.StaticSolverMethodCall<List<Guid>>(QueryType.Solver_DeleteLics, aLicIDs);
    }
    #endregion
  }
}
