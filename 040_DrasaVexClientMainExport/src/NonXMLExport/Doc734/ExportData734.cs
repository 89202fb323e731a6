/*
 * Export data for document 734: reuses ExportDataUT_UVKNRSD unchanged except that the form version
 * is "5.03".
 */
using DrasaVex.Client.Main.Export.NonXMLExport.UT_UVKNRSD;
using DrasaVex.Client.Main.Common.Records;

 namespace DrasaVex.Client.Main.Export.NonXMLExport.Doc734
{
     public class ExportData734 : ExportDataUT_UVKNRSD
     {
         public override string ВерсФорм
         {
             get { return "5.03"; }
         }

         public ExportData734(DocSlot aSlot, ExportingParams aExpParams)
             : base(aSlot, aExpParams)
         {
         }
    }
}
