/*
 * Disposable interface exposing a CSLA Entity Framework 6 context manager with its context, a SQL
 * connection manager, and a method returning a transaction manager.
 */
namespace DrasaVex.Server.Factory.Main.SqlServer.WcfQueries {
    using System;
    using System.Data.SqlClient;

    using Csla.Data;
    using Csla.Data.EF6;

    public interface IOiDbManager: IDisposable {
        DbContextManager<B2SqlDbContext> DbManager { get; }
        B2SqlDbContext DbContext { get; }

        ConnectionManager<SqlConnection>   ConnManager { get; }

        TransactionManager<SqlConnection, SqlTransaction> GetTranManager();
    }
};
