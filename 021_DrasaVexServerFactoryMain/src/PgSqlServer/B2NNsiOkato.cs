/*
 * Code list entry with an integer id, a code and a name.
 */
namespace DrasaVex.Server.Factory.Main.PgSqlServer
{
    public class B2NNsiOkato
    {
        public int Id { get; set; }
        public string Code { get; set; }
        public string Name { get; set; }
    }
}
