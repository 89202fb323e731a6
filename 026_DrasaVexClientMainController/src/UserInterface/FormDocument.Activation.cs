/*
 * Handles the Excel import command of a document form and the form's activation lifecycle.
 * OnImportExcel picks one of three routes from the document form number and the type of the active
 * report part. The first is a dedicated importer engine. The second is an external exchange dialog
 * followed by a document reload or a big-data grid rebuild. The third is an in-place import
 * bracketed by TurnBeforeProcess and TurnAfterProcess that reloads, refills, recalculates and then
 * reactivates a tab asynchronously. Enter and Deactivate pair subscribing and unsubscribing to
 * command availability changes and set or clear the main menu's active child form. The
 * registration methods attach the form's commands to the shared DocumentCommands composites.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraPrinting;
using DevExpress.XtraReports.UI;
using DevExpress.XtraSplashScreen;
using CommonServiceLocator;
using Unity;
using DevExpress.XtraBars;
using DevExpress.XtraReports.Services;
using DrasaVex.Client.Desktop.Module.Interface;
using DrasaVex.Client.ExternalComm.Module.Interface;
using DrasaVex.Client.Main.Controller.BigData;
using DrasaVex.Client.Main.Controller.BigData.Cash;
using DrasaVex.Client.Main.Controller.BigData.Forms;
using DrasaVex.Client.Main.Controller.Bindings;
using DrasaVex.Client.Main.Controller.Calculate.DocCalc;
using DrasaVex.Client.Main.Export;
using DrasaVex.Client.Main.Export.Interfaces;
using DrasaVex.Client.Main.Module.Interface;
using DrasaVex.Client.Main.Module.Interface.CompositeCommands;
using DrasaVex.Client.Main.Module.Interface.DocEditor;
using DrasaVex.Client.Main.PrintDoc;
using DrasaVex.Client.Main.Common;
using DrasaVex.Client.Main.ViewModel;
using DrasaVex.Client.Main.ViewModel.BigData;
using DrasaVex.Client.Main.ViewModel.Enums;
using DrasaVex.Client.Main.ViewModel.Interfaces;
using DrasaVex.Client.PrintDoc.Visual;
using DrasaVex.Client.Solver;
using DrasaVex.Client.UserInterface;
using DrasaVex.CoreLib;
using DrasaVex.Client.Interface;

namespace DrasaVex.Client.Main.Controller.UserInterface
{
    public partial class FormDocument : XtraForm, IImportToEditorHost, IFormDocument, IFormDocument2
    {
        /// <summary>
        /// Routes the Excel import by form number. Each early return leaves the report untouched,
        /// except the exchange-dialog route, which saves before showing its dialog.
        /// </summary>
        private void OnImportExcel()
        {
            // The form number string is converted with StrToInt. When the importer supports that
            // form, the engine route runs and none of the form-number rules below apply.
            if (
                Importer.CanImportExcelToDocument(CoreLib.Stable.StrToInt(Rp.DocFormNum)))
            {
                ImportExcelFileToDocByPfrEngine();
                return;
            }

            // For form 739, any nonzero correction number refuses the import with a message before
            // any state is read or saved.
            if (Rp.DocFormNum == "739" && Rp.CorrectionNumber != 0)
            {
                System.Windows.Forms.MessageBox.Show("Импорт из Excel в уточняющий документ FATCA не производится.", "Импорт из Excel");
                return;
            }

            // Forms in this list always go through the exchange dialog and then a full reload,
            // whatever type the active part has.
            List<string> dataExchange = new List<string> { "597", "598", "801", "802", "803" };

            // list_code receives the KeyTemplate of an active report or CRS part. saved_cur_part
            // receives the Code of an active big part, but only for form 844. Each stays empty
            // when its case does not apply.
            string list_code = "";
            string saved_cur_part = "";

            // The IExcelForm is resolved from the Unity container before branching because both
            // the dialog route and the in-place route use it.
            var container = ServiceLocator.Current.GetInstance<IUnityContainer>();
            var dataExchangeForm = container.Resolve<IExcelForm>();

            // A ReportPart binding for Rp.ReportId must exist here, because its ActivePart is read
            // straight from the FirstOrDefault result.
            IB2Control currentControl = ((B2ReportBinding)B2BindingContainer.Instance.Bindings.FirstOrDefault
                                        (r => r.B2ControlType == ControlTypeEnum.ReportPart &&
                                              r.ReportId == Rp.ReportId)).ActivePart;

            // B2ReportPart and B2CrsPart both supply a KeyTemplate. For any other part type,
            // list_code stays empty.
            if (currentControl is B2ReportPart)
            {
                list_code = ((B2ReportPart)currentControl).KeyTemplate;
            }

            if (currentControl is B2CrsPart)
            {
                list_code = ((B2CrsPart)currentControl).KeyTemplate;
            }

            // The big-part code is kept for form 844 because that form takes the in-place route.
            // Its values "3" and "31" are accepted by the section whitelist below.
            if (currentControl is B2ReportBigPart && Rp.DocFormNum == "844")
            {
                saved_cur_part = ((B2ReportBigPart)currentControl).Code;
            }

            // && binds tighter than ||, so the test is (big part and form not 844) or (form in the
            // exchange list). For example, form 801 with any active part enters here, while form
            // 844 with a big part falls to the else branch.
            if (currentControl is B2ReportBigPart && Rp.DocFormNum != "844" || dataExchange.Contains(Rp.DocFormNum))
            {
                // The exchange route saves unconditionally before its dialog, whereas the in-place
                // route saves only when the report is dirty and the user agrees.
                _report.SaveReport(false, false, false, true, true);

                // For a big part, the dialog key is DocId alone with the part Code. Otherwise it
                // is DocId concatenated with ReportId, for example "abc" and 5 give "abc5", paired
                // with list_code.
                bool result = dataExchangeForm.ShowForm(currentControl is B2ReportBigPart ? Rp.DocId : Rp.DocId + Rp.ReportId, currentControl is B2ReportBigPart ? ((B2ReportBigPart)currentControl).Code : list_code, Rp.DocFormNum);

                if (result)
                {
                    // Exchange-list forms reload the whole document and then refill dictionary
                    // cells for the section prefix. They return before the grid rebuild, which
                    // applies only to big parts.
                    if (dataExchange.Contains(Rp.DocFormNum))
                    {
                        ((IImportToEditorHost)this).ReloadDocumentNeeded();
                        // The first two characters of the template are the section prefix, so
                        // "010000000000" gives "01". A shorter or empty list_code, as with a big
                        // part, skips the refill.
                        if (list_code.Length >= 2)
                        {
                            B2KeyBindingContainer.GetContainer(Rp.ReportId, -1).FillDictionaryCell(new List<string> { list_code.Substring(0, 2) });
                        }
                        // Form 803 reactivates the tab of the part that was active before the
                        // dialog.
                        if (Rp.DocFormNum == "803")
                        {
                            ((B2ReportBinding)B2BindingContainer.Instance.GetReportBinding(Rp.ReportId)).ActivateTabForName(currentControl);
                        }
                        return;
                    }

                    // Reaching this point requires a big part from a form other than 844, because
                    // exchange-list forms returned above, so the casts hold. The part's row cache
                    // is cleared before the grid is rebuilt.
                    B2RowsCashContainer.GetInstance(Rp.ReportId, Rp.DocId, ((B2ReportBigPart)currentControl).Code).ClearPart();
                    // The grid is the first BigDataGrid control inside the big part.
                    B2BigGrid currentGrid = (B2BigGrid)((B2ReportBigPart)currentControl).Controls.FirstOrDefault(c => c.Type == ControlTypeEnum.BigDataGrid);

                    var gControl = (GridControl)B2BindingContainer.Instance.GetBinding(currentGrid).UiControl;

                    // The old source is detached before the new unbound table is assigned to the
                    // grid.
                    gControl.DataSource = null;

                    var controller = new B2BigGridController();

                    // A fresh unbound table is built for the grid's banded default view from the
                    // document, part code, database name and table number.
                    gControl.DataSource = controller.CreateUnboundDataTable(currentGrid, (DevExpress.XtraGrid.Views.BandedGrid.BandedGridView)gControl.DefaultView,
                                                                            Rp.DocId, ((B2ReportBigPart)currentControl).Code, Rp.DbName,
                                                                            Rp.TableNo);

                    gControl.RefreshDataSource();

                    // Brings this form back to the front after the modal dialog.
                    Activate();
                }
            }
            else
            {
                // Reached for forms outside the exchange list whose active part is not a big part,
                // or for form 844.
                bool isReportWithAccountsCheckingNeeded = false;

                // Forms 716 and 777 share the same key and expected value. A match refuses the
                // import below.
                if (Rp.DocFormNum == "716" && B2KeyBindingContainer.GetContainer(Rp.ReportId, -1).GetValue("6000002000030000000000000000") == "CRS703")
                {
                    isReportWithAccountsCheckingNeeded = true;
                }

                if (Rp.DocFormNum == "777" && B2KeyBindingContainer.GetContainer(Rp.ReportId, -1).GetValue("6000002000030000000000000000") == "CRS703")
                {
                    isReportWithAccountsCheckingNeeded = true;
                }

                // Forms 683 and 739 each check their own key and expected value. Any single match
                // is enough to refuse the import.
                if (Rp.DocFormNum == "683" && B2KeyBindingContainer.GetContainer(Rp.ReportId, -1).GetValue("6000001000020000000000000000") == "1")
                {
                    isReportWithAccountsCheckingNeeded = true;
                }
                if (Rp.DocFormNum == "739" && B2KeyBindingContainer.GetContainer(Rp.ReportId, -1).GetValue("6000001000030000000000000000") == "yes")
                {
                    isReportWithAccountsCheckingNeeded = true;
                }

                if (isReportWithAccountsCheckingNeeded)
                {
                    // The refusal happens before any save, so a dirty report stays unsaved.
                    XtraMessageBox.Show(@"Импорт невозможен: отчет не содержит данные о счетах.", "Импорт из Excel", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }

                // Whitelist of form and section pairs allowed for in-place import. For example,
                // form 739 with list_code "020000000000" passes, and form 844 with a big part
                // coded "31" passes through saved_cur_part. Any other pair gets the message in the
                // final else branch.
                if ((Rp.DocFormNum == "683" || Rp.DocFormNum == "716") && list_code == "010000000000" || Rp.DocFormNum == "739" && (list_code == "020000000000" || list_code == "010000000000") || Rp.DocFormNum == "777" && list_code == "01" || (Rp.DocFormNum == "624" || Rp.DocFormNum == "728") && list_code == "020000000000" || (Rp.DocFormNum == "846" || Rp.DocFormNum == "844" || Rp.DocFormNum == "989" || Rp.DocFormNum == "990") && (list_code == "070000000000" || list_code == "020000000000" || list_code == "030000000000" || saved_cur_part == "3" || saved_cur_part == "31") || Rp.DocFormNum == "635" && list_code == "090000000000" || Rp.DocFormNum == "968" && list_code == "170000000000" || Rp.DocFormNum == "727" && (list_code == "010000000000" || list_code == "020000000000") ||
                    (Rp.DocFormNum == "747" || Rp.DocFormNum == "748") && (list_code == "010000000000" || list_code == "020000000000" || list_code == "030000000000"))
                {
                    // The import needs the stored state, so a dirty report must be saved first.
                    // Cancel aborts with nothing changed.
                    if (Report.IsDirty)
                    {
                        var mesResult = XtraMessageBox.Show(@"Для выполнения этого действия необходимо сохранить документ, так как он был изменен. Сохранить и продолжить?", "Импорт из Excel",
                            MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
                        if (mesResult == DialogResult.Cancel)
                        {
                            return;
                        }

                        Report.SaveReport(false, false, false, false, true);
                    }
                    // When no big-part code was captured, the list code takes its place, so that
                    // the tab reactivation for forms 739, 844, 846, 989 and 990 has a target.
                    if (saved_cur_part == "")
                    {
                        saved_cur_part = list_code;
                    }

                    // The value returned here must be passed back to TurnAfterProcess whether or
                    // not the import succeeds, so the report's display mode ends up as it was
                    // before the import.
                    int prev = _report.TurnBeforeProcess(true);

                    // import_excel reports success for this form, document and report. Its result
                    // decides whether the reload path runs.
                    bool imported = dataExchangeForm.import_excel(Rp.DocFormNum, Rp.DocId, Rp.ReportId);
                    if (!imported)
                    {
                        _report.TurnAfterProcess(prev, true);
                    }

                    // On success, the document is reloaded before any refill or recalculation so
                    // that those steps work on the imported data.
                    if (imported)
                    {
                        ((IImportToEditorHost)this).ReloadDocumentNeeded();

                        // These three forms get a wait form while the screen is refreshed, the
                        // dictionary cells are refilled, the report is saved and the algorithms
                        // run.
                        if (Rp.DocFormNum == "716" || Rp.DocFormNum == "739" || Rp.DocFormNum == "777")
                        {
                            // The splash manager has no parent form and uses the WaitForm5 type,
                            // with fade in and fade out enabled.
                            var waitForm = new SplashScreenManager(null, typeof(WaitForm5), true, true);

                            waitForm.ShowWaitForm();
                            waitForm.SetWaitFormCaption(" Подождите ");
                            waitForm.SetWaitFormDescription(" Идет заполнение данными экранной формы ... ");

                            // DoEvents lets the wait form paint before ForceRefresh keeps the UI
                            // thread busy. The second call processes messages queued by the
                            // refresh.
                            Application.DoEvents();

                            ForceRefresh();

                            Application.DoEvents();

                            List<string> keys = new List<string>();

                            //# заполнены учетные и контактные данные сдающего  + Дополнительные сведения
                            if (Rp.DocFormNum == "739")
                            {
                                keys.Add("01");
                                keys.Add("02");
                            }
                            else
                            {
                                keys.Add("01");
                            }

                            // The keys are refilled after the refresh, and the report is saved
                            // before the calculation so that the algorithms see the filled cells.
                            B2KeyBindingContainer.GetContainer(Rp.ReportId, -1).FillDictionaryCell(keys);
                            _report.SaveReport(false, false, false, false, true);

                            // This repeats the enclosing form test, so within this block the
                            // calculation always runs.
                            if (Rp.DocFormNum == "739" || Rp.DocFormNum == "716" || Rp.DocFormNum == "777")
                            {
                                // The calculator is built from the report id as a string and runs
                                // the "algorithms" step.
                                var calc = new B2ProcessCalculate(Rp.ReportId.ToString());
                                calc.Process("algorithms");
                            }

                            // The wait form is closed only if it is still shown.
                            if (waitForm.IsSplashFormVisible)
                            {
                                waitForm.CloseWaitForm();
                            }
                        }

                        // Restores the mode saved by TurnBeforeProcess; a failed import
                        // restored it right after import_excel.
                        _report.TurnAfterProcess(prev, true);

                        //обновление формы

                        Action makeActiveControl = () =>
                        {
                            // "010000000000" is the default tab. Each later test overrides it for
                            // its forms, so 683 and 716 keep the default, 624 gives
                            // "020000000000", and 739 gives the saved part code.
                            var gotControl = "010000000000";
                            if (Rp.DocFormNum == "739")
                            {
                                gotControl = saved_cur_part;
                            }
                            if (Rp.DocFormNum == "624" || Rp.DocFormNum == "728")
                            {
                                gotControl = "020000000000";
                            }
                            if (Rp.DocFormNum == "844")
                            {
                                gotControl = saved_cur_part;
                            }
                            if (Rp.DocFormNum == "846")
                            {
                                gotControl = saved_cur_part;
                            }
                            if (Rp.DocFormNum == "989" || Rp.DocFormNum == "990")
                            {
                                gotControl = saved_cur_part;
                            }
                            if (Rp.DocFormNum == "635")
                            {
                                gotControl = "090000000000";
                            }
                            if (Rp.DocFormNum == "727" || Rp.DocFormNum == "747" || Rp.DocFormNum == "748")
                            {
                                gotControl = list_code;
                            }
                            if (Rp.DocFormNum == "777")
                            {
                                gotControl = "01";
                            }

                            if (Rp.DocFormNum == "968")
                            {
                                gotControl = "170000000000";
                            }

                            ((B2ReportBinding)B2BindingContainer.Instance.GetReportBinding(Rp.ReportId)).ActivateTabForName(gotControl);
                        };
                        
                        // BeginInvoke queues the tab activation until the current message has been
                        // handled, so it runs after SetActiveChildForm and OpenClosePanel. The
                        // lambda reads list_code and saved_cur_part at that later time.
                        BeginInvoke(makeActiveControl);
                            
                        SetActiveChildForm();
                        OpenClosePanel(true);
                    }
                }
                else
                {
                    // Shown when the form and section pair is not in the whitelist. Nothing has
                    // been saved or changed by then.
                    XtraMessageBox.Show(@"Данный раздел не предназначен для импорта данных из Excel.", "Импорт из Excel");
                }
            }
        }

        /// <summary>
        /// Engine route: an empty DocId returns silently. A DocId that is not in Guid format makes
        /// the Guid constructor throw. The context from BeforeImportToDocument is handed to
        /// AfterImportToDocument together with whether the report changed.
        /// </summary>
        private void ImportExcelFileToDocByPfrEngine()
        {
            if (string.IsNullOrEmpty(Rp.DocId))
            {
                return;
            }

            var context = BeforeImportToDocument();
            
            var isReportChanged = Importer.AskAndImportExcelFromDocEditor(new Guid(Rp.DocId), this);

            AfterImportToDocument(context, isReportChanged);
        }

        /// <summary>
        /// Runs only when Panel2 becomes hidden. It reactivates the current tab's control in the
        /// report's tabbed view. Each step is skipped if its binding, manager, view or active
        /// document is missing.
        /// </summary>
        private void splitContainerControl1_Panel2_VisibleChanged(object sender, EventArgs e)
        {
            if (!splitContainerControl1.Panel2.Visible)
            {
                var documentBinding = B2BindingContainer.Instance.Bindings.FirstOrDefault(b => b.ReportId == _report.ReportPar.ReportId && b.B2ControlType == ControlTypeEnum.ReportPart);

                if (documentBinding != null)
                {
                    // The UiControl of a ReportPart binding is cast directly to a DocumentManager.
                    // A view that is not a TabbedView yields null below and stops the handler.
                    var reportDocumentManager = (DevExpress.XtraBars.Docking2010.DocumentManager)documentBinding.UiControl;

                    if (reportDocumentManager != null)
                    {
                        var reportTabbedView = reportDocumentManager.View as DevExpress.XtraBars.Docking2010.Views.Tabbed.TabbedView;

                        if (reportTabbedView != null && reportTabbedView.ActiveDocument != null)
                        {
                            reportTabbedView.ActivateDocument(reportTabbedView.ActiveDocument.Control);
                        }
                    }
                }
            }
        }

        private void RepaintTurnableReportParts()
        {
            // The `as` cast gives null when the binding is not a B2ReportBinding, and the
            // null-conditional call then does nothing.
            var documentBinding = B2BindingContainer.Instance.Bindings.FirstOrDefault(b => b.ReportId == _report.ReportPar.ReportId && b.B2ControlType == ControlTypeEnum.ReportPart) as B2ReportBinding;
            documentBinding?.RebuildTurnableParts(_report);
        }

        public void ForceRefeshDocumentForm()
        {
            // Public entry point that exposes the private ForceRefresh to callers outside the
            // form.
            ForceRefresh();
        }

        private void FormDocument_Enter(object sender, EventArgs e)
        {
            // Subscribes to CanExecuteChanged when the form gains focus. Deactivate unsubscribes,
            // so the two must stay paired.
            SubscribeToCanExecuteChanged();
            SetActiveChildForm();
        }

        private void SetActiveChildForm()
        {
            // Without a main menu form nothing is recorded. With a null report, only the child
            // form is set and the previous ActiveReport is kept.
            if (_mainMenuForm != null)
            {
                _mainMenuForm.ActiveChildForm = this;
                if (_report != null)
                {
                    _mainMenuForm.ActiveReport = _report;
                }
            }
        }

        private void FormDocument_Deactivate(object sender, EventArgs e)
        {
            // Reverses Enter. ActiveChildForm is cleared but ActiveReport is left as it was. The
            // editor side is notified, created menus are hidden, all coincidence forms are closed,
            // and the menu is reset with empty arguments.
            UnsubscribeFromCanExecuteChanged();

            if (_mainMenuForm != null)
            {
                _mainMenuForm.ActiveChildForm = null;
            }

            if (_pfrEditorSide != null)
            {
                _pfrEditorSide.OnFormDeactivated();
            }

            ShowCreatedMenus(false);
            CoincidenceForm.CloseAllForm();
            Menu_Lib.call_menu_set("", "", false, "");
        }

        /// <summary>
        /// Был ли отчёт раскрыт по форме получателя данных
        /// </summary>
        public bool DataTurnMode => _report != null && Convert.ToBoolean(_report.DocumentDataTurnMode);

        /// <summary>
        /// Регистрирует команды, доступные для формы отчёта в глобальном списке команд.
        /// </summary>
        public void RegisterReportCommands()
        {
            // Each form command is added to its shared composite. The Excel import and Excel
            // pattern import commands are attached separately by RegisterImportFromExcelCommand.
            DocumentCommands.SaveCommand.RegisterCommand(SaveDocumentCommand);
            DocumentCommands.PrintCommand.RegisterCommand(PrintDocumentCommand);
            DocumentCommands.CalculateCommand.RegisterCommand(CalculateDocumentCommand);
            DocumentCommands.ValidateCommand.RegisterCommand(ValidateDocumentCommand);
            DocumentCommands.SheetValidateCommand.RegisterCommand(SheetValidateDocumentCommand);
            DocumentCommands.SheetXsdValidateCommand.RegisterCommand(SheetXsdValidateDocumentCommand);
            DocumentCommands.XsdValidateCommand.RegisterCommand(XsdValidateDocCommand);
            DocumentCommands.CheckByPoPdCommand.RegisterCommand(CheckByPoPdCommand);
            DocumentCommands.CheckByGnivcTesterCommand.RegisterCommand(CheckByGnivcTesterCommand);
            DocumentCommands.MoveDataCommand.RegisterCommand(MoveDocumentDataCommand);
            DocumentCommands.MoveUtochDataCommand.RegisterCommand(MoveUtochDocumentDataCommand);
            DocumentCommands.TurnDataCommand.RegisterCommand(TurnDataCommand);
            DocumentCommands.ShowThousandsSepCommand.RegisterCommand(ShowThousandsSepCommand);
            DocumentCommands.TabMultiLineCommand.RegisterCommand(TabMultiLineCommand);
            DocumentCommands.MinRowHeightCommand.RegisterCommand(MinRowHeightCommand);
            DocumentCommands.AttachementCommand.RegisterCommand(AttachFilesCommand);
            DocumentCommands.ExportToExcelShortCommand.RegisterCommand(ExportExcelShortCommand);
            DocumentCommands.ExportToExcelCommand.RegisterCommand(ExportExcelCommand);
            DocumentCommands.ExportToExcelPatternCmd.RegisterCommand(ExportExcelPattern);
            DocumentCommands.ExcelImportDocCommand.RegisterCommand(ImportExcelDoc);
            DocumentCommands.ExcelImportDocVisible.RegisterCommand(ImportExcelDocVisible);
            DocumentCommands.ImportFromXmlCommand.RegisterCommand(ImportFromXmlCommand);
            DocumentCommands.ImportFromTxtCommand.RegisterCommand(ImportFromTxtCommand);
            DocumentCommands.ImportFromManyXmlCommand.RegisterCommand(ImportFromManyXmlCommand);
            DocumentCommands.ImportNdsBranchesFromManyXmlCommand.RegisterCommand(ImportNdsBranchesXmlCommand);
            DocumentCommands.ImportFromExcelConnectorCommand.RegisterCommand(ImportFromExcelConnectorCommand);
            DocumentCommands.PilotExportToXmlCommand.RegisterCommand(PilotExportToXmlCommand);
            DocumentCommands.CrsFillTwoSheetCommand.RegisterCommand(CrsFillTwoSheetCommand);
            DocumentCommands.ImportFromInterfaceTableCommand.RegisterCommand(ImportFromInterfaceTableCommand);
            DocumentCommands.ImportFromUniversalInterfaceTableCommand.RegisterCommand(ImportFromUniInterfaceTableCommand);
            DocumentCommands.ExportToUniversalInterfaceTableCommand.RegisterCommand(ExportToUniInterfaceTableCommand);
            DocumentCommands.ExportToExelTemplateCommand.RegisterCommand(ExportToExelTemplateCommand);
            DocumentCommands.SaveAndExitCommand.RegisterCommand(SaveAndExitDocumentCommand);
            DocumentCommands.ExitCommand.RegisterCommand(ExitDocumentCommand);
            DocumentCommands.RawImportToDocumentCommand.RegisterCommand(RawImportToDocCommand);
            DocumentCommands.RawExportDocumentCommand.RegisterCommand(RawExportDocCommand);
            DocumentCommands.NormDocCommand.RegisterCommand(NormDocCommand);
        }

        /// <summary>
        /// Вычисляет доступность команд для формы отчёта.
        /// </summary>
        public void RaiseReportCanExecuteCommands()
        {
            // Re-evaluates availability of the listed commands. ImportExcelPattern and
            // ImportExcelCommand are included even though RegisterImportFromExcelCommand registers
            // them.
            SaveDocumentCommand.RaiseCanExecuteChanged();
            PrintDocumentCommand.RaiseCanExecuteChanged();
            CalculateDocumentCommand.RaiseCanExecuteChanged();
            ValidateDocumentCommand.RaiseCanExecuteChanged();
            XsdValidateDocCommand.RaiseCanExecuteChanged();
            MoveDocumentDataCommand.RaiseCanExecuteChanged();
            MoveUtochDocumentDataCommand.RaiseCanExecuteChanged();
            TurnDataCommand.RaiseCanExecuteChanged();
            ShowThousandsSepCommand.RaiseCanExecuteChanged();
            TabMultiLineCommand.RaiseCanExecuteChanged();
            AttachFilesCommand.RaiseCanExecuteChanged();
            ExportExcelCommand.RaiseCanExecuteChanged();
            ImportExcelPattern.RaiseCanExecuteChanged();
            ExportExcelPattern.RaiseCanExecuteChanged();
            ExportExcelShortCommand.RaiseCanExecuteChanged();
            ImportExcelCommand.RaiseCanExecuteChanged();
            ImportFromXmlCommand.RaiseCanExecuteChanged();
            ImportFromTxtCommand.RaiseCanExecuteChanged();
            ImportFromManyXmlCommand.RaiseCanExecuteChanged();
            ImportNdsBranchesXmlCommand.RaiseCanExecuteChanged();
            ImportFromExcelConnectorCommand.RaiseCanExecuteChanged();
            PilotExportToXmlCommand.RaiseCanExecuteChanged();
            CrsFillTwoSheetCommand.RaiseCanExecuteChanged();
            ImportFromInterfaceTableCommand.RaiseCanExecuteChanged();
            ImportFromUniInterfaceTableCommand.RaiseCanExecuteChanged();
            ExportToUniInterfaceTableCommand.RaiseCanExecuteChanged();
            ExportToExelTemplateCommand.RaiseCanExecuteChanged();
            SaveAndExitDocumentCommand.RaiseCanExecuteChanged();
            ExitDocumentCommand.RaiseCanExecuteChanged();
            RawImportToDocCommand.RaiseCanExecuteChanged();
            RawExportDocCommand.RaiseCanExecuteChanged();
            ImportExcelDoc.RaiseCanExecuteChanged();
            ImportExcelDocVisible.RaiseCanExecuteChanged();
        }

        public void RegisterImportFromExcelCommand()
        {
            // Attaches the CRS amount, TIN and update imports and the two general Excel import
            // commands. This is independent of RegisterReportCommands.
            DocumentCommands.ImportCrsAmountFromExcelCommand.RegisterCommand(ImportCrsAmountExcelCommand);
            DocumentCommands.ImportCrsTinFromExcelCommand.RegisterCommand(ImportCrsTinExcelCommand);
            DocumentCommands.ImportCrsUpdateFromExcelCommand.RegisterCommand(ImportCrsUpdateExcelCommand);
            DocumentCommands.ImportFromExcelPatternCmd.RegisterCommand(ImportExcelPattern);
            DocumentCommands.ImportFromExcelCommand.RegisterCommand(ImportExcelCommand);
        }

        public void EnableDisableEnterDirectionButton(bool isVisible)
        {
            // The isVisible flag sets Enabled, not visibility, on all four direction and
            // calculation items together.
            ciIncludeCalc.Enabled = isVisible;
            ciVertical.Enabled = isVisible;
            ciHorizontal.Enabled = isVisible;
            ciOnlyData.Enabled = isVisible;
        }

        /// <summary>
        /// Returns the form's report, which other members of this file treat as possibly null.
        /// </summary>
        public IB2StandardReport StandardReport
        {
            get
            {
                return _report;
            }
        }
    }
}
