/*
 * Contracts for moving documents in and out: an import that takes aOwner as the owner of its
 * windows, a raw import of one named file with progress, and an export into a folder that fills
 * the passed ExportedDocument, with a flag for exporting for checking.
 */
using System;
using System.Windows.Forms;
using DrasaVex.Client.Main.Common.Records;
using DrasaVex.Client.Main.Export;
using DrasaVex.Client.Main.Export.Import;
using DrasaVex.Client.UserInterface;

namespace DrasaVex.Client.Main.Pfr
{
    internal interface IPfrImportBase
    {
        ImportResult AskAndImportFilesToDocument(DocSlot aDoc, IWin32Window aOwner);
    }

    internal interface IPfrRawImportBase
    {
        RawImportResult ImportRawFileToDocument(DocSlot aDoc, String aFileName, IProgressBlock aProgress);
    }
}

namespace DrasaVex.Client.Main.Pfr.Export
{
    internal interface IPfrExportMaster
    {
        void ExportDocument(bool aForChecking, DocSlot aDoc, string aFolder, ExportingParams aParams, ExportedDocument aResult);
    }
}
