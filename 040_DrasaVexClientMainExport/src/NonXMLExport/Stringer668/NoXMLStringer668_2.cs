/*
 * Exposes the base export data as ExportData668. The value is null when the data is any other
 * type.
 */
using DrasaVex.Client.Main.Export.NonXMLExport.Data668;

namespace DrasaVex.Client.Main.Export.NonXMLExport.Stringer668
{
    public class NoXMLStringer668_2 : NoXMLStringer
    {
        protected ExportData668 Data { get { return _exportData as ExportData668; } }
    }
}
