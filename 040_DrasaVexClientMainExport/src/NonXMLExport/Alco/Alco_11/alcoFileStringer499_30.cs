/*
 * Registers the Alk_11_4_30.xsd schema, format "Alk", version "4.30", with classic XSD checking,
 * and narrows Data to ExportDataAlco499_30.
 */
namespace DrasaVex.Client.Main.Export.NonXMLExport.Alco.Alco_11
{
   public class alcoFileStringer499_30 : alcoFileStringer499
   {
      protected ExportDataAlco499_30 Data { get { return _exportData as ExportDataAlco499_30; } }

      protected override void initFormatsInfo()
      {
         addFormatInfo("Alk_11_4_30.xsd", "Alk", "4.30", null, null, false, SchemaCheckMethod.ClassicXsd);
      }
   }
}
