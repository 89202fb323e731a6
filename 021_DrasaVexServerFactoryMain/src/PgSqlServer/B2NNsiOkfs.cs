/*
 * Code list entry with an integer id and string position, code, name and CompileAlg values.
 */
namespace DrasaVex.Server.Factory.Main.PgSqlServer
{
    public class B2NNsiOkfs
    {
        public int Id { get; set; }
        public string Pos { get; set; }
        public string Code { get; set; }
        public string Name { get; set; }
        public string CompileAlg { get; set; }
    }
}
