namespace DrasaVex.Client.Main.Export.NonXMLExport.Doc734
{
    using System.Xml.Serialization;

    /// <remarks/>
    [System.Serializable]
    [System.CodeDom.Compiler.GeneratedCode("xsd", "4.0.30319.33440")]
    [System.ComponentModel.DesignerCategory("code")]
    [System.Diagnostics.DebuggerStepThrough]
    public class УдЛичнФЛ : NoXMLStringer734
    {
        /// <remarks/>
        [XmlAttribute]
        public string КодВидДок
        {
            get
            {
                return this.кодВидДокField;
            }
            set
            {
                this.кодВидДокField = value;
            }
        }

        /// <remarks/>
        [XmlAttribute]
        public string СерНомДок
        {
            get
            {
                return this.серНомДокField;
            }
            set
            {
                this.серНомДокField = value;
            }
        }

        /// <remarks/>
        [XmlAttribute]
        public string ДатаДок
        {
            get
            {
                return this.датаДокField;
            }
            set
            {
                this.датаДокField = value;
            }
        }

        /// <remarks/>
        [XmlAttribute]
        public string ВыдДок
        {
            get
            {
                return this.выдДокField;
            }
            set
            {
                this.выдДокField = value;
            }
        }

        protected override void fillAttribs()
        {
            AddAttrib("КодВидДок", КодВидДок, true);
            AddAttrib("СерНомДок", СерНомДок, true);
            AddAttrib("ДатаДок", ДатаДок, true);
            AddAttrib("ВыдДок", ВыдДок, true);
        }

        private string кодВидДокField = "кодВидДокField";

        private string серНомДокField = "серНомДокField";

        private string датаДокField = "датаДокField";

        private string выдДокField = "выдДокField";
    }
}
