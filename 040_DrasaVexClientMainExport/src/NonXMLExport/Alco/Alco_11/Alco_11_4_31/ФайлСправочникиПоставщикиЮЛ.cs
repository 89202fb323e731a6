namespace DrasaVex.Client.Main.Export.NonXMLExport.Alco.Alco_11.Alco_11_4_31 {

    [System.Serializable()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.7.3081.0")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class ФайлСправочникиПоставщикиЮЛ {
        
        private string п000000000009Field;
        
        private string п000000000010Field;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string П000000000009 {
            get {
                return this.п000000000009Field;
            }
            set {
                this.п000000000009Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string П000000000010 {
            get {
                return this.п000000000010Field;
            }
            set {
                this.п000000000010Field = value;
            }
        }
    }
}
