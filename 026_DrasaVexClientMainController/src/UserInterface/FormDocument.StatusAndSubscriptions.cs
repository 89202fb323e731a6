/*
 * Builds and refreshes the document editor form: it fills the upper split panel with the rendered
 * report, keeps the document's check statuses in step with storage, sets the window title, maps
 * keyboard shortcuts to document commands and keeps toolbar items in step with those commands.
 * BeforeShow renders the report through B2ReportController into a new DocumentContainer and swaps
 * it into the top panel. Around that it closes and later reopens an existing side object. Each
 * status setter first updates the in-memory report state. Only when the document is not dirty does
 * it also persist the status through a command and publish a navigator refresh event. Toolbar
 * items follow command availability because SubscribeToCanExecuteChanged wires each command's
 * CanExecuteChanged to a handler that re-queries CanExecute(null).
 */
using System;
using System.Drawing.Printing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Services;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraLayout.Customization;
using DevExpress.XtraPrinting;
using DevExpress.XtraReports.UI;
using CommonServiceLocator;
using Prism.Events;
using DrasaVex.Client.Interface.Verify;
using DrasaVex.Client.Main.Common.Records;
using DrasaVex.Client.Main.Common.Records.Core;
using DrasaVex.Client.Main.Controller.Bindings;
using DrasaVex.Client.Main.Controller.Event;
using DrasaVex.Client.Main.Controller.ReportContext;
using DrasaVex.Client.Main.Controller.StandardReport;
using DrasaVex.Client.Main.Controller.UserInterface.UserControl;
using DrasaVex.Client.Main.Controller.VerifyKS;
using DrasaVex.Client.Main.Controller.VerifyKS.Result;
using DrasaVex.Client.Main.Export.Interfaces;
using DrasaVex.Client.Main.Module.Interface;
using DrasaVex.Client.Main.Module.Interface.CompositeCommands;
using DrasaVex.Client.Main.ViewModel.BigData;
using DrasaVex.Client.PrintDoc.Visual;
using DrasaVex.Client.Solver;
using DrasaVex.Core;
using DrasaVex.Domain.Document.Command;
using DrasaVex.Domain.DocumentLight.Command;
using DrasaVex.Domain.Enums;

namespace DrasaVex.Client.Main.Controller.UserInterface
{
    public partial class FormDocument : XtraForm, IImportToEditorHost, IFormDocument, DrasaVex.Client.Main.Module.Interface.DocEditor.IFormDocument2
    {

