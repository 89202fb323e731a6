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
    public partial class B2NNsiFatcaCountryCurrency
    {
        /// <summary>
        /// Идентификатор
        /// </summary>
        public System.Guid Id { get; set; } // Id (Primary key)

        /// <summary>
        /// Идентификатор валюты
        /// </summary>
        public int? CurrencyId { get; set; } // CurrencyId

        /// <summary>
        /// Идентификатор страны
        /// </summary>
        public int? CountryId { get; set; } // CountryId

        /// <summary>
        /// Обязательный признак информации об обмене CRS (True - Да, False - Нет)
        /// </summary>
        public bool CrsInfoExchange { get; set; } // CrsInfoExchange

        /// <summary>
        /// Parent (many-to-one) B2NNsiCountry
        /// </summary>
        public virtual B2NNsiCountry B2NNsiCountry { get; set; } // FK_B2N_NsiFatcaCountryCurrency_B2N_NsiCountry

        /// <summary>
        /// Parent (many-to-one) B2NNsiCurrency
        /// </summary>
        public virtual B2NNsiCurrency B2NNsiCurrency { get; set; } // FK_B2N_NsiFatcaCountryCurrency_B2N_NsiCurrency

        public B2NNsiFatcaCountryCurrency()
        {
            InitializePartial();
        }

        partial void InitializePartial();
    }
}
