namespace DrasaVex.Client.Main.Export.NonXMLExport.Doc784 
{
        using System.Xml.Serialization;
        using System;
 
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class УдЛичнФЛ: NoXMLStringer784 
    {

        private string кодВидДокField = string.Empty;

        private string серНомДокField = string.Empty;

        private string датаДокField = string.Empty;

        private string выдДокField = string.Empty;

        [System.Xml.Serialization.XmlAttributeAttribute()]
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

        [System.Xml.Serialization.XmlAttributeAttribute()]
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


        [System.Xml.Serialization.XmlAttributeAttribute()]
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

        [System.Xml.Serialization.XmlAttributeAttribute()]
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

        /// <summary>
        /// собирает атрибуты
        /// </summary>
        protected override void fillAttribs()
        {
            AddAttrib("КодВидДок", КодВидДок, true);
            AddAttrib("СерНомДок", СерНомДок, true);
            AddAttrib("ДатаДок", ДатаДок, true);
            AddAttrib("ВыдДок", ВыдДок, true);
        }

    }
}
