/*
 * Connects the document form to its commands, application events and lifecycle. Command
 * availability is mirrored onto bar items, and aggregator events for status messages, search
 * results and floating-document key presses are handled only when they carry this form's report
 * id. Load subscribes the key handler and restores the fill-data options. Shown fills the status
 * bar and caption, activates the first tab, builds menus and notifies the PFR editor side. Closing
 * commits PFR and CRS edits and may offer to save. Closed tears down menus, logs unsaved changes,
 * clears the cached report, detaches handlers, unlocks the document and stores the options.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraPrinting;
using DevExpress.XtraSplashScreen;
using DevExpress.XtraTreeList.Localization;
using CommonServiceLocator;
using Unity;
using NLog;
using Prism.Commands;
using Prism.Events;
using DrasaVex.Client.Desktop.Module.Interface;
using DrasaVex.Client.Desktop.Module.Interface.LocalSettings;
using DrasaVex.Client.Interface.Pfr;
using DrasaVex.Client.Main.Common;
using DrasaVex.Client.Main.Controller.Bindings;
using DrasaVex.Client.Main.Controller.Event;
using DrasaVex.Client.Main.Controller.ReportContext;
using DrasaVex.Client.Main.Controller.StandardReport;
using DrasaVex.Client.Main.Controller.UserInterface.SpecialForm;
using DrasaVex.Client.Main.Export.Interfaces;
using DrasaVex.Client.Main.Module.Interface;
using DrasaVex.Client.Main.Module.Interface.CompositeCommands;
using DrasaVex.Client.Main.Module.Interface.DocEditor;
using DrasaVex.Client.Main.ViewModel;
using DrasaVex.Client.Main.ViewModel.Interfaces;
using DrasaVex.Core.Utils;
using DrasaVex.Domain;
using DrasaVex.Domain.Document;
using DrasaVex.Domain.Document.Command;
using DrasaVex.Domain.DocumentLock.Command;
using DrasaVex.Domain.Enums;
using DrasaVex.Domain.EventLog;
using DrasaVex.Client.Interface;

namespace DrasaVex.Client.Main.Controller.UserInterface
{
    /// <summary>
    /// Класс формы документ.
    /// </summary>
    public partial class FormDocument : XtraForm, IImportToEditorHost, IFormDocument, IFormDocument2
    {
        #region Обработчики событий команд

        /// <summary>
        /// Each CanExecuteChanged handler in this region copies its command's CanExecute(null) into
        /// one bar item's Enabled flag, so the button follows the command without polling. All of
        /// them are detached in UnsubscribeFromCanExecuteChanged when the form closes.
        /// </summary>
        private void MoveDataCommandOnCanExecuteChanged(object sender, EventArgs eventArgs)
        {
            biMoveDocumentData.Enabled = DocumentCommands.MoveDataCommand.CanExecute(null);
        }

        private void MoveUtochDataCommandOnCanExecuteChanged(object sender, EventArgs eventArgs)
        {
            biMoveUtochDocumentData.Enabled = DocumentCommands.MoveUtochDataCommand.CanExecute(null);
        }

        private void XsdValidateCommandOnCanExecuteChanged(object sender, EventArgs eventArgs)
        {
            biXsdValidateDocument.Enabled = DocumentCommands.XsdValidateCommand.CanExecute(null);
        }

        private void ValidateCommandOnCanExecuteChanged(object sender, EventArgs eventArgs)
        {
            biValidateDocument.Enabled = DocumentCommands.ValidateCommand.CanExecute(null);
        }

        private void SheetValidateCommandOnCanExecuteChanged(object sender, EventArgs eventArgs)
        {
            
        }

        private void SheetXsdValidateCommandOnCanExecuteChanged(object sender, EventArgs eventArgs)
        {
            
        }

        private void CalculateCommandOnCanExecuteChanged(object sender, EventArgs eventArgs)
        {
            biCalculateDocument.Enabled = DocumentCommands.CalculateCommand.CanExecute(null);
        }

        private void PrintCommandOnCanExecuteChanged(object sender, EventArgs eventArgs)
        {
            biPrintDocument.Enabled = DocumentCommands.PrintCommand.CanExecute(null);
        }

        private void SaveCommandOnCanExecuteChanged(object sender, EventArgs eventArgs)
        {
            biSaveDocument.Enabled = DocumentCommands.SaveCommand.CanExecute(null);
        }

        /// <summary>
        /// Выгрузка в XML
        /// </summary>
        private void PilotExportToXmlOnCanExecuteChanged(object sender, EventArgs eventArgs)
        {
            // The pilot XML export command follows the same pattern and drives the biTestXml item
            // rather than an item named after the command.
            biTestXml.Enabled = DocumentCommands.PilotExportToXmlCommand.CanExecute(null);
        }

        #endregion

        #region Методы

        #region Открытие/Закрытие

        /// <summary>
        /// Закрыть
        /// </summary>
        public void ForceClose()
        {
            // This flag makes FormDocument_FormClosing return right after committing PFR and CRS
            // edits, so Close below finishes without the unsaved-changes prompt.
            _isForceClose = true;

            Close();
        }

        #endregion

        #region События

        /// <summary>
        /// Reload report from db
        /// </summary>
        void IImportToEditorHost.ReloadDocumentNeeded()
        {
            // The version is refreshed from the database timestamp before the cached report is
            // cleared, so the parameters passed to LoadReportFromDb carry the current version.
            _report.ReportPar.DocVersion = GetDocTimeStamp.Execute(Guid.Parse(_report.ReportPar.DocId));
            B2StandardReport.ClearReport(Rp.ReportId);
            _report.IsPrecalc = false;
            // The wait form is created without an owner and shown only for the load. The finally
            // block closes it only if it is still visible, so an exception in loading or
            // BeforeShow does not leave it on screen.
            var waitForm = new SplashScreenManager(null, typeof(WaitDataLoadForm), false, false);
            try
            {
                waitForm.ShowWaitForm();
                _report = B2DocumentManager.LoadReportFromDb(waitForm, _report.ReportPar);
                // Rp is repointed at the reloaded report's parameters because the binding lookup
                // below and other members read Rp rather than _report.
                Rp = _report.ReportPar;
                BeforeShow();
            }
            finally
            {
                if (waitForm.IsSplashFormVisible)
                {
                    waitForm.CloseWaitForm();
                }
            }
            // Freshly loaded data is marked clean so it does not trigger the save prompt on close.
            // The timestamp is then read again so the stored version matches the database after
            // the reload.
            _report.ClearDirtyFlag();
            _report.ReportPar.DocVersion = GetDocTimeStamp.Execute(Guid.Parse(_report.ReportPar.DocId));

            // The binding's list names are refreshed after the reload. If no part is active, the
            // first tab is activated so the editor still shows a sheet.
            var reportBinding = (B2ReportBinding) B2BindingContainer.Instance.GetReportBinding(Rp.ReportId);
            reportBinding.UpdateListName();
            if (reportBinding.ActivePart == null)
            {
                reportBinding.ActivateFirstTab();
            }
        }

        /// <summary>
        /// Сохранить документ перед режимом сравнения
        /// </summary>
        /// <returns></returns>
        bool IImportToEditorHost.SaveUnsavedBeforeOperationNeeded()
        {
            // Returns whatever SaveDocumentBeforeAction reports; false tells the import host not
            // to start the operation.
            if (!SaveDocumentBeforeAction())
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Коммитит изменения в ПФР
        /// </summary>
        public void PfrCommitEditing()
        {
            // The PFR editor side exists only for some documents; when it is null there is nothing
            // to commit.
            if (_pfrEditorSide != null)
            {
                _pfrEditorSide.CommitEditing();
            }
        }

        /// <summary>
        /// Коммитит изменения в CRS-BigData
        /// </summary>
        public void CrsCommitEditing(bool isAsynch = true)
        {
            // Only CRS-BigData reports have a CRS binding, and the binding may still be absent.
            // isAsynch is passed straight to SaveCurrentAccount: the closing handler uses true,
            // while FormClosed saves synchronously by calling the binding itself.
            if (Report.ReportPar.CrsBigData)
            {
                var crsBinding = B2BindingContainer.Instance.GetBindingForCrsUc(Report.ReportId);
                if (crsBinding != null)
                {
                    crsBinding.SaveCurrentAccount(isAsynch);
                }
            }
        }

        /// <summary>
        /// меняем статусное сообщение на форме
        /// </summary>
        /// <param name="eventArgs"></param>
        private void ChangeMessageText(B2StatusBarMessageEventArgs eventArgs)
        {
            // Status messages are published for every open document, so messages for other reports
            // are ignored by comparing ids as strings.
            if (eventArgs.ReportId.ToString() != _report.ReportPar.ReportId)
            {
                return;
            }

            // The text is replaced when it is non-blank or when NotClear is false. For example, an
            // empty Text with NotClear true keeps the old caption, but the colour below still
            // changes.
            if (!string.IsNullOrWhiteSpace(eventArgs.Text) || !eventArgs.NotClear)
            {
                barStaticItem3.Caption = eventArgs.Text;
            }
            barStaticItem3.ItemAppearance.Normal.ForeColor = eventArgs.TextColor;
            // A null DocumentUnit keeps the current unit caption, while the filter caption and
            // colour are always overwritten.
            if (eventArgs.DocumentUnit != null)
            {
                sbiDocumentUnit.Caption = eventArgs.DocumentUnit;
            }

            barFilter.Caption = (eventArgs.TextFilter);
            barFilter.ItemAppearance.Normal.ForeColor = eventArgs.TextFilterColor;
        }

        /// <summary>
        /// Обработчик события окончания поиска по отчету.
        /// </summary>
        /// <param name="e">Параметры события.</param>
        private void B2SearchInReportPartCompleteEventHandler(B2SearchInReportPartCompleteEventArgs e)
        {
            // Если поиск не удался - информируем об этом.
            if (e.Settings == FindSettings && !e.Settings.Accomplished)
            {
                // The message is shown only when the completed search used this form's
                // FindSettings and did not succeed, so searches started from other documents are
                // ignored.
                XtraMessageBox.Show(String.Format("Не удалось найти: \"{0}\".", e.Settings.Query), "Найти",
                                    MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        /// <summary>
        /// FormShown.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="EventArgs" /> instance containing the event data.</param>
        private void FormDocument_Shown(object sender, EventArgs e)
        {
            // Any failure while showing is logged and then rethrown, so the error is recorded but
            // still propagates to the caller.
            try
            {
                SetStatusBar();
                SetFormText();
                if (_mainMenuForm != null)
                {
                    // The main menu form is told which report is active so its commands act on
                    // this document.
                    _mainMenuForm.ActiveReport = _report;
                }
                if (_report.Instance != null)
                {
                    // The binding is looked up by instance id and its first tab is activated, so
                    // the form opens on a sheet.
                    var binding = (B2ReportBinding)B2BindingContainer.Instance.GetBinding(_report.Instance.Id, _report.Instance);
                    binding.ActivateFirstTab();
                }

                CreateDocumentDependentMenus();

                if (_pfrEditorSide != null)
                {
                    // OnFormOpen runs before OnFormActivated, and only after the menus are
                    // created.
                    _pfrEditorSide.OnFormOpen();
                    _pfrEditorSide.OnFormActivated();
                }
            }
            catch (Exception exception)
            {
                _logger.Error(exception, "Ошибка при открытии формы");
                throw;
            }
        }

        private void SetStatusBar()
        {
            // The KPP comes from the report stream delivery first and falls back to the taxpayer's
            // KPP. The caption is "INN - KPP" when a KPP exists, e.g. "123 - 456", otherwise just
            // the INN.
            var payerKpp = ReportContext.ReportContext.Instance.GetReportStreamDeliveryKpp(_report.Instance.Id);
            if (string.IsNullOrEmpty(payerKpp))
            {
                payerKpp = ReportContext.ReportContext.Instance.GetTaxPayerKpp(_report.Instance.Id);
            }
            if (!string.IsNullOrEmpty(payerKpp))
            {
                sbiTaxPayerInnKpp.Caption = string.Format("{0} - {1}", ReportContext.ReportContext.Instance.GetTaxPayerInn(_report.Instance.Id),
                    payerKpp);
            }
            else
            {
                sbiTaxPayerInnKpp.Caption = string.Format("{0}", ReportContext.ReportContext.Instance.GetTaxPayerInn(_report.Instance.Id));
            }

            //Название НП
            sbiTaxPayerName.Caption = ReportContext.ReportContext.Instance.GetTaxPayerShortName(_report.Instance.Id);

            //Код НО
            var stateAgencyOfficeCode = ReportContext.ReportContext.Instance.GetStateAgencyOfficeCode2(_report.Instance.Id);
            // The second office-code getter is preferred. The first getter is used when that
            // result is empty or the report has no stream type.
            if (string.IsNullOrEmpty(stateAgencyOfficeCode) || Rp.ReportStreamType == ReportStreamType.None)
            {
                stateAgencyOfficeCode = ReportContext.ReportContext.Instance.GetStateAgencyOfficeCode(_report.Instance.Id);
            }
            // Either of these two values produces an empty caption. Trim is applied only to the
            // second comparison, so "Empty" must match exactly.
            sbiStateAgencyOffice.Caption = stateAgencyOfficeCode == "Empty" || stateAgencyOfficeCode.Trim() == "0B2B" ? string.Empty : stateAgencyOfficeCode;
        }

        private void FormDocument_Load(object sender, EventArgs e)
        {
            // Key presses in floating documents arrive as an aggregator event shared by all open
            // documents; the handler filters them by report id.
            EventAggregator eventAggregator = ServiceLocator.Current.GetInstance<EventAggregator>();

            var keyDownEvent = eventAggregator.GetEvent<B2KeyDownInFloatDocEvent>();
            keyDownEvent.Subscribe(B2KeyDownInFloatDocEventHandler);

            
            //Временнное решение, когда делают спецприглашения и они приходят с печтной формой,
            //когда их открывают, пользователь может забрать очистить их полностью
            //и дать ответ. Локально очистив сохранять документ не будет.
            if (Rp.Readonly || _report.Instance.IsPfrReport)
            {
                biClear.Enabled = false;
            }
            // Each pair of check items is driven by one stored boolean, with the second item set
            // to its negation. FormDocument_FormClosed writes back only ciIncludeCalc and
            // ciHorizontal.
            ciIncludeCalc.Checked = LocalSettings.Instance.FillDataIncludeCalculate;
            ciOnlyData.Checked = !LocalSettings.Instance.FillDataIncludeCalculate;
            ciHorizontal.Checked = LocalSettings.Instance.FillDataHorizontal;
            ciVertical.Checked = !LocalSettings.Instance.FillDataHorizontal;
        }

        /// <summary>
        /// Обработчик события клавиш в режиме плавающего документа
        /// </summary>
        /// <param name="e"></param>
        private void B2KeyDownInFloatDocEventHandler(B2KeyDownInFloatDocEventArgs e)
        {
            // The key event is shared across documents, so only presses for this report are
            // handled.
            if (e.ReportId != _report.ReportPar.ReportId)
            {
                return;
            }

            // Branch order matters. The Ctrl+F8 and Ctrl+F9 branches come before the plain F8 and
            // F9 branches, which test only KeyCode. Because the CanExecute check is part of the
            // Ctrl+F8 condition, Ctrl+F8 falls through to whole-document validation when sheet
            // validation is unavailable but document validation is allowed.
            if (e.Args.KeyCode == Keys.F7 && CalculateDocumentCanExecute())
            {
                OnCalculateDocument();
            }
            else if (e.Args.Control && e.Args.KeyCode == Keys.F8 && SheetValidateDocumentCanExecute())
            {
                OnSheetValidateDocument();
            }
            else if (e.Args.Control && e.Args.KeyCode == Keys.F9)
            {
                // For Ctrl+F9 the CanExecute check sits inside the branch, so an unavailable sheet
                // XSD check does nothing instead of reaching the plain F9 branch.
                if (SheetXsdValidateDocumentCanExecute())
                {
                    OnSheetXsdValidateDocument();
                }
            }
            else if (e.Args.KeyCode == Keys.F8 && ValidateDocumentCanExecute())
            {
                OnValidateDocument();
            }
            else if (e.Args.KeyCode == Keys.F9)
            {
                // Plain F9 either runs the XSD validation or, when it cannot execute, calls
                // OnXsdValidateDocumentMessage instead.
                if (XsdValidateDocCanExecute())
                {
                    OnXsdValidateDocument();
                }
                else
                {
                    OnXsdValidateDocumentMessage();
                }
            }
            else if (e.Args.KeyCode == Keys.F6 && MoveDocumentDataCanExecute())
            {
                OnMoveDocumentData();
            }
            else if (e.Args.Control && e.Args.KeyCode == Keys.P && PrintDocumentCanExecute())
            {
                OnPrintDocument();
            }
            else if (e.Args.Control && e.Args.KeyCode == Keys.S && SaveDocumentCanExecute())
            {
                OnSaveDocument();
            }
            else if (e.Args.KeyCode == Keys.F1)
            {
                // F1 opens the manual through the open form named "MainForm". Any exception from
                // the lookup, the cast or the call is swallowed, so the key press has no other
                // effect.
                try
                {
                    ((IMainMenuForm)Application.OpenForms["MainForm"]).OpenUserManual();
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// FormClosing.
        /// </summary>

        private void FormDocument_FormClosing(object sender, FormClosingEventArgs e)
        {
            // The commits run before the early returns, so they happen on a forced close too and
            // before IsDirty is read below.
            PfrCommitEditing();
            CrsCommitEditing(isAsynch: true);

            if (_isForceClose)
            {
                return;
            }

            if (_report == null)
            {
                return;
            }

            // The prompt appears only for changed documents that are neither in test mode nor
            // read-only. Cancel is offered only when the user closes the form; for other close
            // reasons the choice is Yes or No.
            if (_report.IsDirty && Rp.IsTestMode == false && !Rp.Readonly)
            {
                var dialogResult = XtraMessageBox.Show("Документ был изменен. Сохранить сделанные изменения?",
                                       Text, e.CloseReason == CloseReason.UserClosing ? MessageBoxButtons.YesNoCancel : MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                switch (dialogResult)
                {
                    // No lets the form close without saving.
                    case DialogResult.No:
                        break;
                    case DialogResult.Yes:
                        {
                            // After saving, the version is refreshed from the database and the
                            // navigator is asked to refresh this document's node with the IsDirty
                            // life-cycle state.
                            OnSaveDocument();
                            _report.ReportPar.DocVersion = GetDocTimeStamp.Execute(_report.Document.Id);
                            ServiceLocator.Current.GetInstance<EventAggregator>().GetEvent<B2NodeChildRefreshEvent>().
                                Publish(
                                    new B2NodeChildRefreshEventArgs
                                    {
                                        ItemType = NavigatorItemType.Document,
                                        Details =
                                            new StructSlotDetailsRefresh
                                            {
                                                documentID = new Guid(Rp.DocId),
                                                docLifeCycleState = DocLifeCycleState.IsDirty
                                            }
                                    });

                            break;
                        }
                    case DialogResult.Cancel:
                        {
                            // Cancel keeps the form open.
                            e.Cancel = true;
                            break;
                        }
                }
            }
        }

        /// <summary>
        /// FormClosed.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="FormClosedEventArgs" /> instance containing the event data.</param>
        private void FormDocument_FormClosed(object sender, FormClosedEventArgs e)
        {
            if (_pfrEditorSide != null)
            {
                // The PFR editor side is notified first, before the created menus are destroyed.
                _pfrEditorSide.OnFormClosing();
            }

            DestroyCreatedMenus();

            // For CRS-BigData forms, identified here by form number, the current account is saved
            // synchronously. The null-conditional call skips this when no binding exists.
            if (TemplateUtils.IsOfrCrsBigData(_report.ReportPar.DocFormNum))
            {
                B2BindingContainer.Instance.GetBindingForCrsUc(_report.ReportPar.ReportId)?.SaveCurrentAccount(false);
            }

            // The changed flag is read before ClearReport runs below. If it is set, an
            // OpenDocumentWithChanges event is logged against the document id.
            var isDirty = B2BindingContainer.Instance.GetReportChanged(Rp.ReportId);
            if (isDirty)
            {
                var eventService = ServiceLocator.Current.GetInstance<IUnityContainer>().Resolve<INewEvent>();
                eventService.Create(EventType.OpenDocumentWithChanges, new Guid(Rp.DocId));
            }

            if (_report != null && _report.ReportPar != null)
            {
                B2StandardReport.ClearReport(_report.ReportPar.ReportId);
            }

            UnsubscribeFromEvents();
            UnsubscribeFromCanExecuteChanged();
            // The document lock is released for the current user, machine and location id, and
            // only when a document id exists.
            if (Rp.DocId != null)
            {
                UnlockDocumentCommand.Execute(Guid.Parse(Rp.DocId), Environment.UserName, Environment.MachineName,
                    Rp.LocId);
            }
            // Storing one item of each pair is enough, because FormDocument_Load sets the other
            // item as its negation.
            LocalSettings.Instance.FillDataHorizontal = ciHorizontal.Checked;
            LocalSettings.Instance.FillDataIncludeCalculate = ciIncludeCalc.Checked;
        }

        private void UnsubscribeFromCanExecuteChanged()
        {
            // Every handler attached to the commands is removed here. A handler left attached
            // would keep a reference from the command to this closed form and would still run
            // whenever that command raises CanExecuteChanged.
            DocumentCommands.SaveCommand.CanExecuteChanged -= SaveCommandOnCanExecuteChanged;
            DocumentCommands.PrintCommand.CanExecuteChanged -= PrintCommandOnCanExecuteChanged;
            DocumentCommands.CalculateCommand.CanExecuteChanged -= CalculateCommandOnCanExecuteChanged;
            DocumentCommands.ValidateCommand.CanExecuteChanged -= ValidateCommandOnCanExecuteChanged;
            DocumentCommands.SheetValidateCommand.CanExecuteChanged -= SheetValidateCommandOnCanExecuteChanged;
            DocumentCommands.SheetXsdValidateCommand.CanExecuteChanged -= SheetXsdValidateCommandOnCanExecuteChanged;
            DocumentCommands.XsdValidateCommand.CanExecuteChanged -= XsdValidateCommandOnCanExecuteChanged;
            DocumentCommands.CheckByPoPdCommand.CanExecuteChanged -= CheckByPoPdCommandOnCanExecuteChanged;
            DocumentCommands.CheckByGnivcTesterCommand.CanExecuteChanged -= CheckByGnivcTesterCommandOnCanExecuteChanged;
            DocumentCommands.MoveDataCommand.CanExecuteChanged -= MoveDataCommandOnCanExecuteChanged;
            DocumentCommands.MoveUtochDataCommand.CanExecuteChanged -= MoveUtochDataCommandOnCanExecuteChanged;
            DocumentCommands.TurnDataCommand.CanExecuteChanged -= TurnDataCommandOnCanExecuteChanged;
            DocumentCommands.ShowThousandsSepCommand.CanExecuteChanged -= ShowThousandsSepCommandOnCanExecuteChanged;
            DocumentCommands.TabMultiLineCommand.CanExecuteChanged -= TabMultiLineCommandOnCanExecuteChanged;
            DocumentCommands.MinRowHeightCommand.CanExecuteChanged -= MinRowHeightCanExecuteChanged;
            DocumentCommands.FindCommand.CanExecuteChanged -= FindCommandOnCanExecuteChanged;
            DocumentCommands.FindNextCommand.CanExecuteChanged -= FindNextCommandOnCanExecuteChanged;
            DocumentCommands.AddRowCommand.CanExecuteChanged -= AddRowCommandOnCanExecuteChanged;
            DocumentCommands.DeleteRowCommand.CanExecuteChanged -= DeleteRowCommandOnCanExecuteChanged;
            DocumentCommands.ClearRowCommand.CanExecuteChanged -= ClearRowCommandOnCanExecuteChanged;
            DocumentCommands.ClearPageCommand.CanExecuteChanged -= ClearPageCommandOnCanExecuteChanged;
            DocumentCommands.ClearColumnCommand.CanExecuteChanged -= ClearColumnCommandOnCanExecuteChanged;
            DocumentCommands.ClearDocumentCommand.CanExecuteChanged -= ClearDocumentCommandOnCanExecuteChanged;
            DocumentCommands.ClearCalcCellsCommand.CanExecuteChanged -= ClearCalcCellsCommandOnCanExecuteChanged;
            DocumentCommands.PilotExportToXmlCommand.CanExecuteChanged -= PilotExportToXmlOnCanExecuteChanged;
        }

        #endregion

        #endregion
    }
}
