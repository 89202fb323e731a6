/*
 * Emits the document element. It writes the index and correction-number attributes, which fall
 * back to empty strings when no export data is set. During initialisation it adds one register
 * child per element in the export data.
 */
using System.Collections.Generic;
using DrasaVex.Client.Main.Export.NonXMLExport.Common;
using DrasaVex.Client.Main.Export.NonXMLExport.Data668;
using DrasaVex.Client.Main.Export.NonXMLExport.Stringer668;

namespace DrasaVex.Client.Main.Export.NonXMLExport.Doc668_2.Vers5
{
    public class Документ : NoXMLStringer668_2
    {
        /// <summary>
        /// The sequence is lazy, so each enumeration creates fresh РеестрАВН_9 wrappers. Those
        /// wrappers build their own subtrees in their constructors.
        /// </summary>
        public IEnumerable<РеестрАВН_9> РеестрАВН_9 { get { foreach (var e9 in Data.РеестрАВН_9) yield return new РеестрАВН_9(e9); } }
        public string Индекс { get { if (Data != null) return Data.Индекс; return string.Empty; } }
        public string НомКорр { get { if (Data != null) return Data.НомКорр; return string.Empty; } }

        protected override void fillAttribs()
        {
            AddAttrib("Индекс", Индекс);
            AddAttrib("НомКорр", НомКорр);
        }
        protected override void initThis(ExportData exportData)
        {
            // The base initialisation runs first, and only then are the register children
            // appended.
            base.initThis(exportData);
            addSubElements(РеестрАВН_9);
        }
    }
}
