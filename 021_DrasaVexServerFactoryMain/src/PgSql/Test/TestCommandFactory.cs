/*
 * Executes TestCommand by opening the named context, starting a transaction on its Npgsql
 * connection, reserving numbers from two sequences, and bulk-copying two batches of ten rows into
 * a table with binary COPY. Both batches are committed together, and the command is returned
 * unchanged.
 */
using System;
using Csla.Data;
using Csla.Data.EF6;
using DrasaVex.Domain.Test;
using DrasaVex.Server.Factory.Main.PgSqlServer;
using System.Data.Entity;
using System.Linq;
using DrasaVex.Server.Factory.Main.PgSql.Util;
using Npgsql;

namespace DrasaVex.Server.Factory.Main.PgSql.Test
{
    public class TestCommandFactory : Csla.Server.ObjectFactory
    {
        public TestCommand Execute(TestCommand cmd)
        {
            using (var B2PgDbContextManager = DbContextManager<B2PgDbContext>.GetManager("B2PgDbContext"))
            {
                var t = B2PgDbContextManager.DbContext.B2NDocument.Include(doc => doc.B2NDocType.B2NDocForm_DocTypeId);

                // Uses the same manager name as the context, so the transaction is bound to the
                // connection named "B2PgDbContext".
                using (var tran = TransactionManager<NpgsqlConnection, NpgsqlTransaction>.GetManager("B2PgDbContext"))
                {
                    // Asks CommonQueries to reserve 12 values from each named sequence, one call
                    // returning Int32 and the other Int64.
                    int id1 = CommonQueries.ReserveSequenceNumbers_Int32("b2n_big_data_row_1_id_seq",12);
                    long id2 = CommonQueries.ReserveSequenceNumbers_Int64("b2n_big_data_cell_1_id_seq", 12);


                    // Binary COPY from STDIN: each WriteRow supplies the values in the listed
                    // column order (column1, column2).
                    using (var writer = tran.Connection.BeginBinaryImport("copy newtable (column1, column2) from STDIN (FORMAT BINARY)"))
                    {
                        for (int i = 0; i < 10; i++)
                        {
                            // Each row holds the loop index as text (for example "3") and the
                            // current time in day.month.year form with a 12-hour hh clock.
                            writer.WriteRow(i.ToString(), DateTime.Now.ToString("dd.MM.yyyy hh:mm:ss.fff"));
                        }
                        // Complete finalizes the import; in Npgsql, disposing the writer without
                        // it cancels the copy.
                        writer.Complete();
                    }

                    using (var writer = tran.Connection.BeginBinaryImport("copy newtable (column1, column2) from STDIN (FORMAT BINARY)"))
                    {
                        for (int i = 0; i < 10; i++)
                        {
                            writer.WriteRow(i.ToString(), DateTime.Now.ToString("dd.MM.yyyy hh:mm:ss.fff"));
                        }
                        writer.Complete();
                    }



                    // Commit makes both batches durable together; without it, disposing the
                    // transaction manager discards them.
                    tran.Commit();
                }

            }


            return cmd;
        }
    }
}
