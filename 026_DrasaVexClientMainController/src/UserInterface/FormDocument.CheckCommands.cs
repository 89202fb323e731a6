/*
 * Runs the document form's check commands: whole-document and single-sheet validation by control
 * ratios, format-logic control of the whole document or of one sheet, hand-off to two external
 * checkers, and the can-execute logic for two Excel import commands. Most runs follow one pattern.
 * They commit pending edits, then bracket the work between _report.TurnBeforeProcess and
 * TurnAfterProcess. They set IsFormBusy and raise CanExecuteChanged so the check commands grey
 * out, and pump the dispatcher so that change is drawn. Found errors are shown in a VerifyUk
 * control docked in the lower panel of splitContainerControl1.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Threading;
using DevExpress.XtraEditors;
using Unity;
using DrasaVex.Client.ExternalComm.Module.Interface.GnivcTester;
using DrasaVex.Client.ExternalComm.Module.Interface.PoPd;
using DrasaVex.Client.Main.Controller.Bindings;
using DrasaVex.Client.Main.Controller.UserInterface.Dialog.SelectRadioGroup;
using DrasaVex.Client.Main.Controller.UserInterface.UserControl;
using DrasaVex.Client.Main.Controller.VerifyKS;
using DrasaVex.Client.Main.Controller.VerifyKS.Process;
using DrasaVex.Client.Main.Controller.VerifyKS.Result;
using DrasaVex.Client.Main.Export;
using DrasaVex.Client.Main.Export.Interfaces;
using DrasaVex.Client.Main.ViewModel;
using DrasaVex.Client.Main.ViewModel.BigData;
using DrasaVex.Client.Main.ViewModel.Enums;
using DrasaVex.Client.Solver;
using DrasaVex.Client.UserInterface;
using DrasaVex.Core;
using DrasaVex.Core.Utils;
using DrasaVex.Domain.DocFormReceiver.Info;
using DrasaVex.Domain.Document.Command;
using DrasaVex.Domain.Enums;
using DrasaVex.Domain.Security;
using Prism.Commands;

using VerResultEnum = DrasaVex.Client.Main.Controller.VerifyKS.Result.B2VerifyProcessResultEnum;

namespace DrasaVex.Client.Main.Controller.UserInterface
{
    public partial class FormDocument : IImportToEditorHost
    {
        /// <summary>
        /// Runs the action on this thread's dispatcher at the given priority and waits for it, as
        /// Dispatcher.Invoke(Action, DispatcherPriority) does (Mono's WindowsBase lacks that overload).
        /// </summary>
        private static void InvokeOnDispatcher(Action action, DispatcherPriority priority)
        {
            // PushFrame starts a nested message loop that keeps dispatching until frame.Continue
            // becomes false, so the caller blocks here while other queued work still runs.
            var frame = new DispatcherFrame();
            Dispatcher.CurrentDispatcher.BeginInvoke(priority, (Action)delegate
            {
                // Clearing Continue in finally ends the nested loop even when the action throws,
                // so the caller is never left stuck in PushFrame.
                try { action(); }
                finally { frame.Continue = false; }
            });
            Dispatcher.PushFrame(frame);
        }

        void OnValidateDocument()
        {
            // The permission check is skipped when DocId is blank; a non-blank DocId that is not a
            // GUID makes Guid.Parse throw here.
            if (!string.IsNullOrWhiteSpace(_report.ReportPar.DocId) && !new SolverRequest().IsOperationAllowedForDocument(Guid.Parse(_report.ReportPar.DocId), SolvOperation.ValidateCrs))
            {
                return;
            }

            // Closing the editor and committing both editors first ensures that cell values still
            // being typed are part of what gets verified.
            B2BindingContainer.CloseEdit(_report.ReportPar.ReportId);

            PfrCommitEditing();
            CrsCommitEditing(true);

            OpenClosePanel(true);
            // The step token returned here must reach TurnAfterProcess; the outer finally
            // guarantees that, even on the early return from the dialog below.
            var step = _report.TurnBeforeProcess(false);
            try
            {
                var report = (B2ReportBinding)B2BindingContainer.Instance.GetReportBinding(Rp.ReportId);
                // The active part is saved so it can be reactivated after the results panel is
                // built, but only when no CRS errors were found.
                var part = report.ActivePart;

                if (_pfrEditorSide != null)
                {
                    // Clears the previous run's marks so stale errors are not shown while the new
                    // check runs.
                    _pfrEditorSide.SetVerifyResult(null);
                }

                if (Rp.IncludeBigData)
                {
                    B2BindingContainer.ClearBigDataLogErr(_report.ReportPar.ReportId);
                    B2BindingContainer.ClearBigDataFilter(_report.ReportPar.ReportId);
                }

                bool modeCrs = true;
                // The choice is only offered for big-data CRS documents with a correction number
                // above zero; every other document checks in mode true.
                if (Rp.CrsBigData && Rp.CorrectionNumber > 0)
                {
                    var list = new List<string> { "Проверять только подлежащие передаче счета", "Проверять все счета" };
                    var formSelectRadioGroup = new SelectRadioGroup("Проверка документа", list, 0);
                    if (formSelectRadioGroup.ShowDialog() == DialogResult.OK)
                    {
                        // Option index 1 maps to true and index 0 to false; for example, the
                        // default selection 0 runs the check with modeCrs false.
                        modeCrs = formSelectRadioGroup.GetResult() == 1 ? true : false;
                    }
                    else
                    {
                        // Cancelling the dialog aborts the whole check; TurnAfterProcess still
                        // runs in the outer finally.
                        return;
                    }
                }

                // Both statuses are captured before verification and written back on success, so
                // whatever the run or SetValidateStatus changed in them is discarded and only the
                // validation status persists.
                var calcStatus = Report.CalcStatus;
                var xsdCheckStatus = Report.XsdCheckStatus;

                B2VerProcessResult rez = null;
                // The delegate runs under a progress indicator and assigns rez; the code below
                // reads rez as non-null afterwards.
                ProgressManager.Execute(delegate(IProgressBlock status)
                {
                    rez = new B2VerifyProcess().Process(false, null, Rp, status, modeCrs);
                }, "Проверка по контрольным соотношениям ...", null, true);

                if (Rp.CrsBigData)
                {
                    var grdCrs = GetCrsBing();
                    if (grdCrs != null)
                    {
                        if (rez.CrsErrors != null && rez.CrsErrors.Count > 0)
                        {
                            // One sheet number is passed per error, without removing duplicates;
                            // errors on sheets 2, 2 and 5 give the list [2, 2, 5].
                            grdCrs.SetErrrorSheet(rez.CrsErrors.Select(s => s.Sheet).ToList());
                        }
                        else
                        {
                            // An empty list clears any error marks left from an earlier run.
                            grdCrs.SetErrrorSheet(new List<int>());
                        }
                    }
                }

                // On Ok the status and document version are refreshed. Ok with no errors at all
                // ends here with a message; Ok with errors falls through to the results panel
                // below.
                if (rez.Rez == VerResultEnum.Ok)
                {
                    SetValidateStatus(rez);
                    Report.CalcStatus = calcStatus;
                    Report.XsdCheckStatus = xsdCheckStatus;

                    // The chained assignment stores the same freshly read timestamp in both
                    // ReportPar and Rp so the two stay equal.
                    _report.ReportPar.DocVersion = Rp.DocVersion = GetDocTimeStamp.Execute(Guid.Parse(Rp.DocId));
                    if (rez.AllErrorCount == 0)
                    {
                        OpenClosePanel(true);
                        OiDialogs.GreenInfoMsgBox("Проверка документа по контрольным соотношениям завершена. Ошибок и предупреждений не обнаружено.", "Проверка документа по контрольным соотношениям");
                        return;
                    }
                }

                // A result that is not Ok and has zero errors reaches neither branch, so nothing
                // is shown to the user.
                if (rez.AllErrorCount > 0)
                {
                    OpenClosePanel(false);
                    SetValidateStatus(rez);

                    if (_pfrEditorSide != null)
                    {
                        _pfrEditorSide.SetVerifyResult(rez);
                    }

                    var oldCursor = Cursor.Current;
                    Cursor = Cursors.WaitCursor;

                    try
                    {
                        // XsdValidateDocCanExecute checks _isFormBusy, so raising
                        // CanExecuteChanged now disables the validation commands while the panel
                        // is rebuilt.
                        IsFormBusy = true;
                        XsdValidateDocCommand.RaiseCanExecuteChanged();
                        ValidateDocumentCommand.RaiseCanExecuteChanged();
                        // The empty action at Background priority lets queued higher-priority
                        // work, such as the command state change, be processed before continuing.
                        InvokeOnDispatcher(delegate { }, DispatcherPriority.Background);

                        // Handlers on the old bottom controls are detached before Clear so they
                        // stop reacting once removed.
                        DetachBottomControlsFromEvents();
                        var ucr = new VerifyUk(rez, Rp, false) { Dock = DockStyle.Fill };
                        splitContainerControl1.Panel2.Controls.Clear();
                        splitContainerControl1.Panel2.Controls.Add(ucr);

                        splitContainerControl1.PanelVisibility = SplitPanelVisibility.Both;
                        ucr.PfrErrorClick += VerifyUk_PfrErrorClick;

                        var heightForm = ClientSize.Height;
                        // The splitter is placed at 60% of the client height divided by the DPI
                        // factor; a height of 1000 gives 600 at factor 1.0 and 400 at factor 1.5.
                        // Convert.ToInt16 rounds to the nearest whole value.
                        var bodtom = Convert.ToInt16((heightForm * (0.6 / B2LocalContext.Dpi)));
                        splitContainerControl1.SplitterPosition = bodtom;
                        splitContainerControl1.Panel2MinSize = 150;

                        // Refreshing and pumping messages makes the new results panel paint before
                        // the busy state is lifted in finally.
                        ForceRefresh();
                        Application.DoEvents();
                    }
                    finally
                    {
                        Cursor = oldCursor;
                        // When CRS errors exist, the saved part is not reactivated and the active
                        // part is left as it is.
                        if (rez.CrsErrors == null || rez.CrsErrors.Count == 0)
                        {
                            report.ActivateExistingReportPart(part);
                        }
                        IsFormBusy = false;
                        // The commands are re-queried only after IsFormBusy is false, so they
                        // become enabled again.
                        InvokeOnDispatcher(delegate
                        {
                            XsdValidateDocCommand.RaiseCanExecuteChanged();
                            ValidateDocumentCommand.RaiseCanExecuteChanged();
                        }, DispatcherPriority.Background);
                    }
                }
            }
            finally
            {
                _report.TurnAfterProcess(step, false);
            }
        }

        /// <summary>
        /// Checks only the CRS sheet that has focus, starting from the focused row, and collects
        /// its errors into a fresh result object instead of running the full verification process.
        /// </summary>
        void OnSheetValidateDocument()
        {
            var gridCrsUc = B2BindingContainer.Instance.GetBindingForCrsUc(Rp.ReportId, true);
            var bindParent = (B2ReportBinding)B2BindingContainer.Instance.GetReportBinding(Rp.ReportId);
            // The command does nothing unless the active part is a CRS part.
            if (!(bindParent.ActivePart is B2CrsPart)) return;

            // Sheets excluded from the report can still be checked, but only after the user
            // confirms.
            if (gridCrsUc.IsExcludedSheet())
            {
                if (!OiDialogs.YesNoMsgBox("Данный лист исключен из отчета и не будут выгружен. Всё равно выполнить проверку?", "Проверка листа документа",
                                          MessageBoxDefaultButton.Button1))
                {
                    return;
                }
            }

            // The wait form stays up for the whole check and is disposed in the outer finally on
            // every path.
            var rw = WaitFormManager.Show(" ... Идет проверка листа по контрольным соотношениям");
            try
            {

                var grdCrs = GetCrsBing();
                B2BindingContainer.CloseEdit(_report.ReportPar.ReportId);
                PfrCommitEditing();
                CrsCommitEditing(false);


                OpenClosePanel(true);
                var step = _report.TurnBeforeProcess(false);
                try
                {
                    var report = (B2ReportBinding)B2BindingContainer.Instance.GetReportBinding(Rp.ReportId);
                    var part = report.ActivePart;

                    // Error row ids from earlier runs are cleared on every big-data grid of this
                    // report, not just the focused one.
                    foreach (var binding in B2BindingContainer.Instance.Bindings.Where(b => b.ReportId == _report.ReportPar.ReportId && b.B2ControlType == ControlTypeEnum.BigDataGrid))
                    {
                        ((B2BigGridBinding)binding).ClearErrRowId();
                    }

                    int? rowid = grdCrs.GetFocusedRowId();
                    string sheetName = grdCrs.GetCurrentSheetName();
                    int sheetNum = grdCrs.GetFocusedSheetNum();
                    var vr = new B2VerProcessResult();
                    // A null focused row id is passed as row 0.
                    new B2VerifyCrsProcess(true, _report.ReportPar).StartProcessForOneSheet(vr.CrsErrors, rowid ?? 0, sheetName, sheetNum);

                    if (vr.CrsErrors.Any())
                    {
                        grdCrs.SetErrrorSheet(vr.CrsErrors.Select(s => s.Sheet).ToList());
                    }
                    else
                    {
                        grdCrs.SetErrrorSheet(new List<int>());
                    }
                    if (vr.CrsErrors.Count == 0)
                    {
                        OpenClosePanel(true);
                        // The wait form is closed before the success message so it does not stay
                        // over the message box.
                        rw.Dispose();
                        OiDialogs.GreenInfoMsgBox("Проверка текущего листа документа по контрольным соотношениям завершена. Ошибок и предупреждений не обнаружено.", "Проверка листа документа");
                    }
                    else
                    {
                        OpenClosePanel(false);

                        // Unlike the full check, there is no Ok branch here; any error count above
                        // zero goes straight to the results panel.
                        SetValidateStatus(vr);

                        var oldCursor = Cursor.Current;
                        Cursor = Cursors.WaitCursor;

                        try
                        {
                            IsFormBusy = true;
                            XsdValidateDocCommand.RaiseCanExecuteChanged();
                            ValidateDocumentCommand.RaiseCanExecuteChanged();
                            InvokeOnDispatcher(delegate { }, DispatcherPriority.Background);

                            DetachBottomControlsFromEvents();
                            var ucr = new VerifyUk(vr, Rp, false) { Dock = DockStyle.Fill };
                            splitContainerControl1.Panel2.Controls.Clear();
                            splitContainerControl1.Panel2.Controls.Add(ucr);
                            splitContainerControl1.PanelVisibility = SplitPanelVisibility.Both;


                            var heightForm = ClientSize.Height;
                            var bodtom = Convert.ToInt16((heightForm * (0.6 / B2LocalContext.Dpi)));
                            splitContainerControl1.SplitterPosition = bodtom;
                            splitContainerControl1.Panel2MinSize = 150;

                            ForceRefresh();
                            Application.DoEvents();
                        }
                        finally
                        {
                            IsFormBusy = false;
                            Cursor = oldCursor;
                            InvokeOnDispatcher(delegate
                            {
                                XsdValidateDocCommand.RaiseCanExecuteChanged();
                                ValidateDocumentCommand.RaiseCanExecuteChanged();
                            }, DispatcherPriority.Background);
                            // As in the full check, the saved part is reactivated only when the
                            // sheet produced no CRS errors.
                            if (vr.CrsErrors == null || vr.CrsErrors.Count == 0)
                            {
                                report.ActivateExistingReportPart(part);
                            }
                        }
                    }
                }
                finally
                {
                    _report.TurnAfterProcess(step, false);
                }
            }
            finally
            {
                if (rw != null)
                {
                    rw.Dispose();
                }
            }
        }

        /// <summary>
        /// Runs format-logic control starting from the focused row of the current CRS sheet, after
        /// clearing the error and colour marks left from earlier checks.
        /// </summary>
        void OnSheetXsdValidateDocument()
        {
            var gridCrsUc = B2BindingContainer.Instance.GetBindingForCrsUc(Rp.ReportId, true);
            var bindParent = (B2ReportBinding)B2BindingContainer.Instance.GetReportBinding(Rp.ReportId);
            if (!(bindParent.ActivePart is B2CrsPart)) return;

            if (gridCrsUc.IsExcludedSheet())
            {
                if (!OiDialogs.YesNoMsgBox("Данный лист исключен из отчета и не будут выгружен. Всё равно выполнить контроль?", "Форматно-логический контроль листа документа",
                                          MessageBoxDefaultButton.Button1))
                {
                    return;
                }
            }

            var grdCrs = GetCrsBing();
            if (grdCrs != null)
            {
                // Error-sheet marks, sheet colouring and painted cells are all cleared first so
                // only marks from this run remain.
                grdCrs.SetErrrorSheet(new List<int>());
                grdCrs.ClearColorSheet(true);
            }
            ClearCrsPaintCell();


            // Here the step and the active part are taken before the try block, and in finally the
            // tab for that part is reactivated whether the control succeeded or threw.
            var step = _report.TurnBeforeProcess(false);
            var report = (B2ReportBinding)B2BindingContainer.Instance.GetReportBinding(Rp.ReportId);
            var part = report.ActivePart;
            try
            {
                IsFormBusy = true;
                XsdValidateDocCommand.RaiseCanExecuteChanged();
                ValidateDocumentCommand.RaiseCanExecuteChanged();
                InvokeOnDispatcher(delegate { }, DispatcherPriority.Background);

                // The focused row id is handed to OnXsdValidateDocument as the starting point of
                // the control.
                OnXsdValidateDocument(grdCrs.GetFocusedRowId());
            }
            finally
            {
                IsFormBusy = false;
                InvokeOnDispatcher(delegate
                {
                    XsdValidateDocCommand.RaiseCanExecuteChanged();
                    ValidateDocumentCommand.RaiseCanExecuteChanged();
                }, DispatcherPriority.Background);
                report.ActivateTabForName(part);
                _report.TurnAfterProcess(step, false);
            }
        }


        /// <summary>
        /// The command is created once and cached, so the RaiseCanExecuteChanged calls in this
        /// class reach the same instance the UI is bound to.
        /// </summary>
        public DelegateCommand XsdValidateDocCommand
        {
            get { return _xsdValidateDocCommand ?? (_xsdValidateDocCommand = new DelegateCommand(OnXsdValidateDoc, XsdValidateDocCanExecute)); }
        }

        bool XsdValidateDocCanExecute()
        {
            var status = (DocumentStatus)Rp.Status;
            // Allowed only in the InProgress, DocSign, Accepted or Ready status, for a document
            // that is not key-only and not in test mode, that the exporter can check, and while
            // the form is not busy.
            return ((status == DocumentStatus.InProgress) || (status == DocumentStatus.DocSign) || (status == DocumentStatus.Accepted) ||
                    (status == DocumentStatus.Ready)) && (!Rp.OnlyKeys) && Exporter.CanCheckDocument(Rp.DocFormNum) && (!Rp.IsTestMode) && (!_isFormBusy);
        }

        void OnXsdValidateDoc()
        {
            // Same permission check as the control-ratio validation, but for the format-logic
            // control operation.
            if (!string.IsNullOrWhiteSpace(_report.ReportPar.DocId) && !new SolverRequest().IsOperationAllowedForDocument(Guid.Parse(_report.ReportPar.DocId), SolvOperation.FormatLogicControl))
            {
                return;
            }

            // Grid marks are cleared only for big-data CRS documents, while painted CRS cells are
            // cleared in every case.
            if (Rp.CrsBigData)
            {
                var grdCrs = GetCrsBing();
                if (grdCrs != null)
                {
                    grdCrs.SetErrrorSheet(new List<int>());
                    grdCrs.ClearColorSheet(true);
                }
            }

            ClearCrsPaintCell();

            var step = _report.TurnBeforeProcess(false);
            var report = (B2ReportBinding)B2BindingContainer.Instance.GetReportBinding(Rp.ReportId);
            var part = report.ActivePart;

            try
            {
                IsFormBusy = true;
                XsdValidateDocCommand.RaiseCanExecuteChanged();
                ValidateDocumentCommand.RaiseCanExecuteChanged();
                InvokeOnDispatcher(delegate { }, DispatcherPriority.Background);

                OnXsdValidateDocument();
            }
            catch (Exception exception)
            {
                _logger.Error(exception, "Ошибка форматно-логического контроля");
                OiDialogs.ErrorMsgBox("Ошибка форматно-логического контроля. Отправьте разработчикам отчёт о работе программы.", "Форматно-логический контроль");
            }
            finally
            {
                IsFormBusy = false;
                InvokeOnDispatcher(delegate
                {
                    XsdValidateDocCommand.RaiseCanExecuteChanged();
                    ValidateDocumentCommand.RaiseCanExecuteChanged();
                }, DispatcherPriority.Background);

                report.ActivateTabForName(part);
                _report.TurnAfterProcess(step, false);
            }
        }

        public DelegateCommand CheckByPoPdCommand
        {
            get { return _checkByPoPdCommand ?? (_checkByPoPdCommand = new DelegateCommand(OnCheckByPoPd, CheckByPoPdCanExecute)); }
        }

        public DelegateCommand CheckByGnivcTesterCommand
        {
            get { return _checkByGnivcTesterCommand ?? (_checkByGnivcTesterCommand = new DelegateCommand(OnCheckByGnivcTester, CheckByGnivcTesterCanExecute)); }
        }

        /// <summary>
        /// Enabled only when the tester is installed locally, the document is not key-only, and the
        /// receiving agency, compared in upper case, matches the fixed value.
        /// </summary>
        bool CheckByGnivcTesterCanExecute()
        {
            // Guid.Parse throws if DocTypeId is not a valid GUID, which would surface from the
            // can-execute query.
            string agency = DocFormReceiverInfoDict.GetAgency(Rp.DocFormId, Rp.ReportStreamType, Guid.Parse(Rp.DocTypeId), Rp.PeriodEnd);
            return Csla.ApplicationContext.LocalContext.GetGnivcTesterInstalled() && !Rp.OnlyKeys && agency.ToUpper() == "ФНС";
        }

        void OnCheckByGnivcTester()
        {
            try
            {
                B2BindingContainer.CloseEdit(_report.ReportPar.ReportId);

                // The tester is given the document id, so unsaved changes must be saved first;
                // choosing Cancel aborts without saving.
                if (Report.IsDirty)
                {
                    if (XtraMessageBox.Show("Для выполнения этого действия необходимо сохранить документ, так как он был изменен. Сохранить и продолжить?", "Проверка программой ГНИВЦ Tester", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.Cancel)
                    {
                        return;
                    }
                    Report.SaveReport(false, false, false, false, true);
                }
                // The tester is resolved from the Unity container on each call; resolution or
                // tester failures fall into the catch below, which logs them and shows the
                // exception message.
                var tester = _container.Resolve<IGnivcTester>();
                tester.CallTester(Guid.Parse(Rp.DocId));
            }
            catch (Exception exception)
            {
                _logger.Error(exception, "Ошибка при проверке документа программой ГНИВЦ Tester.");
                XtraMessageBox.Show("Ошибка при проверке документа программой ГНИВЦ Tester.\n\n" + exception.Message, "Проверка документа посредством ГНИВЦ Tester", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Enabled for documents that are not key-only and whose form number is accepted by
        /// TemplateUtils.IsPoPdCheckableForm.
        /// </summary>
        [SuppressMessage("ReSharper", "UnusedMember.Local")]
        bool CheckByPoPdCanExecute()
        {
            return !Rp.OnlyKeys && TemplateUtils.IsPoPdCheckableForm(Rp.DocFormNum);
        }

        [SuppressMessage("ReSharper", "UnusedMember.Local")]
        void OnCheckByPoPd()
        {
            try
            {
                // An empty, unparseable or all-empty document id ends the command silently, with
                // no message to the user.
                if (String.IsNullOrEmpty(Rp.DocId))
                {
                    return;
                }
                Guid docId;
                if (!Guid.TryParse(Rp.DocId, out docId))
                {
                    return;
                }
                if (docId != Guid.Empty)
                {
                    var popd = _container.Resolve<IPoPdChecker>();
                    popd.ValidateDocAndShowResult(docId);
                }
            }
            catch (Exception exception)
            {
                _logger.Error(exception, "Ошибка при проверке документа посредством ПО ПД.");
                XtraMessageBox.Show("Ошибка при проверке документа посредством ПО ПД.\n\n" + exception.Message, "Проверка документа посредством ПО ПД", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }


        public DelegateCommand ImportExcelCommand
        {
            get { return _importExcelCommand ?? (_importExcelCommand = new DelegateCommand(OnImportExcel, ImportExcelCanExecute)); }
        }

        /// <summary>
        /// Besides returning a value, this call drives the menu state: it is first reset with empty
        /// arguments, then set again for the current report, part and read-only flag.
        /// </summary>
        bool ImportExcelCanExecute()
        {
            Menu_Lib.call_menu_set("", "", false, "", false);
            var report = (B2ReportBinding)B2BindingContainer.Instance.GetReportBinding(Rp.ReportId);
            if (report == null) return false;
            if (report.IsPfrReport) return false;

            var part = report.ActivePart;
            if (part == null) return false;

            string key = "";
            // The key depends on the part type: a big part uses its Code, while report and CRS
            // parts use their KeyTemplate; any other part keeps an empty key.
            if (part is B2ReportBigPart)
                key = ((B2ReportBigPart)part).Code;
            if (part is B2ReportPart)
                key = ((B2ReportPart)part).KeyTemplate;
            if (part is B2CrsPart)
                key = ((B2CrsPart)part).KeyTemplate;
            var menuCanExec = Menu_Lib.call_menu_set(Rp.DocId, Rp.DocFormNum, part is B2ReportBigPart, key, Rp.Readonly);


            // Forms listed in importExcelTemplate are always disabled here, even though the menu
            // state has already been set above; int.Parse throws if DocFormNum is not numeric.
            if (importExcelTemplate.ContainsKey(int.Parse(Rp.DocFormNum)))
                return false;

            return menuCanExec;
        }


        public DelegateCommand ImportCrsAmountExcelCommand
        {
            get { return _importCrsAmountExcelCommand ?? (_importCrsAmountExcelCommand = new DelegateCommand(OnImportCrsAmountExcel, ImportCrsAmountExcelCanExecute)); }
        }

        /// <summary>
        /// Sets the menu state the same way as ImportExcelCanExecute but ignores its result, so it
        /// returns true whenever a non-PFR report with an active part exists.
        /// </summary>
        bool ImportCrsAmountExcelCanExecute()
        {
            Menu_Lib.call_menu_set("", "", false, "", false);
            var report = (B2ReportBinding)B2BindingContainer.Instance.GetReportBinding(Rp.ReportId);
            if (report == null) return false;
            if (report.IsPfrReport) return false;

            var part = report.ActivePart;
            if (part == null) return false;

            // Big parts get no key here, even though the big-part flag is still passed as true
            // below.
            string key = "";
            if (part is B2ReportPart)
                key = ((B2ReportPart)part).KeyTemplate;
            if (part is B2CrsPart)
                key = ((B2CrsPart)part).KeyTemplate;
            Menu_Lib.call_menu_set(Rp.DocId, Rp.DocFormNum, part is B2ReportBigPart, key, Rp.Readonly);
            return true;
        }
    }
}
