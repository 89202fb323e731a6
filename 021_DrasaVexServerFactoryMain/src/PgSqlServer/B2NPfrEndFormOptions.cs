/*
 * Pairs an end form id with an integer per-sheaf limit.
 */
namespace DrasaVex.Server.Factory.Main.PgSqlServer
{
    public class B2NPfrEndFormOptions
    {
        public int EndFormId { get; set; }
        public int PerSheafLimit { get; set; }
    }
}
