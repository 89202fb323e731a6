/*
 * Holds a foreign address as two settable strings, ОКСМ and АдрИнТекст, and passes them to the
 * base class as attributes in fillAttribs. Neither value is read from export data, so each holds
 * whatever the setter last stored.
 */
namespace DrasaVex.Client.Main.Export.NonXMLExport.Doc734
{
    using System.Xml.Serialization;

    /// <summary>
    /// АдрИн
    /// </summary>
    public class АдрИн : NoXMLStringer734
    {
        /// <remarks/>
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

        /// <remarks/>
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
        /// The attributes go to the base class in this order: ОКСМ first, then the address text.
        /// </summary>
        protected override void fillAttribs()
        {
            AddAttrib("ОКСМ", ОКСМ, true);
            AddAttrib("АдрИнТекст", АдрИнТекст, true);
        }

        private string оКСМField = "оКСМField";

        private string адрИнТекстField = "оКСМField";
    }
}
