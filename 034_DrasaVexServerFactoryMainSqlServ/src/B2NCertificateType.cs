namespace DrasaVex.Server.Factory.Main.SqlServer
{
    // B2N_CertificateType
    [System.CodeDom.Compiler.GeneratedCode("EF.Reverse.POCO.Generator", "2.19.1.0")]
    public class B2NCertificateType
    {
        public int Id { get; set; } // Id (Primary key)
        public int? GroupId { get; set; } // GroupId
        public string Code { get; set; } // Code
        public string SeriePatern { get; set; } // SeriePatern
        public string NumberPattern { get; set; } // NumberPattern
        public string Name { get; set; } // Name
        public int? OrderNum { get; set; } // OrderNum
        public string AbbrevName { get; set; } // AbbrevName
    
        // Reverse navigation
    
        /// <summary>
        /// Child B2NCertificates where [B2N_Certificate].[TypeId] point to this entity (FK_Certificate_CertificateType)
        /// </summary>
        public virtual System.Collections.Generic.ICollection<B2NCertificate> B2NCertificate { get; set; } // B2N_Certificate.FK_Certificate_CertificateType
    
        // Foreign keys
    
        /// <summary>
        /// Parent B2NCertificateGroup pointed by [B2N_CertificateType].([GroupId]) (FK_CertificateType_CertificateGroup)
        /// </summary>
        public virtual B2NCertificateGroup B2NCertificateGroup { get; set; } // FK_CertificateType_CertificateGroup
        
        public B2NCertificateType()
        {
            this.B2NCertificate = new System.Collections.Generic.List<B2NCertificate>();
        }
    }

}
// </auto-generated>
