/*
 * Summary row for one group type: account count, total and balance amounts and a currency code,
 * with no Id key and nullable numbers.
 */
namespace DrasaVex.Server.Factory.Main.PgSqlServer
{
    public class B2NIfatcaGroupTypeAccount
    {
        public string GroupType { get; set; }
        public short? AccountCount { get; set; }
        public decimal? AmountTotal { get; set; }
        public decimal? AmountBalance { get; set; }
        public string CurrencyCode { get; set; }
    }
}
