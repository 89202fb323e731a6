/*
 * Runs the SQL text held by a SelectCommand against PostgreSQL and copies the first four columns
 * of every result row, as strings, into the command's four list properties. It then returns the
 * same command object. The connection and transaction come from a CSLA TransactionManager keyed by
 * B2PgDbContext.KeyName.
 */
using Csla;
using Csla.Server;
using Csla.Data.EF6;
using DrasaVex.Domain;
using DrasaVex.Server;
using DrasaVex.Domain.SQLCommand.Select;
using DrasaVex.Server.Factory.Main.PgSqlServer;
using Npgsql;
using NLog;
using System.Data;


namespace DrasaVex.Server.Factory.Main.PgSql.SQLCommand.Select
{
    /// <summary>
    /// Factory class for SELECT SQL command
    /// </summary>
    public class SelectCommandFactory : ObjectFactory
    {

        /// <summary>
        /// Выполнение команды и заполнение её результатами выборки.
        /// </summary>
        /// <param name="cmd">Команда выборки.</param>
        /// <returns>Команда с результатами</returns>
        [RunLocal]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public SelectCommand Execute(SelectCommand cmd)
        {
            using (var ctxMgr = Csla.Data.TransactionManager<NpgsqlConnection, NpgsqlTransaction>.GetManager(B2PgDbContext.KeyName))
            {
                using (var cmdNpg = ctxMgr.Connection.CreateCommand())
                {
                    cmdNpg.CommandType = CommandType.Text;
                    // Zero turns off the command timeout, so a long query waits as long as it
                    // takes instead of failing.
                    cmdNpg.CommandTimeout = 0;
                    cmdNpg.CommandText = cmd.Text;
                    // Binding the command to the manager's transaction makes the read part of the
                    // transaction held under that key.
                    cmdNpg.Transaction = ctxMgr.Transaction;

                    NpgsqlDataReader rdr = cmdNpg.ExecuteReader();

                    // The lists are replaced rather than appended to, so any earlier results are
                    // dropped. A query with no rows leaves four empty lists.
                    cmd.Parameter1 = new System.Collections.ArrayList();
                    cmd.Parameter2 = new System.Collections.ArrayList();
                    cmd.Parameter3 = new System.Collections.ArrayList();
                    cmd.Parameter4 = new System.Collections.ArrayList();

                    while (rdr.Read())
                    {
                        // Columns after the fourth are ignored. For a row (5, NULL), Parameter1
                        // gets "5" and Parameter2 gets an empty string, because DBNull converts to
                        // an empty string. Parameter3 and Parameter4 stay empty.
                        if (rdr.FieldCount > 0) cmd.Parameter1.Add(rdr[0].ToString());
                        if (rdr.FieldCount > 1) cmd.Parameter2.Add(rdr[1].ToString());
                        if (rdr.FieldCount > 2) cmd.Parameter3.Add(rdr[2].ToString());
                        if (rdr.FieldCount > 3) cmd.Parameter4.Add(rdr[3].ToString());
                    }

                    rdr.Close();
                }
            }

            return cmd;
        }
    }
}
