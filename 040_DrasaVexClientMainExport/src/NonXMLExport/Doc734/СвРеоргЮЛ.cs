/*
 * Prints the reorganised legal entity's node, which НПЮЛ adds only when Data reports a
 * reorganisation. The three attributes read Data's ФормРеорг, РеоргИННЮЛ and РеоргКПП, not the
 * entity's own ИНН and КПП, and each getter returns an empty string when Data is null.
 */
namespace DrasaVex.Client.Main.Export.NonXMLExport.Doc734
{
    #region 734ua
    #region using
    using System.Xml.Serialization;
    using Csla;
    #endregion

    /// <summary>
    /// Сведения о реорганизованном юридическом лице
    /// </summary>
    public class СвРеоргЮЛ : NoXMLStringer734
    {
        /// <summary>
        /// N11
        /// Форма реорганизации
        /// </summary>
        [XmlAttribute]
        public string ФормРеорг
        {
            get
            {
                if (Data != null)
                    return Data.ФормРеорг;
                else
                    return string.Empty;
            }
        }

        /// <summary>
        /// N14
        /// ИНН
        /// </summary>
        [XmlAttribute]
        public string ИННЮЛ
        {
            get
            {
                if (Data != null)
                    return Data.РеоргИННЮЛ;
                else
                    return string.Empty;
            }
        }

        /// <summary>
        /// N15
        /// КПП
        /// </summary>
        [XmlAttribute]
        public string КПП
        {
            get
            {
                if (Data != null)
                    return Data.РеоргКПП;
                else
                    return string.Empty;
            }
        }

        /// <summary>
        /// The attribute names ИННЮЛ and КПП are the same as in НПЮЛ, so only the nesting tells the
        /// reorganised entity's values apart from the entity's own.
        /// </summary>
        protected override void fillAttribs()
        {
            this.AddAttrib("ФормРеорг", ФормРеорг, true);
            this.AddAttrib("ИННЮЛ", ИННЮЛ, true);
            this.AddAttrib("КПП", КПП, true);
        }
    }
    #endregion
}
