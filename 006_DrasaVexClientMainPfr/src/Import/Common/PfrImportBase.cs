/*
 * Imports one or more files into a report document, either interactively with a file dialog and
 * progress window or silently inside a mass import, and collects every outcome in an ImportResult
 * instead of throwing it to the caller. PerformImport fixes the order: find the main volume, let
 * the form implementer add its required subdocs, run the subclass's first pass to register
 * imported persons, link those persons to the employer's existing person records by SNILS, INN,
 * passport or FIO, report ambiguous cases, clear or prepare the document, then run the subclass's
 * data-loading pass. During that pass the subclass calls FindAndSaveImportedPerson, which creates
 * or updates the database person record the first time each linked person is used.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Linq;
using DrasaVex.Client.Main.Common.Records;
using DrasaVex.Client.Main.Export;
using DrasaVex.Client.Main.Export.Cells;
using DrasaVex.Client.Main.Export.Import;
using DrasaVex.Client.Main.Pfr.Implementers;
using DrasaVex.Client.Main.Pfr.SDCore;
using DrasaVex.Client.UserInterface;
using DrasaVex.CoreLib;
using DrasaVex.CoreLib.Containers;
using DrasaVex.Domain;
using DrasaVex.Domain.Enums;
using DrasaVex.Domain.Events;
using DrasaVex.Domain.QueryRecords.TrRecords;
using DrasaVex.Domain.Queries;
using DrasaVex.Domain.QueryRecords;
using DrasaVex.Enums;

namespace DrasaVex.Client.Main.Pfr.Import.Common
{
    /// <summary>
    /// Per-run state lives in protected fields that both public entry points overwrite before
    /// calling PerformImport. Subclasses fill in the file reading through the virtual hooks and
    /// must call RegisterImportedPerson in the first pass and FindAndSaveImportedPerson with the
    /// same bookmark in the loading pass.
    /// </summary>
    internal abstract class PfrImportBase : IPfrImportBase
    {
        #region Поля

        /// <summary>
        /// Files of the current run, set by both entry points before PerformImport starts.
        /// </summary>
        protected IReadOnlyList<string> fFiles;
        /// <summary>
        /// Target document; its ID is also used at the end of PerformImport to request a reload and
        /// by SaveKprCells.
        /// </summary>
        protected DocSlot fDoc;
        /// <summary>
        /// Context for fDoc obtained from PfrDocContextProvider; volume lookup, subdoc saving and
        /// the form implementer all go through it.
        /// </summary>
        protected PfrDocContext fDocContext;
        /// <summary>
        /// Taken from the document stream's sender TaxpayerID; existing persons are loaded for this
        /// ID and new person records are created under it.
        /// </summary>
        protected Guid fEmployerID;

        /// <summary>
        /// Top of the result tree: a result owns units, a unit owns files. Fatal errors and user
        /// aborts are recorded here.
        /// </summary>
        protected ImportResult fImResult;
        /// <summary>
        /// Unit for this run; critical errors, linking warnings and errors logged while no file is
        /// current land in its CommonErrors.
        /// </summary>
        protected ImportedUnit fImUnit;
        /// <summary>
        /// File currently being read, never assigned in this class. AddError prefers it over
        /// fImUnit, and the FindAndSave methods write to it directly, so it must be set before they
        /// are called.
        /// </summary>
        protected ImportedFile fImFile;

        /// <summary>
        /// Interactive shows dialogs in AskBreakingWarning and the bad-linking report; Silent only
        /// logs. ImportFilesToDocument does not set it, so it keeps whatever value it had.
        /// </summary>
        protected EnSilentMode fSilentMode;
        /// <summary>
        /// Records which entry point started the run.
        /// </summary>
        protected EnPfrImporterMode fImporterMode;

        /// <summary>
        /// Volume IDs found by code in FindRequiredVolumes; 0 means not found, which is fatal for
        /// the main volume only.
        /// </summary>
        protected int fMainVolumeID;
        protected int fStaticVolumeID;

        /// <summary>
        /// Chooses how linking problems are handled. DontLinkAll skips the whole linking phase in
        /// PerformImport; the interactive bad-linking report may replace the value with the user's
        /// choice.
        /// </summary>
        protected ImUsePersonDict fUseLinking = ImUsePersonDict.DontLoadNonLinked;

        /// <summary>
        /// Passed to PfrBadLinkingForm.Execute; this class never changes it.
        /// </summary>
        protected bool fRequireLinking;
        /// <summary>
        /// When true, existing subdocs are kept and PrepareDocumentBeforeAppendingImport runs
        /// instead of ClearDocumentBeforeImport.
        /// </summary>
        protected bool fIsAppendingImport;

        /// <summary>
        /// Employer's existing persons, loaded only when linking is enabled; every linking method
        /// queries it, so it must be loaded before LinkLoadedPersons.
        /// </summary>
        protected ExistingPersonsDict fExistingPersons;

        /// <summary>
        /// Distinct imported persons in registration order; a person reached again through SNILS,
        /// INN or an equal entry is not added twice. GetBadPersons and HasAnyBadPerson scan it.
        /// </summary>
        protected readonly List<ImPfrPerson> fImPersons = new List<ImPfrPerson>();
        /// <summary>
        /// Groups registered persons by FioKey; the linking methods treat each group as one FIO and
        /// choose the single or several-person path by its size.
        /// </summary>
        protected readonly MultiMap<string, ImPfrPerson> fImPersonsByFio = new MultiMap<string, ImPfrPerson>();
        /// <summary>
        /// Maps "bookmark|fCurrFileBookmark" to the canonical person, so the loading pass can find
        /// by the same key the person that the first pass resolved.
        /// </summary>
        protected readonly Dictionary<string, ImPfrPerson> fImPersonsByBookmark = new Dictionary<string, ImPfrPerson>();

        /// <summary>
        /// First registered person for each INN and SNILS, filled through Enrich in
        /// RegisterImportedPerson; a later entry with the same SNILS, or failing that the same INN,
        /// resolves to that person.
        /// </summary>
        protected readonly Dictionary<string, ImPfrPerson> fImPersonsByInn = new Dictionary<string, ImPfrPerson>();
        protected readonly Dictionary<string, ImPfrPerson> fImPersonsBySnils = new Dictionary<string, ImPfrPerson>();

        /// <summary>
        /// Persons marked for creation in this run, keyed by INN and SNILS; a later person with the
        /// same key becomes AnotherLink to the stored one instead of a second new record.
        /// </summary>
        protected readonly Dictionary<string, ImPfrPerson> fImPersonsForCreationByInn = new Dictionary<string, ImPfrPerson>();
        protected readonly Dictionary<string, ImPfrPerson> fImPersonsForCreationBySnils = new Dictionary<string, ImPfrPerson>();

        /// <summary>
        /// Appended to every bookmark key; it is not set here, so a subclass must hold the same
        /// value when registering a person and when looking it up again.
        /// </summary>
        protected string fCurrFileBookmark;
        /// <summary>
        /// Chosen by GetPersonLinkingSpecifics. LinkLoadedPersons accepts only Inn and Snils and
        /// throws for the others; the universal linking methods use the value only to pick message
        /// wording.
        /// </summary>
        protected enum EnPersonLinkingSpecifics { None, Inn, Snils, All }
        /// <summary>
        /// Cell storage created on demand by EnsureKprCellsCreated and written by SaveKprCells.
        /// </summary>
        protected IKprCellsStorage fKprCells;

        public IPfrMassKprImporter MassKprImporter;
        protected object fDataForMassKprImporter;

        /// <summary>
        /// One SHA-512 instance shared by every importer through GetHashOfXElement.
        /// </summary>
        private static SHA512 fHasher = SHA512.Create();
#pragma warning disable 414
        protected static string cContunieImportStrongQuestion = "Продолжать загрузку (НЕ рекомендуется)?";
        protected static string cContunieImportRelaxedQuestion = "Продолжать загрузку?";
#pragma warning restore 414

        #endregion

        #region IPfrImportBase properties

        /// <summary>
        /// Lets the caller choose the linking mode before the run starts.
        /// </summary>
        public ImUsePersonDict UseLinking
        {
            get { return fUseLinking; }
            set { fUseLinking = value; }  // временный доступ, на будущее!!!
        }
        /// <summary>
        /// Set by the caller before the run to choose between appending to and replacing the
        /// document's contents.
        /// </summary>
        public bool IsAppendingImport
        {
            get { return fIsAppendingImport; }
            set { fIsAppendingImport = value; }
        }
        #endregion

        #region IPfrImportBase methods
        //--------------------------------------------------------------------------------------
        /// <summary>
        /// Загрузка документа - общая точка входа
        /// </summary>
        //--------------------------------------------------------------------------------------
        public ImportResult AskAndImportFilesToDocument(DocSlot aDoc, IWin32Window aOwner)
        {
            // Выбор файлов для загрузки
            fSilentMode = EnSilentMode.Interactive;
            // Mode is set to Interactive before the dialog. A null list, either from a cancelled
            // dialog or from a form without an implementer, returns null rather than an empty
            // result.
            var dFileNames = AskFilesForImportToDocument(aDoc, aOwner);
            if (dFileNames == null)
                return null;
            // Загрузка файлов
            ImportResult dImResult = null;
            // Runs the import under a progress window; the lambda stores the result in dImResult
            // through the closure. The caption uses the plural form when more than one file was
            // chosen.
            ProgressManager.Execute(
                x => dImResult = ImportFilesToDocument(aDoc, dFileNames, x),
                "Загрузка " + (dFileNames.Count > 1 ? "файлов" : "файла") + " в документ",
                null, true);
            // Stays null if the lambda never assigned it.
            return dImResult;
        }

        //--------------------------------------------------------------------------------------
        /// <summary>
        /// Загрузка файлов в документ
        /// </summary>
        //--------------------------------------------------------------------------------------
        public ImportResult ImportFilesToDocument(DocSlot aDoc, IReadOnlyList<string> aFiles, IProgressBlock aProgress)
        {
            // Called before any field is changed, so PerformImport can write to aProgress without
            // null checks.
            ProgressManager.EnsureProgressPresent(ref aProgress);

            // All per-run fields are reset here, so a second call on the same instance replaces
            // the previous document, files and result.
            fImporterMode = EnPfrImporterMode.ToDocument;
            fDoc = aDoc;
            fFiles = aFiles;
            fEmployerID = fDoc.Stream.Sender.TaxpayerID;
            fDocContext = PfrDocContextProvider.GetDocContext(aDoc);
            // Invalidating the cache keeps data cached for this document by an earlier run from
            // being reused.
            fDocContext.InvalidateCache();
            // A fresh result with a single unit; each file is registered as a MainFile before
            // reading begins.
            fImResult = new ImportResult();
            fImUnit = fImResult.AddUnit();
            foreach (var e in aFiles)
                fImUnit.AddFile(e, EnImportedFileType.MainFile);
            PerformImport(aProgress);
            // Errors of the kinds caught in PerformImport are inside the returned result; other
            // exceptions propagate out of this call.
            return fImResult;
        }

        //--------------------------------------------------------------------------------------
        /// <summary>
        /// Загрузка файлов для масстштабного импорта
        /// </summary>
        //--------------------------------------------------------------------------------------
        public void ImportFilesForMassImport(DocSlot aDoc, IReadOnlyList<string> aFiles, ImportedUnit aImUnit,
            IProgressBlock aProgress)
        {
            // Unlike ImportFilesToDocument, the caller's unit and its Parent result are reused, so
            // errors accumulate in the mass-import result, and Silent mode is forced so no dialog
            // is shown.
            ProgressManager.EnsureProgressPresent(ref aProgress);

            fImporterMode = EnPfrImporterMode.MassImport;
            fSilentMode = EnSilentMode.Silent;
            fDoc = aDoc;
            fFiles = aFiles;
            fEmployerID = fDoc.Stream.Sender.TaxpayerID;
            fDocContext = PfrDocContextProvider.GetDocContext(aDoc);
            fDocContext.InvalidateCache();
            fImResult = aImUnit.Parent;
            fImUnit = aImUnit;
            foreach (var e in aFiles)
                fImUnit.AddFile(e, EnImportedFileType.MainFile);
            PerformImport(aProgress);
        }
        #endregion
        
        #region Абстрактные

        /// <summary>
        /// Implemented by each form; decides which linking routine LinkLoadedPersons runs and which
        /// messages the universal linking reports.
        /// </summary>
        protected abstract EnPersonLinkingSpecifics GetPersonLinkingSpecifics();
        #endregion

        #region Процесс загрузки файлов

        // Выбрать загружаемые файлы (виртуал)
        protected virtual IReadOnlyList<string> AskFilesForImportToDocument(DocSlot aDoc, IWin32Window aOwner)
        {
            // Default choice of files; subclasses may override to show their own dialog.
            return CommonAskFileNames(aDoc, aOwner);
        }

        // Выбрать загружаемые файлы (общий)
        protected IReadOnlyList<string> CommonAskFileNames(DocSlot aDoc, IWin32Window aOwner)
        {
            // Without an implementer for the form number no dialog is shown and null is returned,
            // which AskAndImportFilesToDocument treats as cancel.
            var dImplementer = ImplementersProvider.GetDocImplementer(aDoc.DocForm.FormNum);
            if (dImplementer == null)
                return null;
            string dFilters, dTitles;
            dImplementer.GetFiltersForImport(aDoc, out dFilters, out dTitles);
            var sFilters = "";
            // Implementer filters come first only when non-empty. For example, dFilters "A" and
            // dTitles "B" give "A|B|Файлы XML|*.xml|Все файлы|*"; with empty filters only the XML
            // and all-files entries remain.
            if (dFilters.NotNullOrEmpty())
                sFilters += dFilters + "|" + dTitles + "|";
            sFilters += "Файлы XML|*.xml|Все файлы|*";
            return OiDialogs.AskFileNamesForOpening("Укажите загружаемые файлы", sFilters, "ImportFolder", aOwner);
        }

        //--------------------------------------------------------------------------------------
        /// <summary>
        /// Выполнить требуемые действия
        /// </summary>
        //--------------------------------------------------------------------------------------
        protected virtual void PerformImport(IProgressBlock aProgress)
        {
            // documentPrepared becomes true only after the first pass finishes; it decides whether
            // a reload event is published at the end.
            var documentPrepared = false;
            // Fraction of the progress bar where document clearing and data loading begin; set by
            // whichever branch runs.
            var fileIndex = 0.0;

            aProgress.SetAppearance(true, 1, 3);
            // Allows the user to stop the run from the progress window.
            aProgress.StopEnabled = true;
            aProgress.Position = 0.0;
            aProgress.SubCaption = "Подготовка к загрузке";

            try
            {
                // The volumes must be known first because ClearDocumentBeforeImport uses
                // fMainVolumeID. Each of these three steps can throw a critical error, which is
                // caught below.
                FindRequiredVolumes();
                PopulateDocumentIfNeed();
                PrepareImport();

                aProgress.Position = 0.05;
                // With linking, progress runs 0.05 to 0.1 for loading existing persons, 0.1 to 0.5
                // for the first pass, then 0.6 after linking; without it only a format check runs,
                // projected onto 0.05 to 0.15.
                if (fUseLinking != ImUsePersonDict.DontLinkAll)
                {
                    aProgress.SubCaption = "Загрузка имеющегося справочника сотрудников из базы данных";
                    // Must precede LinkLoadedPersons, whose methods query fExistingPersons.
                    LoadExistingPersons();
                    aProgress.Position = 0.1;
                    aProgress.SubCaption = "Загрузка списка сотрудников из загружаемых файлов";
                    // Empties the person list and FIO groups so the first pass starts from a clean
                    // set.
                    ClearImportedPersons();
                    // Passing true asks the subclass to register persons through
                    // RegisterImportedPerson while checking the files.
                    using (var dProjectedProgress = ProgressManager.CreateProjected(aProgress, 0.1, 0.5, ProjectedCaption.CaptionToSubCaption_IgnoreSubCaption)) CheckFilesAndLoadPersonsList(true, dProjectedProgress);
                    aProgress.SubCaption = "Связывание сотрудников";
                    // Linking must follow the complete first pass because it works on whole FIO
                    // groups. The report may throw a critical error or change fUseLinking before
                    // data is loaded.
                    LinkLoadedPersons();
                    ReportAboutBadlyLinkedPersons();
                    aProgress.Position = 0.6;
                    fileIndex = 0.6;
                }
                else
                {
                    aProgress.SubCaption = "Проверка формата загружаемых файлов";
                    ClearImportedPersons();
                    // Passing false asks the subclass only to check the file format; no persons
                    // are expected to be registered.
                    using (var dProjectedProgress = ProgressManager.CreateProjected(aProgress, 0.05, 0.15, ProjectedCaption.CaptionToSubCaption_IgnoreSubCaption)) CheckFilesAndLoadPersonsList(false, dProjectedProgress);
                    fileIndex = 0.15;
                }
                // Set before the document is cleared, so a failure while clearing or loading still
                // triggers the reload event below; a failure in the first pass does not.
                documentPrepared = true;  // В этот момент документ импортирован

                // A unit reused from mass import may already have a document entry; otherwise one
                // is created, and either way it is bound to fDoc.
                if (fImUnit.Doc == null)
                    fImUnit.CreateDocWithSubjects();
                fImUnit.Doc.Doc = fDoc;
                // Appending keeps existing subdocs; otherwise the default
                // ClearDocumentBeforeImport deletes everything in the main volume.
                if (fIsAppendingImport)
                {
                    aProgress.SubCaption = "Подготовка документа к дозагрузке";
                    PrepareDocumentBeforeAppendingImport();
                }
                else
                {
                    aProgress.SubCaption = "Очистка и подготовка документа к загрузке";
                    ClearDocumentBeforeImport();
                }
                // For example, with linking fileIndex goes from 0.6 to 0.65 and data loading fills
                // 0.65 to 1.0; without linking it goes from 0.15 to 0.2 and loading fills 0.2 to
                // 1.0.
                fileIndex += 0.05;
                aProgress.Position = fileIndex;
                using (var dProjectedProgress = ProgressManager.CreateProjected(aProgress, fileIndex, 1.0, ProjectedCaption.CaptionToSubCaption_IgnoreSubCaption)) LoadDocumentData(dProjectedProgress);
                // Set only when the run reaches this point; after a caught exception IsImported
                // keeps its previous value.
                fImUnit.IsImported = !fImUnit.HasCriticalErrors();
            }
            catch (ExchangeCriticalErrorException ex)
            {
                // A critical error goes to the unit; when a file is current its name is added, so
                // message "X" for file f.xml becomes "X. Файл: f.xml." with the period handled by
                // EndWith.
                if (fImUnit != null)
                {
                    if (fImFile != null && fImFile.FileName.NotNullOrEmpty())
                        fImUnit.CommonErrors.Add(ErrorLevel.Critical, ex.Message.EndWith(".") + " Файл: " + fImFile.FileName + ".");
                    else
                        fImUnit.CommonErrors.Add(ErrorLevel.Critical, ex.Message);
                }
                else
                    fImResult.CommonErrors.Add(ErrorLevel.Critical, ex.Message);
            }
            catch (ExchangeFatalErrorException ex)
            {
                // Fatal errors are recorded at the result level, not on the unit or file.
                fImResult.CommonErrors.Add(ErrorLevel.Fatal, ex.Message);
            }
            catch (ExchangeBreakCurrentDocException)
            {
                // Thrown by AskBreakingWarning when the user answers No; both break kinds only
                // mark the result as aborted by the user.
                fImResult.AbortedByUser = true;
            }
            catch (ExchangeBreakAllDocsException)
            {
                fImResult.AbortedByUser = true;
            }
            catch (XmlException ex)
            {
                // Goes through AddError, so it is attached to the current file when one is set,
                // with the parser's line and position.
                AddError(ErrorLevel.Critical, "Ошибка формата XML, строка " + ex.LineNumber + ", позиция " + ex.LinePosition + ": " + ex.Message);
            }
            catch (IOException ex)
            {
                AddError(ErrorLevel.Critical, "Ошибка при чтении файла: " + ex.Message.EndWith("."));
            }
            finally
            {
                // Runs after success and after every exception, including kinds not caught here,
                // which then propagate after it.
                FinalizeImport();
            }
            // The reload is published only when the first pass completed and the document has an
            // ID, and it is sent through InvokeInMainThread.
            if (documentPrepared && fDoc != null && !fDoc.ID.IsEmpty())
                ProgressManager.InvokeInMainThread(() => DocumentReloadNeedEvent.PublishMe(fDoc.ID));
        }

        // Найти необходимые тома документа
        protected virtual void FindRequiredVolumes()
        {
            // FindVolumeByCode returns 0 when a code is not found. Only the main volume is
            // required; fStaticVolumeID may stay 0.
            fMainVolumeID = fDocContext.FindVolumeByCode("main");
            fStaticVolumeID = fDocContext.FindVolumeByCode("static");
            if (fMainVolumeID == 0)
                throw CriticalError("Не удается найти основной том документа. Загрузка невозможна.");
        }

        // Заполнить документ, если он пустой
        protected virtual void PopulateDocumentIfNeed()
        {
            // The form implementer is required; it then adds whatever subdocs the document needs
            // before files are read.
            if (fDocContext.DocImplementer == null)
                throw CriticalError("Не удается найти обработчик для данной отчетной формы.");
            fDocContext.DocImplementer.AddNecessarySubDocs(fDocContext);
        }

        // Подготовка к загрузке (виртуал)
        protected virtual void PrepareImport()
        {
        }
 
        //--------------------------------------------------------------------------------------
        /// <summary>
        /// Загрузка и проверка файлов и регистрирация сведений о персонах.
        /// </summary>
        /// <param name="aLoadPersonsList">
        /// Если true, то список сотрудников загружается
        /// </param>
        //--------------------------------------------------------------------------------------
        protected virtual void CheckFilesAndLoadPersonsList(bool aLoadPersonsList, IProgressBlock aProgress)
        {
        }

        // Связывать сведения о персонах
        protected virtual void LinkLoadedPersons()
        {
            // Only Inn and Snils are handled here; a form returning None or All must override this
            // method, for example to call LinkPersonsUni.
            switch (GetPersonLinkingSpecifics())
            {
                case EnPersonLinkingSpecifics.Inn: LinkPersonsByInn(); break;
                case EnPersonLinkingSpecifics.Snils: LinkPersonsBySnils(); break;
                default:
                    throw CriticalError("Для данной отчетной формы не определен порядок связывания сведений о загруженных сотрудниках.");
            }
        }

        // Очищает документ перед загрузкой (виртуал)
        protected virtual void ClearDocumentBeforeImport()
        {
            // Default clearing deletes all subdocs of the main volume only; the static volume is
            // left as it is.
            WcfPfrDocQueries.DeleteAllSubDocs_Solo(fDocContext.DbName, fMainVolumeID);
        }

        // Подготовка документа перед дозагрузкой  (виртуал)
        protected virtual void PrepareDocumentBeforeAppendingImport()
        {
        }

        // Загружает данные (виртуал)
        protected virtual void LoadDocumentData(IProgressBlock aProgress)
        {
        }

        // Действия по завершению загрузки (виртуал)
        protected virtual void FinalizeImport()
        {
        }

        // Позиция в xml для номера строки (виртуал)
        protected virtual string GetXmlPositionString()
        {
            // Null means LogReadError logs its message without a position.
            return null;
        }

        // Сохраняет авузагруженный подчиненный документ
        protected void SaveImportedSubdoc(PfrSubDocType aSubDocType, ISDRootRecord aRecord, 
                                          ImPfrPerson aPerson, int aVolumeId)
        {
            // A person linked through Candidate2 gives its ID; a null or unlinked person saves the
            // subdoc with Guid.Empty, so it is stored unlinked.
            var dPersonId = (aPerson != null && aPerson.Candidate2 != null) ? aPerson.Candidate2.ID : Guid.Empty;
            fDocContext.SaveNewSubDoc_WithContent(aVolumeId, aSubDocType, dPersonId, aRecord);
        }

        // Сохраняет авузагруженный подчиненный документ (файл печати и др.)
        protected void SetSpecialSubdoc(string aVolumeCode, PfrSubDocType aSubDocType, ISDRootRecord aRecord)
        {
            fDocContext.SetSpecialSubdoc(aVolumeCode, aSubDocType, aRecord);
        }

        // Возвращения авузагруженного подчиненного документа (файл печати и др.)
        protected ISDRootRecord GetSpecialSubdoc(string aVolumeCode, PfrSubDocType aSubDocType)
        {
            return fDocContext.GetSpecialSubdoc(aVolumeCode, aSubDocType, false);
        }

        // Возвращения авузагруженного подчиненного документа (файл печати и др. для записи)
        protected ISDRootRecord GetSpecialSubdocForEditing(string aVolumeCode, PfrSubDocType aSubDocType)
        {
            return fDocContext.GetSpecialSubdocForEditing(aVolumeCode, aSubDocType, false);
        }

        // Гарантированно создает хранилище для импорта ячеек таблиц
        protected void EnsureKprCellsCreated()
        {
            // Created only once per instance; later calls keep the existing storage and its cells.
            if (fKprCells == null)
                fKprCells = new ImpCellsStorage();
        }
    
        // Сохраняет ячейки таблиц
        protected void SaveKprCells()
        {
            EnsureKprCellsCreated();
            // The cast requires fKprCells to be an ImpCellsStorage, which holds when it was
            // created by EnsureKprCellsCreated.
            var dKprCells = (ImpCellsStorage) fKprCells;

            string sError;
            // A failed save stops the whole import through the critical-error path in
            // PerformImport, with the storage's error text in the message.
            if (!dKprCells.SaveToExistingDoc(fDoc.ID, fDoc.DocForm.FormNum, out sError))
                throw CriticalError(sError + ". Загрузка прервана.");
        }

        //--------------------------------------------------------------------------------------
        /// <summary>
        /// Загружает имамящиеся в БД сведения о персонах
        /// </summary>
        //--------------------------------------------------------------------------------------
        protected void LoadExistingPersons()
        {
            // A new dictionary replaces any previous one, so each run sees the employer's records
            // as they are at this moment.
            fExistingPersons = new ExistingPersonsDict();
            fExistingPersons.LoadFromEmployer(fEmployerID);
        }

        // Считает хэш-подпись элемента
        protected static string GetHashOfXElement(XElement aNode)
        {
            // The element is serialized without added indentation and its UTF-16 bytes are hashed,
            // so two elements with the same serialized text give the same hex string.
            var sXString = aNode.ToString(SaveOptions.DisableFormatting);
            var dCoder = Encoding.Unicode;
            var dByteArray = fHasher.ComputeHash(dCoder.GetBytes(sXString));
            return Stable.BytesToHex(dByteArray);
        }

        //----------------------------------------------------------------------------------------------
        /// <summary>
        /// Запрашивает, стоит ли продолжать запись, если есть предупреждения или нет
        /// и вызывает ошибку ExchangeBreakCurrentDocException, если ответ отрицательный
        /// </summary>
        //----------------------------------------------------------------------------------------------
        protected void AskBreakingWarning(string aMessage, string aFinalQuestion)
        {
            // Interactive shows the message, a blank line and the question; No throws
            // ExchangeBreakCurrentDocException, Yes logs the warning. Silent only logs. Any other
            // mode does neither.
            switch (fSilentMode)
            {
                case EnSilentMode.Interactive:
                    if (!OiDialogs.YesNoMsgBox(Stuff.Combine(aMessage, Environment.NewLine + Environment.NewLine, aFinalQuestion)))
                        throw new ExchangeBreakCurrentDocException();
                    AddError(ErrorLevel.Warning, aMessage);
                    break;
                case EnSilentMode.Silent:
                    AddError(ErrorLevel.Warning, aMessage);
                    break;
            }
        }

        // Фиксирует ошибку
        protected ExchangeCriticalErrorException CriticalError(string aMessage)
        {
            // Returns the exception instead of throwing it, so callers write "throw
            // CriticalError(...)" and the compiler sees the throw.
            return new ExchangeCriticalErrorException(aMessage);
        }

        // Фиксирует ошибку
        protected void AddError(ErrorLevel aLevel, string aMessage, ErrorFlags aFlags=ErrorFlags.None)
        {
            // The current file takes priority over the unit; when both are null the message is not
            // recorded anywhere.
            if (fImFile != null)
                fImFile.Errors.Add(aLevel, aMessage, "", aFlags, null);
            else if (fImUnit != null)
                fImUnit.CommonErrors.Add(aLevel, aMessage, "", aFlags, null);
        }

        //--------------------------------------------------------------------------------------
        /// <summary>
        /// Фиксирует ошибку, добавляя в начало сообщения квадратные скобки с информацией о месте:
        /// "[aPlace] aMessage"
        /// </summary>
        //--------------------------------------------------------------------------------------
        protected void AddError(ErrorLevel aLevel, string aPlace, string aMessage, ErrorFlags aFlags = ErrorFlags.None)
        {
            // For example, place "row 5" and message "bad" give "[row 5]: bad"; an empty place
            // leaves the message unchanged.
            if (aPlace.NotNullOrEmpty())
                aMessage = "[" + aPlace + "]: " + aMessage;
            AddError(aLevel, aMessage, aFlags);
        }

        //--------------------------------------------------------------------------------------
        /// <summary>
        /// Фиксирует ошибку, добавляя в начало сообщения квадратные скобки с данными о персоне:
        /// "[Иванов И.И., ИНН 0123456789, СНИЛС 012-345-678 90] aMessage"
        /// </summary>
        //--------------------------------------------------------------------------------------
        protected void AddPersonalError(ErrorLevel aLevel, string aMessage, ImPfrPerson aPerson, 
            ErrorFlags aFlags = ErrorFlags.None)
        {
            // With a null person sWho stays empty and the message is logged with no prefix.
            var sWho = "";
            if (aPerson != null)
                sWho = Stuff.Combine(
                    Stuff.Fio(aPerson.Surname, aPerson.Name, aPerson.Patronymic),
                    ", ",
                    Stuff.Combine(
                        aPerson.Inn.NotNullOrEmpty() ? "ИНН " + aPerson.Inn : "",
                        ", ",
                        aPerson.Snils.NotNullOrEmpty() ? "СНИЛС " + aPerson.Snils : ""));
            if (sWho.NotNullOrEmpty())
                AddError(aLevel, "[" + sWho + "] " + aMessage, aFlags);
            else
                AddError(aLevel, aMessage, aFlags);
        }

        //--------------------------------------------------------------------------------------
        /// <summary>
        /// Фиксирует ошибку чтения, которая может произойти в процессе импорта,
        /// с фиксированием информации о примерном месте
        /// </summary>
        //--------------------------------------------------------------------------------------
        protected void LogReadError(ErrorLevel aLevel, string aMessage, ErrorFlags aFlags = ErrorFlags.None)
        {
            string sPos = null;
            
            // The position comes from the subclass's GetXmlPositionString override; the default
            // returns null.
            sPos = GetXmlPositionString();

            // For example, message "Bad date" with position "p" becomes "Bad date. Приблизительное
            // место в файле: p." given EndWith's handling of the period.
            if (sPos.NotNullOrEmpty())
                AddError(aLevel, aMessage.EndWith(".") + " Приблизительное место в файле: " + sPos + ".", aFlags);
            else
                AddError(aLevel, aMessage, aFlags);
        }
        #endregion

        #region Связывание персон
        //--------------------------------------------------------------------------------------
        /// <summary>
        /// Связывание сведений о персонах по ИНН
        /// </summary>
        //--------------------------------------------------------------------------------------
        protected void LinkPersonsByInn()
        {
            // Each FIO group is linked separately; a group of one uses the single-person rules, a
            // larger group uses the group rules, and an empty group is skipped.
            foreach (var dImPerson in fImPersonsByFio.AllCoupledValues())
            {
                if (dImPerson.Count == 1)
                {
                    LinkPersonsByInn_SingleWithThisFio(dImPerson[0]);
                }
                else if (dImPerson.Count > 1)
                {
                    LinkPersonsByInn_SeveralWithThisFio(dImPerson);
                }
            }
        }
        
        //--------------------------------------------------------------------------------------
        /// <summary>
        /// Связывание одного сотрудника по ИНН
        /// </summary>
        //--------------------------------------------------------------------------------------
        private void LinkPersonsByInn_SingleWithThisFio(ImPfrPerson aImPerson)
        {
            // ReSharper disable once InconsistentNaming
            var _aImPerson = aImPerson;
            // A passport counts only when a surname exists, the document type is non-zero and
            // either a series or a number is present.
            var dHasInn = _aImPerson.Inn.NotNullOrEmpty();
            var dHasPassport = _aImPerson.Surname.NotNullOrEmpty() && _aImPerson.Passport.DocType != 0 &&
                (_aImPerson.Passport.Series.NotNullOrEmpty() || _aImPerson.Passport.Number.NotNullOrEmpty());

            IReadOnlyList<FoundPfrPerson2> dFoundPersons;
            if (dHasInn)
            {
                // An INN match always wins and the first record found becomes Candidate2, whatever
                // the FIO.
                dFoundPersons = fExistingPersons.FindByInn(_aImPerson.Inn);
                if (dFoundPersons.Count > 0)
                {
                    _aImPerson.Candidate2 = dFoundPersons[0];
                    return;
                }
            }
            if (dHasPassport)
            {
                // Passport lookup also requires the same FIO; it runs only after INN either is
                // absent or found nothing.
                dFoundPersons = fExistingPersons.FindByPassportAndFio(_aImPerson.Surname, _aImPerson.Name, _aImPerson.Patronymic, _aImPerson.Passport.DocType, _aImPerson.Passport.Series, _aImPerson.Passport.Number);
                if (dFoundPersons.Count > 0)
                {
                    _aImPerson.Candidate2 = dFoundPersons[0];
                    return;
                }
            }
            if (_aImPerson.Surname.NotNullOrEmpty())
            {
                dFoundPersons = fExistingPersons.FindByFio(_aImPerson.Surname, _aImPerson.Name, _aImPerson.Patronymic);
                // Exactly one record with this FIO: if both sides have an INN they must differ,
                // because the INN lookup above failed, so a new person is created. For example,
                // imported INN A against a record with INN B gives Create; imported without INN
                // links to the record.
                if (dFoundPersons.Count == 1)
                {
                    var dFindByFioPerson = dFoundPersons[0];
                    if (dHasInn && dFindByFioPerson.Inn.NotNullOrEmpty())
                    {
                        _aImPerson.CreateAction = EnImPersonAction.Create;
                        return;
                    }
                    _aImPerson.Candidate2 = dFindByFioPerson;
                }
                else if (dFoundPersons.Count == 0)
                {
                    // No record with this FIO, so the person is created.
                    _aImPerson.CreateAction = EnImPersonAction.Create;
                }
                else
                {
                    // Several records share the FIO. If the imported person has an INN and all of
                    // them have INNs, none can be this person, so it is created; otherwise the
                    // person cannot be told apart.
                    var dNotInnExists = dHasInn &&
                                        dFoundPersons.Any(x => x.Inn.IsNullOrEmpty());
                    if (dHasInn && !dNotInnExists)
                    {
                        _aImPerson.CreateAction = EnImPersonAction.Create;
                        return;
                    }
                    // Marked bad: it is listed in the bad-linking report and
                    // FindAndSaveImportedPerson returns false for it.
                    _aImPerson.IsBad = true;
                    var sMessage = "Сотрудник " + Stuff.Fio(_aImPerson.Surname, _aImPerson.Name, _aImPerson.Patronymic) + ": ";
                    if (dHasInn)
                        sMessage += "в ипортируемом файле присутствует ИНН; в базе данных нет сотрудника с указанным ИНН; в базе данных присутствует несколько сотрудников с такими же фамилиями, именами и отчествами. ";
                    else if (dHasPassport)
                        sMessage += "в ипортируемом файле отсутствует ИНН, но присутствуют паспортные данные; в базе данных нет сотрудника с указанными паспортными данными; в базе данных присутствует несколько сотрудников с такими же фамилиями, именами и отчествами. ";
                    else
                        sMessage += "в импортируемом файле отсутствуют и ИНН, и паспортные данные, поэтому идентификация возможна только по фамилии, имени и отчеству. Однако в базе данных имеется несколько сотрудников с точно такой же фамилией, именем и отчеством. ";
                    _aImPerson.BadMessage = sMessage;
                }
            }
            else
            {
                // Without a surname no FIO lookup is possible.
                _aImPerson.IsBad = true;
                _aImPerson.BadMessage = "У сотрудника отсутствует фамилия и ИНН. Данные по сотруднику импортировать невозможно.";
            }
        }
    
        //--------------------------------------------------------------------------------------
        /// <summary>
        /// Связывание нескольких сотрудников одной фамилии по ИНН
        /// </summary>
        //--------------------------------------------------------------------------------------
        private void LinkPersonsByInn_SeveralWithThisFio(IReadOnlyList<ImPfrPerson> aImPersons)
        {
            // Every person in the group shares the FIO key, so one database lookup with the first
            // person's name serves the whole group.
            var dFirstPerson = aImPersons[0];
            var dFoundPersonsWithFio_Any = 
                fExistingPersons.FindByFio(dFirstPerson.Surname, dFirstPerson.Name, dFirstPerson.Patronymic);
            // When no record has this FIO, all group members are created without any INN or
            // passport lookup.
            if (dFoundPersonsWithFio_Any.Count == 0)
            {
                foreach (var dImPerson in aImPersons)
                    dImPerson.CreateAction = EnImPersonAction.Create;
                return;
            }
            // True when at least one same-FIO record has no INN.
            var dFoundPersonsWithFio_Inn = dFoundPersonsWithFio_Any
                .Any(x => x.Inn.IsNullOrEmpty());

            foreach (var dImPerson in aImPersons)
            {
                var dHasInn = dImPerson.Inn.NotNullOrEmpty();
                var dHasPassport = (dImPerson.Surname.NotNullOrEmpty() && dImPerson.Passport.DocType != 0 &&
                    (dImPerson.Passport.Series.NotNullOrEmpty() || dImPerson.Passport.Number.NotNullOrEmpty()));
                IReadOnlyList<FoundPfrPerson2> dFoundPersons;
                if (dHasInn)
                {
                    // INN and then passport-plus-FIO lookups run per person, as in the
                    // single-person method.
                    dFoundPersons = fExistingPersons.FindByInn(dImPerson.Inn);
                    if (dFoundPersons.Count > 0)
                    {
                        dImPerson.Candidate2 = dFoundPersons[0];
                        continue;
                    }
                }
                if (dHasPassport)
                {
                    dFoundPersons = fExistingPersons.FindByPassportAndFio(
                        dImPerson.Surname, dImPerson.Name, dImPerson.Patronymic, 
                        dImPerson.Passport.DocType, dImPerson.Passport.Series, dImPerson.Passport.Number);
                    if (dFoundPersons.Count > 0)
                    {
                        dImPerson.Candidate2 = dFoundPersons[0];
                        continue;
                    }
                }
                // Creation is allowed only when the imported person has an INN and every same-FIO
                // record also has one, so none of them can be this person.
                if (!dFoundPersonsWithFio_Inn && dHasInn)
                {
                    dImPerson.CreateAction = EnImPersonAction.Create;
                }
                else
                {
                    // The message includes passport and address so the user can tell the same-FIO
                    // members apart.
                    dImPerson.IsBad = true;
                    var sWhatWeHave = "";
                    if (dImPerson.Passport.IsEmpty())
                        sWhatWeHave = "паспортные данные отсутствуют";
                    else
                        sWhatWeHave = "паспорт [" + dImPerson.Passport.DocTypeName + "] " +
                            dImPerson.Passport.Series + " " + dImPerson.Passport.Number;
                    var sAdress = "";
                    if (dImPerson.RegAddress.IsEmpty())
                        sAdress = "адрес отсутствует";
                    else
                        sAdress = "адрес " + dImPerson.RegAddress.FineAddressString();
                    var sMessage = "Сотрудник " + Stuff.Fio(dImPerson.Surname, dImPerson.Name, dImPerson.Patronymic) +
                        " (ИНН " + (dImPerson.Inn.NotNullOrEmpty() ? dImPerson.Inn : "отсутствует") + ", " +
                        sWhatWeHave + ", " + sAdress + "): ";
                    // Chooses the reason: imported person without INN, a same-FIO record without
                    // INN, or a generic message.
                    if (dFoundPersonsWithFio_Any.Count > 0)
                    {
                        if (dImPerson.Inn.IsNullOrEmpty())
                            sMessage += "в базе данных присутствует сотрудник с такой же фамилией, именем и отчеством, а у загружаемого сотрудника отсутствует ИНН. Нет возможности установить, имеет ли загружаемый сотрудник отношение к тому, что присутствует в базе данных. ";
                        else if (dFoundPersonsWithFio_Inn)
                            sMessage += "в базе данных присутствует сотрудник с такой же фамилией, именем и отчеством, но с отсутствующим ИНН. Нет возможности установить, имеет ли загружаемый сотрудник отношение к тому, что присутствует в базе данных. ";
                        else
                            sMessage += "не удается уверенно связать данного сотрудника с тем, что есть в базе данных. ";
                    }
                    else 
                        sMessage += "не удается уверенно связать данного сотрудника с тем, что есть в базе данных. ";
                    dImPerson.BadMessage = sMessage;
                }
            }
        }
    
        //--------------------------------------------------------------------------------------
        /// <summary>
        /// Связывание сведений о персонах по СНИЛС
        /// </summary>
        //--------------------------------------------------------------------------------------
        protected void LinkPersonsBySnils()
        {
            // Same grouping as LinkPersonsByInn, with SNILS as the main identifier.
            foreach (var dImPerson in fImPersonsByFio.AllCoupledValues())
            {
                if (dImPerson.Count == 1)
                {
                    LinkPersonsBySnils_SingleWithThisFio(dImPerson[0]);
                }
                else if (dImPerson.Count > 1)
                {
                    LinkPersonsBySnils_SeveralWithThisFio(dImPerson);
                }
            }
        }
    
        //--------------------------------------------------------------------------------------
        /// <summary>
        /// Связывание одного сотрудника по СНИЛС
        /// </summary>
        //--------------------------------------------------------------------------------------
        private void LinkPersonsBySnils_SingleWithThisFio(ImPfrPerson aImPerson)
        {
            // ReSharper disable once InconsistentNaming
            var _aImPerson = aImPerson;
            var dHasInn = _aImPerson.Inn.NotNullOrEmpty();
            var dHasSnils = _aImPerson.Snils.NotNullOrEmpty();
            IReadOnlyList<FoundPfrPerson2> dFoundPersons;
            if (dHasSnils)
            {
                // SNILS is tried first, then INN; the first record found becomes Candidate2.
                dFoundPersons = fExistingPersons.FindBySnils(_aImPerson.Snils);
                if (dFoundPersons.Count > 0)
                {
                    _aImPerson.Candidate2 = dFoundPersons[0];
                    return;
                }
            }
            if (dHasInn)
            {
                dFoundPersons = fExistingPersons.FindByInn(_aImPerson.Inn);
                if (dFoundPersons.Count > 0)
                {
                    _aImPerson.Candidate2 = dFoundPersons[0];
                    return;
                }
            }
            if (_aImPerson.Surname.NotNullOrEmpty())
            {
                dFoundPersons = fExistingPersons.FindByFio(_aImPerson.Surname, _aImPerson.Name, _aImPerson.Patronymic);
                // One same-FIO record: a SNILS on both sides, or an INN on both sides, means they
                // differ because those lookups failed, so a new person is created; otherwise the
                // person links to that record. For example, imported SNILS S1 against a record
                // with SNILS S2 gives Create.
                if (dFoundPersons.Count == 1)
                {
                    var dFindByFioPerson = dFoundPersons[0];
                    if (dHasSnils && dFindByFioPerson.Snils.NotNullOrEmpty())
                    {
                        _aImPerson.CreateAction = EnImPersonAction.Create;
                        return;
                    }
                    if (dHasInn && dFindByFioPerson.Inn.NotNullOrEmpty())
                    {
                        _aImPerson.CreateAction = EnImPersonAction.Create;
                        return;
                    }
                    _aImPerson.Candidate2 = dFindByFioPerson;
                }
                else if (dFoundPersons.Count == 0)
                {
                    // No record with this FIO, so the person is created.
                    _aImPerson.CreateAction = EnImPersonAction.Create;
                }
                else
                {
                    // True when some same-FIO record has no SNILS; such a record could be this
                    // person, so creation is refused.
                    var dNotSnilsExists = dFoundPersons
                        .Any(x => x.Snils.IsNullOrEmpty());
                    if (dHasSnils && !dNotSnilsExists)
                    {
                        _aImPerson.CreateAction = EnImPersonAction.Create;
                        return;
                    }
                    // The message explains whether the file lacks SNILS or the database holds a
                    // same-FIO record without SNILS.
                    _aImPerson.IsBad = true;
                    var sMessage = "Сотрудник " + Stuff.Fio(_aImPerson.Surname, _aImPerson.Name, _aImPerson.Patronymic) + ": ";
                    if (dHasSnils)
                    {
                        if (dNotSnilsExists)
                            sMessage += "в ипортируемом файле присутствует СНИЛС; в базе данных нет сотрудника с указанным СНИЛС; в базе данных присутствует сотрудник с такой же фамилией, именем и отчеством, но без СНИЛС. Таким образом, нет возможности установить, имеет ли отношение загружаемый сотрудник к тому, что присутствует в базе данных. ";
                        else
                            sMessage += "в ипортируемом файле присутствует СНИЛС; в базе данных нет сотрудника с указанным СНИЛС; в базе данных присутствует несколько сотрудников с такими же фамилиями, именами и отчествами. ";
                    }
                    else
                        sMessage += "в импортируемом файле отсутствует СНИЛС, поэтому идентификация возможна только по фамилии, имени и отчеству. " +
                            "Однако в базе данных имеется несколько сотрудников с точно такой же фамилией, именем и отчеством. ";
                    sMessage += "Ввиду указанной неоднозначности сотрудник импортирован не будет. Данные по нему необходимо ввести вручную.";
                    _aImPerson.BadMessage = sMessage;
                }
            }
            else
            {
                // Without a surname no FIO lookup is possible.
                _aImPerson.IsBad = true;
                _aImPerson.BadMessage = "У сотрудника отсутствует фамилия и СНИЛС. Данные по сотруднику импортировать невозможно.";
            }
        }

        //--------------------------------------------------------------------------------------
        /// <summary>
        /// Связывание нескольких сотрудников одной фамилии по СНИЛС
        /// </summary>
        //--------------------------------------------------------------------------------------
        private void LinkPersonsBySnils_SeveralWithThisFio(IReadOnlyList<ImPfrPerson> aImPersons)
        {
            // Collects group members not matched by SNILS or INN; only these go through the FIO
            // rules below.
            var dUnify = new List<ImPfrPerson>();
            foreach (var dImPerson in aImPersons)
            {
                var dHasInn = dImPerson.Inn.NotNullOrEmpty();
                var dHasSnils = dImPerson.Snils.NotNullOrEmpty();
                IReadOnlyList<FoundPfrPerson2> dFoundPersons;
                if (dHasSnils)
                {
                    dFoundPersons = fExistingPersons.FindBySnils(dImPerson.Snils);
                    if (dFoundPersons.Count > 0)
                    {
                        dImPerson.Candidate2 = dFoundPersons[0];
                        continue;
                    }
                }
                if (dHasInn)
                {
                    dFoundPersons = fExistingPersons.FindByInn(dImPerson.Inn);
                    if (dFoundPersons.Count > 0)
                    {
                        dImPerson.Candidate2 = dFoundPersons[0];
                        continue;
                    }
                }
                dUnify.Add(dImPerson);
            }
            if (dUnify.Count > 0)
            {
                // The FIO lookup is made only when something is left unmatched, using the first
                // group member's name.
                var dFirstPerson = aImPersons[0];
                var dFoundPersonsWithFio_Any =
                    fExistingPersons.FindByFio(dFirstPerson.Surname, dFirstPerson.Name, dFirstPerson.Patronymic);
                // No record with this name exists, so every person in the group not linked
                // above is created.
                if (dFoundPersonsWithFio_Any.Count == 0)
                {
                    foreach (var dImPerson in dUnify)
                        dImPerson.CreateAction = EnImPersonAction.Create;
                    return;
                }
                // True when at least one same-FIO record has no SNILS.
                var dFoundPersonsWithFio_Snils = dFoundPersonsWithFio_Any
                    .Any(x => x.Snils.IsNullOrEmpty());
                // When every same-FIO record has a SNILS, imported members with a SNILS are
                // created; RemoveAll then drops them, relying on unmatched members still having
                // CreateAction None.
                if (!dFoundPersonsWithFio_Snils)  // У всех найденных есть СНИЛС
                {
                    foreach (var dImPerson in dUnify)
                    {
                        if (dImPerson.Snils.NotNullOrEmpty())
                            dImPerson.CreateAction = EnImPersonAction.Create;
                    }
                    dUnify.RemoveAll(x => x.CreateAction != EnImPersonAction.None);
                }
                // Everyone still in dUnify is marked bad and gets an explanatory message.
                foreach (var dImPerson in dUnify)
                {
                    dImPerson.IsBad = true;
                    var sMessage = "Сотрудник " + Stuff.Fio(dImPerson.Surname, dImPerson.Name, dImPerson.Patronymic) +
                        " (ИНН " + (dImPerson.Inn.NotNullOrEmpty() ? dImPerson.Inn : "отсутствует") + ", " +
                        (dImPerson.RegAddress.IsEmpty() ? "адрес отсутствует" : "адрес " + dImPerson.RegAddress.FineAddressString()) + "): ";
                    if (dFoundPersonsWithFio_Any.Count > 0)
                    {
                        if (dImPerson.Snils.IsNullOrEmpty())
                            sMessage += "в базе данных присутствует сотрудник с такой же фамилией, именем и отчеством, а у загружаемого сотрудника отсутствует СНИЛС. " +
                                "Нет возможности установить, имеет ли загружаемый сотрудник отношение к тому, что присутствует в базе данных. ";
                        else if (dFoundPersonsWithFio_Snils)
                            sMessage += "в базе данных присутствует сотрудник с такой же фамилией, именем и отчеством, но с отсутствующим СНИЛС. " +
                                "Нет возможности установить, имеет ли загружаемый сотрудник отношение к тому, что присутствует в базе данных. ";
                        else
                            sMessage += "не удается уверенно связать данного сотрудника с тем, что есть в базе данных. ";
                    }
                    else
                        sMessage += "не удается уверенно связать данного сотрудника с тем, что есть в базе данных. ";
                    sMessage += "Сотрудник импортирован не будет. Данные по нему необходимо ввести вручную.";
                    dImPerson.BadMessage = sMessage;
                }
            }
        }

        //--------------------------------------------------------------------------------------
        /// <summary>
        /// Связывание сведений о персонах универсальным методом
        /// </summary>
        //--------------------------------------------------------------------------------------
        protected void LinkPersonsUni()
        {
            // Singles run before groups so that persons registered for creation by singles are
            // already in the creation dictionaries when group members are checked against them.
            foreach (var dImPerson in fImPersonsByFio.AllCoupledValues().Where(x => x.Count == 1))
            {
                LinkPersonsUni_SingleWithThisFio(dImPerson[0]);
            }
            foreach (var dImPerson in fImPersonsByFio.AllCoupledValues().Where(x => x.Count > 1))
            {
                LinkPersonsUni_SeveralWithThisFio(dImPerson);
            }
        }

        //--------------------------------------------------------------------------------------
        /// <summary>
        /// Связывание одного сотрудника универсальным методом
        /// </summary>
        //--------------------------------------------------------------------------------------
        private void LinkPersonsUni_SingleWithThisFio(ImPfrPerson aImPerson)
        {
            // The linking specifics only choose the wording of the bad message here; the matching
            // order is the same for every form.
            var dLinkingSpecifics = GetPersonLinkingSpecifics();
            var dImPerson = aImPerson;
            var dHasInn = dImPerson.Inn.NotNullOrEmpty();
            var dHasSnils = dImPerson.Snils.NotNullOrEmpty();
            var dHasPassport = dImPerson.Surname.NotNullOrEmpty() && dImPerson.Passport.DocType != 0 &&
                (dImPerson.Passport.Series.NotNullOrEmpty() || dImPerson.Passport.Number.NotNullOrEmpty());
            IReadOnlyList<FoundPfrPerson2> dFoundPersons;
            if (dHasSnils)
            {
                // SNILS first, then INN in the database; the first record found becomes
                // Candidate2.
                dFoundPersons = fExistingPersons.FindBySnils(dImPerson.Snils);
                if (dFoundPersons.Count > 0)
                {
                    dImPerson.Candidate2 = dFoundPersons[0];
                    return;
                }
            }
            if (dHasInn)
            {
                dFoundPersons = fExistingPersons.FindByInn(dImPerson.Inn);
                if (dFoundPersons.Count > 0)
                {
                    dImPerson.Candidate2 = dFoundPersons[0];
                    return;
                }
            }
            ImPfrPerson dSameImPerson;
            if (dHasInn)
            {
                // Before passport or FIO matching, a person already registered for creation in
                // this run with the same INN, then SNILS, makes this one AnotherLink to it, so no
                // duplicate record is created.
                dSameImPerson = fImPersonsForCreationByInn.GetValueDef(dImPerson.Inn);
                if (dSameImPerson != null)
                {
                    dImPerson.CreateAction = EnImPersonAction.AnotherLink;
                    dImPerson.AnotherPerson = dSameImPerson;
                    return;
                }
            }
            if (dHasSnils)
            {
                dSameImPerson = fImPersonsForCreationBySnils.GetValueDef(dImPerson.Snils);
                if (dSameImPerson != null)
                {
                    dImPerson.CreateAction = EnImPersonAction.AnotherLink;
                    dImPerson.AnotherPerson = dSameImPerson;
                    return;
                }
            }
            if (dHasPassport)
            {
                // Passport plus FIO runs only after the identifier lookups and the
                // creation-dictionary checks fail.
                dFoundPersons = fExistingPersons.FindByPassportAndFio(dImPerson.Surname, dImPerson.Name, dImPerson.Patronymic, 
                    dImPerson.Passport.DocType, dImPerson.Passport.Series, dImPerson.Passport.Number);
                if (dFoundPersons.Count > 0)
                {
                    dImPerson.Candidate2 = dFoundPersons[0];
                    return;
                }
            }
            if (dImPerson.Surname.NotNullOrEmpty())
            {
                dFoundPersons = fExistingPersons.FindByFio(dImPerson.Surname, dImPerson.Name, dImPerson.Patronymic);
                // One same-FIO record: differing SNILS or INN means a different person, so it is
                // registered for creation; otherwise it links to that record.
                if (dFoundPersons.Count == 1)
                {
                    var dFindByFioPerson = dFoundPersons[0];
                    if ((dHasSnils && dFindByFioPerson.Snils.NotNullOrEmpty()) ||
                        (dHasInn && dFindByFioPerson.Inn.NotNullOrEmpty()))
                        RegisterPersonForCreation(dImPerson);
                    else
                        dImPerson.Candidate2 = dFindByFioPerson;
                    return;
                }
                if (dFoundPersons.Count == 0)
                {
                    RegisterPersonForCreation(dImPerson);
                    return;
                }
                // Several same-FIO records: creation is allowed when the imported SNILS exists and
                // all records have SNILS, or the imported INN exists and all records have INN.
                var dNotSnilsExists = dFoundPersons
                    .Any(x => x.Snils.IsNullOrEmpty());
                if (dHasSnils && !dNotSnilsExists)
                {
                    RegisterPersonForCreation(dImPerson);
                    return;
                }
                if (dHasInn)
                {
                    var dNotInnExists = dFoundPersons.Any(x => x.Inn.IsNullOrEmpty());
                    if (!dNotInnExists)
                    {
                        RegisterPersonForCreation(dImPerson);
                        return;
                    }
                }
                // The wording depends on the identifiers present and the form's specifics. For
                // example, with specifics Snils and only an INN in the file, neither INN branch
                // nor the SNILS branch applies, so the passport or FIO-only text is used.
                dImPerson.IsBad = true;
                var sMessage = "Сотрудник " + Stuff.Fio(dImPerson.Surname, dImPerson.Name, dImPerson.Patronymic) + ": ";
                if (dHasInn && dHasSnils && dLinkingSpecifics == EnPersonLinkingSpecifics.All)
                    sMessage += "в ипортируемом файле присутствуют ИНН и СНИЛС; в базе данных нет сотрудника с указанными ИНН или СНИЛС; в базе данных присутствует несколько сотрудников с такими же фамилиями, именами и отчествами. ";
                else if (dHasInn &&
                    (dLinkingSpecifics == EnPersonLinkingSpecifics.All ||
                     dLinkingSpecifics == EnPersonLinkingSpecifics.Inn))
                    sMessage += "в ипортируемом файле присутствует ИНН; в базе данных нет сотрудника с указанным ИНН; в базе данных присутствует несколько сотрудников с такими же фамилиями, именами и отчествами. ";
                else if (dHasSnils &&
                    (dLinkingSpecifics == EnPersonLinkingSpecifics.All ||
                     dLinkingSpecifics == EnPersonLinkingSpecifics.Snils))
                {
                    if (dNotSnilsExists)
                        sMessage += "в ипортируемом файле присутствует СНИЛС; в базе данных нет сотрудника с указанным СНИЛС; в базе данных присутствует сотрудник с такой же фамилией, именем и отчеством, но без СНИЛС. Таким образом, нет возможности установить, имеет ли отношение загружаемый сотрудник к тому, что присутствует в базе данных. ";
                    else
                        sMessage += "в ипортируемом файле присутствует СНИЛС; в базе данных нет сотрудника с указанным СНИЛС; в базе данных присутствует несколько сотрудников с такими же фамилиями, именами и отчествами. ";
                }
                else if (dHasPassport)
                {
                    sMessage += "в ипортируемом файле отсутствует ИНН/СНИЛС, но присутствуют паспортные данные; в базе данных нет сотрудника с указанными паспортными данными; в базе данных присутствует несколько сотрудников с такими же фамилиями, именами и отчествами. ";
                }
                else
                {
                    sMessage += "в импортируемом файле отсутствуют и ИНН/СНИЛС, и паспортные данные, поэтому идентификация возможна только по фамилии, имени и отчеству. Однако в базе данных имеется несколько сотрудников с точно такой же фамилией, именем и отчеством. ";
                }
                dImPerson.BadMessage = sMessage;
            }
            else
            {
                // Without a surname no FIO lookup is possible.
                dImPerson.IsBad = true;
                dImPerson.BadMessage = "У импортируемого сотрудника отсутствует фамилия и ИНН/СНИЛС. Данные по сотруднику импортировать невозможно.";
            }
        }

        //--------------------------------------------------------------------------------------
        /// <summary>
        /// Связывание нескольких сотрудников одной фамилии универсальным методом
        /// </summary>
        //--------------------------------------------------------------------------------------
        private void LinkPersonsUni_SeveralWithThisFio(IReadOnlyList<ImPfrPerson> aImPersons)
        {
            var dLinkingSpecifics = GetPersonLinkingSpecifics();
            var dUnify = new List<ImPfrPerson>();
            foreach (var dImPerson in aImPersons)
            {
                // Per member the order is database SNILS, INN, passport plus FIO, then the
                // creation dictionaries by INN and SNILS; only members that fail all of these
                // reach the FIO rules.
                var dHasInn = dImPerson.Inn.NotNullOrEmpty();
                var dHasSnils = dImPerson.Snils.NotNullOrEmpty();
                var dHasPassport = dImPerson.Surname.NotNullOrEmpty() && dImPerson.Passport.DocType != 0 &&
                    (dImPerson.Passport.Series.NotNullOrEmpty() || dImPerson.Passport.Number.NotNullOrEmpty());
                IReadOnlyList<FoundPfrPerson2> dFoundPersons;
                if (dHasSnils)
                {
                    dFoundPersons = fExistingPersons.FindBySnils(dImPerson.Snils);
                    if (dFoundPersons.Count > 0)
                    {
                        dImPerson.Candidate2 = dFoundPersons[0];
                        continue;
                    }
                }
                if (dHasInn)
                {
                    dFoundPersons = fExistingPersons.FindByInn(dImPerson.Inn);
                    if (dFoundPersons.Count > 0)
                    {
                        dImPerson.Candidate2 = dFoundPersons[0];
                        continue;
                    }
                }
                if (dHasPassport)
                {
                    dFoundPersons = fExistingPersons.FindByPassportAndFio(
                        dImPerson.Surname, dImPerson.Name, dImPerson.Patronymic, 
                        dImPerson.Passport.DocType, dImPerson.Passport.Series, dImPerson.Passport.Number);
                    if (dFoundPersons.Count > 0)
                    {
                        dImPerson.Candidate2 = dFoundPersons[0];
                        continue;
                    }
                }
                if (dHasInn)
                {
                    ImPfrPerson dSameImPerson = fImPersonsForCreationByInn.GetValueDef(dImPerson.Inn);
                    if (dSameImPerson != null)
                    {
                        dImPerson.CreateAction = EnImPersonAction.AnotherLink;
                        dImPerson.AnotherPerson = dSameImPerson;
                        continue;
                    }
                }
                if (dHasSnils)
                {
                    ImPfrPerson dSameImPerson = fImPersonsForCreationBySnils.GetValueDef(dImPerson.Snils);
                    if (dSameImPerson != null)
                    {
                        dImPerson.CreateAction = EnImPersonAction.AnotherLink;
                        dImPerson.AnotherPerson = dSameImPerson;
                        continue;
                    }
                }
                dUnify.Add(dImPerson);
            }
            if (dUnify.Count > 0)
            {
                var dFirstPerson = aImPersons[0];
                var dFoundPersonsWithFio_Any =
                    fExistingPersons.FindByFio(dFirstPerson.Surname, dFirstPerson.Name, dFirstPerson.Patronymic);
                // No same-name record exists, so every person in the group not linked above is
                // registered for creation; duplicate INN or SNILS within the group becomes
                // AnotherLink to the first registered person.
                if (dFoundPersonsWithFio_Any.Count == 0)
                {
                    foreach (var dImPerson in dUnify)
                        RegisterPersonForCreation(dImPerson);
                    return;
                }
                // Each flag is true when at least one same-FIO record lacks that identifier.
                var dFoundPersonsWithFio_Inn = dFoundPersonsWithFio_Any
                    .Any(x => x.Inn.IsNullOrEmpty());
                var dFoundPersonsWithFio_Snils = dFoundPersonsWithFio_Any
                    .Any(x => x.Snils.IsNullOrEmpty());
                // The SNILS rule is tried first; the INN rule applies only when some same-FIO
                // record lacks SNILS. RemoveAll drops members that RegisterPersonForCreation
                // turned into Create or AnotherLink.
                if (!dFoundPersonsWithFio_Snils)  // У всех найденных есть СНИЛС
                {
                    foreach (var dImPerson in dUnify)
                    {
                        if (dImPerson.Snils.NotNullOrEmpty())
                            RegisterPersonForCreation(dImPerson);
                    }
                    dUnify.RemoveAll(x => x.CreateAction != EnImPersonAction.None);
                }
                else if (!dFoundPersonsWithFio_Inn)  // У всех найденных есть ИНН
                {
                    foreach (var dImPerson in dUnify)
                    {
                        if (dImPerson.Inn.NotNullOrEmpty())
                            RegisterPersonForCreation(dImPerson);
                    }
                    dUnify.RemoveAll(x => x.CreateAction != EnImPersonAction.None);
                }
                // Remaining members are marked bad and described in the message.
                foreach (var dImPerson in dUnify)
                {
                    dImPerson.IsBad = true;
                    var sWhatWeHave = "";
                    // The final text is built in steps: the combined form, then an INN replaces
                    // it, then a passport replaces that, then the address is appended. For
                    // example, a member with INN, passport and address ends with "паспорт [...]
                    // series number, адрес ...".
                    sWhatWeHave =  Stuff.Combine(
                        dImPerson.Inn.NotNullOrEmpty() ? "ИНН " + dImPerson.Inn : null,
                        ", ", 
                        dImPerson.Snils.NotNullOrEmpty() ? "СНИЛС " + dImPerson.Snils : null,
                        dImPerson.Passport.IsEmpty() ? null : "паспорт [" + dImPerson.Passport.DocTypeName + "] " +
                            dImPerson.Passport.Series + " " + dImPerson.Passport.Number);
                    if (dImPerson.Inn.NotNullOrEmpty())
                        sWhatWeHave = "ИНН " + dImPerson.Inn;
                    if (!dImPerson.Passport.IsEmpty())
                        sWhatWeHave = "паспорт [" + dImPerson.Passport.DocTypeName + "] " +
                            dImPerson.Passport.Series + " " + dImPerson.Passport.Number;
                    if (!dImPerson.RegAddress.IsEmpty())
                        sWhatWeHave = Stuff.Combine(sWhatWeHave, ", ", "адрес " + dImPerson.RegAddress.FineAddressString());
                    var sMessage = "Сотрудник " + Stuff.Fio(dImPerson.Surname, dImPerson.Name, dImPerson.Patronymic) +
                        (sWhatWeHave.NotNullOrEmpty() ? " (" + sWhatWeHave + ")" : "") + ": ";
                    // Conditions are tested in order, so the first matching reason wins; a missing
                    // identifier on the imported side is reported before a missing one on the
                    // database side.
                    if (dFoundPersonsWithFio_Any.Count > 0)
                    {
                        if (dImPerson.Inn.IsNullOrEmpty() && dImPerson.Snils.IsNullOrEmpty() &&
                            dLinkingSpecifics  == EnPersonLinkingSpecifics.All)
                            sMessage += "в базе данных присутствует сотрудник с такой же фамилией, именем и отчеством, а у загружаемого сотрудника отсутствует ИНН и СНИЛС. " +
                                "Нет возможности установить, имеет ли загружаемый сотрудник отношение к тому, что присутствует в базе данных. ";
                        else if (dImPerson.Inn.IsNullOrEmpty() &&
                            (dLinkingSpecifics == EnPersonLinkingSpecifics.All ||
                             dLinkingSpecifics == EnPersonLinkingSpecifics.Inn))
                            sMessage += "в базе данных присутствует сотрудник с такой же фамилией, именем и отчеством, а у загружаемого сотрудника отсутствует ИНН. " +
                                "Нет возможности установить, имеет ли загружаемый сотрудник отношение к тому, что присутствует в базе данных. ";
                        else if (dImPerson.Snils.IsNullOrEmpty() &&
                            (dLinkingSpecifics == EnPersonLinkingSpecifics.All ||
                             dLinkingSpecifics == EnPersonLinkingSpecifics.Snils))
                            sMessage += "в базе данных присутствует сотрудник с такой же фамилией, именем и отчеством, а у загружаемого сотрудника отсутствует СНИЛС. " +
                                "Нет возможности установить, имеет ли загружаемый сотрудник отношение к тому, что присутствует в базе данных. ";
                        else if (dFoundPersonsWithFio_Snils && dFoundPersonsWithFio_Inn &&
                            dLinkingSpecifics == EnPersonLinkingSpecifics.All)
                            sMessage += "в базе данных присутствует сотрудник с такой же фамилией, именем и отчеством, но с отсутствующим СНИЛС и ИНН. " +
                                "Нет возможности установить, имеет ли загружаемый сотрудник отношение к тому, что присутствует в базе данных. ";
                        else if (dFoundPersonsWithFio_Snils &&
                            (dLinkingSpecifics == EnPersonLinkingSpecifics.All ||
                             dLinkingSpecifics == EnPersonLinkingSpecifics.Snils))
                            sMessage += "в базе данных присутствует сотрудник с такой же фамилией, именем и отчеством, но с отсутствующим СНИЛС. " +
                                "Нет возможности установить, имеет ли загружаемый сотрудник отношение к тому, что присутствует в базе данных. ";
                        else if (dFoundPersonsWithFio_Inn &&
                            (dLinkingSpecifics == EnPersonLinkingSpecifics.All ||
                             dLinkingSpecifics == EnPersonLinkingSpecifics.Inn))
                            sMessage += "в базе данных присутствует сотрудник с такой же фамилией, именем и отчеством, но с отсутствующим ИНН. " +
                                "Нет возможности установить, имеет ли загружаемый сотрудник отношение к тому, что присутствует в базе данных. ";
                        else
                            sMessage += "не удается уверенно связать данного сотрудника с тем, что есть в базе данных. ";
                    }
                    else
                        sMessage += "не удается уверенно связать данного сотрудника с тем, что есть в базе данных. ";
                    sMessage += "Сотрудник импортирован не будет. Данные по нему необходимо ввести вручную.";
                    dImPerson.BadMessage = sMessage;
                }
            }
        }

        // Регистрация персоны на создание
        private void RegisterPersonForCreation(ImPfrPerson aPerson)
        {
            // Create is the default. A duplicate INN makes the person AnotherLink to the first
            // person registered with that INN; the SNILS check then runs too and, on a duplicate
            // SNILS, points AnotherPerson at that SNILS's first person instead.
            aPerson.CreateAction = EnImPersonAction.Create;
            var dKey = aPerson.Inn;
            if (dKey.NotNullOrEmpty())
            {
                if (!fImPersonsForCreationByInn.ContainsKey(dKey))
                {
                    fImPersonsForCreationByInn.Add(dKey, aPerson);
                }
                else
                {
                    aPerson.CreateAction = EnImPersonAction.AnotherLink;
                    aPerson.AnotherPerson = fImPersonsForCreationByInn[dKey];
                }
            }
            // A SNILS not seen before is stored even when the INN check already made this person
            // AnotherLink, so a later person with that SNILS links to this one.
            dKey = aPerson.Snils;
            if (dKey.NotNullOrEmpty())
            {
                if (!fImPersonsForCreationBySnils.ContainsKey(dKey))
                {
                    fImPersonsForCreationBySnils.Add(dKey, aPerson);
                }
                else
                {
                    aPerson.CreateAction = EnImPersonAction.AnotherLink;
                    aPerson.AnotherPerson = fImPersonsForCreationBySnils[dKey];
                }
            }
        }
        #endregion

        #region Сотрудники плохо связанные

        // Возвращает проблемных сотрудников
        protected List<ImPfrPerson> GetBadPersons()
        {
            // Checks only persons in fImPersons, which holds one canonical object per registered
            // person.
            return fImPersons.Where(x => x.IsBad).ToList();
        }

        // Есть ли проблемные сотрудники
        protected bool HasAnyBadPerson()
        {
            return fImPersons.Any(x => x.IsBad);
        }

        //--------------------------------------------------------------------------------------
        /// <summary>
        /// Ключ для поиска по фамилии+имя+отчество
        /// </summary>
        //--------------------------------------------------------------------------------------
        protected static string FioKey(string aSurname, string aName, string aPatronymic)
        {
            // A null part gives an empty segment, so ("Ivanov", "Ivan", null) produces
            // "Ivanov|Ivan|" before XToUpper is applied, keeping different FIO splits apart.
            return (aSurname + "|" + aName + "|" + aPatronymic).XToUpper();
        }

        // Очищает списoк загруженных персон
        protected void ClearImportedPersons()
        {
            // Only the list and FIO groups are cleared; the bookmark, INN, SNILS and creation
            // dictionaries keep their entries.
            fImPersons.Clear();
            fImPersonsByFio.Clear();
        }

        //--------------------------------------------------------------------------------------
        /// <summary>
        /// Регистрирует персону в загрузчике
        /// Возвращается персона, идентичная регистрируемой, либо первая с таким же номером СНИЛС/ИНН
        /// </summary>
        //--------------------------------------------------------------------------------------
        protected ImPfrPerson RegisterImportedPerson(ImPfrPerson aPerson, string aBookmark)
        {
            ImPfrPerson dRes = null;
            string dMainKey = null, dAddKey = null;
            // The bookmark is combined with fCurrFileBookmark so equal bookmarks in different
            // files stay distinct; a key already registered returns its earlier person unchanged.
            aBookmark = aBookmark + "|" + fCurrFileBookmark;
            if (fImPersonsByBookmark.TryGetValue(aBookmark, out dRes))
                return dRes;
            // SNILS is tried before INN; a person found by either replaces aPerson, whose own data
            // is then not stored. TryGetValue leaves dRes null on a miss, so the INN test runs
            // next.
            dMainKey = aPerson.Snils;
            dAddKey = aPerson.Inn;
            if (!dMainKey.NotNullOrEmpty() || !fImPersonsBySnils.TryGetValue(dMainKey, out dRes))
                if (!dAddKey.NotNullOrEmpty() || !fImPersonsByInn.TryGetValue(dAddKey, out dRes))
                    dRes = aPerson;
            // The FIO key comes from the resolved person, and an equal entry already in that group
            // is reused so the list holds no duplicate objects.
            var dKeyFio = FioKey(dRes.Surname, dRes.Name, dRes.Patronymic);
            var dSameList = fImPersonsByFio.GetValues(dKeyFio);
            var dSameFound = false;
            foreach (var dSame in dSameList)
                if (dRes.IsEqualTo(dSame))
                {
                    dRes = dSame;
                    dSameFound = true;
                    break;
                }
            // Only a person not found in its FIO group is added to the list and group.
            if (!dSameFound)
            {
                fImPersons.Add(dRes);
                fImPersonsByFio.Add(dKeyFio, dRes);
            }
            // Both keys are recorded against the resolved person, so later entries carrying either
            // identifier reach it.
            if (dMainKey.NotNullOrEmpty())
                fImPersonsBySnils.Enrich(dMainKey, dRes);
            if (dAddKey.NotNullOrEmpty())
                fImPersonsByInn.Enrich(dAddKey, dRes);
            // The early return above means this key is new, so Add does not meet a duplicate.
            fImPersonsByBookmark.Add(aBookmark, dRes);
            return dRes;
        }

        // Сообщает о проблемах при связывании сотрудников
        protected void ReportAboutBadlyLinkedPersons()
        {
            // Nothing is reported when no person is bad.
            if (!HasAnyBadPerson())
                return;
            // Modes other than Interactive and Silent report nothing.
            switch (fSilentMode)
            {
                case EnSilentMode.Interactive:
                    ReportAboutBadlyLinkedPersons_Interactive();
                    break;
                case EnSilentMode.Silent:
                    ReportAboutBadlyLinkedPersons_Silent();
                    break;
            }
        }

        // Сообщает о проблемах при связывании сотрудников - интерактивный режим
        private void ReportAboutBadlyLinkedPersons_Interactive()
        {
            var dBadPersons = GetBadPersons();
            ImUsePersonDict dLinking = fUseLinking;
            var dMessageText = BuildBadlyLinkedPersonsText(dBadPersons);
            // The form may return a different linking choice through dLinking; it is stored in
            // fUseLinking for the loading pass.
            var dContinue = PfrBadLinkingForm.Execute(fRequireLinking, dBadPersons, dMessageText, out dLinking);
            // Refusing the form stops the run as a critical error, so nothing is cleared or
            // loaded.
            if (!dContinue)
                throw CriticalError("Пользователь отказался от дальнейшей загрузки документа.");
            LogBadlyLinkedPersons(dBadPersons);
            // Records the user's choice as a warning; any other value adds nothing.
            switch (dLinking)
            {
                case ImUsePersonDict.DontLoadNonLinked:
                    fImUnit.CommonErrors.Add(ErrorLevel.Warning, "Пользователь принял решение продолжить загрузку документа. Часть сведений загружена не будет.");
                    break;
                case ImUsePersonDict.DontLinkNonLinked:
                    fImUnit.CommonErrors.Add(ErrorLevel.Warning, "Пользователь принял решение продолжить загрузку документа. Все сведения будут загружены как есть, но проблемные сведения не будут связаны со справочником сотрудников налогоплательщика.");
                    break;
                case ImUsePersonDict.DontLinkAll:
                    fImUnit.CommonErrors.Add(ErrorLevel.Warning, "Пользователь принял решение продолжить загрузку документа. Все сведения будут загружены без связанывания со справочником сотрудников налогоплательщика.");
                    break;
                default:break;
            }
            fUseLinking = dLinking;
        }

        // Сообщает о проблемах при связывании сотрудников - автоматический режим штатного обменщика
        private void ReportAboutBadlyLinkedPersons_Silent()
        {
            // The bad persons are logged before the mode is applied, so even a cancelled run keeps
            // the details.
            var dBadPersons = GetBadPersons();
            LogBadlyLinkedPersons(dBadPersons);
            switch (fUseLinking)
            {
                case ImUsePersonDict.DontLoadNonLinked:
                    fImUnit.CommonErrors.Add(ErrorLevel.Warning, "Внимание! Согласно выбранным настройкам, часть сведений, имеющих проблемы связывания со справочником сотрудников, загружена не будет.");
                    break;
                case ImUsePersonDict.DontLinkNonLinked:
                    fImUnit.CommonErrors.Add(ErrorLevel.Warning, "Согласно выбранным настройкам, все сведения будут загружены как есть, но проблемные сведения не будут связаны со справочником сотрудников налогоплательщика.");
                    break;
                case ImUsePersonDict.DontLinkAll:
                    fImUnit.CommonErrors.Add(ErrorLevel.Warning, "Согласно выбранным настройкам, все сведения будут загружены без связанывания со справочником сотрудников налогоплательщика.");
                    break;
                // With CancelOnBadLinking any bad person stops the import as a critical error
                // before the document is touched.
                case ImUsePersonDict.CancelOnBadLinking:
                    throw CriticalError("Имеются проблемы связывания со справочником сотрудников. Согласно выбранным настройкам, загрузка документа не производится.");
            }
        }

        // Протоколирует информацию о проблемных сотрудниках
        private void LogBadlyLinkedPersons(List<ImPfrPerson> aBadPersons)
        {
            // An empty list adds nothing; otherwise one summary warning is followed by the
            // persons' messages.
            int dTotalCount = aBadPersons.Count;
            if (dTotalCount == 0)
                return;
            if (dTotalCount == 1)
                fImUnit.CommonErrors.Add(ErrorLevel.Warning, "В загружаемых сведениях имеется 1 сотрудник, сведения по которому не удаётся связать со справочником сотрудников из-за наличия неоднозначностей в импортируемых сведениях и уже имеющихся сведениях в базе данных.");
            else
                fImUnit.CommonErrors.Add(ErrorLevel.Warning, "В загружаемых сведениях имеется " + dTotalCount.ToStringWithUnit("сотрудник", "сотрудника", "сотрудников") + ", сведения по которым не удаётся связать со справочником сотрудников из-за наличия неоднозначностей в импортируемых сведениях и уже имеющихся сведениях в базе данных.");
            // At most 200 messages are logged. For example, 250 bad persons give the summary, 200
            // messages and one limit note, 202 warnings in total.
            int n = 0;
            foreach (var dImPerson in aBadPersons)
            {
                n++;
                if (n <= 200)
                    fImUnit.CommonErrors.Add(ErrorLevel.Warning, dImPerson.BadMessage);
                else
                {
                    fImUnit.CommonErrors.Add(ErrorLevel.Warning, "Подробная информация по проблемным сотрудникам ограничена 200 записями.");
                    break;
                }
            }
        }

        // Создает сообщение о проблемных сотрудниках
        private string BuildBadlyLinkedPersonsText(List<ImPfrPerson> aBadPersons)
        {
            // Builds the same text as LogBadlyLinkedPersons for the dialog, with a blank line
            // after each entry and the same 200-entry limit.
            int dTotalCount = aBadPersons.Count;
            if (dTotalCount == 0)
                return "";
            var dRes = new StringBuilder();
            if (dTotalCount == 1)
            {
                dRes.AppendLine("В загружаемых сведениях имеется 1 сотрудник, сведения по которому не удаётся связать со справочником сотрудников из-за наличия неоднозначностей в импортируемых сведениях и уже имеющихся сведениях в базе данных.");
                dRes.AppendLine();
            }
            else
            {
                dRes.AppendLine("В загружаемых сведениях имеется " + dTotalCount.ToStringWithUnit("сотрудник", "сотрудника", "сотрудников") + ", сведения по которым не удаётся связать со справочником сотрудников из-за наличия неоднозначностей в импортируемых сведениях и уже имеющихся сведениях в базе данных.");
                dRes.AppendLine();
            }
            int n = 0;
            foreach (var dImPerson in aBadPersons)
            {
                n++;
                if (n <= 200)
                {
                    dRes.AppendLine(dImPerson.BadMessage);
                    dRes.AppendLine();
                }
                else
                {
                    dRes.AppendLine("Подробная информация по проблемным сотрудникам ограничена 200 записями.");
                    dRes.AppendLine();
                    break;
                }
            }
            return dRes.ToString();
        }
        #endregion

        #region Поиск и сохранение имеющихся сведений
        //--------------------------------------------------------------------------------------
        /// <summary>
        /// Регистрирует persона в файле и отмечает как сохраненную,
        /// возвращается сохраняемая или найденная с тем же СНИЛС/ИНН.
        /// </summary>
        //--------------------------------------------------------------------------------------
        protected bool FindAndSaveImportedPerson_Old(ref ImPfrPerson aPerson)
        {
            // Older lookup by FIO and IsEqualTo instead of by bookmark; a miss is written directly
            // to fImFile, which must not be null.
            var dKeyFio = FioKey(aPerson.Surname, aPerson.Name, aPerson.Patronymic);
            var dSameList = fImPersonsByFio.GetValues(dKeyFio);
            ImPfrPerson dSameFoundPerson = null;
            foreach (var dSame in dSameList)
                if (aPerson.IsEqualTo(dSame))
                {
                    dSameFoundPerson = dSame;
                    break;
                }
            if (dSameFoundPerson == null)
            {
                fImFile.Errors.Add(ErrorLevel.Error, "Сведения по [" + Stuff.Fio(aPerson.Surname, aPerson.Name, aPerson.Patronymic) + "]: сотрудник не найден при повторном поиске.");
                return false;
            }
            // The caller's reference is replaced by the canonical person, even when it is bad and
            // false is returned.
            aPerson = dSameFoundPerson;
            if (dSameFoundPerson.IsBad)
                return false;
            // IsSaved makes the database write happen once per person. Create makes a new record
            // and clears the action; any other action, AnotherLink included, goes to
            // EnrichExistingPerson.
            if (!dSameFoundPerson.IsSaved)
            {
                if (dSameFoundPerson.CreateAction == EnImPersonAction.Create)
                {
                    dSameFoundPerson.Candidate2 = CreateNewPerson(dSameFoundPerson);
                    dSameFoundPerson.CreateAction = EnImPersonAction.None;
                }
                else
                    EnrichExistingPerson(dSameFoundPerson);
                dSameFoundPerson.IsSaved = true;
            }
            return true;
        }

        //--------------------------------------------------------------------------------------
        /// <summary>
        /// Регистрирует persона в файле и отмечает как сохраненную,
        /// возвращается сохраняемая или найденная с тем же СНИЛС/ИНН.
        /// </summary>
        //--------------------------------------------------------------------------------------
        protected bool FindAndSaveImportedPerson(string aBookmark, out ImPfrPerson rPerson)
        {
            // Builds the same combined key as RegisterImportedPerson, so fCurrFileBookmark must
            // hold the value it had in the first pass.
            ImPfrPerson dSameFoundPerson = null;
            aBookmark = aBookmark + "|" + fCurrFileBookmark;
            if (!fImPersonsByBookmark.TryGetValue(aBookmark, out dSameFoundPerson))
            {
                fImFile.Errors.Add(ErrorLevel.Error, "Сведения по bookmark=[" + aBookmark + "]: сотрудник не найден при повторном поиске.");
                rPerson = null;
                return false;
            }
            // rPerson is set even for a bad person, but false tells the caller not to use it.
            rPerson = dSameFoundPerson;
            if (dSameFoundPerson.IsBad)
                return false;
            // The first call per person does the database work: None updates the linked record,
            // Create makes a new record and clears the action, AnotherLink works on the target
            // person instead.
            if (!dSameFoundPerson.IsSaved)
            {
                var dAction = dSameFoundPerson.CreateAction;
                switch (dAction)
                {
                    case EnImPersonAction.None:
                        EnrichExistingPerson(dSameFoundPerson);
                        break;
                    case EnImPersonAction.Create:
                        dSameFoundPerson.Candidate2 = CreateNewPerson(dSameFoundPerson);
                        dSameFoundPerson.CreateAction = EnImPersonAction.None;
                        break;
                    case EnImPersonAction.AnotherLink:
                        // The target is saved once as well; a target that is itself AnotherLink is
                        // reported as a recursive link and false is returned.
                        rPerson = dSameFoundPerson.AnotherPerson;
                        if (rPerson == null)
                            return false;
                        if (!rPerson.IsSaved)
                        {
                            switch (rPerson.CreateAction)
                            {
                                case EnImPersonAction.None:
                                    EnrichExistingPerson(rPerson);
                                    break;
                                case EnImPersonAction.Create:
                                    rPerson.Candidate2 = CreateNewPerson(rPerson);
                                    rPerson.CreateAction = EnImPersonAction.None;
                                    break;
                                case EnImPersonAction.AnotherLink:
                                    fImFile.Errors.Add(ErrorLevel.Error, "Сведения по bookmark=[" + aBookmark + "]: рекурсивная ссылка при повторном поиске.");
                                    rPerson = null;
                                    return false;
                            }
                            rPerson.IsSaved = true;
                        }
                        break;
                }
                // Both this person and, for AnotherLink, its target are marked saved, so later
                // calls skip the database work.
                dSameFoundPerson.IsSaved = true;
            }
            else if (dSameFoundPerson.CreateAction == EnImPersonAction.AnotherLink)
            {
                // Later calls for an AnotherLink person return its target again without saving.
                rPerson = dSameFoundPerson.AnotherPerson;
                if (rPerson == null)
                    return false;
            }
            return true;
        }

        // Добавляет новую персону
        private FoundPfrPerson2 CreateNewPerson(ImPfrPerson aImPerson)
        {
            // Это экземпляр для загрузки записи
            TrPfrPerson dRecord = new TrPfrPerson(fEmployerID);
            // Заполнен реквизитами импортируемой сотрудника
            aImPerson.SaveToRecord(dRecord);
            // Следует нудо признать, что все реквизиты заполнены
            dRecord.MarkAllChanged(true);
            // Записать в базу данных
            Guid dNewPersonID = WcfPfrPersonQueries.SavePfrPerson_Solo(dRecord, false);
            // Вернуть описание с ID
            var dRetVal = new FoundPfrPerson2()
            {
                ID = dNewPersonID,
                Surname = dRecord.Surname,
                Name = dRecord.Name,
                Patronymic = dRecord.Patronymic,
                Inn = dRecord.Inn,
                Snils = dRecord.Snils,
                PassportCertType = dRecord.Passport != null ? dRecord.Passport.PassportTypeId.Denull() : 0,
                PassportSeries = dRecord.Passport != null ? dRecord.Passport.Series : null,
                PassportNumber = dRecord.Passport != null ? dRecord.Passport.Number : null,
            };
            // The record is built for fEmployerID, every field is marked changed so all are
            // written, and the returned description carries the new ID; passport fields are 0 or
            // null when the record has no passport.
            return dRetVal;
        }

        //--------------------------------------------------------------------------------------
        /// <summary>
        /// Обогащает имеющуюся запись сведениями о сотруднике
        /// </summary>
        //--------------------------------------------------------------------------------------
        private void EnrichExistingPerson(ImPfrPerson aImPerson)
        {
            // Only a person linked to a record with a non-empty ID is updated. The record is
            // copied before EnrichRecord and saved only when PopAndMarkChanges reports a change;
            // the saved ID is stored back into Candidate2.
            if (aImPerson.Candidate2 != null && !aImPerson.Candidate2.ID.IsEmpty())
            {
                var dRecord = TrPfrPerson.LoadRecord(aImPerson.Candidate2.ID, true, true);
                if (dRecord == null)
                    return;
                dRecord.PushCopy();
                aImPerson.EnrichRecord(dRecord);
                if (dRecord.PopAndMarkChanges())
                {
                    var dPersonID = dRecord.Save(true);
                    aImPerson.Candidate2.ID = dPersonID;
                }
            }
        }
        #endregion
    }
}
