/*
 * Prints the licenses of one supplier from a list that Поставщики fills before this element is
 * printed.
 */
using System.Collections.Generic;

namespace DrasaVex.Client.Main.Export.NonXMLExport.Alco.Alco_11.Alco_11_4_31 {
    public class Лицензии : NoXMLStringerAlco499_31
    {
        protected internal IList<ExportDataAlco.strЛицензия> _lstЛицензии;
        public override IEnumerable<string> Print(LineCounter lc)
        {

            if (_lstЛицензии != null)
            {
                // Each license gets its own open and close tags of this element, so three licenses
                // yield three wrapped blocks, and a null list yields nothing.
                foreach (var l in _lstЛицензии)
                {
                    yield return tagOpen(lc);

                    foreach (var c in Лицензия.newЛицензия(l.ИдЛицензии, l.П000000000011, l.П000000000012, l.П000000000013, l.П000000000014).Print(lc))
                        yield return c;

                    yield return tagClose;
                }
            }
        }
    }
}