        /// <summary>
        /// Rebuilds the visible report and restores the toolbar and split layout around it; it can
        /// run again for a form that already has a side object.
        /// </summary>
        private void BeforeShow()
        {
            B2ReportController reportController = new B2ReportController();
            DocumentContainer content = new DocumentContainer { Dock = DockStyle.Fill };
            bool oldPfrEditorSideExistance = false;
            // When a side object is needed and already exists, it is told the form is deactivating
            // (only if active) and closing. It is then notified of the recreation before the
            // report is rendered again. A freshly created one skips these calls.
            if (NeedsPfrEditorSide(_report))
            {
                if (_pfrEditorSide == null)
                {
                    oldPfrEditorSideExistance = false;
                    _pfrEditorSide = CreatePfrEditorSide(_report);
                }
                else
                {
                    oldPfrEditorSideExistance = true;
                    if (IsActive)
                        _pfrEditorSide.OnFormDeactivated();
                    _pfrEditorSide.OnFormClosing();
                    NotifyPfrEditorSideOnDocumentRecreated(_report);
                }
            }

            // Renders the report instance into the new container, passing the big-data database
            // name, table number and document id taken from ReportPar.
            reportController.Execute(_report.Instance, content, this,
                new BigDataParams
                {
                    DbName = _report.ReportPar.DbName,
                    TbNo = _report.ReportPar.TableNo,
                    DocId = _report.ReportPar.DocId
                });
            // Обновить необходимость закраски листа с НС
            var reportBinding = (B2ReportBinding)B2BindingContainer.Instance.GetReportBinding(_report.ReportId);
            reportBinding.UpdateListName();

            // Rp is copied after Execute has run, so the copy carries whatever Execute set. The copy
            // re-reads the stored document; a test-mode document is not stored, so it keeps its own.
            if (!Rp.IsTestMode)
                Rp = new ReportParams(Rp);
            // The old content is removed and the form refreshed before the new container is added,
            // so the top panel never holds both.
            splitContainerControl1.Panel1.Controls.Clear();
            ForceRefresh();

            splitContainerControl1.Panel1.Controls.Add(content);
            ForceRefresh();

            var height = (this == null) ? this.ParentForm.ClientSize.Height : this.ClientSize.Height;
            var dpi = B2LocalContext.Dpi;
            // The top panel gets 0.6 of the client height divided by Dpi, e.g. height 800 and Dpi
            // 1 give 480, Dpi 1.25 gives 384. A zero Dpi collapses the splitter to 0 instead of
            // dividing.
            if (Convert.ToDouble(dpi)!=0)
            {
                var position1 = ((double)height) * (0.6 / System.Convert.ToDouble(dpi));
                // Convert.ToInt16 rounds to the nearest even value on a .5 tie and throws
                // OverflowException above 32767.
                var position = System.Convert.ToInt16(position1);
                splitContainerControl1.SplitterPosition = position;
            }
            else
            {
                splitContainerControl1.SplitterPosition = 0;
            }

            // Checked is set before the handler is attached, so this initial assignment does not
            // run biTurnData_CheckedChanged.
            biTurnData.Checked = _report.DocumentDataTurnMode == TurnTableConvertor.DetailColumn;
            biTurnData.CheckedChanged += biTurnData_CheckedChanged;

            // The button-state refreshes read settings from the instance, so they are skipped when
            // there is none.
            if (_report.Instance != null)
            {
                RefreshShowThousandsSepButtonState(_report.Instance.ShowThousandsSep);
                RefreshTabMultiLineButtonState(_report.Instance.TabMultiLine);
                RefreshMinRowHeightButtonState(_report.Instance.MinRowHeight);
            }

            // Raising CanExecuteChanged makes the subscribed handlers below re-query each command
            // against the freshly rendered report. The find button handler is called directly.
            ExportDocumentCommand.RaiseCanExecuteChanged();
            ExportExcelCommand.RaiseCanExecuteChanged();
            ExportExcelPattern.RaiseCanExecuteChanged();
            ImportExcelPattern.RaiseCanExecuteChanged();
            FindCommandOnCanExecuteChanged(this, EventArgs.Empty);

            // Only a side object that existed before this call is reopened and, if the form is
            // active, reactivated, which matches the close calls made above.
            if (_pfrEditorSide != null)
            {
                if (oldPfrEditorSideExistance)
                {
                    _pfrEditorSide.OnFormOpen();
                    if (IsActive)
                        _pfrEditorSide.OnFormActivated();
                }
            }
        }
       

        /// <summary>
        /// Passes the toolbar item's current checked state to the command as its parameter.
        /// </summary>
        private void BiTabMultiLineOnCheckedChanged(object sender, ItemClickEventArgs e)
        {
            DocumentCommands.TabMultiLineCommand.Execute(biTabMultiLine.Checked);
        }

        /// <summary>
        /// Stores the calculation check status in memory every time. It persists the status and
        /// refreshes the navigator node only for a document with no unsaved changes, so a dirty
        /// document keeps the status in memory alone.
        /// </summary>
        private void SetCalculateStatus(DocCheckStatus status)
        {
            B2StandardReport.SetCheckStatus(_report.ReportPar.ReportId, status);

            if (!_report.IsDirty)
            {
                // Guid.Parse throws FormatException if DocId is not a GUID, so this path needs a
                // stored document id.
                SetCheckStatusCommand.Execute(Guid.Parse(_report.ReportPar.DocId), status);
                // Publishes a refresh for this document's navigator node so the tree can show the
                // new status.
                ServiceLocator.Current.GetInstance<EventAggregator>()
                        .GetEvent<B2NodeChildRefreshEvent>()
                        .Publish(new B2NodeChildRefreshEventArgs
                        {
                            ItemType = NavigatorItemType.TypeDoc,
                            Details = new StructSlotDetailsRefresh
                            {
                                documentID = Guid.Parse(_report.ReportPar.DocId),
                                docLifeCycleState = DocLifeCycleState.IsDirty
                            }
                        });
            }
        }

