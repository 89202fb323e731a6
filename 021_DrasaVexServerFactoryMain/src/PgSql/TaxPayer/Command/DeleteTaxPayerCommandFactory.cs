/*
 * Deletes a tax payer by id through the DeleteTaxPayer procedure, run inside one Npgsql
 * transaction. When the client context reports debug mode, it first gathers tax payers whose
 * subject is a branch of this tax payer's subject. It then deletes their report streams and the
 * documents in those streams, one command each. The procedure is called once per gathered id, and
 * the transaction is committed afterwards. RunLocal keeps the call in the caller's process,
 * without a data portal hop.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using Csla;
using Csla.Server;
using Csla.Data.EF6;
using DrasaVex.Server.Factory.Main.PgSqlServer;
using DrasaVex.Domain.TaxPayer.Command;
using Npgsql;
using DrasaVex.Domain.Document.Command;
using Csla.Data;
using DrasaVex.Domain.ReportStream.Command;
using DrasaVex.Domain.Security;

namespace DrasaVex.Server.Factory.Main.PgSql.TaxPayer.Command
{

    /// <summary>
    /// DeleteTaxPayerCommandFactory
    /// </summary>
    public class DeleteTaxPayerCommandFactory : ObjectFactory
    {
        /// <summary>
        /// Execute
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        [RunLocal]
        public DeleteTaxPayerCommand Execute(DeleteTaxPayerCommand obj)
        {

            // The procedure calls below set ctx.Transaction and persist only after the Commit at
            // the end.
            using (var ctx = TransactionManager<NpgsqlConnection, NpgsqlTransaction>.GetManager("B2PgDbContext"))
            {
                List<Guid> dBrTp = new List<Guid>();
                if (ApplicationContext.ClientContext.GetIsDebug())
                {
                    using (var _dbContextManager = DbContextManager<B2PgDbContext>.GetManager("B2PgDbContext"))
                    {
                        // Находим налогоплательщика и его филиалы
                        var tp = _dbContextManager.DbContext.B2NTaxPayer.FirstOrDefault(t => t.Id == obj.Id);
                        // A tax payer counts as a branch when the first BranchOffice_ChildId row
                        // of its subject has ParentId equal to this tax payer's SubjectId.
                        dBrTp = _dbContextManager.DbContext.B2NTaxPayer
                            .Include(r => r.B2NSubject.B2NBranchOffice_ChildId)
                            .Where(a => a.B2NSubject.B2NBranchOffice_ChildId.FirstOrDefault().ParentId == tp.SubjectId)
                            .Select(s => s.Id)
                            .ToList();
                    }
                }
                // The requested id goes last, so branches are passed to the procedure before their
                // parent. Outside debug mode the list holds only this id.
                dBrTp.Add(obj.Id);

                if (ApplicationContext.ClientContext.GetIsDebug())
                {
                    List<Guid> dRs = null;
                    using (var _dbContextManager = DbContextManager<B2PgDbContext>.GetManager("B2PgDbContext"))
                    {
                        // Report streams belonging to the tax payer and to every branch found
                        // above.
                        dRs = _dbContextManager.DbContext.B2NReportStream.Include(r => r.B2NTaxPayer).Where(a => dBrTp.Contains(a.B2NTaxPayer.Id)).Select(r => r.Id).ToList();

                        // Documents are ordered by type, form, instance number and correction
                        // number, so deletion runs in that order.
                        var docs = _dbContextManager
                            .DbContext
                            .B2NDocument
                            .Where(a => dRs.Contains((Guid)a.ReportStreamId))
                            .OrderBy(a => a.DocTypeId)
                            .ThenBy(a => a.DocFormId)
                            .ThenBy(s => s.InstanceNumber)
                            .ThenBy(s => s.CorrectionNumber)
                            .Select(d => d.Id)
                            .ToList();

                        // Documents are removed before the report streams that hold them.
                        foreach (var docId in docs)
                            DeleteDocumentCommand.Execute(docId.ToString());

                        foreach (var rsId in dRs)
                        {
                            DeleteReportStreamCommand.Execute(rsId);
                        }
                    }
                }

                foreach (var id in dBrTp)
                {
                    using (var cmd = new NpgsqlCommand($@"call DeleteTaxPayer(@p_ID);", ctx.Connection))
                    {
                        // A timeout of 0 lets the procedure run without a time limit.
                        cmd.CommandTimeout = 0;
                        cmd.CommandType = System.Data.CommandType.Text;
                        cmd.Transaction = ctx.Transaction;
                        // The id is passed as a typed uuid parameter, not spliced into the SQL
                        // text.
                        cmd.Parameters.Add("@p_ID", NpgsqlTypes.NpgsqlDbType.Uuid).Value = id;
                        cmd.ExecuteNonQuery();
                    }
                }

                ctx.Commit();
            }

            return obj;
        }
    }
}
