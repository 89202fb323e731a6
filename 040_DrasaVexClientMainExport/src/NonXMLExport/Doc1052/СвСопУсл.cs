/*
 * Builds an element whose single attribute, НомПорЛистаБ, comes from the passed string, and adds
 * one СвСопУслСд child for each index in the supplied sequence.
 */
using System.Collections.Generic;
using DrasaVex.Client.Main.Export.NonXMLExport.Common;
using DrasaVex.Client.Main.ViewModel;

namespace DrasaVex.Client.Main.Export.NonXMLExport.Doc1052 {
    public class СвСопУсл : NoXMLStringer1052 {
		readonly string _номПорЛистаБ;
		public xmlInteger НомПорЛистаБ => xint(_номПорЛистаБ);

		protected override void fillAttribs() {
			AddAttrib("НомПорЛистаБ", НомПорЛистаБ);
		}

		СвСопУслСд _свсопуслсд;
		IEnumerable<int> индексы;

		public СвСопУслСд СвСопУслСд => _свсопуслсд;

		protected override void initThis(ExportData exportData) {
			base.initThis(exportData);
			foreach(var a in индексы)
				addSubElement(new СвСопУслСд(exportData, a));
		}
        public СвСопУсл(string НомПорЛистаБ, ExportData exportData, IEnumerable<int> индексы) {
            _номПорЛистаБ = НомПорЛистаБ;
			this.индексы = индексы;
			// Must follow both field assignments, because initThis enumerates индексы; an empty
			// sequence leaves no children.
			initThis(exportData);
        }
    }

}
