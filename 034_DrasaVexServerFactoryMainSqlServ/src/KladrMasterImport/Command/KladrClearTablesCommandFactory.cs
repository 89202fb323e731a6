/*
 * Empties the KLADR objects and abbreviations tables, then records in the command whether both
 * ended up empty.
 */
using Csla;
using Csla.Server;
using Csla.Data;
using Csla.Data.EF6;
using System.Data.SqlClient;
using System.Linq;
using System.Data.Entity;
using DrasaVex.Domain.KladrMasterImport.Command;

namespace DrasaVex.Server.Factory.Main.SqlServer.KladrMasterImport.Command
{
    public class KladrClearTablesCommandFactory : ObjectFactory
    {
        public KladrClearTablesCommand Execute(KladrClearTablesCommand command) {

            using (var ctx = DbContextManager<B2SqlDbContext>.GetManager())
            {
                // A value of zero removes the command timeout, so long statements on large tables
                // are not cut off.
                ctx.DbContext.Database.CommandTimeout = 0;

                var objects = ctx.DbContext.B2NKladrObjects;
                var abbs = ctx.DbContext.B2NKladrAbbrevs;

                // These statements run directly against the database, outside EF change tracking:
                // the objects table is truncated and the abbreviations table is cleared with
                // DELETE.
                ctx.DbContext.Database.ExecuteSqlCommand("truncate table B2N_KLADR_OBJECTS");
                ctx.DbContext.Database.ExecuteSqlCommand("DELETE from B2N_KLADR_ABBREVS");

                // The Any queries run after both statements, so Result is true only when neither
                // table has a row left.
                LoadProperty(command, KladrClearTablesCommand.ResultProperty, ((!objects.Any() && !abbs.Any()) ? true: false));
                return command;
            }

        }


    }
}
