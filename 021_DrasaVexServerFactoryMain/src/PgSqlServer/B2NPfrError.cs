/*
 * Records one error against a subdocument, with a code, place, short Level and text, linked back
 * through SubdocId.
 */
namespace DrasaVex.Server.Factory.Main.PgSqlServer
{
    public class B2NPfrError
    {
        public long Id { get; set; }
        public long SubdocId { get; set; }
        public string Code { get; set; }
        public string Place { get; set; }
        public short Level { get; set; }
        public string Text { get; set; }
    
        public virtual B2NPfrSubdoc B2NPfrSubdoc { get; set; }
    }
}
