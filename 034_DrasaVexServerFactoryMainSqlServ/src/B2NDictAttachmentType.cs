namespace DrasaVex.Server.Factory.Main.SqlServer
{
    // B2N_DictAttachmentType
    [System.CodeDom.Compiler.GeneratedCode("EF.Reverse.POCO.Generator", "2.19.1.0")]
    public class B2NDictAttachmentType
    {
        public int Id { get; set; } // Id (Primary key)
        public int AttachmentSet { get; set; } // AttachmentSet
        public int? FileTypeId { get; set; } // FileTypeId
        public string Name { get; set; } // Name
        public int? OrderNum { get; set; } // OrderNum
        public int? AttachmentType { get; set; } // AttachmentType
    
        // Foreign keys
    
        /// <summary>
        /// Parent B2NDictAttachmentSet pointed by [B2N_DictAttachmentType].([AttachmentSet]) (FK_B2N_DictAttachmentType_B2N_DictAttachmentSet)
        /// </summary>
        public virtual B2NDictAttachmentSet B2NDictAttachmentSet { get; set; } // FK_B2N_DictAttachmentType_B2N_DictAttachmentSet
    
        /// <summary>
        /// Parent B2NFileType pointed by [B2N_DictAttachmentType].([FileTypeId]) (FK_B2N_DictAttachmentType_B2N_FileType)
        /// </summary>
        public virtual B2NFileType B2NFileType { get; set; } // FK_B2N_DictAttachmentType_B2N_FileType
    }

}
// </auto-generated>
