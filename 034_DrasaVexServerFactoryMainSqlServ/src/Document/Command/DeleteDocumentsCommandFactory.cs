/*
 * Deletes the documents whose ids are in DocIds. It first loads them through the EF context, then
 * opens one SQL transaction and drops each document's big-data table or database. It then removes
 * the remaining document data with stored procedures and commits once at the end. Ids with no
 * matching row are skipped, since only the loaded documents are processed.
 */
using System.ComponentModel;
using Csla;
using Csla.Server;
using DrasaVex.CoreLib;
using DrasaVex.Domain.Document.Command;
using DrasaVex.Server.Factory.Main.SqlServer.BigData.Operation;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using Csla.Data.EF6;
using Csla.Data;
using Csla.Serialization;

namespace DrasaVex.Server.Factory.Main.SqlServer.Document.Command
{
    public class DeleteDocumentsCommandFactory : ObjectFactory
    {
        [EditorBrowsable(EditorBrowsableState.Never)]
        [RunLocalAttribute]
        public DeleteDocumentsCommand Execute(DeleteDocumentsCommand cmd)
        {
            List<B2NDocument> docs = null;

            //Get doc from db
            using (var ctx = DbContextManager<B2SqlDbContext>.GetManager("B2SqlDbContext"))
              docs = ctx.DbContext.B2NDocument.Where(s => cmd.DocIds.Contains(s.Id)).ToList();

            using (var mng = TransactionManager<SqlConnection, SqlTransaction>.GetManager("B2SqlDbContext"))
            {
                //Drop big data tables or data bases
                foreach (var doc in docs)
                {
                    // TableNo takes precedence: a document with both TableNo and DbNo set has only
                    // its table dropped.
                    if (!string.IsNullOrWhiteSpace(doc.TableNo))
                        DocumentOperationFactory.DropBigDataDocument(mng, doc.TableNo);
                    else if (!string.IsNullOrWhiteSpace(doc.DbNo))
                        DataBaseOperationFactory.DropDatabase(doc.DbNo); 
                }

                // A second loop makes every big-data drop happen before any document rows are
                // deleted.
                foreach (var doc in docs)
                {
                    // The Pfr part is deleted only for documents stored in neither a separate
                    // table nor a separate database.
                    if (string.IsNullOrWhiteSpace(doc.DbNo) && string.IsNullOrWhiteSpace(doc.TableNo))
                        using (var pfr = mng.Connection.CreateCommand())
                        {
                            pfr.CommandType = CommandType.StoredProcedure;
                            pfr.CommandText = "Pfr_DeletePfrPartOfDocument";
                            pfr.Transaction = mng.Transaction;
                            pfr.CommandTimeout = 0;
                            pfr.Parameters.Add("@DocId", SqlDbType.UniqueIdentifier).Value = doc.Id;
                            pfr.ExecuteNonQuery();
                        }

                    // DeleteDocument runs for every loaded document, whatever its storage.
                    using (var sp = mng.Connection.CreateCommand())
                    {
                        sp.CommandType = CommandType.StoredProcedure;
                        sp.CommandText = "DeleteDocument";
                        sp.Transaction = mng.Transaction;
                        sp.Parameters.Add("@reportId", SqlDbType.UniqueIdentifier).Value = doc.Id;
                        sp.CommandTimeout = 0;
                        sp.ExecuteNonQuery();
                    }
                }

                // A single commit covers all documents, so an exception for any of them skips it.
                mng.Commit();
            }
            

            return cmd;
        }
    }
}
