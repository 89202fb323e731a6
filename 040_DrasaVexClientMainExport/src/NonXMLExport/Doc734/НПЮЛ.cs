/*
 * Builds the legal-entity node from the shared Data object. Three attributes read the name, INN
 * and KPP, and each falls back to an empty string when Data is null; only the name passes through
 * ecranedString. initThis adds a nested reorganisation node only when Data reports one.
 */
namespace DrasaVex.Client.Main.Export.NonXMLExport.Doc734
{
    #region 734ua
    #region using
    using System.Xml.Serialization;
    #endregion

    /// <summary>
    /// Сведения о НП (ЮЛ)
    /// </summary>
    public class НПЮЛ : NoXMLStringer734
    {
        private СвРеоргЮЛ свРеоргЮЛField;

        /// <summary>
        /// The backing field is passed by reference, so factory can keep the instance it builds
        /// from Data in that field.
        /// </summary>
        public СвРеоргЮЛ СвРеоргЮЛ { get { return factory<СвРеоргЮЛ>(ref свРеоргЮЛField, Data); } }

        /// <summary>
        /// A109
        /// Полное или сокращенное наименование организации
        /// </summary>
        [XmlAttribute]
        public string НаимОрг
        {
            get
            {
                if (Data != null)
                    return ecranedString(Data.НаимОрг);
                else
                    return string.Empty;
            }
        }

        /// <summary>
        /// N13
        /// ИНН
        /// </summary>
        [XmlAttribute]
        public string ИННЮЛ
        {
            get 
            {
                if (Data != null)
                    return Data.ИНН;
                else
                    return string.Empty;
            }
        }

        /// <summary>
        /// N10
        /// КПП
        /// </summary>
        [XmlAttribute]
        public string КПП
        {
            get
            {
                if (Data != null)
                    return Data.КПП;
                else
                    return string.Empty;
            }
        }

        protected override void fillAttribs()
        {
            this.AddAttrib("НаимОрг", НаимОрг, true);
            this.AddAttrib("ИННЮЛ", ИННЮЛ, true);
            this.AddAttrib("КПП", КПП, true);
        }

        protected override void initThis(ExportData exportData)
        {
            base.initThis(exportData);

            // Unlike the getters, this line dereferences Data without a null check, so
            // base.initThis must leave Data set.
            if (Data.СвРеоргЮЛ())
                addSubElement<СвРеоргЮЛ>(СвРеоргЮЛ);
        }
    }
    #endregion
}