        /// <summary>
        /// Records that verification ran, whatever the outcome. It then maps the verification
        /// result to a check status and stores and persists it in the same way as
        /// SetCalculateStatus.
        /// </summary>
        private void SetValidateStatus(B2VerProcessResult rez)
        {
            // The verify flag is set to true even for a cancelled run, whose check status becomes
            // No.
            B2StandardReport.SetVerify(_report.ReportPar.ReportId, true);

            DocCheckStatus docstatus;
            // Mapping, e.g. RcWarning gives YesWarning. RcError and RcFatalError both give
            // YesError. RcCancel and any value not listed give No.
            switch (rez.Rez)
            {
                case B2VerifyProcessResultEnum.RcSucces:
                    docstatus = DocCheckStatus.YesOk;
                    break;
                case B2VerifyProcessResultEnum.RcWarning:
                    docstatus = DocCheckStatus.YesWarning;
                    break;
                case B2VerifyProcessResultEnum.RcCancel:
                    docstatus = DocCheckStatus.No;
                    break;
                case B2VerifyProcessResultEnum.RcFatalError:
                case B2VerifyProcessResultEnum.RcError:
                    docstatus = DocCheckStatus.YesError;
                    break;
                default:
                    docstatus = DocCheckStatus.No;
                    break;
            }

            B2StandardReport.SetCheckStatus(_report.ReportPar.ReportId, checkStatus: docstatus);

            if (!_report.IsDirty)
            {
                // The verify flag is persisted before the check status, and both only when the
                // document is not dirty.
                SetVerifyDocCommand.Execute(new Guid(_report.ReportPar.DocId), true);
                SetCheckStatusCommand.Execute(new Guid(_report.ReportPar.DocId), checkStatus: docstatus);

                ServiceLocator.Current.GetInstance<EventAggregator>()
                    .GetEvent<B2NodeChildRefreshEvent>()
                    .Publish(new B2NodeChildRefreshEventArgs
                    {
                        ItemType = NavigatorItemType.TypeDoc,
                        Details = new StructSlotDetailsRefresh
                        {
                            documentID = Guid.Parse(_report.ReportPar.DocId),
                            docLifeCycleState = DocLifeCycleState.IsDirty
                        }
                    });
            }
        }

        /// <summary>
        /// Same store-then-persist pattern as SetCalculateStatus, but only the xsdCheckStatus
        /// argument is passed, for the XSD check result.
        /// </summary>
        private void SetXsdValidateStatus(DocCheckStatus status)
        {
            B2StandardReport.SetCheckStatus(_report.ReportPar.ReportId, xsdCheckStatus: status);

            if (!_report.IsDirty)
            {
                SetCheckStatusCommand.Execute(new Guid(_report.ReportPar.DocId), xsdCheckStatus: status);
                ServiceLocator.Current.GetInstance<EventAggregator>()
                    .GetEvent<B2NodeChildRefreshEvent>()
                    .Publish(new B2NodeChildRefreshEventArgs
                    {
                        ItemType = NavigatorItemType.TypeDoc,
                        Details = new StructSlotDetailsRefresh
                        {
                            documentID = Guid.Parse(_report.ReportPar.DocId),
                            docLifeCycleState = DocLifeCycleState.IsDirty
                        }
                    });
            }
        }

        /// <summary>
        /// Subscribes to status-bar messages and completed search-in-report-part notifications
        /// through the shared Prism EventAggregator.
        /// </summary>
        private void SubscribeToEvents()
        {
            var eventAggregator = ServiceLocator.Current.GetInstance<EventAggregator>();
            var setPanelTextEvent = eventAggregator.GetEvent<B2StatusBarMessageEvent>();
            setPanelTextEvent.Subscribe(new Action<B2StatusBarMessageEventArgs>(ChangeMessageText));
            var searchInReportPartCompleteEvent = eventAggregator.GetEvent<B2SearchInReportPartCompleteEvent>();
            searchInReportPartCompleteEvent.Subscribe(new Action<B2SearchInReportPartCompleteEventArgs>(B2SearchInReportPartCompleteEventHandler));
        }

