using System.CodeDom.Compiler;

// ReSharper disable DoNotCallOverridableMethodsInConstructor
// ReSharper disable InconsistentNaming
// ReSharper disable PartialMethodWithSinglePart
// ReSharper disable PartialTypeWithSinglePart
// ReSharper disable RedundantNameQualifier

namespace DrasaVex.Server.Factory.Main.SqlServer
{
    /// <summary>
    /// Реквизиты в рамках FATCA
    /// </summary>
    [GeneratedCode("EF.Reverse.POCO.Generator", "2.19.1.0")]
    public partial class B2NNsiFatcaFfi
    {
        /// <summary>
        /// GIIN
        /// </summary>
        public string Giin { get; set; } // GIIN

        /// <summary>
        /// FIN
        /// </summary>
        public string Fin { get; set; } // FIN
        public B2NNsiFatcaFfi()
        {
            InitializePartial();
        }

        partial void InitializePartial();
    }
}
