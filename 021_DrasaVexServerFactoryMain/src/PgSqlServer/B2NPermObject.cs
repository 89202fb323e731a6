/*
 * Links a permission block to an object id; both ids are nullable, so either side may be missing.
 */
namespace DrasaVex.Server.Factory.Main.PgSqlServer
{
    using System;
    
    public class B2NPermObject
    {
        public System.Guid Id { get; set; }
        public Nullable<System.Guid> ObjectId { get; set; }
        public Nullable<System.Guid> PermBlockId { get; set; }
    
        public virtual B2NPermBlock B2NPermBlock { get; set; }
    }
}
