namespace DrasaVex.Client.Main.Export.NonXMLExport.Doc784 
{
    using System;
    using System.Xml.Serialization;

    /// <summary>
    /// класс перекрывает ручки сборки. С момента построения в него можно обращаться через ручки НПФЛ и НПЮЛ
    /// </summary>
    public class СвНП : NoXMLStringer784
    {
        /// <summary> кэшируемый объект-map кнопки НПФЛ </summary>
        private НПФЛ _НПФЛ;
        /// <summary> кэшируемый объект-map кнопки НПЮЛ </summary>
        private НПЮЛ _НПЮЛ;
 
        /// <summary> кнопка для обращения к классу </summary>
        private НПФЛ НПФЛ
        {
            get
            {
                return factory(ref _НПФЛ, Data);
            }
        }
        /// <summary> кнопка для обращения к классу </summary>
        private НПЮЛ НПЮЛ
        {
            get
            {
                return factory(ref _НПЮЛ, Data);
            }
        }
        /// <summary>
        /// 3.уникальный атрибут
        /// </summary>
        [System.Xml.Serialization.XmlAttribute()]
        public string ОКТМО { get { if (Data != null)return Data.ОКТМО; else return String.Empty; } }

        /// <summary>
        /// 3.уникальный атрибут
        /// </summary>
        [System.Xml.Serialization.XmlAttribute()]
        public string Тлф { get { if (Data != null)return Data.Тлф; else return String.Empty; } }

        /// <summary>
        /// 3.уникальный атрибут
        /// </summary>
        [System.Xml.Serialization.XmlAttribute("E-mail")]
        public string Email { get { if (Data != null)return Data.Email; else return String.Empty; } }

        /// <summary>
        /// собирает атрибуты
        /// </summary>
        protected override void fillAttribs()
        {
            // Only ОКТМО is required; the phone and e-mail attributes are passed as optional.
            AddAttrib("ОКТМО", ОКТМО, true);
            AddAttrib("Тлф", Тлф, false);
            // The emitted attribute name contains a hyphen, which is why the property is called
            // Email.
            AddAttrib("E-mail", Email, false); 
        }
        

        /// <summary>
        /// Заполняет поля объекта. После того в методах XsdToCs вызываем его
        /// </summary>
        protected override void initThis(ExportData exportData)
        {
            base.initThis(exportData);
            // Exactly one of the two taxpayer forms is added: the person block when Data says the
            // taxpayer is a person, otherwise the company block.
            if(Data.этоФизлицо())
                addSubElement(НПФЛ);
            else
                addSubElement(НПЮЛ);
        }
    }
}
