/*
 * Turns an integer query code into a Catalogue lookup and runs the matching caller with the
 * supplied argument array.
 */
using System;
using DrasaVex.Domain.WcfServer;
using DrasaVex.Domain.GenericQueries;

namespace DrasaVex.Server.Solver.WcfQueryDispatcher
{
	public class WcfSolverPortal
	{
		/// <summary>
		/// NotDefined and unknown codes are rejected with InvalidOperationException. aArgs must be
		/// an object[] or null, because any other type makes the cast throw InvalidCastException.
		/// </summary>
		public static object SingleCall(int aQueryType, object aArgs)
		{

			QueryType queryType = (QueryType)aQueryType;
			if (queryType == QueryType.NotDefined)
				throw new InvalidOperationException("Не указан вид запроса.");

			IWcfQueryCaller caller;
			if (!Catalogue.GetWcfQueryCallers().TryGetValue(queryType, out caller))
				throw new InvalidOperationException("Неизвестный вид запроса.");

			var args = (object[])aArgs;
			var result = caller.Call(args);
			return result;
		}
	}
}
