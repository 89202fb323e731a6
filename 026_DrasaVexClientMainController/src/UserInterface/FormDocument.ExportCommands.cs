/*
 * Implements the document form's commands for saving, printing, XML export and Excel
 * import/export. Each Prism DelegateCommand is created on first access and cached in its backing
 * field, pairing an On... handler with a CanExecute predicate that reads Rp, the document status
 * and the form number. Handlers that need persisted data first commit pending grid, PFR and CRS
 * edits so that _report.IsDirty is accurate, then ask the user to save, and stop if the save
 * reports a lock or an error. Excel import handlers wrap their work in _report.TurnBeforeProcess
 * and TurnAfterProcess, then restore the previously active tab through the report binding using
 * BeginInvoke. Form-specific Excel handlers are looked up by numeric form number in
 * importExcelTemplate and dictExportToExcelPatterns.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;

using DevExpress.Images;
using DevExpress.LookAndFeel;
using DevExpress.Utils.Menu;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraLayout;
using DevExpress.XtraPrinting;
using DevExpress.XtraReports.UI;
using DevExpress.XtraTreeList;

using Microsoft.Practices.ObjectBuilder2;

using NLog;

using DrasaVex.Client.Exchange.Excel;
using DrasaVex.Client.Exchange.Excel.Import;
using DrasaVex.Client.PrintDoc.Visual;
using DrasaVex.Client.Interface.MessageBox;
using DrasaVex.Client.Main.Common;
using DrasaVex.Client.Main.Common.ExcelExchange;
using DrasaVex.Client.Main.Controller.Bindings;
using DrasaVex.Client.Main.Controller.Connector;
using DrasaVex.Client.Main.Controller.Crs;
using DrasaVex.Client.Main.Controller.Pfr;
using DrasaVex.Client.Main.Controller.StandardReport;
using DrasaVex.Client.Main.Controller.UserInterface.Excel;
using DrasaVex.Client.Main.Controller.UserInterface.ExcelDialogs;
using DrasaVex.Client.Main.Export;
using DrasaVex.Client.Main.Export.Interfaces;
using DrasaVex.Client.Main.Module.Interface;
using DrasaVex.Client.Main.Module.Interface.DocEditor;
using DrasaVex.Client.Main.Module.Interface.PrintDoc;
using DrasaVex.Client.Main.PrintDoc;
using DrasaVex.Client.Main.ViewModel.Enums;
using DrasaVex.Client.Main.ViewModel.Interfaces;
using DrasaVex.Client.Solver;

using DrasaVex.Client.UserInterface;
using DrasaVex.Core;
using DrasaVex.Core.Utils;
using DrasaVex.Domain.Enums;
using DrasaVex.Domain.NavigatorReportSlot.Criteria;
using DrasaVex.Domain.NavigatorReportSlot.Info;

using Prism.Commands;

using DocumentStatus = DrasaVex.Domain.Enums.DocumentStatus;

using DialogResult = System.Windows.Forms.DialogResult;
using Logger = NLog.Logger;

namespace DrasaVex.Client.Main.Controller.UserInterface
{
    public partial class FormDocument : XtraForm, IImportToEditorHost, IFormDocument, IFormDocument2
    {
        /// <summary>
        /// Saves the report behind a wait form. The finally block runs on every exit, including the
        /// locked and error returns and exceptions, so the tab restore and the CRS account save
        /// happen whether or not the save succeeded.
        /// </summary>
        private void OnSaveDocument()
        {
            SaveDocumentResult dlResult;
            B2ReportBinding rb = (B2ReportBinding)B2BindingContainer.Instance.GetReportBinding(Rp.ReportId);
            // The active tab code is read before saving so the finally block can reactivate the
            // same tab afterwards; a null code skips the restore.
            string activeDoc = rb.GetActivePartCode();

            try
            {
                using (var wf = WaitFormManager.Show("Подождите", "Идет сохранение данных...", EnWait.None))
                {
                    // Pending PFR filter edits are committed first so they are part of what
                    // SaveReport writes.
                    PfrCommitEditing();
                    dlResult = _report.SaveReport();
                    // A lock shows an error and returns without setting _isSaved.
                    if (dlResult == SaveDocumentResult.DocumentLocked)
                    {
                        OiDialogs.ErrorMsgBox("Документ был изменен другим пользователем.\r\n Сохранение Ваших изменений невозможно.", "Сохранение документа");
                        return;
                    }
                    // SaveError returns silently and also leaves _isSaved unchanged.
                    if (dlResult == SaveDocumentResult.SaveError)
                    {
                        return;
                    }
                    _isSaved = true;
                }
            }
            finally
            {
				// эти операции должны быть после сохранения
                if (TemplateUtils.IsOfrCrsBigData(_report.ReportPar.DocFormNum))
                {
                    // For CRS big-data forms the current account is saved through the CRS binding
                    // after the report save, as the Russian comment above requires.
                    B2BindingContainer.Instance.GetBindingForCrsUc(_report.ReportPar.ReportId).SaveCurrentAccount();
                }
                // BeginInvoke posts the tab activation to the message queue, so it runs after this
                // handler has returned and the wait form has closed.
                if (activeDoc != null)  BeginInvoke(new Action(() => rb.ActivateTabForName(activeDoc)));
            }
        }

        /// <summary>
        /// Сохранить документ, прежде чем выполнить действие (ДЧ)
        /// </summary>
        /// <returns>Возвращает статус готовности к действию</returns>
        private bool SaveDocumentBeforeAction(string aMessage = null, string aCaption = null)
        {
            // A read-only document cannot have unsaved changes, so the action may go ahead at
            // once.
            if (ReadOnly())
                return true;
            // Обязательно закрыть текущую ячейку грида для правильности проверки грязности
            B2BindingContainer.CloseEdit(_report.ReportPar.ReportId);
            // Закрываем грид с фильтрами ПФР, чтобы проверки IsDirty прошло правильно
            PfrCommitEditing();
            // The active cell, PFR filters and CRS edits are all committed before IsDirty is read;
            // an open editor would otherwise hide its change from the dirty check.
            CrsCommitEditing();
            // A clean report returns true without any prompt.
            if (_report.IsDirty)
            {
                // A null or empty message or caption falls back to the default text, so callers
                // can pass only one of them.
                if (string.IsNullOrEmpty(aMessage))
                    aMessage = "Для выполнения этого действия необходимо сохранить документ.\r\nСохранить и продолжить?";
                if (string.IsNullOrEmpty(aCaption))
                    aCaption = "Необходимо сохранение документа";
                // Cancel returns false and the caller abandons its action.
                if (XtraMessageBox.Show(aMessage, aCaption, MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.Cancel)
                {
                    return false;
                }
                SaveDocumentResult dlResult;
                // The wait form is disposed before the result is inspected, so any warning appears
                // after it has closed.
                using (var wf = WaitFormManager.Show("Подождите", "Идет сохранение данных...", EnWait.None))
                {
                    dlResult = _report.SaveReport();
                }
                // Only Success leads to true; DocumentLocked warns first, and SaveError or any
                // other value returns false silently.
                switch (dlResult)
                {
                    case SaveDocumentResult.Success:
                        break;
                    case SaveDocumentResult.DocumentLocked:
                        XtraMessageBox.Show("Документ был изменен другим пользователем.\r\nСохранение Ваших изменений невозможно.", "Сохранение документа", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return false;
                    case SaveDocumentResult.SaveError:
                        return false;
                    default:
                        return false;
                }
            }
            return true;
        }

        #region Печать РНО  команды
        public DelegateCommand PrintDocumentCommand
        {
            // Built lazily; the predicate is evaluated when the command is asked whether it can
            // execute.
            get { return _printDocumentCommand ?? (_printDocumentCommand = new DelegateCommand(OnPrintDocument, PrintDocumentCanExecute)); }
        }

        private bool PrintDocumentCanExecute()
        {
            // Printing is disabled in keys-only or test mode; otherwise it depends on a print
            // template existing for the form number at the report date, or today when the report
            // has no date.
            if (Rp.OnlyKeys || Rp.IsTestMode)
                return false;
            return PrintingDoc.PresentPrintTemplete(_report.ReportPar.DocFormNum, _report.ReportPar.DateOfReport ?? DateTime.Today);
        }

        private void OnPrintDocument()
        {
            // Calls within 100 ms of the last completed run are ignored. For example, a second
            // click 50 ms after the first does nothing. _printInterval is only updated at the end
            // of the method, so the early returns below leave it unchanged.
            if ((DateTime.Now - _printInterval).TotalMilliseconds > 100)
            {
                // Обязательно закрыть текущую ячейку грида для правильности проверки грязности
                B2BindingContainer.CloseEdit(_report.ReportPar.ReportId);
                // Закрываем грид с фильтрами ПФР, чтобы проверки IsDirty прошло правильно
                PfrCommitEditing();
                CrsCommitEditing();
                // Saving works like SaveDocumentBeforeAction, but with its own prompt and without
                // a wait form.
                if (_report.IsDirty)
                {
                    DialogResult res = XtraMessageBox.Show("Для печати необходимо сохранить документ. Сохранить и продолжить?",
                                                           "Вопрос", MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
                    switch (res)
                    {
                        case DialogResult.Cancel:
                            return;
                    }
                    var bind = (B2ReportBinding)B2BindingContainer.Instance.GetReportBinding(_report.ReportPar.ReportId);
                    // The active tab code is captured before SaveReport so it can be reactivated
                    // afterwards.
                    var part = bind.GetActivePartCode();

                    var dlResult = _report.SaveReport();
                    // The tab is restored whatever the save result was, and the activation is
                    // deferred with BeginInvoke.
                    if (part != null) BeginInvoke(new Action(() => { bind.ActivateTabForName(part); }));
                    // DocumentLocked shows a warning and aborts, and SaveError aborts silently;
                    // Success and any other value fall through to printing.
                    switch (dlResult)
                    {
                        case SaveDocumentResult.DocumentLocked:
                            {
                                XtraMessageBox.Show("Документ был изменен другим пользователем.\r\n Сохранение Ваших изменений невозможно.", "Сообщение", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                return;
                            }
                        case SaveDocumentResult.SaveError:
                            {
                                return;
                            }
                    }
                }

                // Печать
                var criteria = new NavigatorReportSlotByIdCriteria(Guid.Parse(Rp.DocId));
                // The navigator slot for the document is fetched through the CSLA data portal,
                // keyed by the document id parsed from Rp.DocId.
                NavigatorReportSlotInfo navigatorReportSlotInfo = Csla.DataPortal.Fetch<NavigatorReportSlotInfo>(criteria);

                try
                {
                    // If the solver's sharing check fails, printing is abandoned without a message
                    // from this method.
                    if (!new Solver.SolverRequest().CheckAndRegisterSharing(Guid.Parse(Rp.DocId)))
                        return;
                    // The second constructor argument is passed as false; the document is then
                    // built and shown by Starter.
                    PrintingDoc printDoc = new PrintingDoc(navigatorReportSlotInfo, false);
                    Starter.MoldAndShowSingleDoc(printDoc);
                }
                catch (Exception ex)
                {
                    // Failures while building or showing the print document are logged through
                    // NLog and not shown to the user.
                    NLog.LogManager.GetCurrentClassLogger().Error(ex, ex.Message);
                }
            }
            _printInterval = DateTime.Now;
        }

        #endregion

        #region Экспорт в XML
        public DelegateCommand ExportDocumentCommand
        {
            get { return _exportDocumentCommand ?? (_exportDocumentCommand = new DelegateCommand(OnExportDocument, ExportDocumentCanExecute)); }
        }

        private bool ExportDocumentCanExecute()
        {
            // XML export needs a form the Exporter supports and a document in the Accepted status,
            // and it is unavailable in keys-only mode.
            return
                !Rp.OnlyKeys &&
                Exporter.CanExportDocument(Rp.DocFormNum) &&
                _report.Document.Status == DocumentStatus.Accepted;
        }

        private void OnExportDocument()
        {
            // Unsaved changes must be saved first; a refusal, a lock or a save error cancels the
            // export.
            if (!SaveDocumentBeforeAction())
                return;

            Guid guid;
            // An unparsable document id ends the command silently.
            if (!Guid.TryParse(Rp.DocId, out guid))
                return;

            // Post statistics are collected for this export; the exporter asks the user for
            // details itself.
            var exporter = new Exporter {CollectPostStatistics = true};
            exporter.AskAndExportDocument(guid);
        }
        #endregion

        #region Экспорт в Excel (выбор листов)
        public DelegateCommand ExportExcelShortCommand
        {
            get { return _exportExcelShortCommand ?? (_exportExcelShortCommand = new DelegateCommand(OnExportExcelShort, ExportExcelShortCanExecute)); }
        }

        /// <summary>
        /// True for forms that pass either CRS template check. It splits the Excel commands: the
        /// short export is enabled for these forms, while ExcelExchangeCanExecute disables the
        /// regular export and import for them.
        /// </summary>
        private bool isExcelExportShort()
        {
            return
                !Rp.OnlyKeys &&
                (TemplateUtils.IsOfrCrsBigData(_report.ReportPar.DocFormNum)
                || TemplateUtils.IsOfrcrsMain(_report.ReportPar.DocFormNum));
        }

        private bool ExportExcelShortCanExecute()
        {
            // The short export also requires the common conditions: not keys-only, and a loaded
            // report with a document.
            return isExcelExportShort() && ExcelExchangeCanExecuteAll();
        }

        /// <summary>
        /// Переход к экспорту Excel короткого
        /// </summary>
        private void OnExportExcelShort()
        {
            // This shares the regular handler, which picks its path from
            // xlExporter.shortReportForms, not from isExcelExportShort.
            OnExportExcel();
        }
        #endregion

        #region Импорт из Excel
        public DelegateCommand ImportExcelDoc
        {
            get { return _ImportExcelDoc ?? (_ImportExcelDoc = new DelegateCommand(OnImportExcelDoc, ImportExcelDocCanExecute)); }
        }

        public DelegateCommand ImportExcelDocVisible
        {
            get { return _importExcelDocVisible ?? (_importExcelDocVisible = new DelegateCommand(OnImportExcelDocVisible, ImportExcelDocVisibleCanExecute)); }
        }

        private IB2ReportPart getActivePart()
        {
            // The binding is found by report id; a null binding gives a null result through the ?.
            // operator.
            var bind = (B2ReportBinding)B2BindingContainer.Instance.GetReportBinding(Rp.ReportId);
            return bind?.GetActivePart();
        }
        private void activatePart(IB2ReportPart part)
        {
            var bind = (B2ReportBinding)B2BindingContainer.Instance.GetReportBinding(Rp.ReportId);
            // The part is cast to IB2Control for tab activation, so it must also implement that
            // interface.
            bind?.ActivateTabForName((IB2Control)part);
        }

        /// <summary>
        /// Imports a previously exported Excel file into the document and afterwards activates the
        /// tab the importer reports through activeKey.
        /// </summary>
        private void OnImportExcelDoc()
        {
            var activeKey = string.Empty;
            // The state returned here must be handed back to TurnAfterProcess in the finally
            // block, which happens on every exit path.
            var secState = _report.TurnBeforeProcess(false);
            // The part active before the import is the fallback tab if the key from the importer
            // matches no part.
            var activePart = getActivePart();

            try
            {

                // The cursor is saved here and restored in finally, so a cursor set during the
                // import does not persist.
                saveCursorImportExcel = Cursor.Current;

                var eSpar = getExcelRepParams();

                // Cancelling the file dialog returns early; activeKey stays empty, so the finally
                // block changes no tab.
                if (!excelDialogs.SelectExcelFile(out eSpar.fileNames)) return;
                // The importer reports success and the template key of the tab to activate; on
                // success the document is reloaded and this form is made the active child if none
                // is set.
                if (ExcelImporter.ExecuteExcelImport(eSpar, fmExcelExchange.extractSelectedBinds, out activeKey))
                {
                    ((IImportToEditorHost)this).ReloadDocumentNeeded();
                    if (_mainMenuForm.ActiveChildForm == null)
                        _mainMenuForm.ActiveChildForm = this;
                }

            }
            finally
            {
                Cursor = saveCursorImportExcel;

                _report.TurnAfterProcess(secState, false);

                // An empty key leaves the current tab untouched, even after a failed import.
                if (!string.IsNullOrEmpty(activeKey))
                {
                    // The part is matched on KeyTemplate; with no match, the previously active
                    // part is reactivated, if there was one.
                    var part = Report.Instance.AllParts.FirstOrDefault(p => p.KeyTemplate == activeKey);
                    if (part != null)
                        activatePart(part);
                    else if (activePart != null)
                        activatePart(activePart);
                }
            }
        }

        private void OnImportExcelDocVisible()
        {
        }

        private bool ImportExcelDocVisibleCanExecute()
        {
            // The regular import is shown only for a loaded non-PFR document that is not keys-only
            // and not a short-export form.
            return
                !Rp.OnlyKeys &&
                _report != null &&
                _report.Document != null &&
                !_report.Instance.IsPfrReport &&
                !isExcelExportShort();
        }

        private bool ImportExcelDocCanExecute()
        {
            // Import also needs an editable document in the NotAccepted status and the connector's
            // permission for this report.
            return
                ExcelExchangeCanExecute() &&
                !ReadOnly() &&
                DocumentStatus.NotAccepted == _report.Document.Status &&
                Connector.ImportFromPreviouslyExportedExcelFileConnectorPermits(Report);

        }

        #endregion

        utilsConnector Connector
        {
            get
            {

                // The connector is created on first use and reused afterwards.
                if (_connector == null)
                    _connector = new utilsConnector();
                return _connector;
            }
        }
        #region Экспорт/Импорт в Excel (по шаблонам+листам)
        public DelegateCommand ExportExcelPattern {
            get {return _exportExcelPattern ?? (_exportExcelPattern = new DelegateCommand(OnExportExcelPattern, ExportExcelPatternCanExecute));
            }
        }

        public DelegateCommand ImportExcelPattern {
            get {return _importExcelPattern ?? (_importExcelPattern = new DelegateCommand(OnImportExcelPattern, ImportExcelPatternCanExecute));
            }
        }

        /// <summary>
        /// Есть ли шаблон импорта из Excel для формы документа
        /// </summary>
        public bool canTemplateImportFromXL()
        {

            // The lookup key is the form number parsed as an int.
            var act = int.Parse(Rp.DocFormNum);
            return importExcelTemplate.ContainsKey(act);
        }


        Boolean checLicence_UOKS(int formNo)
        {
            // True only for forms in _uoksForms whose report has a dynamic row limit equal to
            // ОЭСР_BigDta; all other forms give false.
            if (_uoksForms.Contains(formNo))
            {
                var rep = B2StandardReport.GetItem(Rp.ReportId);
                return ОЭСР_BigDta == rep.DynLimits.RowsLimit;
            }
            return false;
        }


        bool checLicence_NDS(int formNo)
        {
            // For forms in _vatForms the solver is asked whether a document of a fixed type id can
            // be created in the report's stream and period; other forms give false.
            if (_vatForms.Contains(formNo))
            {
                SolverRequest solver = new SolverRequest();
                return solver.CanCreateDocumentByDocType(Rp.ReportStreamId, Rp.PeriodId, Guid.Parse("7CDC6BF2-A9C2-4637-8C79-6DFADD905618"));
            }
            return false;
        }

        bool checLicence_InoProfit(int formNo)
        {
            if (_InoProfitForms.Contains(formNo))
            {
                // This is the same check as checLicence_NDS against another fixed type id, with
                // the solver in silent mode.
                return new SolverRequest
                {
                    SilentMode = true
                }.CanCreateDocumentByDocType(Rp.ReportStreamId, Rp.PeriodId, Guid.Parse("CF63C4EB-F3D4-4E10-B3E6-503EC6BE64B2"));
            }
            return false;
        }

        Boolean checLicence_OFR(int formNo)
        {
            // Forms in _OfrForms pass, except form 716, which also needs the report's sheets limit
            // to be at least ОЭСР_СТАРТ; forms outside the set give false.
            if (_OfrForms.Contains(formNo))
            {
                if (716 == formNo)
                {
                    var rep = B2StandardReport.GetItem(Rp.ReportId);
                    return (rep.DynLimits.SheetsLimit >= ОЭСР_СТАРТ);
                }
                return true;
            }
            return false;
        }
        #region код команды Импорта
        /// <summary>
        /// Runs the template import registered for the document's form number. A null result shows
        /// nothing, true reports success or remarks and reloads the document, and false shows the
        /// first error.
        /// </summary>
        void OnImportExcelPattern()
        {
            var activePart = getActivePart();
            var activeKey = activePart?.KeyTemplate ?? string.Empty;
            var secState = _report.TurnBeforeProcess(false);
            Boolean? ret = null;
            ExcelRepParams eSpar = null;

            // The active tab code is captured so the finally block can reactivate that tab after
            // the import.
            string template = ((B2ReportBinding)B2BindingContainer.Instance.GetReportBinding(Rp.ReportId)).GetActivePartCode();
            try
            {
                eSpar = getExcelRepParams();
                // First requires an entry for this form number and throws
                // InvalidOperationException without one; the finally block still restores the
                // state.
                ret = importExcelTemplate.First(kv => kv.Key == int.Parse(_report.ReportPar.DocFormNum)).Value(eSpar);
                if (ret != null)
                {
                    if (ret.Value)
                    {
                        // When HMS returns an empty string, the import-time line is left out of
                        // the message.
                        var tmImport = HMS(eSpar.startDate, eSpar.endDate);
                        tmImport = string.IsNullOrEmpty(tmImport) ? string.Empty : ("Время импорта: " + tmImport + "\n");

                        if (!string.IsNullOrEmpty(eSpar.Text))
                        {
                            // For these two form numbers, the summary text in eSpar.Text is copied
                            // to the clipboard and a note saying so is appended.
                            if ("1077" == eSpar.docFormNum || "1078" == eSpar.docFormNum)
                            {
                                Clipboard.SetText(eSpar.Text);
                                eSpar.Text = eSpar.Text + "Итоговые значения скопированы в буфер обмена.\n";
                            }
                        }

                        // With no error messages, a success dialog lists the time, a reminder to
                        // recalculate with F7, and any summary text.
                        if (!eSpar.errorMessages.Any())
                        {
                            XtraMessageBox.Show("Импорт из стандартизированного Excel-файла завершен успешно.\n" +
                                tmImport +
                                "Не забудьте  произвести расчет документа (клавиша F7)." +
                                (!string.IsNullOrEmpty(eSpar.Text) ? "\n\n" + eSpar.Text : string.Empty),
                                "Импорт завершен");
                        }
                        else
                        {
                            // With remarks, a dialog is shown first, then a modal ExcelLoadReport
                            // owned by the MDI parent lists every message in black.
                            XtraMessageBox.Show("Импорт из стандартизированного Excel-файла завершен с замечаниями.\n" + tmImport, "Импорт завершен",
                                MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            var rep = new ExcelLoadReport {Owner = MdiParent};
                            eSpar.errorMessages.ForEach((m) =>
                            {
                                rep.WriteLine(m, Color.Black);
                            });
                            rep.ShowDialog();
                        }
                        ((IImportToEditorHost)this).ReloadDocumentNeeded();
                        if (_mainMenuForm.ActiveChildForm == null)
                            _mainMenuForm.ActiveChildForm = this;
                    }
                    else
                    {
                        // A false result shows the first collected error message, or a generic one
                        // when the list is empty.
                        XtraMessageBox.Show(eSpar.errorMessages.Any() ? eSpar.errorMessages.First() : "При загрузке данных возникла ошибка", "Ошибка загрузки",
                            MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    }
                }
            }
            finally
            {
                // The security state, the deferred tab activation and the active child form are
                // restored on every exit, including exceptions.
                _report.TurnAfterProcess(secState, false);
                BeginInvoke(new Action(() => ((B2ReportBinding)B2BindingContainer.Instance.GetReportBinding(Rp.ReportId)).ActivateTabForName(template)));
                SetActiveChildForm();
            }
        }


        #endregion
        #endregion

        #region Экспорт/Импорт в Excel (выбор листов)
        public DelegateCommand ExportExcelCommand
        {
            get { return _exportExcelCommand ?? (_exportExcelCommand = new DelegateCommand(OnExportExcel, ExcelExchangeCanExecute)); }
        }

        /// <summary>
        /// The regular Excel export and import exclude short-export forms and otherwise apply the
        /// common conditions.
        /// </summary>
        private bool ExcelExchangeCanExecute()
        {
            return
                !isExcelExportShort() &&
                ExcelExchangeCanExecuteAll();
        }

        /// <summary>
        /// Common condition to enable export or importing report from/to Excel
        /// </summary>
        private bool ExcelExchangeCanExecuteAll()
        {
            return
                !Rp.OnlyKeys &&
                _report != null &&
                _report.Document != null;
        }

        /// <summary>
        /// Commits pending edits, asks the user to save a dirty report, and saves it; Cancel or a
        /// lock returns false.
        /// </summary>
        private Boolean canExcellExport()
        {

            // Обязательно закрыть текущую ячейку грида и закрыть грид с фильтрами ПФР, для правильности проверки грязности
            B2BindingContainer.CloseEdit(_report.ReportPar.ReportId);
            PfrCommitEditing();
            CrsCommitEditing();

            if (_report.IsDirty)
            {
                DialogResult res = XtraMessageBox.Show("Для выгрузки в Excel необходимо сохранить документ. Сохранить и продолжить?",
                                                       "Вопрос", MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
                switch (res)
                {
                    case DialogResult.Cancel:
                        return false;
                }
                SaveDocumentResult dlResult = _report.SaveReport();
                switch (dlResult)
                {
                    case SaveDocumentResult.DocumentLocked:
                        {
                            XtraMessageBox.Show("Документ был изменен другим пользователем.\r\n Сохранение Ваших изменений невозможно.", "Сообщение", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return false;
                        }

                }
            }
            return true;
        }


        private void OnExportExcelPattern()
        {
            // The save check runs before the id check; an exporter is then chosen by comparing the
            // form number string with each key's ToString.
            if (!canExcellExport()) return;
            Guid guid;
            if (!Guid.TryParse(Rp.DocId, out guid))
                return;
            dictExportToExcelPatterns.First(kv => _report.ReportPar.DocFormNum == kv.Key.ToString()).Value(getExcelRepParams());
        }

        private bool ExportExcelPatternCanExecute()
        {
            // TryParse makes a non-numeric form number disable the command instead of throwing.
            return Int32.TryParse(_report.ReportPar.DocFormNum, out int act) && (!Rp.OnlyKeys && dictExportToExcelPatterns.ContainsKey(act));
        }

        private void OnExportExcel()
        {
            // Short report forms are exported whole with no sheet-selection dialog; all other
            // forms let the user pick sheets.
            if (xlExporter.shortReportForms.Contains(_report.ReportPar.DocFormNum))
            {
                if (canExcellExport())
                {
                    new xlExporter(_report.Document.Id, _report.Instance.Caption, _report.Document.DocNum.ToString(), envelopSplash.getSplashEnvelop(this))
                    {
                        mbox = new excelDialogs.CMsgBox(),
                        excelRunner = new excelDialogs.ExcelRunner() ,
                        DocFormNum = _report.ReportPar.DocFormNum
                    }.Export();
                }
            }
            else
            {
                if (canExcellExport())
                {
                    // Only visible parts are offered, and graph parts are excluded from the
                    // choice.
                    var parts = Report.Instance.AllParts.Where(p => p.IsVisible && PartEngineType.GraphPart != p.PartType).ToList();

                    // The dialog starts with the active part preselected; its chosen parts and its
                    // big-data extended format flag are passed to the exporter on OK.
                    fmExcelExchange fmEx = new fmExcelExchange(parts, getActivePart());
                    if (fmEx.ShowDialog() == DialogResult.OK)
                    {
                        new xlExporter(_report.Document.Id, _report.Instance.Caption, _report.Document.DocNum.ToString(), envelopSplash.getSplashEnvelop(this))
                        {
                            DocFormNum = _report.ReportPar.DocFormNum,
                            Parts = fmEx.Parts,
                            bigDataExtendedFormat = fmEx.bigDataExtendedFormat,
                            mbox = new excelDialogs.CMsgBox(),
                            excelRunner = new excelDialogs.ExcelRunner()
                        }.Export();
                    }
                }
            }
        }
        #endregion

    }

}
