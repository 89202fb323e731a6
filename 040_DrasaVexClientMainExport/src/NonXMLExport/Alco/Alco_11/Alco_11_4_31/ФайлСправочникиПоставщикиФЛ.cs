/*
 * Holds a single string, П000000000009, which XML serialization writes as an attribute; unlike the
 * other classes here, it does not derive from NoXMLStringerAlco499_31.
 */
namespace DrasaVex.Client.Main.Export.NonXMLExport.Alco.Alco_11.Alco_11_4_31 {

    public class ФайлСправочникиПоставщикиФЛ {
        
        private string п000000000009Field;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string П000000000009 {
            get {
                return this.п000000000009Field;
            }
            set {
                this.п000000000009Field = value;
            }
        }
    }
}
