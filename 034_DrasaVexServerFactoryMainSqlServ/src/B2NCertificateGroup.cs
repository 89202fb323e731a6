namespace DrasaVex.Server.Factory.Main.SqlServer
{
    // B2N_CertificateGroup
    [System.CodeDom.Compiler.GeneratedCode("EF.Reverse.POCO.Generator", "2.19.1.0")]
    public class B2NCertificateGroup
    {
        public int Id { get; set; } // Id (Primary key)
        public string Name { get; set; } // Name
    
        // Reverse navigation
    
        /// <summary>
        /// Child B2NCertificateTypes where [B2N_CertificateType].[GroupId] point to this entity (FK_CertificateType_CertificateGroup)
        /// </summary>
        public virtual System.Collections.Generic.ICollection<B2NCertificateType> B2NCertificateType { get; set; } // B2N_CertificateType.FK_CertificateType_CertificateGroup
        
        public B2NCertificateGroup()
        {
            this.B2NCertificateType = new System.Collections.Generic.List<B2NCertificateType>();
        }
    }

}
// </auto-generated>
