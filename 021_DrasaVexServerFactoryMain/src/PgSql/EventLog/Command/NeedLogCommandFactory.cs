/*
 * Sets Result to true only when the settings table has a NeedLogEvent row whose Value is exactly
 * "1"; a missing row or any other value gives false.
 */
using Csla;
using Csla.Data.EF6;
using Csla.Server;
using DrasaVex.Domain.EventLog.Command;
using DrasaVex.Server.Factory.Main.PgSqlServer;
using System.Linq;

namespace DrasaVex.Server.Factory.Main.PgSql.EventLog.Command
{
    public class NeedLogCommandFactory : ObjectFactory
    {
        public NeedLogCommand Execute(NeedLogCommand cmd)
        {
            using (var ctx = DbContextManager<B2PgDbContext>.GetManager("B2PgDbContext"))
            {
                var nsetting = ctx.DbContext.B2NSettings.FirstOrDefault(w => w.Key == "NeedLogEvent");
                cmd.Result = nsetting != null && nsetting.Value=="1";
            }

            return cmd;
        }
    }
}
