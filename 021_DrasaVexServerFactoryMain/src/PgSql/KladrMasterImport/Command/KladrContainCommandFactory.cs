/*
 * Checks whether KLADR data has been loaded: the command's Result is true only when
 * B2N_KLADR_OBJECTS and B2N_KLADR_ABBREVS each contain at least one row.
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
    /// фабрика креарования наличия заполнения таблиц кладр в системе
    /// </summary>
    public class KladrContainCommandFactory : ObjectFactory
    {
        /// <summary>
        /// Server-side executer
        /// </summary>
        /// <returns></returns>
        public KladrContainCommand Execute(KladrContainCommand command)
        {
            using (var ctx = DbContextManager<B2PgDbContext>.GetManager())
            {
                var kladrObjects = ctx.DbContext.B2NKladrObjects;
                var kladrAbbrevs = ctx.DbContext.B2NKladrAbbrevs;

                // Any() sends an existence query per table. If the objects table is empty, &&
                // skips the query on the abbreviations table.
                LoadProperty(command, KladrContainCommand.ResultProperty,
                    kladrObjects.Any() && kladrAbbrevs.Any());
            }
            return command;
        }
    }
}
