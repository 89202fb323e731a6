namespace DrasaVex.Server.Factory.Main.SqlServer
{
    // B2N_BigData_Cell
    [System.CodeDom.Compiler.GeneratedCode("EF.Reverse.POCO.Generator", "2.19.1.0")]
    public class B2NBigDataCell
    {
        public long Id { get; set; } // Id (Primary key)
        public int RowId { get; set; } // RowId
        public short ColNum { get; set; } // ColNum
        public string CellValue { get; set; } // CellValue
    
        // Reverse navigation
    
        /// <summary>
        /// Child B2NBigDataRows where [B2N_BigData_Row].[ParentCellId] point to this entity (FK_B2N_BigData_Row_ParentCell)
        /// </summary>
        public virtual B2NBigDataRow B2NBigDataRow { get; set; } // B2N_BigData_Row.FK_B2N_BigData_Row_ParentCell
    }

}
// </auto-generated>
