/*
 * Runs one of two stored procedures in a CSLA-managed transaction on the B2PgDbContext connection,
 * then copies three integer counts from the procedure back onto the command. IsCrs chooses
 * ImportFormCrsTable, which also takes INN, year and a begin/end range, over ImportFormFatcaTable.
 * Both procedures take the document Id and the clear and add flags. The counts travel as
 * InputOutput parameters that start as null, and the transaction is committed only after the call
 * returns.
 */
using System;
using Csla;
using Csla.Data.EF6;
using Csla.Data;
using DrasaVex.Server.Factory.Main.PgSqlServer;
using System.Data;
using Npgsql;
using NpgsqlTypes;
using DrasaVex.Domain.CrsDocument.Command;

namespace DrasaVex.Server.Factory.Main.PgSql.CrsDocument.Command
{
    public class ImportFormBufTableCommandFactory : Csla.Server.ObjectFactory
    {
        /// <summary>
        /// cmd2 is the CSLA command being executed and cmd is the Npgsql command built for it. cmd2
        /// is returned with its counts filled.
        /// </summary>
        public ImportFormBufTableCommand Execute(ImportFormBufTableCommand cmd2)
        {
            using (var ctx = TransactionManager<NpgsqlConnection, NpgsqlTransaction>.GetManager("B2PgDbContext"))
            {
                using (var cmd = ctx.Connection.CreateCommand())
                {
                    // Binding to the manager's transaction makes the later Commit cover the
                    // procedure's work.
                    cmd.Transaction = ctx.Transaction;
                    // A timeout of 0 lets the call run without a time limit.
                    cmd.CommandTimeout = 0;
                    cmd.CommandType = CommandType.Text;
                    if (cmd2.IsCrs)
                    {
                        // Parameters are bound by name to the @ placeholders in the call text.
                        cmd.CommandText = "call ImportFormCrsTable(@docId, @isClearTable, @isAddData, @inn, @year, @beg, @end, @CountJL, @CountFL, @CountKL);";
                        cmd.Parameters.Add("docId", NpgsqlDbType.Uuid).Value = cmd2.DocumentId;
                        cmd.Parameters.Add("isClearTable", NpgsqlDbType.Boolean).Value = cmd2.IsClear;
                        cmd.Parameters.Add("isAddData", NpgsqlDbType.Boolean).Value = cmd2.IsAdd;
                        // Inn and Year are declared with sizes of 12 and 4 characters.
                        cmd.Parameters.Add("inn", NpgsqlDbType.Varchar, 12).Value = cmd2.Inn;
                        cmd.Parameters.Add("year", NpgsqlDbType.Varchar, 4).Value = cmd2.Year;
                        cmd.Parameters.Add("beg", NpgsqlDbType.Integer).Value = cmd2.Begin;
                        cmd.Parameters.Add("end", NpgsqlDbType.Integer).Value = cmd2.End;
                        // InputOutput parameters with a null start value receive the procedure's
                        // results after ExecuteNonQuery.
                        cmd.Parameters.Add("CountJL", NpgsqlDbType.Integer).Direction = ParameterDirection.InputOutput;
                        cmd.Parameters.Add("CountFL", NpgsqlDbType.Integer).Direction = ParameterDirection.InputOutput;
                        cmd.Parameters.Add("CountKL", NpgsqlDbType.Integer).Direction = ParameterDirection.InputOutput;
                        cmd.Parameters["CountJL"].Value = DBNull.Value;
                        cmd.Parameters["CountFL"].Value = DBNull.Value;
                        cmd.Parameters["CountKL"].Value = DBNull.Value;
                        cmd.ExecuteNonQuery();
                        // The (int) casts require the procedure to set every count; a DBNull
                        // result throws InvalidCastException.
                        cmd2.CountJl = (int)cmd.Parameters["CountJL"].Value;
                        cmd2.CountFl = (int)cmd.Parameters["CountFL"].Value;
                        cmd2.CountKl = (int)cmd.Parameters["CountKL"].Value;
                    }
                    else
                    {
                        cmd.CommandText = "call ImportFormFatcaTable(@docId, @isClearTable, @isAddData, @CountSub, @CountOwn, @CountGr);";
                        cmd.Parameters.Add("docId", NpgsqlDbType.Uuid).Value = cmd2.DocumentId;
                        cmd.Parameters.Add("isClearTable", NpgsqlDbType.Boolean).Value = cmd2.IsClear;
                        cmd.Parameters.Add("isAddData", NpgsqlDbType.Boolean).Value = cmd2.IsAdd;
                        cmd.Parameters.Add("CountSub", NpgsqlDbType.Integer).Direction = ParameterDirection.InputOutput;
                        cmd.Parameters.Add("CountOwn", NpgsqlDbType.Integer).Direction = ParameterDirection.InputOutput;
                        cmd.Parameters.Add("CountGr", NpgsqlDbType.Integer).Direction = ParameterDirection.InputOutput;
                        cmd.Parameters["CountSub"].Value = DBNull.Value;
                        cmd.Parameters["CountOwn"].Value = DBNull.Value;
                        cmd.Parameters["CountGr"].Value = DBNull.Value;
                        cmd.ExecuteNonQuery();
                        // The FATCA counts reuse the same fields: CountSub goes into CountJl,
                        // CountOwn into CountFl and CountGr into CountKl.
                        cmd2.CountJl = (int)cmd.Parameters["CountSub"].Value;
                        cmd2.CountFl = (int)cmd.Parameters["CountOwn"].Value;
                        cmd2.CountKl = (int)cmd.Parameters["CountGr"].Value;
                    }
                }
                // Commit is reached only after a successful call. An exception skips it, so the
                // work is not committed.
                ctx.Commit();
            }
            return cmd2;
        }
    }
}
