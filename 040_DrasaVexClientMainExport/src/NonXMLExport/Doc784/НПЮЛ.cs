namespace DrasaVex.Client.Main.Export.NonXMLExport.Doc784 
{
    using System;
    using System.Xml.Serialization;

    /// <summary>
    /// класс перекрывает ручки сборки. С момента построения в него можно обращаться через ручки 
    /// </summary>
    public class НПЮЛ: NoXMLStringer784 
    {
        /// <summary>
        /// Cached reorganisation node, created on first access through factory.
        /// </summary>
        private СвРеоргЮЛ свРеоргЮЛField;

        /// <summary> кнопка для обращения к классу </summary>
        public СвРеоргЮЛ СвРеоргЮЛ
        {
            get
            {
                return factory(ref свРеоргЮЛField, Data);
            }
        }

        /// <summary>
        /// для корня выгрузки делаем ассоциированные поля из Data (без тегов)
        /// </summary>
        [System.Xml.Serialization.XmlAttribute()]
        public string НаимОрг { get { if (Data != null)return NoXMLStringer.ecranedString(Data.НаимОрг); else return String.Empty; } }

        /// <summary>
        /// для корня выгрузки делаем ассоциированные поля из Data (без тегов)
        /// </summary>
        [System.Xml.Serialization.XmlAttribute()]
        public string ИННЮЛ { get { if (Data != null)return Data.ИНН; else return String.Empty; } }

        /// <summary>
        /// Taken from Data.КПП without escaping, unlike the organisation name.
        /// </summary>
        [System.Xml.Serialization.XmlAttribute()]
        public string КПП { get { if (Data != null)return Data.КПП; else return String.Empty; } }




        /// <summary>
        /// собирает атрибуты
        /// </summary>
        protected override void fillAttribs()
        {
            // Name, INN and КПП are all required attributes for a company taxpayer.
            AddAttrib("НаимОрг", НаимОрг, true);
            AddAttrib("ИННЮЛ", ИННЮЛ, true);
            AddAttrib("КПП", КПП, true);
        }

        /// <summary>
        /// Заполняет поля объекта. После того в методах XsdToCs вызываем его
        /// </summary>
        protected override void initThis(ExportData exportData)
        {
            base.initThis(exportData);
            // The reorganisation block is added only when Data reports that there was a
            // reorganisation.
            if(Data.СвРеоргЮЛ())
                addSubElement(СвРеоргЮЛ);
        }

 
    }
}
