/*
 * Picks an import engine for a document from its form number and runs it. The engines are the
 * importer returned by ExternalRefs, SpecialImporter, ImportCore for ordinary files, RawImporter
 * for the internal format, Imp for invoice books, and MergingImporter or NdsBranchesMergerStarter
 * for multi-file merges; ExcelConnector can also produce a file that goes through the ordinary
 * path. Most entry points load a DocSlot by ID, then test the form number against these engines in
 * a fixed order, and the first engine that accepts the form does the import. Interactive variants
 * show dialogs and result forms, while ImportFileToDocument and RawImportToDocument return result
 * objects instead. After a successful import, most paths call ResetDocumentCheckingFlags to clear
 * the document's check statuses.
 */
using System;
using System.Linq;
using DrasaVex.Domain.Document.Command;
using DrasaVex.Domain.Enums;
using DrasaVex.Client.Main.Common.Records;
using DrasaVex.CoreLib;
using DrasaVex.Core.Utils;
using DrasaVex.Client.UserInterface;
using System.Windows.Forms;

using DrasaVex.Client.Main.Export.Import;
using DrasaVex.Client.Main.Export.Interfaces;
using DrasaVex.Client.Main.Export.Dicts;
using DrasaVex.Client.Main.Export.Raw;
using DrasaVex.Client.Main.Export.SpecialImport;
using DrasaVex.Client.Main.Export.SpecialImport.Nds.InvoiceBooks;
using DrasaVex.Client.Main.Export.ExcelConnectors;
using DrasaVex.Client.Main.Export.Cells;
using DrasaVex.Client.Main.Export.KprImport;
using DrasaVex.Client.Main.Export.Forms;
using DrasaVex.Client.Main.Export.MergeImport;
using DrasaVex.Client.Main.Export.SpecialImport.Nds.NdsMerge;

namespace DrasaVex.Client.Main.Export
{
    /// <summary>
    /// The facade that allows to execute importing documents and general operations.
    /// </summary>
    public class Importer
    {
        #region Consts

        /// <summary>Standart window title.</summary>
        private const string cStdTitle = "Загрузка";

        #endregion Consts

        #region Public methods

        /// <summary> Determines whether it is possible to import data to the document.</summary>
        public static bool CanImportToDocument(int aDocFormNum)
        {
            // Because of this order, a form accepted by the PFR or special importer counts as
            // importable even if it is also a big-document template or has a non-XML export
            // format.
            if (ExternalRefs.GetStaticPfrImporter().CanImportToDocument(aDocFormNum)) return true; // сначала только отчетные формы ПУ

            if (SpecialImporter.CanImportToDocumentFromDocEditor(aDocFormNum)) return true;

            // Big-document templates are refused here even when their export format is XML,
            // because the check comes before the format test.
            if (ExchangeTemplatesDicts.IsBigDocTempmlate(aDocFormNum)) return false;

            // Any remaining form is importable only when its export format is Xml; Txt and every
            // other format give false.
            var ftype = TemplateProvider.GetExportFormatOfDocForm(aDocFormNum);
            return ftype == DocExportFormatType.Xml;
        }

        /// <summary>
        /// The string form number is converted with StableToInt, passing 0 as the fallback
        /// argument, and the method then checks whether the form's export format is Txt.
        /// </summary>
        public static bool thisIsTXT(string aDocFormNum)
        {
            DocExportFormatType ftype = TemplateProvider.GetExportFormatOfDocForm(Stable.StableToInt(aDocFormNum, 0));
            return ftype == DocExportFormatType.Txt;
        }

        /// <summary> Determines whether it is possible to import data to the document.</summary>
        public static bool CanImportToDocument(string aDocFormNum)
        {
            // The string overload converts with StableToInt and a fallback of 0, then applies the
            // same chain of checks as the integer overload.
            return CanImportToDocument(Stable.StableToInt(aDocFormNum, 0));
        }

