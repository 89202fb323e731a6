/*
 * Entity for one client session: a required Guid key, an optional link to a B2NUser, the user's
 * name, IP address, computer name and domain, a token, and the time of last activity.
 */
namespace DrasaVex.Server.Factory.Main.PgSqlServer
{
    public class B2NActiveClient
    {
        public System.Guid Id { get; set; }
        public System.Guid? B2NUserId { get; set; }
        public string UserName { get; set; }
        public string IpAddress { get; set; }
        public string CompName { get; set; }
        public string CompDomain { get; set; }
        public System.DateTime LastActiveTime { get; set; }
        public string Token { get; set; }
        public virtual B2NUser B2NUser { get; set; }
    }
}
