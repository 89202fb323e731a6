/*
 * Connection permission record for a user name within a domain name.
 */
namespace DrasaVex.Server.Factory.Main.PgSqlServer
{
    using System;
    
    public class B2NPermConnect
    {
        public B2NPermConnect()
        {
            // The default is set to false explicitly, so a new record grants nothing until
            // GrantConnect is turned on.
            this.GrantConnect = false;
        }
    
        public System.Guid Id { get; set; }
        public string UserName { get; set; }
        public string DomainName { get; set; }
        public bool GrantConnect { get; set; }
    }
}
