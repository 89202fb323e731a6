/*
 * Deletes a tax payer inside one SqlTransaction by calling stored procedures. When the client
 * context reports debug mode, it also gathers the branch tax payers whose first branch-office link
 * points to the head's subject. In that mode it then deletes their documents, through
 * DeleteDocumentCommand, and their report streams before the tax payers themselves. The order is
 * documents, then report streams, then tax payers. Commit runs only after every call has returned.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Entity;
using System.Data.SqlClient;
using System.Linq;
using Csla;
using Csla.Server;
using DrasaVex.Domain.Document.Command;
using DrasaVex.Domain.Security;
using DrasaVex.Domain.TaxPayer.Command;

namespace DrasaVex.Server.Factory.Main.SqlServer.TaxPayer.Command
{
    public class DeleteTaxPayerCommandFactory : ObjectFactory
    {
        [RunLocal]
        public DeleteTaxPayerCommand Execute(DeleteTaxPayerCommand obj)
        {
            using (var tm = Csla.Data.TransactionManager<SqlConnection, SqlTransaction>.GetManager("B2SqlDbContext"))
            {
                // Collects the ids to delete. It stays empty outside debug mode, so then only the
                // requested tax payer is deleted.
                var dBrTp = new List<Guid>();
                if (ApplicationContext.ClientContext.GetIsDebug())
                {

                    using (var ctx = Csla.Data.EF6.DbContextManager<B2SqlDbContext>.GetManager("B2SqlDbContext"))
                    {
                        B2NTaxPayer tp = ctx.DbContext.B2NTaxPayer.FirstOrDefault(t => t.Id == obj.Id);

                        //Получим список всех филиалов головного налогоплательщика
                        dBrTp = ctx.DbContext.B2NTaxPayer.Include(r => r.B2NSubject.B2NBranchOffice_ChildId)
                            .Where(a => a.B2NSubject.B2NBranchOffice_ChildId.FirstOrDefault().ParentId == tp.SubjectId).Select(s => s.Id).ToList();
                    }
                }
                // The head is added after its branches, so the loop below deletes the branches
                // first.
                dBrTp.Add(obj.Id);
                
                if (ApplicationContext.ClientContext.GetIsDebug())
                {
                    List<Guid> dRs = null;
                    using (var ctx = Csla.Data.EF6.DbContextManager<B2SqlDbContext>.GetManager("B2SqlDbContext"))
                    {
                        dRs = ctx.DbContext.B2NReportStream.Include(r => r.B2NTaxPayer)
                            .Where(a => dBrTp.Contains(a.B2NTaxPayer.Id))
                            .Select(r => r.Id).ToList();

                        // Documents are deleted in order of type, form, instance number and
                        // correction number. Each is passed to DeleteDocumentCommand as a string
                        // id.
                        List<Guid> dDocs = ctx.DbContext.B2NDocument.Where(a => dRs.Contains(a.ReportStreamId.Value)).OrderBy(a => a.DocTypeId).ThenBy(a => a.DocFormId).ThenBy(a => a.InstanceNumber).ThenBy(a => a.CorrectionNumber).Select(d => d.Id).ToList();

                        foreach (Guid dDoc in dDocs)
                        {
                            DeleteDocumentCommand.Execute(dDoc.ToString());
                        }

                        // Report streams are removed only after all their documents have been
                        // handled.
                        foreach (Guid rs in dRs)
                        {
                            using (var cm = new SqlCommand("DeleteReportStream", tm.Connection))
                            {
                                // A timeout of 0 means ADO.NET waits with no time limit, because
                                // these procedures may run long.
                                cm.CommandTimeout = 0;
                                cm.CommandType = CommandType.StoredProcedure;
                                // Attaching the transaction puts every procedure call in the same
                                // unit of work that is committed below.
                                cm.Transaction = tm.Transaction;
                                cm.Parameters.Add("@ID", SqlDbType.UniqueIdentifier).Value = rs;
                                cm.ExecuteNonQuery();
                            }
                        }
                    }
                }
                
                foreach (Guid tp in dBrTp)
                {
                    using (var cm = new SqlCommand("DeleteTaxPayer", tm.Connection))
                    {
                        cm.CommandTimeout = 0;
                        cm.CommandType = CommandType.StoredProcedure;
                        cm.Transaction = tm.Transaction;
                        cm.Parameters.Add("@ID", SqlDbType.UniqueIdentifier).Value = tp;
                        cm.ExecuteNonQuery();
                    }
                }

                // Reached only if no call threw. An exception skips the commit.
                tm.Commit();
            }

            // удалили из базы
            return obj;
        }
    }
}
