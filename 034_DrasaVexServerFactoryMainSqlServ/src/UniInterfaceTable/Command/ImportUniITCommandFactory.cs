/*
 * Runs the stored procedure ImportUnitITTable for one load document id and one target document
 * guid in the shared B2SqlDbContext transaction, commits, and returns the command unchanged.
 */
using System.Data.SqlClient;
using Csla;
using Csla.Data;
using Csla.Server;
using DrasaVex.Domain.UniInterfaceTable.Command;


namespace DrasaVex.Server.Factory.Main.SqlServer.UniInterfaceTable.Command
{
    public class ImportUniITCommandFactory : ObjectFactory
    {
        [RunLocal]
        public ImportUniITCommand Execute(ImportUniITCommand obj)
        {
            using (var cmd = TransactionManager<SqlConnection, SqlTransaction>.GetManager("B2SqlDbContext"))
            {
                using (var command = new SqlCommand("ImportUnitITTable", cmd.Connection))
                {
                    command.CommandType = System.Data.CommandType.StoredProcedure;
                    command.Transaction = cmd.Transaction;
                    // A CommandTimeout of 0 sets no time limit, so a long-running procedure is
                    // never cut off on the client side.
                    command.CommandTimeout = 0;
                    command.Parameters.Add("@LOADID", System.Data.SqlDbType.Int).Value = obj.LoadDocId;
                    command.Parameters.Add("@DOCID", System.Data.SqlDbType.UniqueIdentifier).Value = obj.DocId;



                    command.ExecuteNonQuery();

                    cmd.Commit();
                }
            }
            return obj;
        }
    }
}
