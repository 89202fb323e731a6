namespace DrasaVex.Server.Factory.Main.SqlServer
{
    using System.CodeDom.Compiler;
    
    // ReSharper disable InconsistentNaming
    // ReSharper disable DoNotCallOverridableMethodsInConstructor
    #pragma warning disable 1591
    [GeneratedCodeAttribute("EF.Reverse.POCO.Generator", "2.19.1.0")]
    public class B2NExternalLoadCell
    {
        public int Id { get; set; } // Id (Primary key)
        public int ExtDocId { get; set; } // ExtDocId
        public int ExtAttrId { get; set; } // ExtAttrId
        public int? CellSheet { get; set; } // CellSheet
        public int? CellRow { get; set; } // CellRow
        public string CellValue { get; set; } // CellValue

        // Foreign keys

        /// <summary>
        /// Parent B2NExternalAttribute pointed by [B2NExternalLoadCell].([ExtAttrId]) (FK_B2NExternalLoadCell_B2NExternalAttribute)
        /// </summary>
        public virtual B2NExternalAttribute B2NExternalAttribute { get; set; } // FK_B2NExternalLoadCell_B2NExternalAttribute

        /// <summary>
        /// Parent B2NExternalLoadDoc pointed by [B2NExternalLoadCell].([ExtDocId]) (FK_B2NExternalLoadCell_B2NExternalLoadDoc)
        /// </summary>
        public virtual B2NExternalLoadDoc B2NExternalLoadDoc { get; set; } // FK_B2NExternalLoadCell_B2NExternalLoadDoc

        public B2NExternalLoadCell()
        {
        }
    }
    #pragma warning restore 1591
}
// </auto-generated>
