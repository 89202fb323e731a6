namespace DrasaVex.Server.Factory.Main.SqlServer
{
    using System.Collections.Generic;
    using System.CodeDom.Compiler;
    
    // ReSharper disable InconsistentNaming
    // ReSharper disable DoNotCallOverridableMethodsInConstructor
    #pragma warning disable 1591
    [GeneratedCodeAttribute("EF.Reverse.POCO.Generator", "2.19.1.0")]
    public class B2NFileType
    {
        public int Id { get; set; } // Id (Primary key)
        public string Name { get; set; } // Name

        // Reverse navigation

        /// <summary>
        /// Child B2NDictAttachmentType where [B2NDictAttachmentType].[AttachmentTypeFile] = [B2NFileType].[Id]
        /// </summary>
        public virtual System.Collections.Generic.ICollection<B2NDictAttachmentType> B2NDictAttachmentType { get; set; }

        /// <summary>
        /// Child B2NFile where [B2NFile].[FileType] = [B2NFileType].[Id]
        /// </summary>
        public virtual System.Collections.Generic.ICollection<B2NFile> B2NFile { get; set; }

        public B2NFileType()
        {
            B2NDictAttachmentType = new List<B2NDictAttachmentType>();
            B2NFile = new List<B2NFile>();
        }
    }
    #pragma warning restore 1591
}
// </auto-generated>