        /// <summary>
        /// Fresh delegates are passed here. Prism still finds the original subscriptions because
        /// delegates for the same method and instance compare equal.
        /// </summary>
        private void UnsubscribeFromEvents()
        {
            var eventAggregator = ServiceLocator.Current.GetInstance<EventAggregator>();
            var setPanelTextEvent = eventAggregator.GetEvent<B2StatusBarMessageEvent>();
            setPanelTextEvent.Unsubscribe(new Action<B2StatusBarMessageEventArgs>(ChangeMessageText));

            var searchInReportPartCompleteEvent = eventAggregator.GetEvent<B2SearchInReportPartCompleteEvent>();
            searchInReportPartCompleteEvent.Unsubscribe(new Action<B2SearchInReportPartCompleteEventArgs>(B2SearchInReportPartCompleteEventHandler));
        }

        /// <summary>
        /// Builds the window title from the report period, form code, caption, instance and
        /// correction numbers, document status and a view-only marker.
        /// </summary>
        private void SetFormText()
        {
            var instNum = string.Empty;
            // An instance number of 1 or less is not shown, e.g. 1 gives nothing and 2 gives "№2".
            if (Rp.InstanceNumber > 1)
            {
                instNum = "№" + Rp.InstanceNumber;
            }

            var corNum = string.Empty;
            if (Rp.CorrectionNumber > 0)
            {
                corNum = "ут." + Rp.CorrectionNumber;
            }

            var title = new System.Text.StringBuilder(ОЭСР_СТАРТ);
            title.AppendFormat("{0} - {1} {2}",
                               ReportContext.ReportContext.Instance.GetReportPeriod(_report.Instance.Id),
                               _report.ReportPar.Knd,
                               _report.Instance.Caption);


            // The numbers go in one parenthesised group, e.g. instance 2 and correction 1 give "
            // (№2, ut.1)". Only correction 1 gives " (ut.1)". Neither gives no parentheses.
            if (!string.IsNullOrEmpty(instNum) || !string.IsNullOrEmpty(corNum))
            {
                title.Append(" (");
                if (!string.IsNullOrEmpty(instNum))
                {
                    title.Append(instNum);
                    if (!string.IsNullOrEmpty(corNum))
                        title.Append(", ");
                }

                if (!string.IsNullOrEmpty(corNum))
                    title.Append(corNum);
                title.Append(")");
            }

            // Rp.Status is cast to DocumentStatus, so its numeric value must match that enum.
            var docstatus = (DocumentStatus)Rp.Status;
            title.AppendFormat(" [{0}]", EnumUtils<DocumentStatus>.DocumentStatusToStr(docstatus));

            // The view-only marker is added only for a read-only document that is still in
            // progress.
            if (Rp.Readonly && docstatus == DocumentStatus.InProgress)
            {
                title.Append(" [Просмотр]");
            }

            // The form number is inserted at index 0 last, so it precedes even the ОЭСР_СТАРТ
            // prefix.
            title.Insert(0, _report.ReportPar.DocFormNum + " - ");

            Text = title.ToString();
        }

        /// <summary>
        /// Walks every non-temporary key binding of this report and writes either the binding's own
        /// key as its value (isKey true) or its OldValue (isKey false).
        /// </summary>
        private void SetKeyValue(bool isKey = true)
        {
            var container = B2KeyBindingContainer.GetContainer(_report.ReportPar.ReportId);
            foreach (var key in container.Bindings.Where(b => !b.Value.IsTemp))
            {
                // Logic, big-data notification, read-only key checks and missing-key logging are
                // all turned off, so only the controls, combo boxes and layout flags are updated.
                if (isKey)
                    container.SetValue(key.Key, key.Key, notifyOnControl: true,
                                       logErrorIfNotExist: false,
                                       enableLogic: false, useCrlFlagLayout: true,
                                       notifyOnBigData: false, checkReadonlyKey: false,
                                       notifyOnComboBox: true);
                else
                    container.SetValue(key.Key, container.GetBinding(key.Key).OldValue,
                                       notifyOnControl: true, logErrorIfNotExist: false,
                                       enableLogic: false, useCrlFlagLayout: true, notifyOnBigData: false,
                                       checkReadonlyKey: false, notifyOnComboBox: true);
            }
        }

