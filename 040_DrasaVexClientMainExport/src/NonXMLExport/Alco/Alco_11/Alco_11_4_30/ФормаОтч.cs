/*
 * Writes the report-form element with form number, period flag and year attributes. It adds one
 * child saying whether the report is primary or corrective, chosen from Data.НомКорр.
 */
using System.Xml.Serialization;
using System.Collections.Generic;

namespace DrasaVex.Client.Main.Export.NonXMLExport.Alco.Alco_11.Alco_11_4_30
{
   public class ФормаОтч : NoXMLStringerAlco499_30
   {
      [XmlAttribute()] public string НомФорм { get { return Data.НомФорм; } }
      [XmlAttribute()] public string ПризПериодОтч { get { return Data.ПризПериодОтч; } }
      [XmlAttribute(DataType = "gYear")] public string ГодПериодОтч { get { return Data.ОтчетГод; } }

      protected override void fillAttribs()
      {
         AddAttrib("НомФорм", НомФорм, true);
         AddAttrib("ПризПериодОтч", ПризПериодОтч, true);
         AddAttrib("ГодПериодОтч", ГодПериодОтч, true);
      }

      public override IEnumerable<string> Print(LineCounter lc)
      {
         yield return tagOpen(lc);
         if (string.IsNullOrEmpty(Data.НомКорр) || "0".Equals(Data.НомКорр))
         {
            yield return Print(lc, "Первичная"); // Формы_АЛ(для редакции от 10.06.2010)_Описание_v_1.10.docx Если признак Первичная("0") или признак Корректирующая(не передается); тег без значения
         }
         else
         {
            // Only the exact text "0" counts as primary, so "00" or " 0" land here. For НомКорр
            // "2" the child text is Корректирующая НомерКорр="2" with a trailing space.
            yield return Print(lc, string.Format("Корректирующая НомерКорр=\"{0}\" ", Data.НомКорр));
         }
         yield return tagClose;
      }
   }
}
