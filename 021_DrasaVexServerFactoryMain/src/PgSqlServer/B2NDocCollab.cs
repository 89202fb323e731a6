/*
 * Holds one collaboration link between a document and a user, where the user may be absent, with
 * foreign keys beside their navigation properties.
 */
namespace DrasaVex.Server.Factory.Main.PgSqlServer
{
    using System;

    public class B2NDocCollab
    {
        public System.Guid Id { get; set; }
        public System.Guid DocId { get; set; }
        public Nullable<System.Guid> UserId { get; set; }
        public string CollabType { get; set; }
    
        public virtual B2NDocument B2NDocument { get; set; }
        public virtual B2NUser B2NUser { get; set; }
    }
}
