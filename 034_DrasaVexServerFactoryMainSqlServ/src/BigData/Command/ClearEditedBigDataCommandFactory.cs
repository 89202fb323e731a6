/*
 * Resets the edited flag on every cell of one big-data cell table, chosen by the command's DbName
 * and TbName. The update runs inside a transaction that is committed before the command is
 * returned.
 */
using System.Data;
using System.Data.SqlClient;
using Csla;
using Csla.Data;
using Csla.Rules;
using Csla.Security;
using Csla.Server;
using NLog;
using DrasaVex.Domain.BigData.Command;
using DrasaVex.Server.Factory.Main.SqlServer;
using DrasaVex.Server.Factory.Main.SqlServer.BigData;
using DrasaVex.Server.Factory.Main.SqlServer.BigData.Operation;

namespace DrasaVex.Server.Factory.Main.SqlServer.BigData.Command
{
    public class ClearEditedBigDataCommandFactory : ObjectFactory
    {
        /// <summary>
        /// RunLocal makes the CSLA data portal run this method in the caller's process instead of
        /// on a remote server.
        /// </summary>
        [RunLocal]
        public ClearEditedBigDataCommand Execute(ClearEditedBigDataCommand cmd)
        {
            using (var ctx = TransactionManager<SqlConnection, SqlTransaction>.GetManager("B2SqlDbContext"))
            {
                using (SqlCommand cmd1c = ctx.Connection.CreateCommand())
                {
                    cmd1c.Transaction = ctx.Transaction;
                    cmd1c.CommandType = CommandType.Text;
                    cmd1c.CommandTimeout = 0;
                    // No document filter is applied, so every flagged cell in that table is reset,
                    // whatever document it belongs to.
                    cmd1c.CommandText = @"update " + BigDataControlClass.GetTableCellName(cmd.DbName, cmd.TbName) + " set " +
                                        " ISEDITED = 0 " +
                                        " where " +
                                        " ISEDITED = 1";
                    cmd1c.ExecuteNonQuery();
                }

                ctx.Commit();
            }

            return cmd;
        } 
    }
}
