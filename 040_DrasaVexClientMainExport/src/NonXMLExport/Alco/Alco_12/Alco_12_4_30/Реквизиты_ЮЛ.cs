/*
 * A plain holder for the two strings ИННЮЛ and КППЮЛ; the setters store values unchanged, with no
 * format or length check.
 */
namespace DrasaVex.Client.Main.Export.NonXMLExport.Alco.Alco_12.Alco_12_4_30
{
    public class Реквизиты_ЮЛ
    {
        private string иннЮЛ;
        public string ИННЮЛ
        {
            get { return иннЮЛ; }
            set { иннЮЛ = value; }
        }
        private string кппЮЛ;
        public string КППЮЛ
        {
            get { return кппЮЛ; }
            set { кппЮЛ = value; }
        }
    }
}
