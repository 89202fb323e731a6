/*
 * Concrete form 11 export for version "4.31". Like the 4.30 class it only fixes the version
 * string, so every dataset and the form number "11" come from ExportDataAlco499.
 */
using DrasaVex.Client.Main.Common.Records;
using DrasaVex.Client.Main.Export.NonXMLExport.Alco.Alco_12.Alco_12_4_30;
using DrasaVex.Client.Main.Export.NonXMLExport.Alco.Alco_12;
using DrasaVex.Client.Main.Export.NonXMLExport.Alco.Alco_12.Alco_12_4_31;

namespace DrasaVex.Client.Main.Export.NonXMLExport.Alco.Alco_11
{
    public class ExportDataAlco499_31 : ExportDataAlco499
    {
        public ExportDataAlco499_31(DocSlot aSlot, ExportingParams aExpParams)
            : base(aSlot, aExpParams)
        {
        }


        public override string ВерсФорм
        {
            get { return "4.31"; }
        }
    }
}
