namespace DrasaVex.Client.Main.Export.NonXMLExport.Doc784
{
    using System.Collections;
    using System.Collections.Generic;
    using System.Xml.Serialization;
 
    /// <summary>
    /// Wraps the repeating transaction blocks under one tag and needs its own printer for the
    /// repetition.
    /// </summary>
    public class УвКонтрСд: NoXMLStringer784 
    {
        protected override void initThis(ExportData exportData)
        {
            base.initThis(exportData);
        }

        /// <summary>
        /// здесь нужен особый сборщик: сквозной для все повторяющихся
        /// </summary>
        /// <param name="lc"></param>
        /// <returns></returns>
        public override IEnumerable<string> Print(LineCounter lc)
        {
            // With no transaction indexes the tag is printed as a single element instead of an
            // open and close pair with nothing inside.
            if (Data.естьИндексыСделки())
            {
                yield return  tagOpen(lc);

                // One СвКонтрСд block is printed per transaction index, in the order
                // Data.ИндексыСделки returns them, each bound to its own row.
                foreach (var row in Data.ИндексыСделки)
                {
                     //создаем основной класс выгрузки вложенный в корневой класс выгрузки
                    foreach (var trItem in new СвКонтрСд(_exportData, row).Print(lc))
                        yield return trItem;
                }
                // The closing tag is yielded only after every row block, so callers must enumerate
                // the whole sequence to get well-formed text.
                yield return tagClose;
            }
            else
                yield return asOneElement(lc);

        }
    }
}