        /// <summary> Imports the file into document by document identification. </summary>
        /// <param name="aDocID">The document identification.</param>
        /// <param name="aFileName">Name of the file.</param>
        /// <returns> Результат загрузки.</returns>
        public static ImportResult ImportFileToDocument(Guid aDocID, string aFileName, IProgressBlock aProgress = null)
        {
            // This variant shows no dialogs: every refusal comes back as an ImportResult holding
            // one critical unit. The empty-ID case and the missing-record case produce the same
            // message, and no document is attached to either result.
            if (Stuff.IsEmpty(aDocID))
                return ImportResult.CreateImportResultWithOneCritialUnit("Не указан или не существует документ, в который требуется произвести загрузку.", "Документ не был загружен.", null);
            DocSlot doc = DocSlot.LoadRecord(aDocID);
            // A record counts as missing when LoadRecord returns null or returns a slot whose ID
            // is empty.
            if (doc == null || Stuff.IsEmpty(doc.ID))
                return ImportResult.CreateImportResultWithOneCritialUnit("Не указан или не существует документ, в который требуется произвести загрузку.", "Документ не был загружен.", null);

            // aProgress is passed by reference, so a null argument can be replaced here before it
            // reaches the importers below.
            ProgressManager.EnsureProgressPresent(ref aProgress);

            // ставка/отчетные формы ПФР персонифицированного учета(ПУ)
            if (ExternalRefs.GetStaticPfrImporter().CanImportToDocument(doc.DocForm.FormNum))
                return ImportResult.CreateImportResultWithOneCritialUnit(
                    "Документы персонифицированного учёта не могут быть загружены в этом режиме. Откройте нужный документ в Навигаторе и загрузите в него файлы вручную.",
                    "Документ не был загружен.", 
                    doc);

            // специальные отчетные формы
            if (SpecialImporter.CanImportToDocumentFromDocEditor(doc.DocForm.FormNum))
            { 
                // Special forms are handled entirely by SpecialImporter, and its result, including
                // null, goes back to the caller unchanged.
                ImportResult imRes = SpecialImporter.ImportFileToDocument(doc, aFileName, aProgress);
                // Check flags are cleared only when at least one document was actually imported;
                // the null test comes first so that ImportedDocsCount is never called on null.
                if (imRes != null && imRes.ImportedDocsCount() > 0)
                    ResetDocumentCheckingFlags(aDocID);
                // Unlike the ordinary-file path below, a null result from SpecialImporter is not
                // converted into a cancellation result.
                return imRes;
            }

            // большие документы в оптимиированном разделами формате нельзя
            if (ExchangeTemplatesDicts.IsBigDocTempmlate(doc.DocForm.FormNum))
                return ImportResult.CreateImportResultWithOneCritialUnit(
                    "Загрузка файлов формата ФНС в документы с разделами, оптимизированными под большие объемы данных, будет реализована в следующих версиях.", 
                    "Документ не был загружен.", 
                    doc);

            // частично оптимизированные документы FNS-XXXX и ofrds-XXXX
            if (TemplateUtils.IsOfrCrsBigData(doc.DocForm.FormNum.ToString()))
                return ImportResult.CreateImportResultWithOneCritialUnit(
                    "Импорт данного типа отчёта производится только в открытый документ.",
                    "Документ не был загружен.",
                    doc);
                    
            // обычный файл
            ImportResult res = ImportCore.ImportToDocument(doc, aFileName, aProgress);
            // The flags are cleared only for a non-null result that reports one or more imported
            // documents; a result with zero documents leaves the statuses unchanged.
            if (res != null && res.ImportedDocsCount() > 0)
                ResetDocumentCheckingFlags(aDocID);
            // ImportCore returning null is read as the user declining the import, and it becomes a
            // critical result with the extra true argument, so this path never returns null.
            if (res == null)
                res = ImportResult.CreateImportResultWithOneCritialUnit("Пользователь отказался от загрузки документа.", "Документ не загружен.", doc, true);
            return res;
        }

        /// <summary>
        /// This is the interactive entry point used from the navigator. It reports problems in
        /// message boxes and returns true only when data was imported. Here the partly-optimised
        /// form check runs before the big-document check, which is the reverse of the order in
        /// ImportFileToDocument.
        /// </summary>
        public static bool AskAndImportToDocumentFromNavigator(Guid aDocID, IWin32Window aOwner = null)
        {
            if (Stuff.IsEmpty(aDocID))
            { OiDialogs.ErrorMsgBox("Не указан или не существует документ, в который требуется произвести загрузку.", cStdTitle); return false; }

            DocSlot dDoc = DocSlot.LoadRecord(aDocID);
            if (dDoc == null || Stuff.IsEmpty(dDoc.ID))
            { OiDialogs.ErrorMsgBox("Не указан или не существует документ, в который требуется произвести загрузку.", cStdTitle); return false; }

            // ставка/отчетные формы ПФР персонифицированного учета(ПУ)
            if (ExternalRefs.GetStaticPfrImporter().CanImportToDocument(dDoc.DocForm.FormNum)) 
            { 
                // No editor is open when importing from the navigator, so the PFR importer
                // receives null as its host.
                DrasaVex.Client.Main.Export.Interfaces.IPfrImporter pImporter = ExternalRefs.CreatePfrImporter(); 
                bool pRes = pImporter.AskAndImportToDocumentFromDocEditor(dDoc, null, aOwner);
                // The PFR importer's bool result decides both whether the flags are cleared and
                // what this method returns; no result form is shown on this branch.
                if (pRes) ResetDocumentCheckingFlags(aDocID);
                return pRes;
            }

            // специальные отчетные формы
            if (SpecialImporter.CanImportToDocumentFromDocEditor(dDoc.DocForm.FormNum))
            { 
                ImportResult iRes = SpecialImporter.AskAndImportToDocumentFromDocEditor(dDoc, null, aOwner);
                // A null result skips both the flag reset and the result form.
                if (iRes == null) return false; // пользователь отказался от загрузки
                bool dat = iRes.ImportedDocsCount() > 0;
                if (dat) ResetDocumentCheckingFlags(aDocID);
                // The result form is shown even when nothing was imported, so any units recorded
                // in the result are still displayed; this branch uses the DocEditor variant of the
                // form.
                ImportResultsForm.ExecuteFromDocEditor(iRes);
                return dat;
            }

            // частично оптимизированные документы FNS-XXXX и ofrds-XXXX
            if (TemplateUtils.IsOfrCrsBigData(dDoc.DocForm.FormNum.ToString()))
            {
                OiDialogs.InfoMsgBox("Импорт данного типа отчёта производится только в открытый документ", "Импорт из XML-файла");
                return false;
            }

            // файлы формата ФНС в РФО с долгами БС не могут быть загружены
            if (ExchangeTemplatesDicts.IsBigDocTempmlate(dDoc.DocForm.FormNum))
            {
                OiDialogs.InfoMsgBox("Загрузка файлов формата ФНС в документы с разделами, оптимизированными под большие объемы данных, будет реализована в следующих версиях.", cStdTitle);
                return false;
            }

            // обычная форма
            String dFileName = AskFileNameForInput(dDoc, aOwner);
            // A null or empty file name means the dialog was cancelled, and the method returns
            // false without any message.
            if (Stuff.IsNullOrEmpty(dFileName))
                return false; // пользователь отказался от загрузки
            ImportResult dImResult = null;

			// dImResult is assigned inside the lambda, so it is declared as null beforehand. It
			// remains null when ImportCore returns null or when the lambda does not assign it.
			ProgressManager.Execute(
                x => { dImResult = ImportCore.ImportToDocument(dDoc, dFileName, x); },
                "Загрузка файла в документ ..."); 

            if (dImResult == null)
                return false; // пользователь отказался от загрузки
            bool isImported = dImResult.ImportedDocsCount() > 0;
            if (isImported)
                ResetDocumentCheckingFlags(aDocID);
            // The ordinary path in this method uses the navigator variant of the result form,
            // while the PFR and special branches above use the DocEditor variant.
            ImportResultsForm.ExecuteFromNavigator(dImResult);
            return isImported;
        }

