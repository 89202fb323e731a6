/*
 * Removes an envoy subject together with its warrants and envoy rows, deleting all of them in a
 * single SaveChanges call.
 */
using System.Linq;
using Csla.Data.EF6;
using DrasaVex.Domain.Envoy.Command;

namespace DrasaVex.Server.Factory.Main.SqlServer.Envoy.Command
{
    public class DeleteInvoyCommandFactory
        : Csla.Server.ObjectFactory
    {
        public DeleteInvoyCommand Execute(DeleteInvoyCommand cmd)
        {
            using (var contextManager = DbContextManager<B2SqlDbContext>.GetManager())
            {
                var warrants = contextManager.DbContext.B2NWarrant.Where(f => f.SubjectId == cmd.SubjectId);
                // ToList materialises the matches before anything is removed, so the query is not
                // enumerated while the set is being changed.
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
                // If no subject exists, only the warrants and envoy rows are deleted.
                if (subject != null)
                {
                    contextManager.DbContext.B2NSubject.Remove(subject);
                }

                contextManager.DbContext.SaveChanges();
            }
            // The command is returned unchanged; nothing is written back to it.
            return cmd;
        }
    }
}
