/*
 * Dispatches one query by its numeric type: NotSpecified, or a type missing from the Catalogue
 * callers, throws InvalidOperationException; otherwise the matching caller runs with a fresh
 * WcfQueryContext.
 */
using System;

namespace DrasaVex.Server.Factory.Main.SqlServer.WcfQueryDispatcher
{
    public class WcfSqlServerPortal
    {
        public static object SingleCall(int aQueryType, object aArgs)
        {
            if (aQueryType == (int)DrasaVex.Domain.GenericQueries.QueryType.NotSpecified)
                throw new InvalidOperationException("MsSql: Не указан вид запроса.");
            Domain.WcfServer.IWcfQueryCaller<WcfQueries.IWcfQueryContext> rq = null;
            if (!WcfQueries.Catalogue.GetWcfQueryCallers().TryGetValue((Domain.GenericQueries.QueryType)aQueryType, out rq))
                throw new InvalidOperationException("MsSql: Неизвестный вид запроса.");

            var ctx = new WcfQueryContext();
            // aArgs must be an object array; any other type fails this cast with
            // InvalidCastException.
            object[] objAsArray = (object[])aArgs;
            object[] rs = rq.Call(ctx, objAsArray);
            return rs;
        }

    }
}
