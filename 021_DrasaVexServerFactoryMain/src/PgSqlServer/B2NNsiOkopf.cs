/*
 * Code list entry with a 64-bit id, position and code, full, short and sole names, CompileAlg text
 * and an optional 64-bit GnivcId.
 */
namespace DrasaVex.Server.Factory.Main.PgSqlServer
{
    using System;
    
    public class B2NNsiOkopf
    {
        public long Id { get; set; }
        public string Pos { get; set; }
        public string Code { get; set; }
        public string Name { get; set; }
        public string ShortName { get; set; }
        public string SoleName { get; set; }
        public string CompileAlg { get; set; }
        public Nullable<long> GnivcId { get; set; }
    }
}