        /// <summary>
        /// Открыть панель снизу с контролом aContent
        /// </summary>
        /// <param name="aContent"></param>
        private void OpenBottomSplitting(Control aContent)
        {
            // The wait cursor and suspended layout are restored in the finally block, so an
            // exception while swapping content still returns the form to normal.
            var currentCursor = Cursor.Current;
            Cursor = Cursors.WaitCursor;
            SuspendLayout();
            try
            {
                // Controls already in the bottom panel are detached from their events before being
                // cleared, so they stop reacting once replaced.
                DetachBottomControlsFromEvents();
                aContent.Dock = DockStyle.Fill;
                splitContainerControl1.Panel2.Controls.Clear();
                splitContainerControl1.Panel2.Controls.Add(aContent);

                splitContainerControl1.PanelVisibility = DevExpress.XtraEditors.SplitPanelVisibility.Both;

                var height = (this == null) ? ParentForm.ClientSize.Height : ClientSize.Height;
                // Uses the same 0.6 / Dpi ratio as BeforeShow for the splitter position.
                splitContainerControl1.SplitterPosition = Convert.ToInt16((height) * (0.6 / B2LocalContext.Dpi));

            }
            finally
            {
                ResumeLayout();
                Refresh();
                Cursor = currentCursor;

            }
        }

        /// <summary>
        /// The slot is loaded once and cached. In test mode (no stored document) or if DocId is not a
        /// GUID, this returns null and leaves the cache empty, so the next call tries again.
        /// </summary>
        private DocSlot GetDocSlot()
        {
            if (_docSlot == null)
            {
                Guid documentID;
                if (Rp.IsTestMode || !Guid.TryParse(Rp.DocId, out documentID))
                    return null;
                // If LoadRecord returns null, the cache stays empty and the next call loads again.
                _docSlot = DocSlot.LoadRecord(documentID);
            }
            return _docSlot;
        }

        /// <summary>
        /// Shortcuts run a command only when its CanExecute check passes. Ctrl+F8, Ctrl+F9, Ctrl+P,
        /// Ctrl+F and Ctrl+Alt+D always return true and stop further processing. F3 returns true
        /// only when it executes. The other keys fall through to base processing even after their
        /// command has run.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if (keyData == (Keys.Control | Keys.S))
            {
                if (SaveDocumentCanExecute())
                {
                    OnSaveDocument();
                }
            }
            else if (keyData == Keys.F7)
            {
                if (CalculateDocumentCanExecute())
                {
                    OnCalculateDocument();
                }
            }
            else if (keyData == (Keys.Control | Keys.F8))
            {
                if (SheetValidateDocumentCanExecute())
                {
                    OnSheetValidateDocument();
                }
                return true;
            }
            else if (keyData == Keys.F8)
            {
                if (ValidateDocumentCanExecute())
                {
                    OnValidateDocument();
                }
            }
            else if (keyData == (Keys.Control | Keys.F9))
            {
                if (SheetXsdValidateDocumentCanExecute())
                {
                    OnSheetXsdValidateDocument();
                }
                return true;
            }
            else if (keyData == Keys.F9)
            {
                // When XSD validation or printing is unavailable, a message method runs instead,
                // so the keystroke is not silently ignored.
                if (XsdValidateDocCanExecute())
                {
                    OnXsdValidateDocument();
                }
                else
                {
                    OnXsdValidateDocumentMessage();
                }
            }
            else if (keyData == Keys.F6)
            {
                if (MoveDocumentDataCanExecute())
                {
                    OnMoveDocumentData();
                }
            }
            else if (keyData == (Keys.Control | Keys.P))
            {
                if (PrintDocumentCanExecute())
                {
                    OnPrintDocument();
                }
                else
                {
                    OnPrintDocumentMessage();
                }
                return true;
            }
            else if (keyData == (Keys.Control | Keys.F))
            {
                // Availability is checked with FindSettings but the command is executed with a
                // null parameter.
                if (DocumentCommands.FindCommand.CanExecute(FindSettings))
                {
                    DocumentCommands.FindCommand.Execute(null);
                }
                return true;
            }
            else if (keyData == Keys.F3)
            {
                // When find-next cannot run, F3 is passed on to base processing.
                if (DocumentCommands.FindNextCommand.CanExecute(FindSettings))
                {
                    DocumentCommands.FindNextCommand.Execute(FindSettings);
                    return true;
                }
            }
            else if (keyData == (Keys.Control | Keys.Alt | Keys.D))
            {
                // Для отладки
                var newDebugForm = new DebugDocumentForm();
                // Opens a modal debug window listing this report's data; ShowDialog blocks until
                // it is closed.
                newDebugForm.RefreshGrid(_report.ReportPar.ReportId);
                newDebugForm.ShowDialog();
                return true;
            }

