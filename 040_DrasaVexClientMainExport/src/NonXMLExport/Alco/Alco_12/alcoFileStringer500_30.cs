/*
 * Writer base for the 4.30 file. It exposes the export data as ExportDataAlco500_30 and registers
 * one format: schema Alk_12_4_30.xsd with prefix Alk, version 4.30 and classic XSD checking.
 */
using DrasaVex.Client.Main.Common.Records;
using DrasaVex.Client.Main.Export.NonXMLExport.Alco.Alco_11;
using DrasaVex.Client.Main.Export.NonXMLExport.Alco.Alco_11.Alco_11_4_30;
using DrasaVex.Client.Main.Export.NonXMLExport.Alco.Alco_12.Alco_12_4_30;

namespace DrasaVex.Client.Main.Export.NonXMLExport.Alco.Alco_12
{
    public class alcoFileStringer500_30 : alcoFileStringer500
    {

        protected new ExportDataAlco500_30 Data
        {
            // The as cast yields null when the export data is of another type.
            get { return _exportData as ExportDataAlco500_30; }
        }


        protected override void initFormatsInfo()
        {
            addFormatInfo("Alk_12_4_30.xsd", "Alk", "4.30", null, null, false,
                SchemaCheckMethod.ClassicXsd);
        }



    }
}
