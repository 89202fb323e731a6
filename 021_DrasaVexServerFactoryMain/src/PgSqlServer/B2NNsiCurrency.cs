/*
 * Holds one currency record with an int key, code and name strings, and a list of linked
 * country-currency rows. The constructor creates that list empty, so it is never null on a new
 * instance.
 */
using System.Collections.Generic;
namespace DrasaVex.Server.Factory.Main.PgSqlServer
{
    public class B2NNsiCurrency
    {
        public int Id { get; set; }
        public string NumberCode { get; set; }
        public string IsoCode { get; set; }
        public string CurrName { get; set; }
        public string EngCurrName { get; set; }
    
        public virtual ICollection<B2NNsiFatcaCountryCurrency> B2NNsiFatcaCountryCurrency { get; set; }
    
        public B2NNsiCurrency()
        {
            this.B2NNsiFatcaCountryCurrency = new List<B2NNsiFatcaCountryCurrency>();
        }
    }
}
