namespace DrasaVex.Server.Factory.Main.SqlServer
{
    using System;
    using System.CodeDom.Compiler;
    
    // ReSharper disable InconsistentNaming
    // ReSharper disable DoNotCallOverridableMethodsInConstructor
    #pragma warning disable 1591
    [GeneratedCodeAttribute("EF.Reverse.POCO.Generator", "2.19.1.0")]
    public class B2NFssDocCircles
    {
        public System.Guid Id { get; set; } // Id (Primary key)
        public System.Guid DocId { get; set; } // DocId
        public string SrvFileId { get; set; } // SrvFileId
        public DateTime? SendDate { get; set; } // SendDate
        public string ServerAddress { get; set; } // ServerAddress
        public System.Guid? DocTextFileId { get; set; } // DocTextFileId
        public System.Guid? LastHtmlFileId { get; set; } // LastHtmlFileId
        public DateTime? LastHtmlDate { get; set; } // LastHtmlDate
        public System.Guid? TicketFileId { get; set; } // TicketFileId
        public DateTime? TicketDate { get; set; } // TicketDate

        // Foreign keys

        /// <summary>
        /// Parent B2NDocument pointed by [B2NFssDocCircles].([DocId]) (FK_B2NFssDocCircles_B2NDocument)
        /// </summary>
        public virtual B2NDocument B2NDocument { get; set; } // FK_B2NFssDocCircles_B2NDocument

        /// <summary>
        /// Parent B2NFile pointed by [B2NFssDocCircles].([DocTextFileId]) (FK_B2NFssDocCircles_DocText)
        /// </summary>
        public virtual B2NFile B2NFile_DocTextFileId { get; set; } // FK_B2NFssDocCircles_DocText

        /// <summary>
        /// Parent B2NFile pointed by [B2NFssDocCircles].([LastHtmlFileId]) (FK_B2NFssDocCircles_LastHtmlFileId)
        /// </summary>
        public virtual B2NFile B2NFile_LastHtmlFileId { get; set; } // FK_B2NFssDocCircles_LastHtmlFileId

        /// <summary>
        /// Parent B2NFile pointed by [B2NFssDocCircles].([TicketFileId]) (FK_B2NFssDocCircles_TicketFileId)
        /// </summary>
        public virtual B2NFile B2NFile_TicketFileId { get; set; } // FK_B2NFssDocCircles_TicketFileId

        public B2NFssDocCircles()
        {
        }
    }
    #pragma warning restore 1591
}
// </auto-generated>
