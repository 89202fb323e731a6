/*
 * Permission block, optionally tied to a role, with block type, area type and order number, and
 * five M/V integer pairs. The constructor starts its multi-block and object collections empty.
 * B2NPermMultiBlock and B2NPermObject each carry a PermBlockId that refers back to this block.
 */
namespace DrasaVex.Server.Factory.Main.PgSqlServer
{
    using System;
    using System.Collections.Generic;
    
    public class B2NPermBlock
    {
        public B2NPermBlock()
        {
            this.B2NPermMultiBlock = new List<B2NPermMultiBlock>();
            this.B2NPermObject = new List<B2NPermObject>();
        }
    
        public System.Guid Id { get; set; }
        /// <summary>
        /// RoleId and every number in this class are nullable, so a block can exist with no role
        /// and no values set.
        /// </summary>
        public Nullable<System.Guid> RoleId { get; set; }
        public Nullable<int> BlockType { get; set; }
        public Nullable<int> AreaType { get; set; }
        public Nullable<int> OrderNum { get; set; }
        /// <summary>
        /// The fields run in matched pairs from M1/V1 to M5/V5, while B2NPermMultiBlock keeps a
        /// single non-nullable M and V.
        /// </summary>
        public Nullable<int> M1 { get; set; }
        public Nullable<int> V1 { get; set; }
        public Nullable<int> M2 { get; set; }
        public Nullable<int> V2 { get; set; }
        public Nullable<int> M3 { get; set; }
        public Nullable<int> V3 { get; set; }
        public Nullable<int> M4 { get; set; }
        public Nullable<int> V4 { get; set; }
        public Nullable<int> M5 { get; set; }
        public Nullable<int> V5 { get; set; }
    
        public virtual ICollection<B2NPermMultiBlock> B2NPermMultiBlock { get; set; }
        public virtual ICollection<B2NPermObject> B2NPermObject { get; set; }
        public virtual B2NRole B2NRole { get; set; }
    }
}
