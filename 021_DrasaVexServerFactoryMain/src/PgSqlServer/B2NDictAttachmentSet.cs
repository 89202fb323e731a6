/*
 * Names a set of attachment types; the constructor starts its B2NDictAttachmentType collection as
 * an empty List, so it can be filled at once.
 */
using System.Collections.Generic;
namespace DrasaVex.Server.Factory.Main.PgSqlServer
{
    public class B2NDictAttachmentSet
    {
        public B2NDictAttachmentSet()
        {
            this.B2NDictAttachmentType = new List<B2NDictAttachmentType>();
        }
    
        public int Id { get; set; }
        public string Name { get; set; }
        public virtual ICollection<B2NDictAttachmentType> B2NDictAttachmentType { get; set; }
    }
}
