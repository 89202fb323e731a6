/*
 * Describes a reorganised legal entity as three attributes taken from Data: ФормРеорг, then the
 * reorganised entity's ИННЮЛ and КПП, which are added with a third argument of false, unlike
 * ФормРеорг. Every getter returns an empty string when Data is null, and no child elements are
 * built.
 */
using DrasaVex.Client.Main.Export.NonXMLExport.Stringer668;

namespace DrasaVex.Client.Main.Export.NonXMLExport.Doc668.Vers2
{
    public class СвРеоргЮЛ : NoXMLStringer668
    {
        /// <summary>
        /// Форма реорганизации
        /// </summary>
        public string ФормРеорг
        {
            get
            {
                if (Data != null)
                {
                    return Data.ФормРеорг;
                }
                return string.Empty;
            }
        }

        /// <summary>
        /// ИННЮЛ реорганизованной организации
        /// </summary>
        public string ИННЮЛ
        {
            get
            {
                if (Data != null)
                {
                    // ИННЮЛ and КПП here come from the Реорг fields of Data, not from the entity's
                    // own ИНН and КПП that НПЮЛ reads.
                    return Data.РеоргИННЮЛ;
                }
                return string.Empty;
            }
        }

        /// <summary>
        /// КПП реорганизованной организации
        /// </summary>
        public string КПП
        {
            get
            {
                if (Data != null)
                {
                    return Data.РеоргКПП;
                }
                return string.Empty;
            }
        }

        protected override void fillAttribs()
        {
            AddAttrib("ФормРеорг", ФормРеорг);
            AddAttrib("ИННЮЛ", ИННЮЛ, false);
            AddAttrib("КПП", КПП, false);
        }
    }

}
