/*
 * Deletes a report stream: it reads every document whose ReportStreamId matches, deletes each one
 * through DeleteDocumentCommand, then runs the DeleteReportStream stored procedure on the CSLA
 * transaction manager's connection and commits. The document list is read, and its context closed,
 * before the transaction manager is obtained.
 */
using Csla;
using Csla.Data;
using Csla.Data.EF6;
using Csla.Server;
using DrasaVex.Domain.Document.Command;
using DrasaVex.Domain.ReportStream.Command;
using DrasaVex.Domain.ReportStreamInBranch.Edit;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;

namespace DrasaVex.Server.Factory.Main.SqlServer.ReportStream.Command
{
    public class DeleteReportStreamCommandFactory : ObjectFactory
    {
        /// <summary>
        /// RunLocal makes the CSLA data portal run this method where it is called, not on a remote
        /// server.
        /// </summary>
        [RunLocal]
        public DeleteReportStreamCommand Execute(DeleteReportStreamCommand obj)
        {
            List<B2NDocument> docsdelete;

            // Получаю все документы, входящие в этот поток
            using (var ctxDocs = DbContextManager<B2SqlDbContext>.GetManager("B2SqlDbContext"))
            {
                // Documents are deleted in this order: by type, then form, then instance number,
                // then correction number. A stream with no documents gives an empty list and goes
                // straight to the procedure.
                docsdelete = ctxDocs.DbContext.B2NDocument
                        .Where(a => a.ReportStreamId == obj.ReportStreamId)
                        .OrderBy(a => a.DocTypeId).ThenBy(a => a.DocFormId).ThenBy(s => s.InstanceNumber).ThenBy(s => s.CorrectionNumber).ToList();
            }

            var severalTransactionsManager = TransactionManager<SqlConnection, SqlTransaction>.GetManager("B2SqlDbContext");

            try
            {
                // Удаление документов потока
                foreach (var doc in docsdelete)
                {
                    DeleteDocumentCommand.Execute(doc.Id.ToString());
                }

                using (var cmd = severalTransactionsManager.Connection.CreateCommand())
                {
                    cmd.Transaction = severalTransactionsManager.Transaction;
                    // Zero removes the ADO.NET command time limit, so a long delete is not cut
                    // off.
                    cmd.CommandTimeout = 0;
                    cmd.CommandType = System.Data.CommandType.StoredProcedure;
                    cmd.CommandText = "DeleteReportStream";
                    cmd.Parameters.Add("@ID", System.Data.SqlDbType.UniqueIdentifier).Value = obj.ReportStreamId;
                    cmd.ExecuteNonQuery();
                }
                // Commit is reached only if every document delete and the procedure succeed; an
                // exception skips it, and the finally block still disposes the manager.
                severalTransactionsManager.Commit();
            }
            finally
            {
                severalTransactionsManager.Dispose();
            }

            return obj;
        }
    }
}
