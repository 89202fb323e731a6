namespace DrasaVex.Server.Factory.Main.SqlServer
{
    using System.Collections.Generic;
    using System.CodeDom.Compiler;
    
    // ReSharper disable InconsistentNaming
    // ReSharper disable DoNotCallOverridableMethodsInConstructor
    #pragma warning disable 1591
    [GeneratedCodeAttribute("EF.Reverse.POCO.Generator", "2.19.1.0")]
    public class B2NExternalAttribute
    {
        public int Id { get; set; } // Id (Primary key)
        public int? ExtTemplateId { get; set; } // ExtTemplateId
        public byte? AttrType { get; set; } // AttrType
        public string XmlPath { get; set; } // XmlPath
        public string CellNum { get; set; } // CellNum
        public string PartNum { get; set; } // PartNum
        public byte? ColNum { get; set; } // ColNum
        public byte? ChildColNum { get; set; } // ChildColNum
        public string AttrDescription { get; set; } // AttrDescription
        public bool? IsDynamicSheet { get; set; } // IsDynamicSheet
        public bool? IsDynamicRow { get; set; } // IsDynamicRow
        public byte? IsRequired { get; set; } // IsRequired

        // Reverse navigation

        /// <summary>
        /// Child B2NExternalLoadCell where [B2NExternalLoadCell].[ExtAttrId] = [B2NExternalAttribute].[Id]
        /// </summary>
        public virtual System.Collections.Generic.ICollection<B2NExternalLoadCell> B2NExternalLoadCell { get; set; }

        /// <summary>
        /// B2NExternalUnloadCell where [B2NExternalUnloadCell].[ExtAttrId] = [B2NExternalAttribute].[Id]
        /// </summary>
        public virtual System.Collections.Generic.ICollection<B2NExternalUnloadCell> B2NExternalUnloadCell { get; set; }

        // Foreign keys

        /// <summary>
        /// Parent B2NExternalTemplate pointed by [B2NExternalAttribute].([ExtTemplateId]) (FK_B2NExternalAttribute_B2NExternalTemplate)
        /// </summary>
        public virtual B2NExternalTemplate B2NExternalTemplate { get; set; } // FK_B2NExternalAttribute_B2NExternalTemplate

        public B2NExternalAttribute()
        {
            B2NExternalLoadCell = new List<B2NExternalLoadCell>();
            B2NExternalUnloadCell = new List<B2NExternalUnloadCell>();
        }
    }
    #pragma warning restore 1591
}
// </auto-generated>
