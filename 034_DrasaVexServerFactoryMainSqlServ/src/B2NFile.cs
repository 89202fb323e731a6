namespace DrasaVex.Server.Factory.Main.SqlServer
{
    using System;
    using System.Collections.Generic;
    using System.CodeDom.Compiler;
    
    // ReSharper disable InconsistentNaming
    // ReSharper disable DoNotCallOverridableMethodsInConstructor
    #pragma warning disable 1591
    [GeneratedCodeAttribute("EF.Reverse.POCO.Generator", "2.19.1.0")]
    public class B2NFile
    {
        public System.Guid Id { get; set; } // Id (Primary key)
        public string FileName { get; set; } // FileName
        public byte[] FileData { get; set; } // FileData
        public System.Guid? DocumentId { get; set; } // DocumentId
        public int FileType { get; set; } // FileType
        public int AttachmentType { get; set; } // AttachmentType
        public byte IsArchived { get; set; } // IsArchived
        public DateTime? Modified { get; set; } // Modified
        public string SubFolder { get; set; } // SubFolder

        // Reverse navigation

        /// <summary>
        /// Child B2NFssDocCircles where [B2NFssDocCircles].[DocTextFileId] = [B2NFile].[Id]
        /// </summary>
        public virtual System.Collections.Generic.ICollection<B2NFssDocCircles> B2NFssDocCircles_DocTextFileId { get; set; }

        /// <summary>
        /// Child B2NFssDocCircles where [B2NFssDocCircles].[LastHtmlFileId] = [B2NFile].[Id]
        /// </summary>
        public virtual System.Collections.Generic.ICollection<B2NFssDocCircles> B2NFssDocCircles_LastHtmlFileId { get; set; }

        /// <summary>
        /// Child B2NFssDocCircles where [B2NFssDocCircles].[TicketFileId] = [B2NFile].[Id]
        /// </summary>
        public virtual System.Collections.Generic.ICollection<B2NFssDocCircles> B2NFssDocCircles_TicketFileId { get; set; }

        /// <summary>
        /// Child B2NWorkflowDocument where [B2NWorkflowDocument].[IncomingDocId] = [B2NFile].[Id]
        /// </summary>
        public virtual System.Collections.Generic.ICollection<B2NWorkflowDocument> B2NWorkflowDocument { get; set; }

        // Foreign keys

        /// <summary>
        /// Parent B2NDocument pointed by [B2NFile].([DocumentId]) (FK_B2NFile_B2NDocument)
        /// </summary>
        public virtual B2NDocument B2NDocument { get; set; } // FK_B2NFile_B2NDocument

        /// <summary>
        /// Parent B2NFileType pointed by [B2NFile].([FileType]) (FK_B2NFile_B2NFileType)
        /// </summary>
        public virtual B2NFileType B2NFileType { get; set; } // FK_B2NFile_B2NFileType

        public B2NFile()
        {
            FileType = 0;
            AttachmentType = 0;
            IsArchived = 0;
            B2NFssDocCircles_DocTextFileId = new List<B2NFssDocCircles>();
            B2NFssDocCircles_LastHtmlFileId = new List<B2NFssDocCircles>();
            B2NFssDocCircles_TicketFileId = new List<B2NFssDocCircles>();
            B2NWorkflowDocument = new List<B2NWorkflowDocument>();
        }
    }
    #pragma warning restore 1591
}
// </auto-generated>
