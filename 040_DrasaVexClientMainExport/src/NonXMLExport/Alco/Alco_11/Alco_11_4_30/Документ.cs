/*
 * Prints the document element. It writes the opening tag, then the organisation block, then one
 * turnover block for each entry in Data.ОбъемОборота, then the closing tag. When that list is null
 * or empty, a single placeholder turnover block is printed instead.
 */
using System.Collections.Generic;
using System.Linq;
using DrasaVex.Client.Main.Export.NonXMLExport;

namespace DrasaVex.Client.Main.Export.NonXMLExport.Alco.Alco_11.Alco_11_4_30
{
    public class Документ : NoXMLStringerAlco499_30
    {
        #region Классы для внутренних объектов
        private Организация организация;
        private ОбъемОборота объемОборота;
        #endregion

        #region Свойства, обеспечивающие связь класса с внутренними"классами"
        public Организация Организация { get { return factory(ref организация, Data); } }
        /// <summary>
        /// The getter returns null; Print builds the turnover objects itself because each one needs
        /// its own entry from Data.ОбъемОборота.
        /// </summary>
        public ОбъемОборота ОбъемОборота { get { return null;} }
        #endregion

        public override IEnumerable<string> Print(LineCounter lc)
        {
            yield return tagOpen(lc);
            foreach (var line in Организация.Print(lc)) yield return line;
            if (Data.ОбъемОборота != null && Data.ОбъемОборота.Any())
            {
                foreach (var objОборота in Data.ОбъемОборота)
                {
                    foreach (var line in new ОбъемОборота(Data, objОборота).Print(lc)) yield return line;
                }
            }
            else
            {//Заполняем фейковыми данными
                // The placeholder entry has empty strings and этоОбособка set to false, so its
                // address goes through the organisation branch in ОбъемОборота.
                foreach (var line in new ОбъемОборота(Data,new ExportDataAlco.strОбъемОборота("","","", false)).Print(lc)) yield return line;
            }
            yield return tagClose;
            
        }
    }
}