        /// <summary>
        /// Do import to document by document ID.
        /// </summary>
        /// <param name="aDocID">Document ID</param>
        /// <param name="aHost">Host for import.</param>
        /// <param name="aOwner">Child window will be blocked by this owner.</param>
        /// <returns>True, if import was successfull, False - if canceled.</returns>
        public static bool AskAndImportToDocumentFromDocEditor(Guid aDocID, IImportToEditorHost aHost = null, IWin32Window aOwner = null)
        {
            // A null host is replaced by a stub so that ReloadDocumentNeeded further down can be
            // called without a null check.
            if (aHost == null) aHost = new ImportToEditorHostStub();

            String dErrStr;
            // CheckAndLoadDocumentForImport merges the empty-ID and missing-record checks and
            // returns the message through dErrStr, which is shown only when no slot came back.
            DocSlot dDoc = CheckAndLoadDocumentForImport(aDocID, out dErrStr);
            if (dDoc == null)
            { OiDialogs.ErrorMsgBox(dErrStr, cStdTitle); return false; }

            // ставка/отчетные формы ПФР персонифицированного учета(ПУ)
            if (ExternalRefs.GetStaticPfrImporter().CanImportToDocument(dDoc.DocForm.FormNum))
            {
                DrasaVex.Client.Main.Export.Interfaces.IPfrImporter pImporter = ExternalRefs.CreatePfrImporter();
                // Unlike the navigator path, the PFR importer receives the real host here, so it
                // can work with the open editor.
                bool pRes = pImporter.AskAndImportToDocumentFromDocEditor(dDoc, aHost, aOwner);
                if (pRes) ResetDocumentCheckingFlags(aDocID);
                return pRes;
            }

            // специальные отчетные формы
            if (SpecialImporter.CanImportToDocumentFromDocEditor(dDoc.DocForm.FormNum))
            {
                ImportResult iRes = SpecialImporter.AskAndImportToDocumentFromDocEditor(dDoc, aHost, aOwner);
                if (iRes == null) return false; // пользователь отказался от загрузки
                bool dat = iRes.ImportedDocsCount() > 0;
                if (dat) ResetDocumentCheckingFlags(aDocID);
                ImportResultsForm.ExecuteFromDocEditor(iRes);
                return dat;
            }

            // файлы формата ФНС в РФО с долгами БС не могут быть загружены
            if (ExchangeTemplatesDicts.IsBigDocTempmlate(dDoc.DocForm.FormNum))
            {
                // This editor path has no partly-optimised form check, so such forms go on to the
                // ordinary import unless they are big-document templates.
                OiDialogs.InfoMsgBox("Загрузка файлов формата ФНС в документы с разделами, оптимизированными под большие объемы данных, будет реализована в следующих версиях.", cStdTitle);
                return false;
            }

            // обычная форма
            String dFileName = AskFileNameForInput(dDoc, aOwner);
            if (Stuff.IsNullOrEmpty(dFileName)) return false; // пользователь отказался от загрузки
            ImportResult dImResult = null;

            ProgressManager.Execute(
                x => { dImResult = ImportCore.ImportToDocument(dDoc, dFileName, x); },
                "Загрузка файла в документ ..."); 

            if (dImResult == null) return false; // пользователь отказался от загрузки

            bool isImported = dImResult.ImportedDocsCount() > 0;
            if (isImported)
            { 
                // The host is told to reload because the import changed the stored document. This
                // happens before the flags are cleared and before the result form is shown.
                aHost.ReloadDocumentNeeded();
                ResetDocumentCheckingFlags(aDocID);
            }
            ImportResultsForm.ExecuteFromDocEditor(dImResult);
            return isImported;
        }

