/*
 * Answers a fetch with a new, empty PingAppServerInfo and reads no criteria and no database.
 */
namespace DrasaVex.Server.Factory.Main.PgSql.PingAppServer.Info
{
    using Csla;
    using Csla.Server;
    using DrasaVex.Domain.PingAppServer;
    using DrasaVex.Domain.PingAppServer.Info;
    using DrasaVex.Server.Factory.Main.PgSql;

    public class PingAppServerInfoFactory : ObjectFactory
        {
            public PingAppServerInfo Fetch()
            {
                return new PingAppServerInfo();
            }
        }
}
