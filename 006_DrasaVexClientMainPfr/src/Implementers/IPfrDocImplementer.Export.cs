/*
 * Adds the exchange accessors: the XSD check method, the exporter and raw exporter, and the normal
 * and raw importers into a document.
 */
using DrasaVex.Client.Main.Export;
using DrasaVex.Client.Main.Pfr.Export;

namespace DrasaVex.Client.Main.Pfr.Implementers
{
    internal partial interface IPfrDocImplementer
    {
        ExporterCheckMethod GetXsdCheckMethod();
        IPfrExportMaster GetExporter();
        IPfrRawExportBase GetRawExporter();
        IPfrImportBase GetImporterToDocument();
        IPfrRawImportBase GetRawImporterToDocument();
    }
}
