/*
 * Prints the document element: its opening tag, then the organization block, then turnover blocks
 * built from Data.ОбъемОборота, then the closing tag. Output is produced lazily through yield, so
 * nothing is generated until a caller enumerates Print.
 */
using System.Linq;
using System.Collections.Generic;

namespace DrasaVex.Client.Main.Export.NonXMLExport.Alco.Alco_11.Alco_11_4_31 {
    public class Документ: NoXMLStringerAlco499_31
    {
        
        private Организация организация;

        private ОбъемОборота объемОборота;
        
        public Организация Организация
        {
            get
            {
                return factory(ref организация, Data);
            }
        }

        public ОбъемОборота ОбъемОборота
        {
            get
            {
                return null;
            }
        }
        

        public override IEnumerable<string> Print(LineCounter lc)
        {
            yield return tagOpen(lc);

            foreach (var c in Организация.Print(lc))
                yield return c;

            // When the turnover list is null or empty, one block is still printed from an entry of
            // blank strings and false, so the document never lacks an ОбъемОборота element.
            if (Data.ОбъемОборота != null && Data.ОбъемОборота.Any())
            {
                foreach (var e in Data.ОбъемОборота)
                    foreach (var c in new ОбъемОборота(Data, e).Print(lc))
                        yield return c;
            }
            else
            {
                foreach (var c in new ОбъемОборота(Data, new ExportDataAlco.strОбъемОборота("", "", "", false)).Print(lc))
                    yield return c;
            }
            yield return tagClose;
        }
    }
}
