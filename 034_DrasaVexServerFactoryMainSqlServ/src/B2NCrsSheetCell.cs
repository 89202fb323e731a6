namespace DrasaVex.Server.Factory.Main.SqlServer
{
    // B2N_CrsSheetCell
    [System.CodeDom.Compiler.GeneratedCode("EF.Reverse.POCO.Generator", "2.19.1.0")]
    public class B2NCrsSheetCell
    {
        public int CrsSheetId { get; set; } // CrsSheetId (Primary key)
        public string CellKey { get; set; } // CellKey (Primary key)
        public string CellValue { get; set; } // CellValue
    
        // Foreign keys
    
        /// <summary>
        /// Parent B2NCrsSheet pointed by [B2N_CrsSheetCell].([CrsSheetId]) (FK_B2N_CrsSheetCell_B2N_CrsSheet)
        /// </summary>
        public virtual B2NCrsSheet B2NCrsSheet { get; set; } // FK_B2N_CrsSheetCell_B2N_CrsSheet
    }

}
// </auto-generated>
