/*
 * Builds a corrected copy of an existing report under a freshly generated id and writes that id
 * back into the command. It first reads the old report through Entity Framework, then, in one
 * PostgreSQL transaction, calls CreateCorrectedDocument and, when the old report has a DbNo or
 * TableNo, also duplicates its large data set. Both steps commit together, so a failure in either
 * leaves neither applied.
 */
using System;
using System.Linq;
using Csla;
using Csla.Data;
using Csla.Server;
using Npgsql;
using NpgsqlTypes;
using DrasaVex.Domain.Document.Command;
using DrasaVex.Server.Factory.Main.PgSqlServer;
using Csla.Data.EF6;

namespace DrasaVex.Server.Factory.Main.PgSql.Document.Command
{
    public class CorrectReportCommandFactory : ObjectFactory
    {
        public CorrectReportCommand Execute(CorrectReportCommand cmd)
        {
            B2NDocument oldreport;
            // The old report is read and its context closed before the transaction opens; it must
            // exist, because its DbNo and TableNo are dereferenced without a null check.
            using (var cnt = DbContextManager<B2PgDbContext>.GetManager("B2PgDbContext"))
            {
                oldreport = cnt.DbContext.B2NDocument.FirstOrDefault(s => s.Id == cmd.OldDocId);
            }

            using (var man = TransactionManager<NpgsqlConnection, NpgsqlTransaction>.GetManager("B2PgDbContext"))
            {
                // The new id is chosen here rather than by the database so the same value can be
                // passed to both procedures and loaded into the command.
                var finDocId = Guid.NewGuid();
                CreateCorrectedDocument(cmd.OldDocId, finDocId, cmd.CopyPrevData, man);
                LoadProperty(cmd, CorrectReportCommand.NewDocIdProperty, finDocId);
                // Large data is duplicated only when at least one of DbNo or TableNo is non-blank;
                // TableNo is passed on even if only DbNo was set.
                if (!string.IsNullOrWhiteSpace(oldreport.DbNo) || !string.IsNullOrWhiteSpace(oldreport.TableNo))
                    BigData.Operation.DuplicateDocumentOperationFactory.DuplicateDocument(cmd.OldDocId, finDocId, cmd.CopyPrevData,
                        man, oldreport.TableNo, cmd.Parts);

                man.Commit();
            }

            return cmd;
        }

        /// <summary>
        /// Runs inside the caller's transaction and does not commit; the caller's Commit decides
        /// whether the new document persists.
        /// </summary>
        private void CreateCorrectedDocument(Guid oldDocId, Guid newDocId, bool copyPrevData, TransactionManager<NpgsqlConnection, NpgsqlTransaction> man)
        {
            using (NpgsqlCommand cmd = man.Connection.CreateCommand())
            {
                cmd.CommandTimeout = 0;
                cmd.Transaction = man.Transaction;
                cmd.CommandType = System.Data.CommandType.Text;
                cmd.CommandText = "call CreateCorrectedDocument(@oldDocId, @copyPrevData, @newDocId);";

                cmd.Parameters.Add("oldDocId", NpgsqlDbType.Uuid).Value = oldDocId;
                cmd.Parameters.Add("copyPrevData", NpgsqlDbType.Boolean).Value = copyPrevData;
                cmd.Parameters.Add("newDocId", NpgsqlDbType.Uuid).Value = newDocId;

                cmd.ExecuteNonQuery();
            }
        }
    }
}