        /// <summary>
        /// Do import to document by document ID.
        /// </summary>
        /// <param name="aDocID">Document ID</param>
        /// <param name="aFileName">Filename to import.</param>
        /// <param name="aHost">Host for import.</param>
        /// <param name="aOwner">Child window will be blocked by this owner.</param>
        /// <returns>True, if import was successfull, False - if canceled.</returns>
        private static bool ImportFileAfterExcelConnectorToDocumentFromDocEditor(Guid aDocID, string aFileName, IImportToEditorHost aHost = null, IWin32Window aOwner = null)
        {
            // This method is called only from RunImporterByExcelConnectorToDocument with the file
            // the connector produced, so it asks for no file name. It does not clear the check
            // flags itself; its caller does that when it returns true.
            if (aHost == null) aHost = new ImportToEditorHostStub();

            String dErrStr;
            DocSlot dDoc = CheckAndLoadDocumentForImport(aDocID, out dErrStr);
            if (dDoc == null)
            { OiDialogs.ErrorMsgBox(dErrStr, cStdTitle); return false; }

            // ставка/отчетные формы ПФР персонифицированного учета(ПУ)
            if (ExternalRefs.GetStaticPfrImporter().CanImportToDocument(dDoc.DocForm.FormNum))
            {
                // Files produced by the connector are refused for PFR forms.
                OiDialogs.ErrorMsgBox("Загрузка посредством коннектора Excel в данную отчетную форму не реализована.", cStdTitle);
                return false;
            }

            // специальные отчетные формы
            if (SpecialImporter.CanImportToDocumentFromDocEditor(dDoc.DocForm.FormNum))
            {
                // They are also refused for special forms, so only ordinary forms reach
                // ImportCore.
                OiDialogs.ErrorMsgBox("Загрузка посредством коннектора Excel в данную отчетную форму не реализована.", cStdTitle);
                return false;
            }

            // файлы формата ФНС в РФО с долгами БС не могут быть загружены
            if (ExchangeTemplatesDicts.IsBigDocTempmlate(dDoc.DocForm.FormNum))
            {
                OiDialogs.InfoMsgBox("Загрузка файлов формата ФНС в документы с разделами, оптимизированными под большие объемы данных, будет реализована в следующих версиях.", cStdTitle);
                return false;
            }

            // обычные формы
            ImportResult dImResult = null;

            ProgressManager.Execute(
				x => { dImResult = ImportCore.ImportToDocument(dDoc, aFileName, x); },
				"Загрузка файла в документ ..."); 

			if (dImResult == null) return false; // пользователь отказался от загрузки

            // When something was imported, only a reload is requested here;
            // ResetDocumentCheckingFlags is left to the caller.
            bool isImported = dImResult.ImportedDocsCount() > 0;
            if (isImported)
                aHost.ReloadDocumentNeeded();
            ImportResultsForm.ExecuteFromDocEditor(dImResult);
            return isImported;
        }
        #endregion Public methods

        #region SubRoutines

        /// <summary> Проверяет слот документа на валидность, также пытается загрузить его по ID и если получается - возвращает.</summary>
        internal static DocSlot CheckAndLoadDocumentForImport(Guid aDocID, out string rErrorMessage)
        {
            // Because it is an out parameter, rErrorMessage is set on every path; it stays null
            // when a valid slot is returned.
            rErrorMessage = null;
            if (Stuff.IsEmpty(aDocID))
            { rErrorMessage = "Не указан или не существует документ, в который требуется произвести загрузку."; return null; }
            DocSlot dDoc = DocSlot.LoadRecord(aDocID);
            if (dDoc == null || Stuff.IsEmpty(dDoc.ID))
            { rErrorMessage = "Не указан или не существует документ, в который требуется произвести загрузку."; return null; }
            return dDoc;
        }

        /// <summary>
        /// The general import check runs first, so a form that CanImportToDocument rejects, such as
        /// one with a Txt export format, never reaches ExcelConnector.CanRunForDocument.
        /// </summary>
        public static bool CanImportByExcelConnectorToDocument(string aDocFormNum)
        {
            if (!CanImportToDocument(aDocFormNum)) return false;
            return ExcelConnector.CanRunForDocument(aDocFormNum);
        }
        public static bool RunImporterByExcelConnectorToDocument(Guid aDocID, IImportToEditorHost aHost = null, IWin32Window aOwner = null)
        {
            // There is no empty-ID check on this path. A null record returns false silently,
            // without a message box.
            DocSlot dDoc = DocSlot.LoadRecord(aDocID);
            if (dDoc == null)
                return false;

            ExcelConnector connector = new ExcelConnector();
            // A null connector result or one that did not complete also ends the method with false
            // and no message.
            ExconResult conRes = connector.RunImporterByExcelConectorToDocument(dDoc);
            if (conRes == null)
                return false;
            if (!conRes.IsCompleted)
                return false;
            // Exactly one prepared file is accepted. Zero files and more than one file each
            // produce their own error message.
            int filesCount = conRes.MainFilesToImport().Count();
            if (filesCount == 0)
            {
                OiDialogs.ErrorMsgBox("Не найдено ни одного файла, подготовленного конвертером для загрузки.", "Загрузка из Excel");
                return false;
            }

            // конвертер всегда должен подготовить только один файл
            if (filesCount > 1)
            {
                OiDialogs.ErrorMsgBox("Загрузка нескольких файлов в один документ в данный момент не реализована.", "Загрузка из Excel");
                return false;
            }

            ExconFile conFile = conRes.MainFilesToImport().First();
            bool perfImport = false;
            // An Official-format file goes through the ordinary import path and a Raw-format file
            // is refused. Any other format value leaves perfImport false, so the method returns
            // false without a message.
            if (conFile.Format == ExconFileFormat.Official)
            {
                perfImport = ImportFileAfterExcelConnectorToDocumentFromDocEditor(aDocID, conFile.FileName, aHost, aOwner);
                // The flags are cleared here because the helper leaves that step to its caller.
                if (perfImport)
                    ResetDocumentCheckingFlags(aDocID);
            }
            else if (conFile.Format == ExconFileFormat.Raw)
            { 
                OiDialogs.ErrorMsgBox("Загрузка файла внутреннего формата посредством коннектра Excel в данный момент не реализована.", "Загрузка из Excel");
                return false;
            }
            return perfImport;
        }

