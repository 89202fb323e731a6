/*
 * Bulk-inserts the abbreviation list from the command into B2N_KLADR_ABBREVS through the shared EF
 * context and saves it with one SaveChanges call.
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
    /// Команда заполнения таблицы B2N_KLADR_ABBREVS
    /// </summary>
    public class KladrAbbrevsFillCommandFactory : ObjectFactory
    {
        /// <summary>
        /// Server-side DataPortal_Execute
        /// </summary>
        /// <param name="command">Input parameter to DataPortal_Execute</param>
        public void Execute(KladrAbbrevsFillCommand command)
        {
            using (var ctx = DbContextManager<B2PgDbContext>.GetManager())
            {
                var abrs = ctx.DbContext.B2NKladrAbbrevs;
                // Each list item is projected to an entity, and a second entity with the same
                // FullName, ShortName and Id is added. The ids come from the input, so a duplicate
                // or existing id fails at save time.
                foreach (var item in command.AbbrevsList.List.Select(item => new B2NKladrAbbrevs
                {
                    FullName = item.FullName,
                    ShortName = item.ShortName,
                    Id = item.Id
                }))
                {
                    abrs.Add(new B2NKladrAbbrevs
                    {
                        FullName = item.FullName,
                        Id = item.Id,
                        ShortName = item.ShortName
                    });
                }
                // Nothing is written until this call, so an empty list produces no inserts.
                ctx.DbContext.SaveChanges();
            }
        }
    }
}
