namespace DrasaVex.Server.Factory.Main.SqlServer
{
    using System.Collections.Generic;
    using System.CodeDom.Compiler;
    
    // ReSharper disable InconsistentNaming
    // ReSharper disable DoNotCallOverridableMethodsInConstructor
    #pragma warning disable 1591
    [GeneratedCodeAttribute("EF.Reverse.POCO.Generator", "2.19.1.0")]
    public class B2NExternalUnloadDoc
    {
        public int Id { get; set; } // Id (Primary key)
        public int? ExtTemplateId { get; set; } // ExtTemplateId
        public byte? Status { get; set; } // Status
        public string Inn { get; set; } // Inn
        public string Kpp { get; set; } // Kpp
        public byte? PeriodType { get; set; } // PeriodType
        public byte? PeriodNo { get; set; } // PeriodNo
        public short? PeriodYear { get; set; } // PeriodYear
        public string DocComment { get; set; } // DocComment
        public short CorrectionNumber { get; set; } // CorrectionNumber

        // Reverse navigation

        /// <summary>
        /// Child B2NExternalUnloadCell where [B2NExternalUnloadCell].[ExtDocId] = [B2NExternalUnloadDoc].[Id]
        /// </summary>
        public virtual System.Collections.Generic.ICollection<B2NExternalUnloadCell> B2NExternalUnloadCell { get; set; }

        // Foreign keys

        /// <summary>
        /// Parent B2NExternalTemplate pointed by [B2NExternalUnloadDoc].([ExtTemplateId]) (FK_B2NExternalUnloadDoc_B2NExternalTemplate)
        /// </summary>
        public virtual B2NExternalTemplate B2NExternalTemplate { get; set; } // FK_B2NExternalUnloadDoc_B2NExternalTemplate

        public B2NExternalUnloadDoc()
        {
            CorrectionNumber = 0;
            B2NExternalUnloadCell = new List<B2NExternalUnloadCell>();
        }
    }
    #pragma warning restore 1591
}
// </auto-generated>