        private static String AskFileNameForInput(DocSlot aDoc, IWin32Window aOwner)
        {
            // The format string is upper-cased before comparison, so both "txt" and "TXT" select
            // the TXT filter, which gives "Файлы TXT|*.txt|Все файлы|*". Any other value selects
            // the XML filter.
            String dAdvFilter = "TXT".Equals(Stuff.XToUpper(aDoc.DocForm.exportFormatType)) ? "Файлы TXT|*.txt" : "Файлы XML|*.xml";
            dAdvFilter += "|Все файлы|*";
            // The caller treats a null or empty return value as cancellation.
            return OiDialogs.AskFileNameForOpening("Укажите загружаемый файл", dAdvFilter, null, "ImportFolder", aOwner, null);
        }

        #endregion SubRoutines

        #region MassImport

        /// <summary>
        /// The mass import is not tied to any single document, so no check flags are cleared here.
        /// The method returns null when the options form is cancelled.
        /// </summary>
        public static ImportResult AskAndImportFiles()
        {
            ImportFilesOptions iopt = null;
            ImportResult importResult = null;

            // ввод и определение фалов для импорта
            bool ifRes = ImportFilesForm.Execute(out iopt);
            // iopt is read only after the form returned true, which is when the options are needed
            // to configure the importer.
            if (!ifRes)
                return null;

            /* загрузка файлов */
            importResult = (new MultiFilesImporter()
			{
				AlreadyExistsAction = iopt.AlreadyExistsAction,
				ImportedStatus = iopt.ImportedStatus,
				ShowProgressForm = true,
				PreferBigDocs = iopt.PreferBigDocs
			}).ImportFiles(iopt.Files, null);
            // MultiFilesImporter receives the already-existing action, the imported status and the
            // big-document preference from the form's options, and always shows a progress form.
            return importResult;
        }

        #endregion

        /// <summary>
        /// The whole 2-NDFL mass import is delegated to a newly created PFR importer, and nothing
        /// is reported back to the caller.
        /// </summary>
        public static void AskAndImport2NdflFiles()
        {
            IPfrImporter perImp = ExternalRefs.CreatePfrImporter();
            perImp.AskAndMassImportFromNdflFiles();
        }

        #region RawImport

        /// <summary> Возвращает true, если для записи по указанному ID возможна загрузка в внутреннем формате Б2W.<br/>
        ///           Выполняет базовую проверку значения DocFormNum, но не анализирует такие свойства записи, как IsClosed, 
        ///           ProxySelectModiTreat и др. т.е. формат может загружаться даже в закрытый или прокси-выбранный документ.</summary>
        public static bool CanRawImportToDocument(Guid aDocID)
        {
            // This overload has no empty-ID check; a null record simply gives false.
            DocSlot doc = DocSlot.LoadRecord(aDocID);
            return doc != null && CanRawImportToDocument(doc);
        }

        /// <summary> Возвращает true, если для записи документа возможна загрузка в внутреннем формате Б2W.<br/>
        ///           Выполняет базовую проверку значения DocFormNum, но не анализирует такие свойства записи, как IsClosed, 
        ///           ProxySelectModiTreat и др. т.е. формат может загружаться даже в закрытый или прокси-выбранный документ.</summary>
        public static bool CanRawImportToDocument(DocSlot aDoc)
        {
            // ставка/отчетные формы ПФР персонифицированного учета(ПУ)
            if (CanRawImportToDocumentByPfrEngine(aDoc.DocForm.FormNum)) return true;

            // Forms the PFR engine does not handle are decided by TemplateProvider.CanRawImport.
            return TemplateProvider.CanRawImport(aDoc.DocForm.FormNum);
        }

        /// <summary> Возвращает true, если для указанной формы возможна загрузка в внутреннем формате Б2W.<br/>
        ///           Выполняет базовую проверку значения DocFormNum, но не анализирует такие свойства как IsClosed, 
        ///           ProxySelectModiTreat и др. Т.е. формат может загружаться даже в закрытый или прокси-выбранный документ.</summary>
        public static bool CanRawImportToDocument(Int32 aDocFormNum)
        {
            // ставка/отчетные формы ПФР персонифицированного учета(ПУ)
            if (CanRawImportToDocumentByPfrEngine(aDocFormNum)) return true;

            return TemplateProvider.CanRawImport(aDocFormNum);
        }
        
        public static bool CanRawImportToDocumentEx(Guid aDocID, out string rUnableReason)
        {
            // A missing record fills rUnableReason with the same text that the other entry points
            // show.
            DocSlot doc = DocSlot.LoadRecord(aDocID);
            if (doc == null)
            {
                rUnableReason = "Не указан или не существует документ, в который требуется произвести загрузку.";
                return false;
            }
            return CanRawImportToDocumentEx(doc, out rUnableReason);
        }

        public static bool CanRawImportToDocumentEx(DocSlot aDoc, out string rUnableReason)
        {
            // ставка/отчетные формы ПФР персонифицированного учета(ПУ)
            if (CanRawImportToDocumentByPfrEngine(aDoc.DocForm.FormNum)) { rUnableReason = null; return true; }

            // Both branches assign rUnableReason: the PFR branch sets it to null, and
            // TemplateProvider supplies it on the other branch.
            return TemplateProvider.CanRawImportEx(aDoc.DocForm.FormNum, out rUnableReason);
        }

