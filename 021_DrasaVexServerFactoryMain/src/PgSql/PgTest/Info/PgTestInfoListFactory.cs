/*
 * Calls the PostgreSQL procedure test inside the "B2PgDbContext" transaction, passing five fixed
 * input values and one input-output varchar parameter. It reads that parameter back after the call
 * and returns a new PgTestInfoList that carries no data from the call.
 */
using Csla;
using Csla.Data;
using Csla.Server;
using Npgsql;

namespace DrasaVex.Server.Factory.Main.PgSql.PgTest.Info 
{
	/// <summary>PgTestInfoList factory.</summary>
	public class PgTestInfoListFactory : ObjectFactory 
	{
		#region Factory Methods

        public Domain.PgTest.Info.PgTestInfoList Fetch()
        {
            using (var ctxManager = TransactionManager<NpgsqlConnection, NpgsqlTransaction>.GetManager("B2PgDbContext"))
            {
                using (var cmd = ctxManager.Connection.CreateCommand())
                {
                    // Binds the command to the transaction the manager holds, so the procedure
                    // call runs inside that transaction.
                    cmd.Transaction = ctxManager.Transaction;
                    // A timeout of 0 lets the call run with no time limit.
                    cmd.CommandTimeout = 0;
                    cmd.CommandType = System.Data.CommandType.Text;
                    cmd.CommandText = "call test(@p1, @p2, @p3, @p4, @p5, @p6);";

                    var p1 = cmd.Parameters.Add("p1", NpgsqlTypes.NpgsqlDbType.Integer);
                    var p2 = cmd.Parameters.Add("p2", NpgsqlTypes.NpgsqlDbType.Smallint);
                    var p3 = cmd.Parameters.Add("p3", NpgsqlTypes.NpgsqlDbType.Varchar);
                    var p4 = cmd.Parameters.Add("p4", NpgsqlTypes.NpgsqlDbType.Date);
                    var p5 = cmd.Parameters.Add("p5", NpgsqlTypes.NpgsqlDbType.Text);
                    
                    var p6 = cmd.Parameters.Add("p6", NpgsqlTypes.NpgsqlDbType.Varchar);


                    p1.Value = 100000;
                    p2.Value = 30000;
                    p3.Value = "sdhfjds";
                    p4.Value = System.DateTime.Now;
                    p5.Value = "zxsdncfladsnf asdvfmjkas;ldfk;asldf";

                    p6.Value = "";
                    // As an InputOutput parameter it sends an empty string and receives whatever
                    // the procedure assigns to it, which is read after ExecuteNonQuery.
                    p6.Direction = System.Data.ParameterDirection.InputOutput;

                    cmd.ExecuteNonQuery();

                    var x = p6.Value.ToString();
                }


            }

            return new Domain.PgTest.Info.PgTestInfoList();
           
        }
		#endregion
	}
}