            return base.ProcessCmdKey(ref msg, keyData);
        }

        /// <summary>
        /// Открыть/закрыть панель снизу
        /// </summary>
        public void OpenClosePanel(bool isClosed = true)
        {
            // With isClosed true (the default), hides the bottom panel and clears everything shown
            // with verification results. With false, shows both panels again.
            SuspendLayout();
            if (isClosed)
            {
                // The verification result held by the side object is cleared so it no longer
                // points at rows of the closed panel.
                if (_pfrEditorSide != null)
                    _pfrEditorSide.SetVerifyResult(null);
                splitContainerControl1.PanelVisibility = DevExpress.XtraEditors.SplitPanelVisibility.Panel1;

                // Colouring on the CRS big-data sheet is cleared only when the report uses CRS big
                // data. The error log and filter are cleared only when it includes big data.
                if (Rp.CrsBigData)
                {
                    var reportCrsUc = B2BindingContainer.Instance.GetBindingForCrsUc(Rp.ReportId, true);
                    reportCrsUc.ClearColorSheet(true);
                }

                ClearCrsPaintCell();

                if (Rp.IncludeBigData)
                {
                    B2BindingContainer.ClearBigDataLogErr(_report.ReportPar.ReportId);
                    B2BindingContainer.ClearBigDataFilter(_report.ReportPar.ReportId);
                }
            }
            else
            {
                splitContainerControl1.PanelVisibility = DevExpress.XtraEditors.SplitPanelVisibility.Both;
            }
            ResumeLayout();
        }

        /// <summary>
        /// Подписка на события
        /// </summary>
        private void SubscribeToCanExecuteChanged()
        {
            // Each command's CanExecuteChanged drives one toolbar item. The handlers query
            // CanExecute(null), so an item's state reflects availability without a parameter.
            DocumentCommands.SaveCommand.CanExecuteChanged += SaveCommandOnCanExecuteChanged;
            DocumentCommands.PrintCommand.CanExecuteChanged += PrintCommandOnCanExecuteChanged;
            DocumentCommands.CalculateCommand.CanExecuteChanged += CalculateCommandOnCanExecuteChanged;
            DocumentCommands.ValidateCommand.CanExecuteChanged += ValidateCommandOnCanExecuteChanged;
            DocumentCommands.SheetValidateCommand.CanExecuteChanged += SheetValidateCommandOnCanExecuteChanged;
            DocumentCommands.SheetXsdValidateCommand.CanExecuteChanged += SheetXsdValidateCommandOnCanExecuteChanged;
            DocumentCommands.XsdValidateCommand.CanExecuteChanged += XsdValidateCommandOnCanExecuteChanged;
            DocumentCommands.CheckByPoPdCommand.CanExecuteChanged += CheckByPoPdCommandOnCanExecuteChanged;
            DocumentCommands.CheckByGnivcTesterCommand.CanExecuteChanged += CheckByGnivcTesterCommandOnCanExecuteChanged;
            DocumentCommands.MoveDataCommand.CanExecuteChanged += MoveDataCommandOnCanExecuteChanged;
            DocumentCommands.MoveUtochDataCommand.CanExecuteChanged += MoveUtochDataCommandOnCanExecuteChanged;
            DocumentCommands.TurnDataCommand.CanExecuteChanged += TurnDataCommandOnCanExecuteChanged;
            DocumentCommands.ShowThousandsSepCommand.CanExecuteChanged += ShowThousandsSepCommandOnCanExecuteChanged;
            DocumentCommands.TabMultiLineCommand.CanExecuteChanged += TabMultiLineCommandOnCanExecuteChanged;
            DocumentCommands.MinRowHeightCommand.CanExecuteChanged += MinRowHeightCanExecuteChanged;
            DocumentCommands.FindCommand.CanExecuteChanged += FindCommandOnCanExecuteChanged;
            DocumentCommands.FindNextCommand.CanExecuteChanged += FindNextCommandOnCanExecuteChanged;
            DocumentCommands.AddRowCommand.CanExecuteChanged += AddRowCommandOnCanExecuteChanged;
            DocumentCommands.DeleteRowCommand.CanExecuteChanged += DeleteRowCommandOnCanExecuteChanged;
            DocumentCommands.ClearRowCommand.CanExecuteChanged += ClearRowCommandOnCanExecuteChanged;
            DocumentCommands.ClearPageCommand.CanExecuteChanged += ClearPageCommandOnCanExecuteChanged;
            DocumentCommands.ClearColumnCommand.CanExecuteChanged += ClearColumnCommandOnCanExecuteChanged;
            DocumentCommands.ClearDocumentCommand.CanExecuteChanged += ClearDocumentCommandOnCanExecuteChanged;
            DocumentCommands.ClearCalcCellsCommand.CanExecuteChanged += ClearCalcCellsCommandOnCanExecuteChanged;
            DocumentCommands.PilotExportToXmlCommand.CanExecuteChanged += PilotExportToXmlOnCanExecuteChanged;
        }

