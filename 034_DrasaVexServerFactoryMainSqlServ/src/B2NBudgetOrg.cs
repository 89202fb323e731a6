namespace DrasaVex.Server.Factory.Main.SqlServer
{
    // B2N_BUDGET_ORG
    [System.CodeDom.Compiler.GeneratedCode("EF.Reverse.POCO.Generator", "2.19.1.0")]
    public class B2NBudgetOrg
    {
        public System.Guid Id { get; set; } // ORG_ID (Primary key)
        public System.Guid LegalPersonId { get; set; } // LE_ID
        public string RbsName { get; set; } // RBS_NAME
        public string RbsCode { get; set; } // RBS_CODE
    
        // Foreign keys
    
        /// <summary>
        /// Parent B2NLegalPerson pointed by [B2N_BUDGET_ORG].([LegalPersonId]) (FK_BU_ORG_LE)
        /// </summary>
        public virtual B2NLegalPerson B2NLegalPerson { get; set; } // FK_BU_ORG_LE
    }

}
// </auto-generated>
