/*
 * Reads an XML exchange file into a cell storage, checks it against the target document, and
 * writes the cells into that document. A caller either runs ImportFileToDocument in one pass, or
 * calls ImportFileToMemory and later SaveImportedDataToDocAndFinalize or BreakAndFinalize. Between
 * those calls the instance fields hold the cell storage, the formula calculator, the result
 * records and the main template. ImportFileToStorage loads the exchange template and hands the
 * file to a scan-based or DOM-based engine, which receives this importer. When the calculator asks
 * for a child file, OnFileLoad builds a SubFileContext and a second importer that fills the same
 * cells and subjects. Exchange, XML and IO exceptions are turned into entries in error lists
 * instead of being passed on.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Common = DrasaVex.Client.Main.Common.Records;
using System.Xml;
using DrasaVex.Enums;
using DrasaVex.CoreLib;
using DrasaVex.Domain.QueryRecords.Solver;
using DrasaVex.Domain.Enums;
using DrasaVex.Client.Solver;
using DrasaVex.Client.Main.Export.Cells;
using DrasaVex.Client.UserInterface;
using DrasaVex.Client.Main.Export.Formula;
using DrasaVex.Client.Main.Export.Import;
using DrasaVex.Client.Main.Export.Recognizing;

namespace DrasaVex.Client.Main.Export.KprImport
    {
    /// <summary>
    /// Keeps the state of one import in its fields, so an instance handles one file at a time. A
    /// child file gets a new instance in OnFileLoad, and that instance rebinds its fields to the
    /// parent's state.
    /// </summary>
    internal class KprImporter : IKprImporter
        {
        /// <summary>
        /// Cells read from the file. InitMainFileImport replaces this with a new storage.
        /// ImportSubFile points it at the parent's storage, so child-file cells end up next to the
        /// main file's cells.
        /// </summary>
        ImpCellsStorage fCells;
        internal ImpCellsStorage Cells
            {
            get { return fCells; }
            }

        /// <summary>
        /// Recreated for every import over fCells. Its callbacks are routed into this instance by
        /// AttachHandlers.
        /// </summary>
        FormulaCalculator fCalculator = null;
        ImportResult fCurrentResult = null;     //  текущие результаты загрузки
        ImportedUnit fCurrentImUnit = null;     //  элемент результатов загрузки, соответствующий текущему документу
        ImportedFile fCurrentImFile = null;     //  файл, загружаемый в настоящий момент
        /// <summary>
        /// Recognition data of the main file. It is null while a child file is imported, and the
        /// engines receive it as it stands.
        /// </summary>
        RecognizedData fRData = null;
        /// <summary>
        /// Loaded in InitMainFileImport or borrowed from the parent context. FinalizeFileImport
        /// clears it, so a save that needs it must run before finalizing.
        /// </summary>
        MainTemplate fMainTemplate = null;

        /// <summary>
        /// Set only while an engine is reading. LogReadError and LogFormatError use it to add an
        /// XML position, and OnExternalValueNeed uses it to answer "occurs".
        /// </summary>
        ImportBase fImportEngine = null;
        /// <summary>
        /// Progress block of the current call. ImportFileToDocument sets it and clears it, and
        /// ImportSubFile takes it from the parent context.
        /// </summary>
        IProgressBlock fProgress = null;

        #region реализация интерфейса выгрузки

        /// <summary>
        /// Runs the whole pipeline in this order: initialise, check the template, read the file,
        /// check the period, apply the solver limits, then save. rSilentExit becomes true only when
        /// the user declines the period question or the truncation question; then nothing is saved
        /// and no error is recorded. A period that cannot be determined throws a critical error
        /// instead, which is caught below.
        /// </summary>
        public void ImportFileToDocument(Common.Records.DocSlot aDoc, ImportedFile aImFile, RecognizedData aRData, IProgressBlock aProgress, out bool rSilentExit)
            {
            rSilentExit = false;

            // Guarantees a progress block, so the later SubCaption and Position writes have a
            // non-null target.
            ProgressManager.EnsureProgressPresent(ref aProgress);
            fProgress = aProgress;
            fProgress.SetAppearance(true, -1, 1);
            fProgress.SubCaption = "";
            // Position moves from 0 to 1 only on the success path, after the save.
            fProgress.Position = 0;
            // Exchange critical, XML and IO failures are recorded against the current file at
            // Error level. An exchange fatal error is recorded at Critical level in the whole
            // result's CommonErrors. Other exception types pass through after the finally block
            // runs.
            try
                {
                // Must run first. It creates fCurrentImUnit.Doc, which the next line uses. It also
                // assigns fCurrentImFile and fCurrentResult before it loads the main template, so
                // a template failure thrown inside it still finds the lists the catch blocks write
                // to.
                InitMainFileImport(aImFile, aRData);

                // Links the target document to the ImportedDocument that InitMainFileImport has
                // just created.
                fCurrentImUnit.Doc.Doc = aDoc;

                //  проверка соответствия шаблонов
                EnsureTemplateMatching(aDoc, aRData);

                //  выполнение основной загрузки до чтения сведений о периоде в файл
                IntImportFileToMemory(aImFile, aRData);

                //  проверка соответствия периода документа
                if (!CheckPeriodMatching(aDoc, fCurrentImUnit.Doc.Subjects.Doc.Period))
                    {
                    // The user answered No to the period question. The method returns without
                    // saving and without adding an error.
                    rSilentExit = true;
                    return;
                    }

                //  проверка и ограничения решателя
                if (!ApplySolvLimitations(aDoc, true))
                    {
                    // The user declined to continue after the licence truncation. The cells have
                    // already been cut, but nothing is written.
                    rSilentExit = true;
                    return;
                    }

                //  сохранение содержимого во временную таблицу БД
                fProgress.SubCaption = "Сохранение загруженных данных ...";
                // The save runs only after every check has passed. A failure here leaves
                // IsImported false.
                SaveCellsToDataBase(aDoc.ID, fMainTemplate);

                // This flag is set only on the success path. Every failure path leaves it false.
                fCurrentImUnit.IsImported = true;
                fProgress.SubCaption = "";
                fProgress.Position = 1;
                }
            catch (ExchangeCriticalErrorException e)
                {
                //  критические ошибки
                fCurrentImFile.Errors.Add(ErrorLevel.Error, e.Message, aImFile.FileName);
                }
            catch(ExchangeFatalErrorException e)
                {
                //  критическая ошибка загрузки в целом
                fCurrentResult.CommonErrors.Add(ErrorLevel.Critical, e.Message, aImFile.FileName);
                }
            catch (XmlException e)
                {
                //  ошибка XML-парсера
                fCurrentImFile.Errors.Add(ErrorLevel.Error, "Ошибка формата XML, строка " + e.LineNumber + ", позиция " + e.LinePosition + ": " + e.Message,
                    aImFile.FileName);
                }
            catch (IOException e)
                {
                fCurrentImFile.Errors.Add(ErrorLevel.Error, "Ошибка при чтении файла: " + Stuff.EndWith(e.Message, "."),
                    aImFile.FileName);
                }
            finally
                {
                // Runs on every path, so the calculator handlers never stay attached. Resetting
                // fProgress stops a later call on this instance from writing into this caller's
                // progress block.
                FinalizeFileImport();
                fProgress = null;
                }
            }

        /// <summary>
        /// First half of a two-step import. It only reads the file into fCells; it does no
        /// template, period or limit checks and does not save. It also does not finalize, so
        /// SaveImportedDataToDocAndFinalize or BreakAndFinalize must follow to detach the
        /// calculator handlers.
        /// </summary>
        public void ImportFileToMemory(ImportedFile aImFile, RecognizedData aRData)
            {
            try
                {
                // The catch blocks below map exceptions the same way as in ImportFileToDocument.
                InitMainFileImport(aImFile, aRData);
                IntImportFileToMemory(aImFile, aRData);
                }
            catch (ExchangeCriticalErrorException e)
                {
                //  критические ошибки
                fCurrentImFile.Errors.Add(ErrorLevel.Error, e.Message, aImFile.FileName);
                }
            catch (ExchangeFatalErrorException e)
                {
                //  критическая ошибка загрузки в целом
                fCurrentResult.CommonErrors.Add(ErrorLevel.Critical, e.Message, aImFile.FileName);
                }
            catch (XmlException e)
                {
                //  ошибка XML-парсера
                fCurrentImFile.Errors.Add(ErrorLevel.Error, "Ошибка формата XML, строка " + e.LineNumber + ", позиция " + e.LinePosition + ": " + e.Message,
                    aImFile.FileName);
                }
            catch (IOException e)
                {
                fCurrentImFile.Errors.Add(ErrorLevel.Error, "Ошибка при чтении файла: " + Stuff.EndWith(e.Message, "."),
                    aImFile.FileName);
                }
            }

        /// <summary>
        /// Builds the recognition data from plain numbers, marks the engine as Kpr, and passes the
        /// optional schema on to the reading engine.
        /// </summary>
        internal void ImportFileToMemory(ImportedFile aImFile, int aExchangeTemplateNum, int aMainTemplateNum, string aSchema = null)
            {
            //  подготовим вспомогательную информацию
            RecognizedData dRData = new RecognizedData()
                {
                ExchangeTemplateNum = aExchangeTemplateNum,
                MainTemplateNum = aMainTemplateNum,
                ImportEngine = EnImportEngine.Kpr,
                Schema = aSchema
                };

            ImportFileToMemory(aImFile, dRData);
            }

        /// <summary>
        /// Completes an import started by ImportFileToMemory on this same instance. It saves fCells
        /// with fMainTemplate, so it must run before BreakAndFinalize or any other finalize clears
        /// that template.
        /// </summary>
        public void SaveImportedDataToDocAndFinalize(Common.Records.DocSlot aDoc, ImportedFile aImFile)
            {
            try
                {
                //  сохранение содержимого во временную таблицу БД
                SaveCellsToDataBase(aDoc.ID, fMainTemplate);
                // The document is linked and IsImported is set only after the save returns. A
                // failed save leaves the unit marked as not imported.
                fCurrentImUnit.Doc.Doc = aDoc;
                fCurrentImUnit.IsImported = true;
                }
            catch (ExchangeCriticalErrorException e)
                {
                //  критические ошибки
                fCurrentImFile.Errors.Add(ErrorLevel.Error, e.Message, aImFile.FileName);
                }
            catch (ExchangeFatalErrorException e)
                {
                //  критическая ошибка загрузки в целом
                fCurrentResult.CommonErrors.Add(ErrorLevel.Critical, e.Message, aImFile.FileName);
                }
            catch (XmlException e)
                {
                //  ошибка XML-парсера
                fCurrentImFile.Errors.Add(ErrorLevel.Error, "Ошибка формата XML, строка " + e.LineNumber + ", позиция " + e.LinePosition + ": " + e.Message,
                    aImFile.FileName);
                }
            catch (IOException e)
                {
                fCurrentImFile.Errors.Add(ErrorLevel.Error, "Ошибка при чтении файла: " + Stuff.EndWith(e.Message, "."),
                    aImFile.FileName);
                }
            finally
                {
                FinalizeFileImport();
                }
            }

        /// <summary>
        /// A static variant that uses none of the instance state. It loads the main template by
        /// number, saves the given cells, and then links the document to the file's parent unit. A
        /// fatal error goes to the parent unit's CommonErrors, or to the file's own Errors when
        /// there is no parent.
        /// </summary>
        public static void SaveImportedData(Common.Records.DocSlot aDoc, ImpCellsStorage aCells, ImportedFile aImFile, int aMainTemplateNum)
            {
            try
                {
                //  сохранение содержимого во временную таблицу БД
                MainTemplate dMainTemplate = LoadMainTemplate(aMainTemplateNum);
                SaveCellsToDataBase(aDoc.ID, aCells, dMainTemplate);
                // Without a parent unit or a document, the unit update is skipped and only the
                // cells are written.
                if (aImFile.Parent != null && aDoc != null)
                    {
                    // For a file whose unit has no ImportedDocument yet, one is created first, so
                    // the next line has something to link the document to.
                    if (aImFile.Parent.Doc == null)
                        {
                        //  если новый документ, то его нужно создать
                        aImFile.Parent.CreateDocWithSubjects();
                        }
                    aImFile.Parent.Doc.Doc = aDoc;
                    aImFile.Parent.IsImported = true;
                    }
                }
            catch (ExchangeCriticalErrorException e)
                {
                //  критические ошибки
                aImFile.Errors.Add(ErrorLevel.Error, e.Message, aImFile.FileName);
                }
            catch (ExchangeFatalErrorException e)
                {
                //  критическая ошибка загрузки в целом
                if (aImFile.Parent != null)
                    aImFile.Parent.CommonErrors.Add(ErrorLevel.Critical, e.Message, aImFile.FileName);
                else
                    aImFile.Errors.Add(ErrorLevel.Critical, e.Message, aImFile.FileName);
                }
            catch (XmlException e)
                {
                //  ошибка XML-парсера
                aImFile.Errors.Add(ErrorLevel.Error, "Ошибка формата XML, строка " + e.LineNumber + ", позиция " + e.LinePosition + ": " + e.Message,
                    aImFile.FileName);
                }
            catch (IOException e)
                {
                aImFile.Errors.Add(ErrorLevel.Error, "Ошибка при чтении файла: " + Stuff.EndWith(e.Message, "."),
                    aImFile.FileName);
                }
            }


        /// <summary>
        /// Ends an in-memory import without saving. It detaches the handlers and drops the main
        /// template, but fCells stays readable through Cells.
        /// </summary>
        public void BreakAndFinalize()
            {
            FinalizeFileImport();
            }
        #endregion

        /// <summary>
        /// Starts each main-file import from a new storage and a new calculator, so cells from an
        /// earlier import on this instance are dropped. It dereferences aImFile.Parent and
        /// aImFile.Parent.Parent, so the file must already belong to a unit inside a result.
        /// </summary>
        void InitMainFileImport(ImportedFile aImFile, RecognizedData aRData)
            {
            //  инициализация хранилища ячеек
            fCells = new ImpCellsStorage();

            //  инициализация калькулятора
            fCalculator = FormulaCalculator.CreateForKprImport(fCells);
            // Routes the calculator's file-name, logging, external-value and child-file requests
            // into this importer.
            AttachHandlers(fCalculator);
            fCalculator.MultiFilesIndex = 0;

            fCurrentResult = aImFile.Parent.Parent;
            fCurrentImUnit = aImFile.Parent;
            fCurrentImFile = aImFile;

            //  в рамках элемента результатов загрузки создать элемент, соответствующий текущему документу
            fCurrentImUnit.Doc = new ImportedDocument(fCurrentImUnit);
            // The unit's document shares the calculator's subjects object. As the engine fills the
            // subjects, ImportFileToDocument can read the imported period from
            // fCurrentImUnit.Doc.Subjects.Doc.Period.
            fCurrentImUnit.Doc.Subjects = fCalculator.Subjects;

            // Records both template numbers on the imported document's subjects.
            fCurrentImUnit.Doc.Subjects.Doc.MainTemplateNum = aRData.MainTemplateNum;
            fCurrentImUnit.Doc.Subjects.Doc.ExchangeTemplateNum = aRData.ExchangeTemplateNum;

            fRData = aRData;

            //  в любом случае, шаблон отчетной формы должен быть корректным
            fMainTemplate = LoadMainTemplate(aRData.MainTemplateNum);
            // The calculator gets the same template that SaveCellsToDataBase later writes with.
            fCalculator.MainTemplate = fMainTemplate;
            }

        /// <summary>
        /// Detaches the calculator handlers and drops the borrowed or loaded template. fCells and
        /// the result references stay as they are.
        /// </summary>
        void FinalizeFileImport()
            {
            if (fCalculator != null)
                DetachHandlers(fCalculator);

            fMainTemplate = null;       // внешнее владение (из-за подфайлов)
            }

        /// <summary>
        /// Reads the file named by fCurrentImFile, which InitMainFileImport set, using the exchange
        /// template and schema from the recognition data.
        /// </summary>
        void IntImportFileToMemory(ImportedFile aImFile, RecognizedData aRData)
            {
            ImportFileToStorage(fCurrentImFile.FileName, aRData.ExchangeTemplateNum, aRData.Schema);
            }

        /// <summary>
        /// Runs on a new importer that OnFileLoad creates. It reads a child file into the parent's
        /// cells and subjects, and records errors on a new SubFile entry of the parent unit. The
        /// failure text is also returned in rCriticalErrorText so that the parent can stop its own
        /// import.
        /// </summary>
        internal void ImportSubFile(string aFileName, int aExchangeTemplateNum, SubFileContext aParentContext,
            out string rCriticalErrorText)
            {
            rCriticalErrorText = null;

            /*
            Внимание! Нельзя просто вызывать ImportFileToMemory() (в том числе и через вспомогательные wrapper-функции),
            так как они инициализируют свои переменные (fCalculator и пр.) заново! В случае с подфайлами эти пере-
            менные должны использоваться из родительского контекста.
            */

            //  перебиндить некоторые переменные импортера на контекст родительского файла
            fCells = aParentContext.Cells;
            // A new calculator is built over the parent's cells. Its Subjects are replaced by the
            // parent's below, so values are written into the same subject set as the main file.
            fCalculator = FormulaCalculator.CreateForKprImport(fCells);
            AttachHandlers(fCalculator);
            fCalculator.MultiFilesIndex = 0;

            fCurrentResult = aParentContext.Results;
            fCurrentImUnit = aParentContext.ImUnit;
            // The child file gets its own entry in the unit, so its errors are listed apart from
            // those of the main file.
            fCurrentImFile = fCurrentImUnit.AddFile(aFileName, EnImportedFileType.SubFile);

            //  в рамках элемента результатов загрузки создать элемент, соответствующий текущему документу
            fCurrentImUnit.Doc = aParentContext.ImUnit.Doc;
            fCalculator.Subjects  = aParentContext.Subjects;
            fCalculator.MainTemplate = aParentContext.MainTemplate;
            fMainTemplate = aParentContext.MainTemplate;
            fProgress = aParentContext.Progress;
            // A child file has no recognition data. Its engine receives null, and no schema is
            // passed to ImportFileToStorage below.
            fRData = null;

            //  создание прогресса
            ProgressManager.EnsureProgressPresent(ref fProgress);
            // Uses the progress block taken from the context, or a new one when the context has
            // none.
            fProgress.SetAppearance(true, 1, 1);
            fProgress.Caption = "Загрузка дополнительного файла ...";

            //  дальше наступает стандартная фаза
            try
                {
                ImportFileToStorage(fCurrentImFile.FileName, aExchangeTemplateNum);
                }
            catch (ExchangeCriticalErrorException e)
                {
                //  критические ошибки
                fCurrentImFile.Errors.Add(ErrorLevel.Error, e.Message, aFileName);
                // Each catch both records the error and returns its text, so the parent can report
                // which child failed and abort.
                rCriticalErrorText = e.Message;
                }
            catch (ExchangeFatalErrorException e)
                {
                //  критическая ошибка загрузки в целом
                fCurrentResult.CommonErrors.Add(ErrorLevel.Critical, e.Message, aFileName);
                rCriticalErrorText = e.Message;
                }
            catch (XmlException e)
                {
                //  ошибка XML-парсера
                string dCriticalError = "Ошибка формата XML, строка " + e.LineNumber + ", позиция " + e.LinePosition + ": " + e.Message;
                fCurrentImFile.Errors.Add(ErrorLevel.Error, dCriticalError, aFileName);
                rCriticalErrorText = dCriticalError;
                }
            catch (IOException e)
                {
                string dCriticalError = "Ошибка при чтении файла: " + Stuff.EndWith(e.Message, ".");
                fCurrentImFile.Errors.Add(ErrorLevel.Error, dCriticalError, aFileName);
                rCriticalErrorText = dCriticalError;
                }
            finally
                {
                //  отключение обработчиков калькулятора
                DetachHandlers(fCalculator);

                //  очистить внешнюю ссылку (шаблон NBC-отчетной формы не создавался в данном файле)
                fMainTemplate = null;
                }

            //  очистить внешнюю ссылку (шаблон NBC-отчетной формы не создавался в данном файле)
            fMainTemplate = null;
            }

        /// <summary>
        /// Clears the field before loading. If the load throws, fMainTemplate is then null rather
        /// than still holding the previous template.
        /// </summary>
        void LoadCurrentMainTemplate(int aMainTemplateNum)
            {
            fMainTemplate = null;
            fMainTemplate = LoadMainTemplate(aMainTemplateNum);
            }

        /// <summary>
        /// Checks that the file opens for reading, loads the exchange template, and picks the
        /// reading engine from the template's ImportMethod. Any other method value falls back to
        /// ExchangeTemplate.cDefaultImportMethod.
        /// </summary>
        void ImportFileToStorage(string aFileName, int aExchangeTemplateNum, string aRecognizedSchema = null)
            {
            //  перед всяким обработкой данных, проверить корректность имени файла вручную, отреагировать в случае проблемы
            string dResultErrorMessage;
            // The file check comes before any template work, so a bad path is reported with the
            // file name as a critical error.
            if (!Stuff.TryOpenFile(aFileName, out dResultErrorMessage, FileMode.Open, FileAccess.Read, FileShare.Read))
                throw CriticalError("Ошибка открытия файла " + aFileName + ": " + Stuff.EndWith(dResultErrorMessage, "."));

            //  загрузка шаблона
            ExchangeTemplate dET = LoadExportTemplate(aExchangeTemplateNum);

            //  выбор метода загрузки шаблона
            switch (dET.ImportMethod)
                {
                case KprImportMethod.Scan:
                    ImportByScanEngine(aFileName, dET, aRecognizedSchema);
                    break;

                case KprImportMethod.Dom:
                    ImportByDomEngine(aFileName, dET, aRecognizedSchema);
                    break;

                default:
                    switch (ExchangeTemplate.cDefaultImportMethod)
                        {
                        case KprImportMethod.Scan:
                            ImportByScanEngine(aFileName, dET, aRecognizedSchema);
                            break;

                        case KprImportMethod.Dom:
                            ImportByDomEngine(aFileName, dET, aRecognizedSchema);
                            break;
                        }
                    break;
                }
            }

        /// <summary>
        /// The scan engine receives this importer and the shared state. fImportEngine points to it
        /// only while it reads, so errors logged during the read can carry an XML position.
        /// </summary>
        void ImportByScanEngine(string aFileName, ExchangeTemplate aET, string aRecognizedSchema = null)
            {
            //  новый улучшенный алгоритм
            ScanImport dEngine = new ScanImport(this, fCells, fCalculator, fCurrentResult, fCurrentImFile, fRData, fMainTemplate);

            //  подключить ссылку на импортер, чтобы достать оттуда информацию о ошибках чтения XML
            fImportEngine = dEngine;

            dEngine.ImportFileToStorage(aFileName, aET, aRecognizedSchema);

            //  отключить ссылку на импортер, так как больше не понадобится
            fImportEngine = null;
            }

        /// <summary>
        /// Works like ImportByScanEngine, except that the DOM engine also receives the current
        /// progress block.
        /// </summary>
        void ImportByDomEngine(string aFileName, ExchangeTemplate aET, string aRecognizedSchema = null)
            {
            //  старый алгоритм
            DomImport dEngine = new DomImport(this, fCells, fCalculator, fCurrentResult, fCurrentImFile, fRData, fMainTemplate);

            //  подключить ссылку на импортер, чтобы достать оттуда информацию о ошибках чтения XML
            fImportEngine = dEngine;

            dEngine.ImportFileToStorage(aFileName, aET, aRecognizedSchema, fProgress);

            //  отключить ссылку на импортер, так как больше не понадобится
            fImportEngine = null;
            }

        /// <summary>
        /// Resolves the template's file name through TemplateProvider. A null or empty name becomes
        /// a critical error that names the template number.
        /// </summary>
        ExchangeTemplate LoadExportTemplate(int aTemplateNum)
            {
            // получить имя шаблона выгрузки, если ошибка - вызвать критическую ошибку загрузки
            string dFileName = TemplateProvider.GetExportTemplateFileName(aTemplateNum);
            if (Stuff.IsNullOrEmpty(dFileName))
                throw CriticalError("Ошибка получения шаблона выгрузки номер " + aTemplateNum + ".");

            return LoadExportTemplateFile(dFileName);
            }

        /// <summary>
        /// OnFileLoad uses this check before it creates a child importer, so an unknown child
        /// format is reported as a message instead of a thrown error.
        /// </summary>
        bool IsExportTemplateExist(int aTemplateNum)
            {
            return TemplateProvider.IsExportTemplateExists(aTemplateNum);
            }

        /// <summary>
        /// Template errors are thrown again as critical errors carrying the full message. Any other
        /// exception type passes through unchanged.
        /// </summary>
        ExchangeTemplate LoadExportTemplateFile(string aFileName)
            {
            ExchangeTemplate dET = new ExchangeTemplate();

            try
                {
                dET.LoadFromFile(aFileName);
                }

            // обработка ошибок чтения шаблона выгрузки.
            catch (ExportTempateErrorException e)
                {
                // если была ошибка выгрузки, сгенерировать её еще раз как критическую ошибку.
                throw CriticalError(e.FullErrorMessage());
                }

            return dET;
            }

        /// <summary>
        /// Static so that SaveImportedData can use it without an instance. A null result becomes a
        /// critical error that includes the provider's message.
        /// </summary>
        static MainTemplate LoadMainTemplate(int aTemplateNum)
            {
            string dErrorMessage;
            MainTemplate dMainTemplate = TemplateProvider.GetMainTemplate(aTemplateNum, out dErrorMessage);
            if (dMainTemplate == null)
                throw CriticalError("Ошибка описания отчетной формы: " + dErrorMessage);

            return dMainTemplate;
            }

        /// <summary>
        /// Turns a failed template comparison into a critical error with the message from
        /// CompareTemplates.
        /// </summary>
        void EnsureTemplateMatching(Common.Records.DocSlot aDoc, RecognizedData dRData)
            {
            string dErrorMessage;
            if (!CompareTemplates(aDoc, dRData, out dErrorMessage))
                throw CriticalError(dErrorMessage);
            }

        /// <summary>
        /// Finds the file's form type from its main template number and compares it with the
        /// document's type. Exact equality matches. So does a set of allowed pairs: for example, a
        /// ProfitBig document accepts a Profit file, but a Profit document does not accept a
        /// ProfitBig file, because only that one direction is listed. Any other mismatch returns
        /// false with a message.
        /// </summary>
        static bool CompareTemplates(Common.Records.DocSlot aDoc, RecognizedData dRData, out string rErrorMessage)
            {
            //  выделяем тип документа по номеру шаблона отчетной формы
            Common.Records.DocForm dDocForm = Common.Records.DocForm.LoadByFormNum(dRData.MainTemplateNum);
            // A form that is not found, or that has an empty ID, means the file's form type could
            // not be recognised.
            if (dDocForm == null || Stuff.IsEmpty(dDocForm.ID))
                {
                rErrorMessage = "Не удалось распознать тип отчетной формы сведений, содержащихся в файле (" + dRData.MainTemplateNum + ").";
                return false;
                }

            bool isMatch = false;
            if (aDoc.DocForm.DocTypeID == dDocForm.DocTypeID)
                {
                //  точное соответствие
                isMatch = true;
                }
            else
                {
                //  дополнительные возможности
                if (aDoc.DocForm.DocTypeID == B2DocForms.ProfitBig.Type_Guid && dDocForm.DocTypeID == B2DocForms.Profit.Type_Guid)
                    isMatch = true;
                else
                    {
                    //  старый вариант нужен, потому что KnD в файле выгрузки старого варианта и новой формы будет одинаковый (9VAR_NBCH)
                    //  поэтому определить точнее старый файл или новая версия сложно (или можно опросив и найдя какие-то специфические
                    //  ячейки в файле, но это не выглядит оправданным):
                    if (aDoc.DocForm.DocTypeID == B2DocForms.Warrant003_Ofr.Type_Guid && dDocForm.DocTypeID == B2DocForms.Warrant003.Type_Guid)
                        isMatch = true;
                    else if (aDoc.DocForm.DocTypeID == B2DocForms.Warrant003.Type_Guid && dDocForm.DocTypeID == B2DocForms.Warrant003_Ofr.Type_Guid)
                        isMatch = true;
                    }

                // Any of these four Warrant003 variants accepts any of the same four. For example,
                // a Warrant003_Fns document takes a Warrant003_Rosstat file.
                if (aDoc.DocForm.DocTypeID == B2DocForms.Warrant003.Type_Guid
                    || aDoc.DocForm.DocTypeID == B2DocForms.Warrant003_Fns.Type_Guid
                    || aDoc.DocForm.DocTypeID == B2DocForms.Warrant003_Ofr.Type_Guid
                    || aDoc.DocForm.DocTypeID == B2DocForms.Warrant003_Rosstat.Type_Guid
                    )
                    {
                    //  это одинаковые формы со всеми вытекающими (Submit)
                    if (dDocForm.DocTypeID == B2DocForms.Warrant003.Type_Guid
                        || dDocForm.DocTypeID == B2DocForms.Warrant003_Fns.Type_Guid
                        || dDocForm.DocTypeID == B2DocForms.Warrant003_Ofr.Type_Guid
                        || dDocForm.DocTypeID == B2DocForms.Warrant003_Rosstat.Type_Guid
                        )
                        isMatch = true;
                    }

                // Also matches when both types belong to the nine-member set in
                // IsWarrant000DocForm. For example, a Warrant003_B2G document takes a
                // Warrant003_Fsrar file.
                if (IsWarrant000DocForm(aDoc.DocForm) && IsWarrant000DocForm(dDocForm))
                    {
                    // встречный перевод (тип 10) - загрузка допускается
                    // (первичный м-й тоже)
                    isMatch = true;
                    }
                }

            //  проверка варианта 0 формы 003 (точных совпадений не найдено)
            if (!isMatch)
                {
                // The file's KND is added only when the recognition data has one, and the
                // document's KND only when its form has one.
                rErrorMessage = "Тип сведений, содержащихся в файле (" + dDocForm.NavigatorName +
                    (Stuff.NotNullOrEmpty(dRData.Knd) ? ", КНД " + dRData.Knd : "") + "), не соответствует документу, " +
                    "в который ведется загрузка (" + aDoc.DocForm.NavigatorName + (Stuff.NotNullOrEmpty(aDoc.DocForm.Knd) ? ", КНД " + aDoc.DocForm.Knd : "") + ").";
                return false;
                }

            rErrorMessage = null;
            return true;
            }


        /// <summary>
        /// Returns false only when the user answers No to the mismatch question. A period that
        /// cannot be determined throws a critical error. Forms in the Warrant000 set are always
        /// accepted without comparing periods.
        /// </summary>
        bool CheckPeriodMatching(Common.Records.DocSlot aDoc, ExchangeSubjects.Period aImportedPeriod)
            {
            // у 0 форм нет звёздочек для вызова теста
            if (IsWarrant000DocForm(aDoc.DocForm))
                return true;

            //  проверка соответствия периодов или лет
            string dErrorMessage;
            bool dNeedUserQuestion;     //  false = критическая ошибка без возможности продолжения, true = вопрос пользователю
            // Compares the period read into the imported subjects with the document's period.
            if (!ComparePeriods(aImportedPeriod.Year, aImportedPeriod.Month, aDoc.Period.Year, aDoc.Period.Month, out dErrorMessage, out dNeedUserQuestion))
                {
                // Only a plain year or month mismatch gets a question. The default button is
                // Button2, which is No, so pressing Enter does not confirm loading into the wrong
                // period.
                if (dNeedUserQuestion)
                    {
                    //  запросить у пользователя разрешение на загрузку в документ не-того-периода
                    if (!OiDialogs.YesNoMsgBox(dErrorMessage + "\n\n" +
                        "Вы уверены, что хотите выполнить загрузку данных в выбранный документ? (Не рекомендуется)", "Загрузка документа", MessageBoxDefaultButton.Button2))
                        return false;
                    }
                else
                    throw CriticalError(dErrorMessage);
                }

            return true;
            }

        /// <summary>
        /// A document month of None, BuxBalance, BuxLosses or App2 to App5 always passes. An
        /// expected year of 0 also passes. Otherwise, an imported year of 0 or an imported month of
        /// None fails with rNeedUserQuestion false, which the caller treats as critical. A year or
        /// month that differs fails with rNeedUserQuestion true, so the caller asks the user.
        /// </summary>
        static bool ComparePeriods(int aImportedYear, B2WMonth aImportedMonth, int aExpectingYear, B2WMonth aExpectingMonth,
            out string rErrorMessage, out bool rNeedUserQuestion)
            {
            rErrorMessage = null;
            rNeedUserQuestion = false;

            switch (aExpectingMonth)
                {
                case B2WMonth.None:
                //  форма 1 - Бухгалтерский баланс: пропускаем проверку
                case B2WMonth.BuxBalance:
                //  форма 2 - Отчет о прибылях и убытках: пропускаем проверку
                case B2WMonth.BuxLosses:
                //  приложения к форме: пропускаем проверку
                case B2WMonth.App2:
                case B2WMonth.App3:
                case B2WMonth.App4:
                case B2WMonth.App5:
                    return true;

                default:
                //  не выборная форма: пропускаем проверку
                    if (aExpectingYear == 0)
                        return true;

                //  критические условия
                    if (aImportedYear == 0 || aImportedMonth == B2WMonth.None)
                        {
                        // Critical: rNeedUserQuestion stays false, so CheckPeriodMatching throws
                        // instead of asking.
                        rErrorMessage = "Не удалось определить период отчетности загружаемого документа.";
                        return false;
                        }

                //  месяц и год
                    if (aImportedYear != aExpectingYear || aImportedMonth != aExpectingMonth)
                        {
                        rErrorMessage = "Период отчетности сведений, содержащихся в файле (" +
                            Common.Records.Period.YearAndMonthToString(aImportedYear, aImportedMonth) + "), не соответствует периоду отчетности документа, " +
                            "в который ведется загрузка (" + Common.Records.Period.YearAndMonthToString(aExpectingYear, aExpectingMonth) + "). Загрузка в текущий документ " +
                            "может привести к появлению некорректных данных в документе.";
                        // A recoverable mismatch: the caller shows this text and asks whether to
                        // continue.
                        rNeedUserQuestion = true;
                        return false;
                        }
                    return true;
                }
            }

        /// <summary>
        /// True for exactly nine form types, the Warrant003 base and its eight variants. Both
        /// CompareTemplates and CheckPeriodMatching use it.
        /// </summary>
        static bool IsWarrant000DocForm(Common.Records.DocForm aDocForm)
            {
            Guid dTypeGuid = aDocForm.DocTypeID;

            if (dTypeGuid == B2DocForms.Warrant003.Type_Guid)
                return true;

            if (dTypeGuid == B2DocForms.Warrant003_B2G.Type_Guid)
                return true;

            if (dTypeGuid == B2DocForms.Warrant003_Ofr.Type_Guid)
                return true;

            if (dTypeGuid == B2DocForms.Warrant003_Rosstat.Type_Guid)
                return true;

            if (dTypeGuid == B2DocForms.Warrant003_Fns.Type_Guid)
                return true;

            if (dTypeGuid == B2DocForms.Warrant003_Fsrar.Type_Guid)
                return true;

            if (dTypeGuid == B2DocForms.Warrant003_Epd_Cprr.Type_Guid)
                return true;

            if (dTypeGuid == B2DocForms.Warrant003_Spot_Cprr.Type_Guid)
                return true;

            if (dTypeGuid == B2DocForms.Warrant003_Revoke_Cprr.Type_Guid)
                return true;

            return false;
            }

        /// <summary>
        /// Fetches the solver limits for the document, applies them to fCells (which may cut
        /// values), and creates the limiter's errors. Only when data was cut are those errors
        /// copied into the unit's CommonErrors and IsLicenseTruncated set. The method returns false
        /// only when aAllowAskUser is true and the user answers No. With aAllowAskUser false it
        /// always returns true.
        /// </summary>
        internal bool ApplySolvLimitations(Common.Records.DocSlot aDoc, bool aAllowAskUser)
            {
            //  получить ограничения
            TrSolvDynResponse dReqLimits = new SolverRequest().GetDynamicsLimits(aDoc.ID);

            //  создать обработчик ограничений
            SolvCellStorageLimiter dLimiter = new SolvCellStorageLimiter(dReqLimits);

            //  применить ограничения
            fCells.ApplySolvLimits(dLimiter);

            //  добавить ошибки
            dLimiter.CreateErrorsOnEpilogue(SolvCellStorageLimiter.Operation.Import);

            //  проверить, вызвало ли отсечение значений
            if (dLimiter.WasDataTruncating)
                {
                // The flags mark each error as solver-related and make it count past the error
                // threshold.
                foreach (SolvCellStorageLimiter.TError dError in dLimiter.Errors)
                    {
                    fCurrentImUnit.CommonErrors.Add(dError.Level, dError.Message, "", 
                        ErrorFlags.ForceOverThreshold | ErrorFlags.SolverProblems);
                    }
                fCurrentImUnit.IsLicenseTruncated = true;

                //  если разрешено, то упросить пользователя
                if (aAllowAskUser)
                    {
                    // Joins the limiter's messages into one prompt and falls back to a fixed text
                    // when they are all empty. The default button here is Button1, which is Yes,
                    // unlike the period question.
                    string dFinalMessage = string.Join("\r\n",
                        dLimiter.Errors.Select(x => x.Message)
                        );
                    if (dFinalMessage.IsNullOrEmpty())
                        dFinalMessage = "Ввиду лицензионных ограничений часть данных не может быть загружена.";

                    dFinalMessage += "\r\n\r\nПродолжать загрузку, заменяя данные имеющегося документа?";

                    if (!OiDialogs.YesNoMsgBox(dFinalMessage, "Загрузка документа", MessageBoxDefaultButton.Button1))
                        return false;
                    }
                }

            return true;
            }
        #region реализация интерфейса
        /// <summary>
        /// The explicit interface members below forward to the class members of the same name.
        /// </summary>
        ImpCellsStorage IKprImporter.Cells
            {
            get { return fCells; }
            }

        void IKprImporter.ImportFileToMemory(ImportedFile aImFile, int aExchangeTemplateNum, int aMainTemplateNum, string aSchema)
            {
            ImportFileToMemory(aImFile, aExchangeTemplateNum, aMainTemplateNum, aSchema);
            }

        void IKprImporter.BreakAndFinalize()
            {
            BreakAndFinalize();
            }

        void IKprImporter.SaveImportedData(Common.Records.DocSlot aDoc, ImpCellsStorage aCells, ImportedFile aImFile, int aMainTemplateNum)
            {
            SaveImportedData(aDoc, aCells, aImFile, aMainTemplateNum);
            }
        #endregion

        //
        // Public-секция
        //

        public enum EnFileLoadAction
            {
            /// <summary>
            /// Ignore: OnFileLoad returns at once, without checking the name or reading anything.
            /// </summary>
            Ignore,
            /// <summary>
            /// ImportFile: the child file is read at once into the parent's cells by a nested
            /// importer.
            /// </summary>
            ImportFile,
            /// <summary>
            /// CollectFileNames: only the combined full path is added to SubFiles, without checking
            /// that the file exists.
            /// </summary>
            CollectFileNames,
            }

        /// <summary>
        /// Read on every OnFileLoad call. Child importers created there start with their own
        /// default, ImportFile, whatever value the parent holds.
        /// </summary>
        public EnFileLoadAction SubFileLoadAction = EnFileLoadAction.ImportFile;		// действие на загрузку файла детальных данных
        /// <summary>
        /// Filled only in CollectFileNames mode. Nothing in this class ever clears it, so names
        /// gather across imports on the same instance.
        /// </summary>
        public readonly System.Collections.Generic.List<string> SubFiles = new System.Collections.Generic.List<string>();

        /// <summary>
        /// Carries the parent's state into ImportSubFile. OnFileLoad fills Progress inside
        /// ExecuteSubAction, just before the child import starts.
        /// </summary>
        internal class SubFileContext
            {
            public ImpCellsStorage Cells;
            public MainTemplate MainTemplate;
            public ExchangeSubjects Subjects;
            public ImportResult Results;
            public ImportedUnit ImUnit;
            public ImportedFile MainImFile;
            public IProgressBlock Progress;
            }

        /// <summary>
        /// Assigns the delegates rather than adding them, so any handlers left from an earlier
        /// import are replaced.
        /// </summary>
        private void AttachHandlers(FormulaCalculator aCalculator)
            {
            aCalculator.OnGetCurrentFileName = new FormulaCalculator.OnGetCurrentFileNameHandler(OnGetCurrentFileName);
            aCalculator.OnLogError = new FormulaCalculator.OnLogErrorHandler(OnLogError);
            aCalculator.OnDebugOnlyError = new FormulaCalculator.OnDebugOnlyErrorHandler(OnDebugOnlyError);
            aCalculator.OnExternalValueNeed = new FormulaCalculator.OnExternalValueNeedHandler(OnExternalValueNeed);
            aCalculator.OnFileLoadOccured = new FormulaCalculator.OnFileLoadOccuredHandler(OnFileLoad);
            }

        private void DetachHandlers(FormulaCalculator aCalculator)
            {
            aCalculator.OnGetCurrentFileName = null;
            aCalculator.OnLogError = null;
            aCalculator.OnDebugOnlyError = null;
            aCalculator.OnExternalValueNeed = null;
            }

        /// <summary>
        /// Returns an empty string when no file is being imported.
        /// </summary>
        private string OnGetCurrentFileName()
            {
            if (fCurrentImFile != null)
                {
                return fCurrentImFile.FileName;
                }
            else
                {
                return "";
                }
            }

        /// <summary>
        /// Calculator errors go through LogReadError, so they gain the engine's XML position while
        /// it reads.
        /// </summary>
        private void OnLogError(ErrorLevel aLevel, string aMessage)
            {
            LogReadError(aLevel, aMessage);
            }

        /// <summary>
        /// Works like OnLogError, but the entry is tagged DebugOnly.
        /// </summary>
        private void OnDebugOnlyError(ErrorLevel aLevel, string aMessage)
            {
            LogReadError(aLevel, aMessage, ErrorFlags.DebugOnly);
            }

        /// <summary>
        /// Handles only the name "occurs", compared in lower case. It writes the running engine's
        /// Occurs value. For other names, or when no engine is running, aValue is left untouched.
        /// </summary>
        private void OnExternalValueNeed(string aName, FormulaValue aValue)
            {
            if (Stuff.IsNullOrEmpty(aName))
                {
                return;
                }

            switch (Stuff.XToLowerInvariant(aName))
                {
                case "occurs":
                    if (fImportEngine != null)
                        aValue.AssignInt(fImportEngine.Occurs);
                    break;
                }
            }

        /// <summary>
        /// Called by the calculator when a formula names a child file. The child path is combined
        /// with the main file's path part. Failures that still let the document load are returned
        /// in rErrorMessage. A failure inside the child import is thrown as a critical error, which
        /// ends the parent import.
        /// </summary>
        private void OnFileLoad(int aTemplateNum, string aFileName, out string rErrorMessage)
            {
            rErrorMessage = null;

            // Ignore takes effect before the name check, so an empty name produces no message in
            // this mode.
            if (SubFileLoadAction == EnFileLoadAction.Ignore)
                {
                return;
                }

            //  проверка имени файла (его нужно записать, даже если загрузка невозможна - для разъяснения причины)
            if (aFileName.IsNullOrEmpty())
                {
                // The empty name is reported through rErrorMessage rather than thrown, so the rest
                // of the document still loads.
                rErrorMessage = "Не задано имя дочернего файла. Часть сведений документа не может быть загружена.";
                return;
                }

            string dMainPath = Stuff.SplitFileName(fCurrentImFile.FileName, EnSplitFilePart.Path);
            string dFullFileName = Path.Combine(dMainPath, aFileName);

            //  основное действие по загрузке
            if (SubFileLoadAction == EnFileLoadAction.ImportFile)
                {
                // A missing file or an unknown template number stops only this child. The parent
                // import goes on without that part of the data.
                if (!File.Exists(dFullFileName))
                    {
                    rErrorMessage = "Дочерний файл " + dFullFileName + ", в котором находится часть сведений загружаемого документа, не найден. В загруженном документе будет отсутствовать эта часть данных.";
                    return;
                    }
                if (!IsExportTemplateExist(aTemplateNum))
                    {
                    rErrorMessage = "Не найдено описание формата загружаемого дочернего файла " + dFullFileName + " (" + aTemplateNum + "). Дочерний файл содержит часть сведений загружаемого документа. В загруженном документе будет отсутствовать эта часть данных.";
                    return;
                    }

                SubFileContext dContext = new SubFileContext()
                    {
                    Cells = fCells,
                    MainTemplate = fMainTemplate,
                    Subjects = fCalculator.Subjects,
                    Results = fCurrentResult,
                    ImUnit = fCurrentImUnit,
                    MainImFile = fCurrentImFile,
                    };

                // Uses the parent's progress block, or a new one when the parent has none.
                IProgressBlock dProgress = fProgress;
                ProgressManager.EnsureProgressPresent(ref dProgress);

                // A separate importer keeps this instance's fields intact while the child rebinds
                // its own fields to the context.
                KprImporter dImporter = new KprImporter();

                string dCriticalError = null;

                // ExecuteSubAction passes a sub-progress block, which is stored in the context
                // before ImportSubFile reads it.
                dProgress.ExecuteSubAction((x)=>
                    {
                    dContext.Progress = x;
                    dImporter.ImportSubFile(dFullFileName, aTemplateNum, dContext, out dCriticalError);
                    },
                    "Загрузка дополнительного файла ...");

                // A child failure is thrown as a critical error. The catch blocks of the parent's
                // import then record it against the main file.
                if (Stuff.NotNullOrEmpty(dCriticalError))
                    {
                    string dMsg = "Сбой при загрузке дочернего файла " + dFullFileName + ": " + Stuff.EndWith(dCriticalError, ".") + " Загрузка документа прервана.";
                    throw CriticalError(dMsg);
                    }
                }
            else if (SubFileLoadAction == EnFileLoadAction.CollectFileNames)
                {
                SubFiles.Add(dFullFileName);
                }
            }

        //
        // Статический код работы с ошибками
        //

        internal static ExchangeCriticalErrorException CriticalError(string aMessage)
            {
            // Only builds the exception. Callers write "throw CriticalError(...)".
            return new ExchangeCriticalErrorException(aMessage);
            }

        internal static ExchangeCriticalErrorException CriticalError(string aMessage, Exception aInnerException)
            {
            return new ExchangeCriticalErrorException(aMessage, aInnerException);
            }

        //
        // Методы класса работы с ошибками
        //

        private void AddError(ErrorLevel aLevel, string aMessage, ErrorFlags aFlags = ErrorFlags.None)
            {
            // The error is dropped when no file is current.
            if (fCurrentImFile != null)
                {
                fCurrentImFile.Errors.Add(aLevel, aMessage, "", aFlags);
                }
            }

        /// <summary>
        /// Forwards to the current file's error list. Nothing happens when there is no current
        /// file.
        /// </summary>
        internal void RaiseErrorsCountThresholdIfExceeded(int aRaiseBy)
            {
            if (fCurrentImFile != null)
                {
                fCurrentImFile.Errors.IncreaseErrorsCountThresholdIfExceeded(aRaiseBy);
                }
            }

        internal void LogError(ErrorLevel aLevel, string aMessage, ErrorFlags aFlags = ErrorFlags.None)
            {
            AddError(aLevel, aMessage, aFlags);
            }

        internal void LogTemplateError(ErrorLevel aLevel, string aMessage, ExchangeTemplate.NodeCore aSrcNode, ErrorFlags aFlags = ErrorFlags.None)
            {
            // The template node's path is added only when the node exists and has a non-empty
            // path.
            if (aSrcNode != null && !Stuff.IsNullOrEmpty(aSrcNode.Path))
                {
                AddError(aLevel, Stuff.EndWith(aMessage, ".") + " Узел: " + aSrcNode.Path, aFlags);
                return;
                }

            AddError(aLevel, aMessage, aFlags);
            }

        /// <summary>
        /// While an engine is reading, its XML position is added as the approximate place in the
        /// file. Without an engine, or with an empty position, the message is recorded as given.
        /// </summary>
        internal void LogReadError(ErrorLevel aLevel, string aMessage, ErrorFlags aFlags = ErrorFlags.None)
            {
            //  находится ли XML в процессе загрузки
            string dXmlMessage = null;
            if (fImportEngine != null)
                {
                //  узнать в XML-ридере "точное" место сообщения
                dXmlMessage = fImportEngine.GetXmlPositionString();
                }

            if (dXmlMessage.NotNullOrEmpty())
                {
                AddError(aLevel, Stuff.EndWith(aMessage, ".") + " Приблизительное место в файле: " + dXmlMessage + ".", aFlags);
                return;
                }
            AddError(aLevel, aMessage, aFlags);
            }

        /// <summary>
        /// Adds the template node's local name and note, labelled as a tag or an attribute
        /// according to the node type. Other node types add nothing. The XML position is then added
        /// when an engine is reading.
        /// </summary>
        internal void LogFormatError(ErrorLevel aLevel, string aMessage, ExchangeTemplate.NodeCore aSrcNode, ErrorFlags aFlags = ErrorFlags.None)
            {
            //  ОШИБКА ТИПА 2 (ошибка в шаблоне выгрузки)
            string dXmlMessage = null;
            string aPartA = Stuff.EndWith(aMessage, ".");
            if (aSrcNode != null)
                {
                if (aSrcNode.Type == ExchangeTemplate.NodeType.Tag)
                    {
                    aPartA += " Узел: " + aSrcNode.Name.LocalName.Value + (aSrcNode.Note.NotNullOrEmpty() ? " (" + aSrcNode.Note +")" : "") + ".";
                    }
                else if (aSrcNode.Type == ExchangeTemplate.NodeType.Attr)
                    {
                    aPartA += " Атрибут: " + aSrcNode.Name.LocalName.Value + (aSrcNode.Note.NotNullOrEmpty() ? " (" + aSrcNode.Note +")" : "") + ".";
                    }
                }

            if (fImportEngine != null)
                {
                //  узнать в XML-ридере "точное" место сообщения
                dXmlMessage = fImportEngine.GetXmlPositionString();
                }

            if (dXmlMessage.NotNullOrEmpty())
                {
                aPartA += " Приблизительное место в файле: " + dXmlMessage + ".";
                }
            AddError(aLevel, aPartA, aFlags);
            }

        /// <summary>
        /// Always recorded at Error level. The severity code, path and value are each added only
        /// when non-empty.
        /// </summary>
        internal void LogSchemaError(string aErrorText, string aCriticalCode = "", string aPath = "", string aValue = "", ErrorFlags aFlags = ErrorFlags.None)
            {
            string dMessage = aErrorText.EndWith(".") +
                (!aCriticalCode.IsNullOrEmpty() ? " Серьезность ошибки: " + aCriticalCode + "." : "") +
                (!aPath.IsNullOrEmpty() ? " Путь: " + aPath + "." : "") +
                (!aValue.IsNullOrEmpty() ? " Значение: " + aValue + "." : "");

            AddError(ErrorLevel.Error, dMessage, aFlags);
            }

        //
        // Статический код сохранения ячеек в БД
        //

        private void SaveCellsToDataBase(Guid aDocId, MainTemplate aMainTemplate)
            {
            // Saves this instance's fCells.
            fCells.SaveToExistingDoc(aDocId, aMainTemplate);
            }

        /// <summary>
        /// Static counterpart used by SaveImportedData for cells supplied by the caller.
        /// </summary>
        private static void SaveCellsToDataBase(Guid aDocId, ImpCellsStorage aCells, MainTemplate aMainTemplate)
            {
            aCells.SaveToExistingDoc(aDocId, aMainTemplate);
            }

        /// <summary>
        /// Reports a missing main template through rErrorMessage and a false result instead of
        /// throwing. In that case no cells are written.
        /// </summary>
        internal static bool SaveCellsToDataBase(Guid aDocId, ImpCellsStorage aCells, int aMainTemplateNum, out string rErrorMessage)
            {
            rErrorMessage = null;
            MainTemplate dMainTemplate = TemplateProvider.GetMainTemplate(aMainTemplateNum, out rErrorMessage);
            if (dMainTemplate == null)
                {
                // Adds the same prefix that LoadMainTemplate uses for this failure.
                rErrorMessage = "Ошибка описания отчетной формы: " + rErrorMessage;
                return false;
                }

            aCells.SaveToExistingDoc(aDocId, dMainTemplate);
            return true;
            }
        }
    }
