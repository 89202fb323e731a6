/*
 * Emits a participant-chain element that holds one numeric attribute and, for the same deal row,
 * one nested СвУчЦеп child built in initThis.
 */
using DrasaVex.Client.Main.Export.NonXMLExport.Common;

namespace DrasaVex.Client.Main.Export.NonXMLExport.Doc1052
{
    public class СвУчПослРеал : NoXmlStringer1052WithRowIndex
    {
        private СвУчЦеп _свучцеп;

        public xmlInteger НомУчСдЛиста { get { return xIntNullIfZero(getCellValue("080000800005")); } }

        protected override void fillAttribs()
        {
            AddAttrib("НомУчСдЛиста", НомУчСдЛиста);
        }

        public СвУчЦеп СвУчЦеп { get { return _свучцеп; } }

        protected override void initThis(ExportData exportData)
        {
            base.initThis(exportData);
            // The child gets the same exportData and row index, so its cells are read from this
            // same row.
            addSubElement(new СвУчЦеп(exportData, индексСтрокиСделки));
        }

        public СвУчПослРеал(ExportData exportData, int индексСтрокиСделки)
            : base(exportData, индексСтрокиСделки)
        {
        }
    }
}