        private void CheckByGnivcTesterCommandOnCanExecuteChanged(object sender, EventArgs eventArgs)
        {
            bbiGnivcTester.Enabled = DocumentCommands.CheckByGnivcTesterCommand.CanExecute(null);
        }
        private void CheckByPoPdCommandOnCanExecuteChanged(object sender, EventArgs eventArgs)
        {
            // PoPd checking hides its button when unavailable instead of disabling it.
            biCheckByPoPd.Visibility = DocumentCommands.CheckByPoPdCommand.CanExecute(null) ? BarItemVisibility.Always : BarItemVisibility.Never;
        }

        private void ShowThousandsSepCommandOnCanExecuteChanged(object sender, EventArgs eventArgs)
        {
            biShowThousandsSep.Enabled = DocumentCommands.ShowThousandsSepCommand.CanExecute(null);
        }

        private void TabMultiLineCommandOnCanExecuteChanged(object sender, EventArgs eventArgs)
        {
            biTabMultiLine.Enabled = DocumentCommands.TabMultiLineCommand.CanExecute(null);
        }

        private void MinRowHeightCanExecuteChanged(object sender, EventArgs e)
        {
            biMinRowHeight.Enabled = DocumentCommands.MinRowHeightCommand.CanExecute(null);
        }

        private void ClearPageCommandOnCanExecuteChanged(object sender, EventArgs eventArgs)
        {
            biClearPage.Enabled = DocumentCommands.ClearPageCommand.CanExecute(null);
        }

        private void ClearCalcCellsCommandOnCanExecuteChanged(object sender, EventArgs e)
        {
            biClearCalCells.Enabled = DocumentCommands.ClearCalcCellsCommand.CanExecute(null);
        }

        private void ClearDocumentCommandOnCanExecuteChanged(object sender, EventArgs e)
        {
            biClearDocument.Enabled = DocumentCommands.ClearDocumentCommand.CanExecute(null);
        }

        private void ClearColumnCommandOnCanExecuteChanged(object sender, EventArgs e)
        {
            biClearColumn.Enabled = DocumentCommands.ClearColumnCommand.CanExecute(null);
        }

        private void ClearRowCommandOnCanExecuteChanged(object sender, EventArgs eventArgs)
        {
            biClearRow.Enabled = DocumentCommands.ClearRowCommand.CanExecute(null);
        }

        private void FindNextCommandOnCanExecuteChanged(object sender, EventArgs eventArgs)
        {
            // The button is enabled from CanExecute(null), while F3 in ProcessCmdKey checks
            // CanExecute(FindSettings).
            biFindNext.Enabled = DocumentCommands.FindNextCommand.CanExecute(null);
        }

        private void DeleteRowCommandOnCanExecuteChanged(object sender, EventArgs eventArgs)
        {
            biDeleteRow.Enabled = DocumentCommands.DeleteRowCommand.CanExecute(null);
        }

        private void AddRowCommandOnCanExecuteChanged(object sender, EventArgs eventArgs)
        {
            biAddRow.Enabled = DocumentCommands.AddRowCommand.CanExecute(null);
        }

        private void FindCommandOnCanExecuteChanged(object sender, EventArgs eventArgs)
        {
            biFind.Enabled = DocumentCommands.FindCommand.CanExecute(null);
        }

        private void TurnDataCommandOnCanExecuteChanged(object sender, EventArgs eventArgs)
        {
            // Turning data hides its button when unavailable, rather than disabling it like most
            // other items.
            biTurnData.Visibility = DocumentCommands.TurnDataCommand.CanExecute(null) ? BarItemVisibility.Always : BarItemVisibility.Never;
        }

    }
}
