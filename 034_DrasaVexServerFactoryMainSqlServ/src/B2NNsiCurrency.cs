using System.CodeDom.Compiler;

// ReSharper disable DoNotCallOverridableMethodsInConstructor
// ReSharper disable InconsistentNaming
// ReSharper disable PartialMethodWithSinglePart
// ReSharper disable PartialTypeWithSinglePart
// ReSharper disable RedundantNameQualifier

namespace DrasaVex.Server.Factory.Main.SqlServer
{
    /// <summary>
    /// B2N_NsiCurrency
    /// </summary>
    [GeneratedCode("EF.Reverse.POCO.Generator", "2.19.1.0")]
    public partial class B2NNsiCurrency
    {
        /// <summary>
        /// Id
        /// </summary>
        public int Id { get; set; } // Id (Primary key)

        /// <summary>
        /// Числовой код валюты
        /// </summary>
        public string NumberCode { get; set; } // NumberCode

        /// <summary>
        /// Буквенный код валютыs
        /// </summary>
        public string IsoCode { get; set; } // IsoCode

        /// <summary>
        /// Наименование валюты
        /// </summary>
        public string CurrName { get; set; } // CurrName

        /// <summary>
        /// Наименование валюты EN
        /// </summary>
        public string EngCurrName { get; set; } // EngCurrName

        /// <summary>
        /// Reverse navigation
        /// </summary>
        /// <summary>
        /// Реквизиты в рамках FATCA
        /// </summary>
        public virtual System.Collections.Generic.ICollection<B2NNsiFatcaCountryCurrency> B2NNsiFatcaCountryCurrency { get; set; } // B2N_NsiFatcaCountryCurrency.FK_B2N_NsiFatcaCountryCurrency_B2N_NsiCurrency

        public B2NNsiCurrency()
        {
            B2NNsiFatcaCountryCurrency = new System.Collections.Generic.List<B2NNsiFatcaCountryCurrency>();
            InitializePartial();
        }

        partial void InitializePartial();
    }
}
