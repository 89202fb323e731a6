/*
 * Exposes the inherited export data as ExportData716, or null when it has another type.
 */
namespace DrasaVex.Client.Main.Export.NonXMLExport.Doc716
{
    public class NoXMLStringer716 : NoXMLStringer
    {
        protected internal ExportData716 Data
        {
            get { return _exportData as ExportData716; }
        }
    }
}
