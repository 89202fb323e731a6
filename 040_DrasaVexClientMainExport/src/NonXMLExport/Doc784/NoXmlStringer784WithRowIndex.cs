/*
 * Base for export elements that read values from one row of a repeating table. The row index is
 * fixed at construction, and every cell lookup passes it to Data together with a cell key.
 */
namespace DrasaVex.Client.Main.Export.NonXMLExport.Doc784
{
    using System.Xml.Serialization;
     

    public class NoXmlStringer784WithRowIndex: NoXMLStringer784
    {
        protected internal int индексСтрокиСделки = -1;

        /// <summary>
        /// конструктор можно закрытым оставить. только для дизайнеров
        /// </summary>
        public NoXmlStringer784WithRowIndex() { }

        protected string getCellValue(string keyCell)
        {
            return Data.getDynaRowCellValue(keyCell, индексСтрокиСделки);
        }

        protected string getEcranedCellValue(string keyCell)
        {
            var val = Data.getDynaRowCellValue(keyCell, индексСтрокиСделки);
            return NoXMLStringer.ecranedString(val);
        }

        public NoXmlStringer784WithRowIndex(ExportData exportData, int индексСтрокиСделки)
        {
            // The index is set before initThis, so any cell lookups that initThis triggers use
            // this row rather than -1.
            this.индексСтрокиСделки = индексСтрокиСделки;
            initThis(exportData);
        }

    }
}
