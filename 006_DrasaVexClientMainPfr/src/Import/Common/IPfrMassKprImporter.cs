using System.Xml.Linq;
using DrasaVex.Client.Main.Export.Cells;
using DrasaVex.Client.Main.Export.Import;

namespace DrasaVex.Client.Main.Pfr.Import.Common
{
    /// <summary>
    /// Collects the KPR part from many imported files: StartImport gives the state, ProcessFile is called
    /// for each file, FinishImportAndGetCells returns the cells gathered.
    /// </summary>
    internal interface IPfrMassKprImporter
    {
        object StartImport();
        void ProcessFile(ImportedFile aImFile, XDocument aXml, PfrImportBase aCallerImporter, object aData);
        IKprCellsStorage FinishImportAndGetCells(object aData);
    }
}
