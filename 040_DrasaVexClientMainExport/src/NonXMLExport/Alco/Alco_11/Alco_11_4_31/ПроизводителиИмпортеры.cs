/*
 * Holds one manufacturer or importer entry and writes it out as attributes. Справочники sets the
 * id, name, ИНН and КПП through the setters, and fillAttribs emits them as ИДПроизвИмп and
 * П000000000004 to П000000000006. initThis adds no children, so the element carries attributes
 * only.
 */
namespace DrasaVex.Client.Main.Export.NonXMLExport.Alco.Alco_11.Alco_11_4_31 {
    public class ПроизводителиИмпортеры : NoXMLStringerAlco499_31
    {
        
        private int id_производителяField;
        
        private string производительField;
        
        private string инн_производителяField;
        
        private string кпп_производителяField;
        
        public int ИДПроизвИмп {
            get {
                return this.id_производителяField;
            }
            set {
                this.id_производителяField = value;
            }
        }
        
        public string П000000000004
        {
            get
            {
                // Only the name is passed through ecranedString, and only when it is read, so the
                // field keeps the value as it was set.
                return ecranedString(производительField);
            }
            set
            {
                this.производительField = value;
            }
        }
        
        public string П000000000005 {
            get {
                return this.инн_производителяField;
            }
            set {
                this.инн_производителяField = value;
            }
        }
        
        public string П000000000006 {
            get {
                return this.кпп_производителяField;
            }
            set {
                this.кпп_производителяField = value;
            }
        }

        protected override void fillAttribs()
        {
            AddAttrib("ИДПроизвИмп", ИДПроизвИмп.ToString());
            AddAttrib("П000000000004", П000000000004);
            AddAttrib("П000000000005", П000000000005);
            // The КПП attribute is the only one here added with the extra false argument; the
            // other three use the two-argument form.
            AddAttrib("П000000000006", П000000000006, false);
        }

        protected override void initThis(ExportData exportData)
        {
            base.initThis(exportData);
        }
    }
}
