namespace DrasaVex.Server.Factory.Main.SqlServer
{
    // B2N_DocumentLock
    [System.CodeDom.Compiler.GeneratedCode("EF.Reverse.POCO.Generator", "2.19.1.0")]
    public class B2NDocumentLock
    {
        public System.Guid Id { get; set; } // Id (Primary key)
        public System.Guid? B2NUserId { get; set; } // B2NUserId
        public System.Guid? DocumentId { get; set; } // DocumentId
        public string LockKey { get; set; } // LockKey
        public string UserName { get; set; } // UserName
        public string IpAddress { get; set; } // IpAddress
        public string CompName { get; set; } // CompName
        public string CompDomain { get; set; } // CompDomain
        public System.DateTime? LockDatetime { get; set; } // LockDatetime
    
        // Foreign keys
    
        /// <summary>
        /// Parent B2NDocument pointed by [B2N_DocumentLock].([DocumentId]) (FK_B2N_B2N_DocumentLock_B2N_Document)
        /// </summary>
        public virtual B2NDocument B2NDocument { get; set; } // FK_B2N_B2N_DocumentLock_B2N_Document
    
        /// <summary>
        /// Parent B2NUser pointed by [B2N_DocumentLock].([B2NUserId]) (FK_B2N_B2N_DocumentLock_B2N_User)
        /// </summary>
        public virtual B2NUser B2NUser { get; set; } // FK_B2N_B2N_DocumentLock_B2N_User
    }

}
// </auto-generated>
