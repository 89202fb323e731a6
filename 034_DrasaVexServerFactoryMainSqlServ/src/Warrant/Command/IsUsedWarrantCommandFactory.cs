/*
 * Decides whether a warrant is already referenced by any document and stores that flag in the
 * command's Result property.
 */
namespace DrasaVex.Server.Factory.Main.SqlServer.Warrant.Command
{
    using Csla;
    using Csla.Server;
    using Csla.Data.EF6;
    using Domain.Warrant.Command;
    using System.Linq;

    public class IsUsedWarrantCommandFactory : ObjectFactory
    {
        [RunLocal]
        public IsUsedWarrantCommand Execute(IsUsedWarrantCommand obj)
        {
            var res = false;

            using (var dbContextManager = DbContextManager<B2SqlDbContext>.GetManager("B2SqlDbContext"))
            {
                // A document counts when it points to the warrant through AccGeneralWarrantId in
                // any state. It also counts when it points through EnvoyWarrantId, but only while
                // its KonStatus is not 9.
                res =
                    dbContextManager.DbContext.B2NDocument.Any(
                        d =>
                            (d.AccGeneralWarrantId.HasValue && d.AccGeneralWarrantId.Value == obj.WarrantId) ||
                            (d.EnvoyWarrantId.HasValue && d.EnvoyWarrantId.Value == obj.WarrantId && d.KonStatus != 9)
                    );
            }

            // LoadProperty sets the result through the factory rather than the public setter, so
            // the command's own property checks do not apply here.
            this.LoadProperty(obj, IsUsedWarrantCommand.ResultProperty, res);
            return obj;
        }
    }
}
