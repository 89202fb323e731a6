/*
 * Variant of СвФЛ that adds a СтатусНП attribute and is written under the tag name СвФЛ.
 */
namespace DrasaVex.Client.Main.Export.NonXMLExport.Doc784 
{
    using System.Xml.Serialization;
   
     
    public class СвФЛ_НП: СвФЛ
    {
        private string статусНПField;

        /// <summary>
        /// Keeps the element name СвФЛ despite the class name.
        /// </summary>
        protected override string TagName
        {
            get
            {
                return "СвФЛ";
            }
        }


        public string СтатусНП
        {
            get
            {
                return this.статусНПField;
            }
            set
            {
                this.статусНПField = value;
            }
        }

        /// <summary>
        /// собирает атрибуты
        /// </summary>
        protected override void fillAttribs()
        { 
            // Repeats the base list instead of calling it. This lets ОКСМ be passed true and
            // appends СтатусНП last, which stays null until set.
            AddAttrib("ДатаРожд", ДатаРожд, true);
            AddAttrib("МестоРожд", МестоРожд, true);
            AddAttrib("Гражд", Гражд, true);
            AddAttrib("ОКСМ", ОКСМ, true);
            AddAttrib("СтатусНП", СтатусНП, true);
        }
    }
}
