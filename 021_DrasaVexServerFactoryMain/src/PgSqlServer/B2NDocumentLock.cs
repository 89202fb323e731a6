/*
 * Records one lock on a document: its key, the holder's user id and name, IP address, computer
 * name and domain, and when it was taken. Both links are nullable, so a lock may lack either.
 */
#pragma warning disable 1591

using System;

namespace DrasaVex.Server.Factory.Main.PgSqlServer
{
    public class B2NDocumentLock
    {
        public System.Guid Id { get; set; }
        public Nullable<System.Guid> B2NUserId { get; set; }
        public Nullable<System.Guid> DocumentId { get; set; }
        public string LockKey { get; set; }
        public string UserName { get; set; }
        public string IpAddress { get; set; }
        public string CompName { get; set; }
        public string CompDomain { get; set; }
        public Nullable<System.DateTime> LockDatetime { get; set; }
    
        public virtual B2NDocument B2NDocument { get; set; }
        public virtual B2NUser B2NUser { get; set; }
    }
}
