/*
 * Describes one organisation participant of a deal row, with attributes taken from cells of that
 * row and an optional nested address added in initThis. The address is built only when the ПрОрг
 * cell holds "2" or "3". It is then passed to addSubElement together with a flag that is true only
 * when at least one of its five address cells is non-empty.
 */
using DrasaVex.Client.Main.Export.NonXMLExport.Common;

namespace DrasaVex.Client.Main.Export.NonXMLExport.Doc1052
{
    public class СвОргУчаст : NoXmlStringer1052WithRowIndex
    {
        private xmlString _ПрОрг;
        private АдрИнОрг _адринорг;

        public xmlInteger НомПорСд { get { return xint(getCellValue("020000100002")); } }
        public xmlString СведОтнАгент { get { return xsCellValue("020000100011"); } }
        /// <summary>
        /// ПрОрг is cached because initThis compares it twice and fillAttribs reads it again, while
        /// the other properties re-read their cell on every access.
        /// </summary>
        public xmlString ПрОрг { get { if (_ПрОрг == null) _ПрОрг = xsCellValue("020000100003"); return _ПрОрг; } }
        public xmlString ОКСМ { get { return xsCellValue("020000100004"); } }
        public xmlString НаимОргРус { get { return xsCellValue("020000100005"); } }
        public xmlString НаимОргЛат { get { return xsCellValue("020000100012"); } }
        public xmlString ИННЮЛ { get { return xsCellValue("020000100006"); } }
        public xmlString КПП { get { return xsCellValue("020000100007"); } }
        public xmlString РегНомИн { get { return xsCellValue("020000100008"); } }
        public xmlString НаимИдРегНом { get { return xsCellValue("020000100009"); } }

        protected override void fillAttribs()
        {
            AddAttrib("НомПорСд", НомПорСд, true);
            AddAttrib("СведОтнАгент", СведОтнАгент, true);
            AddAttrib("ПрОрг", ПрОрг, true);
            AddAttrib("ОКСМ", ОКСМ, true);
            AddAttrib("НаимОргРус", НаимОргРус, true);
            AddAttrib("НаимОргЛат", НаимОргЛат);
            AddAttrib("ИННЮЛ", ИННЮЛ);
            AddAttrib("КПП", КПП);
            AddAttrib("РегНомИн", РегНомИн);
            AddAttrib("НаимИдРегНом", НаимИдРегНом);
        }

        public АдрИнОрг АдрИнОрг { get { return _адринорг; } }

        protected override void initThis(ExportData exportData)
        {
            base.initThis(exportData);

            // Any other value, including an empty cell, means no address element is built at all.
            if (ПрОрг.Value == "2" || ПрОрг.Value == "3")
            {
                var _адринорг = new АдрИнОрг(exportData, индексСтрокиСделки);
                addSubElement(!_адринорг.isEmpty(), _адринорг);
            }
        }

        public СвОргУчаст(ExportData exportData, int индексСтрокиСделки)
            : base(exportData, индексСтрокиСделки)
        {
        }
    }
}
