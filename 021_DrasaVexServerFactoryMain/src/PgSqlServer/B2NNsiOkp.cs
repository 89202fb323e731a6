/*
 * Entry identified only by the string values Code and Parentcode, with no numeric id, plus the
 * optional short fields Contolnumber and Isdown and a name.
 */
namespace DrasaVex.Server.Factory.Main.PgSqlServer
{
    using System;
    
    public class B2NNsiOkp
    {
        public string Code { get; set; }
        public string Parentcode { get; set; }
        public Nullable<short> Contolnumber { get; set; }
        public Nullable<short> Isdown { get; set; }
        public string Okpname { get; set; }
    }
}
