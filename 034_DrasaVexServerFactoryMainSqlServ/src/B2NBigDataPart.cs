namespace DrasaVex.Server.Factory.Main.SqlServer
{
    // B2N_BigData_Part
    [System.CodeDom.Compiler.GeneratedCode("EF.Reverse.POCO.Generator", "2.19.1.0")]
    public class B2NBigDataPart
    {
        public int Id { get; set; } // Id (Primary key)
        public string Code { get; set; } // Code
        public System.Guid DocumentId { get; set; } // DocumentId
    
        // Reverse navigation
    
        /// <summary>
        /// Child B2NBigDataRows where [B2N_BigData_Row].[PartId] point to this entity (FK_B2N_BigData_Row_Part)
        /// </summary>
        public virtual System.Collections.Generic.ICollection<B2NBigDataRow> B2NBigDataRow { get; set; } // B2N_BigData_Row.FK_B2N_BigData_Row_Part
        
        public B2NBigDataPart()
        {
            this.B2NBigDataRow = new System.Collections.Generic.List<B2NBigDataRow>();
        }
    }

}
// </auto-generated>
