namespace DrasaVex.Server.Factory.Main.SqlServer
{
    using System;
    using System.CodeDom.Compiler;
    
    // ReSharper disable InconsistentNaming
    // ReSharper disable DoNotCallOverridableMethodsInConstructor
    #pragma warning disable 1591
    [GeneratedCodeAttribute("EF.Reverse.POCO.Generator", "2.19.1.0")]
    public class B2NFavorite
    {
        public System.Guid Id { get; set; } // Id (Primary key)
        public System.Guid? ItemId { get; set; } // ItemId
        public System.Guid? ParentItemId { get; set; } // ParentItemId
        public System.Guid? TaxPayerId { get; set; } // TaxPayerId
        public string NavigatorItemType { get; set; } // NavigatorItemType
        public string ParentNavItemType { get; set; } // ParentNavItemType
        public string ItemName { get; set; } // ItemName
        public string ItemFullName { get; set; } // ItemFullName
        public DateTime? InsDate { get; set; } // InsDate
        public short? ImageIndex { get; set; } // ImageIndex
        public int? ItemHashCode { get; set; } // ItemHashCode
        public System.Guid? DocumentId { get; set; } // DocumentId
        
        public B2NFavorite()
        {
        }
    }
    #pragma warning restore 1591
}
// </auto-generated>
