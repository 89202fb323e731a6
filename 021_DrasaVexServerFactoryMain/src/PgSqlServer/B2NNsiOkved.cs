/*
 * Code list entry with an integer id, DivCode and SubdivCode strings, its own code, a name and a
 * description.
 */
namespace DrasaVex.Server.Factory.Main.PgSqlServer
{
    public class B2NNsiOkved
    {
        public int Id { get; set; }
        public string DivCode { get; set; }
        public string SubdivCode { get; set; }
        public string Code { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
    }
}
