/*
 * Checks whether the KLADR reference tables are already populated. Execute opens the shared EF
 * context, checks both the object set and the abbreviation set, and loads the answer into the
 * command's Result.
 */
using System.Linq;
using Csla;
using Csla.Server;
using DrasaVex.Domain.KladrMasterImport.Command;
using Csla.Data.EF6;
using System.Data.Entity;

namespace DrasaVex.Server.Factory.Main.SqlServer.KladrMasterImport.Command
{
    public class KladrContainCommandFactory : ObjectFactory
    {
        public KladrContainCommand Execute(KladrContainCommand command)
        {
            using (DbContextManager<B2SqlDbContext> mgr = DbContextManager<B2SqlDbContext>.GetManager())
            {
                DbSet<B2NKladrObjects> kladrObject = mgr.DbContext.B2NKladrObjects;
                DbSet<B2NKladrAbbrevs> kladrAbbrev = mgr.DbContext.B2NKladrAbbrevs;

                // Result is true only when both sets hold at least one row. If either table is
                // empty, the result is false.
                LoadProperty(command,
                    KladrContainCommand.ResultProperty,
                   kladrObject.Any() && kladrAbbrev.Any()
                    );
            }

            return command;
        }
    }
}
