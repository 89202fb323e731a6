/*
 * Runs a four-page wizard that reads an Excel workbook of per-branch property-tax data and writes
 * it into declaration documents in the given taxpayer's reporting sets. Leaving the welcome page
 * starts a background fetch of tax-office codes into the static _receivers, and leaving the file
 * page checks the path. Entering the review page parses the workbook into _xlReportStreams, _year
 * and _fileVersion, then MergeReportSlots matches each parsed stream against existing reporting
 * slots and binds the rows to the grid. The user ticks rows, and entering the finish page runs
 * ProcessCheckedItems, which opens the workbook once and hands each ticked row to DoCreate,
 * DoReplace or DoCorrectAndReplace according to its ScatterActionValue. Each of those handlers
 * fills the document, may calculate it, saves it and counts the outcome for the closing summary.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraWizard;
using CommonServiceLocator;
using Unity;
using NLog;
using DrasaVex.Client.Desktop.BusinessFuncs.ImportBranchProp.Excel;
using DrasaVex.Client.Desktop.Module.Interface.LocalSettings;
using DrasaVex.Client.ExternalComm.FatcaContainer.Helpers;
using DrasaVex.Client.Main.Common;
using DrasaVex.Client.Main.Controller;
using DrasaVex.Client.Main.Controller.Bindings;
using DrasaVex.Client.Main.Controller.Calculate.DocCalc;
using DrasaVex.Client.Main.Controller.Calculate.PreviosCopy;
using DrasaVex.Client.Main.Controller.StandardReport;
using DrasaVex.Client.Main.Module.Interface;
using DrasaVex.Client.Solver;
using DrasaVex.Client.UserInterface;
using DrasaVex.Core;
using DrasaVex.Core.Utils;
using DrasaVex.CoreLib;
using DrasaVex.Domain.BusinessFuncs.ImportBranchProp.ImpBranchPropDoc.Criteria;
using DrasaVex.Domain.BusinessFuncs.ImportBranchProp.ImpBranchPropDoc.Edit;
using DrasaVex.Domain.Document.Command;
using DrasaVex.Domain.DocumentLight.Command;
using DrasaVex.Domain.DocumentLock.Command;
using DrasaVex.Domain.Enums;
using DrasaVex.Domain.StateAgencyOffice.Criteria;
using DrasaVex.Domain.StateAgencyOffice.Info;
using Csla;

namespace DrasaVex.Client.Desktop.BusinessFuncs.ImportBranchProp
{
    /// <summary>
    /// Keeps all run state in instance fields except _receivers, which is static and is therefore
    /// shared by every instance of this form.
    /// </summary>
    public class ImpBranchPropDocWzrd : XtraForm
    {
        // Регистратор протоколирования
        private readonly Logger _logger = LogManager.GetCurrentClassLogger();

        // Контейнер
        private readonly IUnityContainer _container = ServiceLocator.Current.GetInstance<IUnityContainer>();

        // Счетчики
        private int _totalCount;
        /// <summary>
        /// Reset at the start of each run by ProcessCheckedItems and incremented only inside the
        /// three Do handlers; the summary prints their sum as the total, not _totalCount.
        /// </summary>
        private int _successCount;
        private int _errorCount;

        // Флаг отмены процесса
        private bool _cancelFlag;

        // Результат чтения Excel
        private IEnumerable<XlReportStream> _xlReportStreams;

        // Год
        private int _year;

        // Налогоплательщик
        private readonly Guid _taxPayerId;

        // Список справочника комплектов и контролирующих органов
        private static StateAgencyOfficeInfoList _receivers;

        // Версия формата файла
        private string _fileVersion;

        /// <summary>
        /// Designer container that owns the binding source and both image collections; Dispose
        /// releases it together with them.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private DevExpress.XtraWizard.WizardControl wizardControl;
        private DevExpress.XtraWizard.WelcomeWizardPage WelcomePage;
        private DevExpress.XtraWizard.WizardPage SelectFilePage;
        private DevExpress.XtraEditors.SimpleButton btnOpenFile;
        private DevExpress.XtraEditors.TextEdit teFilePath;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraWizard.WizardPage PreProcessPage;
        private DevExpress.XtraEditors.MemoEdit descriptionMemo;
        private DevExpress.XtraEditors.LabelControl labelControl5;
        private DevExpress.XtraEditors.SimpleButton clearChecksButton;
        private DevExpress.XtraEditors.SimpleButton checkAllButton;
        private DevExpress.XtraGrid.GridControl gridControl;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView;
        private DevExpress.XtraGrid.Columns.GridColumn colChecked;
        private DevExpress.XtraGrid.Columns.GridColumn colPeriodImageIdx;
        private DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox periodTypeImageComboBox;
        private DevExpress.XtraGrid.Columns.GridColumn colStatusImageIdx;
        private DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox docStatusImageCombobox;
        private DevExpress.XtraGrid.Columns.GridColumn colAction;
        private DevExpress.XtraGrid.Columns.GridColumn colBranchKpp;
        private DevExpress.XtraGrid.Columns.GridColumn colReceiverCode;
        private DevExpress.XtraGrid.Columns.GridColumn colBranchName;
        private DevExpress.XtraGrid.Columns.GridColumn colReportStreamName;
        private DevExpress.XtraGrid.Columns.GridColumn colDocStatus;
        private DevExpress.XtraGrid.Columns.GridColumn colDocId;
        private DevExpress.XtraGrid.Columns.GridColumn colSlotId;
        private DevExpress.XtraGrid.Columns.GridColumn colReportStreamId;
        private DevExpress.XtraGrid.Columns.GridColumn colPageNum;
        private DevExpress.XtraGrid.Columns.GridColumn colScatterActionValue;
        private DevExpress.XtraGrid.Columns.GridColumn colPeriodId;
        private DevExpress.XtraGrid.Columns.GridColumn pageCountColumn;
        private DevExpress.XtraEditors.LabelControl labelControl4;
        private DevExpress.XtraWizard.WizardPage FinishPage;
        private System.Windows.Forms.RichTextBox logBox;
        private DevExpress.XtraEditors.ProgressBarControl progressBar;
        /// <summary>
        /// Until CreateReportSlotList runs, its DataSource is only a Type used for column binding;
        /// afterwards it holds the ImportBranchPropDocEditList that every grid handler casts to.
        /// </summary>
        private System.Windows.Forms.BindingSource importBranchPropDocEditBindingSource;
        private DevExpress.XtraEditors.PanelControl panXlRead;
        private DevExpress.XtraEditors.LabelControl progressLabel;
        private DevExpress.XtraEditors.ProgressBarControl pbXlRead;
        private DevExpress.Utils.ImageCollection DocStatusImages;
        private DevExpress.Utils.ImageCollection PeriodTypeImages;
        /// <summary>
        /// Its state is loaded from LocalSettings when the review page opens and saved back when
        /// moving to the finish page; DoCreate and DoReplace consult it, while DoCorrectAndReplace
        /// calculates regardless.
        /// </summary>
        private DevExpress.XtraEditors.CheckEdit cheCalculate;
        private DevExpress.XtraEditors.PanelControl panProgressForDoc;
        private DevExpress.XtraEditors.LabelControl lbProgressForDoc;
        private DevExpress.XtraEditors.ProgressBarControl pbProgressForDoc;
        /// <summary>
        /// Shown only while ProcessCheckedItems is running and hidden again in its finally block.
        /// </summary>
        private DevExpress.XtraEditors.PanelControl panCancel;
        private DevExpress.XtraEditors.SimpleButton btnCancel;
        private DevExpress.XtraGrid.Columns.GridColumn colYear;
        /// <summary>
        /// Visibility is set by ParseExcel according to the location code the parser reports for
        /// the workbook.
        /// </summary>
        private DevExpress.XtraGrid.Columns.GridColumn colReceiverByLocation;

        // Конструктор
        public ImpBranchPropDocWzrd(Guid taxPayerId)
        {
            InitializeComponent();
            // The taxpayer id is fixed for the life of the form and filters the existing-slot
            // query in CreateReportSlotList.
            _taxPayerId = taxPayerId;
        }

        /// <summary>
        /// ShowDialogWithFilter returns the chosen path; a blank result, as on cancel, leaves the
        /// previously entered path unchanged.
        /// </summary>
        private void btnOpenFile_Click(object sender, EventArgs e)
        {
            var dialog = new OpenFileDialog();
            string file;

            file = dialog.ShowDialogWithFilter("Файлы Excel (*.xlsx)|*.xlsx");
            if (!string.IsNullOrWhiteSpace(file))
            {
                teFilePath.Text = file;
            }
        }
        
        /// <summary>
        /// Handles forward moves only; Back is passed through untouched. Because the handler is
        /// async void, the wizard sees e.Cancel as it stands when the handler first yields. Every
        /// cancel path here comes before any await, since ParseExcel and CreateReportSlotList are
        /// synchronous, so those cancellations take effect. On the finish page the switch goes
        /// ahead once ProcessCheckedItems first yields, and the processing then continues while
        /// that page is already displayed.
        /// </summary>
        private async void wizardControl_SelectedPageChanging(object sender, WizardPageChangingEventArgs e)
        {
            if (e.Direction != Direction.Forward) return;

            // При переходе со стартовой страницы ...
            if (e.PrevPage == WelcomePage)
            {
                // Инициализация справочника комплектов и соответсвующих контролирующих органов
                InitStateAgencyOffices();
            }

            // При переходе с первой страницы на вторую ...
            if (e.PrevPage == SelectFilePage)
            {
                // The empty-path check comes before File.Exists so that a missing path and a wrong
                // path produce different warnings.
                if (teFilePath.Text.IsNullOrEmpty())
                {
                    XtraMessageBox.Show("Выберите файл для загрузки.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    e.Cancel = true;
                    return;
                }

                if (!File.Exists(teFilePath.Text))
                {
                    XtraMessageBox.Show("Укажите корректный путь к файлу.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    e.Cancel = true;
                    return;
                }
            }
            
            // При переходе на вторую страницу ...
            if (e.Page == PreProcessPage)
            {
                // Парсинг Excel файла
                if (!ParseExcel(teFilePath.Text))
                {
                    // A failed parse has already shown its own message, so cancelling here just
                    // keeps the user on the file page.
                    e.Cancel = true;
                    return;
                }

                // CreateReportSlotList relies on the _year and _fileVersion that ParseExcel has
                // just set and on _receivers from the welcome step, so it must follow the parse.
                if (!CreateReportSlotList())
                {
                    e.Cancel = true;
                    return;
                }

                // Restores the user's last choice every time the review page is entered, including
                // after going back and forth.
                cheCalculate.Checked = LocalSettings.Instance.ImpBranchPropCalculate;
            }

            // При переходе на страницу "Обработка данных" ...
            else if (e.Page == FinishPage)
            {
                // Saved before processing starts, so the choice persists even if every document
                // fails.
                LocalSettings.Instance.ImpBranchPropCalculate = cheCalculate.Checked;

                // If no list has been bound, the as-cast yields null, processing is skipped and
                // only Finish is re-enabled below.
                var ds = importBranchPropDocEditBindingSource.DataSource as ImportBranchPropDocEditList;
                if (ds != null)
                {
                    var slots = ds.Where(i => i.Checked).ToList();
                    // All four buttons are disabled so the user cannot leave or restart while
                    // documents are being written; only Finish comes back after the await returns.
                    e.Page.AllowBack = false;
                    e.Page.AllowNext = false;
                    e.Page.AllowCancel = false;
                    e.Page.AllowFinish = false;
                    if (slots.Any())
                    {
                        await ProcessCheckedItems(slots);
                    }
                    else
                    {
                        WriteToLog("Не выбрано ни одного документа для обработки.", Color.Black);
                    }
                }
                // Runs after ProcessCheckedItems has finished, because the await above resumes
                // here only when the whole run completes.
                e.Page.AllowFinish = true;
            }
        }

        // Обработка всех выделенных деклараций
        private async Task ProcessCheckedItems(List<ImportBranchPropDocEdit> list)
        {
            // Processes the ticked rows strictly one after another in list order, awaiting each
            // handler so that only one document is being filled at any time and the log stays in
            // sequence.
            logBox.Clear();

            // Used only for the "n of m" header and incremented before printing, so numbering
            // starts at 1.
            int index = 0;
            _totalCount = list.Count;
            _successCount = 0;
            _errorCount = 0;

            // The setting is forced to zero for the duration of the run and restored in the
            // finally block, whether the run finishes, is cancelled or throws.
            int saveCalcValue = LocalSettings.Instance.DocumentDataTurnMode;
            if (saveCalcValue != 0)
                LocalSettings.Instance.DocumentDataTurnMode = 0;

            try
            {
                Cursor.Current = Cursors.WaitCursor;
                // A single OpenXlParser serves every row and is disposed when the loop ends or
                // breaks; the wait cursor covers only opening the workbook.
                using (var parser = new OpenXlParser(this.teFilePath.Text))
                {
                    Cursor.Current = Cursors.Default;
                    progressBar.Visible = true;
                    progressBar.Properties.Maximum = this._totalCount;
                    progressBar.Position = 0;
                    // The flag and the button are reset on each run so that a cancel from an
                    // earlier run does not carry over.
                    this._cancelFlag = false;
                    panCancel.Visible = true;
                    this.btnCancel.Enabled = true;
                    this.btnCancel.Text = "Прервать создание деклараций";

                    foreach (var item in list)
                    {
                        // The flag is tested only before each document, so a cancel lets the
                        // current document finish. Example: cancel during the third of five rows;
                        // the third completes, the loop breaks before the fourth and the progress
                        // bar stops at 3.
                        if (_cancelFlag)
                        {
                            XtraMessageBox.Show("Создание деклараций прервано.", this.Text,
                                MessageBoxButtons.OK, MessageBoxIcon.Information);
                            break;
                        }
                        // Inserts a blank line between documents but not before the first one.
                        if (index >= 1)
                            WriteToLog(" ", Color.Black, true);
                        WriteToLog($"Документ {++index} из {_totalCount} ", Color.Blue);
                        // Rows with ScatterAction.NoScatter match no case. They still count toward
                        // the total and advance the progress bar, but they change neither the
                        // success nor the error counter.
                        switch (item.ScatterActionValue)
                        {
                            case ScatterAction.Create:
                                {
                                    await DoCreate(item, parser);
                                    break;
                                }
                            case ScatterAction.Replace:
                                {
                                    await DoReplace(item, parser);
                                    break;
                                }
                            case ScatterAction.CorrectAndReplace:
                                {
                                    await DoCorrectAndReplace(item, parser);
                                    break;
                                }
                        }
                        // Advances for every row handled, whether its handler counted a success,
                        // an error or neither.
                        progressBar.Position++;
                    }
                }
            }
            catch (Exception ex)
            {
                // The three handlers catch exceptions inside their own bodies, so this block
                // handles errors raised outside those catch blocks, such as failing to open the
                // workbook; any remaining rows are then skipped.
                string msg = string.Format("Ошибка при чтении из файла Excel:\n{0}", teFilePath.Text);
                _logger.Error(ex, msg);
                XtraMessageBox.Show(msg + "\n\n" + ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            finally
            {
                LocalSettings.Instance.DocumentDataTurnMode = saveCalcValue;
                Cursor.Current = Cursors.Default;
                GC.Collect();
                GC.WaitForPendingFinalizers();
                progressBar.Visible = false;
                panCancel.Visible = false;
            }

            // The printed total is successes plus errors. Example: five rows ticked, cancelled
            // after three with two saved and one failed, gives 2, 1 and a total of 3.
            WriteToLog($"\nОбработано документов:", Color.Blue);
            WriteToLog($"\n    Успешно:\t{_successCount}", Color.Green);
            WriteToLog($"\n    С ошибками:\t{_errorCount}", Color.DarkRed);
            WriteToLog($"\n    Всего:\t{_successCount + _errorCount}", Color.Blue);
            WriteToLog($"\n\nМастер завершил работу. Нажмите кнопку \"Готово\".", Color.Blue);
            WriteToLog("", Color.Blue);
        }

    #region Создание нового документа
        /// <summary>
        /// Creates a new document in the row's reporting set, fills it from the workbook,
        /// optionally calculates it and saves it. Each path through the method increments exactly
        /// one counter: a refusal from the solver check or any exception counts one error, and
        /// reaching the end counts one success.
        /// </summary>
        private async Task DoCreate(ImportBranchPropDocEdit item1, OpenXlParser parser)
        {
            // Describes the row for both the log and the error log; the property-office part is
            // appended only when ReceiverByLocationCode is non-empty.
            string descText = $"комплекте отчетности \"{item1.ReportStreamName}\", КПП {item1.BranchKpp}, ИФНС {item1.ReceiverCode}" +
                (string.IsNullOrEmpty(item1.ReceiverByLocationCode) ? string.Empty : $", ИФНС имущ. {item1.ReceiverByLocationCode}");

            try
            {
                WriteToLog($"Документ в {descText}", Color.Black, true);

                Guid reportId = Guid.Empty;

                var dm = _container.Resolve<IB2DocumentManager>();
                WriteToLog("    Создание нового документа в комплекте отчетности ... ", Color.Black, false);

                // The solver is asked on the UI thread before anything is created; on refusal its
                // caption and message are logged and no document is made.
                var sr = new SolverRequest(true);
                if (!sr.CanCreateDocument(item1.ReportStreamId, item1.PeriodId, item1.DocFormId))
                {
                    WriteToLog($"[ошибка]", Color.DarkRed, true);
                    WriteToLog($"    {sr.ErrorCaption}. {sr.ErrorMessage}", Color.DarkRed, true);
                    this._errorCount++;
                    return;
                }

                // reportId is captured by the closure and stays Guid.Empty until the lambda
                // completes; the await guarantees it is set before the fill step uses it.
                await Task.Run(() => {
                    reportId = dm.CreateNewDocument(
                        item1.ReportStreamId, item1.PeriodId, item1.DocFormId, item1.TaxPayerId,
                        item1.DocFormNum, item1.DocTypeId);
                });

                WriteToLog($"[выполнено]", Color.Green, true);
                WriteToLog("    Перенос данных в документ ...", Color.Black, false);

                // Created here on the UI thread, so it captures that thread's synchronization
                // context and the parser's worker-thread reports reach ShowDocProgress on the UI
                // thread.
                var progress = new Progress<ProgressInfo>(ShowDocProgress);

                Action fillAction = () => {
                    // The worker thread gets the client culture explicitly before parsing, so
                    // parsing does not depend on whatever culture the pool thread carries.
                    Thread.CurrentThread.CurrentCulture = B2Culture.ClientCulture;
                    // The property-location office takes precedence. Example: ReceiverCode "1234"
                    // and ReceiverByLocationCode "5678" select "5678"; with an empty location
                    // code, "1234" is used.
                    var location = string.IsNullOrEmpty(item1.ReceiverByLocationCode) ? item1.ReceiverCode : item1.ReceiverByLocationCode;
                    parser.ParseReport(item1.BranchKpp, location, reportId, progress);
                };

                // The finally block hides the per-document panel even if the fill throws; the
                // exception then reaches the method's catch block.
                try
                {
                    panProgressForDoc.Visible = true;
                    await Task.Run(fillAction);
                }
                finally
                {
                    panProgressForDoc.Visible = false;
                } 

                WriteToLog($"[выполнено]", Color.Green, true);

                if (cheCalculate.Checked)
                {
                    WriteToLog("    Расчет документа ...", Color.Black, false);
                    Action calcAction = () => {
                        Thread.CurrentThread.CurrentCulture = B2Culture.ClientCulture;
                        // Calculation runs off the UI thread on the report now held under
                        // reportId; its check status is then set to YesOk back on the UI thread.
                        var proc = new B2ProcessCalculate(reportId.ToString());
                        proc.Process("algorithms", null, true);
                    };
                    await Task.Run(calcAction);
                    SetCalculateStatus(reportId.ToString(), DocCheckStatus.YesOk);
                    WriteToLog($"[выполнено]", Color.Green, true);
                }

                WriteToLog("    Сохранение ...", Color.Black, false);
                Action saveAction = () => {
                    // Looks up the open report by its id string in the static ListReport; if none
                    // is found, nothing is saved, yet the step still logs done and counts a
                    // success.
                    var report = B2StandardReport.ListReport.FirstOrDefault(r => r.ReportPar.ReportId == reportId.ToString());
                    if (report != null)
                    {
                        var container = B2KeyBindingContainer.GetContainer(reportId.ToString());
                        // The edited flags are cleared before SaveReport, and ClearReport
                        // afterwards removes the report from the shared list.
                        container.ClearIsEdited(false);
                        report.SaveReport(true, true, true, true, true);
                        B2StandardReport.ClearReport(report.ReportPar.ReportId);
                    }
                };
                await Task.Run(saveAction);
                WriteToLog($"[выполнено]", Color.Green, true);

                _successCount++;
            }
            catch (Exception ex)
            {
                // Any failure in any step lands here: it is logged with the row description, shown
                // in the log box and counted as one error.
                _logger.Error(ex, "Ошибка при загрузке данных в декларации по налогу на имущество. " + descText);
                WriteToLog($"[ошибка] " + ex.Message, Color.DarkRed, true);
                this._errorCount++;
            }
        }
    #endregion

    #region Перезапись старого документа
        /// <summary>
        /// Overwrites an existing document in place. It force-closes any open copy, takes an Open
        /// lock, moves the document to InProgress if needed, clears its content, then fills,
        /// optionally calculates and saves it like DoCreate. The finally block always calls the
        /// unlock, whatever the outcome.
        /// </summary>
        private async Task DoReplace(ImportBranchPropDocEdit item1, OpenXlParser parser)
        {
            string descText = $"комплекте отчетности \"{item1.ReportStreamName}\", КПП {item1.BranchKpp}, ИФНС {item1.ReceiverCode}" +
                (string.IsNullOrEmpty(item1.ReceiverByLocationCode) ? string.Empty : $", ИФНС имущ. {item1.ReceiverByLocationCode}");

            // Stays Guid.Empty unless the lock succeeds; the finally unlock passes whatever value
            // it holds.
            Guid? lockId = Guid.Empty;
            try
            {
                WriteToLog($"в {descText}", Color.Black, true);
                // A fresh session key: ReportParams pairs the stored DocId with this key, and the
                // parser, the calculation and the key-binding lookup all address the report by the
                // key, not by DocId.
                var reportId = Guid.NewGuid();
                var reportParams = new ReportParams(item1.DocId.ToString(), reportId.ToString());

                var dm = _container.Resolve<IB2DocumentManager>();
                WriteToLog("    Подготовка к переносу данных ... ", Color.Black, false);

                LockDocumentCommand cmd = null;
                // Closing, locking, the status change and clearing all run on one pool thread; the
                // status change and clearing happen only when the lock result is Ok.
                await Task.Run(() => {
                    dm.ForceCloseDocument(item1.DocId);
                    cmd = LockDocumentCommand.Execute(item1.DocId, LockDocumentCommand.LockDocumentType.Open);
                    if (cmd.LockResult == LockDocumentCommand.LockDocumentResult.Ok)
                    {
                        lockId = cmd.Id;
                        // The status change records the current status as the source state, and it
                        // is skipped when the document is already InProgress.
                        if (item1.DocStatus != DocumentStatus.InProgress)
                        {
                            UpdateDocStatusCommand.Execute(item1.DocId, item1.DocStatus, DocumentStatus.InProgress, 0);
                        }
                        dm.ClearDocumentContent(item1.DocId);
                    }
                });
                
                // NotFound and Locked write their reasons; any other non-Ok result writes nothing.
                // The return leaves both counters unchanged, so such a row counts toward neither
                // success nor error, and the finally block still runs.
                if (cmd != null && cmd.LockResult != LockDocumentCommand.LockDocumentResult.Ok)
                {
                    switch (cmd.LockResult)
                    {
                        case LockDocumentCommand.LockDocumentResult.NotFound:
                            WriteToLog($"[документ не найден, возможно он удален другим пользователем]", Color.DarkRed, true);
                            break;
                        case LockDocumentCommand.LockDocumentResult.Locked:
                            WriteToLog($"[{LockDocumentCommand.GetLockMessageCorrect(cmd.LockInfo)}]", Color.DarkRed, true);
                            break;
                    }
                    return;
                }

                WriteToLog($"[выполнено]", Color.Green, true);
                WriteToLog("    Перенос данных в документ ...", Color.Black, false);
                
                // The report object is built on the UI thread before filling, and saveAction saves
                // this same instance instead of looking it up in ListReport.
                var sr = new B2StandardReport(reportParams);
                var progress = new Progress<ProgressInfo>(ShowDocProgress);

                Action fillAction = () => {
                    Thread.CurrentThread.CurrentCulture = B2Culture.ClientCulture;
                    var location = string.IsNullOrEmpty(item1.ReceiverByLocationCode) ? item1.ReceiverCode : item1.ReceiverByLocationCode;
                    parser.ParseReport(item1.BranchKpp, location, reportId, progress);
                };

                try
                {
                    panProgressForDoc.Visible = true;
                    await Task.Run(fillAction);
                }
                finally
                {
                    panProgressForDoc.Visible = false;
                } 

                WriteToLog($"[выполнено]", Color.Green, true);

                if (cheCalculate.Checked)
                {
                    WriteToLog("    Расчет документа ...", Color.Black, false);
                    Action calcAction = () => {
                        Thread.CurrentThread.CurrentCulture = B2Culture.ClientCulture;
                        var proc = new B2ProcessCalculate(reportId.ToString());
                        proc.Process("algorithms", null, true);
                    };
                    await Task.Run(calcAction);
                    SetCalculateStatus(reportId.ToString(), DocCheckStatus.YesOk);
                    WriteToLog($"[выполнено]", Color.Green, true);
                }

                WriteToLog("    Сохранение ...", Color.Black, false);
                Action saveAction = () => {
                    var container = B2KeyBindingContainer.GetContainer(reportId.ToString());
                    container.ClearIsEdited(false);
                    sr.SaveReport(true, true, true, true, true);
                    B2StandardReport.ClearReport(sr.ReportPar.ReportId);
                };
                await Task.Run(saveAction);
                WriteToLog($"[выполнено]", Color.Green, true);

                _successCount++;
            }
            catch (Exception ex)
            {
                _logger.Error(ex, "Ошибка при загрузке данных в декларации по налогу на имущество. " + descText);
                WriteToLog($"[ошибка] " + ex.Message, Color.DarkRed, true);
                this._errorCount++;
            }
            finally
            {
                // Runs on every exit, including the early return on a failed lock and after
                // exceptions, and passes the current user and machine names with lockId.
                UnlockDocumentCommand.Execute(item1.DocId, System.Environment.UserName, System.Environment.MachineName, lockId);
            }
        }

    #endregion

    #region Создание только исправленного
        /// <summary>
        /// Used where the existing document is not edited directly: it locks the original, asks for
        /// a correction document, then clears, fills, calculates and saves that correction. Unlike
        /// DoReplace, the original's status and content are never changed. A missing correction or
        /// any exception counts one error; a saved correction counts one success.
        /// </summary>
        private async Task DoCorrectAndReplace(ImportBranchPropDocEdit item1, OpenXlParser parser)
        {
            string descText = $"комплекте отчетности \"{item1.ReportStreamName}\", КПП {item1.BranchKpp}, ИФНС {item1.ReceiverCode}" +
                (string.IsNullOrEmpty(item1.ReceiverByLocationCode) ? string.Empty : $", ИФНС имущ. {item1.ReceiverByLocationCode}");

            Guid? lockId = Guid.Empty;
            try
            {
                WriteToLog($"Документ в {descText}", Color.Black, true);
                var dm = _container.Resolve<IB2DocumentManager>();
                WriteToLog("    Подготовка к переносу данных ... ", Color.Black, false);

                LockDocumentCommand cmd = null;
                // Only the force-close and the lock run on the pool thread; correction creation
                // and clearing happen afterwards on the UI thread.
                await Task.Run(() => {
                    dm.ForceCloseDocument(item1.DocId);
                    cmd = LockDocumentCommand.Execute(item1.DocId, LockDocumentCommand.LockDocumentType.Open);
                });

                if (cmd != null && cmd.LockResult != LockDocumentCommand.LockDocumentResult.Ok)
                {
                    switch (cmd.LockResult)
                    {
                        case LockDocumentCommand.LockDocumentResult.NotFound:
                            WriteToLog($"[документ не найден, возможно он удален другим пользователем]", Color.DarkRed, true);
                            break;
                        case LockDocumentCommand.LockDocumentResult.Locked:
                            WriteToLog($"[{LockDocumentCommand.GetLockMessageCorrect(cmd.LockInfo)}]", Color.DarkRed, true);
                            break;
                    }
                    return;
                }

                // Recorded only after the failure branch has returned, so the unlock releases a
                // lock that was actually granted.
                lockId = cmd.Id;

                WriteToLog($"[выполнено]", Color.Green, true);
                WriteToLog("    Создание уточнения ... ", Color.Black, false);
                // Returns Guid.Empty when no correction was created; that case is handled in the
                // else branch, although "[выполнено]" has already been written.
                var correctReportId = CorrectReportCommand.Execute(item1.DocId, true);
                WriteToLog($"[выполнено]", Color.Green, true);

                if (correctReportId != Guid.Empty)
                {
                    WriteToLog("    Перенос данных в документ ...", Color.Black, false);

                    // Clears the correction's content before the workbook data is written into it;
                    // this call runs on the UI thread, unlike the clear in DoReplace.
                    dm.ClearDocumentContent(correctReportId);
                    // Same session-key pattern as DoReplace, but ReportParams points at the
                    // correction's id instead of the original's.
                    var reportId = Guid.NewGuid();
                    var reportParams = new ReportParams(correctReportId.ToString(), reportId.ToString());
                    var sr = new B2StandardReport(reportParams);
                    var progress = new Progress<ProgressInfo>(ShowDocProgress);

                    Action fillAction = () => {
                        Thread.CurrentThread.CurrentCulture = B2Culture.ClientCulture;
                        var location = string.IsNullOrEmpty(item1.ReceiverByLocationCode) ? item1.ReceiverCode : item1.ReceiverByLocationCode;
                        parser.ParseReport(item1.BranchKpp, location, reportId, progress);
                    };

                    try
                    {
                        panProgressForDoc.Visible = true;
                        await Task.Run(fillAction);
                    }
                    finally
                    {
                        panProgressForDoc.Visible = false;
                    } 

                    WriteToLog($"[выполнено]", Color.Green, true);
                                        
                    // Calculation here is unconditional and does not consult cheCalculate.
                    WriteToLog("    Расчет документа ...", Color.Black, false);
                    Action calcAction = () => {
                        Thread.CurrentThread.CurrentCulture = B2Culture.ClientCulture;
                        var proc = new B2ProcessCalculate(reportId.ToString());
                        proc.Process("algorithms", null, true);
                    };
                    await Task.Run(calcAction);
                    SetCalculateStatus(reportId.ToString(), DocCheckStatus.YesOk);
                    WriteToLog($"[выполнено]", Color.Green, true);

                    WriteToLog("    Сохранение ...", Color.Black, false);
                    Action saveAction = () => {
                        var container = B2KeyBindingContainer.GetContainer(reportId.ToString());
                        container.ClearIsEdited(false);
                        sr.SaveReport(true, true, true, true, true);
                        B2StandardReport.ClearReport(sr.ReportPar.ReportId);
                    };
                    await Task.Run(saveAction);
                    WriteToLog($"[выполнено]", Color.Green, true);

                    _successCount++;
                }
                else
                {
                    // A missing correction counts as an error, not as a skip.
                    WriteToLog("[уточнение не создано]", Color.DarkRed, true);
                    this._errorCount++;
                }
            }
            catch (Exception ex)
            {
                _logger.Error(ex, "Ошибка при загрузке данных в декларации по налогу на имущество. " + descText);
                WriteToLog($"[ошибка] " + ex.Message, Color.DarkRed, true);
                this._errorCount++;
            }
            finally
            {
                // Unlocks the original document, which is the one that was locked; the correction
                // itself is never locked here.
                UnlockDocumentCommand.Execute(item1.DocId, System.Environment.UserName, System.Environment.MachineName, lockId);
            }
        }
    #endregion

        // Отображение хода переноса данных в документ
        private void ShowDocProgress(ProgressInfo info)
        {
            // A Reset message starts a new phase by setting the label, zeroing the position and
            // setting a new Maximum; any other message only moves the position. Zeroing first
            // means a smaller Maximum is never set while the old position is still above it.
            if (info.Reset)
            {
                lbProgressForDoc.Text = info.LabelText;
                pbProgressForDoc.Position = 0;
                pbProgressForDoc.Properties.Maximum = info.Maximum;
                return;
            }
            pbProgressForDoc.Position = info.Position;
        }

        // Парсинг Excel
        private bool ParseExcel(string path)
        {
            // Opens the workbook and reads its reporting streams, with progress shown on pbXlRead
            // and progressLabel. It also captures the year and file version that
            // CreateReportSlotList needs. On any exception it shows the error and returns false,
            // and the caller then cancels the page change.
            bool res;
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                using (var parser = new OpenXlParser(path))
                {
                    _xlReportStreams = parser.ParseReportStreams(pbXlRead, progressLabel);
                    _year = parser.Year;
                    _fileVersion = parser.FileVersion;
                    // The property-location column is shown only when the parser reports one of
                    // these two codes; any other value, including empty, hides it.
                    if (!string.IsNullOrEmpty(parser.ProvidedLocation) && (
                        parser.ProvidedLocation == "213" || parser.ProvidedLocation == "216"))
                    {
                        colReceiverByLocation.Visible = true;
                    }
                    else
                    {
                        colReceiverByLocation.Visible = false;
                    }
                }
                res = true;
            }
            catch (Exception ex)
            {
                res = false;
                string msg = string.Format("Ошибка при чтении из файла Excel:\n{0}", path);
                _logger.Error(ex, msg);
                XtraMessageBox.Show(msg + "\n\n" + ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            finally
            {
                Cursor.Current = Cursors.Default;
                // Resets the read progress display on both success and failure, so a retry starts
                // from zero.
                pbXlRead.Position = 0;
                progressLabel.Text = string.Empty;
                GC.Collect();
                GC.WaitForPendingFinalizers();
            }

            return res;
        }

        // Создание списка деклараций
        private bool CreateReportSlotList()
        {
            // Queries the existing slots for this taxpayer using criteria derived from _year and
            // _fileVersion, merges them with the parsed streams and binds the result. The wait
            // form is closed on leaving the using block. Any exception is shown and turns the
            // result into false.
            bool res = true;
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                using (WaitFormManager.Show("Создание списка деклараций ..."))
                {
                    // Получение списка созданных деклараций для данного налогоплательщика
                    var list = ImportBranchPropDocEditList.GetList(new ImpBranchPropDocCriteria
                    {
                        DocTypeId = GetDocTypeId(_year, _fileVersion),
                        TaxPayerId = this._taxPayerId,
                        ReportLevelAlias = GetReportLevelAlias(_year),
                        ReportPeriodIndex = GetReportPeriodIndex(_year, _fileVersion)
                    });

                    // Создание списка деклараций
                    var slots = MergeReportSlots(list, _xlReportStreams);

                    // Привязка к полю источнику данных
                    this.importBranchPropDocEditBindingSource.DataSource = slots;
                }
            }
            catch (Exception ex)
            {
                res = false;
                string msg = string.Format("Ошибка при формировании списка документов.");
                _logger.Error(ex, msg);
                XtraMessageBox.Show(msg + "\n\n" + ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }

            return res;
        }

        // Получение номера периода документа
        private int GetReportPeriodIndex(int year, string fileVersion)
        {
            // The period index is simply the year read from the workbook; fileVersion does not
            // affect it.
            return year;
        }
        
        // Инициализация списка комплектов и соответствующих контролирующих органов
        private async void InitStateAgencyOffices()
        {
            // Async void: the caller in the page-change handler does not wait, so the fetch runs
            // while the user is choosing a file. It loads the FNS-type offices through CSLA's
            // DataPortal into the static _receivers. On failure it shows a message and leaves
            // _receivers as it was, null on first use.
            try
            {

                _receivers = await DataPortal.FetchAsync<StateAgencyOfficeInfoList>(
                    new ShortStateAgencyTypeCriteria(StateAgencyType.Fns));
            }
            catch (Exception ex)
            {
                string msg = string.Format("Ошибка при получении списка контролирующих органов.");
                _logger.Error(ex, msg);
                XtraMessageBox.Show(msg + "\n\n" + ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        // Создание списка отчетных слотов (деклараций), проверенных на предмет наличия уже таких созданных в БД
        private ImportBranchPropDocEditList MergeReportSlots(ImportBranchPropDocEditList slots, IEnumerable<XlReportStream> xlReportStreams)
        {
            // Builds one row per parsed stream, in workbook order, without dropping any stream;
            // invalid streams become rows that cannot be ticked. If _receivers is still null, the
            // calling thread pauses once for three seconds. If it is still null after that, an
            // empty list is returned and the grid shows no rows.
            var result = new ImportBranchPropDocEditList();

            if (_receivers == null) // Справочник еще не загружен - ждем завершения загрузки
            {
                System.Threading.Thread.Sleep(3000);
            }

            if (_receivers != null)
            {
                foreach (var stream in xlReportStreams)
                {
                    var item = DataPortal.CreateChild<ImportBranchPropDocEdit>();
                    // These defaults, -1 image indices, NoScatter and unticked, are what a row
                    // keeps when it fails validation below.
                    item.PeriodImageIdx = -1;
                    item.StatusImageIdx = -1;
                    item.ScatterActionValue = ScatterAction.NoScatter;
                    item.Checked = false;
                    item.BranchKpp = stream.Kpp ?? string.Empty;
                    // When the stream has no receiver code, the first four characters of the KPP
                    // are used. Example: KPP "123456789" gives "1234"; a KPP shorter than four
                    // characters with no code gives an empty string, which the first check below
                    // catches.
                    item.ReceiverCode = string.IsNullOrEmpty(stream.ReceiverCode) && !string.IsNullOrEmpty(stream.Kpp) && stream.Kpp.Length >= 4
                        ? stream.Kpp.Substring(0, 4)
                        : stream.ReceiverCode ?? string.Empty;
                    // When a separate code is given, the code from the step above moves to
                    // ReceiverByLocationCode and the given one takes its place. Example: derived
                    // "1234" and ReceiverCodeForBig "9999" give ReceiverCode "9999" and
                    // ReceiverByLocationCode "1234".
                    if (!string.IsNullOrEmpty(stream.ReceiverCodeForBig))
                    {
                        item.ReceiverByLocationCode = item.ReceiverCode;
                        item.ReceiverCode = stream.ReceiverCodeForBig;
                    }

                    // The checks run in order, and only the first failure sets Action; every
                    // failed row stays NoScatter and cannot be ticked.
                    if (string.IsNullOrEmpty(item.ReceiverCode))
                    {
                        item.Action = "Некорректное значение КПП / Кода налогового органа";
                    }
                    else if (_receivers.FirstOrDefault(sao => sao.Code == item.ReceiverCode) == null)
                    {
                        item.Action = "Неизвестный код налогового органа";
                    }
                    else if (string.IsNullOrEmpty(item.BranchKpp))
                    {
                        item.Action = "Недостаточно исходных данных";
                    }
                    else
                    {
                        // A match needs the KPP and both office codes to be equal; if several
                        // slots match, the first one is taken.
                        var slotItem = slots.FirstOrDefault(
                            s => s.BranchKpp == item.BranchKpp && s.ReceiverCode == item.ReceiverCode && s.ReceiverByLocationCode == item.ReceiverByLocationCode);
                        if (slotItem == null)
                        {
                            item.ScatterActionValue = ScatterAction.NoScatter;
                            item.Action = "Нет комплекта отчетности";
                            item.DocId = Guid.Empty;
                            item.DocStatus = DocumentStatus.NotExist;
                            item.DocFormId = Guid.Empty;
                            item.DocFormNum = String.Empty;
                            item.DocTypeId = Guid.Empty;
                            item.TaxPayerId = Guid.Empty;
                            item.ReportStreamId = Guid.Empty;
                            item.ReportStreamName = String.Empty;
                            item.PeriodId = Guid.Empty;
                            item.StatusImageIdx = Int32.MaxValue;
                            item.PeriodImageIdx = Int32.MaxValue;
                        }
                        else
                        {
                            // The default action, tick state and action text all come from the
                            // server-side slot, so the existing list decides what happens to each
                            // matched stream unless the user changes the tick.
                            item.ScatterActionValue = slotItem.ScatterActionValue;
                            item.Checked = slotItem.Checked;
                            item.Action = slotItem.Action;
                            item.DocId = slotItem.DocId;
                            item.DocStatus = slotItem.DocStatus;
                            item.DocFormId = slotItem.DocFormId;
                            item.DocFormNum = slotItem.DocFormNum;
                            item.DocTypeId = slotItem.DocTypeId;
                            item.TaxPayerId = slotItem.TaxPayerId;
                            item.ReportStreamId = slotItem.ReportStreamId;
                            item.ReportStreamName = slotItem.ReportStreamName;
                            item.PeriodId = slotItem.PeriodId;
                            item.Year = slotItem.Year;
                            item.StatusImageIdx = slotItem.StatusImageIdx;
                            item.PeriodImageIdx = slotItem.PeriodImageIdx;
                        }
                    }
                    
                    result.Add(item);
                }
            }

            return result;
        }

        // Получения имени периода документа
        private string GetReportLevelAlias(int year)
        {
            // Returns the same level alias whatever the year.
            return "Quarter4";
        }

        // Определение глобального идентификатора типа декларации
        private Guid GetDocTypeId(int year, string fileVersion)
        {
            // Returns one fixed document type whatever the year or file version.
            return TemplateUtils.PropertyTaxDocTypeId;
        }

        private void wizardControl_CustomizeCommandButtons(object sender, CustomizeCommandButtonsEventArgs e)
        {
            // On the results page the Back button is hidden and the Finish button is relabelled.
            if (e.Page == FinishPage)
            {
                // На странице с результатами загрузки отключаем кнопку "Назад" и переименовываем кнопку "Завершить"
                e.PrevButton.Visible = false;
                e.FinishButton.Text = "Готово";
            }
        }

        // Массовая отметка/снятия отметок с декларации
        private void BatchCheckedUnchecked(bool isCheck)
        {
            // Only rows with an action other than NoScatter are changed, and their Action text is
            // recomputed to match. RefreshDataSource is needed because the list items are modified
            // directly, outside the grid's editor.
            var ds = importBranchPropDocEditBindingSource.DataSource as ImportBranchPropDocEditList;
            if (ds != null)
            {
                foreach (var item in ds)
                {
                    if (item.ScatterActionValue != ScatterAction.NoScatter)
                    {
                        item.Checked = isCheck;
                        item.Action = GetActionString(item);
                    }
                }
            }
            gridControl.RefreshDataSource();
        }

        // Получить строку действий
        private string GetActionString(ImportBranchPropDocEdit obj)
        {
            // The text depends on both the action and the tick. For NoScatter it depends on
            // whether a reporting set was found. Any enum value outside these four cases throws
            // ArgumentOutOfRangeException.
            string descr;
            switch (obj.ScatterActionValue)
            {
                case ScatterAction.NoScatter:
                    descr = (obj.ReportStreamId == Guid.Empty) ? "Нет комплекта отчетности" : "Невозможно перезаписать документ";
                    break;

                case ScatterAction.Create:
                    descr = (obj.Checked) ? "Создать новый документ" : "НЕ создавать новый документ";
                    break;

                case ScatterAction.Replace:
                    descr = (obj.Checked) ? "Перезаписать документ" : "НЕ перезаписывать документ";
                    break;

                case ScatterAction.CorrectAndReplace:
                    descr = (obj.Checked) ? "Создать новое уточнение" : "Не предпринимать никаких действий";
                    break;

                default:
                    throw new ArgumentOutOfRangeException();
            }
            return descr;
        }

        // Кнопка "Снять все метки"
        private void clearChecksButton_Click(object sender, EventArgs e)
        {
            BatchCheckedUnchecked(false);
        }

        // Возвращает объект из коллекции источника данных, который расположен в строке RowHandle
        private ImportBranchPropDocEdit GetObjectFromDs(int rowHandle)
        {
            // Row handles follow the grid's display order, so they are first mapped to data-source
            // indexes; the cast requires the list bound by CreateReportSlotList to be in place.
            int lstRecIndex = gridView.GetDataSourceRowIndex(rowHandle);
            return ((ImportBranchPropDocEditList)importBranchPropDocEditBindingSource.DataSource)[lstRecIndex];
        }

        // Выделение цветом ячейки "Что будет сделано" для строк, которые не будут обработаны
        private void gridView_RowCellStyle(object sender, DevExpress.XtraGrid.Views.Grid.RowCellStyleEventArgs e)
        {
            // Only the action column is styled: NoScatter rows are drawn dark red to mark them as
            // not going to be processed.
            if (e.Column == colAction)
            {
                ImportBranchPropDocEdit stateObj = GetObjectFromDs(e.RowHandle);
                if (stateObj.ScatterActionValue == ScatterAction.NoScatter)
                {
                    e.Appearance.ForeColor = Color.DarkRed;
                }
            }
        }

        // Обработка изменения отметки в строке
        private void gridView_CellValueChanging(object sender, DevExpress.XtraGrid.Views.Base.CellValueChangedEventArgs e)
        {
            // The tick is written straight into the object while the edit is still in progress, so
            // the Action text updates at once; the cast assumes the checkbox column yields a bool.
            if (e.Column == colChecked)
            {
                ImportBranchPropDocEdit stateObj = GetObjectFromDs(e.RowHandle);
                stateObj.Checked = (bool)e.Value;
                stateObj.Action = GetActionString(stateObj);
            }
        }

        private void gridView_ShowingEditor(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Reads the action from colScatterActionValue, which is bound but never shown, and
            // blocks editing in NoScatter rows so their tick cannot be changed.
            ScatterAction scatterActionValue =
                (ScatterAction)gridView.GetFocusedRowCellValue(colScatterActionValue);
            if (scatterActionValue == ScatterAction.NoScatter)
            {
                e.Cancel = true;        // Отменяем редактирование ячейки
            }
        }

        private void WriteToLog(string text, Color color, bool addNewLine = false)
        {
            // SelectionColor is set before AppendText so the new text takes that colour. Leaving
            // addNewLine false lets a later "[выполнено]" or "[ошибка]" finish the same line as
            // the step label.
            logBox.SuspendLayout();
            logBox.SelectionColor = color;
            logBox.AppendText(addNewLine ? $"{text}{Environment.NewLine}" : text);
            logBox.ScrollToCaret();
            logBox.ResumeLayout();
        }

        private void checkAllButton_Click_1(object sender, EventArgs e)
        {
            BatchCheckedUnchecked(true);
        }

        private void gridView_FocusedRowChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e)
        {
            // Explains the focused row's action in the memo. For Replace the wording depends on
            // whether the document is InProgress. For CorrectAndReplace the send status is checked
            // first, then Approved, then Passed; any other status leaves the memo empty.
            var obj = GetObjectFromDs(e.FocusedRowHandle);

            string text = string.Empty;
            switch (obj.ScatterActionValue)
            {
                case ScatterAction.Create:
                    text = "Будет создан новый документ в соответствующем комплекте отчетности. Если Вы не желаете создавать документ в этом комплекте, уберите флажок в нужной строке в списке выше.";
                    break;

                case ScatterAction.Replace:
                    if (obj.DocStatus == DocumentStatus.InProgress)
                    {
                        text = "В комплекте отчетности уже существует аналогичный документ, находящийся в состоянии \"В работе\".\r\nУберите флажок в нужной строке, если Вы не желаете производить перенос данных в этот документ.";
                    }
                    else
                    {
                        text = "В комплекте отчетности уже существует аналогичный документ.\r\nУберите флажок в нужной строке, если Вы не желаете производить перенос данных в этот документ.";
                    }
                    break;

                case ScatterAction.NoScatter:
                    if (obj.DocId == Guid.Empty)
                    {
                        text = "Эти данные из исходного файла не удалось связать ни с одним из имеющихся комплектов отчетности.";
                    }
                    else
                    {
                        text = "Перенос данных в данный комплект отчетности невозможен.";
                    }
                    break;

                case ScatterAction.CorrectAndReplace:
                    // Relies on the enum's ordering: Sending and every value declared above it
                    // select this text.
                    if (obj.DocKonStatus >= DocumentKonStatus.Sending)
                    {
                        text = "В комплекте отчетности уже существует аналогичный документ, и этот документ имеет статус отправленного в ФНС по открытым каналам связи.\r\nМодификация такого документа невозможна. По умолчанию перенос данных в такие документы не производится. Имеется возможность создать уточнение по данному документу и произвести перенос данных в это уточнение; для этого поставьте флажок в нужной строке.";
                    }
                    else if (obj.DocStatus == DocumentStatus.Approved)
                    {
                        text = "В комплекте отчетности уже существует аналогичный документ, и этот документ имеет статус утвержденного (готового к отправке в ФНС).\r\nПо умолчанию перенос данных в такие документы не производится. Имеется возможность автоматически создать уточнение по данному документу и произвести перенос данных в это уточнение; для этого поставьте флажок в нужной строке. Если Вы желаете перенести данные в этот документ без создания уточнения, Вам необходимо вручную перевести документ в состояние \"В работе\".";
                    }
                    else if (obj.DocStatus == DocumentStatus.Passed)
                    {
                        text = "В комплекте отчетности уже существует аналогичный документ, и этот документ имеет статус отправленного в ФНС.\r\nПо умолчанию по данному документу будет создан уточненный документ. Если Вы не желаете ничего делать с этим документом, уберите флажок в нужной строке. Если Вы желаете перенести данные в этот документ без создания уточнения, Вам необходимо вручную перевести документ в состояние \"В работе\".";
                    }
                    break;

                default:
                    text = string.Empty;
                    break;
            }

            descriptionMemo.Text = text;
        }

        #region Отмена выполнения

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Confirming only sets the flag and disables the button; the processing loop honours
            // the flag before starting the next document.
            if (XtraMessageBox.Show("Вы уверены, что хотите прервать создание деклараций?", this.Text,
                    MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                _cancelFlag = true;
                btnCancel.Text = "Операция будет прервана. Подождите ...";
                btnCancel.Enabled = false;
            }
        }
        #endregion

        // Установка кода воздействия автоматического вычилсения документа
        private void SetCalculateStatus(string reportId, DocCheckStatus status)
        {
            // A thin wrapper so that the three handlers set the check status the same way.
            B2StandardReport.SetCheckStatus(reportId, status);
        }

        protected override void Dispose(bool disposing)
        {
            // Disposes the designer container, and with it the components it owns, before the base
            // form's cleanup.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer-built layout: the pages run Welcome, SelectFile, PreProcess, Finish, and the
        /// event handlers are wired here. Grid columns bind to ImportBranchPropDocEdit properties
        /// by FieldName, and AutoPopulateColumns is off so only the listed columns exist. Hidden
        /// ones such as colScatterActionValue can still be read through GetFocusedRowCellValue.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ImpBranchPropDocWzrd));
            this.wizardControl = new DevExpress.XtraWizard.WizardControl();
            this.WelcomePage = new DevExpress.XtraWizard.WelcomeWizardPage();
            this.SelectFilePage = new DevExpress.XtraWizard.WizardPage();
            this.panXlRead = new DevExpress.XtraEditors.PanelControl();
            this.progressLabel = new DevExpress.XtraEditors.LabelControl();
            this.pbXlRead = new DevExpress.XtraEditors.ProgressBarControl();
            this.btnOpenFile = new DevExpress.XtraEditors.SimpleButton();
            this.teFilePath = new DevExpress.XtraEditors.TextEdit();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.PreProcessPage = new DevExpress.XtraWizard.WizardPage();
            this.cheCalculate = new DevExpress.XtraEditors.CheckEdit();
            this.descriptionMemo = new DevExpress.XtraEditors.MemoEdit();
            this.labelControl5 = new DevExpress.XtraEditors.LabelControl();
            this.clearChecksButton = new DevExpress.XtraEditors.SimpleButton();
            this.checkAllButton = new DevExpress.XtraEditors.SimpleButton();
            this.gridControl = new DevExpress.XtraGrid.GridControl();
            this.importBranchPropDocEditBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.gridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colChecked = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colPeriodImageIdx = new DevExpress.XtraGrid.Columns.GridColumn();
            this.periodTypeImageComboBox = new DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox();
            this.PeriodTypeImages = new DevExpress.Utils.ImageCollection(this.components);
            this.colStatusImageIdx = new DevExpress.XtraGrid.Columns.GridColumn();
            this.docStatusImageCombobox = new DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox();
            this.DocStatusImages = new DevExpress.Utils.ImageCollection(this.components);
            this.colAction = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colBranchKpp = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colReceiverCode = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colBranchName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colYear = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colReportStreamName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colReceiverByLocation = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDocStatus = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDocId = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colSlotId = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colReportStreamId = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colPageNum = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colScatterActionValue = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colPeriodId = new DevExpress.XtraGrid.Columns.GridColumn();
            this.pageCountColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
            this.FinishPage = new DevExpress.XtraWizard.WizardPage();
            this.logBox = new System.Windows.Forms.RichTextBox();
            this.panCancel = new DevExpress.XtraEditors.PanelControl();
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.panProgressForDoc = new DevExpress.XtraEditors.PanelControl();
            this.lbProgressForDoc = new DevExpress.XtraEditors.LabelControl();
            this.pbProgressForDoc = new DevExpress.XtraEditors.ProgressBarControl();
            this.progressBar = new DevExpress.XtraEditors.ProgressBarControl();
            ((System.ComponentModel.ISupportInitialize)(this.wizardControl)).BeginInit();
            this.wizardControl.SuspendLayout();
            this.SelectFilePage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panXlRead)).BeginInit();
            this.panXlRead.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbXlRead.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.teFilePath.Properties)).BeginInit();
            this.PreProcessPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cheCalculate.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.descriptionMemo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.importBranchPropDocEditBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.periodTypeImageComboBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PeriodTypeImages)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.docStatusImageCombobox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.DocStatusImages)).BeginInit();
            this.FinishPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panCancel)).BeginInit();
            this.panCancel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panProgressForDoc)).BeginInit();
            this.panProgressForDoc.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbProgressForDoc.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.progressBar.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // wizardControl
            // 
            this.wizardControl.Controls.Add(this.WelcomePage);
            this.wizardControl.Controls.Add(this.SelectFilePage);
            this.wizardControl.Controls.Add(this.PreProcessPage);
            this.wizardControl.Controls.Add(this.FinishPage);
            this.wizardControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.wizardControl.Image = global::DrasaVex.Client.Desktop.Properties.Resources.WizardImage;
            this.wizardControl.Location = new System.Drawing.Point(0, 0);
            this.wizardControl.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.wizardControl.MinimumSize = new System.Drawing.Size(117, 123);
            this.wizardControl.Name = "wizardControl";
            this.wizardControl.Pages.AddRange(new DevExpress.XtraWizard.BaseWizardPage[] {
            this.WelcomePage,
            this.SelectFilePage,
            this.PreProcessPage,
            this.FinishPage});
            this.wizardControl.Size = new System.Drawing.Size(856, 734);
            this.wizardControl.SelectedPageChanging += new DevExpress.XtraWizard.WizardPageChangingEventHandler(this.wizardControl_SelectedPageChanging);
            this.wizardControl.CustomizeCommandButtons += new DevExpress.XtraWizard.WizardCustomizeCommandButtonsEventHandler(this.wizardControl_CustomizeCommandButtons);
            // 
            // WelcomePage
            // 
            this.WelcomePage.IntroductionText = resources.GetString("WelcomePage.IntroductionText");
            this.WelcomePage.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.WelcomePage.Name = "WelcomePage";
            this.WelcomePage.Size = new System.Drawing.Size(639, 584);
            this.WelcomePage.Text = "Создать документы в комплектах отчетности";
            // 
            // SelectFilePage
            // 
            this.SelectFilePage.Controls.Add(this.panXlRead);
            this.SelectFilePage.Controls.Add(this.btnOpenFile);
            this.SelectFilePage.Controls.Add(this.teFilePath);
            this.SelectFilePage.Controls.Add(this.labelControl1);
            this.SelectFilePage.DescriptionText = "";
            this.SelectFilePage.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.SelectFilePage.Name = "SelectFilePage";
            this.SelectFilePage.Size = new System.Drawing.Size(824, 560);
            this.SelectFilePage.Text = "Выберите файл с данными";
            // 
            // panXlRead
            // 
            this.panXlRead.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panXlRead.Controls.Add(this.progressLabel);
            this.panXlRead.Controls.Add(this.pbXlRead);
            this.panXlRead.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panXlRead.Location = new System.Drawing.Point(0, 437);
            this.panXlRead.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.panXlRead.Name = "panXlRead";
            this.panXlRead.Size = new System.Drawing.Size(824, 123);
            this.panXlRead.TabIndex = 7;
            // 
            // progressLabel
            // 
            this.progressLabel.Location = new System.Drawing.Point(6, 65);
            this.progressLabel.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.progressLabel.Name = "progressLabel";
            this.progressLabel.Size = new System.Drawing.Size(75, 16);
            this.progressLabel.TabIndex = 7;
            this.progressLabel.Text = "labelControl3";
            this.progressLabel.Visible = false;
            // 
            // pbXlRead
            // 
            this.pbXlRead.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pbXlRead.Location = new System.Drawing.Point(0, 91);
            this.pbXlRead.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.pbXlRead.Name = "pbXlRead";
            this.pbXlRead.Size = new System.Drawing.Size(824, 32);
            this.pbXlRead.TabIndex = 6;
            this.pbXlRead.Visible = false;
            // 
            // btnOpenFile
            // 
            this.btnOpenFile.Location = new System.Drawing.Point(762, 14);
            this.btnOpenFile.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnOpenFile.Name = "btnOpenFile";
            this.btnOpenFile.Size = new System.Drawing.Size(42, 28);
            this.btnOpenFile.TabIndex = 5;
            this.btnOpenFile.Text = "...";
            this.btnOpenFile.Click += new System.EventHandler(this.btnOpenFile_Click);
            // 
            // teFilePath
            // 
            this.teFilePath.Location = new System.Drawing.Point(215, 16);
            this.teFilePath.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.teFilePath.Name = "teFilePath";
            this.teFilePath.Size = new System.Drawing.Size(540, 22);
            this.teFilePath.TabIndex = 4;
            // 
            // labelControl1
            // 
            this.labelControl1.Location = new System.Drawing.Point(14, 20);
            this.labelControl1.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(197, 16);
            this.labelControl1.TabIndex = 3;
            this.labelControl1.Text = "Файл с данными в формате Excel";
            // 
            // PreProcessPage
            // 
            this.PreProcessPage.Controls.Add(this.cheCalculate);
            this.PreProcessPage.Controls.Add(this.descriptionMemo);
            this.PreProcessPage.Controls.Add(this.labelControl5);
            this.PreProcessPage.Controls.Add(this.clearChecksButton);
            this.PreProcessPage.Controls.Add(this.checkAllButton);
            this.PreProcessPage.Controls.Add(this.gridControl);
            this.PreProcessPage.Controls.Add(this.labelControl4);
            this.PreProcessPage.DescriptionText = "";
            this.PreProcessPage.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.PreProcessPage.Name = "PreProcessPage";
            this.PreProcessPage.Size = new System.Drawing.Size(824, 560);
            this.PreProcessPage.Text = "Проверьте комплекты отчетности, в которых будут созданы декларации";
            // 
            // cheCalculate
            // 
            this.cheCalculate.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.cheCalculate.Location = new System.Drawing.Point(0, 540);
            this.cheCalculate.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.cheCalculate.Name = "cheCalculate";
            this.cheCalculate.Properties.Caption = "Рассчитать декларации после создания";
            this.cheCalculate.Size = new System.Drawing.Size(824, 20);
            this.cheCalculate.TabIndex = 12;
            // 
            // descriptionMemo
            // 
            this.descriptionMemo.Location = new System.Drawing.Point(3, 409);
            this.descriptionMemo.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.descriptionMemo.Name = "descriptionMemo";
            this.descriptionMemo.Properties.Appearance.BackColor = System.Drawing.Color.LemonChiffon;
            this.descriptionMemo.Properties.Appearance.Options.UseBackColor = true;
            this.descriptionMemo.Properties.ReadOnly = true;
            this.descriptionMemo.Size = new System.Drawing.Size(812, 118);
            this.descriptionMemo.TabIndex = 11;
            // 
            // labelControl5
            // 
            this.labelControl5.Location = new System.Drawing.Point(2, 384);
            this.labelControl5.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.labelControl5.Name = "labelControl5";
            this.labelControl5.Size = new System.Drawing.Size(376, 16);
            this.labelControl5.TabIndex = 10;
            this.labelControl5.Text = "Более подробная информация по выбранному элементу списка";
            // 
            // clearChecksButton
            // 
            this.clearChecksButton.Location = new System.Drawing.Point(688, 354);
            this.clearChecksButton.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.clearChecksButton.Name = "clearChecksButton";
            this.clearChecksButton.Size = new System.Drawing.Size(127, 31);
            this.clearChecksButton.TabIndex = 9;
            this.clearChecksButton.Text = "Снять все отметки";
            this.clearChecksButton.Click += new System.EventHandler(this.clearChecksButton_Click);
            // 
            // checkAllButton
            // 
            this.checkAllButton.Location = new System.Drawing.Point(552, 354);
            this.checkAllButton.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.checkAllButton.Name = "checkAllButton";
            this.checkAllButton.Size = new System.Drawing.Size(117, 31);
            this.checkAllButton.TabIndex = 8;
            this.checkAllButton.Text = "Отметить все";
            this.checkAllButton.Click += new System.EventHandler(this.checkAllButton_Click_1);
            // 
            // gridControl
            // 
            this.gridControl.DataSource = this.importBranchPropDocEditBindingSource;
            this.gridControl.EmbeddedNavigator.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.gridControl.Location = new System.Drawing.Point(3, 43);
            this.gridControl.MainView = this.gridView;
            this.gridControl.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.gridControl.Name = "gridControl";
            this.gridControl.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.periodTypeImageComboBox,
            this.docStatusImageCombobox});
            this.gridControl.Size = new System.Drawing.Size(812, 304);
            this.gridControl.TabIndex = 7;
            this.gridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView});
            // 
            // importBranchPropDocEditBindingSource
            // 
            this.importBranchPropDocEditBindingSource.DataSource = typeof(DrasaVex.Domain.BusinessFuncs.ImportBranchProp.ImpBranchPropDoc.Edit.ImportBranchPropDocEdit);
            // 
            // gridView
            // 
            this.gridView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colChecked,
            this.colPeriodImageIdx,
            this.colStatusImageIdx,
            this.colAction,
            this.colBranchKpp,
            this.colReceiverCode,
            this.colBranchName,
            this.colYear,
            this.colReportStreamName,
            this.colReceiverByLocation,
            this.colDocStatus,
            this.colDocId,
            this.colSlotId,
            this.colReportStreamId,
            this.colPageNum,
            this.colScatterActionValue,
            this.colPeriodId,
            this.pageCountColumn});
            this.gridView.GridControl = this.gridControl;
            this.gridView.Name = "gridView";
            this.gridView.OptionsBehavior.AutoPopulateColumns = false;
            this.gridView.OptionsCustomization.AllowColumnMoving = false;
            this.gridView.OptionsCustomization.AllowFilter = false;
            this.gridView.OptionsCustomization.AllowGroup = false;
            this.gridView.OptionsCustomization.AllowQuickHideColumns = false;
            this.gridView.OptionsFind.AllowFindPanel = false;
            this.gridView.OptionsMenu.EnableFooterMenu = false;
            this.gridView.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.gridView.OptionsView.ColumnAutoWidth = false;
            this.gridView.OptionsView.EnableAppearanceEvenRow = true;
            this.gridView.OptionsView.ShowDetailButtons = false;
            this.gridView.OptionsView.ShowFooter = true;
            this.gridView.OptionsView.ShowGroupPanel = false;
            this.gridView.OptionsView.ShowHorizontalLines = DevExpress.Utils.DefaultBoolean.False;
            this.gridView.OptionsView.ShowIndicator = false;
            this.gridView.OptionsView.ShowVerticalLines = DevExpress.Utils.DefaultBoolean.False;
            this.gridView.RowCellStyle += new DevExpress.XtraGrid.Views.Grid.RowCellStyleEventHandler(this.gridView_RowCellStyle);
            this.gridView.ShowingEditor += new System.ComponentModel.CancelEventHandler(this.gridView_ShowingEditor);
            this.gridView.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.gridView_FocusedRowChanged);
            this.gridView.CellValueChanging += new DevExpress.XtraGrid.Views.Base.CellValueChangedEventHandler(this.gridView_CellValueChanging);
            // 
            // colChecked
            // 
            this.colChecked.Caption = " ";
            this.colChecked.FieldName = "Checked";
            this.colChecked.Name = "colChecked";
            this.colChecked.Visible = true;
            this.colChecked.VisibleIndex = 0;
            this.colChecked.Width = 40;
            // 
            // colPeriodImageIdx
            // 
            this.colPeriodImageIdx.Caption = " ";
            this.colPeriodImageIdx.ColumnEdit = this.periodTypeImageComboBox;
            this.colPeriodImageIdx.FieldName = "PeriodImageIdx";
            this.colPeriodImageIdx.Name = "colPeriodImageIdx";
            this.colPeriodImageIdx.OptionsColumn.AllowEdit = false;
            this.colPeriodImageIdx.Visible = true;
            this.colPeriodImageIdx.VisibleIndex = 1;
            this.colPeriodImageIdx.Width = 20;
            // 
            // periodTypeImageComboBox
            // 
            this.periodTypeImageComboBox.AutoHeight = false;
            this.periodTypeImageComboBox.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.periodTypeImageComboBox.Items.AddRange(new DevExpress.XtraEditors.Controls.ImageComboBoxItem[] {
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("", 0, 0),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("", 1, 1),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("", 2, 2),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("", 3, 3),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("", 4, 4),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("", 5, 5),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("", 6, 6)});
            this.periodTypeImageComboBox.LargeImages = this.PeriodTypeImages;
            this.periodTypeImageComboBox.Name = "periodTypeImageComboBox";
            // 
            // PeriodTypeImages
            // 
            this.PeriodTypeImages.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("PeriodTypeImages.ImageStream")));
            this.PeriodTypeImages.InsertImage(global::DrasaVex.Client.Desktop.Properties.Resources.ArrowUp, "ArrowUp", typeof(global::DrasaVex.Client.Desktop.Properties.Resources), 0);
            this.PeriodTypeImages.Images.SetKeyName(0, "ArrowUp");
            this.PeriodTypeImages.InsertImage(global::DrasaVex.Client.Desktop.Properties.Resources.Calendar, "Calendar", typeof(global::DrasaVex.Client.Desktop.Properties.Resources), 1);
            this.PeriodTypeImages.Images.SetKeyName(1, "Calendar");
            this.PeriodTypeImages.InsertImage(global::DrasaVex.Client.Desktop.Properties.Resources.PQuarter, "Clock", typeof(global::DrasaVex.Client.Desktop.Properties.Resources), 2, "PQuarter");
            this.PeriodTypeImages.Images.SetKeyName(2, "Clock");
            this.PeriodTypeImages.InsertImage(global::DrasaVex.Client.Desktop.Properties.Resources.PMonth, "PMonth", typeof(global::DrasaVex.Client.Desktop.Properties.Resources), 3);
            this.PeriodTypeImages.Images.SetKeyName(3, "PMonth");
            this.PeriodTypeImages.InsertImage(global::DrasaVex.Client.Desktop.Properties.Resources.folder_16x16, "folder_16x16", typeof(global::DrasaVex.Client.Desktop.Properties.Resources), 4);
            this.PeriodTypeImages.Images.SetKeyName(4, "folder_16x16");
            this.PeriodTypeImages.InsertImage(global::DrasaVex.Client.Desktop.Properties.Resources.Letter, "Letter", typeof(global::DrasaVex.Client.Desktop.Properties.Resources), 5);
            this.PeriodTypeImages.Images.SetKeyName(5, "Letter");
            this.PeriodTypeImages.InsertImage(global::DrasaVex.Client.Desktop.Properties.Resources.archive, "archive", typeof(global::DrasaVex.Client.Desktop.Properties.Resources), 6);
            this.PeriodTypeImages.Images.SetKeyName(6, "archive");
            // 
            // colStatusImageIdx
            // 
            this.colStatusImageIdx.Caption = " ";
            this.colStatusImageIdx.ColumnEdit = this.docStatusImageCombobox;
            this.colStatusImageIdx.FieldName = "StatusImageIdx";
            this.colStatusImageIdx.Name = "colStatusImageIdx";
            this.colStatusImageIdx.OptionsColumn.AllowEdit = false;
            this.colStatusImageIdx.Visible = true;
            this.colStatusImageIdx.VisibleIndex = 2;
            this.colStatusImageIdx.Width = 20;
            // 
            // docStatusImageCombobox
            // 
            this.docStatusImageCombobox.AutoHeight = false;
            this.docStatusImageCombobox.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.docStatusImageCombobox.Items.AddRange(new DevExpress.XtraEditors.Controls.ImageComboBoxItem[] {
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("", 0, 0),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("", 1, 1),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("", 2, 2),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("", 3, 3),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("", 4, 4),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("", 5, 5),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("", 6, 6),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("", 7, 7),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("", 8, 8)});
            this.docStatusImageCombobox.LargeImages = this.DocStatusImages;
            this.docStatusImageCombobox.Name = "docStatusImageCombobox";
            // 
            // DocStatusImages
            // 
            this.DocStatusImages.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("DocStatusImages.ImageStream")));
            this.DocStatusImages.InsertImage(global::DrasaVex.Client.Desktop.Properties.Resources.ArrowUp, "ArrowUp", typeof(global::DrasaVex.Client.Desktop.Properties.Resources), 0);
            this.DocStatusImages.Images.SetKeyName(0, "ArrowUp");
            this.DocStatusImages.InsertImage(global::DrasaVex.Client.Desktop.Properties.Resources.document_gray, "document_gray", typeof(global::DrasaVex.Client.Desktop.Properties.Resources), 1);
            this.DocStatusImages.Images.SetKeyName(1, "document_gray");
            this.DocStatusImages.InsertImage(global::DrasaVex.Client.Desktop.Properties.Resources.document_red, "document_red", typeof(global::DrasaVex.Client.Desktop.Properties.Resources), 2);
            this.DocStatusImages.Images.SetKeyName(2, "document_red");
            this.DocStatusImages.InsertImage(global::DrasaVex.Client.Desktop.Properties.Resources.document_green, "document_green", typeof(global::DrasaVex.Client.Desktop.Properties.Resources), 3);
            this.DocStatusImages.Images.SetKeyName(3, "document_green");
            this.DocStatusImages.InsertImage(global::DrasaVex.Client.Desktop.Properties.Resources.document_blue, "document_blue", typeof(global::DrasaVex.Client.Desktop.Properties.Resources), 4);
            this.DocStatusImages.Images.SetKeyName(4, "document_blue");
            this.DocStatusImages.InsertImage(global::DrasaVex.Client.Desktop.Properties.Resources.document_blue_cross, "document_blue_cross", typeof(global::DrasaVex.Client.Desktop.Properties.Resources), 5);
            this.DocStatusImages.Images.SetKeyName(5, "document_blue_cross");
            this.DocStatusImages.InsertImage(global::DrasaVex.Client.Desktop.Properties.Resources.Paper1, "Paper1", typeof(global::DrasaVex.Client.Desktop.Properties.Resources), 6);
            this.DocStatusImages.Images.SetKeyName(6, "Paper1");
            this.DocStatusImages.InsertImage(global::DrasaVex.Client.Desktop.Properties.Resources.UsbDrive, "UsbDrive", typeof(global::DrasaVex.Client.Desktop.Properties.Resources), 7);
            this.DocStatusImages.Images.SetKeyName(7, "UsbDrive");
            this.DocStatusImages.InsertImage(global::DrasaVex.Client.Desktop.Properties.Resources.Folder1, "Folder1", typeof(global::DrasaVex.Client.Desktop.Properties.Resources), 8);
            this.DocStatusImages.Images.SetKeyName(8, "Folder1");
            // 
            // colAction
            // 
            this.colAction.Caption = "Что будет сделано";
            this.colAction.FieldName = "Action";
            this.colAction.Name = "colAction";
            this.colAction.OptionsColumn.AllowEdit = false;
            this.colAction.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(DevExpress.Data.SummaryItemType.Count, "Action", "Всего строк: {0}")});
            this.colAction.Visible = true;
            this.colAction.VisibleIndex = 3;
            this.colAction.Width = 200;
            // 
            // colBranchKpp
            // 
            this.colBranchKpp.Caption = "КПП";
            this.colBranchKpp.FieldName = "BranchKpp";
            this.colBranchKpp.Name = "colBranchKpp";
            this.colBranchKpp.OptionsColumn.AllowEdit = false;
            this.colBranchKpp.Visible = true;
            this.colBranchKpp.VisibleIndex = 4;
            this.colBranchKpp.Width = 100;
            // 
            // colReceiverCode
            // 
            this.colReceiverCode.Caption = "К. орг.";
            this.colReceiverCode.FieldName = "ReceiverCode";
            this.colReceiverCode.Name = "colReceiverCode";
            this.colReceiverCode.OptionsColumn.AllowEdit = false;
            this.colReceiverCode.Visible = true;
            this.colReceiverCode.VisibleIndex = 5;
            this.colReceiverCode.Width = 100;
            // 
            // colBranchName
            // 
            this.colBranchName.Caption = "Наименование подразделения";
            this.colBranchName.FieldName = "BranchName";
            this.colBranchName.Name = "colBranchName";
            this.colBranchName.OptionsColumn.AllowEdit = false;
            this.colBranchName.Width = 200;
            // 
            // colYear
            // 
            this.colYear.Caption = "Год";
            this.colYear.FieldName = "Year";
            this.colYear.Name = "colYear";
            this.colYear.Visible = true;
            this.colYear.VisibleIndex = 6;
            // 
            // colReportStreamName
            // 
            this.colReportStreamName.Caption = "Наименование комплекта отчетности";
            this.colReportStreamName.FieldName = "ReportStreamName";
            this.colReportStreamName.Name = "colReportStreamName";
            this.colReportStreamName.OptionsColumn.AllowEdit = false;
            this.colReportStreamName.Visible = true;
            this.colReportStreamName.VisibleIndex = 7;
            this.colReportStreamName.Width = 200;
            // 
            // colReceiverByLocation
            // 
            this.colReceiverByLocation.Caption = "К. орг. по месту нахождения имущества";
            this.colReceiverByLocation.FieldName = "ReceiverByLocationCode";
            this.colReceiverByLocation.Name = "colReceiverByLocation";
            this.colReceiverByLocation.Visible = true;
            this.colReceiverByLocation.VisibleIndex = 8;
            this.colReceiverByLocation.Width = 100;
            // 
            // colDocStatus
            // 
            this.colDocStatus.FieldName = "DocStatus";
            this.colDocStatus.Name = "colDocStatus";
            this.colDocStatus.OptionsColumn.AllowEdit = false;
            this.colDocStatus.Width = 20;
            // 
            // colDocId
            // 
            this.colDocId.FieldName = "DocId";
            this.colDocId.Name = "colDocId";
            this.colDocId.OptionsColumn.AllowEdit = false;
            // 
            // colSlotId
            // 
            this.colSlotId.FieldName = "SlotId";
            this.colSlotId.Name = "colSlotId";
            this.colSlotId.OptionsColumn.AllowEdit = false;
            // 
            // colReportStreamId
            // 
            this.colReportStreamId.FieldName = "ReportStreamId";
            this.colReportStreamId.Name = "colReportStreamId";
            this.colReportStreamId.OptionsColumn.AllowEdit = false;
            // 
            // colPageNum
            // 
            this.colPageNum.FieldName = "PageNum";
            this.colPageNum.Name = "colPageNum";
            this.colPageNum.OptionsColumn.AllowEdit = false;
            // 
            // colScatterActionValue
            // 
            this.colScatterActionValue.FieldName = "ScatterActionValue";
            this.colScatterActionValue.Name = "colScatterActionValue";
            this.colScatterActionValue.OptionsColumn.AllowEdit = false;
            // 
            // colPeriodId
            // 
            this.colPeriodId.Caption = " ";
            this.colPeriodId.FieldName = "PeriodId";
            this.colPeriodId.Name = "colPeriodId";
            this.colPeriodId.OptionsColumn.AllowEdit = false;
            this.colPeriodId.Width = 20;
            // 
            // pageCountColumn
            // 
            this.pageCountColumn.Caption = "Листов";
            this.pageCountColumn.FieldName = "PageCount";
            this.pageCountColumn.Name = "pageCountColumn";
            this.pageCountColumn.Width = 60;
            // 
            // labelControl4
            // 
            this.labelControl4.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.labelControl4.Location = new System.Drawing.Point(3, 4);
            this.labelControl4.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.labelControl4.Name = "labelControl4";
            this.labelControl4.Size = new System.Drawing.Size(812, 32);
            this.labelControl4.TabIndex = 6;
            this.labelControl4.Text = resources.GetString("labelControl4.Text");
            // 
            // FinishPage
            // 
            this.FinishPage.Controls.Add(this.logBox);
            this.FinishPage.Controls.Add(this.panCancel);
            this.FinishPage.Controls.Add(this.panProgressForDoc);
            this.FinishPage.Controls.Add(this.progressBar);
            this.FinishPage.DescriptionText = "";
            this.FinishPage.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.FinishPage.Name = "FinishPage";
            this.FinishPage.Size = new System.Drawing.Size(824, 560);
            this.FinishPage.Text = "Создание деклараций";
            // 
            // logBox
            // 
            this.logBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.7F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.logBox.Location = new System.Drawing.Point(0, 0);
            this.logBox.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.logBox.Name = "logBox";
            this.logBox.ReadOnly = true;
            this.logBox.Size = new System.Drawing.Size(815, 403);
            this.logBox.TabIndex = 2;
            this.logBox.Text = "";
            // 
            // panCancel
            // 
            this.panCancel.AutoSize = true;
            this.panCancel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panCancel.Controls.Add(this.btnCancel);
            this.panCancel.Location = new System.Drawing.Point(0, 411);
            this.panCancel.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.panCancel.Name = "panCancel";
            this.panCancel.Size = new System.Drawing.Size(815, 46);
            this.panCancel.TabIndex = 9;
            this.panCancel.Visible = false;
            // 
            // btnCancel
            // 
            this.btnCancel.Enabled = false;
            this.btnCancel.Location = new System.Drawing.Point(526, 6);
            this.btnCancel.Margin = new System.Windows.Forms.Padding(6, 6, 6, 6);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(283, 31);
            this.btnCancel.TabIndex = 0;
            this.btnCancel.Text = "Прервать создание деклараций";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // panProgressForDoc
            // 
            this.panProgressForDoc.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panProgressForDoc.Controls.Add(this.lbProgressForDoc);
            this.panProgressForDoc.Controls.Add(this.pbProgressForDoc);
            this.panProgressForDoc.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panProgressForDoc.Location = new System.Drawing.Point(0, 469);
            this.panProgressForDoc.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.panProgressForDoc.Name = "panProgressForDoc";
            this.panProgressForDoc.Size = new System.Drawing.Size(824, 59);
            this.panProgressForDoc.TabIndex = 8;
            this.panProgressForDoc.Visible = false;
            // 
            // lbProgressForDoc
            // 
            this.lbProgressForDoc.Location = new System.Drawing.Point(3, 4);
            this.lbProgressForDoc.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.lbProgressForDoc.Name = "lbProgressForDoc";
            this.lbProgressForDoc.Size = new System.Drawing.Size(132, 16);
            this.lbProgressForDoc.TabIndex = 7;
            this.lbProgressForDoc.Text = "                                 ";
            // 
            // pbProgressForDoc
            // 
            this.pbProgressForDoc.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pbProgressForDoc.Location = new System.Drawing.Point(0, 27);
            this.pbProgressForDoc.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.pbProgressForDoc.Name = "pbProgressForDoc";
            this.pbProgressForDoc.Size = new System.Drawing.Size(824, 32);
            this.pbProgressForDoc.TabIndex = 6;
            // 
            // progressBar
            // 
            this.progressBar.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.progressBar.Location = new System.Drawing.Point(0, 528);
            this.progressBar.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.progressBar.Name = "progressBar";
            this.progressBar.Size = new System.Drawing.Size(824, 32);
            this.progressBar.TabIndex = 3;
            // 
            // ImpBranchPropDocWzrd
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(856, 734);
            this.Controls.Add(this.wizardControl);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ImpBranchPropDocWzrd";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Загрузка данных в декларации по налогу на имущество";
            ((System.ComponentModel.ISupportInitialize)(this.wizardControl)).EndInit();
            this.wizardControl.ResumeLayout(false);
            this.SelectFilePage.ResumeLayout(false);
            this.SelectFilePage.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panXlRead)).EndInit();
            this.panXlRead.ResumeLayout(false);
            this.panXlRead.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbXlRead.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.teFilePath.Properties)).EndInit();
            this.PreProcessPage.ResumeLayout(false);
            this.PreProcessPage.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cheCalculate.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.descriptionMemo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.importBranchPropDocEditBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.periodTypeImageComboBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PeriodTypeImages)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.docStatusImageCombobox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.DocStatusImages)).EndInit();
            this.FinishPage.ResumeLayout(false);
            this.FinishPage.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panCancel)).EndInit();
            this.panCancel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panProgressForDoc)).EndInit();
            this.panProgressForDoc.ResumeLayout(false);
            this.panProgressForDoc.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbProgressForDoc.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.progressBar.Properties)).EndInit();
            this.ResumeLayout(false);
        }

    }

}
