/*
 * Deletes one person record by its Id by running the DeletePfrPerson stored procedure inside a
 * transaction, then returns the same command object. Commit runs only after ExecuteNonQuery
 * succeeds, so an exception skips it.
 */
using System.Data.SqlClient;
using Csla;
using Csla.Data;
using Csla.Server;
using DrasaVex.Domain.PfrPerson.Command;
using DrasaVex.Server.Factory.Main.SqlServer.Util;

namespace DrasaVex.Server.Factory.Main.SqlServer.PfrPerson.Command
{
    public class DeletePfrPersonCommandFactory : ObjectFactory
    {
        public DeletePfrPersonCommand Execute(DeletePfrPersonCommand aData)
        {
            using (TransactionManager<SqlConnection, SqlTransaction> l_tran = ServerUtils.GetTranManager())
            {
                using (SqlCommand l_cmd = ServerUtils.OpenStoredProcedure(l_tran, "DeletePfrPerson"))
                {
                    ServerUtils.AddParam(l_cmd, "@ID", aData.Id);

                    l_cmd.ExecuteNonQuery();

                    l_tran.Commit();
                }
            }

            return aData;
        }
    }
}
