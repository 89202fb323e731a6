namespace DrasaVex.Server.Factory.Main.SqlServer
{
    // B2N_CrsSheet
    [System.CodeDom.Compiler.GeneratedCode("EF.Reverse.POCO.Generator", "2.19.1.0")]
    public class B2NCrsSheet
    {
        public int Id { get; set; } // Id (Primary key)
        public System.Guid? DocId { get; set; } // DocId
        public string DocRefId { get; set; } // DocRefId
        public string CorrDocRefId { get; set; } // CorrDocRefId
        public byte? ModeWork { get; set; } // ModeWork
        public string PayerNo { get; set; } // PayerNo
        public string Caption { get; set; } // Caption
        public string FormVersion { get; set; } // FormVersion
        public int? NumSheet { get; set; } // NumSheet
        public bool? Excluded { get; set; } // Excluded
    
        // Reverse navigation
    
        /// <summary>
        /// Child B2NCrsSheetCells where [B2N_CrsSheetCell].[CrsSheetId] point to this entity (FK_B2N_CrsSheetCell_B2N_CrsSheet)
        /// </summary>
        public virtual System.Collections.Generic.ICollection<B2NCrsSheetCell> B2NCrsSheetCell { get; set; } // B2N_CrsSheetCell.FK_B2N_CrsSheetCell_B2N_CrsSheet
    
        // Foreign keys
    
        /// <summary>
        /// Parent B2NDocument pointed by [B2N_CrsSheet].([DocId]) (FK_B2N_CrsSheet_B2N_Document)
        /// </summary>
        public virtual B2NDocument B2NDocument { get; set; } // FK_B2N_CrsSheet_B2N_Document
        
        public B2NCrsSheet()
        {
            Excluded = false;
            this.B2NCrsSheetCell = new System.Collections.Generic.List<B2NCrsSheetCell>();
        }
    }

}
// </auto-generated>
