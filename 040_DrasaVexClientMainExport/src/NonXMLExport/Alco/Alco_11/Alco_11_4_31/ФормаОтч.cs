/*
 * Renders the report-form element of the 4.31 export from the shared Data object: fillAttribs
 * supplies the form number, quarter and year attributes, and Print emits the opening tag, one
 * child line marking the report as primary or corrective, then the closing tag.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace DrasaVex.Client.Main.Export.NonXMLExport.Alco.Alco_11.Alco_11_4_31
{

    #region [0.2.1] Класс ФормаОтч
    public class ФормаОтч : NoXMLStringerAlco499_31
    {
        #region Свойства
        /// <summary>	Номер формы.</summary>
        [System.Xml.Serialization.XmlAttribute(AttributeName = "НомФорм")]
        public string НомФорм { get { return Data.НомФорм; } }

        /// <summary>Квартал, за который представляется отчет (1, 2, 3, 4).		</summary>
        [System.Xml.Serialization.XmlAttribute(AttributeName = "ПризПериодОтч")]
        public string ПризПериодОтч { get { return Data.ПризПериодОтч; } }


        /// <summary>	Год, за который представляется отчет.</summary>
        [System.Xml.Serialization.XmlAttribute(AttributeName = "ГодПериодОтч", DataType = "gYear")]
        public string ГодПериодОтч { get { return Data.ОтчетГод; } }
        #endregion

        #region Функции
        protected override void fillAttribs()
        {
            // The year attribute reads Data.ОтчетГод rather than a field with its own name.
            AddAttrib("НомФорм", НомФорм, true); AddAttrib("ПризПериодОтч", ПризПериодОтч, true); AddAttrib("ГодПериодОтч", ГодПериодОтч, true);
        }

        public override IEnumerable<string> Print(LineCounter lc)
        {
            yield return tagOpen(lc);
            // A null, empty or "0" НомКорр counts as primary; any other value, such as "2", gives
            // a Корректирующая line carrying НомерКорр="2".
            if (string.IsNullOrEmpty(Data.НомКорр) || "0".Equals(Data.НомКорр)) yield return Print(lc, "Первичная");
            else { yield return Print(lc, string.Format("Корректирующая НомерКорр=\"{0}\" ", Data.НомКорр)); }
            yield return tagClose;
        }
        #endregion
    }
    #endregion

}
