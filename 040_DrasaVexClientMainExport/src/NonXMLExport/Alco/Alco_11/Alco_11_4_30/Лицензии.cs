/*
 * Renders a supplier's licenses as text lines, building one Лицензия per list entry and streaming
 * its output lazily through Print.
 */
using System.Xml.Serialization;
using System.Collections.Generic;

namespace DrasaVex.Client.Main.Export.NonXMLExport.Alco.Alco_11.Alco_11_4_30
{
   public class Лицензии : NoXMLStringerAlco499_30
   {
      protected internal IList<ExportDataAlco.strЛицензия> _lstЛицензии;

      public override IEnumerable<string> Print(LineCounter lc)
      {
         if (null != _lstЛицензии)
         {
            foreach (var l in _lstЛицензии)
            {
               // Tags wrap each license separately, so three licenses yield three wrappers; a null
               // or empty list yields nothing.
               yield return tagOpen(lc);
               {
                  foreach (var s in Лицензия.newЛицензия(l.ИдЛицензии, l.П000000000011, l.П000000000012, l.П000000000013, l.П000000000014).Print(lc))
                     yield return s;
               }
               yield return tagClose;
            }
         }
      }
   }
}
