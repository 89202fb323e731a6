/*
 * Declares the import engine and method choices and the IKprImporter contract. Its members import
 * a file to memory, break and finalize, and save an ImpCellsStorage into a DocSlot; Cells exposes
 * an ImpCellsStorage.
 */
using System;
using DrasaVex.Client.Main.Common.Records;
using DrasaVex.Client.Main.Export.Cells;
using DrasaVex.Client.Main.Export.Import;

namespace DrasaVex.Client.Main.Export
{
    public enum EnImportEngine
    {
        None,
        Kpr,
        Form3
    }

    internal enum KprImportMethod
    {
        None,
        Scan,
        Dom
    }

    public interface IKprImporter
    {
        ImpCellsStorage Cells { get; }

        void ImportFileToMemory(ImportedFile aImFile, int aExchangeTemplateNum, int aMainTemplateNum, String aSchema = null);

        void BreakAndFinalize();

        void SaveImportedData(DocSlot aDoc, ImpCellsStorage aCells, ImportedFile aImFile, int aMainTemplateNum);
    }
}
