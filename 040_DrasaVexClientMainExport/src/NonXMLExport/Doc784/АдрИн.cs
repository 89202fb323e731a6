/*
 * Holds a foreign address as two string attributes, ОКСМ and АдрИнТекст. A caller assigns them
 * through the setters, as НПФЛ does from the sender's data, and fillAttribs writes both out.
 */
namespace DrasaVex.Client.Main.Export.NonXMLExport.Doc784 
{
    using System.Xml;
    using System.Xml.Serialization;
     
    public class АдрИн: NoXMLStringer784 
    {
        private string оКСМField = "оКСМField";

        private string адрИнТекстField = "оКСМField";

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ОКСМ
        {
            get
            {
                return this.оКСМField;
            }
            set
            {
                this.оКСМField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string АдрИнТекст
        {
            get
            {
                return this.адрИнТекстField;
            }
            set
            {
                this.адрИнТекстField = value;
            }
        }
        /// <summary>
        /// Emits only what the setters last stored; nothing here reads Data.
        /// </summary>
        protected override void fillAttribs()
        {
            AddAttrib("ОКСМ", ОКСМ, true);
            AddAttrib("АдрИнТекст", АдрИнТекст, true);
        }
    }
}
