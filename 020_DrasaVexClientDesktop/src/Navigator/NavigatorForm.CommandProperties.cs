/*
 * Wires the navigator's actions to Prism DelegateCommand objects and implements several of their
 * handlers and enable checks. Each command property builds its command on first read from an
 * execute handler and a CanExecute predicate, then caches it in a backing field so every later
 * read returns the same instance. The predicates read the shared SelectedReportSlot, IsNotGrOp and
 * permission checks reached through Context.User. The handlers shown here either publish
 * EventAggregator events, or show dialogs and call document or KE services and then refresh the
 * report slot list. Status changes, and KE actions when the report slot list is showing, then call
 * RaiseCanExecute so enabled states follow the new document state.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using DrasaVex.Client.Main.Module.Interface;
using DrasaVex.Client.Desktop.Events;
using DrasaVex.Client.Desktop.TaxPayer;
using DrasaVex.Client.Desktop.Warrant;
using DrasaVex.Client.Desktop.Forms;
using DrasaVex.Client.Desktop.Module.Interface;
using DrasaVex.Domain;
using DrasaVex.Core;
using DrasaVex.Core.Exceptions;
using DrasaVex.Core.Utils;
using Prism.Commands;
using Prism.Events;
using NLog;
using DevExpress.XtraEditors;
using Colors = DevExpress.XtraVerticalGrid.ColorScheme;
using DevExpress.XtraVerticalGrid.Views;
using Unity;
using CommonServiceLocator;
using DrasaVex.Client.Main.Controller.StandardReport;
using DrasaVex.Client.Main.Controller.Event;
using DrasaVex.Client.Main.Controller;
using DrasaVex.Client.Main.Controller.BigData;
using DrasaVex.Client.Main.Controller.BigData.Forms;
using DrasaVex.Domain.DocFormReceiver.Info;
using DrasaVex.Domain.Enums;
using DrasaVex.Domain.NavigatorReportSlot.Info;
using DrasaVex.Domain.Security;
using DrasaVex.Domain.Security.Enum;
using DevExpress.XtraGrid.Views.Grid;
using Context = DrasaVex.Domain.Security.Context;

namespace DrasaVex.Client.Desktop.Navigator
{
    public partial class NavigatorForm : XtraForm

    {
        /// <summary>
        /// The conditions are joined with short-circuit &amp;&amp;, so the null test on
        /// SelectedReportSlot and the HasValue test run before the properties are read and before
        /// DocumentId.Value is passed to the permission check; reordering them could throw instead
        /// of returning false.
        /// </summary>
        private bool CorrectReportCanExecute()

        {
            // Enabled only for an accepted, correctable document that is not a purchase-book
            // request, with write permission on that document. An accepted document is stored
            // «Сдан» (Passed, 3: the TKS status change «Принят» sets it, the server corrects only it).
            return IsNotGrOp() && SelectedReportSlot != null &&
                   SelectedReportSlot.ItemType != NavigatorItemType.BookBuyReq &&
                   SelectedReportSlot.CanCorrect &&
                   SelectedReportSlot.DocStatus == DocumentStatus.Passed &&
                   SelectedReportSlot.DocumentId.HasValue &&
                   Context.User.SC.Obj.IsGrantForDoc(DocPermissions.Write, SelectedReportSlot.DocumentId.Value);
        }


        /// <summary>
        /// Обработка нажатия "Создать уточняющий документ"
        /// </summary>
        private void OnCorrectReport()
        {
            // The cursor in effect before the command is saved so the finally block can put it
            // back on every exit, including the early returns after a cancelled dialog.
            var oldCursor = Cursor.Current;
            try
            {
                // These defaults reach CorrectReport unchanged when the first branch applies:
                // forPart false and part null. The NDS branch fills both, and the last branch sets
                // only forPart.
                var forPart = false;
                string part = null;
                // The first two helpers and the third each test the form number, and the fourth
                // test matches one form type by a fixed identifier. Any match skips every prompt,
                // so no section choice is offered for these forms.
                if (TemplateUtils.IsOfrcrsMain(SelectedReportSlot.DocFormNum) ||
                    TemplateUtils.IsOfrCrsBigData(SelectedReportSlot.DocFormNum) ||
                    TemplateUtils.IsOfrfatcaMain(SelectedReportSlot.DocFormNum) ||
                    SelectedReportSlot.DocFormTypeId == new Guid("4A9980A5-0A24-4314-863F-56482504E2F0"))
                {
                    // По просьбе ФНС для точных документов нужно все разделы переносить всегда.
                    // См. TFS задача 36724.
                    // Для макроса ОФР ЦРС тоже убрать вообще переспрос с выбором раздела
                    forPart = false;
                }
                else if (TemplateUtils.IsNdsBigData(SelectedReportSlot.DocFormNum))
                {
                    // DocumentId.Value relies on CorrectReportCanExecute having required HasValue;
                    // if the handler is reached without a value, the InvalidOperationException is
                    // caught and reported by the catch block below.
                    var reportParams = new ReportParams(SelectedReportSlot.DocumentId.Value.ToString(), null);
                    var dict = PartMultiSelect.GetListPart(reportParams);
                    // The entry keyed "0" is removed before the dialog is built, so it is neither
                    // listed nor preselected.
                    dict.Remove("0");
                    // Every remaining key starts out selected, so the user unticks sections rather
                    // than picking them. The keys are copied into a new list, which keeps this
                    // selection apart from dict.
                    var selected = new List<string>(dict.Keys.ToList());
                    var form = new PartMultiSelect("Создание уточняющего документа",
                        "Укажите разделы, данные из которых нужно перенести в уточнение." + Environment.NewLine +
                        "Разделы 1-7 переносятся всегда" , "", dict, selected);
                    // A cancelled dialog or an empty selection ends the command with no document
                    // created and no refresh event. The finally block still restores the cursor.
                    if (form.ShowDialog() == DialogResult.Cancel || form.GetResult().Count == 0) return;

                    // The chosen keys are joined with commas and "0" is filtered out again. For
                    // example, choosing keys "8" and "9" sends part = "8,9" with forPart = true.
                    part = String.Join(",", form.GetResult().Keys.Where(w => w != "0"));
                    forPart = true;
                }
                else
                {
                    // The argument is always false in this branch, because forms matching
                    // IsOfrcrsMain were already taken by the first branch.
                    var form = new CorrectReportModeForm(TemplateUtils.IsOfrcrsMain(SelectedReportSlot.DocFormNum));
                    // Unlike the section picker, this dialog is shown with the navigator as its
                    // owner. Cancel stops the command before anything is created.
                    if (form.ShowDialog(this) == DialogResult.Cancel) return;

                    // In this branch only forPart comes from the user, through IsCopyData, and
                    // part stays null.
                    forPart = form.IsCopyData;
                }

                // The wait cursor is set only after all dialogs have closed, so the user does not
                // see it while choosing options.
                Cursor.Current = Cursors.WaitCursor;

                //Создание "Уточняющей" формы
                var correctReport = _container.Resolve<IB2DocumentManager>();
                // Guid.Empty means no new document id came back. The refresh and the opening below
                // are then skipped, but the refresh event further down is still published.
                var newDocId = correctReport.CorrectReport(SelectedReportSlot, forPart, part);
                if (newDocId != Guid.Empty)
                {
                    // The list is refreshed with the new id before the lookup below searches for
                    // the slot of that document.
                    RefreshReportSlotListView(newDocId);

                    //Получение созданного документа
                    var newSlotInfo = GetReportSlotFromVmByDocId(newDocId);
                    // If the lookup finds no slot, the document is created but not opened, and no
                    // message is shown.
                    if (newSlotInfo != null)
                    {
                        // The new document is opened with this form's MdiParent as the parent
                        // window.
                        ShowDocumentForm(newSlotInfo, MdiParent, false, true);
                    }
                }

                // This event fires whether or not a document was created, so report slot views
                // reload after every run that gets past the dialogs.
                ServiceLocator.Current.GetInstance<EventAggregator>()
                        .GetEvent<B2NodeChildRefreshEvent>()
                        .Publish(new B2NodeChildRefreshEventArgs { ItemType = NavigatorItemType.ReportSlot});
            }
            catch (Exception ex)
            {
                // Every exception in the handler, from dialogs, the document manager or the
                // lookup, ends here. It is logged with its details, the user gets a generic
                // message, and nothing is rethrown.
                _logger.Error(ex, "Ошибка при создании уточняющего документа.");
                XtraMessageBox.Show("Ошибка при создании уточняющего документа.", "Ошибка",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                // Runs after the catch block and after early returns, so the wait cursor never
                // stays on.
                Cursor.Current = oldCursor;
            }
        }

        public DelegateCommand OpenReadonlyCommand
        {
            get
            {
                return _openReadonlyCommand ??
                       (_openReadonlyCommand = new DelegateCommand(OnOpenReadonly, OpenReadonlyCanExecute));
            }
        }

        /// <summary>
        /// Enabled only for a saved document, the state the status handler below labels «В работе».
        /// The correction command above requires DocumentStatus.Passed, so no document satisfies
        /// both predicates at once.
        /// </summary>
        private bool OpenReadonlyCanExecute()
        {
            return IsNotGrOp() && SelectedReportSlot != null && SelectedReportSlot.ItemType != NavigatorItemType.BookBuyReq
                   && SelectedReportSlot.DocumentId != null
                   && SelectedReportSlot.DocStatus == DocumentStatus.Saved;
        }

        /// <summary>
        /// The document is not opened here. A double-click event carrying IsReadOnly = true is
        /// published, and its subscriber decides how to show it; _navigatorId tells subscribers
        /// which navigator raised it.
        /// </summary>
        private void OnOpenReadonly()
        {
            var ea = ServiceLocator.Current.GetInstance<EventAggregator>();
            var showEvent = ea.GetEvent<NavigatorReportSlotDoubleClickEvent>();
            showEvent.Publish(new NavigatorReportSlotDoubleClickEventArgs
            {
                ReportSlot = SelectedReportSlot,
                NavigatorId = _navigatorId,
                IsReadOnly = true
            });
        }

        public DelegateCommand AddTaxPayerCommand
        {
            get
            {
                return _addTaxPayerCommand ??
                       (_addTaxPayerCommand = new DelegateCommand(OnAddTaxPayer, AddTaxPayerCanExecute));
            }
        }

        /// <summary>
        /// Добавление нового налогоплательщика
        /// </summary>
        private void OnAddTaxPayer()
        {
            // The wait cursor is set before the wizard appears. The finally block resets it to
            // Cursors.Default rather than to the earlier cursor.
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                var form = new AddTaxPayerWizard();
                // Only OK triggers the refresh chain. The solver caches are invalidated before the
                // tree is rebuilt, and other navigators are told to refresh through
                // NavigatorRefreshEvent.
                if (form.ShowDialog() == DialogResult.OK)
                {
                    Solver.SolverEngine.InvalidateSolverCaches();
                    OnRefreshTree();
                    ServiceLocator.Current.GetInstance<EventAggregator>().GetEvent<NavigatorRefreshEvent>()
                            .Publish(new NavigatorRefreshEventArgs { NavigatorId = _navigatorId });
                }
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }

        private bool AddTaxPayerCanExecute()
        {
            // Requires the tree control itself to have focus, so the command is disabled while
            // focus sits in the details list. The node's TYPE column must hold the global
            // taxpayers item, and the user needs the global taxpayer-create permission.
            return NavigationTree.Focused &&
                   NavigationTree.FocusedNode != null &&
                   ((NavigatorItemType)NavigationTree.FocusedNode["TYPE"] == NavigatorItemType.GlobalTaxPayers) &&
                   (Context.User.SC.Obj.IsGrantForGlobal(GlobalPermissions.TaxpayerCanCreate));
        }

        #region Commands

        #region OpenDoc...

        /// <summary>
        /// Команда для открытия документа
        /// </summary>
        public DelegateCommand OpenDocCommand
        {
            get { return _openDocCommand ?? (_openDocCommand = new DelegateCommand(OnOpenDoc, OpenDocCanExecute)); }
        }

        /// <summary>
        /// Команда для открытия документа в ОКНЕ
        /// </summary>
        public DelegateCommand OpenDocWinCommand
        {
            get { return _openDocWinCommand ?? (_openDocWinCommand = new DelegateCommand(OnOpenWinDoc, OpenWinDocCanExecute)); }
        }
        #endregion

        #region RemoveDoc...
        /// <summary>
        /// Команда для удаления отчетности
        /// </summary>
        public DelegateCommand RemoveDocCommand
        {
            get
            {
                return _removeDocCommand ?? (_removeDocCommand = new DelegateCommand(OnRemoveDoc, RemoveDocCanExecute));
            }
        }

        #endregion

        #region ExportDoc...

        /// <summary>
        /// Команда для выгрузки документа
        /// </summary>
        public DelegateCommand ExportDocCommand
        {
            get { return _exportDocCommand ?? (_exportDocCommand = new DelegateCommand(OnExportDoc, ExportDocCanExecute)); }
        }
        /// <summary>
        /// Команда для выгрузки документа в XML
        /// </summary>
        public DelegateCommand ExportRawCommand
        {
            get { return _exportRawCommand ?? (_exportRawCommand = new DelegateCommand(OnExportRaw, ExportRawCanExecute)); }
        }

        /// <summary>
        /// Создать пакет XML
        /// </summary>
        public DelegateCommand ExportPeriodCommand
        {
            get { return _exportPeriodCommand ?? (_exportPeriodCommand = new DelegateCommand(OnExportPeriod, ExportPeriodCanExecute)); }
        }

        /// <summary>
        /// Выгрузка данных из документа в Excel
        /// </summary>
        public DelegateCommand ExportExcelCommand
        {
            get
            {
                return _exportExcelCommand ?? (_exportExcelCommand = new DelegateCommand(OnExportExcel, ExportExcelCanExecute));
            }
        }

        /// <summary>
        /// Выгрузка данных из документа в Excel (упрощенный вариант)
        /// </summary>
        public DelegateCommand ExportExcelShortCommand
        {
            get
            {
                return _exportExcelShortCommand ?? (_exportExcelShortCommand = new DelegateCommand(OnExportExcelShort, ExportExcelShortCanExecute));
            }
        }
        #endregion

        #region ImportDocs...

        public DelegateCommand ImportDocsCommand
        {
            get { return _importDocsCommand ?? (_importDocsCommand = new DelegateCommand(OnImportDocs, ImportDocsCanExecute)); }
        }
        public DelegateCommand ImportToDocCommand
        {
            get { return _importToDocCommand ?? (_importToDocCommand = new DelegateCommand(OnImportToDoc, ImportToDocCanExecute)); }
        }

        #endregion

        #region ChangeDocNote...
        /// <summary>
        /// Команда для добавления/удаления примечания
        /// </summary>

        public DelegateCommand ChangeNoteCommand
        {
            get
            {
                return _changeNoteCommand ??
                       (_changeNoteCommand = new DelegateCommand(OnChangeNote, ChangeNoteCanExecute));
            }
        }
        #endregion

        #region Archive commands

        /// <summary>
        /// Команда добавления в архив/удаление из архива
        /// </summary>
        public DelegateCommand ArchiveCommand
        {
            get
            {
                return _archiveCommand ?? (_archiveCommand = new DelegateCommand(OnArchive, ArchiveCanExecute));
            }
        }

        /// <summary>
        /// Команда печати документа
        /// </summary>
        public DelegateCommand PrintDocCommand
        {
            get
            {
                return _printDocCommand ?? (_printDocCommand = new DelegateCommand(OnPrintDoc, PrintDocCanExecute));
            }
        }
        #endregion

        #region другое...

        /// <summary>
        /// Команда показа отладочной информации документа
        /// </summary>
        public DelegateCommand DebugInfoCommand
        {
            get
            {
                return _debugInfoCommand ?? (_debugInfoCommand = new DelegateCommand(OnDebugInfo, DebugInfoCanExecute));
            }
        }

        /// <summary>
        /// Команда данных ПФР
        /// </summary>
        public DelegateCommand PfrPersonsCommand
        {
            get
            {
                return _PfrPersonsCommand ?? (_PfrPersonsCommand = new DelegateCommand(OnPfrPersons, PfrPersonsCanExecute));
            }
        }

        #endregion
        #endregion

        #region TreeCommands
        /// <summary>
        /// Обновляет дерево навигатора
        /// </summary>
        public DelegateCommand RefreshTreeCommand
        {
            get
            {
                return _refreshTreeCommand ?? (_refreshTreeCommand = new DelegateCommand(OnRefreshTree, RefreshTreeCanExecute));
            }
        }

        /// <summary>
        /// Обработка нажатия "Развернуть все"
        /// </summary>
        public DelegateCommand ExpandAllCommand
        {
            get
            {
                return _expandAllCommand ?? (_expandAllCommand = new DelegateCommand(OnExpandAll, ExpandAllCanExecute));
            }
        }
        /// <summary>
        /// Обработка нажатия "Свернуть все"
        /// </summary>
        public DelegateCommand CollapseAllCommand
        {
            get
            {
                return _collapseAllCommand ?? (_collapseAllCommand = new DelegateCommand(OnCollapseAll, CollapseAllCanExecute));
            }
        }

        #endregion

        #region TaxPayers and ReportStreams commands

        /// <summary>
        /// Редактирование выбранного налогоплательщика в навигаторе
        /// </summary>
        public DelegateCommand EditTaxPayerCommand
        {
            get
            {
                return _editTaxPayerCommand ?? (_editTaxPayerCommand = new DelegateCommand(OnEditTaxPayer, EditTaxpayerCanExecute));
            }
        }

        /// <summary>
        /// Удаление выбранного налогоплательщика в навигаторе
        /// </summary>
        public DelegateCommand DeleteTaxPayerCommand
        {
            get
            {
                return _deleteTaxPayerCommand ?? (_deleteTaxPayerCommand = new DelegateCommand(OnDeleteTaxPayer, DeleteTaxPayerCanExecute));
            }
        }

        /// <summary>
        /// Удаление выбранных в навигаторе филиалов
        /// </summary>
        public DelegateCommand DeleteBranchsCommand
        {
            get { return _deleteBranchsCommand ?? (_deleteBranchsCommand = new DelegateCommand(OnDeleteBranchs, DeleteBranchsCanExecute)); }
        }

        /// <summary>
        /// Удаление отчетности
        /// </summary>
        public DelegateCommand DeleteRSCommand
        {
            get { return _deleteRSCommand ?? (_deleteRSCommand = new DelegateCommand(OnDeleteRS, DeleteRSCanExecute)); }
        }

        /// <summary>
        /// Операции над филиалами и отчетностью
        /// </summary>
        public DelegateCommand AddReportStreamCommand
        {
            get
            {
                return _addReportStreamCommand ??
                       (_addReportStreamCommand = new DelegateCommand(OnAddReportStream, AddReportStreamCanExecute));
            }
        }

        /// <summary>
        /// Массовое создание филиалов
        /// </summary>
        public DelegateCommand AddReportStreamsCommand
        {
            get
            {
                return _addReportStreamsCommand ??
                       (_addReportStreamsCommand = new DelegateCommand(OnAddReportStreams, AddReportStreamsCanExecute));
            }
        }

        public DelegateCommand EditReportStreamCommand
        {
            get
            {
                return _editReportStreamCommand ??
                       (_editReportStreamCommand = new DelegateCommand(OnEditReportStream, EditReportStreamCanExecute));
            }
        }
        #endregion

        #region Executive and Warrant commands
        /// <summary>
        /// Добавление нового руководителя
        /// </summary>
        public DelegateCommand AddExecutiveCommand
        {
            get
            {
                return _addExecutiveCommand ?? (_addExecutiveCommand = new DelegateCommand(OnAddExecutive, AddExecutiveCanExecute));
            }
        }

        public DelegateCommand EditExecutiveCommand
        {
            get
            {
                return _editExecutiveCommand ??
                       (_editExecutiveCommand = new DelegateCommand(OnEditExecutive, EditExecutiveCanExecute));
            }
        }

        /// <summary>
        /// Команда для редактирования списка представителей налогоплательщика
        /// </summary>
        public DelegateCommand<WarrantContoraType?> WarrantListCommand
        {
            get
            {
                // The type argument is nullable because Prism's generic DelegateCommand rejects
                // non-nullable value types. The same parameter goes both to the handler and to the
                // predicate.
                return _warrantListCommand ??
                       (_warrantListCommand = new DelegateCommand<WarrantContoraType?>(OnWarrantListExecutive, WarrantListCanExecute));
            }
        }

        /// <summary>
        /// Удаление филиала
        /// </summary>
        public DelegateCommand DeleteReportStreamCommand
        {
            get
            {
                return _deleteReportStreamCommand ??
                       (_deleteReportStreamCommand = new DelegateCommand(OnDeleteReportStream, DeleteReportStreamCanExecute));
            }
        }

        /// <summary>
        /// Удаление руководителя
        /// </summary>
        public DelegateCommand DeleteExecutiveCommand
        {
            get
            {
                return _deleteExecutiveCommand ?? (_deleteExecutiveCommand = new DelegateCommand(OnDeleteExecutive, DeleteExecutiveCanExecute));
            }
        }
        #endregion

        /// <summary>
        /// Команда перевода документа в средующий статус - В работе
        /// </summary>
        public DelegateCommand InProgressStatusCommand
        {
            get { return _inProgressStatusCommand ?? (_inProgressStatusCommand = new DelegateCommand(OnInProgressStatus, InProgressStatusCanExecute)); }
        }

        /// <summary>
        /// Enabled for documents in Ready or Accepted; OnInProgressStatus moves them to Saved. The
        /// check also needs the ChangeStatus permission on the document.
        /// </summary>
        private bool InProgressStatusCanExecute()
        {
            return IsNotGrOp() && SelectedReportSlot != null && SelectedReportSlot.ItemType != NavigatorItemType.BookBuyReq &&
                   (SelectedReportSlot.DocStatus == DocumentStatus.Ready || SelectedReportSlot.DocStatus == DocumentStatus.Accepted) &&
                   Context.User.SC.Obj.IsGrantForDoc(DocPermissions.ChangeStatus, SelectedReportSlot.DocumentId.Value);
        }

        public DelegateCommand RedirectToFssInsurerAccount
        {
            get { return _redirectToFssInsurerAccount ?? (_redirectToFssInsurerAccount = new DelegateCommand(OnRedirectToFssInsurerAccount, RedirectToFssInsurerAccountCanExecute)); }
        }

        /// <summary>
        /// Enabled for either of two form type ids whatever the document status, with no permission
        /// check.
        /// </summary>
        private bool RedirectToFssInsurerAccountCanExecute()
        {
            return IsNotGrOp() && SelectedReportSlot != null &&
                   (SelectedReportSlot.DocFormTypeId == B2Constants.FssConfirmOkvedTypeId
                    || SelectedReportSlot.DocFormTypeId == B2Constants.SfrConfirmOkvedTypeId);
        }


        private void OnRedirectToFssInsurerAccount()
        {
            // The fixed address is handed to Process.Start, which lets the shell open it in the
            // default browser.
            System.Diagnostics.Process.Start("https://lk.fss.ru/");
        }

        /// <summary>
        /// Runs after a successful status change. It publishes a refresh for the one document
        /// marked IsDirty and only then calls RaiseCanExecute, so enable checks see the new status.
        /// </summary>
        private void AfterDocumentStateSet(Guid docId)
        {
            var ea = ServiceLocator.Current.GetInstance<EventAggregator>();
            var refreshEvent = ea.GetEvent<B2NodeChildRefreshEvent>();
            refreshEvent.Publish(new B2NodeChildRefreshEventArgs
            {
                NavigatorId = _navigatorId,
                ItemType = NavigatorItemType.ReportSlot,
                Details = new StructSlotDetailsRefresh
                {
                    documentID = docId,
                    docLifeCycleState = DocLifeCycleState.IsDirty
                }
            });
            RaiseCanExecute();
        }

        /// <summary>
        /// Every refusal raised during a status change uses this caption and a warning icon.
        /// </summary>
        private void showLockErrorMsg(string msg)
        {
            XtraMessageBox.Show(msg, "Изменение статуса документа", MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        /// <summary>
        /// The three handlers are assigned before Set runs at the end, so they are in place during
        /// the change to DocumentStatus.Saved, which the messages below call «В работе».
        /// </summary>
        private void OnInProgressStatus()
        {
            var k = new B2DocumentManager.DocStatusChanger(SelectedReportSlot.DocumentId.Value);
            k.OnLockError = (S) => { showLockErrorMsg(S); };
            k.AfterSet = (docID) => { AfterDocumentStateSet(docID); };
            k.EnableChangeDocStatus = (nris) =>
            {
                // Refuses with a message and returns false when all four hold: DocKonGuid is not
                // "", its KE status level is at least 6, that level is neither 9 nor 14, and the
                // local setting does not allow sent documents back into work. For example, level 7
                // with the setting off is refused, while level 9 falls through to the checks
                // below. Because only "" is tested, a null DocKonGuid also counts as present.
                if (nris.DocKonGuid != "" && KELite.DocumentKonStatus_Level(nris.DocKonStatus) >= 6
                    && KELite.DocumentKonStatus_Level(nris.DocKonStatus) != 9
                    && KELite.DocumentKonStatus_Level(nris.DocKonStatus) != 14
                    && !Module.Interface.LocalSettings.LocalSettings.Instance.PossibleChangeDocStateFromSendToWork)
                {
                    XtraMessageBox.Show("Документ уже был отправлен контролирующий орган. Такие документы не могут " +
                        "быть переведены в состояние <В работе>.", "Отказано");
                    return false;
                }

                // An Accepted document needs an explicit Yes from the user; other statuses that
                // pass the first test are allowed without a prompt.
                if (nris.DocStatus == DocumentStatus.Accepted)
                {
                    string budgetReceiver = string.Empty;
                    string textAgency = string.Empty;
                    // This text fills the {1} slot of the question below. It uses the selected
                    // slot's PeriodEnd, while the office lookup that follows uses nris.PeriodEnd.
                    budgetReceiver = DocFormReceiverInfoDict.GetTextAgency(DocFormReceiverInfoDict.StringBudgetReceiver.SendedQuote,
                        nris.DocFormId, nris.ReportStreamTypeValue,
                        nris.DocFormTypeId, SelectedReportSlot.PeriodEnd);
                    textAgency = DocFormReceiverInfoDict.GetOffice(nris.DocFormId, nris.ReportStreamTypeValue,
                        nris.DocFormTypeId, nris.PeriodEnd);
                    // The office text fills {0} and the text from GetTextAgency fills {1}.
                    var output = String.Format(
                        "Изменять документ, который действительно сдан в {0}, обычно нельзя." +
                        "\nЕсли же Вы пометили документ как {1} по ошибке, нажмите \"Да\"." +
                        "\n\nПеревести документ в состояние \"В работе\"?", textAgency,
                        budgetReceiver);
                    // Yes returns true and allows the change; No returns false.
                    return XtraMessageBox.Show(output, "Перевод документа в состояние «В работе»",
                        MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes;
                }
                // Reached for statuses other than Accepted once the KE check has passed.
                return true;
            };
            k.Set(DocumentStatus.Saved);
        }

        /// <summary>
        /// Команда перевода документа в средующий статус - Подготовлен
        /// </summary>
        public DelegateCommand ReadyStatusCommand
        {
            get { return _readyStatusCommand ?? (_readyStatusCommand = new DelegateCommand(OnReadyStatus, ReadyStatusCanExecute)); }
        }

        public DelegateCommand KELite_Check_Command
        {
            get
            {
                return _KELite_Check_Command ??
                       (_KELite_Check_Command = new DelegateCommand(OnKELite_Check, KELite_Check_CanExecute));
            }
        }

        /// <summary>
        /// Команда отправки.
        /// </summary>
        public DelegateCommand KELite_Send_SFR_Command
        {
            get
            {
                return _KELite_Send_SFR_Command ??
                       (_KELite_Send_SFR_Command = new DelegateCommand(OnKELite_Send_PFR, KELite_Send_SFR_CanExecute));
            }
        }
        /// <summary>
        /// Команда отправки.
        /// </summary>
        public DelegateCommand KELite_Send_PFR_Command
        {
            get
            {
                return _KELite_Send_PFR_Command ??
                       (_KELite_Send_PFR_Command = new DelegateCommand(OnKELite_Send_PFR, KELite_Send_PFR_CanExecute));
            }
        }
        /// <summary>
        /// Команда отправки.
        /// </summary>
        public DelegateCommand KELite_Send_Command
        {
            get
            {
                return _KELite_Send_Command ??
                       (_KELite_Send_Command = new DelegateCommand(OnKELite_Send, KELite_Send_CanExecute));
            }
        }
        /// <summary>
        /// Команда перехода в KE для данного документа.
        /// </summary>
        public DelegateCommand KELite_Info_Command
        {
            get
            {
                return _KELite_Info_Command ??
                    (_KELite_Info_Command = new DelegateCommand(OnKELite_Info, KELite_Info_CanExecute));
            }
        }
        /// <summary>
        /// Команда сохранения ds и cer.
        /// </summary>
        public DelegateCommand KELite_DCSave_Command
        {
            get
            {
                return _KELite_DCSave_Command ??
                       (_KELite_DCSave_Command = new DelegateCommand(OnKELite_DCSave, KELite_DCSave_CanExecute));
            }
        }
        /// <summary>
        /// Команда - настройки.
        /// </summary>
        public DelegateCommand KELite_Options_Command
        {
            get
            {
                return _KELite_Options_Command ??
                       (_KELite_Options_Command = new DelegateCommand(OnKELite_Options, KELite_Options_CanExecute));
            }
        }
        /// <summary>
        /// Команда - новости.
        /// </summary>
        public DelegateCommand KELite_News_Command
        {
            get
            {
                return _KELite_News_Command ??
                       (_KELite_News_Command = new DelegateCommand(OnKELite_News, KELite_News_CanExecute));
            }
        }
        public DelegateCommand KELite_Link_Command
        {
            get
            {
                return _KELite_Link_Command ??
                        (_KELite_Link_Command = new DelegateCommand(OnKELite_Link, KELite_Link_CanExecute));
            }
        }
        /// <summary>
        /// Available only when B2LocalContext.IsDebug is true; every other path returns false.
        /// </summary>
        private bool KELite_Link_CanExecute()
        {
            if (B2LocalContext.IsDebug == false) return false;

            // A slot passes when KE Lite is installed, the slot is not a purchase-book request,
            // and the form checks below hold. Those checks are: a known status, a blank
            // FolderName, the ModifyGroupProperties permission, and a form number that is not in
            // KELite.prohibited.
            if (IsNotGrOp()
                && KELite.installed
                && SelectedReportSlot != null
                && SelectedReportSlot.ItemType != NavigatorItemType.BookBuyReq)
            {
                // The KndCode test applies only to the FNS stream or the for_fns_dop list. A form
                // number in for_sfr_link passes even with an empty or null KndCode.
                if (((SelectedReportSlot.ReportStreamTypeValue == ReportStreamType.Fns
                    || KELite.for_fns_dop.Contains(SelectedReportSlot.DocFormNum))
                        && SelectedReportSlot.KndCode != "" && SelectedReportSlot.KndCode != null)
                        || KELite.for_sfr_link.Contains(SelectedReportSlot.DocFormNum))
                {
                    // This unbraced if governs the whole folder block that follows. The document
                    // must exist and be Ready, Accepted or Rejected, and it must not be in a
                    // folder.
                    if (SelectedReportSlot.DocumentId != null
                        && (SelectedReportSlot.DocStatus == DocumentStatus.Ready
                        || SelectedReportSlot.DocStatus == DocumentStatus.Accepted
                        || SelectedReportSlot.DocStatus == DocumentStatus.Rejected))

                        if (string.IsNullOrWhiteSpace(SelectedReportSlot.FolderName))
                        {
                            if (Context.User.SC.Obj.IsGrantForDoc(
                                DocPermissions.ModifyGroupProperties,
                                SelectedReportSlot.DocumentId.Value))
                            {
                                return !KELite.prohibited.Contains(SelectedReportSlot.DocFormNum);
                            }
                        }
                }
            }
            return false;
        }
        private bool KELite_Send_CanExecute()
        {
            // The nested ifs act as one AND chain. The KE status must be CheckedOK, CheckedErrors
            // or Created and the document must be Ready. The stream must be FNS or the form must
            // be in for_fns_dop, the document must exist, the form must not be prohibited, and the
            // user needs ModifyGroupProperties. Any failed step falls through to false.
            if (IsNotGrOp()
                && KELite.installed
                && SelectedReportSlot != null
                && SelectedReportSlot.ItemType != NavigatorItemType.BookBuyReq)
                if (SelectedReportSlot.DocKonStatus == DocumentKonStatus.CheckedOK
                    || SelectedReportSlot.DocKonStatus == DocumentKonStatus.CheckedErrors
                    || SelectedReportSlot.DocKonStatus == DocumentKonStatus.Created)
                    if (SelectedReportSlot.DocStatus == DocumentStatus.Ready)
                        if (SelectedReportSlot.ReportStreamTypeValue == ReportStreamType.Fns
                            || SelectedReportSlot.ReportStreamTypeValue == ReportStreamType.Fns
                            || KELite.for_fns_dop.Contains(SelectedReportSlot.DocFormNum))
                            if (SelectedReportSlot.DocumentId != null)
                                if (!KELite.prohibited.Contains(SelectedReportSlot.DocFormNum))
                                    return Context.User.SC.Obj.IsGrantForDoc(DocPermissions.ModifyGroupProperties,
                                        SelectedReportSlot.DocumentId.Value);
            return false;
        }

        private void OnKELite_Link()
        {
            // After linking, the list is reloaded and command states are re-evaluated only when
            // the first control in NavigatorDetails is a ReportSlotListViewModel; otherwise
            // neither happens.
            new KELite_Link().Execute_Single(SelectedReportSlot);

            var reportSlotListViewModel = NavigatorDetails.Controls[0] as ReportSlotListViewModel;
            if (reportSlotListViewModel != null)
            {
                reportSlotListViewModel.RefreshData();
                RaiseCanExecute();
            }
        }

        private void OnKELite_Send()
        {
            // When the KE API mode is on, the external KE call must succeed first; if it returns
            // false, nothing is sent and nothing is refreshed.
            if (KELite.use_ke_api() && !KELite.ke_outer_call(false)) return;
            var b2KELite = new B2KELite();
            b2KELite.Send_Document(SelectedReportSlot, false);

            // The refresh and RaiseCanExecute happen only when the details pane's first control is
            // a ReportSlotListViewModel. The new KE status then updates the list and the send and
            // check buttons.
            var reportSlotListViewModel = NavigatorDetails.Controls[0] as ReportSlotListViewModel;
            if (reportSlotListViewModel != null)
            {
                reportSlotListViewModel.RefreshData();
                RaiseCanExecute();
            }
        }
    }
}
