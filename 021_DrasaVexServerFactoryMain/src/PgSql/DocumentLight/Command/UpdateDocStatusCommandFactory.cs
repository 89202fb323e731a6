/*
 * Moves a document from SourceStatus to TargerStatus only if its current Status equals
 * SourceStatus. A row with another status, or an unknown Id, is left alone, and the returned
 * command does not show which happened.
 */
using System;
using System.Linq;
using Csla;
using Csla.Data.EF6;
using Csla.Server;
using DrasaVex.Domain.DocumentLight.Command;
using DrasaVex.Domain.Enums;
using DrasaVex.Server.Factory.Main.PgSqlServer;

namespace DrasaVex.Server.Factory.Main.PgSql.DocumentLight.Command
{
    public class UpdateDocStatusCommandFactory : ObjectFactory
    {
        public UpdateDocStatusCommand Execute(UpdateDocStatusCommand obj)
        {
            using (var ctx = DbContextManager<B2PgDbContext>.GetManager("B2PgDbContext"))
            {
                var doc = ctx.DbContext.B2NDocument.FirstOrDefault(a => a.Id == obj.DocumentId && a.Status == ((short)obj.SourceStatus));
                if (doc != null)
                {
                    doc.Status = ((short)obj.TargerStatus);
                    // A TksStatus of 0 leaves the stored TKS status and its date untouched. Any
                    // other value is stored with today's date, with no time part.
                    if (obj.TksStatus != 0)
                    {
                        doc.TksStatus = obj.TksStatus;
                        doc.TksStatusDate = DateTime.Today;
                    }
                    // Returning a document to Original clears its SigningDate.
                    if (obj.TargerStatus == DocumentStatus.Original)
                        doc.SigningDate = null;

                    // Commit only when this call opened the managed context.
                    if (ctx.RefCount == 1) ctx.DbContext.SaveChanges();
                }
            }
            
            return obj;
        }
    }
}
