/*
 * Loads the KLADR object list into b2n_kladr_objects with PostgreSQL binary COPY inside a single
 * transaction. The parent foreign key is deferred during the load and made immediate again before
 * commit. Each phase is timed with a Stopwatch and logged at Info level.
 */
using System;
using System.Diagnostics;
using Csla.Data;
using Csla.Server;
using Npgsql;
using NLog;
using DrasaVex.Domain.KladrMasterImport.Command;
using DrasaVex.Server.Factory.Main.PgSqlServer;
using DrasaVex.Server.Factory.Main.PgSql.SQLCommand.DML;
using NpgsqlTypes;

namespace DrasaVex.Server.Factory.Main.PgSql.KladrMasterImport.Command
{
    /// <summary>
    /// Команда заполнения таблицы B2N_KLADR_OBJECTS
    /// </summary>
    public class KladrObjectsFillCommandFactory : ObjectFactory
    {
        /// <summary>
        /// Server-side executor
        /// </summary>
        /// <param name="command">Входной параметр</param>
        public void Execute(KladrObjectsFillCommand command)
        {
            // Заполнение таблицы в опт. режиме.
            using (var connectionManager = TransactionManager<NpgsqlConnection, NpgsqlTransaction>.GetManager("B2PgDbContext"))
            {

                var sw = new Stopwatch();
                sw.Start();

                // Deferring the parent foreign key lets a row refer to a parent that arrives later
                // in the stream. PostgreSQL accepts this only for a constraint declared
                // DEFERRABLE, and the setting lasts only for this transaction.
                new DMLCommandFactory().Execute("SET CONSTRAINTS b2n_kladr_objects_parent_fk DEFERRED", connectionManager.Transaction);

                sw.Stop();
                LogManager.GetCurrentClassLogger().Info(" откл огр " + sw.Elapsed);

                // No column list is given, so the values written per row must follow the table's
                // column order exactly. There are eight values: id, name, abbreviation, level,
                // parent, post index, GNI number and OKATO.
                using (var importer = connectionManager.Connection.BeginBinaryImport("copy b2n_kladr_objects from STDIN (FORMAT BINARY)"))
                {
                    sw.Reset();
                    sw.Start();

                    foreach (var item in command.ObjectsList.List)
                    {
                        importer.StartRow();
                        importer.Write(item.Id, NpgsqlDbType.Integer);
                        importer.Write(item.ObjectName, NpgsqlDbType.Varchar);
                        // Null nullable values are written as DBNull with an explicit type, so the
                        // binary stream still carries a typed null in that column.
                        if (item.AbbrevId.HasValue)
                            importer.Write(item.AbbrevId.Value, NpgsqlDbType.Smallint);
                        else importer.Write(DBNull.Value, NpgsqlDbType.Smallint);
                        if (item.Level.HasValue)
                            importer.Write(item.Level.Value, NpgsqlDbType.Smallint);
                        else
                            importer.Write(DBNull.Value, NpgsqlDbType.Smallint);
                        if (item.ParentId.HasValue)
                            importer.Write(item.ParentId.Value, NpgsqlDbType.Integer);
                        else
                            importer.Write(DBNull.Value, NpgsqlDbType.Integer);
                        importer.Write(item.PostIndex, NpgsqlDbType.Text);
                        importer.Write(item.GniNum, NpgsqlDbType.Varchar);
                        importer.Write(item.Okato, NpgsqlDbType.Varchar);
                    }

                    // Complete ends the COPY stream. It has to come before the constraint is
                    // switched back and before Commit, or the rows are not part of the checked
                    // data.
                    importer.Complete();

                    sw.Stop();
                    LogManager.GetCurrentClassLogger().Info(" сохр " + sw.Elapsed);

                }


                sw.Reset();
                sw.Start();
                // Switching back to IMMEDIATE checks every deferred parent reference at once. A
                // ParentId with no matching row fails here, before Commit.
                new DMLCommandFactory().Execute("SET CONSTRAINTS b2n_kladr_objects_parent_fk IMMEDIATE", connectionManager.Transaction);
                sw.Stop();
                LogManager.GetCurrentClassLogger().Info(" вкл огр " + sw.Elapsed);

                // Commit makes the whole import visible at once.
                connectionManager.Commit();
            }

        }
    }
}
