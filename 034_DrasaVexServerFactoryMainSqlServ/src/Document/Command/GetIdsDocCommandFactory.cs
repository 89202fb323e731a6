/*
 * Fills Result with a map from document id to status for the documents matching the command's
 * taxpayer, report stream, period and document type. When Giin is set, it keeps only documents
 * that have a key-value row under the fixed KeyCell prefix whose value equals Giin.
 */
using System;
using Csla;
using Csla.Server;
using DrasaVex.Domain.Document.Command;
using System.Collections.Generic;
using System.Linq;
using Csla.Data.EF6;
using DrasaVex.Domain.Enums;

namespace DrasaVex.Server.Factory.Main.SqlServer.Document.Command
{
    public class GetIdsDocCommandFactory : ObjectFactory
    {
        [RunLocalAttribute]
        public GetIdsDocCommand Execute(GetIdsDocCommand cmd)
        {
            // Result starts empty, so a search with no matches returns an empty dictionary rather
            // than null.
            cmd.Result = new Dictionary<Guid, DocumentStatus>();

            using (var ctx = DbContextManager<B2SqlDbContext>.GetManager("B2SqlDbContext"))
            {
                var docs = ctx.DbContext.B2NDocument
                .Where(s => s.TaxPayerId == cmd.TaxPayerId && s.ReportStreamId == cmd.ReportStreamId
                            && s.ReportPeriodId == cmd.ReportPeriodId && s.DocTypeId == cmd.DocTypeId).ToList();

                if (docs.Any())
                {
                    cmd.Result = docs.ToDictionary(key => key.Id,
                                              value => (DocumentStatus)value.Status);

                    if (!string.IsNullOrEmpty(cmd.Giin))
                    {
                        //Удалить док если есть другой геин на титульном

                        foreach (var one in cmd.Result.ToList())
                        {
                            // The loop walks a ToList copy because removing entries from the
                            // dictionary while enumerating it would throw. Each document is
                            // checked with its own query, and a null Value compares as an empty
                            // string. For example, with Giin "A", a document whose only matching
                            // row has a null value is removed.
                            if (!(ctx.DbContext.B2NDocKeyValue.Any(w => w.DocId == one.Key && w.KeyCell.StartsWith("700004400001") && (w.Value ?? "") == cmd.Giin)))
                                cmd.Result.Remove(one.Key);
                        }
                    }
                }

            }

            
            return cmd;
        }
    }
}
