/*
 * Builds the document editor form and wires up the commands that bring data into it or send it
 * out. The constructor takes the report parameters, fetches the stored version, sets the status
 * icon, subscribes to events and prepares the view. Each command is a lazily created Prism
 * DelegateCommand whose CanExecute method checks the shared report parameters Rp, mostly the
 * read-only flag and the form number. Most imports run between BeforeImportToDocument and
 * AfterImportToDocument. That pair holds the turn mode across the import and returns the user to
 * the reporting part that was active before.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraSplashScreen;
using CommonServiceLocator;
using Unity;
using DrasaVex.Client.Main.Controller.BigData.Forms;
using DrasaVex.Client.Main.Controller.Bindings;
using DrasaVex.Client.Main.Controller.Calculate.Formula;
using DrasaVex.Client.Main.Controller.StandardReport;
using DrasaVex.Client.Main.Export;
using DrasaVex.Client.Main.Export.Interfaces;
using DrasaVex.Client.Main.Module.Interface;
using DrasaVex.Client.Main.Module.Interface.DocEditor;
using DrasaVex.Client.Main.ViewModel.Enums;
using DrasaVex.Client.Main.ViewModel.Interfaces;
using DrasaVex.Client.Solver;
using DrasaVex.Client.UserInterface;
using DrasaVex.Core;
using DrasaVex.Core.Utils;
using DrasaVex.Domain.CrsDocument.Command;
using DrasaVex.Domain.CrsDocument.List;
using DrasaVex.Domain.Document.Command;
using DrasaVex.Domain.Enums;
using Prism.Commands;
using Prism.Events;

namespace DrasaVex.Client.Main.Controller.UserInterface
{
    /// <summary>
    ///     Класс представления документа
    /// </summary>
    public partial class FormDocument : XtraForm, IImportToEditorHost, IFormDocument, IFormDocument2
    {
        #region поля

        private readonly NLog.Logger _logger = NLog.LogManager.GetCurrentClassLogger();
        /// <summary>
        /// Resolved from the service locator when the form is created, so the locator must be
        /// configured before any FormDocument is constructed.
        /// </summary>
        private readonly EventAggregator _eventAggregator = ServiceLocator.Current.GetInstance<EventAggregator>();
        private readonly IUnityContainer _container = ServiceLocator.Current.GetInstance<IUnityContainer>();
        private FindSettings _findSettings = new FindSettings();
        /// <summary>
        /// Prism CompositeCommand fields start with no child commands. Executing one runs every
        /// child command registered with it, and it can execute only when all registered children
        /// can.
        /// </summary>
        public CompositeCommand DeleteRowCommand = new CompositeCommand();
        public CompositeCommand InsertRowCommand = new CompositeCommand();
        public CompositeCommand AddPageCommand = new CompositeCommand();
        public CompositeCommand DeletePageCommand = new CompositeCommand();
        public CompositeCommand InsertPageCommand = new CompositeCommand();
        public CompositeCommand ClearPageCommand = new CompositeCommand();
        public CompositeCommand ClearRowCommand = new CompositeCommand();
        public CompositeCommand ClearColCommand = new CompositeCommand();
        public CompositeCommand ClearDocCommand = new CompositeCommand();
        public CompositeCommand CopyToClipboardCommand = new CompositeCommand();
        public CompositeCommand PasteFromClipboardCommand = new CompositeCommand();
        public CompositeCommand AddExistingPfrPersonCommand = new CompositeCommand();
        public CompositeCommand AddNewPfrPersonCommand = new CompositeCommand();
        public CompositeCommand ClonePfrPersonCommand = new CompositeCommand();
        public CompositeCommand FindPfrPersonCommand = new CompositeCommand();
        public CompositeCommand ViewPfrPersonCommand = new CompositeCommand();
        public CompositeCommand DeletePfrPersonCommand = new CompositeCommand();

        /// <summary>
        /// Created menu items keyed by string; the dictionary starts empty.
        /// </summary>
        private readonly Dictionary<string, TMenuItem> fCreatedMenus = new Dictionary<string, TMenuItem>();

        #endregion


        #region создание

        /// <summary>
        ///     Класс представления документа
        /// </summary>
        public FormDocument(B2StandardReport sr)
        {
            InitializeComponent();

            // The connector starts out null here; nothing in this constructor assigns it.
            _connector = null;

            // The debug bar is shown only when the local context is in debug mode and the current
            // OS user name matches the fixed name in the condition; otherwise it is never shown.
            barDebug.Visibility = (B2LocalContext.IsDebug && Environment.UserName == "devuser") ? BarItemVisibility.Always : BarItemVisibility.Never;

            _mainMenuForm = Application.OpenForms["MainForm"] as IMainMenuForm;

            _report = sr;
            // Rp is taken from the report before anything else, because the version lookup,
            // SetIcon and every CanExecute method below read it.
            Rp = _report.ReportPar;

            _printInterval = DateTime.Now;            

            // The stored version is fetched only for a real document id: a null, empty or all-zero
            // Guid string skips the lookup.
            if (!string.IsNullOrEmpty(Rp.DocId) && Rp.DocId != Guid.Empty.ToString())
            {
                Rp.DocVersion = GetDocTimeStamp.Execute(Guid.Parse(Rp.DocId));
            }

            // SetIcon runs after Rp is assigned; an unknown status makes it throw, which aborts
            // construction of the form.
            SetIcon();

            SubscribeToEvents();

            // BeforeShow runs last, after the icon is set and the event subscriptions are in
            // place.
            BeforeShow();
        }

        private void SetIcon()
        {
            // Maps Rp.Status, cast to DocumentStatus, onto a coloured icon. NotExist and
            // InProgress share the red icon. Any value outside the five listed statuses throws
            // ArgumentOutOfRangeException.
            switch ((DocumentStatus)Rp.Status)
            {
                case DocumentStatus.NotExist:
                case DocumentStatus.InProgress:
                    Icon = Properties.Resources.document_red;
                    break;

                case DocumentStatus.Ready:
                    Icon = Properties.Resources.document_green;
                    break;

                case DocumentStatus.Corrected:
                    Icon = Properties.Resources.document_blue;
                    break;

                case DocumentStatus.Passed:
                    Icon = Properties.Resources.document_blue_cross;
                    break;

                default:
                    throw new ArgumentOutOfRangeException();
            }
        }

        #endregion создание


        #region Экспорт-Импорт

        #region Решение на экспорт

        /// <summary>
        /// Возможность загрузки документа из шаблона Excel
        /// </summary>
        private bool ImportExcelPatternCanExecute()
        {
            // Read-only documents and documents opened with only keys never allow the Excel
            // template import.
            if (ReadOnly() || Rp.OnlyKeys)
            {
                return false;
            }

            // The form number must parse as an int and appear in importExcelTemplate; otherwise
            // the method falls through to false.
            int formNum = -1;
            if (int.TryParse(_report.ReportPar.DocFormNum, out formNum) && importExcelTemplate.ContainsKey(formNum))
            {
                // The licence groups are checked in order, and the first group that contains the
                // form and passes its licence check enables the command at once.
                if (_uoksForms.Contains(formNum) && checLicence_UOKS(formNum))
                {
                    return true;
                }

                if (_InoProfitForms.Contains(formNum) && checLicence_InoProfit(formNum))
                {
                    return true;
                }

                if (_OfrForms.Contains(formNum) && checLicence_OFR(formNum))
                {
                    return true;
                }

                var ap = getActivePart();

                // Form 1084 is decided only by the active part's code, without the VAT licence
                // check below. For example, a Std part with key "3" gives true and one with key
                // "9" gives false.
                if (1084 == formNum)
                {
                    return readyToExcecNDS(ap);
                }

                if (_vatForms.Contains(formNum) && checLicence_NDS(formNum))
                {
                    // Inside the licensed VAT group, form 1083 still depends on the active part
                    // code; every other VAT form is allowed outright.
                    return (1083 == formNum) ? readyToExcecNDS(ap) : true;
                }

                // Last resort: the connector decides whether traceable Excel import is permitted.
                // Form 1083 is still filtered by the active part code when the connector allows
                // it.
                bool rese = this.Connector.PermitsConnectorImportFromExcelTraceableIItem(Report);

                if (rese)
                {
                    if (1083 == formNum)
                    {
                        return readyToExcecNDS(ap);
                    }

                    return rese;
                }
            }
            return false;
        }

        /// <summary>
        /// Checks the active part's key code. A Big part reads its first two characters: "12…" or
        /// "71…" gives true and "20…" gives false, so the key needs at least two characters. A Std
        /// part parses the whole key: "5" or "71" gives true, and "0" or "8" gives false. Any other
        /// part type or a non-numeric key gives false.
        /// </summary>
        private bool readyToExcecNDS(IB2ReportPart ap)
        {
            int cod;

            if (PartEngineType.Big == ap.PartType)
            {
                if (int.TryParse(ap.KeyTemplate.Substring(0, 2), out cod))
                {
                    return (71 == cod) ? true : (cod >= 10 && cod <= 16);
                }
            }
            else if (PartEngineType.Std == ap.PartType)
            {
                if (int.TryParse(ap.KeyTemplate, out cod))
                {
                    return (71 == cod) ? true : (cod > 0 && cod <= 7);
                }
            }

            return false;
        }

        private bool canExcec752(IB2ReportPart ap)
        {
            int cod;
            // True only for a Std part whose whole key parses to 1 through 7; a Big part always
            // gives false.
            return (PartEngineType.Std == ap.PartType) ? int.TryParse(ap.KeyTemplate, out cod) && (cod > 0 && cod <= 7) : false;
        }

        private bool thisPart()
        {
            bool flag = false;
            IB2ReportPart activePart = getActivePart();
            // With no active part or an empty key, the result stays false; otherwise the key must
            // begin with "70" or "01".
            if (activePart != null && !string.IsNullOrEmpty(activePart.KeyTemplate))
            {
                flag = activePart.KeyTemplate.StartsWith("70") || activePart.KeyTemplate.StartsWith("01");
            }

            return flag;
        }
        #endregion

        #region Учет приостановки обновления команд

        /// <summary>
        /// Removes the form's CanExecuteChanged subscriptions. ResumeCommandCanExecuteChange adds
        /// them back, so the two calls go in pairs.
        /// </summary>
        public void SuspendCommandCanExecuteChange()
        {
            UnsubscribeFromCanExecuteChanged();
        }

        public void ResumeCommandCanExecuteChange()
        {
            SubscribeToCanExecuteChanged();
        }

        #endregion

        #region уточнение данными из предыдущего документа

        /// <summary>
        /// Команда копирования данных из уточняемого документа в уточняющий
        /// </summary>
        public DelegateCommand MoveUtochDocumentDataCommand
        {
            // Created on first access and reused afterwards. The CanExecute delegate is evaluated
            // each time the command is queried, so it reflects the current Rp.
            get { return _moveUtochDocumentDataCommand ?? (_moveUtochDocumentDataCommand = new DelegateCommand(OnMoveUtochDocumentData, MoveUtochDocumentDataCanExecute)); }
        }

        private void OnMoveUtochDocumentData()
        {
            // The copy cannot be undone, so it runs only after an explicit Yes in the warning
            // dialog.
            if (XtraMessageBox.Show("Эта операция скопирует в текущий документ данные уточняемого документа." + Environment.NewLine +
                    "После ее выполнения операцию уже нельзя будет отменить." + Environment.NewLine + Environment.NewLine + "Продолжить?", "Копирование первичных данных", MessageBoxButtons.YesNo,
                    MessageBoxIcon.Warning) == DialogResult.Yes)
            {
                // Looks up the document being corrected by the current DocId; a blank result means
                // there is nothing to copy from.
                var checkID = SearchUtochDocumentCommand.Execute(Rp.DocId, false);

                if (String.IsNullOrWhiteSpace(checkID))
                {
                    XtraMessageBox.Show("Не найден предыдущий документ.", "Копирование первичных данных", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2);
                    return;
                }

                using (WaitFormManager.Show("Подождите", "Идет копирование данных ...", EnWait.None))
                {
                    //запоминаем активный на данный момент отчетный вид
                    var part = ((B2ReportBinding)B2BindingContainer.Instance.GetReportBinding(Rp.ReportId)).GetActivePartCode();

                    // Copies from the found document (first Guid) into the current one (second
                    // Guid). The document is then reloaded, which is why the active part code was
                    // captured beforehand.
                    CopyDocumentDataCommand.Execute(new Guid(checkID), new Guid(Rp.DocId));

                    ((IImportToEditorHost)this).ReloadDocumentNeeded();

                    //создаем задачу переноса в актив
                    BeginInvoke(new Action(() => ((B2ReportBinding)B2BindingContainer.Instance.GetReportBinding(Rp.ReportId)).ActivateTabForName(part)));

                    // The tab activation is posted with BeginInvoke, so it runs after the current
                    // handler returns and the reload has been processed, not inside this using
                    // block.
                    SetActiveChildForm();
                }
            }
        }

        private bool MoveUtochDocumentDataCanExecute()
        {
            // Enabled only for a writable, non-PFR document with a correction number above zero
            // whose form is not an OFR form. A primary document, with correction number 0, gives
            // false.
            return !Rp.Readonly && !IsPfrDocument() && Rp.CorrectionNumber > 0 && TemplateUtils.IsOfrAll(Rp.DocFormNum) == false ? true : false;
        }


        #endregion

        #region перенос данных из предыдущего периода

        /// <summary>
        /// Команда переноса данных из аналогичного документа за предыдущий период
        /// </summary>
        public DelegateCommand MoveDocumentDataCommand
        {
            get { return _moveDocumentDataCommand ?? (_moveDocumentDataCommand = new DelegateCommand(OnMoveDocumentData, MoveDocumentDataCanExecute)); }
        }

        private void OnMoveDocumentData()
        {
            // When a document id is set, the solver must allow editing it; otherwise the transfer
            // stops silently. A blank id skips this check.
            if (!string.IsNullOrWhiteSpace(_report.ReportPar.DocId) && !new SolverRequest().IsOperationAllowedForDocument(Guid.Parse(_report.ReportPar.DocId), SolvOperation.Edit))
            {
                return;
            }

            int cnt;
            var first = false;

            using (WaitFormManager.Show("Подождите", "Идет подготовка к переносу данных ...", EnWait.None))
            {
                //текущая таблица
                var context = B2KeyBindingContainer.GetContainer(_report.ReportPar.ReportId);

                // The count of non-empty cells in the current table decides which confirmation
                // text is shown. For CRS big-data documents, the IsEmptyCrsPartCommand result also
                // switches the text to the warning.
                cnt = context.CalcNotEmptyCell();

                if (Rp.CrsBigData)
                {
                    first = IsEmptyCrsPartCommand.Execute(new Guid(Rp.DocId));
                }
            }

            string msg = "Осуществить перенос данных?";
            if (cnt > 0 || first)
            {
                msg = @"В текущем документе имеются данные." + Environment.NewLine +
                      "Предупреждаем, что перенос данных из аналогичного документа за предыдущий период полностью удалит имеющиеся данные." + Environment.NewLine +
                      Environment.NewLine + "Осуществить перенос данных?";
            }

            // Button2 (No) is the default, because confirming replaces the existing data.
            if (DevExpress.XtraEditors.XtraMessageBox.Show(msg,
                    "Перенос данных из предыдущего периода", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
            {
                // Starts as false; a null result from CopyProcess suppresses both result messages
                // at the end.
                bool? resal = false;
                var r5 = new SplashScreenManager((Form)null, typeof(WaitForm5), true, true);
                r5.ShowWaitForm();
                r5.SetWaitFormCaption(" Подождите ");
                r5.SetWaitFormDescription(" Идет перенос данных ... ");

                // The previous turn mode is kept and handed back to TurnAfterProcess once the copy
                // and the CRS step are done.
                var oldTurnMode = _report.TurnBeforeProcess(true);

                // Formula values and the parser state for this report are cleared before the copy,
                // so nothing computed earlier carries over into the new data.
                B2FormulaList.Instance.ClearFormulaValues(Rp.ReportId);
                _report.Bc.Bp.ClearParsingClass();

                var bnd = (B2ReportBinding)B2BindingContainer.Instance.GetReportBinding(Rp.ReportId);
                // The active part is remembered now so it can be reactivated after the grids are
                // refreshed.
                var act = bnd?.ActivePart;
                try
                {
                    resal = _report.Copy.CopyProcess();
                }
                catch (Exception error)
                {
                    // A failed copy is only logged. resal stays false, so the user sees the "no
                    // data found" message rather than an error.
                    _logger.Error(error, "Ошибка при  переносе данных из документов прошлых периодов.");
                }

                //для матриц CRS данные F6 берутся из таблицы CRS_Data
                if (Rp.CrsBigData)
                {
                    Guid? crsid = null;
                    var idp = _report.Copy.GetPrevDocId();
                    // The previous document id comes from the copy engine when it has one.
                    // Otherwise it is searched with the fixed search string, and an empty idf
                    // leaves crsid null.
                    if (!idp.HasValue)
                    {
                        var strg = "";
                        var idf = "";
                        SearchDocumentCommand.Execute(Rp.DocId, Rp.ReportStreamId, Rp.PeriodId, Rp.DocFormId, "IFEXISTDOC;-4", ref strg, ref idf, Rp.TaxPayerId);
                        if (!string.IsNullOrWhiteSpace(idf))
                        {
                            crsid = new Guid(idf);
                        }
                    }
                    else
                    {
                        crsid = new Guid(_report.Copy.GetPrevDocId().Value.ToString());
                    }

                    if (crsid.HasValue)
                    {
                        var docid = new Guid(Rp.DocId);
                        // Copies the F6 cells of the CRS matrix from the previous document. The
                        // prefix passed is "RU", the four-digit year of PeriodStart and the
                        // taxpayer INN, each followed by a hyphen.
                        CopyCrsDataCommand.Execute(crsid.Value, docid, CrsList.CrsBigDataF6Cells, $"RU{Rp.PeriodStart.ToString("yyyy")}-{ReportContext.ReportContext.Instance.GetTaxPayerInn(_report.Instance.Id)}-", new List<OneString>());
                        B2BindingContainer.Instance.GetBindingForCrsUc(_report.ReportPar.ReportId).IsActive = false;
                    }
                    else
                    {
                        // Without a previous CRS document the whole transfer is reported as having
                        // found no data, even when CopyProcess returned true.
                        resal = false;
                    }
                }

                if (bnd != null) bnd.Normalized(false);

                // Returns the saved turn mode after normalisation and before the list names and
                // grids are refreshed.
                _report.TurnAfterProcess(oldTurnMode, true);

                if (bnd != null) bnd.UpdateListName();
                B2BindingContainer.RefreshGroupPart(Rp.ReportId);
                B2BindingContainer.RefreshGrid(Rp.ReportId);
                if (act != null) bnd.ActivateExistingReportPart(act);

                // The wait form is closed before any result message, so the message is not hidden
                // behind it.
                if (r5.IsSplashFormVisible)
                {
                    r5.CloseWaitForm();
                }

                if (resal.HasValue && resal.Value)
                {
                    DevExpress.XtraEditors.XtraMessageBox.Show("Перенос данных выполнен.", "Перенос данных из предыдущего периода", System.Windows.Forms.MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                else if (resal.HasValue && !resal.Value)
                {
                    DevExpress.XtraEditors.XtraMessageBox.Show("Не найдены данные для переноса.", "Перенос данных из предыдущего периода", System.Windows.Forms.MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
        }

        private bool MoveDocumentDataCanExecute()
        {
            // Writable non-PFR documents may request the transfer; the solver permission is
            // checked only when the command runs.
            return !Rp.Readonly && !IsPfrDocument();
        }


        #endregion

        #region Загрузка из текстового файла

        /// <summary>
        /// Текстовый файл с данными для документа
        /// </summary>
        public DelegateCommand ImportFromTxtCommand
        {
            get { return _importFromTxtCommand ?? (_importFromTxtCommand = new DelegateCommand(OnImportFromTxt, ImportFromTxtCanExecute)); }
        }

        private void OnImportFromTxt()
        {
            // An empty DocId returns before BeforeImportToDocument, so the turn mode is left
            // untouched.
            if (string.IsNullOrEmpty(Rp.DocId)) return;

            var context = BeforeImportToDocument();

            // Uses the same importer entry point as the XML import; only the CanExecute check on
            // the form number differs.
            var wasDocChanged = DrasaVex.Client.Main.Export.Importer.AskAndImportToDocumentFromDocEditor(Guid.Parse(Rp.DocId), this);

            AfterImportToDocument(context, wasDocChanged);
        }

        private bool ImportFromTxtCanExecute()
        {
            // Enabled for writable documents whose form number the importer treats as
            // text-importable.
            return (!Rp.Readonly && DrasaVex.Client.Main.Export.Importer.thisIsTXT(Rp.DocFormNum)) ? true : false;
        }
        #endregion

        #region Загрузка из xml-файла

        /// <summary>
        /// Xml-файл с данными для документа
        /// </summary>
        public DelegateCommand ImportFromXmlCommand
        {
            get { return _importFromXmlCommand ?? (_importFromXmlCommand = new DelegateCommand(OnImportFromXml, ImportFromXmlCanExecute)); }
        }

        /// <summary>
        /// Формы, для которых реализован импорт из xml
        /// </summary>
        private bool ImportFromXmlCanExecute()
        {
            // Enabled for writable documents whose form number the importer lists for XML import.
            return (!Rp.Readonly && Importer.CanImportToDocument(Rp.DocFormNum)) ? true : false;
        }

        private void OnImportFromXml()
        {
            // Same flow as the text import: an empty id returns first, then the import runs
            // between the Before and After steps.
            if (string.IsNullOrEmpty(Rp.DocId)) return;
            FormDocument.ImportToDocumentWrapperContext context = BeforeImportToDocument();
            bool wasDocChanged = DrasaVex.Client.Main.Export.Importer.AskAndImportToDocumentFromDocEditor(Guid.Parse(Rp.DocId), this);
            AfterImportToDocument(context, wasDocChanged);
        }

        #endregion

        #region Загрузка из нескольких xml-файлов

        /// <summary>
        /// Несколько Xml-файлов с данными для формы ИНО на прибыль
        /// </summary>
        public DelegateCommand ImportFromManyXmlCommand
        {
            get { return _importFromManyXmlCommand ?? (_importFromManyXmlCommand = new DelegateCommand(OnImportFromManyXml, ImportFromManyXmlCanExecute)); }
        }

        /// <summary>
        /// Формы ИНО на прибыль для реорганизации из нескольких XML-файлов
        /// </summary>
        private bool ImportFromManyXmlCanExecute()
        {
            // Enabled for writable documents whose form number supports import from several XML
            // files.
            return (!Rp.Readonly && Importer.CanImportToDocumentFromManyXml(Rp.DocFormNum)) ? true : false;
        }



        private void OnImportFromManyXml()
        {
            if (string.IsNullOrEmpty(Rp.DocId)) return;

            var context = BeforeImportToDocument();

            // The importer reports whether the document changed; AfterImportToDocument fills the
            // dictionary cells and saves only in that case.
            var wasDocChanged = Importer.AskAndImportToDocumentFromManyXmlFromDocEditor(Guid.Parse(Rp.DocId), this);

            AfterImportToDocument(context, wasDocChanged);
        }
        #endregion

        #region Загрузка сводной формы из фалов филиалов по НДС

        /// <summary>
        /// Несколько Xml-файлов с данными для формы Сводная форма НДС из филиалов 
        /// </summary>
        public DelegateCommand ImportNdsBranchesXmlCommand
        {
            get { return _importNdsBranchesXmlCommand ?? (_importNdsBranchesXmlCommand = new DelegateCommand(OnImportNdsBranchesXml, ImportNdsBranchesXmlCanExecute)); }
        }

        /// <summary>
        /// Формы НДС для сводного представления из нескольких XML-файлов
        /// </summary>
        private bool ImportNdsBranchesXmlCanExecute()
        {
            // Enabled for writable documents whose form number supports merging VAT branch XML
            // files.
            return (!Rp.Readonly && Importer.CanNdsBranchesMergeFromXmlFiles(Rp.DocFormNum)) ? true : false;
        }

        private void OnImportNdsBranchesXml()
        {
            if (string.IsNullOrEmpty(Rp.DocId)) return;

            var context = BeforeImportToDocument();

            // Same wrapper as the other imports; only the importer call differs.
            var wasDocChanged = Importer.AskAndImportToDocumentNdsBranchesMergeFromXmlFiles(Guid.Parse(Rp.DocId), this);

            AfterImportToDocument(context, wasDocChanged);
        }
        #endregion

        #region Подготовка и завершение загрузки в документ

        /// <summary>
        /// Запоминает активный отчетный вид и отключает пересчет перед загрузкой
        /// </summary>
        private FormDocument.ImportToDocumentWrapperContext BeforeImportToDocument()
        {
            // Captures the report binding, its active part code and the previous turn mode in one
            // context. The binding must exist, because its active part code is read at once.
            var context = new FormDocument.ImportToDocumentWrapperContext();
            context.bnd = (B2ReportBinding)B2BindingContainer.Instance.GetReportBinding(Rp.ReportId);
            context.partcode = context.bnd.GetActivePartCode();
            context.oldTurnMode = _report.TurnBeforeProcess(true);
            return context;
        }

        /// <summary>
        /// Заполняет справочные данные при необходимости, восстанавливает пересчет и активный отчетный вид
        /// </summary>
        private void AfterImportToDocument(FormDocument.ImportToDocumentWrapperContext context, bool wasDocChanged)
        {
            // Dictionary cells are filled and the report saved only when the import changed the
            // document and the document is CRS big-data or a form that needs dictionary filling.
            if (wasDocChanged && (Rp.CrsBigData || TemplateUtils.IsFillDictForms(Rp.DocFormNum)))
            {
                using (WaitFormManager.Show("... Идёт заполнение данных по справочникам", null, EnWait.None))
                {
                    var keyContainer = B2KeyBindingContainer.GetContainer(Rp.ReportId);

                    if (Rp.CrsBigData)
                    {
                        // For CRS documents the fill is restricted to the codes "60" and "70";
                        // other forms pass null.
                        keyContainer.FillDictionaryCell(new List<string> { "60", "70" });
                    }
                    else
                    {
                        keyContainer.FillDictionaryCell(null);
                    }

                    _report.SaveReport(false, false, false, false, true);
                }
            }

            // Runs whether or not the document changed, so every BeforeImportToDocument is
            // followed by a return of the saved turn mode.
            _report.TurnAfterProcess(context.oldTurnMode, true);

            SetActiveChildForm();

            OpenClosePanel(true);
            // Deferred with BeginInvoke so the previous part is activated after the current
            // handler completes.
            BeginInvoke(new Action(() => context.bnd.ActivateTabForName(context.partcode)));
        }

        #endregion

        #region Загрузка в отчетный вид файлы с вычисляемыми ключами

        /// <summary>
        ///  файлы с вычисляемыми ключами
        /// </summary>
        public DelegateCommand RawImportToDocCommand
        {
            get { return _rawImportToDocCommand ?? (_rawImportToDocCommand = new DelegateCommand(OnRawImportToDoc, RawImportToDocCanExecute)); }
        }

        private bool RawImportToDocCanExecute()
        {
            // Read-only documents never allow the raw import.
            if (Rp.Readonly)
            {
                return false;
            }

            // A test-mode document (never stored) or an empty or malformed DocId disables the raw
            // import instead of throwing.
            if (Rp.IsTestMode || !Guid.TryParse(Rp.DocId, out Guid checkDocId))
            {
                return false;
            }
            else
            {
                // The importer decides from the parsed document id whether a raw import is
                // available.
                return Importer.CanRawImportToDocument(checkDocId);
            }
        }

        private void OnRawImportToDoc()
        {
            // Does the Before and After steps inline instead of through the context. The turn mode
            // is switched even when DocId is empty, and no dictionary fill or save follows.
            B2ReportBinding bnd = (B2ReportBinding)B2BindingContainer.Instance.GetReportBinding(Rp.ReportId);

            var partcode = bnd.GetActivePartCode();

            int oldTurnMode = _report.TurnBeforeProcess(true);
            if (!string.IsNullOrEmpty(Rp.DocId))
            {
                // The importer's result is not used, so the steps afterwards run the same whether
                // or not data was loaded.
                Importer.AskAndRawImportToDocumentFromDocEditor(Guid.Parse(Rp.DocId), this);
            }

            _report.TurnAfterProcess(oldTurnMode, true);

            SetActiveChildForm();

            OpenClosePanel(true);
            BeginInvoke(new Action(() => bnd.ActivateTabForName(partcode)));
        }

        #endregion

        #region Выгрузка в raw-формат

        public DelegateCommand RawExportDocCommand
        {
            get
            {
                return _rawExportDocCommand ?? (_rawExportDocCommand = new DelegateCommand(OnRawExportDoc, RawExportDocCanExecute));
            }
        }

        /// <summary>
        /// Сохранение документа в файл в специальном формате (только настоящие формы, исходные данные, только рабочий состав)
        /// </summary>
        private bool RawExportDocCanExecute()
        {
            // A test-mode document or a DocId that is not a valid Guid disables the raw export.
            if (Rp.IsTestMode || !Guid.TryParse(Rp.DocId, out Guid checkDocId))
            {
                return false;
            }

            // Documents opened with only keys are excluded; otherwise the exporter decides from
            // the document id.
            return !Rp.OnlyKeys && Exporter.CanRawExportDocument(checkDocId);
        }

        private void OnRawExportDoc()
        {
            // Ends any grid edit in progress and commits PFR editing, so values still being typed
            // are part of the export.
            B2BindingContainer.CloseEdit(_report.ReportPar.ReportId);
            PfrCommitEditing(); //вызываем перед экспортом всегда, т.к. именно в раый выгружаем

            if (!Guid.TryParse(Rp.DocId, out Guid checkDocId))
            {
                return;
            }

            // The permission is checked again when the command runs, and a refusal is shown to the
            // user instead of being ignored.
            if (!Exporter.CanRawExportDocument(checkDocId))
            {
                //если не в белом списке отчетных видов то выходим без выполнения
                DevExpress.XtraEditors.XtraMessageBox.Show(
                    "Для документов указанного вида возможность выгрузки во внутреннем формате отсутствует.",
                        "Выгрузка во внутреннем формате",
                        System.Windows.Forms.MessageBoxButtons.OK,
                        System.Windows.Forms.MessageBoxIcon.Warning);
                return;
            }

            // The export proceeds only if saving the document before the action succeeds.
            if (!SaveDocumentBeforeAction()) return;

            Exporter.AskAndRawExportDocument(checkDocId);
        }

        #endregion

        #region Загрузка p.xls для трассируемого

        public DelegateCommand ImportFromExcelConnectorCommand
        {
            get
            {
                return _importFromExcelConnectorCommand ?? (_importFromExcelConnectorCommand = new DelegateCommand(OnImportFromExcelConnector, ImportFromExcelConnectorCanExecute));
            }
        }
        
        private bool ImportFromExcelConnectorCanExecute()
        {
            
            // Available only in debug mode, for writable documents whose form number supports the
            // Excel connector import.
            return  B2LocalContext.IsDebug && !Rp.Readonly && Importer.CanImportByExcelConnectorToDocument(Rp.DocFormNum);
        }

        private void OnImportFromExcelConnector()
        {
            if (string.IsNullOrEmpty(Rp.DocId)) return;

            var context = BeforeImportToDocument();

            // Uses the same Before and After wrapper as the file imports, so the turn mode and
            // active part are handled the same way.
            var wasDocChanged = Importer.RunImporterByExcelConnectorToDocument(Guid.Parse(Rp.DocId), this);

            AfterImportToDocument(context, wasDocChanged);
        }


        #endregion

        #region Пробная выгрузка в xml

        public DelegateCommand PilotExportToXmlCommand
        {
            get { return _pilotExportToXmlCommand ?? (_pilotExportToXmlCommand = new DelegateCommand(OnPilotExportToXml, PilotExportToXmlCanExecute)); }
        }

        private bool PilotExportToXmlCanExecute()
        {
            // The exporter decides from the document slot alone, with no read-only or test-mode
            // check here.
            return Exporter.CanPilotExportDocument(GetDocSlot());
        }

        private void OnPilotExportToXml()
        {
            B2BindingContainer.CloseEdit(_report.ReportPar.ReportId);
            PfrCommitEditing(); //вызываем перед экспортом всегда, т.к. именно в xml выгружаем

            var docSlot = GetDocSlot();
            // No document slot means there is nothing to export, so the command returns without a
            // message.
            if (docSlot == null) return;

            // The check is repeated at execution time; a refusal is reported with a warning before
            // anything is saved.
            if (!Exporter.CanPilotExportDocument(docSlot))
            {
                //если не в белом списке отчетных видов то выходим без выполнения
                DevExpress.XtraEditors.XtraMessageBox.Show(
                    "Для документов указанного вида возможность пробной выгрузки отсутствует.",
                        "Экспорт в XML",
                        System.Windows.Forms.MessageBoxButtons.OK,
                        System.Windows.Forms.MessageBoxIcon.Warning);
                return;
            }

            if (!SaveDocumentBeforeAction()) return;

            // The export runs only after a successful save and is addressed by the slot's ID.
            Exporter.AskAndPilotExportDocument(docSlot.ID);
        }


        #endregion
        #endregion
    }
}
