/*
 * Runs a caller-supplied non-query SQL text inside a transaction and returns the same command
 * object. Execute binds the arguments by position, runs the statement, and commits only after it
 * succeeds. If ExecuteNonQuery throws, Commit is never reached.
 */
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using Csla;
using Csla.Server;
using Csla.Data;
using DrasaVex.Domain;
using DrasaVex.Domain.SQLCommand.DML;


namespace DrasaVex.Server.Factory.Main.SqlServer.SQLCommand.DML
{
    public class DMLCommandFactory : ObjectFactory
    {
        [RunLocal]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public DMLCommand Execute(DMLCommand cmd)
        {
            using (TransactionManager<SqlConnection, SqlTransaction> man = TransactionManager<SqlConnection, SqlTransaction>.GetManager("B2SqlDbContext"))
            {
                using (SqlCommand sqlCommand = man.Connection.CreateCommand())
                {
                    sqlCommand.CommandType = CommandType.Text;
                    sqlCommand.CommandText = cmd.Text;
                    // Args entry i becomes parameter "p" + i, so the text refers to @p0, @p1 and
                    // so on. Null entries are sent as DBNull, and a null Args array adds no
                    // parameters.
                    for (int i = 0; i < (cmd.Args?.Length ?? 0); i++) sqlCommand.Parameters.AddWithValue("p" + i, cmd.Args[i] ?? System.DBNull.Value);
                    sqlCommand.CommandTimeout = 0; // infinity
                    sqlCommand.Transaction = man.Transaction;
                    sqlCommand.ExecuteNonQuery();
                }
                man.Commit();
            }
            return cmd;
        }
    }
}
