namespace DrasaVex.Server.Factory.Main.SqlServer
{
    // B2N_DocFormProfile
    [System.CodeDom.Compiler.GeneratedCode("EF.Reverse.POCO.Generator", "2.19.1.0")]
    public class B2NDocFormProfile
    {
        public System.Guid DocFormId { get; set; } // DocFormId (Primary key)
        public short TaxPayerType { get; set; } // TaxPayerType (Primary key)
        public bool AllowedHead { get; set; } // AllowedHead
        public bool AllowedBranch { get; set; } // AllowedBranch
        public short StateAgencyType { get; set; } // StateAgencyType
    
        // Foreign keys
    
        /// <summary>
        /// Parent B2NDocForm pointed by [B2N_DocFormProfile].([DocFormId]) (FK_B2N_DocFormProfile_B2N_DocType1)
        /// </summary>
        public virtual B2NDocForm B2NDocForm { get; set; } // FK_B2N_DocFormProfile_B2N_DocType1
        
        public B2NDocFormProfile()
        {
            StateAgencyType = 0;
        }
    }

}
// </auto-generated>
