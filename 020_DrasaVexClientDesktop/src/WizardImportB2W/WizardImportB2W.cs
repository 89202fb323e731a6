/*
 * Runs a four-page import wizard that copies taxpayers, their branches, officials and
 * representative organizations, and report streams from a B2W database into the local data. The
 * welcome page picks either the locally installed source or an .mdb file, checks the connection,
 * fills ImportB2WCash and builds a selectable tree through MasterB2WProcess. On the selection
 * page, checkbox changes cascade through the bound list. Next then runs ProcessStart, which walks
 * the selected taxpayers and their children, writes coloured lines to logBox and updates the
 * shared counters. After that it can transfer documents, saves the cache and invalidates solver
 * caches. The proc field is shared by all these steps and is released by Finish.
 */
using DrasaVex.Client.Desktop.Module.Interface.LocalSettings;
using DrasaVex.Domain.B2WMasterImport.B2WCash;
using DrasaVex.Domain.B2WMasterImport.B2WConnection;
using DrasaVex.Domain.B2WMasterImport.B2WNavigatorTree;
using DrasaVex.Domain.Enums;
using DrasaVex.Client.Main.Controller.BigData.Forms;
using DrasaVex.Client.Main.Controller.ImportFromB2W;
using DrasaVex.Client.Security;
using DrasaVex.Client.Solver;
using DrasaVex.Client.UserInterface;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraRichEdit;
using DevExpress.XtraSplashScreen;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraWizard;
using NLog;

namespace DrasaVex.Client.Desktop.WizardImportB2W
{
    public partial class WizardImportB2W : XtraForm
    {
        /// <summary>
        /// Receives the full exceptions caught during import, while the user only sees a short line
        /// in logBox.
        /// </summary>
        private readonly Logger _logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Created when Next is pressed on the welcome page and used by the tree building and every
        /// import call. It is disposed at the end of ProcessStart and again through Finish.
        /// </summary>
        private MasterB2WProcess proc;
        private string _rootPath;

        /// <summary>
        /// Re-entry guard for treeList_CellValueChanging, held true while a check cascade runs over
        /// the bound list.
        /// </summary>
        private bool _isProcessCheck;
        private bool _isProcess;

        /// <summary>
        /// Path of the chosen .mdb file. It is loaded from LocalSettings, replaced by the file
        /// dialog, cleared by the Delete key, and only required when rb2 is selected.
        /// </summary>
        string _file;

        #region Параметры - значения счетчиков
        //Общее количество НП
        int _totalCount;

        //Количество успешно перенесенных НП
        int _successCount;

        //Количество НП с предупреждениями
        int _warningCount;

        //Количество НП с ошибками (ошибка из-за одворений - бсли нет ОШИБОК реальных)
        int _errorCount;

        //Количество НП не импортированных из-за ошибок (так сделали потому что предыдущая логика считалась странной)
        int _notImportedCount;

        //Количество НП которые ранее уже переносились
        int _existsCount;

        // для ОР
        int _totalCountOP;
        /// <summary>
        /// Per-branch counters. In the code shown, only the success, not-imported and
        /// already-existing counters are incremented, and _totalCountOP is summed per parent
        /// taxpayer.
        /// </summary>
        int _successCountOP;
        int _warningCountOP;
        int _errorCountOP;
        int _notImportedCountOP;
        int _existsCountOP;

        // для РС
        int _totalCountRS;
        /// <summary>
        /// Per-report-stream counters. A false result from proc.ImportReportStream is counted as
        /// already existing, not as an error.
        /// </summary>
        int _successCountRS;
        int _warningCountRS;
        int _errorCountRS;
        int _notImportedCountRS;
        int _existsCountRS;

        // для должностных лиц и представителей
        int _totalCountEMP;
        /// <summary>
        /// Per-official and per-representative counters. An exception increments the error counter
        /// here, not the not-imported counter.
        /// </summary>
        int _successCountEMP;
        int _warningCountEMP;
        int _errorCountEMP;
        int _notImportedCountEMP;
        int _existsCountEMP;
        #endregion

        /// <summary>
        /// Restores the last source choice and file path from LocalSettings. rb2 is forced to the
        /// opposite of rb1, so exactly one source is selected. VisibleAll then hides the path
        /// editor when the installed-program source is chosen.
        /// </summary>
        public WizardImportB2W()
        {
            InitializeComponent();
            _isProcessCheck = false;
            rb1.Checked = LocalSettings.Instance.SourceMasterB2W;
            rb2.Checked = !rb1.Checked;
            _file = LocalSettings.Instance.PathMasterB2W;
            be.EditValue = _file;
            VisibleAll();
            // Enables HTML markup in the wizard's page texts.
            wizardControl1.AllowHtmlText = true;
        }

