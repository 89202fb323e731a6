namespace DrasaVex.Server.Factory.Main.SqlServer
{
    // B2N_DynamicRow
    [System.CodeDom.Compiler.GeneratedCode("EF.Reverse.POCO.Generator", "2.19.1.0")]
    public class B2NDynamicRow
    {
        public System.Guid Id { get; set; } // Id (Primary key)
        public string RowKey { get; set; } // RowKey
        public int SheetNum { get; set; } // SheetNum
        public int RowNum { get; set; } // RowNum
        public int OrderNum { get; set; } // OrderNum
        public System.Guid DocId { get; set; } // DocId
    
        // Foreign keys
    
        /// <summary>
        /// Parent B2NDocument pointed by [B2N_DynamicRow].([DocId]) (FK_B2N_DynamicRow_B2N_Document)
        /// </summary>
        public virtual B2NDocument B2NDocument { get; set; } // FK_B2N_DynamicRow_B2N_Document
    }

}
// </auto-generated>
