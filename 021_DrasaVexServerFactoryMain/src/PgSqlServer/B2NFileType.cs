/*
 * Names one file type and collects the attachment-type records and file records linked to it; the
 * constructor gives both collections empty lists, so neither is null right after construction.
 */
using System.Collections.Generic;

namespace DrasaVex.Server.Factory.Main.PgSqlServer
{
    public partial class B2NFileType
    {
        public int Id { get; set; }
        public string Name { get; set; }

        public virtual ICollection<B2NDictAttachmentType> B2NDictAttachmentType { get; set; }
        public virtual ICollection<B2NFile> B2NFile { get; set; }
    }

    public partial class B2NFileType
    {
        public B2NFileType()
        {
            this.B2NDictAttachmentType = new List<B2NDictAttachmentType>();
            this.B2NFile = new List<B2NFile>();
        }
    }

}
