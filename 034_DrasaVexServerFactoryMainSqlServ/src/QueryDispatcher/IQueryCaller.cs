/*
 * Declares a single call that turns query parameters into a query result.
 */
namespace DrasaVex.Server.Factory.Main.SqlServer.QueryDispatcher {
    using DrasaVex.Domain.GenericQueries;

    interface IQueryCaller {
        QueryResult Call(QueryParams aParams);
    }
}
