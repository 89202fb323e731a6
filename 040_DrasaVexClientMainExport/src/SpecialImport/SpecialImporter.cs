/*
 * Routes import requests from the document editor to the importer class that handles the
 * document's form number. Three single-document entry points share one set of forms: a can-import
 * check, an interactive ask-and-import path and a quiet file import. A separate pair of methods
 * handles bulk loading from many XML files. Each call creates a fresh importer instance, so no
 * importer state carries over between imports.
 */
using System.Windows.Forms;
using DrasaVex.Client.Main.Common.Records;
using DrasaVex.Client.Main.Export.Import;
using DrasaVex.Client.Main.Export.Interfaces;
using DrasaVex.Client.Main.Export.SpecialImport.CrsBigDocImport;
using DrasaVex.Client.Main.Export.SpecialImport.InoBigDocImport;
using DrasaVex.Client.Main.Export.SpecialImport.Nds.BigNds;
using DrasaVex.Client.UserInterface;

namespace DrasaVex.Client.Main.Export.SpecialImport
{
    internal static class SpecialImporter
    {        
        //---импорт содержимого спец. ссылаемых файлов в документ из меню Редактор
        public static bool CanImportToDocumentFromDocEditor(int aDocFormNum)
        {
            // Must list the same forms as the switches in AskAndImportToDocumentFromDocEditor and
            // ImportFileToDocument. A form accepted here but missing there falls to their default
            // branches.
            switch (aDocFormNum)
            {
                case (int)EDocForm.Nds2Mer2Rev562:
                case (int)EDocForm.Nds2Mer2Rev656:
                case (int)EDocForm.Nds2Mer2Rev752:
                case (int)EDocForm.Nds2Mer2Rev1054:
                case (int)EDocForm.Nds2Mer2Rev1084:
                    return true;
                case (int)EDocForm.Adopt_CrsRev777:
                    return true;
                case (int)EDocForm.Adopt_InoMerRev844:
                    return true;
                case (int)EDocForm.DisAgreement_InoRev990:
                    return true;
                case (int)EDocForm.DisAgreement_FrtRev1078:
                    return true;
                default:
                    return false;
            }
        }
        public static ImportResult AskAndImportToDocumentFromDocEditor(DocSlot aDoc, IImportToEditorHost aHost, IWin32Window aOwner = null)
        {
            // All five Nds2Mer2 revisions share Imp, while the Crs and Ino revisions each have
            // their own importer class. An unlisted form returns null, so callers either check
            // CanImportToDocumentFromDocEditor first or handle null.
            switch (aDoc.DocForm.FormNum)
            {
                case (int)EDocForm.Nds2Mer2Rev562:
                case (int)EDocForm.Nds2Mer2Rev656:
                case (int)EDocForm.Nds2Mer2Rev752:
                case (int)EDocForm.Nds2Mer2Rev1054:
                case (int)EDocForm.Nds2Mer2Rev1084:
                    return new Imp().AskAndImportToDocument(aDoc, aHost, aOwner);
                case (int)EDocForm.Adopt_CrsRev777:
                    return new CrsImportBase().AskAndImportToDocument(aDoc, aHost, aOwner);
                case (int)EDocForm.Adopt_InoMerRev844:
                    return new InoImportBase844().AskAndImportToDocument(aDoc, aHost, aOwner);
                case (int)EDocForm.DisAgreement_InoRev990:
                    return new InoImportBase990().AskAndImportToDocument(aDoc, aHost, aOwner);
                case (int)EDocForm.DisAgreement_FrtRev1078:
                    return new InoImportBase1078().AskAndImportToDocument(aDoc, aHost, aOwner);
                default:
                    return null;
            }
        }

        public static ImportResult ImportFileToDocument(DocSlot aDoc, string aFileName, IProgressBlock aProgress = null)
        {
            // This is the non-interactive path for a known file name. Nds forms go through
            // Imp.ImportFileToDocument and the others through QuietImportToDocument.
            switch (aDoc.DocForm.FormNum)
            {
                case (int)EDocForm.Nds2Mer2Rev562:
                case (int)EDocForm.Nds2Mer2Rev656:
                case (int)EDocForm.Nds2Mer2Rev752:
                case (int)EDocForm.Nds2Mer2Rev1054:
                case (int)EDocForm.Nds2Mer2Rev1084:
                    Imp imp = new Imp();
                    return imp.ImportFileToDocument(aDoc, aFileName);
                case (int)EDocForm.Adopt_CrsRev777:
                    return new CrsImportBase().QuietImportToDocument(aDoc, aFileName);
                case (int)EDocForm.Adopt_InoMerRev844:
                    return new InoImportBase844().QuietImportToDocument(aDoc, aFileName);
                case (int)EDocForm.DisAgreement_InoRev990:
                    return new InoImportBase990().QuietImportToDocument(aDoc, aFileName);
                case (int)EDocForm.DisAgreement_FrtRev1078:
                    return new InoImportBase1078().QuietImportToDocument(aDoc, aFileName);
                default:
                    // Unlike the ask path, an unsupported form yields a result holding one
                    // critical unit, rather than null. Its messages say that import of this form
                    // is not provided in this mode and that the document was not loaded.
                    return ImportResult.CreateImportResultWithOneCritialUnit("Импорт данной отчетной формы в этом режиме не предусмотрен.",
                        "Документ не был загружен.");
            }
        }

        // ---Массовая загрузка
        public static bool CanImportToDocumentFromDocEditorFromManyFiles(int aDocFormNum)
        {
            // Only these two forms support bulk loading, and both use the same multi-file
            // importer.
            switch (aDocFormNum)
            {
                case (int)EDocForm.Itog945:
                case (int)EDocForm.Vypiska997:
                    return true;
                default:
                    return false;
            }
        }
        public static bool AskAndImportToDocumentFromManyXmlFromDocEditor(DocSlot aDoc, IImportToEditorHost aHost = null, IWin32Window aOwner = null)
        {
            switch (aDoc.DocForm.FormNum)
            {
                case (int)EDocForm.Itog945:
                case (int)EDocForm.Vypiska997:
                    return new Esn_1110355_MFImporter().AskAndImportToDocumentFromManyXmlFromDocEditor(aDoc, aHost, aOwner);
                default:
                    // An unsupported form shows an error box to the user before returning false,
                    // so this method has a UI side effect even when it refuses.
                    OiDialogs.ErrorMsgBox("Массовый импорт не предусмотрен для данной отчетной формы.", "Массовый импорт");
                    return false;
            }
        }
    }
}
