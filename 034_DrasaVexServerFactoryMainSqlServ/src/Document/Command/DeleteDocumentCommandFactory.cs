/*
 * Deletes one document's data and then its record. It first reads the document's record by the
 * Guid parsed from ReportId. It then opens one SQL transaction and removes the document's big-data
 * table or database, or runs a stored procedure when neither is recorded. Finally it runs the
 * DeleteDocument procedure in the same transaction and commits.
 */
using System;
using System.Linq;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Data.Entity;
using System.Data.SqlTypes;
using Csla;
using Csla.Server;
using Csla.Data;
using Csla.Data.EF6;
using DrasaVex.CoreLib;
using DrasaVex.Domain;
using DrasaVex.Domain.Document.Command;
using DrasaVex.Server.Factory.Main.SqlServer.BigData.Operation;

namespace DrasaVex.Server.Factory.Main.SqlServer.Document.Command
{
    public class DeleteDocumentCommandFactory : ObjectFactory
    {
        [EditorBrowsable(EditorBrowsableState.Never)]
        [RunLocal]
        public DeleteDocumentCommand Execute(DeleteDocumentCommand cmd)
        {
            #region проверка больших данных
            B2NDocument document = null;

            // This read uses its own context, which is disposed before the transaction below
            // opens. new Guid throws FormatException when ReportId is not a valid Guid string.
            using (var ctx = DbContextManager<B2SqlDbContext>.GetManager("B2SqlDbContext"))
                document = ctx.DbContext.B2NDocument.FirstOrDefault(s => s.Id == new Guid(cmd.ReportId));

            #endregion

            #region часть удаления отчетов

            // Both stored procedures below share this connection and transaction, and the single
            // Commit at the end is the only commit in this method.
            using (var ctx = TransactionManager<SqlConnection, SqlTransaction>.GetManager("B2SqlDbContext"))
            {
                // TableNo wins over DbNo: a record with both set has only its table dropped and
                // its database left in place.
                if (!string.IsNullOrWhiteSpace(document.TableNo))
                {
                    DocumentOperationFactory.DropBigDataDocument(ctx, document.TableNo);
                }
                else if (!string.IsNullOrWhiteSpace(document.DbNo))
                {
                    // Only reached when TableNo is blank and DbNo is not.
                    DataBaseOperationFactory.DropDatabase(document.DbNo);
                }

                // Runs only when neither a table nor a database is recorded for the document.
                if (string.IsNullOrWhiteSpace(document.DbNo) && string.IsNullOrWhiteSpace(document.TableNo))
                {
                    using (var cmdDC = ctx.Connection.CreateCommand())
                    {
                        cmdDC.CommandType = CommandType.StoredProcedure;
                        cmdDC.CommandText = "Pfr_DeletePfrPartOfDocument";
                        // A timeout of 0 lets the procedure run with no time limit.
                        cmdDC.CommandTimeout = 0;
                        // SqlClient refuses to run a command on a connection with a pending
                        // transaction unless that transaction is assigned to the command.
                        cmdDC.Transaction = ctx.Transaction;
                        cmdDC.Parameters.Add("@DocId", SqlDbType.UniqueIdentifier).Value = new Guid(cmd.ReportId);
                        cmdDC.ExecuteNonQuery();
                    }
                }

                #endregion

                #region удаление отчетов из базы
                // Runs in every case, after the document's table, database or part has been
                // handled.
                using (var cmdD = ctx.Connection.CreateCommand())
                {
                    cmdD.CommandType = CommandType.StoredProcedure;
                    cmdD.CommandText = "DeleteDocument";
                    cmdD.CommandTimeout = 0;
                    cmdD.Transaction = ctx.Transaction;
                    cmdD.Parameters.Add("@reportId", SqlDbType.UniqueIdentifier).Value = new Guid(cmd.ReportId);
                    cmdD.ExecuteNonQuery();
                }
                #endregion
                ctx.Commit();
            }

            // The same command object is returned, unchanged.
            return cmd;
        }
    }
}
