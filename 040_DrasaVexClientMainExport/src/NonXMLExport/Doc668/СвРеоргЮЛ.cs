/*
 * Emits the reorganised legal entity block as three attributes: the reorganisation form code, the
 * INN and the KPP. Each getter reads its value from Data and returns an empty string only when
 * Data itself is null. No nested elements are added here.
 */
using DrasaVex.Client.Main.Export.NonXMLExport.Stringer668;
using DrasaVex.Client.Main.Export.NonXMLExport.Common;

namespace DrasaVex.Client.Main.Export.NonXMLExport.Doc668
{
    /// <summary>
    /// Сведения о реорганизованном юридическом лице
    /// </summary>
    public class СвРеоргЮЛ : NoXMLStringer668
    {
        /// <summary>
        /// Код, соответствующий форме реорганизации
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
        /// ИНН ЮЛ
        /// </summary>
        public string ИННЮЛ
        {
            get
            {
                if (Data != null)
                {
                    return Data.РеоргИННЮЛ;
                }

                return string.Empty;
            }
        }

        /// <summary>
        /// КПП (обязательность зависит от значения формы реорганизации)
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
            // ФормРеорг is passed with true, while ИННЮЛ and КПП are passed with false. The КПП
            // summary ties its obligation to the reorganisation form, and that decision is not
            // made in this class.
            AddAttrib("ФормРеорг", ФормРеорг, true);
            AddAttrib("ИННЮЛ", ИННЮЛ, false);
            AddAttrib("КПП", КПП, false);
        }
    }
}
