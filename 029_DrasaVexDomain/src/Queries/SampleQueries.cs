/*
 * Static wrappers that each pass a QueryType key and their arguments to QueryFetcher and return
 * whatever it produces. FunctionFetch yields one typed result, while MethodFetch returns nothing
 * and fills out parameters instead.
 */
using System;
using DrasaVex.CoreLib.Data;
using DrasaVex.Domain.BigData.Criteria;
using DrasaVex.Domain.BigData.Info;
using DrasaVex.Domain.GenericQueries;

namespace DrasaVex.Domain.Queries
{
  public static class SampleQueries
  {
    /// <summary>
    /// (local) .  Test method has all arg types in Domain_GetInfo.sql.
    /// </summary>
    public static string SampleQuery1(int aID, string aStr, Guid aGuid, DateTime? aDate)
    {
      return QueryFetcher.FunctionFetch<string>(GenericQueries.QueryType.SampleQuery1
                                              , aID, aStr, aGuid, aDate);
    }

    /// <summary>
    /// (docBase)
    /// </summary>
    public static void SampleQuery2(string aStr1, string aStr2
                                  , out string rResult1, out bool rResult2)
    {
      // The type arguments list the two input strings first, then the out string and the out bool,
      // in the same order the arguments are passed.
      QueryFetcher.MethodFetch<string, string, string, bool>(GenericQueries.QueryType.SampleQuery2
                                                           , aStr1, aStr2, out rResult1, out rResult2);
    }

    public static LinearStruct SampleQuery3(int aCount)
    {
      return QueryFetcher.FunctionFetch<LinearStruct>(GenericQueries.QueryType.SampleQuery3, aCount);
    }

    public static OiDataTable SampleQuery5(ListLinearStructCriteria criteria)
    {
      return QueryFetcher.FunctionFetch<OiDataTable>(GenericQueries.QueryType.SampleQuery5, criteria);
    }
  }
}
