namespace DrasaVex.Server.Factory.Main.SqlServer
{
    using System.CodeDom.Compiler;
    
    // ReSharper disable InconsistentNaming
    // ReSharper disable DoNotCallOverridableMethodsInConstructor
    #pragma warning disable 1591
    [GeneratedCodeAttribute("EF.Reverse.POCO.Generator", "2.19.1.0")]
    public class B2NIfatcaGroupTypeAccount
    {
        public string GroupType { get; set; } // GroupType (Primary key)
        public short? AccountCount { get; set; } // AccountCount
        public decimal? AmountTotal { get; set; } // AmountTotal
        public decimal? AmountBalance { get; set; } // AmountBalance
        public string CurrencyCode { get; set; } // CurrencyCode

        public B2NIfatcaGroupTypeAccount()
        {
        }
    }
    #pragma warning restore 1591
}
// </auto-generated>
