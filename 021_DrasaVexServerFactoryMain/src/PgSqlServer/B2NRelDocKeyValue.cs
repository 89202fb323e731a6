/*
 * Links two B2NDocKeyValue records as parent and child, keeping both ids and both references, with
 * no Id of its own.
 */
using System;

namespace DrasaVex.Server.Factory.Main.PgSqlServer
{
    public class B2NRelDocKeyValue
    {
        public System.Guid ParentId { get; set; }
        public System.Guid ChildId { get; set; }
    
        public virtual B2NDocKeyValue Child { get; set; }
        public virtual B2NDocKeyValue Parent { get; set; }
    }
}
