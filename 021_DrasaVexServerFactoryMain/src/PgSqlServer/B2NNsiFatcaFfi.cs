/*
 * Plain data holder with two strings, Giin and Fin, and no Id property.
 */
namespace DrasaVex.Server.Factory.Main.PgSqlServer
{
    public class B2NNsiFatcaFfi
    {
        public string Giin { get; set; }
        public string Fin { get; set; }
    }
}
