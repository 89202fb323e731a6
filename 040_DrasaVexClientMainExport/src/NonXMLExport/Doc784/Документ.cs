namespace DrasaVex.Client.Main.Export.NonXMLExport.Doc784
{
    using System;
    using System.Xml.Serialization;

    /// <summary>
    /// формат: пример 2
    /// http://www.nalog.ru/rn77/program/5961428/?year=2015&month=4&mode=edi-docs&act_uuid=5793598718045196106
    /// файл утверждения:
    /// STAX_UO-784_2016_v4_00_03_181015.xsd
    /// </summary>
    public class Документ: NoXMLStringer784
    {
        /// <summary> кэшируемый объект-map ручки СвНП </summary>
        private СвНП _свНП;
        /// <summary> кэшируемый объект-map ручки Подписант </summary>
        private Подписант _подписант;
        /// <summary> кэшируемый объект-map ручки УвКонтрСд </summary>
        private УвКонтрСд _увКонтрСд;

        /// <summary> ручка xml документа </summary>
        private СвНП СвНП
        {
            // Built once on first read through factory and then reused from the cached field, so
            // every later read sees the same СвНП node.
            get
            {
                return factory(ref _свНП, Data); 
            }
        }


        /// <summary> ручка xml документа </summary>
        private Подписант Подписант
        {
            get
            {
                // Unlike the other handles, the factory result is ignored here and the cached
                // field is read instead; this relies on factory filling the ref field.
                factory(ref _подписант, Data);
                return _подписант;
            }
        }

        /// <summary>
        /// ручка xml документа 
        /// </summary>
        private УвКонтрСд УвКонтрСд
        {
            get
            {
                return factory(ref _увКонтрСд, Data);
            }
        }

        #region сборка атрибутов

        /// <summary> сквозной атрибут </summary>
        [XmlAttribute]
        private string КНД
        {
            get
            {
                // Each header attribute falls back to an empty string when no data is bound, so
                // these getters never return null.
                if (Data != null)
                    return Data.КНД;
                return String.Empty;
            }
        }
        /// <summary> сквозной атрибут </summary>
        [XmlAttribute]
        private string ДатаДок
        {
            get
            {
                if (Data != null)
                    return Data.ДатаДок;
                return String.Empty;
            }
        }
        /// <summary> сквозной атрибут </summary>
        [XmlAttribute(DataType = "gYear")]
        private string ОтчетГод
        {
            get
            {
                if (Data != null)
                    return Data.ОтчетГод;
                return String.Empty;
            }
        }
        /// <summary> сквозной атрибут </summary>
        [XmlAttribute]
        private string КодНО
        {
            get
            {
                if (Data != null)
                    return Data.КодНО;
                return String.Empty;
            }
        }
        /// <summary> сквозной атрибут </summary>
        [XmlAttribute(DataType = "integer")]
        private string НомКорр
        {
            get
            {
                if (Data != null)
                    return Data.НомКорр;
                return String.Empty;
            }
        }
        /// <summary> сквозной атрибут </summary>
        [XmlAttribute]
        private string ПоМесту
        {
            get
            {
                if (Data != null)
                    return Data.ПоМесту;
                return String.Empty;
            }
        }

        /// <summary>
        /// собирает атрибуты
        /// </summary>
        protected override void fillAttribs()
        {
            // All six header attributes are passed as required; the order of these calls is the
            // order the attributes appear on the root tag.
            AddAttrib("КНД", КНД, true);
            AddAttrib("ДатаДок", ДатаДок, true);
            AddAttrib("ОтчетГод", ОтчетГод, true);
            AddAttrib("КодНО", КодНО, true);
            AddAttrib("НомКорр", НомКорр, true);
            AddAttrib("ПоМесту", ПоМесту, true);
        }

        #endregion

        /// <summary>
        /// заполняет атрибуты и вложенные теги
        /// </summary>
        protected override void initThis(ExportData exportData)
        {
            // The base initialisation runs first so Data is bound before the child handles are
            // built from it.
            base.initThis(exportData);
            // Child order is fixed as taxpayer, signer, then transaction rows; moving these calls
            // reorders the output blocks.
            addSubElement(СвНП);
            addSubElement(Подписант); 
            addSubElement(УвКонтрСд);
        }

    }
}