        public static bool CanRawImportToDocumentEx(Int32 aDocFormNum, out string rUnableReason)
        {
            // ставка/отчетные формы ПФР персонифицированного учета(ПУ)
            if (CanRawImportToDocumentByPfrEngine(aDocFormNum)) { rUnableReason = null; return true; }

            return TemplateProvider.CanRawImportEx(aDocFormNum, out rUnableReason);
        }

        /// <summary> Подсистема ПУ может загружать внутренний формат по любым отчетным формам ПУ</summary>
        private static bool CanRawImportToDocumentByPfrEngine(Int32 aDocFormNum)
        {
            // Only the PFR importer's answer is used. The trailing return false covers forms that
            // importer rejects.
            if (ExternalRefs.GetStaticPfrImporter().CanRawImportToDocument(aDocFormNum)) return true; // сначала только отчетные формы ПФР персонифицированного учета(ПУ)
            return false;
        }

        /// <summary> Спрашивает имя файла, а потом делает загрузку в тукущий документ.</summary>
        public static void AskAndRawImportToDocumentFromDocEditor(Guid aDocID, IImportToEditorHost aHost = null, IWin32Window aOwner = null)
        {
            if (aHost == null) aHost = new ImportToEditorHostStub();
            // strictMode, computed next, is true outside development mode. It narrows the
            // file-dialog filters and is passed on to RawImporter.
            String dErrorStr, dImportFileName;

            // для отладки стала доступна загрузка из любых файлов, не только *.b2doc.xml
            bool strictMode = !B2Stuff.IsDevelopmentMode();

            if (Stuff.IsEmpty(aDocID))
            { OiDialogs.ErrorMsgBox("Не указан или не существует документ, в который требуется произвести загрузку.", cStdTitle); return; }
            DocSlot dDoc = DocSlot.LoadRecord(aDocID);
            if (dDoc == null || Stuff.IsEmpty(dDoc.ID))
            { OiDialogs.ErrorMsgBox("Не указан или не существует документ, в который требуется произвести загрузку.", cStdTitle); return; }

            // The Ex variant is used so that the refusal reason can be shown to the user.
            if (!CanRawImportToDocumentEx(dDoc.DocForm.FormNum, out dErrorStr))
            { OiDialogs.ErrorMsgBox(dErrorStr, cStdTitle); return; }

            dImportFileName = AskRawFileNameForInput(dDoc, aOwner, strictMode);
            // A cancelled dialog ends the method quietly.
            if (Stuff.IsNullOrEmpty(dImportFileName)) return;

            // The interactive path always passes false for silent mode, while the strictness
            // follows strictMode.
            RawImportResult dImpRes = IntRawImportToDocument(dDoc, dImportFileName, strictMode, false);
            // The reload is requested before the abort check, so a document that was changed and
            // then aborted by the user is still reloaded.
            if (dImpRes.NeedReload && aHost != null) aHost.ReloadDocumentNeeded();
            if (dImpRes.AbortedByUser) return;
            // A completed import clears the flags and reports success. Otherwise an error is shown
            // only when a message exists, so an incomplete result with no message shows nothing.
            if (dImpRes.IsCompleted) { ResetDocumentCheckingFlags(aDocID); OiDialogs.InfoMsgBox("Документ загружен.", cStdTitle); return; }
            if (!Stuff.IsNullOrEmpty(dImpRes.ErrorMessage)) OiDialogs.ErrorMsgBox(dImpRes.ErrorMessage, cStdTitle);
        }

        public static RawImportResult RawImportToDocument(Guid aDocID, String aFileName)
        {
            // This non-interactive variant returns every refusal as a bad RawImportResult and has
            // no host, so it never requests a reload.
            if (Stuff.IsEmpty(aDocID))
            { return RawImportResult.CreateBadImportResult("Не указан или не существует документ, в который требуется произвести загрузку."); }
            DocSlot dDoc = DocSlot.LoadRecord(aDocID);
            if (dDoc == null || Stuff.IsEmpty(dDoc.ID))
            { return RawImportResult.CreateBadImportResult("Не указан или не существует документ, в который требуется произвести загрузку."); }

            String dErrorStr;
            if (!CanRawImportToDocumentEx(dDoc.DocForm.FormNum, out dErrorStr))
            { return RawImportResult.CreateBadImportResult(dErrorStr); }

            // Both strict and silent modes are forced on here, whatever the development mode is.
            RawImportResult dImpRes = IntRawImportToDocument(dDoc, aFileName, true, true);
            if (dImpRes.IsCompleted) ResetDocumentCheckingFlags(aDocID);
            return dImpRes;
        }

        /// <summary>
        /// The PFR engine ignores aStrictMode and aSilentMode and receives null as its third
        /// argument; only RawImporter uses these two settings.
        /// </summary>
        private static RawImportResult IntRawImportToDocument(DocSlot aDoc, String aFileName, bool aStrictMode, bool aSilentMode)
        {
            // загрузка документов ПУ
            if (CanRawImportToDocumentByPfrEngine(aDoc.DocForm.FormNum)) 
            { 
                DrasaVex.Client.Main.Export.Interfaces.IPfrImporter pImporter = ExternalRefs.CreatePfrImporter(); 
                return pImporter.RawImportFileToDocument(aDoc, aFileName, null);
            }

            // все остальные импортируются этой процедурой
            RawImporter imp = new RawImporter() { StrictMode = aStrictMode, SilentMode = aSilentMode };
            return imp.ImportFileToDocument(aDoc, aFileName);
        }

