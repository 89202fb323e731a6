/*
 * Holds one stored file: its name, an optional document id, integer file and attachment types, an
 * archive flag, a modification time, raw bytes and a subfolder. It also links to a document, a
 * file type, workflow documents and three separate sets of B2NFssDocCircles records.
 */
using System;
using System.Collections.Generic;

namespace DrasaVex.Server.Factory.Main.PgSqlServer
{
    public partial class B2NFile
    {
        public System.Guid Id { get; set; }
        public string FileName { get; set; }
        public Nullable<System.Guid> DocumentId { get; set; }
        public int FileType { get; set; }
        public int AttachmentType { get; set; }
        public short IsArchived { get; set; }
        public Nullable<System.DateTime> Modified { get; set; }
        public byte[] FileData { get; set; }
        public string SubFolder { get; set; }

        /// <summary>
        /// The three collections share one element type and are kept apart by suffix, each suffix
        /// matching one of the three B2NFile properties on B2NFssDocCircles.
        /// </summary>
        public virtual ICollection<B2NFssDocCircles> B2NFssDocCircles_DocTextFileId { get; set; }
        public virtual ICollection<B2NFssDocCircles> B2NFssDocCircles_LastHtmlFileId { get; set; }
        public virtual ICollection<B2NFssDocCircles> B2NFssDocCircles_TicketFileId { get; set; }
        public virtual ICollection<B2NWorkflowDocument> B2NWorkflowDocument { get; set; }
        public virtual B2NDocument B2NDocument { get; set; }
        public virtual B2NFileType B2NFileType { get; set; }
    }

    public partial class B2NFile
    {
        public B2NFile()
        {
            // These three values equal their type defaults already; the four collections start as
            // empty lists so items can be added without a null check.
            this.FileType = 0;
            this.AttachmentType = 0;
            this.IsArchived = 0;
            this.B2NFssDocCircles_DocTextFileId = new List<B2NFssDocCircles>();
            this.B2NFssDocCircles_LastHtmlFileId = new List<B2NFssDocCircles>();
            this.B2NFssDocCircles_TicketFileId = new List<B2NFssDocCircles>();
            this.B2NWorkflowDocument = new List<B2NWorkflowDocument>();
        }
    }

}
