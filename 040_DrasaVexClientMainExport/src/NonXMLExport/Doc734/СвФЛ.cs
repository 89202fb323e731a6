/*
 * Prints the individual's node. Four attributes come from settable properties, and initThis
 * attaches identity-document and foreign-address child nodes built by factory from Data. СвФЛ_НП
 * reuses all of this but prints under the tag СвФЛ, adds СтатусНП, and passes ОКСМ with true where
 * the base passes false. Unlike НПЮЛ, none of the attribute values here are read from Data; they
 * hold whatever the setters last stored.
 */
namespace DrasaVex.Client.Main.Export.NonXMLExport.Doc734
{
    #region 734ua
    #region using
    using System.Xml.Serialization;
    #endregion

    /// <summary>
    /// Сведения о ФЛ
    /// </summary>
    public class СвФЛ : NoXMLStringer734
    {
        private УдЛичнФЛ удЛичнФЛField;

        private АдрИн адрИнField;

        /// <summary>
        /// factory receives the backing field by reference, so the child it returns can be kept
        /// there between calls.
        /// </summary>
        public УдЛичнФЛ УдЛичнФЛ
        {
            get
            {
                return factory<УдЛичнФЛ>(ref удЛичнФЛField, Data);
            }
        }

        public АдрИн АдрИн
        {
            get
            {
                return factory<АдрИн>(ref адрИнField, Data);
            }
        }

        /// <summary>
        /// A15
        /// Дата рождения
        /// </summary>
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

        /// <summary>
        /// A16
        /// Место рождения
        /// </summary>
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

        /// <summary>
        /// A17
        /// Гражданство (подданство)
        /// </summary>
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

        /// <summary>
        /// A18
        /// Код страны
        /// </summary>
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

        protected override void fillAttribs()
        {
            this.AddAttrib("ДатаРожд", ДатаРожд, true);
            this.AddAttrib("МестоРожд", МестоРожд, true);
            this.AddAttrib("Гражд", Гражд, true);
            this.AddAttrib("ОКСМ", ОКСМ, false);
        }

        protected override void initThis(ExportData exportData)
        {
            base.initThis(exportData);

            // Both children are added unconditionally, unlike in Подписант, which adds its
            // children only when their show conditions hold.
            this.addSubElement<УдЛичнФЛ>(this.УдЛичнФЛ);
            this.addSubElement<АдрИн>(this.АдрИн);
        }

        private string датаРождField = "датаРождField";

        private string местоРождField = "местоРождField";

        private string граждField = "";

        private string оКСМField = "оКСМField";

        #region Vars
        /// <remarks/>
        public enum ФайлДокументСвНПНПФЛСвФЛСтатусНП
        {

            /// <remarks/>
            [XmlEnum("1")]
            Item1,

            /// <remarks/>
            [XmlEnum("2")]
            Item2,
        }
        #endregion
    }

    #region Подклассы

    #region СвФЛ_НП

    /// <summary>
    /// Сведения о ФЛ (НП)
    /// </summary>
    public class СвФЛ_НП : СвФЛ
    {
        /// <summary>
        /// Overriding TagName keeps the element name СвФЛ even though the class is СвФЛ_НП.
        /// </summary>
        protected override string TagName { get { return "СвФЛ"; } }

        /// <remarks/>
        public string СтатусНП { get; set; }

        /// <summary>
        /// This override replaces the base attribute list without calling it, so an attribute added
        /// to СвФЛ.fillAttribs must also be added here to appear for СвФЛ_НП.
        /// </summary>
        protected override void fillAttribs()
        {
            this.AddAttrib("ДатаРожд", ДатаРожд, true);
            this.AddAttrib("МестоРожд", МестоРожд, true);
            this.AddAttrib("Гражд", Гражд, true);
            this.AddAttrib("ОКСМ", ОКСМ, true);
            // СтатусНП is an auto-property with no default value, so it is null unless something
            // sets it.
            this.AddAttrib("СтатусНП", СтатусНП, true);
        }
    }
    #endregion
    #endregion
    #endregion
}
