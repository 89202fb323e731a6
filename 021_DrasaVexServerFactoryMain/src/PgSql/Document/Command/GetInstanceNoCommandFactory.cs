/*
 * Finds the highest instance number among documents that share the original document's report
 * stream, report period and document type, and returns it in Result. Result is 0 when the original
 * document is not found.
 */
using Csla.Server;
using Csla;
using Csla.Data.EF6;
using DrasaVex.Domain.Document.Command;
using DrasaVex.Server.Factory.Main.PgSqlServer;
using System.Linq;

namespace DrasaVex.Server.Factory.Main.PgSql.Document.Command
{

    /// <summary>
    ///     GetInstanceNoCommandFactory.
    /// </summary>
    public class GetInstanceNoCommandFactory : ObjectFactory
    {

        /// <summary>
        ///     Execute the command.
        /// </summary>
        /// <param name="obj">The command object</param>
        /// <returns>The command object</returns>
        [RunLocal]
        public GetInstanceNoCommand Execute(GetInstanceNoCommand obj)
        {
            // result
            obj.Result = 0;

            // source document
            B2NDocument doc = null;
            using (var ctx = DbContextManager<B2PgDbContext>.GetManager(B2PgDbContext.DbContextName))
            {
                doc = ctx.DbContext.B2NDocument.FirstOrDefault(s => s.Id == obj.OrigDocId);
            }

            // not found?
            if (doc == null)
                return obj;

            // documents of same type
            B2NDocument maxDoc = null;
            using (var ctx = DbContextManager<B2PgDbContext>.GetManager(B2PgDbContext.DbContextName))
            {
                // This set normally includes the original document itself, since it meets its own
                // filter, so Result is then at least its own InstanceNumber.
                var sameDocs = ctx.DbContext.B2NDocument.Where(d => d.ReportStreamId == doc.ReportStreamId && d.ReportPeriodId == doc.ReportPeriodId && d.DocTypeId == doc.DocTypeId);
                if (sameDocs.Any())
                {
                    // Sorting in descending order and taking the first row gives the maximum:
                    // instances 1, 2 and 4 give 4.
                    maxDoc = sameDocs.OrderByDescending(o => o.InstanceNumber).FirstOrDefault();
                }
            }

            obj.Result = maxDoc == null ? 0 : maxDoc.InstanceNumber;

            return obj;
        }
    }

}
