/*
 * Contracts for reaching the PostgreSQL data layer: IOiDbManager puts a CSLA EF6 context manager,
 * its B2PgDbContext, an Npgsql connection manager and transaction access behind one disposable
 * object, and IWcfQueryContext returns such a manager along with a transaction manager.
 */
using System;
using System.Data.Entity;
using System.Data.Entity.Core.Metadata.Edm;
using System.Data.Entity.Core.Objects;
using System.Data.Entity.Infrastructure;

using Npgsql;

using Csla.Server.Hosts.WcfChannel;
using Csla.Data;
using Csla.Data.EF6;

namespace DrasaVex.Server.Factory.Main.PgSql.WcfQueries
{
    public interface IOiDbManager : IDisposable
    {
        DbContextManager<DrasaVex.Server.Factory.Main.PgSqlServer.B2PgDbContext> DbManager { get; }
        DrasaVex.Server.Factory.Main.PgSqlServer.B2PgDbContext DbContext { get; }
        ConnectionManager<NpgsqlConnection> ConnManager { get; }
        TransactionManager<NpgsqlConnection, NpgsqlTransaction> GetTranManager();

        NpgsqlTransaction BeginTransaction();
    }

    /// <summary>
    /// It has no access modifier, so it is internal to this assembly.
    /// </summary>
    interface IWcfQueryContext
    {
        IOiDbManager GetDbManager();
        TransactionManager<NpgsqlConnection, NpgsqlTransaction> GetTranManager();
    }
}
