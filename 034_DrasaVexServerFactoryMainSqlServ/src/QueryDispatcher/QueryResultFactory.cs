/*
 * Provides a CSLA ObjectFactory whose QueryParams fetch, marked RunLocal so the data portal runs
 * it on the calling side, always throws InvalidOperationException.
 */
using System;

using DrasaVex.Domain.GenericQueries;
using DrasaVex.Server.Factory.Main.SqlServer;

using Csla;
using Csla.Data;
using Csla.Server;

namespace DrasaVex.Server.Factory.Main.SqlServer.QueryDispatcher
{
    public class QueryResultFactory : ObjectFactory
    {
        [RunLocal]
        public QueryResult Fetch(QueryParams args)
        {
            throw new InvalidOperationException("Интерфейс DrasaVex.Server.Factory.Main.SqlServer.QueryDispatcher не поддерживается.");
        }
    }
}
