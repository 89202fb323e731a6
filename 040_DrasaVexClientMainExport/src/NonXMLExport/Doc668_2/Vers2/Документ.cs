/*
 * Top document element of the 668_2 export: writes Индекс and НомКорр from Data and adds one
 * РеестрАВН_9 child for each element of Data.РеестрАВН_9.
 */
using DrasaVex.Client.Main.Export.NonXMLExport.Stringer668;
using System.Collections.Generic;

namespace DrasaVex.Client.Main.Export.NonXMLExport.Doc668_2.Vers2
{
    public class Документ : NoXMLStringer668_2
    {


        /// <summary>
        /// Общие сведения по графе 9 таможенной декларации и итоги по разделу 1
        /// </summary>
        public IEnumerable<РеестрАВН_9> РеестрАВН_9
        {
            get
            {
                // Iterator: nothing is created until the sequence is enumerated. Each enumeration
                // builds fresh РеестрАВН_9 objects, and their constructors in turn build their
                // whole СведАВН subtree. Data is dereferenced directly here, so it must be
                // non-null at that point.
                foreach (var e9 in Data.РеестрАВН_9)
                {
                    yield return new РеестрАВН_9(e9);
                }
            }
        }


        public string Индекс
        {
            get
            {
                if (Data != null)
                {
                    return Data.Индекс;
                }
                return string.Empty;
            }
        }

        public string НомКорр
        {
            get
            {
                if (Data != null)
                {
                    return Data.НомКорр;
                }
                return string.Empty;
            }
        }

        protected override void fillAttribs()
        {
            AddAttrib("Индекс", Индекс);
            AddAttrib("НомКорр", НомКорр);
        }

        protected override void initThis(DrasaVex.Client.Main.Export.NonXMLExport.ExportData exportData)
        {
            base.initThis(exportData);

            addSubElements(РеестрАВН_9);
        }
    }
}
