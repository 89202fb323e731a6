/*
 * Has the same string-keyed shape as B2NNsiOkp but no Contolnumber: Code, Parentcode, an optional
 * short Isdown and a name.
 */
namespace DrasaVex.Server.Factory.Main.PgSqlServer
{
    using System;
    
    public class B2NNsiOkpd2
    {
        public string Code { get; set; }
        public string Parentcode { get; set; }
        public Nullable<short> Isdown { get; set; }
        public string Okpname { get; set; }
    }
}
