/*
 * Hides the base Data with a version that returns the export data as ExportData716, or null when
 * it is of another type.
 */
namespace DrasaVex.Client.Main.Export.NonXMLExport.Doc716.Version06
{
    public class NoXMLStringer716 : NoXMLStringer
    {
        protected internal new ExportData716 Data
        {
            get
            {
                return base._exportData as ExportData716;
            }
        }
    }
}
