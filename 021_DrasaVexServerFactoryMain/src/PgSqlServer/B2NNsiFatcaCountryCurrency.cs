/*
 * Holds one pairing of a currency and a country, both by nullable ids, with a CrsInfoExchange flag
 * and references to the country and currency objects.
 */
namespace DrasaVex.Server.Factory.Main.PgSqlServer
{
    using System;
    
    public class B2NNsiFatcaCountryCurrency
    {
        public System.Guid Id { get; set; }
        public Nullable<int> CurrencyId { get; set; }
        public Nullable<int> CountryId { get; set; }
        public bool CrsInfoExchange { get; set; }
    
        public virtual B2NNsiCountry B2NNsiCountry { get; set; }
        public virtual B2NNsiCurrency B2NNsiCurrency { get; set; }
    }
}
