/*
 * Supplies the legal-entity part of a 668 export: НаимОрг, ИННЮЛ and КПП are written as attributes
 * from Data, and a СвРеоргЮЛ child is added only when Data reports reorganisation data. Each
 * attribute getter returns an empty string while Data is null.
 */
using DrasaVex.Client.Main.Export.NonXMLExport.Stringer668;

namespace DrasaVex.Client.Main.Export.NonXMLExport.Doc668.Vers2
{
    /// <summary>
    /// Сведения о юр.лице, являющемся ИНО
    /// </summary>
    public class НПЮЛ : NoXMLStringer668
    {
        private СвРеоргЮЛ свРеоргЮЛField;

        public СвРеоргЮЛ СвРеоргЮЛ
        {
            get
            {
                // The backing field is passed by ref together with Data, which lets factory create
                // or reuse the child and keep it in свРеоргЮЛField.
                return NoXMLStringer.factory(ref свРеоргЮЛField, Data);
            }
        }

        /// <summary>
        /// Наименование ЮЛ
        /// </summary>
        public string НаимОрг
        {
            get
            {
                if (Data != null)
                {
                    return NoXMLStringer.ecranedString(Data.НаимОрг);
                }
                return string.Empty;
            }
        }

        /// <summary>
        /// ИНН для ЮЛ
        /// </summary>
        public string ИННЮЛ
        {
            get
            {
                if (Data != null)
                {
                    return Data.ИНН;
                }
                return string.Empty;
            }
        }

        /// <summary>
        /// КПП
        /// </summary>
        public string КПП
        {
            get
            {
                if (Data != null)
                {
                    return Data.КПП;
                }
                return string.Empty;
            }
        }

        protected override void fillAttribs()
        {
            AddAttrib("НаимОрг", НаимОрг);
            AddAttrib("ИННЮЛ", ИННЮЛ);
            AddAttrib("КПП", КПП);
        }

        protected override void initThis(DrasaVex.Client.Main.Export.NonXMLExport.ExportData exportData)
        {
            base.initThis(exportData);

            // Runs after base.initThis; when Data.СвРеоргЮЛ() returns false, the reorganisation
            // child is left out entirely and only the three attributes remain.
            if (Data.СвРеоргЮЛ())
            {
                addSubElement(СвРеоргЮЛ);
            }
        }
    }

}
