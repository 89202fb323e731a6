/*
 * Stores one string value of a subdocument, placed by table, line and three nested sub-positions,
 * and tied to its B2NPfrSubdoc through SubdocId.
 */
namespace DrasaVex.Server.Factory.Main.PgSqlServer
{
    public class B2NPfrCell
    {
        public long SubdocId { get; set; }
        public int Key { get; set; }
        public int TableNum { get; set; }
        public int LineNum { get; set; }
        public int MiniNum { get; set; }
        public int MicroNum { get; set; }
        public int NanoNum { get; set; }
        public string Value { get; set; }
    
        public virtual B2NPfrSubdoc B2NPfrSubdoc { get; set; }
    }
}
