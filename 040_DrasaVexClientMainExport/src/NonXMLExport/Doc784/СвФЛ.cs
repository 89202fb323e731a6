/*
 * Describes a person element with four string attributes and two nested elements, УдЛичнФЛ and
 * АдрИн. A caller pushes values in through the setters and the nested objects' properties, as
 * НПФЛ.initСвФЛ does. initThis then attaches the nested elements, and fillAttribs writes the
 * attributes. СвФЛ_НП derives from it with its own attribute list.
 */
namespace DrasaVex.Client.Main.Export.NonXMLExport.Doc784 
{
    using System.Xml;
    using System.Xml.Serialization;
   
     
    public class СвФЛ: NoXMLStringer784 
    {
    
        /// <summary> кэшируемый объект-map ручки УдЛичнФЛ </summary>
        private УдЛичнФЛ удЛичнФЛField;
        /// <summary> кэшируемый объект-map ручки АдрИн </summary>
        private АдрИн адрИнField;

        /// <summary>
        /// Under XmlSerializer, XmlEnum maps Item1 and Item2 to the literal values 1 and 2.
        /// </summary>
        public enum ФайлДокументСвНПНПФЛСвФЛСтатусНП
        {
            [System.Xml.Serialization.XmlEnumAttribute("1")]
            Item1,
            [System.Xml.Serialization.XmlEnumAttribute("2")]
            Item2,
        }


        /// <summary> ручка xml-документа </summary>
        public УдЛичнФЛ УдЛичнФЛ
        {
            get
            {
                // Created through factory with this field passed by reference. Repeated reads
                // therefore return the one instance that callers fill field by field before it is
                // attached.
                return factory(ref удЛичнФЛField, Data); 
            }
        }


        /// <summary> ручка xml-документа </summary>
        public АдрИн АдрИн
        {
            get
            {
                return factory(ref адрИнField, Data);
            }
        }
        private string датаРождField = "датаРождField";

        private string местоРождField = "местоРождField";
         
        /// <summary>
        /// Unlike its neighbours, this starts empty, so an unset Гражд gives an empty string.
        /// </summary>
        private string граждField = "";

        private string оКСМField = "оКСМField";

        

        public string ДатаРожд
        {
            get
            {
                return this.датаРождField;
            }
            set
            {
                this.датаРождField = value;
            }
        }

        public string МестоРожд
        {
            get
            {
                return this.местоРождField;
            }
            set
            {
                this.местоРождField = value;
            }
        }

        
        public string Гражд
        {
            get
            {
                return this.граждField;
            }
            set
            {
                this.граждField = value;
            }
        }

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

        /// <summary>
        /// собирает атрибуты
        /// </summary>
        protected override void fillAttribs()
        {
            AddAttrib("ДатаРожд", ДатаРожд, true);
            AddAttrib("МестоРожд", МестоРожд, true);
            AddAttrib("Гражд", Гражд, true);
            // ОКСМ is the only attribute passed false here, while СвФЛ_НП passes it true.
            AddAttrib("ОКСМ", ОКСМ, false);
        }

        /// <summary>
        /// заполняет атрибуты и вложенные теги. свои вложенные теги инициализирует через ленивую загрузку псевдосвойств сборки
        /// </summary>
        protected override void initThis(ExportData exportData)
        {
            // Base initialisation comes before the nested getters, which hand Data to factory when
            // they first create their objects.
            base.initThis(exportData);
            addSubElement(УдЛичнФЛ);
            addSubElement(АдрИн);
        }
    }
}
