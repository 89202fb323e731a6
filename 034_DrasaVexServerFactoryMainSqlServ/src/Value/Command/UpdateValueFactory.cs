/*
 * Saves one key/value pair through the stored procedure UpdateValue inside a transaction managed
 * under the name B2SqlDbContext, then hands back the same command object unchanged.
 */
using System.Data.SqlClient;
using Csla;
using Csla.Data;
using Csla.Server;
using DrasaVex.Domain.Value.Command;
using System.Data;

namespace DrasaVex.Server.Factory.Main.SqlServer.Value.Command
{
    /// <summary>
    /// Фабрика изменения значения переменной
    /// </summary>
    internal class UpdateValueFactory : ObjectFactory
    {
        /// <summary>
        /// Процедура изменения значения переменной
        /// </summary>
        /// <param name="cmd">Команда</param>
        /// <returns>Новый объект CSLA </returns>
        public UpdateValue Execute(UpdateValue cmd)
        {
            using (var ctx = TransactionManager<SqlConnection, SqlTransaction>.GetManager("B2SqlDbContext"))
            {
                using (var cmdPr = new SqlCommand("UpdateValue", ctx.Connection))
                {
                    cmdPr.CommandType = CommandType.StoredProcedure;
                    // SqlClient rejects a command on a connection with an open local transaction
                    // unless the command is enlisted in that transaction here.
                    cmdPr.Transaction = ctx.Transaction;

                    cmdPr.Parameters.Add("@DATA_KEY", SqlDbType.VarChar).Value = cmd.Key;
                    cmdPr.Parameters.Add("@DATA_VALUE", SqlDbType.VarChar).Value = cmd.Value;
                    cmdPr.ExecuteNonQuery();

                    // This line is reached only when the procedure ran without throwing; an
                    // exception skips the commit and leaves the manager's transaction uncommitted.
                    ctx.Commit();
                }
            }
            return cmd;
        }
    }
}
