namespace DrasaVex.Server.Factory.Main.SqlServer
{
    // B2N_BigData_Row
    [System.CodeDom.Compiler.GeneratedCode("EF.Reverse.POCO.Generator", "2.19.1.0")]
    public class B2NBigDataRow
    {
        public int Id { get; set; } // Id (Primary key)
        public int PartId { get; set; } // PartId
        public long? ParentCellId { get; set; } // ParentCellId
    
        // Reverse navigation
    
        /// <summary>
        /// Child B2NBigDataCells where [B2N_BigData_Cell].[RowId] point to this entity (FK_B2N_BigData_Cell_Row)
        /// </summary>
        public virtual System.Collections.Generic.ICollection<B2NBigDataCell> B2NBigDataCell { get; set; } // B2N_BigData_Cell.FK_B2N_BigData_Cell_Row
    
        // Foreign keys
    
        /// <summary>
        /// Parent B2NBigDataPart pointed by [B2N_BigData_Row].([PartId]) (FK_B2N_BigData_Row_Part)
        /// </summary>
        public virtual B2NBigDataPart B2NBigDataPart { get; set; } // FK_B2N_BigData_Row_Part
        
        public B2NBigDataRow()
        {
            this.B2NBigDataCell = new System.Collections.Generic.List<B2NBigDataCell>();
        }
    }

}
// </auto-generated>
