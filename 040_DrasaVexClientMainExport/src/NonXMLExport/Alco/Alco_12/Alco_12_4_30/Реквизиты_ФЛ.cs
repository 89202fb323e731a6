/*
 * A plain holder for one ИННФЛ string; the setter stores any value unchecked, null included.
 */
namespace DrasaVex.Client.Main.Export.NonXMLExport.Alco.Alco_12.Alco_12_4_30
{
    public class Реквизиты_ФЛ
    {
        private string иннФЛ;
        public string ИННФЛ
        {
            get { return иннФЛ; }
            set { иннФЛ = value; }
        }

    }
}
