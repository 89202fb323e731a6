/*
 * Decides whether a user from a given domain may connect. It reads the permission mode from the
 * settings table, using the friendly name of an app-settings property as the key. Blacklist is
 * assumed when the setting is missing. Only Whitelist mode touches ConnectDenide; in any other
 * mode the flag keeps the value the command arrived with.
 */
using System.Linq;
using Csla;
using Csla.Data.EF6;
using Csla.Server;
using DrasaVex.Domain.App.AppSettings.Edit;
using DrasaVex.Domain.Security.Command;
using DrasaVex.Domain.Security.Enum;
using DrasaVex.Server.Factory.Main.PgSqlServer;

namespace DrasaVex.Server.Factory.Main.PgSql.Security.Command
{
    public class PermConnectCommandFactory : ObjectFactory
    {
        public PermConnectCommand Execute(PermConnectCommand cmd)
        {
            // The friendly name is the row key, so changing that property's friendly name changes
            // which setting is read.
            var keyName = AppSettingsEdit.PermConnectModeProperty.FriendlyName;

            using (var ctx = DbContextManager<B2PgDbContext>.GetManager("B2PgDbContext"))
            {
                var permConnectMode = PermConnectMode.Blacklist;

                var dbRec = ctx.DbContext.B2NSettings.FirstOrDefault(rec => rec.Key.ToUpper() == keyName.ToUpper());

                if (dbRec != null)
                {
                    // The setting holds the enum's integer as text, so a non-numeric value makes
                    // Convert.ToInt32 throw.
                    permConnectMode = (PermConnectMode) System.Convert.ToInt32(dbRec.Value);
                }

                if (permConnectMode == PermConnectMode.Whitelist)
                {
                    var recPerm = ctx.DbContext.B2NPermConnect.
                        FirstOrDefault(rec => rec.DomainName.ToUpper() == cmd.DomainName.ToUpper() 
                              &&  rec.UserName.ToUpper() == cmd.UserName.ToUpper()
                              && rec.GrantConnect);

                    // The user is denied unless a row matches both domain and user name, ignoring
                    // case, and has GrantConnect set; a matching row with GrantConnect false still
                    // denies.
                    cmd.ConnectDenide = (recPerm == null);
                }
            }
            return cmd;
        }
    }
}
