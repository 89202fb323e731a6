/*
 * Collects the ids and statuses of documents that match a taxpayer, report stream, report period
 * and document type. When a Giin is given, the set is narrowed to documents that hold that Giin.
 * Matches are first mapped into the Result dictionary, and then each entry with no key-value row
 * carrying the Giin is removed.
 */
using Csla.Server;
using Csla;
using Csla.Data.EF6;
using DrasaVex.Domain.Document.Command;
using DrasaVex.Domain.Enums;
using DrasaVex.Server.Factory.Main.PgSqlServer;
using System.Linq;

namespace DrasaVex.Server.Factory.Main.PgSql.Document.Command
{
    /// <summary>
    ///     GetIdsDocCommandFactory 
    /// </summary>
    public class GetIdsDocCommandFactory : ObjectFactory
    {
        /// <summary>
        ///     Execute GetIdsDocCommand
        /// </summary>
        /// <param name="cmd">command object</param>
        /// <returns>command object</returns>
        [RunLocal]
        public GetIdsDocCommand Execute(GetIdsDocCommand cmd)
        {
            // Result starts empty so callers get a dictionary, not null, when nothing matches.
            cmd.Result = new System.Collections.Generic.Dictionary<System.Guid, DocumentStatus>();

            using (var ctx = DbContextManager<B2PgDbContext>.GetManager(B2PgDbContext.DbContextName))
            {
                var result = ctx.DbContext.B2NDocument
                    .Where(s => s.TaxPayerId == cmd.TaxPayerId && s.ReportStreamId == cmd.ReportStreamId &&
                                s.ReportPeriodId == cmd.ReportPeriodId && s.DocTypeId == cmd.DocTypeId).ToList();

                if (result.Any())
                {
                    // The stored numeric status is cast straight to DocumentStatus.
                    cmd.Result = result.ToDictionary(key => key.Id, value => (DocumentStatus)value.Status);

                    if (!string.IsNullOrEmpty(cmd.Giin))
                    {
                        // The loop walks a copied list because removing entries from the
                        // dictionary while enumerating it would throw.
                        foreach (var one in cmd.Result.ToList())
                        {
                            // This issues one query per document, and a null Value is compared as
                            // an empty string.
                            if (!ctx.DbContext.B2NDocKeyValue
                                    .Any(w => w.DocId == one.Key
                                              && w.KeyCell.StartsWith("700004400001")
                                              && (w.Value ?? "") == cmd.Giin))
                            {
                                cmd.Result.Remove(one.Key);
                            }

                        }
                    }
                }
            }

            return cmd;
        }
    }
}
