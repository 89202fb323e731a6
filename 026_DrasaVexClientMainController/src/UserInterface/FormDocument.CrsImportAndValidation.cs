/*
 * Runs three Excel import commands, format-logic (XSD) validation and document calculation for the
 * document editor form. The import entry points read the active report part from the binding
 * container, refuse when a fixed key cell holds "CRS703", save a changed report, and then pass the
 * document to IExcelForm.import_excel with the report id plus a suffix that differs per command.
 * After a successful import they reload and refresh or recalculate, then queue a sheet-tab
 * activation. Validation runs the Exporter check under ProgressManager and maps the highest error
 * level to a check status. Calculation commits pending edits and runs either the PFR recalc or
 * B2ProcessCalculate between TurnBeforeProcess and TurnAfterProcess; both validation and
 * calculation then reload DocVersion from the stored timestamp.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Diagnostics;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraLayout;
using DevExpress.XtraPrinting;
using DevExpress.XtraReports.UI;
using DevExpress.XtraSplashScreen;
using DevExpress.XtraTreeList.Columns;
using CommonServiceLocator;
using Unity;
using DrasaVex.Client.Desktop.Module.Interface;
using DrasaVex.Client.Main.Common;
using DrasaVex.Client.Main.Controller.BigData.Forms;
using DrasaVex.Client.Main.Controller.Bindings;
using DrasaVex.Client.Main.Controller.Calculate;
using DrasaVex.Client.Main.Controller.Calculate.DocCalc;
using DrasaVex.Client.Main.Controller.StandardReport;
using DrasaVex.Client.Main.Controller.UserInterface.UserControl;
using DrasaVex.Client.Main.Export;
using DrasaVex.Client.Main.Export.Interfaces;
using DrasaVex.Client.Main.Module.Interface;
using DrasaVex.Client.ExternalComm.Module.Interface;
using DrasaVex.Client.Main.Module.Interface.DocEditor;
using DrasaVex.Client.Main.ViewModel;
using DrasaVex.Client.Main.ViewModel.BigData;
using DrasaVex.Client.Main.ViewModel.Enums;
using DrasaVex.Client.Main.ViewModel.Interfaces;
using DrasaVex.Client.UserInterface;
using DevExpress.XtraBars.Alerter;
using DrasaVex.Client.Main.ViewModel.Pfr;
using Prism.Commands;
using Prism.Events;
using DrasaVex.Domain;
using DrasaVex.Domain.BigData.Command;
using DrasaVex.Domain.CrsDocument.Command;
using DrasaVex.Domain.Document.Command;
using DrasaVex.Domain.Enums;
using DevExpress.XtraTreeList;
using DevExpress.XtraBars;
using DrasaVex.Client.Main.Controller.BigData;
using DrasaVex.Client.Main.Controller.BigData.Cash;
using DrasaVex.Core;
using DrasaVex.Core.Utils;


using DrasaVex.Enums;
using DrasaVex.Client.Solver;
using NLog;
using DrasaVex.CoreLib;

namespace DrasaVex.Client.Main.Controller.UserInterface
{
    public partial class FormDocument : IImportToEditorHost
    {
        /// <summary>
        /// The import passes through a chain of gates: a non-empty key template, no "CRS703" in the
        /// key cell, form number "716" or "777", and a save if the report is dirty. If import_excel
        /// returns false, the method ends without a message or any refresh.
        /// </summary>
        private void OnImportCrsAmountExcel()
        {
                string f_name = "";
                IUnityContainer container = ServiceLocator.Current.GetInstance<IUnityContainer>();
                IExcelForm excelForm = container.Resolve<IExcelForm>();

                // Takes the first ReportPart binding registered for this report id; ActivePart is
                // the part currently shown in the editor.
                IB2Control activeControl = B2BindingContainer.Instance.Bindings
                    .Where(r => r.B2ControlType == DrasaVex.Client.Main.ViewModel.Enums.ControlTypeEnum.ReportPart && r.ReportId == Rp.ReportId)
                    .Cast<B2ReportBinding>()
                    .FirstOrDefault()
                    .ActivePart;

                // Only B2ReportPart and B2CrsPart supply a KeyTemplate. For any other part type
                // f_name stays empty and the whole import is skipped silently.
                if (activeControl is B2ReportPart) f_name = ((B2ReportPart)activeControl).KeyTemplate;
                if (activeControl is B2CrsPart) f_name = ((B2CrsPart)activeControl).KeyTemplate;
                if (f_name != "")
                {
                    bool flCrs = false;

                    // Both form numbers test the same key cell. For example, form "716" with
                    // "CRS703" in that cell sets flCrs and returns after the warning, while form
                    // "716" with any other value continues.
                    if (Rp.DocFormNum == "716" && B2KeyBindingContainer.GetContainer(Rp.ReportId).GetValue("6000002000030000000000000000") == "CRS703") flCrs = true;
                    if (Rp.DocFormNum == "777" && B2KeyBindingContainer.GetContainer(Rp.ReportId).GetValue("6000002000030000000000000000") == "CRS703") flCrs = true;

                    if (flCrs)
                    {
                        XtraMessageBox.Show("Импорт невозможен: отчет не содержит данные о счетах.", "Импорт сумм из Excel", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }

                    if (Rp.DocFormNum == "716" || Rp.DocFormNum == "777")
                    {
                        // A changed report must be saved first. Cancel aborts before anything is
                        // imported; OK saves with all four flags false and continues.
                        if (Report.IsDirty)
                        {
                            DialogResult result = XtraMessageBox.Show("Для выполнения этого действия необходимо сохранить документ, так как он был изменен. Сохранить и продолжить?",
                                        "Импорт из Excel", MessageBoxButtons.OKCancel, MessageBoxIcon.Question);

                            if (result == DialogResult.Cancel) return;

                            Report.SaveReport(false, false, false, false);
                        }

                        // The third argument is the report id followed by "_". The Tin and Update
                        // imports pass "~" and "'" instead, so this suffix is the only argument
                        // that differs between the three import_excel calls.
                        if (excelForm.import_excel(Rp.DocFormNum, Rp.DocId, Rp.ReportId + "_"))
                        {
                            ((IImportToEditorHost)this).ReloadDocumentNeeded();

                            // DoEvents lets the wait form paint before the blocking refresh. It
                            // runs a second time after ForceRefresh so the UI catches up before
                            // the dictionary fill.
                            SplashScreenManager splashScreenManager1 = new SplashScreenManager(null, typeof(WaitForm5), true, true);
                            splashScreenManager1.ShowWaitForm();
                            splashScreenManager1.SetWaitFormCaption(" Подождите ");
                            splashScreenManager1.SetWaitFormDescription(" Идет заполнение данными экранной формы ... ");
                            Application.DoEvents();

                            ForceRefresh();
                            Application.DoEvents();

                            // After the screen refresh, dictionary cells are filled for the list {
                            // "01" }. The report is then saved again with the fifth flag set to
                            // true.
                            B2KeyBindingContainer.GetContainer(Rp.ReportId).FillDictionaryCell(new List<string> { "01" });

                            _report.SaveReport(false, false, false, false, true);

                            // The wait form is closed only if it is still visible, which avoids
                            // calling CloseWaitForm on a form that is already gone.
                            if (splashScreenManager1.IsSplashFormVisible)
                                splashScreenManager1.CloseWaitForm();

                            // BeginInvoke queues tab activation until after this handler returns.
                            // Form "716" activates tab "010000000000" and form "777" activates tab
                            // "01".
                            BeginInvoke(new Action(() =>
                            {
                                    string SheetTabName = "010000000000";
                                    if (Rp.DocFormNum == "777")
                                     SheetTabName = "01";

                                    ((B2ReportBinding)B2BindingContainer.Instance.GetReportBinding(Rp.ReportId)).
                                         ActivateTabForName(SheetTabName);
                            }));


                            SetActiveChildForm();

                            //подтянуть закрепу
                            OpenClosePanel();

                            return;
                        }
                    }
                    else
                    {
                        // This is reached only when the key template is non-empty and the form
                        // number is neither "716" nor "777".
                        XtraMessageBox.Show("Данный раздел не предназначен для импорта сумм из Excel.",
                                    "Импорт сумм из Excel");
                    }
                }

        }

        /// <summary>
        /// The command is created on first access and cached in the field, so later reads return
        /// the same instance with ImportCrsTinExcelCanExecute as its predicate.
        /// </summary>
        public DelegateCommand ImportCrsTinExcelCommand
        {
            get
            {
                return _importCrsTintExcelCommand ?? (_importCrsTintExcelCommand = new DelegateCommand(OnImportCrsTinExcel,
                                ImportCrsTinExcelCanExecute));
            }
        }

        /// <summary>
        /// This runs each time the command state is queried. It first resets the menu state with
        /// empty values, then returns false if there is no binding, the report is PFR, or no part
        /// is active. Otherwise it pushes the document id, form number, a flag for whether the part
        /// is a B2ReportBigPart, the key template and the read-only flag into Menu_Lib. It returns
        /// true even when the key template is empty; the handler then does nothing.
        /// </summary>
        private bool ImportCrsTinExcelCanExecute()
        {
            Menu_Lib.call_menu_set("", "", false, "", false);

            var reportBinding = (B2ReportBinding)B2BindingContainer.Instance.GetReportBinding(Rp.ReportId);
            if (reportBinding == null) return false;
            if (reportBinding.IsPfrReport) return false;

            var activeControl = reportBinding.ActivePart;
            if (activeControl == null) return false;

            var keyTemplate = "";
            if (activeControl is B2ReportPart) keyTemplate = ((B2ReportPart)activeControl).KeyTemplate;
            if (activeControl is B2CrsPart) keyTemplate = ((B2CrsPart)activeControl).KeyTemplate;

            Menu_Lib.call_menu_set(Rp.DocId, Rp.DocFormNum, activeControl is B2ReportBigPart, keyTemplate, Rp.Readonly);

            return true;
        }

        /// <summary>
        /// Follows the same gates and steps as the amount import but passes "~" as the suffix.
        /// After the second save it also refreshes the CRS part caption.
        /// </summary>
        private void OnImportCrsTinExcel()
        {
            string f_name = "";
            IUnityContainer container = ServiceLocator.Current.GetInstance<IUnityContainer>();
            IExcelForm excelForm = container.Resolve<IExcelForm>();

            IB2Control activeControl = B2BindingContainer.Instance.Bindings
                .Where(r => r.B2ControlType == DrasaVex.Client.Main.ViewModel.Enums.ControlTypeEnum.ReportPart && r.ReportId == Rp.ReportId)
                .Cast<B2ReportBinding>()
                .FirstOrDefault()
                .ActivePart;

            if (activeControl is B2ReportPart) f_name = ((B2ReportPart)activeControl).KeyTemplate;
            if (activeControl is B2CrsPart) f_name = ((B2CrsPart)activeControl).KeyTemplate;

            if (f_name != "")
            {
                bool flCrs = false;

                if (Rp.DocFormNum == "716" && B2KeyBindingContainer.GetContainer(Rp.ReportId).GetValue("6000002000030000000000000000") == "CRS703") flCrs = true;
                if (Rp.DocFormNum == "777" && B2KeyBindingContainer.GetContainer(Rp.ReportId).GetValue("6000002000030000000000000000") == "CRS703") flCrs = true;

                if (flCrs)
                {
                    XtraMessageBox.Show("Импорт невозможен: отчет не содержит данные о счетах.", "Импорт сумм из Excel", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                if (Rp.DocFormNum == "716" || Rp.DocFormNum == "777")
                {
                    if (Report.IsDirty)
                    {
                        DialogResult result = XtraMessageBox.Show("Для выполнения этого действия необходимо сохранить документ, так как он был изменен. Сохранить и продолжить?",
                                    "Импорт из Excel", MessageBoxButtons.OKCancel, MessageBoxIcon.Question);

                        if (result == DialogResult.Cancel) return;

                        Report.SaveReport(false, false, false, false);
                    }

                    if (excelForm.import_excel(Rp.DocFormNum, Rp.DocId, Rp.ReportId + "~"))
                    {
                        ((IImportToEditorHost)this).ReloadDocumentNeeded();

                        SplashScreenManager splashScreenManager1 = new SplashScreenManager(null, typeof(WaitForm5), true, true);
                        splashScreenManager1.ShowWaitForm();
                        splashScreenManager1.SetWaitFormCaption(" Подождите ");
                        splashScreenManager1.SetWaitFormDescription(" Идет заполнение данными экранной формы ... ");
                        Application.DoEvents();

                        ForceRefresh();
                        Application.DoEvents();

                        B2KeyBindingContainer.GetContainer(Rp.ReportId).FillDictionaryCell(new List<string> { "01" });

                        _report.SaveReport(false, false, false, false, true);

                        // This runs only for big-data CRS documents with a correction number above
                        // zero. The CRS part caption gets the sheet count for this document, so a
                        // document with CorrectionNumber 0 keeps its caption.
                        if (Rp.CrsBigData && Rp.CorrectionNumber > 0)
                            B2BindingContainer.Instance.GetBindingForCrsPart(Rp.ReportId).SetCaption(null, GetCountSheetCommand.Execute(new Guid(Rp.DocId)));

                        if (splashScreenManager1.IsSplashFormVisible)
                            splashScreenManager1.CloseWaitForm();

                        BeginInvoke(new Action(() =>
                        {
                                string SheetTabName = "010000000000";
                                if (Rp.DocFormNum == "777")
                                    SheetTabName = "01";

                                ((B2ReportBinding)B2BindingContainer.Instance.GetReportBinding(Rp.ReportId)).
                                     ActivateTabForName(SheetTabName);
                        }));

                        SetActiveChildForm();
                        
                        //подтянуть закрепу
                        OpenClosePanel();

                        return;
                    }
                }
                else
                {
                    XtraMessageBox.Show("Данный раздел не предназначен для импорта из Excel.",
                                "Импорт из Excel");
                }
            }
        }


        /// <summary>
        /// Created once and cached, like ImportCrsTinExcelCommand, with its own CanExecute
        /// predicate.
        /// </summary>
        public DelegateCommand ImportCrsUpdateExcelCommand
        {
            get
            {
                return _importCrsUpdateExcelCommand ?? (_importCrsUpdateExcelCommand = new DelegateCommand(OnImportCrsUpdateExcel,
                                ImportCrsUpdateExcelCanExecute));
            }
        }

        /// <summary>
        /// Has the same logic as ImportCrsTinExcelCanExecute: it resets the menu, rejects a missing
        /// binding, a PFR report or a missing active part, and otherwise publishes the menu state
        /// and returns true.
        /// </summary>
        private bool ImportCrsUpdateExcelCanExecute()
        {
            Menu_Lib.call_menu_set("", "", false, "", false);

            var reportBinding = (B2ReportBinding)B2BindingContainer.Instance.GetReportBinding(Rp.ReportId);
            if (reportBinding == null) return false;
            if (reportBinding.IsPfrReport) return false;

            var activeControl = reportBinding.ActivePart;
            if (activeControl == null) return false;

            var keyTemplate = "";
            if (activeControl is B2ReportPart) keyTemplate = ((B2ReportPart)activeControl).KeyTemplate;
            if (activeControl is B2CrsPart) keyTemplate = ((B2CrsPart)activeControl).KeyTemplate;

            Menu_Lib.call_menu_set(Rp.DocId, Rp.DocFormNum, activeControl is B2ReportBigPart, keyTemplate, Rp.Readonly);

            return true;
        }

        /// <summary>
        /// The update import accepts only an active B2CrsPart and does not check the form number.
        /// Instead of the refresh, dictionary fill and second save used by the other imports, it
        /// runs the calculation algorithms, and it shows no wait form.
        /// </summary>
        private void OnImportCrsUpdateExcel()
        {
            IUnityContainer container = ServiceLocator.Current.GetInstance<IUnityContainer>();
            IExcelForm excelForm = container.Resolve<IExcelForm>();

            IB2Control activeControl = ((B2ReportBinding)B2BindingContainer.Instance.GetReportBinding(Rp.ReportId)).ActivePart;

            if (activeControl is B2CrsPart)
            {
                bool flCrs = false;

                // The same "CRS703" key-cell check applies here to every form number.
                if (B2KeyBindingContainer.GetContainer(Rp.ReportId).GetValue("6000002000030000000000000000") == "CRS703") flCrs = true;

                if (flCrs)
                {

                    XtraMessageBox.Show("Импорт невозможен: отчет не содержит данные о счетах.", "Обновить документ данными из Excel", MessageBoxButtons.OK, MessageBoxIcon.Warning);

                    return;
                }

                if (Report.IsDirty)
                {
                    DialogResult result = XtraMessageBox.Show("Для выполнения этого действия необходимо сохранить документ, так как он был изменен. Сохранить и продолжить?",
                                "Обновить документ данными из Excel", MessageBoxButtons.OKCancel, MessageBoxIcon.Question);

                    if (result == DialogResult.Cancel) return;

                    Report.SaveReport(false, false, false, false);
                }

                // The suffix here is "'", which separates this call from the "_" and "~" imports.
                if (excelForm.import_excel(Rp.DocFormNum, Rp.DocId, Rp.ReportId + "'"))
                {
                    ((IImportToEditorHost)this).ReloadDocumentNeeded();

                    // Recalculates the report with the "algorithms" set and two true flags
                    // directly after the reload.
                    var calc = new B2ProcessCalculate(Rp.ReportId.ToString());
                    calc.Process("algorithms", null, true, true);

                    if (Rp.CrsBigData && Rp.CorrectionNumber > 0)
                        B2BindingContainer.Instance.GetBindingForCrsPart(Rp.ReportId).SetCaption(null, GetCountSheetCommand.Execute(new Guid(Rp.DocId)));

                    BeginInvoke(new Action(() =>
                    {
                        // Tab "01" is activated for every form number, unlike the other imports,
                        // which choose the tab by form number.
                        string SheetTabName = "01";
                        ((B2ReportBinding)B2BindingContainer.Instance.GetReportBinding(Rp.ReportId)).ActivateTabForName(SheetTabName);
                    }));

                    SetActiveChildForm();

                    //подтянуть закрепу
                    OpenClosePanel();

                    return;
                }
            }
            else
            {
                // This is shown for any active part that is not a B2CrsPart, including an ordinary
                // B2ReportPart.
                XtraMessageBox.Show("Данный раздел не предназначен для обновления из Excel.",
                            "Обновить документ данными из Excel");
            }
        }

        /// <summary>
        /// A null customId validates the whole document. A value is passed to the exporter as
        /// NumSheetCrsExport and makes the success message name a sheet ("Лист") instead of the
        /// document.
        /// </summary>
        private void OnXsdValidateDocument(int? customId = null)
        {
            Stopwatch sw = new Stopwatch();
            sw.Start();

            // Pending grid and PFR edits are committed first so the check sees the current input.
            // An unsupported form number or a refused save ends the method before any check runs.
            B2BindingContainer.CloseEdit(_report.ReportPar.ReportId);
            PfrCommitEditing();

            if (!Exporter.CanCheckDocument(Rp.DocFormNum))
            {
                OnXsdValidateDocumentMessage();
                return;
            }
            if (!SaveDocumentBeforeAction()) return;

            ExportResult results = null;
            // results is assigned inside the lambda and stays null if IntXsdValidateDocument
            // returns null, for example when DocId is not a GUID.
            ProgressManager.Execute(x => { results = IntXsdValidateDocument(x, customId); }, "Форматно-логический контроль ...");

            // A null or user-aborted result returns without a status change, without the
            // DocVersion refresh and without the log line.
            if (results == null || results.AbortedByUser) 
                return;

            // Anything below Warning counts as a pass. For example, a highest level of Warning
            // sets YesWarning and still opens the error panel, and Error or higher sets YesError.
            if (results.MaxErrorLevel() < ErrorLevel.Warning)
            {
                SetXsdValidateStatus(DocCheckStatus.YesOk);
                
                OpenClosePanel();

                var info = (customId.HasValue ? "Лист" : "Документ") + " прошёл форматно-логический контроль. Ошибок не обнаружено.";

                // In development mode the message also lists the schemas used, joined with a CRLF.
                if (B2Stuff.IsDevelopmentMode())
                {
                    var xsdInfo = results.GetMessageAboutUsedSchemas();
                    info = info.Combine("\r\n", xsdInfo); 
                }

                OiDialogs.GreenInfoMsgBox(info, "Форматно-логический контроль");
            }
            else
            {
                if (Rp.CrsBigData) GetCrsBing();

                if (results.MaxErrorLevel() == ErrorLevel.Warning)
                    SetXsdValidateStatus(DocCheckStatus.YesWarning);
                else if (results.MaxErrorLevel() >= ErrorLevel.Error)
                    SetXsdValidateStatus(DocCheckStatus.YesError);

                // Each failed run creates a new XsdCheckUC opened on the table log page in the
                // bottom split. ErrorAreaChanged is subscribed after the panel is opened.
                var ucXsdErr = new XsdCheckUC();

                ucXsdErr.SetExportResults(results);
                ucXsdErr.SetPage(XsdCheckUC.PageType.TableLog);

                OpenBottomSplitting(ucXsdErr);
                ucXsdErr.ErrorAreaChanged += XsdCheckUC_ErrorAreaChanged;
            }

            // Both ReportPar and Rp get the document's stored timestamp, whatever the validation
            // outcome was.
            _report.ReportPar.DocVersion = Rp.DocVersion = GetDocTimeStamp.Execute(Guid.Parse(Rp.DocId));
            sw.Stop();
            _logger.Info("Проверка по XSD: " + DateTime.Now.ToString("dd.MM.yyyy.hh:mm:ss") + ", длительность: " + sw.Elapsed);
        }

        /// <summary>
        /// Runs inside the ProgressManager callback. A DocId that does not parse as a GUID shows a
        /// warning and returns null, which the caller handles like an abort. Otherwise the Exporter
        /// reports progress to the given block and checks only the sheet in customId when one is
        /// set.
        /// </summary>
        private ExportResult IntXsdValidateDocument(IProgressBlock aProgressBlock, int? customId = null)
        {
            Guid docId;
            if (!Guid.TryParse(Rp.DocId, out docId))
            {
                XtraMessageBox.Show("Отсутствует DocumentID.", "Сообщение", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return null;
            }

            var exporter = new Exporter
            {
                ProgressBlock = aProgressBlock,
                NumSheetCrsExport = customId
            };
            return exporter.CheckDocument(docId);
        }

        private void OnXsdValidateDocumentMessage() {
            XtraMessageBox.Show("Для документов указанного вида возможность проверки по схеме форматно-логического контроля отсутствует.","Форматно-логический контроль", MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        private void OnPrintDocumentMessage() {
            XtraMessageBox.Show("Для документов указанного вида возможность печати отсутствует.", "Печать", MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        /// <summary>
        /// Калькуляция.
        /// </summary>
        private void OnCalculateDoc()
        {
            // isNotBig becomes true only when the user answers No to overwriting manual values. It
            // is passed negated as the third argument of calc.Process.
            bool isNotBig = false;

            // Documents without a DocId skip the solver permission check. When Calc is not allowed
            // the method returns without a message.
            if (!string.IsNullOrWhiteSpace(Rp.DocId))
            {
                bool operAllowed = new SolverRequest().IsOperationAllowedForDocument(Guid.Parse(Rp.DocId), SolvOperation.Calc);
                if (!operAllowed) return;
            }
            

            // Grid, PFR and CRS edits are committed before the active part code and edit flags are
            // read.
            B2BindingContainer.CloseEdit(_report.ReportPar.ReportId);
            PfrCommitEditing();
            CrsCommitEditing(true);

            var rb = (B2ReportBinding) B2BindingContainer.Instance.GetReportBinding(Rp.ReportId);
            // The active part code is captured before the calculation so its tab can be
            // reactivated afterwards.
            string activeDoc = rb.GetActivePartCode();

            // PFR documents skip the overwrite question and go straight to DoRecalc.
            bool pfr = IsPfrDocument();

            if (!pfr)
            {
                var cntx = B2KeyBindingContainer.GetContainer(Rp.ReportId);
                // Because && binds tighter than ||, the question appears when any key binding is
                // edited, or when the report includes big data and edited big-data rows exist in
                // B2_Garbage for this table.
                if (cntx.Bindings.Any(b => b.Value.IsEdited) || _report.ReportPar.IncludeBigData && ExistEditedBigDataCommand.Execute(new Guid(_report.ReportPar.DocId), DbName.B2_Garbage, _report.ReportPar.TableNo))
                {
                    if (XtraMessageBox.Show("Данные, введенные вручную и которые могут быть рассчитаны, стирать и заменять расчетными?", "Вопрос", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                    {
                        isNotBig = true;
                    }
                    else
                    {
                        // Answering Yes clears the edited flags. For big-data reports it also
                        // clears the edited rows in the database and drops every cached row part
                        // for the document.
                        cntx.ClearIsEdited(false);

                        if (_report.ReportPar.IncludeBigData)
                        {
							ClearEditedBigDataCommand.Execute(new Guid(_report.ReportPar.DocId), _report.ReportPar.DbName, _report.ReportPar.TableNo);
                            B2RowsCashContainer.ClearAllPart(_report.ReportPar.ReportId, _report.ReportPar.DocId);
                        }
                    }
                }
            }

            // TurnBeforeProcess returns the previous enabling state, which TurnAfterProcess
            // restores after either calculation path. The NDS dialog cancel below restores it
            // before returning.
            var prevEnabling = _report.TurnBeforeProcess(false);

            // Очистка фильтров крупноразмерных таблиц
            if (Rp.IncludeBigData) B2BindingContainer.ClearBigDataFilter(_report.ReportPar.ReportId);

            // Если необходимо, открыть диалоговое окно для ввода параметров расчета расчетов НДС и КС
            if (Rp.IncludeBigData && TemplateUtils.IsNdsBigData(Rp.DocFormNum))
            {
                // OK runs the NDS calculation with the dialog's choices behind the wait form.
                // Cancel restores the enabling state and returns before the main calculation.
                var dialog = new NDSCalcForm(Rp);
                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    splashScreenManager1.ShowWaitForm();

                    _calc = B2Calculate.GetItem(Rp.ReportId);
                    _calc.NdsCalculate(dialog.GetCheck());

                    if (splashScreenManager1.IsSplashFormVisible)
                        splashScreenManager1.CloseWaitForm();
                }
                else
                {
                    _report.TurnAfterProcess(prevEnabling);
                    return;
                }
            }

            bool flgResult;
            string err_msg = null;

            // err_msg is set only on the PFR path. A failed B2ProcessCalculate therefore always
            // ends in the "interrupted" branch with DontChange, never YesError.
            if (pfr)
            {
                flgResult = _pfrEditorSide.DoRecalc(out err_msg);
            }
            else
            {
                splashScreenManager1.ShowWaitForm();

                var calc = new B2ProcessCalculate(Rp.ReportId, splashScreenManager1);
                flgResult = calc.Process("algorithms", null, !isNotBig);
            }
            // This restores the enabling state returned by TurnBeforeProcess, after either
            // calculation path.
            _report.TurnAfterProcess(prevEnabling);

            B2KeyBindingContainer.GetContainer(Rp.ReportId).IsRefresh();

            // Big-data CRS documents with a correction number above zero call GetCrsBing after the
            // calculation.
            if (Rp.CrsBigData && (Rp.CorrectionNumber > 0))
            {
                GetCrsBing();
            }

            // Tab reactivation is queued here and queued again at the end of the method, so it
            // runs after the message box closes.
            if (activeDoc != null) 
                BeginInvoke(new System.Action(() => rb.ActivateTabForName(activeDoc)));

            // Success normalizes the report binding and sets YesOk. Failure with a message sets
            // YesError, and failure without one sets DontChange. Each branch closes a visible wait
            // form before showing its message box.
            if (flgResult)
            {
                B2BindingContainer.Instance.GetReportBinding(Rp.ReportId).Normalized(false, false);

                SetCalculateStatus(DocCheckStatus.YesOk);

                if (splashScreenManager1.IsSplashFormVisible)
                    splashScreenManager1.CloseWaitForm();

                XtraMessageBox.Show("Расчет документа завершен.", "Расчет документа", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            else
            {
                if (!string.IsNullOrEmpty(err_msg))
                {
                    SetCalculateStatus(DocCheckStatus.YesError);

                    if (splashScreenManager1.IsSplashFormVisible)
                        splashScreenManager1.CloseWaitForm();

                    XtraMessageBox.Show("В процессе расчета документа произошла ошибка:\\r\\n" + err_msg, "Расчет документа", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                else
                {
                    SetCalculateStatus(DocCheckStatus.DontChange);

                    if (splashScreenManager1.IsSplashFormVisible)
                        splashScreenManager1.CloseWaitForm();

                    XtraMessageBox.Show("Процесс расчета документа прерван.", "Расчет документа", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }

            // DocVersion is reloaded only when a DocId exists, mirroring the permission check at
            // the start.
            if (!string.IsNullOrWhiteSpace(Rp.DocId))
            {
                Rp.DocVersion = GetDocTimeStamp.Execute(Guid.Parse(Rp.DocId));
                _report.ReportPar.DocVersion = Rp.DocVersion;
            }
            if (activeDoc != null)
                BeginInvoke(new System.Action(() => rb.ActivateTabForName(activeDoc)));
        }
    }
}
