/*
 * Concrete form 11 export for version "4.30". It adds only the version string, so the form number,
 * formDatasets and licence data all come unchanged from ExportDataAlco499.
 */
using DrasaVex.Client.Main.Common.Records;
using DrasaVex.Client.Main.Export.NonXMLExport.Alco.Alco_12.Alco_12_4_30;
using DrasaVex.Client.Main.Export.NonXMLExport.Alco.Alco_12;

namespace DrasaVex.Client.Main.Export.NonXMLExport.Alco.Alco_11
{
    public class ExportDataAlco499_30 : ExportDataAlco499
    {
        public ExportDataAlco499_30(DocSlot aSlot, ExportingParams aExpParams)
            : base(aSlot, aExpParams)
        {
        }


        public override string ВерсФорм
        {
            get { return "4.30"; }
        }
    }
}
