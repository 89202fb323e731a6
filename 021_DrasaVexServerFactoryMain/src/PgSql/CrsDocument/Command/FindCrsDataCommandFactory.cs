/*
 * Runs the FindCrsData stored procedure for one document and returns the sheet number it reports.
 * The procedure gets the document id, the current sheet, the search text, the search mode and the
 * cell list as a text array. The result comes back through the input-output findSheet parameter.
 * Everything runs inside a transaction taken from the TransactionManager and committed after the
 * call.
 */
using System;
using Csla;
using DrasaVex.CoreLib;
using DrasaVex.Domain.CrsDocument.Command;
using DrasaVex.Domain.CrsDocument.List;
using Csla.Data;
using NpgsqlTypes;
using DrasaVex.Server.Factory.Main.PgSqlServer;

namespace DrasaVex.Server.Factory.Main.PgSql.CrsDocument.Command {
    /// <summary>
    /// Поиск заданного значения
    /// </summary>
    public class FindCrsDataCommandFactory : Csla.Server.ObjectFactory {
        /// <summary>
        /// Поиск листов и ячеек со значением
        /// </summary>
        /// <param name="cmdObj">Команда запуска объекта поиска</param>
        /// <returns>Результат поиска в команде</returns>
        [RunLocal]
        public FindCrsDataCommand Execute(FindCrsDataCommand cmdObj) {

            using (TransactionManager<Npgsql.NpgsqlConnection, Npgsql.NpgsqlTransaction> ctxTm = TransactionManager<Npgsql.NpgsqlConnection, Npgsql.NpgsqlTransaction>.GetManager("B2PgDbContext")) {
                using (var cmd = ctxTm.Connection.CreateCommand()) {
                    cmd.Transaction = ctxTm.Transaction;
                    // With Npgsql, a timeout of zero means the call waits with no time limit.
                    cmd.CommandTimeout = 0;
                    cmd.CommandType = System.Data.CommandType.Text;
                    cmd.CommandText = "call FindCrsData(@docId, @currSheet, @findValue, @findMode, @cells, @findSheet);";
                    cmd.Parameters.Add("docId", NpgsqlDbType.Uuid).Value = cmdObj.DocId;
                    cmd.Parameters.Add("currSheet", NpgsqlDbType.Integer).Value = cmdObj.CurrSheet;
                    cmd.Parameters.Add("findValue", NpgsqlDbType.Varchar, 300).Value = cmdObj.FindVal;
                    cmd.Parameters.Add("findMode", NpgsqlDbType.Smallint).Value = cmdObj.FindMode;
                    // The cell list is turned into a string array so it can be passed as a
                    // PostgreSQL text[] parameter.
                    String[] readyCells = cmdObj.Cells.ToStringArray();
                    cmd.Parameters.Add("cells", NpgsqlDbType.Array | NpgsqlDbType.Text).Value = readyCells;
                    // findSheet is sent as NULL and read back after the call, so the procedure
                    // both receives and returns it.
                    cmd.Parameters.Add("findSheet", NpgsqlDbType.Integer).Direction = System.Data.ParameterDirection.InputOutput;
                    cmd.Parameters["findSheet"].Value = DBNull.Value;
                    cmd.Parameters.Add("p_delim", NpgsqlDbType.Varchar).Value = "$#$";
                    cmd.ExecuteNonQuery();
                    // The cast needs the procedure to leave an integer in findSheet; a NULL comes
                    // back as DBNull and the cast throws.
                    cmdObj.Result = (int)cmd.Parameters["findSheet"].Value;
                }
                // The commit runs only if the procedure call and the result cast did not throw.
                ctxTm.Commit();
            }
            return cmdObj;
        }
    }
}