        #region Wizard events
        /// <summary>
        /// Handles Next for every page. Setting e.Handled stops the wizard's own page change.
        /// Nothing in the body is awaited, so each branch runs to completion on the UI thread
        /// before the handler returns.
        /// </summary>
        private async void wizardControl1_NextClick(object sender, WizardCommandButtonClickEventArgs e)
        {
            if (wizardControl1.SelectedPage == welcomeWizardPage1)
            {
                #region проверки
                // The file path matters only for the file source. With rb1 an empty path is fine
                // because Connect() locates the installed program.
                if (string.IsNullOrWhiteSpace(_file) && rb2.Checked)
                {
                    XtraMessageBox.Show("Не выбран файл с базой данных Баланс-2W.", "Перенос данных", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    e.Handled = true;
                    return;
                }

                // The two Connect overloads cover the two sources. Each failure keeps the user on
                // the welcome page with a message listing two possible causes.
                if (rb1.Checked && !B2WConnection.Connect())
                {
                    XtraMessageBox.Show("Импорт данных из Баланс-2W невозможен по одной из двух причин: " + Environment.NewLine +
                        "1. Не найдена установленная программа \"Баланс-2W\". Установите ее и запустите процесс заново." + Environment.NewLine +
                        "2. Не установлены компоненты, неободимые для переноса данных. Скачайте и установите их по ссылке: " + Environment.NewLine +
                        "https://www.microsoft.com/en-us/download/details.aspx?id=54920", "Перенос данных", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    e.Handled = true;
                    return;
                }
                if (rb2.Checked && !B2WConnection.Connect(_file))
                {
                    XtraMessageBox.Show("Импорт данных из Баланс-2W невозможен по одной из двух причин: " + Environment.NewLine +
                        "1. Выбранный файл не является БД программы \"Баланс-2W\". Выберите заново." + Environment.NewLine +
                        "2. Не установлены компоненты, неободимые для переноса данных. Скачайте и установите их по ссылке: " + Environment.NewLine +
                        "https://www.microsoft.com/en-us/download/details.aspx?id=54920", "Перенос данных", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    e.Handled = true;
                    return;
                }
                // The settings are saved only after a successful connection, so the next opening
                // of the wizard starts from a source that worked.
                LocalSettings.Instance.PathMasterB2W = _file;
                LocalSettings.Instance.SourceMasterB2W = rb1.Checked;

                // A wait form with no owner is shown while the caches and the tree are loaded. It
                // is closed further down only if it is still visible.
                SplashScreenManager ip = new SplashScreenManager((Form)null, typeof(DrasaVex.Client.Main.Controller.BigData.Forms.WaitForm5), true, true);
                ip.ShowWaitForm();
                ip.SetWaitFormCaption(" Подождите ");
                ip.SetWaitFormDescription(" Идет поиск данных ...");

                // Fills the ImportB2WCash lists before the tree is built. The same class's
                // SaveList is called after the import finishes.
                ImportB2WCash.GetListContora();
                ImportB2WCash.GetList(true);
                ImportB2WCash.GetListCountry();

                // A new process object is created on every pass through the welcome page, so going
                // back and forward rebuilds the tree from the current source.
                proc = new MasterB2WProcess(_rootPath);
                // Clearing the data source first forces the tree to rebind to the new list instead
                // of keeping the previous one.
                bindingSource1.DataSource = null;
                bindingSource1.DataSource = proc.GetTreeList(ceMerge.Checked);
                // The Label column is rendered as HTML rich text, so markup in item labels
                // displays formatted in the tree.
                treeList.Columns["Label"].ColumnEdit = new RepositoryItemRichTextEdit() { DocumentFormat = DevExpress.XtraRichEdit.DocumentFormat.Html };
                // Collapses the whole tree and then opens only the first root node, which leaves
                // one level visible. The count check avoids indexing an empty tree.
                if (treeList.Nodes.Count > 0)
                {
                    treeList.CollapseAll();
                    treeList.Nodes[0].Expanded = true;
                }
                if (ip.IsSplashFormVisible)
                    ip.CloseWaitForm();
                #endregion
            }
            else if (wizardControl1.SelectedPage == selectPage1)
            {
                #region Кнопка Далее на вкладке с выбором НП
                // The bound list is the same object the tree edits, so its NeedImport flags
                // reflect the user's checkboxes.
                var list = (B2WNavigationTreeItemEditList)this.bindingSource1.DataSource;

                if (!list.Any(l => l.NeedImport))
                {
                    string message = "Необходимо выбрать хотя бы один элемент для переноса";
                    XtraMessageBox.Show(message, "Перенос сведений из \"Баланс-2W\"", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    e.Handled = true;
                    return;
                }

                #region проверки Issue 19048
                var countAllDoc = 0;
                // When a document directory is set, Verify validates it and reports the number of
                // documents through countAllDoc. When the directory is empty, countAllDoc stays 0
                // and the document step below is skipped.
                if (!string.IsNullOrWhiteSpace(ucB2WImportDoc1.GetDirectory()) && !ucB2WImportDoc1.Verify(ref countAllDoc))
                {
                    e.Handled = true;
                    return;
                }

                // With no directory, only reference data is transferred, and the user must confirm
                // that.
                if (string.IsNullOrWhiteSpace(ucB2WImportDoc1.GetDirectory()) && !OiDialogs.YesNoMsgBox("Не выбрана директория с выгруженными документами. Будут перенесены только справочные данные." + Environment.NewLine + "Продолжить?", null))
                {
                    e.Handled = true;
                    return;
                }
                #endregion

                if (XtraMessageBox.Show("Процесс переноса может занять некоторое время. Продолжить?", "Перенос сведений из \"Баланс-2W\"",
                        MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    // The wizard moves to processPage by hand, and e.Handled is set below so the
                    // wizard does not advance a second page on its own.
                    wizardControl1.SelectedPage = processPage;
                    processPage.Text = "......   Идет процесс переноса    .......";

                    progressBar.Properties.PercentView = true;
                    progressBar.Visible = true;
                    // ProcessStart contains no await, so the task SyncStart returns is already
                    // complete. The whole import therefore finishes here before the document step
                    // starts.
                    SyncStart(list);

                    #region Перенос файлов
                    if (countAllDoc > 0)
                    {
                        processPage.Text = "......   Идет процесс переноса документов    .......";
                        ucB2WImportDoc1.SetComp(logBox, progressBar);
                        // Documents are transferred only for selected taxpayers and branches, and
                        // the same logBox and progressBar are reused for their output.
                        ucB2WImportDoc1.Start(list.Where(s => s.NeedImport
                              && (s.ItemType == NavigatorItemType.OneTaxPayer || s.ItemType == NavigatorItemType.OneBranch)).ToList());

                    }
                    #endregion

                    processPage.Text = "......   Перенос завершён    .......";
                    // Resets and hides the progress bar so the page shows only the finished log.
                    progressBar.Position = 0;
                    progressBar.EditValue = null;
                    progressBar.Properties.PercentView = false;
                    progressBar.Visible = false;

                    #region сохранение в БД
                    // Writes the collected ImportB2WCash data back while a wait form is shown. The
                    // using block closes the form even if SaveList throws.
                    using (WaitFormManager.Show(" ... Идёт сохранение данных"))
                        ImportB2WCash.SaveList();
                    #endregion

                    // Solver caches are invalidated after saving, so later calculations see the
                    // imported data.
                    SolverEngine.InvalidateSolverCaches();

                    // Saving the log is allowed only now. SelectedPageChanged disables sbLog when
                    // processPage is entered.
                    sbLog.Enabled = true;

                    e.Handled = true;
                }
                else
                    e.Handled = true;

                #endregion
            }
            else if (wizardControl1.SelectedPage == processPage)
            {
                // Next on the finished process page goes to the completion page. No e.Handled is
                // set here.
                wizardControl1.SelectedPage = completionWizardPage1;
            }
        }

        /// <summary>
        /// Thin wrapper over ProcessStart. It adds no behaviour beyond awaiting that task.
        /// </summary>
        public async Task SyncStart(B2WNavigationTreeItemEditList list)
        {
            await ProcessStart(list);
        }

        /// <summary>
        /// Imports each selected taxpayer in list order and reports totals. For each taxpayer it
        /// imports, in this order, its officials, its report streams and its branches. For each
        /// branch it then imports the branch's officials and report streams. importResult is shared
        /// by all of one taxpayer's children, so an error anywhere beneath a taxpayer marks that
        /// taxpayer as an error.
        /// </summary>
        public async Task ProcessStart(B2WNavigationTreeItemEditList list)
        {
            logBox.Clear();
            int i = 0;
            // The progress maximum counts only selected taxpayers. Branches and other children do
            // not advance the bar.
            _totalCount = list.Where(l => l.NeedImport && l.ItemType == NavigatorItemType.OneTaxPayer).Count();
            _successCount = 0;
            _errorCount = 0;
            _warningCount = 0;
            _notImportedCount = 0;
            _existsCount = 0;

            // для ОР
            _totalCountOP = 0;
            _successCountOP = 0;
            _warningCountOP = 0;
            _errorCountOP = 0;
            _notImportedCountOP = 0;
            _existsCountOP = 0;

            // для РС
            _totalCountRS = 0;
            _successCountRS = 0;
            _warningCountRS = 0;
            _errorCountRS = 0;
            _notImportedCountRS = 0;
            _existsCountRS = 0;

            // для должностных лиц и представителей
            _totalCountEMP = 0;
            _successCountEMP = 0;
            _warningCountEMP = 0;
            _errorCountEMP = 0;
            _notImportedCountEMP = 0;
            _existsCountEMP = 0;
            progressBar.Properties.Maximum = _totalCount;
            progressBar.Position = 0;
            bool isExist = false;
            foreach (var item in list.Where(l => l.NeedImport && l.ItemType == NavigatorItemType.OneTaxPayer))
            {
                // The worst outcome for the current taxpayer. It starts at success and can be
                // raised by WriteList and the child importers, or set to not-imported when the
                // taxpayer's own import throws.
                var importResult = B2WImportResultEnum.rsSucces; // для одного НП из всех
                isExist = false;
                if (i >= 1)
                    WriteToLog(" ", Color.Black, true);
                WriteToLog($"Налогоплательщик {++i} из {_totalCount}  - {item.Label}", Color.Blue, true);
                // A taxpayer already in the database is not imported again. Its selected children
                // are still processed, but it is never counted as a success.
                if (item.Exists)
                {
                    #region переносился ранее
                    WriteToLog("Сведения о налогоплательщике уже есть в БД", Color.BlueViolet, true);
                    _existsCount++;
                    isExist = true;
                    #endregion
                }
                else
                {
                    try
                    {
                        proc.ImportTaxPayer(item);
                        // Writes proc.listLog after the taxpayer import and may raise importResult
                        // to warning or error.
                        WriteList(proc.listLog, ref importResult);
                    }
                    catch (Exception ex)
                    {
                        _logger.Error(ex, ex.Message);
                        WriteToLog("Импорт не выполнен: есть ошибки.", Color.OrangeRed, true);
                        _notImportedCount++;
                        importResult = B2WImportResultEnum.rsNotImported;
                    }
                }
                // When the taxpayer import threw, none of its children are processed, even if they
                // were selected.
                if (importResult != B2WImportResultEnum.rsNotImported)
                {
                    //Перенос должностных лиц и представителей
                    ImportExecutiveOrEnvoy(list, item.B2wId, ref importResult);
                    //Перенос комплектов отчетности
                    ImportReportStream(list, item.B2wId, ref importResult);

                    #region Обособленные подразделения.
                    // Branches are matched by ParentB2WId, so a branch is processed only inside
                    // its parent taxpayer's iteration.
                    int totalCountOP = list.Where(l => l.ParentB2WId == item.B2wId && l.NeedImport && l.ItemType == NavigatorItemType.OneBranch).Count();
                    _totalCountOP += totalCountOP;
                    int j = 0;
                    foreach (var index in list.Where(l => l.ParentB2WId == item.B2wId && l.NeedImport && l.ItemType == NavigatorItemType.OneBranch))
                    {
                        WriteToLog(" ", Color.Black, true);
                        WriteToLog($"Обособленное подразделение {++j} из {totalCountOP}  - {index.Label}", Color.Blue, true);
                        // For a branch that already exists, only its officials are imported. Its
                        // report streams are not processed.
                        if (index.Exists)
                        {
                            #region переносился ранее
                            WriteToLog("Сведения об обособленном подразделении уже есть в БД", Color.BlueViolet, true);
                            _existsCountOP++;
                            ImportExecutiveOrEnvoy(list, index.B2wId, ref importResult);
                            #endregion
                        }
                        else
                        {
                            try
                            {
                                proc.ImportBranch(index);
                                WriteList(proc.listLog, ref importResult);
                                ImportExecutiveOrEnvoy(list, index.B2wId, ref importResult);
                                ImportReportStream(list, index.B2wId, ref importResult);
                                WriteToLog("Перенос сведений об обособленном подразделении выполнен успешно.", Color.Blue, true);
                                // A branch counts as successful whenever no exception is thrown,
                                // even if WriteList found error entries in proc.listLog.
                                _successCountOP++;
                            }
                            catch (Exception ex)
                            {
                                _logger.Error(ex, ex.Message);
                                WriteToLog("Импорт не выполнен: есть ошибки.", Color.OrangeRed, true);
                                _notImportedCountOP++;
                                // The guard makes _errorCount rise at most once per taxpayer,
                                // however many children fail.
                                if (importResult != B2WImportResultEnum.rsError)
                                {
                                    importResult = B2WImportResultEnum.rsError;
                                    _errorCount++;
                                }
                            }
                        }
                        // Lets the window repaint and process input between branches, because the
                        // import runs on the UI thread.
                        Application.DoEvents();
                    }
                    #endregion

                    // A taxpayer counts as successful only if nothing beneath it produced a
                    // warning or an error. For example, one warning from an official sets
                    // importResult to warning and excludes the taxpayer from the success count.
                    if (importResult == B2WImportResultEnum.rsSucces && !isExist)
                    {
                        WriteToLog("Перенос сведений выполнен успешно.", Color.Blue, true);
                        _successCount++;
                    }
                }
                // The bar advances once per taxpayer whatever the outcome, so it reaches the
                // maximum when the loop ends.
                progressBar.Position += 1;
                Application.DoEvents();
            }
            // The summary lines start with a newline and are appended without one, so each figure
            // lands on its own line after the per-item log.
            WriteToLog("\n", Color.AliceBlue, false);

            // Выводим итоговую информацию
            #region о налогоплательщиках
            WriteToLog($"\nПеренесено сведений о налогоплательщиках:", Color.Blue, false);
            WriteToLog($"\n    Успешно:\t{_successCount}", Color.Green, false);
            WriteToLog($"\n    С ошибками:\t{_errorCount}", Color.DarkRed, false);
            WriteToLog($"\n    С предупреждениями:\t{_warningCount}", Color.Orange, false);
            WriteToLog($"\n    Не импортировано из-за ошибок:\t{_notImportedCount}", Color.OrangeRed, false);
            WriteToLog($"\n    Было перенесено ранее:\t{_existsCount}", Color.BlueViolet, false);
            WriteToLog($"\n    Всего:\t{_totalCount}", Color.Blue, false);
            WriteToLog("\n", Color.AliceBlue, false);
            #endregion

            #region об обособленных подразделениях
            WriteToLog($"\nПеренесено сведений об обособленных подразделениях:", Color.Blue, false);
            WriteToLog($"\n    Успешно:\t{_successCountOP}", Color.Green, false);
            WriteToLog($"\n    С ошибками:\t{_errorCountOP}", Color.DarkRed, false);
            WriteToLog($"\n    С предупреждениями:\t{_warningCountOP}", Color.Orange, false);
            WriteToLog($"\n    Не импортировано из-за ошибок:\t{_notImportedCountOP}", Color.OrangeRed, false);
            WriteToLog($"\n    Было перенесено ранее:\t{_existsCountOP}", Color.BlueViolet, false);
            WriteToLog($"\n    Всего:\t{_totalCountOP}", Color.Blue, false);
            WriteToLog("\n", Color.AliceBlue, false);
            #endregion

            #region о комплектах отчетности
            WriteToLog($"\nПеренесено сведений о комплектах отчётности:", Color.Blue, false);
            WriteToLog($"\n    Успешно:\t{_successCountRS}", Color.Green, false);
            WriteToLog($"\n    С ошибками:\t{_errorCountRS}", Color.DarkRed, false);
            WriteToLog($"\n    С предупреждениями:\t{_warningCountRS}", Color.Orange, false);
            WriteToLog($"\n    Не импортировано из-за ошибок:\t{_notImportedCountRS}", Color.OrangeRed, false);
            WriteToLog($"\n    Было перенесено ранее:\t{_existsCountRS}", Color.BlueViolet, false);
            WriteToLog($"\n    Всего:\t{_totalCountRS}", Color.Blue, false);
            WriteToLog("\n", Color.AliceBlue, false);
            #endregion

            #region о должностных лицах и представителях
            WriteToLog($"\nПеренесено сведений о должностных лицах и организациях-представителях:", Color.Blue, false);
            WriteToLog($"\n    Успешно:\t{_successCountEMP}", Color.Green, false);
            WriteToLog($"\n    С ошибками:\t{_errorCountEMP}", Color.DarkRed, false);
            WriteToLog($"\n    С предупреждениями:\t{_warningCountEMP}", Color.Orange, false);
            WriteToLog($"\n    Не импортировано из-за ошибок:\t{_notImportedCountEMP}", Color.OrangeRed, false);
            WriteToLog($"\n    Было перенесено ранее:\t{_existsCountEMP}", Color.BlueViolet, false);
            WriteToLog($"\n    Всего:\t{_totalCountEMP}", Color.Blue, false);
            WriteToLog("\n", Color.AliceBlue, false);
            #endregion

            // Releases the process object once all taxpayers are done. Finish may call Dispose
            // again later and ignores any exception it throws.
            proc.Dispose();
        }

        /// <summary>
        /// Перенос должностных лиц и организаций-представителей НП.
        /// </summary>
        private void ImportExecutiveOrEnvoy(B2WNavigationTreeItemEditList list, int parentB2WId, ref B2WImportResultEnum status)
        {
            // The counting query and the loop query use the same filter, so the "i of total"
            // numbering matches the items processed.
            int total = list.Where(l => l.ParentB2WId == parentB2WId && l.NeedImport && l.ItemType == NavigatorItemType.OneExecutive).Count();
            _totalCountEMP += total;
            int i = 0;
            foreach (var index in list.Where(l => l.ParentB2WId == parentB2WId && l.NeedImport && l.ItemType == NavigatorItemType.OneExecutive))
            {
                WriteToLog(" ", Color.Black, true);
                // GetText in its short form supplies the item label, either official or
                // representative organization.
                WriteToLog($"{ GetText(index, true) } {++i} из {total}  - {index.Label}", Color.Blue, true);
                if (index.Exists)
                {
                    #region переносился ранее
                    WriteToLog($"{GetText(index)} уже есть в БД", Color.BlueViolet, true);
                    _existsCountEMP++;
                    #endregion
                }
                else
                {
                    try
                    {
                        // On success, entries in proc.listLog can still raise the shared status to
                        // warning or error through WriteList.
                        proc.ImportExecutiveOrEnvoy(index);
                        WriteList(proc.listLog, ref status);
                        WriteToLog($"{GetText(index)} перенесены успешно.", Color.Blue, true);
                        _successCountEMP++;

                    }
                    catch (Exception ex)
                    {
                        _logger.Error(ex, ex.Message);
                        WriteToLog("Импорт не выполнен: есть ошибки.", Color.OrangeRed, true);
                        _errorCountEMP++;
                        if (status != B2WImportResultEnum.rsError)
                        {
                            status = B2WImportResultEnum.rsError;
                            _errorCount++;
                        }
                    }
                }
                Application.DoEvents();
            }
        }

        /// <summary>
        /// Imports the selected report streams under one taxpayer or branch. It follows the same
        /// pattern as ImportExecutiveOrEnvoy, except that a false result from
        /// proc.ImportReportStream is logged and counted as already existing.
        /// </summary>
        private void ImportReportStream(B2WNavigationTreeItemEditList list, int parentB2WId, ref B2WImportResultEnum status)
        {
            int total = list.Where(l => l.ParentB2WId == parentB2WId && l.NeedImport && l.ItemType == NavigatorItemType.OneReportStream).Count();
            _totalCountRS += total;
            int i = 0;
            foreach (var index in list.Where(l => l.ParentB2WId == parentB2WId && l.NeedImport && l.ItemType == NavigatorItemType.OneReportStream))
            {
                WriteToLog(" ", Color.Black, true);
                WriteToLog($"Комплект отчётности {++i} из {total}  - {index.Label}", Color.Blue, true);
                if (index.Exists)
                {
                    #region переносился ранее
                    WriteToLog("Сведения о комплекте отчётности уже есть в БД", Color.BlueViolet, true);
                    _existsCountRS++;
                    #endregion
                }
                else
                {
                    try
                    {
                        bool result = proc.ImportReportStream(index);
                        if (result)
                        {
                            WriteList(proc.listLog, ref status);
                            WriteToLog("Сведения о комплекте отчётности перенесены успешно.", Color.Blue, true);
                            _successCountRS++;
                        }
                        else
                        {
                            WriteToLog("Сведения о комплекте отчётности уже есть в БД", Color.BlueViolet, true);
                            _existsCountRS++;
                        }
                    }
                    catch (Exception ex)
                    {
                        _logger.Error(ex, ex.Message);
                        WriteToLog("Импорт не выполнен: есть ошибки.", Color.OrangeRed, true);
                        _errorCountRS++;
                        if (status != B2WImportResultEnum.rsError)
                        {
                            status = B2WImportResultEnum.rsError;
                            _errorCount++;
                        }
                    }
                }
                Application.DoEvents();
            }
        }

        /// <summary>
        /// B2WType equal to 1 selects the official wording, and any other value selects the
        /// representative-organization wording. isImPadeg picks the short label used in headings
        /// rather than the longer phrase used in result messages.
        /// </summary>
        public string GetText(B2WNavigationTreeItemEdit item, bool isImPadeg = false)
        {
            if (item.B2WType == 1)
                return isImPadeg ? "Должностное лицо" : "Сведения о должностном лице";
            else
                return isImPadeg ? "Организация-представитель" : "Сведения об организации-представителе";

        }

        /// <summary>
        /// Writes each log entry, in red for errors and orange otherwise. It then raises the status
        /// using proc.listLog, which is the list every caller passes in. Status only moves upward,
        /// and each counter is incremented on the first move to its level. Example: starting from
        /// success, a warning-only log gives warning and increments _warningCount. A later log with
        /// an error gives error and increments _errorCount, so that taxpayer is counted in both.
        /// </summary>
        private void WriteList(List<LogText> text, ref B2WImportResultEnum status)
        {
            foreach (var index in text)
                WriteToLog(index.text, index.rez == B2WImportResultEnum.rsError ? Color.Red : Color.Orange, true);
            if (proc.listLog.Any(p => p.rez == B2WImportResultEnum.rsError))
            {
                if (status != B2WImportResultEnum.rsError)
                {
                    status = B2WImportResultEnum.rsError;
                    _errorCount++;
                }
            }
            else
            {
                if (proc.listLog.Any(p => p.rez == B2WImportResultEnum.rsWarning)
                    && status != B2WImportResultEnum.rsError
                    && status != B2WImportResultEnum.rsWarning)
                {
                    status = B2WImportResultEnum.rsWarning;
                    _warningCount++;
                }
            }
        }

        /// <summary>
        /// Walks from a node up through its ancestors, checking each one whose flag differs. The
        /// four group node types are not changed themselves, but the walk continues through them.
        /// The walk stops at the first ancestor that already has the wanted value.
        /// </summary>
        private void CheckParent(Guid nodeId, bool isChecked)
        {
            foreach (var item in this.bindingSource1.DataSource as B2WNavigationTreeItemEditList)
            {
                if (item.Id.Equals(nodeId) && item.NeedImport != isChecked)
                {
                    if ((item.ItemType != NavigatorItemType.AllBranches)
                        && (item.ItemType != NavigatorItemType.AllExecutive)
                        && (item.ItemType != NavigatorItemType.AllReportStreams)
                        && (item.ItemType != NavigatorItemType.GlobalTaxPayers))
                        item.NeedImport = isChecked;
                    CheckParent(item.ParentId, isChecked);
                }
            }
        }

        /// <summary>
        /// Recursively gives every descendant the same flag. It does not descend below a child that
        /// already has that value.
        /// </summary>
        private void CheckChild(Guid nodeId, bool isChecked)
        {
            foreach (var item in this.bindingSource1.DataSource as B2WNavigationTreeItemEditList)
            {
                if (item.ParentId.Equals(nodeId) && item.NeedImport != isChecked)
                {
                    item.NeedImport = isChecked;
                    CheckChild(item.Id, isChecked);
                }
            }
        }

        /// <summary>
        /// Checking a node also checks its ancestors, so a selected child is never left under an
        /// unselected parent. Both checking and unchecking apply the change to all descendants. The
        /// node itself is left to the editor, because CheckParent starts from its parent.
        /// </summary>
        private void treeList_CellValueChanging(object sender, CellValueChangedEventArgs e)
        {
            if (e.Column.FieldName.Equals("NeedImport") && !_isProcessCheck)
            {
                _isProcessCheck = true;
                bool isChecked = (bool)e.Value;
                if (isChecked)
                {
                    CheckParent(new Guid(e.Node.GetValue("ParentId").ToString()), isChecked);
                }
                CheckChild(new Guid(e.Node.GetValue("Id").ToString()), (bool)e.Value);
                // The bound items are changed directly, so the tree is refreshed to show the
                // cascaded values.
                treeList.Refresh();
                _isProcessCheck = false;
            }
        }

        /// <summary>
        /// The expand and collapse buttons appear only on the selection page, and ceMerge is hidden
        /// on every page. sbLog is shown on processPage but disabled until the import in NextClick
        /// enables it.
        /// </summary>
        private void wizardControl1_SelectedPageChanged(object sender, DevExpress.XtraWizard.WizardPageChangedEventArgs e)
        {
            if (e.Page == selectPage1)
            {
                sbCollapce.Visible = true;
                sbExpand.Visible = true;
                ceMerge.Visible = false;
                // Forces merging back on whenever the selection page is entered. If the box was
                // unchecked, this raises ceMerge_CheckedChanged and rebuilds the tree.
                ceMerge.Checked = true;
            }
            else
            {
                sbCollapce.Visible = false;
                sbExpand.Visible = false;
                ceMerge.Visible = false;
            }

            if (e.Page == processPage)
            {
                sbLog.Visible = true;
                sbLog.Enabled = false;
            }
            else
                sbLog.Visible = false;
        }

        private void wizardControl1_CustomizeCommandButtons(object sender, CustomizeCommandButtonsEventArgs e)
        {
        }

        private void wizardControl1_CancelClick(object sender, CancelEventArgs e)
        {
            Finish();
        }

        /// <summary>
        /// Appends one coloured piece of text to logBox and scrolls to it. The colour is set
        /// through SelectionColor before the text is appended.
        /// </summary>
        private void WriteToLog(string text, Color color, bool addNewLine = false)
        {
            logBox.SuspendLayout();
            logBox.SelectionColor = color;
            // Strips these HTML tags, which the tree can render but the plain log box would show
            // as literal text.
            text = text.Replace("<b>", "").Replace("</b>", "").Replace("<br>", "");
            logBox.AppendText(addNewLine ? $"{text}{Environment.NewLine}" : text);
            logBox.ScrollToCaret();
            logBox.ResumeLayout();

        }
        #endregion

        /// <summary>
        /// Going back from processPage releases proc and jumps to the welcome page. Going back from
        /// the selection page also releases proc, and a later Next from the welcome page recreates
        /// it.
        /// </summary>
        private void wizardControl1_PrevClick(object sender, WizardCommandButtonClickEventArgs e)
        {
            if (wizardControl1.SelectedPage == processPage)
            {
                Finish();
                wizardControl1.SelectedPage = welcomeWizardPage1;
            }
            if (wizardControl1.SelectedPage == selectPage1)
            {
                Finish();
            }
            if (wizardControl1.SelectedPage == completionWizardPage1)
            {
                wizardControl1.SelectedPage = processPage;
            }
        }

        private void sbExpand_Click(object sender, EventArgs e)
        {
            treeList.ExpandAll();
        }

        /// <summary>
        /// Mirrors the initial tree layout: everything collapsed except the first root node.
        /// </summary>
        private void sbCollapce_Click(object sender, EventArgs e)
        {
            treeList.CollapseAll();
            if (treeList.Nodes.Count > 0)
                treeList.Nodes[0].Expanded = true;
        }

        private void wizardControl1_FinishClick(object sender, CancelEventArgs e)
        {
            Finish();
        }

        private void WizardImportB2W_FormClosed(object sender, FormClosedEventArgs e)
        {
            Finish();
        }

        /// <summary>
        /// Releases proc on cancel, finish, form close and backward navigation. Any exception is
        /// swallowed, including the one raised when proc is still null because the welcome page was
        /// never passed.
        /// </summary>
        private void Finish()
        {
            try
            {
                proc.Dispose();
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Rebuilds the tree from proc with the new merge flag. The data source is cleared first so
        /// the tree rebinds, and the first root node is opened afterwards.
        /// </summary>
        private void ceMerge_CheckedChanged(object sender, EventArgs e)
        {
            using (WaitFormManager.Show("Подождите", "Идет обновление данных..."))
            {
                this.bindingSource1.DataSource = null;
                this.bindingSource1.DataSource = proc.GetTreeList(ceMerge.Checked);
                this.treeList.Refresh();
                this.treeList.Nodes[0].Expanded = true;
            }
        }

        private void sbLog_Click(object sender, EventArgs e)
        {
            // The last chosen folder is remembered under the "LastLogDirectory" key.
            string folderPath = OiDialogs.AskFolderName("Выберите папку для сохранения протокола", "", "LastLogDirectory", false, this);
            if(!string.IsNullOrWhiteSpace(folderPath))
            {
                // The file name is built from the current date and time, and the log is saved as
                // rich text so the colours are kept.
                string reportStreamPath = Path.Combine(folderPath, "ImportDocFromB2wToB2N_" + DateTime.Now.ToString("dd.MM.yyyy.hh.mm.ss") + ".rtf");
                logBox.SaveFile(reportStreamPath, RichTextBoxStreamType.RichText);
            }
        }

        /// <summary>
        /// Both radio buttons share this handler, so either change updates the visibility of the
        /// path editor.
        /// </summary>
        private void rb1_CheckedChanged(object sender, EventArgs e)
        {
            VisibleAll();
        }

        private void be_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            // Only the first selected .mdb file is used. Cancelling, or returning no file, keeps
            // the previous path.
            string[] file = OiDialogs.AskFileNamesForOpening("Выберите файл с базой данных программы Баланс-2W",
                "Access files (*.mdb)|*.mdb", "LastPathBD");
            if (file != null && file.Length > 0)
            {
                _file = file[0];
                be.EditValue = _file;
            }
        }

        private void be_KeyDown(object sender, KeyEventArgs e)
        {
            // Delete clears the path. NextClick then blocks the file source until a new file is
            // chosen.
            if (e.KeyCode == Keys.Delete)
            {
                be.EditValue = "";
                _file = "";
            }
        }

        /// <summary>
        /// The path label and editor are shown only for the file source. With the installed-program
        /// source, no path is needed.
        /// </summary>
        private void VisibleAll()
        {
            lc.Visible = !rb1.Checked;
            be.Visible = !rb1.Checked;
        }
    }
}
