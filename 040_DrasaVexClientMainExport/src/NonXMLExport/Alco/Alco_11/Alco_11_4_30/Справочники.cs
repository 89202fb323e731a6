/*
 * Produces the reference section. Print opens the tag, emits one producer/importer element per
 * entry of Data.СловарьПроизводителиИмпортеры, then one supplier element per entry of
 * Data.СловарьПоставщики, and closes the tag. Elements are built during enumeration, so nothing
 * runs until the lines are read, and each new enumeration rebuilds them.
 */
using System.Xml.Serialization;
using System.Collections.Generic;

namespace DrasaVex.Client.Main.Export.NonXMLExport.Alco.Alco_11.Alco_11_4_30
{
   public class Справочники : NoXMLStringerAlco499_30
   {
      private ПроизводителиИмпортеры[] производителиИмпортеры;
      [XmlElement("ПроизводителиИмпортеры")]
      public ПроизводителиИмпортеры[] ПроизводителиИмпортеры {
         get {
            return this.производителиИмпортеры;
         }
         set {
            this.производителиИмпортеры = value;
         }
      }

      private Поставщики[] _поставщикиField;
      public Поставщики[] Поставщики { get { return _поставщикиField; } }

      /// <summary>
      /// Maps ИД to ИДПроизвИмп, and Имя, ИНН and КПП to П000000000004, П000000000005 and
      /// П000000000006 in that order.
      /// </summary>
      private ПроизводителиИмпортеры newПроизводителиИмпортеры(int ИД, string Имя, string ИНН, string КПП)
      {
         ПроизводителиИмпортеры пп = null;
         factory(ref пп, Data);
         пп.ИДПроизвИмп = ИД;
         пп.П000000000004 = Имя;
         пп.П000000000005 = ИНН;
         пп.П000000000006 = КПП;
         return пп;
      }

      public override IEnumerable<string> Print(LineCounter lc)
      {
         yield return tagOpen(lc);
         {
            foreach (var ip in Data.СловарьПроизводителиИмпортеры)
            {
               foreach (var s in newПроизводителиИмпортеры(ip.ИД, ip.Имя, ip.ИНН, ip.КПП).Print(lc))
                  yield return s;
            }
            // Suppliers come after all producers and importers.
            foreach (var ip in Data.СловарьПоставщики)
            {
               foreach (var s in Alco_11_4_30.Поставщики.newПоставщики(ip, Data).Print(lc))
                  yield return s;
            }
         }
         yield return tagClose;
      }
   }
}
