/*
 * Runs the FindCrsData stored procedure for one document inside a transaction. It passes the
 * search value, the search mode, the current sheet and the command's cells as a table, and it
 * writes the sheet number that the procedure returns into the command's Result.
 */
namespace DrasaVex.Server.Factory.Main.SqlServer.CrsDocument.Command
{
    using System.Data;
    using System.Data.SqlClient;
    using Csla;
    using Csla.Data;
    using Csla.Server;
    using Domain.CrsDocument.Command;
    using Util;

    /// <summary>
    /// Класс-фабрика для найденных НПО в документе КРС
    /// </summary>
    public class FindCrsDataCommandFactory : ObjectFactory
    {
        [RunLocal]
        public FindCrsDataCommand Execute(FindCrsDataCommand cmdObj)
        {
            using (var ctx = TransactionManager<SqlConnection, SqlTransaction>.GetManager("B2SqlDbContext"))
            {
                using (var cmd = ctx.Connection.CreateCommand())
                {
                    cmd.Transaction = ctx.Transaction;
                    // CMD_TIMEOUT_WITHOUT_LIMIT replaces the default 30-second command timeout,
                    // since the search may run long.
                    cmd.CommandTimeout = Constants.CMD_TIMEOUT_WITHOUT_LIMIT;
                    cmd.CommandType = CommandType.StoredProcedure;

                    cmd.CommandText = "FindCrsData";
                    cmd.Parameters.Add("@docId", SqlDbType.UniqueIdentifier).Value = cmdObj.DocId;
                    cmd.Parameters.Add("@currSheet", SqlDbType.Int).Value = cmdObj.CurrSheet;
                    // The search value is declared as VarChar of length 300.
                    cmd.Parameters.Add("@findValue", SqlDbType.VarChar, 300).Value = cmdObj.FindVal;
                    cmd.Parameters.Add("@findMode", SqlDbType.TinyInt).Value = cmdObj.FindMode;
                    // Cells go in as a table-valued parameter, so the columns of the converted
                    // DataTable must match the table type the procedure expects.
                    cmd.Parameters.Add("@cells", SqlDbType.Structured).Value = CoreLib.ConvertTo.ToDataTable(cmdObj.Cells);
                    // @findSheet is an output parameter, and its value is read only after the
                    // procedure has run.
                    cmd.Parameters.Add("@findSheet", SqlDbType.Int).Direction = ParameterDirection.Output;

                    cmd.ExecuteNonQuery();

                    // The procedure must set @findSheet, since a NULL output comes back as DBNull
                    // and the int cast would throw.
                    cmdObj.Result = (int)cmd.Parameters["@findSheet"].Value;
                }

                // Commit comes after the output is read; an exception before this point leaves the
                // transaction uncommitted when the manager is disposed.
                ctx.Commit();
            }

            return cmdObj;
        }
    }

}
