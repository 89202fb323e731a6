/*
 * Prints the licensed-activity element with one licence child per entry in Data.Лицензии. When
 * that list is null or empty, it prints one licence whose four values are empty strings.
 */
using System.Collections.Generic;
using System.Linq;

namespace DrasaVex.Client.Main.Export.NonXMLExport.Alco.Alco_11.Alco_11_4_30
{
    public class Лицензируемая : NoXMLStringerAlco499_30
    {
        public override IEnumerable<string> Print(LineCounter lc)
        {
            yield return tagOpen(lc);
            if (Data.Лицензии != null && Data.Лицензии.Any())
            {
                foreach (var v in Data.Лицензии)
                {
                   foreach (var line in Лицензия499.newЛицензия(v).Print(lc)) yield return line;
                }
            }
            else
            {
                foreach (var line in Лицензия499.newЛицензия(new ExportDataAlco499.ВидДеятЛицензии("","","","")).Print(lc)) yield return line;
            }
            yield return tagClose;
        }
    }
}
