namespace DrasaVex.Client.Main.Export.NonXMLExport.Doc784
{


    using System.Xml.Serialization;
    using System;


    /// <summary>
    /// Reorganisation details, with the INN and КПП of the reorganised company taken from the Реорг
    /// fields of Data.
    /// </summary>
    public class СвРеоргЮЛ : NoXMLStringer784
    {
        /// <summary>
        /// для корня выгрузки делаем ассоциированные поля из Data (без тегов)
        /// </summary>
        [System.Xml.Serialization.XmlAttribute()]
        public string ФормРеорг { get { if (Data != null)return    Data.ФормРеорг; else return String.Empty; } }

        /// <summary>
        /// для корня выгрузки делаем ассоциированные поля из Data (без тегов)
        /// </summary>
        [System.Xml.Serialization.XmlAttribute()]
        public string ИННЮЛ { get { if (Data != null)return    Data.РеоргИННЮЛ; else return String.Empty; } }

        /// <summary>
        /// для корня выгрузки делаем ассоциированные поля из Data (без тегов)
        /// </summary>
        [System.Xml.Serialization.XmlAttribute()]
        public string КПП { get { if (Data != null)return    Data.РеоргКПП; else return String.Empty; } }

        /// <summary>
        /// собирает атрибуты
        /// </summary>
        protected override void fillAttribs()
        {
            // All three reorganisation attributes are required.
            AddAttrib("ФормРеорг", ФормРеорг, true);
            AddAttrib("ИННЮЛ", ИННЮЛ, true);
            AddAttrib("КПП", КПП, true);
        }

    }
}
