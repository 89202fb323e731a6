/*
 * Wizard form that loads property-tax declarations for one taxpayer, period and document type,
 * lets the user tick which to export, then writes each ticked one into a single Excel workbook
 * built from a chosen template. Control runs through wizardControl_SelectedPageChanging: entering
 * the list page calls CreateDocList, entering the file page calls InitTemplatesList, leaving the
 * file page checks the template and file name, and entering the finish page runs
 * ProcessCheckedItems, which calls DoExportDoc for each document with one shared XlExporter. The
 * counters and the cancel flag are form fields shared by that loop, DoExportDoc and
 * btnCancel_Click.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DrasaVex.Client.Desktop.Module.Interface.LocalSettings;
using DrasaVex.Client.Desktop.Properties;
using DrasaVex.Client.UserInterface;
using DrasaVex.Domain.BusinessFuncs.ExportBranchProp.Criteria;
using DrasaVex.Domain.BusinessFuncs.ExportBranchProp.Edit;
using CommonServiceLocator;
using Unity;
using NLog;
using DrasaVex.Client.Desktop.BusinessFuncs.ExportBranchProp.Excel;
using DrasaVex.Client.Desktop.BusinessFuncs.ImportBranchProp.Excel;
using DrasaVex.Client.Main.Controller.StandardReport;
using DrasaVex.Client.Main.Module.Interface;
using DrasaVex.Core;

namespace DrasaVex.Client.Desktop.BusinessFuncs.ExportBranchProp
{
	public partial class ExpBranchPropWzrd : XtraForm
	{
		/// <summary>
		/// Fixed at construction; all three go into the list criteria, and _periodId is also handed
		/// to the exporter.
		/// </summary>
		readonly Guid _taxPayerId;
		readonly Guid _periodId;
		readonly Guid _docTypeId;

        private readonly Logger _logger = LogManager.GetCurrentClassLogger();
        private readonly IUnityContainer _container = ServiceLocator.Current.GetInstance<IUnityContainer>();

        /// <summary>
        /// Reset at the start of each run; _totalCount is the number of ticked documents, not the
        /// number actually processed.
        /// </summary>
        private int _totalCount;
        private int _successCount;
        private int _errorCount;

        /// <summary>
        /// Set only by btnCancel_Click and read between documents, so a document already being
        /// exported always finishes first.
        /// </summary>
        private bool _cancelFlag;

		public ExpBranchPropWzrd(Guid taxPayerId, Guid periodId, Guid docTypeId)
		{
			InitializeComponent();
            _taxPayerId = taxPayerId;
            _periodId = periodId;
            _docTypeId = docTypeId;
		}

        /// <summary>
        /// On the finish page Back is hidden and Finish is relabelled; whether Finish is usable is
        /// governed by the page's AllowFinish flag set in the page-changing handler.
        /// </summary>
        private void wizardControl_CustomizeCommandButtons(object sender, DevExpress.XtraWizard.CustomizeCommandButtonsEventArgs e)
        {
            if (e.Page == FinishPage)
            {
                e.PrevButton.Visible = false;
                e.FinishButton.Text = @"Готово";
            }
        }

        /// <summary>
        /// Runs only for forward moves, so Back never reloads the list or repeats checks. Being
        /// async void, the handler returns to the wizard at its first await; anything that must
        /// cancel the move (e.Cancel) has to happen before that point.
        /// </summary>
        private async void wizardControl_SelectedPageChanging(object sender, DevExpress.XtraWizard.WizardPageChangingEventArgs e)
        {
            if (e.Direction == DevExpress.XtraWizard.Direction.Forward)
            {
                if (e.Page == PreProcessPage)
                {
                    // A failed load keeps the wizard on the current page; a successful one
                    // replaces the list, so ticks made on an earlier visit are lost.
                    if (!CreateDocList())
                    {
                        e.Cancel = true;
                        return;
                    }
                }
                if (e.Page == ChooseFilePage)
                {
                    // Rebuilt on every entry, so template files added between visits appear
                    // without restarting the wizard.
                    InitTemplatesList();
                }
                // e.PrevPage is the page being left, so these checks run when moving forward from
                // the file page.
                if (e.PrevPage == ChooseFilePage)
                {
                    //Проверки
                    if (cbTemplateFile.SelectedIndex == -1)
                    {
                        XtraMessageBox.Show(@"Выберите шаблон в который будут выгружены данные.",Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        e.Cancel = true;
                        return;
                    }
                    if (String.IsNullOrWhiteSpace(beSaveAs.Text))
                    {
                        XtraMessageBox.Show(@"Укажите имя файла для выгрузки данных.", Text, MessageBoxButtons.OK,MessageBoxIcon.Exclamation);
                        e.Cancel = true;
                        return;
                    }
                }

                // By the time the export is awaited the page switch has already completed; the
                // four Allow flags set before it keep every wizard button disabled during the run,
                // and only Finish is re-enabled afterwards. If no list was ever bound, nothing
                // runs and the flags stay as they were.
                if (e.Page == FinishPage)
                {
                    var list = expBranchPropDocEditBindingSource.DataSource as ExpBranchPropDocEditList;
                    if (list != null)
                    {
                        var checkedItems = list.Where(i => i.Checked).ToList();
                        e.Page.AllowBack = false;
                        e.Page.AllowNext = false;
                        e.Page.AllowCancel = false;
                        e.Page.AllowFinish = false;
                        if (!checkedItems.Any())
                        {
                            WriteToLog("Не выбрано ни одного документа для обработки.", Color.Black);
                        }
                        else
                        {
                            await ProcessCheckedItems(checkedItems);
                        }
                        e.Page.AllowFinish = true;
                    }
                }
            }
        }

        #region Шаблон выгрузки

        /// <summary>
        /// Lists files in the Templates\PropertyTax folder beside the executing assembly whose
        /// extension is .xlsx in any letter case. Only file names are stored, so the exporter
        /// receives a bare name, not a path. EndUpdate sits in finally so the combo box is not left
        /// in update mode if reading the folder throws.
        /// </summary>
        private void InitTemplatesList()
	    {
            cbTemplateFile.Properties.Items.BeginUpdate();
            cbTemplateFile.Properties.Items.Clear();
	        try
	        {
                // инициализация списка шаблонов
                var path = System.IO.Path.Combine(System.IO.Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), "Templates", @"PropertyTax");
                var files = Directory.GetFiles(path)
                    .Where(f => Path.GetExtension(f).ToLower() == ".xlsx");
                foreach (var file in files)
                {
                    cbTemplateFile.Properties.Items.Add(Path.GetFileName(file));
                }
	        }
	        finally
	        {
                cbTemplateFile.Properties.Items.EndUpdate();
	        }
	    }

        #endregion //Шаблон выгрузки

        #region Список комплектов отчетности

        /// <summary>
        /// Returns false after logging the error and showing it to the user; the caller then
        /// cancels the page change. The wait cursor is restored in finally on both paths.
        /// </summary>
        private bool CreateDocList()
        {
            var result = true;

            try
            {
                Cursor.Current = Cursors.WaitCursor;
                using (WaitFormManager.Show("Создание списка деклараций ..."))
                {
                    var list = ExpBranchPropDocEditList.GetList(new ExpBranchPropCriteria
                    {
                        PeriodId = _periodId,
                        TaxPayerId = _taxPayerId,
                        DocTypeId = _docTypeId
                    });

                    expBranchPropDocEditBindingSource.DataSource = list;
                }
            }
            catch (Exception ex)
            {
                result = false;
                var text = string.Format(@"Ошибка при формировании списка документов.");
                _logger.Error(ex, text);
                XtraMessageBox.Show(text + "\n\n" + ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }

            return result;
        }

        private void checkAllButton_Click(object sender, EventArgs e)
        {
            BatchCheckedUnchecked(true);
        }

        private void clearChecksButton_Click(object sender, EventArgs e)
        {
            BatchCheckedUnchecked(false);
        }

        /// <summary>
        /// Updates every item, including Action text, directly on the bound objects; the grid does
        /// not see such changes by itself, hence the full RefreshDataSource afterwards.
        /// </summary>
        private void BatchCheckedUnchecked(bool isCheck)
        {
            var list = expBranchPropDocEditBindingSource.DataSource as ExpBranchPropDocEditList;

            if (list != null)
            {
                foreach (var item in list)
                {
                    item.Checked = isCheck;
                    item.Action = GetActionString(item);
                }

            }
            gridControl.RefreshDataSource();
        }

        private string GetActionString(ExpBranchPropDocEdit obj)
        {
            return obj.Checked ? "Выгрузить декларацию" : "НЕ выгружать декларацию";
        }

        /// <summary>
        /// Converts a grid row handle to the list index, since sorting can make the visible order
        /// differ from the list order.
        /// </summary>
        private ExpBranchPropDocEdit GetObjectFromDs(int rowHandle)
        {
            return ((ExpBranchPropDocEditList)expBranchPropDocEditBindingSource.DataSource)[gridView.GetDataSourceRowIndex(rowHandle)];
        }

        /// <summary>
        /// CellValueChanging fires as soon as the box is clicked, so Checked and the Action text
        /// are updated at once rather than when the cell loses focus.
        /// </summary>
        private void gridView_CellValueChanging(object sender, DevExpress.XtraGrid.Views.Base.CellValueChangedEventArgs e)
        {
            if (e.Column == colChecked)
            {
                var obj = GetObjectFromDs(e.RowHandle);
                obj.Checked = (bool)e.Value;
                obj.Action = GetActionString(obj);
            }
        }

        #endregion //Список комплектов отчетности

        #region Файл для печати

        private void beSaveAs_EditValueChanged(object sender, EventArgs e)
        {
        }

        private void beSaveAs_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            if (saveFileDialog.ShowDialog() == DialogResult.OK)
            {
                beSaveAs.Text = saveFileDialog.FileName;
            }
        }

        #endregion //Файл для печати

        /// <summary>
        /// SelectionColor is set before AppendText so the colour applies to the appended text;
        /// addNewLine adds Environment.NewLine after it.
        /// </summary>
        private void WriteToLog(string text, Color color, bool addNewLine = false)
        {
            logBox.SuspendLayout();
            logBox.SelectionColor = color;
            logBox.AppendText(addNewLine ? string.Format("{0}{1}", text, Environment.NewLine) : text);
            logBox.ScrollToCaret();
            logBox.ResumeLayout();
        }

        #region Выгрузка списка в Excel

        /// <summary>
        /// Resets counters, temporarily sets DocumentDataTurnMode to 0, opens one exporter for the
        /// whole run, and exports documents one by one with progress and cancellation; the saved
        /// mode is put back in finally even if the exporter throws.
        /// </summary>
        private async Task ProcessCheckedItems(List<ExpBranchPropDocEdit> list)
        {
            logBox.Clear();

            var itemNum = 0;

            _totalCount = list.Count;
            _successCount = 0;
            _errorCount = 0;

            // Выключить режим сохранения данных декларации
            var savedDataTurnMode = LocalSettings.Instance.DocumentDataTurnMode;
            if (savedDataTurnMode != 0)
            {
                LocalSettings.Instance.DocumentDataTurnMode = 0;
            }

            try
            {
                Cursor.Current = Cursors.WaitCursor;

                // The exporter is disposed when the loop ends, breaks on cancel, or an exception
                // escapes; per-document errors never reach here because DoExportDoc catches them.
                using (var exporter = new XlExporter(beSaveAs.Text, (string)cbTemplateFile.SelectedItem, new XlReportMapperV1(), _periodId))
                {
                    Cursor.Current = Cursors.Default;

                    progressBar.Visible = true;
                    progressBar.Properties.Maximum = _totalCount;
                    progressBar.Position = 0;
                    _cancelFlag = false;
                    panCancel.Visible = true;
                    btnCancel.Enabled = true;
                    btnCancel.Text = @"Прервать выгрузку деклараций";

                    // Cancellation is checked before each document: the message is shown once and
                    // the loop stops, leaving later documents unprocessed.
                    foreach (var doc in list)
                    {
                        if (_cancelFlag)
                        {
                            XtraMessageBox.Show(@"Выгрузка деклараций прервана.", Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                            break;
                        }
                        var item = doc;
                        // From the second document on, a blank line separates log entries.
                        if (itemNum >= 1)
                        {
                            WriteToLog(@" ", Color.Black, true);
                        }
                        WriteToLog(string.Format(@"Документ {0} из {1} ", ++itemNum, _totalCount), Color.Blue);
                        await DoExportDoc(item, exporter);
                        progressBar.Position += 1;
                    }
                }
            }
            catch (Exception ex)
            {
                var text = string.Format("Ошибка при выгрузке в файл Excel:\n{0}", beSaveAs.Text);
                _logger.Error(ex, text);
                XtraMessageBox.Show(text + "\n\n" + ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            finally
            {
                // Вернуть режим сохранения данных декларации
                LocalSettings.Instance.DocumentDataTurnMode = savedDataTurnMode;

                Cursor.Current = Cursors.Default;
                GC.Collect();
                GC.WaitForPendingFinalizers();
                progressBar.Visible = false;
                panCancel.Visible = false;
            }

            // Всего is success plus errors, so it can be lower than _totalCount: with 10 ticked
            // and cancellation after 4, it shows 4.
            WriteToLog("\nОбработано документов:", Color.Blue);
            WriteToLog("\n    Успешно:\t" + _successCount, Color.Green);
            WriteToLog("\n    С ошибками:\t" + _errorCount, Color.DarkRed);
            WriteToLog("\n    Всего:\t" + (_successCount + _errorCount), Color.Blue);

            WriteToLog("\n\nМастер завершил работу. Нажмите кнопку \"Готово\".", Color.Blue);

            WriteToLog("", Color.Blue);
        }

        /// <summary>
        /// Closes the document through IB2DocumentManager, exports its data for the given KPP and
        /// receiver code under a fresh report id, then clears that report. Blocking calls run via
        /// Task.Run while logging and counting resume on the form's thread. Any exception is logged
        /// and counted as an error and not rethrown, so the loop moves on to the next document.
        /// </summary>
        private async Task DoExportDoc(ExpBranchPropDocEdit doc, XlExporter exporter)
        {
            var cu = string.Format("комплекте отчетности \"{0}\", КПП {1}, ИФНС {2}", doc.ReportStreamName, doc.Kpp, doc.ReceiverCode);

            try
            {
                WriteToLog("в " + cu, Color.Black, true);

                var reportID = Guid.NewGuid();
                var repParams = new ReportParams(doc.DocId.ToString(), reportID.ToString(), false);

                var mg = _container.Resolve<IB2DocumentManager>();
                await Task.Run(() => mg.ForceCloseDocument(doc.DocId));

                WriteToLog(@"    Выгрузка данных ...", Color.Black);

                var sr = new B2StandardReport(repParams);
                await Task.Run(() => 
                {
                // Sets the culture on the worker thread so the exporter runs under
                // B2Culture.ClientCulture.
                Thread.CurrentThread.CurrentCulture = B2Culture.ClientCulture;
                exporter.ExportReport(doc.Kpp, doc.ReceiverCode, reportID);
                });
                await Task.Run(() => B2StandardReport.ClearReport(sr.ReportPar.ReportId));

                WriteToLog(@"[выполнено]", Color.Green, true);
                _successCount++;
            }
            catch(Exception e)
            {
                _logger.Error(e, "Ошибка при выгрузке данных из декларации по налогу на имущество. " + cu);
                WriteToLog(@"[ошибка] " + e.Message, Color.DarkRed, true);
                _errorCount++;
            }
        }

        #endregion //Выгрузка списка в Excel

        private void cbTemplateFile_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// After a Yes the flag is set and the button disabled so it cannot be pressed again; the
        /// current document still completes before the loop sees the flag.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            if (XtraMessageBox.Show(@"Вы уверены, что хотите прервать выгрузку деклараций?", Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                _cancelFlag = true;
                btnCancel.Text = @"Операция будет прервана. Подождите ...";
                btnCancel.Enabled = false;
            }            
        }
	}
}
