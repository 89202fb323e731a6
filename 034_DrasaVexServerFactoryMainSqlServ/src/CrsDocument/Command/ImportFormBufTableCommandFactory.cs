/*
 * Runs one of two import stored procedures in a transaction and copies their three output counts
 * into the command. When IsCrs is set, ImportFormCrsTable runs and also takes INN, year and a
 * begin/end range. Otherwise ImportFormFatcaTable runs with only the document id and the clear/add
 * flags. Both branches fill the same CountJl, CountFl and CountKl properties, so what those counts
 * mean depends on which procedure ran.
 */
using System;
using System.Data.SqlClient;
using Csla.Data;
using DrasaVex.Domain.CrsDocument.Command;

namespace DrasaVex.Server.Factory.Main.SqlServer.CrsDocument.Command
{
    public class ImportFormBufTableCommandFactory : Csla.Server.ObjectFactory
    {

        public ImportFormBufTableCommand Execute(ImportFormBufTableCommand cmd2)
        {
            using (var ctx = TransactionManager<SqlConnection, SqlTransaction>.GetManager("B2SqlDbContext"))
            {
                using (SqlCommand cmd = ctx.Connection.CreateCommand())
                {
                    cmd.Transaction = ctx.Transaction;
                    // A timeout of zero removes the command time limit for long imports.
                    cmd.CommandTimeout = 0;
                    cmd.CommandType = System.Data.CommandType.StoredProcedure;

                    if (cmd2.IsCrs)
                    {
                        cmd.CommandText = "ImportFormCrsTable";
                        cmd.Parameters.Add("@docId", System.Data.SqlDbType.UniqueIdentifier).Value = cmd2.DocumentId;
                        cmd.Parameters.Add("@isClearTable", System.Data.SqlDbType.Bit).Value = cmd2.IsClear;
                        cmd.Parameters.Add("@isAddData", System.Data.SqlDbType.Bit).Value = cmd2.IsAdd;
                        // INN is declared as varchar of size 12 and year as char of size 4.
                        cmd.Parameters.Add("@inn", System.Data.SqlDbType.VarChar, 12).Value = cmd2.Inn;
                        cmd.Parameters.Add("@year", System.Data.SqlDbType.Char, 4).Value = cmd2.Year;
                        cmd.Parameters.Add("@beg", System.Data.SqlDbType.Int).Value = cmd2.Begin;
                        cmd.Parameters.Add("@end", System.Data.SqlDbType.Int).Value = cmd2.End;
                        // These three parameters are output-only; their values can be read only
                        // after ExecuteNonQuery returns.
                        cmd.Parameters.Add("@CountJL", System.Data.SqlDbType.Int).Direction = System.Data.ParameterDirection.Output;
                        cmd.Parameters.Add("@CountFL", System.Data.SqlDbType.Int).Direction = System.Data.ParameterDirection.Output;
                        cmd.Parameters.Add("@CountKL", System.Data.SqlDbType.Int).Direction = System.Data.ParameterDirection.Output;
                        cmd.ExecuteNonQuery();
                        // The (int) casts expect the procedure to assign every output. A DBNull
                        // value would throw here, before Commit.
                        cmd2.CountJl = (int)cmd.Parameters["@CountJL"].Value;
                        cmd2.CountFl = (int)cmd.Parameters["@CountFL"].Value;
                        cmd2.CountKl = (int)cmd.Parameters["@CountKL"].Value;
                    }
                    else
                    {
                        cmd.CommandText = "ImportFormFatcaTable";
                        cmd.Parameters.Add("@docId", System.Data.SqlDbType.UniqueIdentifier).Value = cmd2.DocumentId;
                        cmd.Parameters.Add("@isClearTable", System.Data.SqlDbType.Bit).Value = cmd2.IsClear;
                        cmd.Parameters.Add("@isAddData", System.Data.SqlDbType.Bit).Value = cmd2.IsAdd;
                        cmd.Parameters.Add("@CountSub", System.Data.SqlDbType.Int).Direction = System.Data.ParameterDirection.Output;
                        cmd.Parameters.Add("@CountOwn", System.Data.SqlDbType.Int).Direction = System.Data.ParameterDirection.Output;
                        cmd.Parameters.Add("@CountGr", System.Data.SqlDbType.Int).Direction = System.Data.ParameterDirection.Output;
                        cmd.ExecuteNonQuery();
                        // The FATCA counts map by position: CountSub goes to CountJl, CountOwn to
                        // CountFl and CountGr to CountKl.
                        cmd2.CountJl = (int)cmd.Parameters["@CountSub"].Value;
                        cmd2.CountFl = (int)cmd.Parameters["@CountOwn"].Value;
                        cmd2.CountKl = (int)cmd.Parameters["@CountGr"].Value;
                    }
                }
                // Commit comes after the output reads, so a failed cast leaves the import
                // uncommitted.
                ctx.Commit();
            }
            // вернуть обновленные объекты бизнеса.
            return cmd2;

        }


    }
}