        private static String AskRawFileNameForInput(DocSlot aDoc, IWin32Window aOwner, bool aStrictMode)
        {
            String extList;
            Int32 b2nTempNum = aDoc.DocForm.FormNum;
            // The form number is converted with TemplateProvider, and when the result differs from
            // the original number, both numbers get their own extension pattern.
            Int32 b2CRSTepmNum = TemplateProvider.ConvertTemplateNumFromB2NToB2W(b2nTempNum);

            // Example: form 100 that converts to 100 gives "*.100.b2doc.xml", and form 100 that
            // converts to 200 gives "*.100.b2doc.xml;*.200.b2doc.xml". A form number of 0 gives an
            // empty list.
            if (b2nTempNum == 0) extList = ""; // шаблон документа не  указан
            else if (b2nTempNum == b2CRSTepmNum) extList = "*." + Stable.StableToString(b2nTempNum) + ".b2doc.xml";
            else extList = "*." + Stable.StableToString(b2nTempNum) + ".b2doc.xml;*." + Stable.StableToString(b2CRSTepmNum) + ".b2doc.xml";

            String strExt;

            // The form-specific filter is added only when there is an extension list, and it ends
            // with "|" so that the next filter can be appended.
            if (Stuff.NotNullOrEmpty(extList))
                strExt = "Файлы внутреннего формата данной отчетной формы (" + extList + ")|" + extList + "|";
            else strExt = "";

            // In strict mode, only the form-specific filter and all files are offered. Outside it,
            // general internal-format and XML filters are added as well.
            if (aStrictMode)
                strExt += "Все файлы|*.*";
            else strExt += "Все файлы внутреннего формата Баланса-2(*.b2doc.xml)|*.b2doc.xml|XML-файлы|*.xml|Все файлы|*.*";

            return OiDialogs.AskFileNameForOpening("Укажите загружаемый файл", strExt, null, "ImportFolder", aOwner, null);
        }

        #endregion RawImport

        #region Import invoice books
        public static bool CanImportInvoiceBooksToDocument(int aTemplateNum)
        { return Imp.CanImport(aTemplateNum); }

        public static void AskAndImportInvoiceBooksFromDocEditor(Guid aDocID, IImportToEditorHost aHost = null, IWin32Window aOwner = null)
        {
            if (aHost == null) aHost = new ImportToEditorHostStub();

            if (Stuff.IsEmpty(aDocID))
            { OiDialogs.ErrorMsgBox("Не указан или не существует документ, в который требуется произвести загрузку.", cStdTitle); return; }
            DocSlot dDoc = DocSlot.LoadRecord(aDocID);
            if (dDoc == null || Stuff.IsEmpty(dDoc.ID))
            { OiDialogs.ErrorMsgBox("Не указан или не существует документ, в который требуется произвести загрузку.", cStdTitle); return; }

            // The InfoMsgBox here receives a null title, unlike the other messages in this class,
            // which use cStdTitle.
            if (!Imp.CanImport(dDoc.DocForm.FormNum))
            { OiDialogs.InfoMsgBox("Загрузка файлов книг и журналов учета счетов-факутр в данный документ не предусмотрена.", null); return; }


            Imp imp = new Imp();
            ImportResult res = imp.AskAndImportToDocument(dDoc, aHost, aOwner);
            // Any non-null result clears the flags, even one that reports no imported documents.
            // This path does not call ReloadDocumentNeeded; the host is handed to Imp instead.
            if (res != null)
            {
                ResetDocumentCheckingFlags(aDocID);

                ImportResultsForm.Opts imopts;
                // The option stops the result form from listing affected documents.
                imopts = ImportResultsForm.Opts.DontShowAffectedDocs; // никаких откликов на эти загрузки нет!
                ImportResultsForm.ExecuteFromDocEditor(res, imopts);
            }
        }
        #endregion


        #region Import excel values
        public static bool CanImportExcelToDocument(int aTemplateNum)
        { return ExternalRefs.GetStaticPfrImporter().CanExcelImportToDocument(aTemplateNum); }

        public static bool AskAndImportExcelFromDocEditor(Guid aDocID, IImportToEditorHost aHost = null, IWin32Window aOwner = null)
        {
            // The PFR importer is created before the ID is validated, so it exists even when the
            // method returns early.
            Interfaces.IPfrImporter impPFR = ExternalRefs.CreatePfrImporter();
            if (aHost == null)
                aHost = new ImportToEditorHostStub();

            if (Stuff.IsEmpty(aDocID))
            { OiDialogs.ErrorMsgBox("Не указан или не существует документ, в который требуется произвести загрузку.", cStdTitle); return false; }
            DocSlot dDoc = DocSlot.LoadRecord(aDocID);
            if (dDoc == null || Stuff.IsEmpty(dDoc.ID))
            { OiDialogs.ErrorMsgBox("Не указан или не существует документ, в который требуется произвести загрузку.", cStdTitle); return false; }
            // The PFR importer's bool result decides both whether the flags are cleared and what
            // this method returns.
            bool isImported = impPFR.AskAndExcelImportToDocumentFromDocEditor(dDoc, aHost, aOwner);
            if (isImported)
                ResetDocumentCheckingFlags(aDocID);
            return isImported;
        }
        #endregion Import excel values

