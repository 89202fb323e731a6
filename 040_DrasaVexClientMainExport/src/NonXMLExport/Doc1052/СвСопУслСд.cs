/*
 * Maps one row of accompanying-service data to the attributes of its element, which has no
 * children. Every property re-reads its cell on each access.
 */
using DrasaVex.Client.Main.Export.NonXMLExport.Common;

namespace DrasaVex.Client.Main.Export.NonXMLExport.Doc1052
{
    public class СвСопУслСд : NoXmlStringer1052WithRowIndex
    {
        public xmlString НаимУсл { get { return xsCellValue("070000800003"); } }
        public xmlString ВзСвязУч { get { return xsCellValue("070000800004"); } }
        public xmlString НаимОргИсп { get { return xsCellValue("070000800005"); } }
        public xmlString РегНомер { get { return xsCellValue("070000800006"); } }
        public xmlString ОКСМ { get { return xsCellValue("070000800007"); } }
        /// <summary>
        /// This is the only numeric attribute here, and it goes through xIntNullIfZero on every
        /// read instead of being cached.
        /// </summary>
        public xmlInteger СтоимИтог { get { return xIntNullIfZero(getCellValue("070000800008")); } }
        public xmlString КодВалют { get { return xsCellValue("070000800009"); } }

        protected override void fillAttribs()
        {
            AddAttrib("НаимУсл", НаимУсл, true);
            AddAttrib("ВзСвязУч", ВзСвязУч, true);
            AddAttrib("НаимОргИсп", НаимОргИсп, true);
            AddAttrib("РегНомер", РегНомер);
            AddAttrib("ОКСМ", ОКСМ);
            AddAttrib("СтоимИтог", СтоимИтог);
            AddAttrib("КодВалют", КодВалют);
        }

        /// <summary>
        /// The row index goes to the base class unchanged, and the cell lookups above depend on it.
        /// </summary>
        public СвСопУслСд(ExportData exportData, int индекс)
            : base(exportData, индекс)
        {
        }
    }
}
