namespace DrasaVex.Server.Factory.Main.SqlServer
{
    using System.CodeDom.Compiler;
    
    // ReSharper disable InconsistentNaming
    // ReSharper disable DoNotCallOverridableMethodsInConstructor
    #pragma warning disable 1591
    [GeneratedCodeAttribute("EF.Reverse.POCO.Generator", "2.19.1.0")]
    public class B2NExternalUnloadCell
    {
        public int Id { get; set; } // Id (Primary key)
        public int ExtDocId { get; set; } // ExtDocId
        public int ExtAttrId { get; set; } // ExtAttrId
        public int? CellSheet { get; set; } // CellSheet
        public int? CellRow { get; set; } // CellRow
        public string CellValue { get; set; } // CellValue

        // Foreign keys

        /// <summary>
        /// Parent B2NExternalAttribute pointed by [B2NExternalUnloadCell].([ExtAttrId]) (FK_B2NExternalUnloadCell_B2NExternalAttribute)
        /// </summary>
        public virtual B2NExternalAttribute B2NExternalAttribute { get; set; } // FK_B2NExternalUnloadCell_B2NExternalAttribute

        /// <summary>
        /// Parent B2NExternalUnloadDoc pointed by [B2NExternalUnloadCell].([ExtDocId]) (FK_B2NExternalUnloadCell_B2NExternalUnloadDoc)
        /// </summary>
        public virtual B2NExternalUnloadDoc B2NExternalUnloadDoc { get; set; } // FK_B2NExternalUnloadCell_B2NExternalUnloadDoc

        public B2NExternalUnloadCell()
        {
        }
    }
    #pragma warning restore 1591
}
// </auto-generated>
