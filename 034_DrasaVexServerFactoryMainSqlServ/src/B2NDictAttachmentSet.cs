namespace DrasaVex.Server.Factory.Main.SqlServer
{
    // B2N_DictAttachmentSet
    [System.CodeDom.Compiler.GeneratedCode("EF.Reverse.POCO.Generator", "2.19.1.0")]
    public class B2NDictAttachmentSet
    {
        public int Id { get; set; } // Id (Primary key)
        public string Name { get; set; } // Name
    
        // Reverse navigation
    
        /// <summary>
        /// Child B2NDictAttachmentTypes where [B2N_DictAttachmentType].[AttachmentSet] point to this entity (FK_B2N_DictAttachmentType_B2N_DictAttachmentSet)
        /// </summary>
        public virtual System.Collections.Generic.ICollection<B2NDictAttachmentType> B2NDictAttachmentType { get; set; } // B2N_DictAttachmentType.FK_B2N_DictAttachmentType_B2N_DictAttachmentSet
        
        public B2NDictAttachmentSet()
        {
            this.B2NDictAttachmentType = new System.Collections.Generic.List<B2NDictAttachmentType>();
        }
    }

}
// </auto-generated>
