namespace DrasaVex.Server.Factory.Main.SqlServer
{
    // B2N_DocCollab
    [System.CodeDom.Compiler.GeneratedCode("EF.Reverse.POCO.Generator", "2.19.1.0")]
    public class B2NDocCollab
    {
        public System.Guid Id { get; set; } // Id (Primary key)
        public System.Guid B2NUserId { get; set; } // B2NUserId
        public System.Guid DocumentId { get; set; } // DocumentId
        public string CollabType { get; set; } // CollabType
    
        // Foreign keys
    
        /// <summary>
        /// Parent B2NDocument pointed by [B2N_DocCollab].([DocumentId]) (FK_B2N_DocCollab_B2N_Document)
        /// </summary>
        public virtual B2NDocument B2NDocument { get; set; } // FK_B2N_DocCollab_B2N_Document
    
        /// <summary>
        /// Parent B2NUser pointed by [B2N_DocCollab].([B2NUserId]) (FK_B2N_DocCollab_B2N_User)
        /// </summary>
        public virtual B2NUser B2NUser { get; set; } // FK_B2N_DocCollab_B2N_User
    }

}
// </auto-generated>