        #region KprImporter


        /// <summary>
        /// Every call creates a new KprImporter.
        /// </summary>
        public static IKprImporter CreateKprImporter() { return new KprImporter(); }

        public static void SaveImportedData(DocSlot aDoc, ImpCellsStorage aCells, ImportedFile aImFile, int aMainTemplateNum)
        {
            // This is a pass-through to the static KprImporter method, so callers can save
            // imported cells without referring to KprImporter directly.
            KprImporter.SaveImportedData(aDoc, aCells, aImFile, aMainTemplateNum);
        }


        #endregion


        /// <summary>Множественный импорт из *.xml.</summary>
        public static bool CanImportToDocumentFromManyXml(string aDocFormNum) { return CanImportToDocumentFromManyXml(Stable.StableToInt(aDocFormNum, 0)); }
        
        /// <summary>Множественный импорт из *.xml.</summary>
        public static bool CanImportToDocumentFromManyXml(int aDocFormNum) {
            // сначала только отчетные формы ПУ
            if (ExternalRefs.GetStaticPfrImporter().CanMassImportToDocument(aDocFormNum))
                return true;

            // специальные отчетные формы
            if (SpecialImporter.CanImportToDocumentFromDocEditorFromManyFiles(aDocFormNum))
                return true;

            else if (MergingImporter.CanMergingImport(aDocFormNum))
                return true;
            

            // The checks run in the same order as AskAndImportToDocumentFromManyXmlFromDocEditor,
            // so the answer here matches the branch that method would take.
            return false;

        }

        /// <summary>
        /// Multi-file import tries the PFR importer, then SpecialImporter, then MergingImporter,
        /// and the first one that accepts the form handles it. A form none of them accept gets an
        /// info message and false.
        /// </summary>
        public static bool AskAndImportToDocumentFromManyXmlFromDocEditor(Guid aDocID, IImportToEditorHost aHost = null, IWin32Window aOwner = null)
        {
            if (aHost == null) aHost = new ImportToEditorHostStub();

            String dErrStr;
            DocSlot dDoc = CheckAndLoadDocumentForImport(aDocID, out dErrStr);
            if (dDoc == null)
            { OiDialogs.ErrorMsgBox(dErrStr, cStdTitle); return false; }

            // ставка/отчетные формы ПФР персонифицированного учета(ПУ)
            if (ExternalRefs.GetStaticPfrImporter().CanMassImportToDocument(dDoc.DocForm.FormNum))
            {
                IPfrImporter pImporter = ExternalRefs.CreatePfrImporter();
				bool pRes = pImporter.AskAndMassImportToDocumentFromDocEditor(dDoc, aHost, aOwner);
                if (pRes) 
                    ResetDocumentCheckingFlags(aDocID);
                return pRes;
            }

            // специальные отчетные формы
            if (SpecialImporter.CanImportToDocumentFromDocEditorFromManyFiles(dDoc.DocForm.FormNum))
            {
                // On this path SpecialImporter returns a bool rather than an ImportResult, so no
                // result form is shown.
                bool iRes = SpecialImporter.AskAndImportToDocumentFromManyXmlFromDocEditor(dDoc, aHost, aOwner);
                if (iRes) 
                    ResetDocumentCheckingFlags(aDocID);
                return iRes;
            }

            // РФО с признаком Balance (мерж)
            if (MergingImporter.CanMergingImport(dDoc.DocForm.FormNum))
            {
                MergingImporter mImporter = new MergingImporter();
                // MergingImporter receives the document ID rather than the loaded slot.
                bool mRes = mImporter.AskAndImportToDocumentFromDocEditor(dDoc.ID, aHost, aOwner);
                if (mRes) 
                    ResetDocumentCheckingFlags(aDocID);
                return mRes;
            }

            OiDialogs.InfoMsgBox("Загрузка нескольких файлов формата ФНС в документ данной отчетной формы не предусмотрена.", cStdTitle);
            return false;
        }
        #region NdsBranchesMerge
        public static bool CanNdsBranchesMergeFromXmlFiles(int aDocFormNum)
        { return NdsBranchesMergerStarter.CanMergingBranchesImport(aDocFormNum); }

        public static bool CanNdsBranchesMergeFromXmlFiles(string aDocFormNum)
        { return CanNdsBranchesMergeFromXmlFiles(Stable.StableToInt(aDocFormNum, 0)); }

        public static bool AskAndImportToDocumentNdsBranchesMergeFromXmlFiles(Guid aDocID, IImportToEditorHost aHost = null, IWin32Window aOwner = null)
        {
            // The host and owner are passed on as given, with no stub and no document check here.
            // Flags are cleared only when the merger returns true.
            bool ret = NdsBranchesMergerStarter.AskAndImportToDocumentFromDocEditor(aDocID, aHost, aOwner);
            if (ret)
                ResetDocumentCheckingFlags(aDocID);
            return ret;
        }
        #endregion NdsBranchesMerge

        /// <summary> Сброс признаков валидности и схемной корректности, т.к. документ изменился.</summary>
        private static void ResetDocumentCheckingFlags(Guid aDocID)
        {
            // All three check statuses are set to No, so they no longer reflect the document as it
            // was before the import.
            SetCheckStatusCommand.Execute(aDocID, DocCheckStatus.No, DocCheckStatus.No, DocCheckStatus.No);
        }
    }
}
