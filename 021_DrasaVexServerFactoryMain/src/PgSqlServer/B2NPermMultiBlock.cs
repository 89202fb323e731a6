/*
 * Entry inside a permission block, always tied to one block through a non-nullable PermBlockId. It
 * holds an item type, an order, an area and one M/V pair, and it owns its document type links.
 */
namespace DrasaVex.Server.Factory.Main.PgSqlServer
{
    using System;
    using System.Collections.Generic;
    
    public class B2NPermMultiBlock
    {
        public B2NPermMultiBlock()
        {
            // The document type list starts empty rather than null, so links can be added to a new
            // entry straight away.
            this.B2NPermDocType = new List<B2NPermDocType>();
        }
    
        public System.Guid Id { get; set; }
        public System.Guid PermBlockId { get; set; }
        public int ItemType { get; set; }
        public int OrderNum { get; set; }
        public int AreaType { get; set; }
        public int M { get; set; }
        public int V { get; set; }
    
        public virtual ICollection<B2NPermDocType> B2NPermDocType { get; set; }
        public virtual B2NPermBlock B2NPermBlock { get; set; }
    }
}
