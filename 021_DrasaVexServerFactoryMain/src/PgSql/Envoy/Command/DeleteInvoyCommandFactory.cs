/*
 * Deletes a subject together with the warrants and envoy rows that point at it, using the shared
 * EF context. All removals are queued first and committed by one SaveChanges.
 */
using System.Linq;
using Csla.Data.EF6;
using DrasaVex.Server.Factory.Main.PgSqlServer;
using DrasaVex.Domain.Envoy.Command;

namespace DrasaVex.Server.Factory.Main.PgSql.Envoy.Command
{
    public class DeleteInvoyCommandFactory
        : Csla.Server.ObjectFactory
    {
        public DeleteInvoyCommand Execute(DeleteInvoyCommand cmd)
        {
            using (var contextManager = DbContextManager<B2PgDbContext>.GetManager("B2PgDbContext"))
            {
                var warrants = contextManager.DbContext.B2NWarrant.Where(f => f.Subjectid == cmd.SubjectId);
                // ToList materialises the query before removing, so the set is not changed while
                // it is being enumerated.
                foreach (var warrant in warrants.ToList())
                {
                    contextManager.DbContext.B2NWarrant.Remove(warrant);
                }

                var invoys = contextManager.DbContext.B2NEnvoy.Where(f => f.SubjectId == cmd.SubjectId);
                foreach (var i in invoys.ToList())
                {
                    contextManager.DbContext.B2NEnvoy.Remove(i);
                }

                var subject = contextManager.DbContext.B2NSubject.FirstOrDefault(f => f.Id == cmd.SubjectId);
                // A subject already gone is skipped, and the warrant and envoy removals still go
                // through.
                if (subject != null)
                {
                    contextManager.DbContext.B2NSubject.Remove(subject);
                }

                // Nothing reaches the database before this call; all removals are written in this
                // single call.
                contextManager.DbContext.SaveChanges();
            }
            return cmd;
        }
    }
}
