/*
 * Clears the edited flag on every row of the big-data cell table picked by cmd.DbName and
 * cmd.TbName inside one transaction, then returns the command unchanged.
 */
using Csla;
using Csla.Data;
using Csla.Server;
using DrasaVex.CoreLib;
using DrasaVex.Domain.BigData.Command;
using DrasaVex.Server.Factory.Main.PgSql.BigData.Calculate;

namespace DrasaVex.Server.Factory.Main.PgSql.BigData.Command
{
    public class ClearEditedBigDataCommandFactory : ObjectFactory
    {
        /// <summary>
        /// RunLocal makes the CSLA data portal run this on the calling side instead of sending it
        /// to the application server.
        /// </summary>
        [RunLocal]
        public ClearEditedBigDataCommand Execute(ClearEditedBigDataCommand cmd)
        {
            using (TransactionManager<Npgsql.NpgsqlConnection, Npgsql.NpgsqlTransaction> dcManager =
                TransactionManager<Npgsql.NpgsqlConnection, Npgsql.NpgsqlTransaction>.
                    GetManager("B2PgDbContext"))
            {
                using (var cmdSql = dcManager.Connection.CreateCommand())
                {
                    cmdSql.Transaction = dcManager.Transaction;
                    cmdSql.CommandTimeout = 0;
                    cmdSql.CommandType = System.Data.CommandType.Text;
                    // Only rows still flagged true are updated, so rows that are already false are
                    // not rewritten; there is no document filter, so the whole table is affected.
                    cmdSql.CommandText = "update " + BigDataControlClass.GetTableCellName(cmd.DbName, cmd.TbName) + " set " +
                                    " ISEDITED = false where ISEDITED = true;";
                    cmdSql.ExecuteNonQuery();
                }

                dcManager.Commit();
            }
            return cmd;
        }

    }
}
