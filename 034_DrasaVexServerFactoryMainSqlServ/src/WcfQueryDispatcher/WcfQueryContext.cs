/*
 * Supplies database access to the WCF queries: each GetDbManager call returns a new
 * WcfDbContextKeeper that the caller must dispose, while GetTranManager returns the CSLA
 * transaction manager named B2SqlDbContext.
 */
using Csla.Data;

namespace DrasaVex.Server.Factory.Main.SqlServer.WcfQueryDispatcher
{
    internal class WcfQueryContext : WcfQueries.IWcfQueryContext
    {
        public WcfQueries.IOiDbManager GetDbManager()
        {
            return new WcfDbContextKeeper();
        }

        public TransactionManager<System.Data.SqlClient.SqlConnection, System.Data.SqlClient.SqlTransaction> GetTranManager()
        {
            return TransactionManager<System.Data.SqlClient.SqlConnection, System.Data.SqlClient.SqlTransaction>.GetManager("B2SqlDbContext");
        }

    }


}
