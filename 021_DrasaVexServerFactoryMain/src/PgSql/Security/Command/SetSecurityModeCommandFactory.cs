/*
 * Writes the security mode flag into the settings table as "1" or "0". It updates the existing
 * row, or creates one on first use, and then saves.
 */
using System.Linq;
using Csla;
using Csla.Data.EF6;
using Csla.Server;
using DrasaVex.Domain.Security.Command;
using DrasaVex.Server.Factory.Main.PgSqlServer;

namespace DrasaVex.Server.Factory.Main.PgSql.Security.Command
{
    public class SetSecurityModeCommandFactory : ObjectFactory
    {
        public SetSecurityModeCommand Execute(SetSecurityModeCommand cmd)
        {
            using (var ctx = DbContextManager<B2PgDbContext>.GetManager("B2PgDbContext"))
            {
                // The key is matched without regard to case, so an existing row with different
                // casing is updated rather than duplicated.
                var dbRec = ctx.DbContext.B2NSettings.FirstOrDefault(s => s.Key.Equals("SecurityMode", System.StringComparison.CurrentCultureIgnoreCase));

                if (dbRec == null)
                {
                    ctx.DbContext.B2NSettings.Add( new B2NSettings() {Key = "SecurityMode", Value = cmd.Mode ? "1" : "0", DisplayName = "Режим безопасности"});
                }
                else
                {
                    dbRec.Value = cmd.Mode ? "1" : "0";
                }

                // A single save commits either the insert or the update.
                ctx.DbContext.SaveChanges();
            }
            return cmd;
        }
    }
}
