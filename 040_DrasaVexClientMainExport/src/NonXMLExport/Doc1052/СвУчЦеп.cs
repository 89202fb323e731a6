/*
 * Maps four cells of one deal row to the attributes of a leaf element describing a participant in
 * the chain. Nothing is cached and no children are added.
 */
using DrasaVex.Client.Main.Export.NonXMLExport.Common;

namespace DrasaVex.Client.Main.Export.NonXMLExport.Doc1052
{
    public class СвУчЦеп : NoXmlStringer1052WithRowIndex
    {
        public xmlString СтатусУч { get { return xsCellValue("080000800006"); } }
        public xmlString ДанУч { get { return xsCellValue("080000800007"); } }
        public xmlString ОКСМ { get { return xsCellValue("080000800008"); } }
        public xmlString РегИдНомер { get { return xsCellValue("080000800010"); } }

        protected override void fillAttribs()
        {
            // All four attributes are added with the extra true argument.
            AddAttrib("СтатусУч", СтатусУч, true);
            AddAttrib("ДанУч", ДанУч, true);
            AddAttrib("ОКСМ", ОКСМ, true);
            AddAttrib("РегИдНомер", РегИдНомер, true);
        }

        public СвУчЦеп(ExportData exportData, int индексСтрокиСделки)
            : base(exportData, индексСтрокиСделки)
        {
        }
    }
}
