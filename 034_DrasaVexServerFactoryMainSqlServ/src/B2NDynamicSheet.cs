namespace DrasaVex.Server.Factory.Main.SqlServer
{
    // B2N_DynamicSheet
    [System.CodeDom.Compiler.GeneratedCode("EF.Reverse.POCO.Generator", "2.19.1.0")]
    public class B2NDynamicSheet
    {
        public System.Guid Id { get; set; } // Id (Primary key)
        public string ReportPartKey { get; set; } // ReportPartKey
        public int SheetNum { get; set; } // SheetNum
        public System.Guid DocId { get; set; } // DocId
        public int OrderNum { get; set; } // OrderNum
        public string SheetName { get; set; } // SheetName
    
        // Foreign keys
    
        /// <summary>
        /// Parent B2NDocument pointed by [B2N_DynamicSheet].([DocId]) (FK_B2N_DynamicSheet_B2N_Document)
        /// </summary>
        public virtual B2NDocument B2NDocument { get; set; } // FK_B2N_DynamicSheet_B2N_Document
    }

}
// </auto-generated>
