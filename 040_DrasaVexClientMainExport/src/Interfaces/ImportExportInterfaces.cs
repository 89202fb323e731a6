/*
 * Declares interfaces that link import code with its callers: a source of line numbers and
 * positions, an editor host that can be asked to reload or save, and instance and static importer
 * contracts over DocSlot and template numbers.
 */
using System;
using System.Windows.Forms;
using DrasaVex.Client.Main.Common.Records;
using DrasaVex.Client.Main.Export.Import;
using DrasaVex.Client.UserInterface;

namespace DrasaVex.Client.Main.Export.Interfaces
{
    public interface IFileLineInfoSource
    {
        long LineNum(bool aForEnd);

        long LinePos(bool aForEnd);
    }

    public interface IImportToEditorHost
    {
        void ReloadDocumentNeeded();

        bool SaveUnsavedBeforeOperationNeeded();
    }

    public interface IPfrImporter
    {
        /// <summary>
        /// aHost and aOwner default to null, so callers without an editor host or owner window can
        /// omit them; the mass and Excel variants follow the same pattern.
        /// </summary>
        bool AskAndImportToDocumentFromDocEditor(DocSlot aDoc, IImportToEditorHost aHost = null, IWin32Window aOwner = null);

        void AskAndMassImportFromNdflFiles();

        bool AskAndMassImportToDocumentFromDocEditor(DocSlot aDoc, IImportToEditorHost aHost = null, IWin32Window aOwner = null);

        RawImportResult RawImportFileToDocument(DocSlot aDoc, String aFileName, IProgressBlock aProgress = null);

        bool AskAndExcelImportToDocumentFromDocEditor(DocSlot aDoc, IImportToEditorHost aHost = null, IWin32Window aOwner = null);
    }

    /// <summary>
    /// Pairs with IPfrImporter's plain, mass, raw and Excel imports through per-template capability
    /// tests that take only a template number.
    /// </summary>
    public interface IStaticPfrImporter
    {
        bool CanImportToDocument(int aTemplateNum);

        bool CanMassImportToDocument(int aTemplateNum);

        bool CanRawImportToDocument(int aTemplateNum);

        bool CanExcelImportToDocument(int aTemplateNum);
    }
}
