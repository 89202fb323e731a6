/*
 * Empties the KLADR object and abbreviation tables with raw SQL. It then reports through the
 * command's Result whether both tables read back as empty.
 */
using System.Linq;
using Csla.Data;
using Csla.Data.EF6;
using Csla.Server;
using DrasaVex.Domain.KladrMasterImport.Command;
using DrasaVex.Server.Factory.Main.PgSqlServer;

namespace DrasaVex.Server.Factory.Main.PgSql.KladrMasterImport.Command
{
    /// <summary>
    /// фабрика очистки таблиц кладр
    /// </summary>
    public class KladrClearTablesCommandFactory : ObjectFactory
    {
        /// <summary>
        /// Server-side executer
        /// </summary>
        /// <param name="command">Параметры запроса</param>
        /// <returns></returns>
        public KladrClearTablesCommand Execute(KladrClearTablesCommand command)
        {
            using (var ctx = DbContextManager<B2PgDbContext>.GetManager())
            {
                // A timeout of 0 lets the statements run without a time limit, since clearing a
                // large object table may take long.
                ctx.DbContext.Database.CommandTimeout = 0;
                var kladrObjects = ctx.DbContext.B2NKladrObjects;
                var kladrAbbrevs = ctx.DbContext.B2NKladrAbbrevs;

                // The raw statements bypass the EF change tracker. The two DbSet queries below
                // still go to the database, so they see the cleared tables.
                ctx.DbContext.Database.ExecuteSqlCommand("truncate table B2N_KLADR_OBJECTS");
                ctx.DbContext.Database.ExecuteSqlCommand("DELETE from B2N_KLADR_ABBREVS");

                // Result is true only when neither table has any row left. For example, one
                // leftover abbreviation row makes it false.
                LoadProperty(command, KladrClearTablesCommand.ResultProperty,
                    !kladrObjects.Any() && !kladrAbbrevs.Any());
            }
            return command;
        }
    }
}
