/*
 * Narrows the shared export data to ExportDataAlco499_30; Data is null for any other type.
 */
namespace DrasaVex.Client.Main.Export.NonXMLExport.Alco.Alco_11
{
   public class NoXMLStringerAlco499_30 : NoXMLStringer499
   {
      protected ExportDataAlco499_30 Data { get { return _exportData as ExportDataAlco499_30; } }
   }
}
