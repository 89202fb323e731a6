/*
 * Gives query code a database manager and a transaction manager over SQL Server connections.
 */
namespace DrasaVex.Server.Factory.Main.SqlServer.WcfQueries {
    using System.Data.SqlClient;

    using Csla.Data;

    interface IWcfQueryContext {
        IOiDbManager GetDbManager();

        TransactionManager<SqlConnection, SqlTransaction> GetTranManager();
    }
};
