/*
 * Handles the navigator's document-level actions on the current selection. Prism DelegateCommands
 * run the selected slot's document through the PoPd checker, the GnivcTester or the B2 API PDF
 * export, each gated by a CanExecute predicate. Import and note editing take a document lock first
 * and release it in a finally block. Archiving, report-stream deletion, printing, favorites and
 * debug info read the same shared state: SelectedReportSlot, SelectedReportSlots, the focused
 * NavigationTree node and _navigatorId. After data changes, the handlers publish EventAggregator
 * refresh events so that other views reload.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;

using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;


using Unity;
using CommonServiceLocator;

using Csla;

using NLog;

using DrasaVex.Client.Desktop.Forms;
using DrasaVex.Client.Desktop.Navigator.Helper;

using DrasaVex.Client.Desktop.Events;


using DrasaVex.Client.Exchange.DataManager;

using Prism.Commands;
using Prism.Events;


using DrasaVex.Client.Main.Controller;

using DrasaVex.Client.Main.Controller.Event;


using DrasaVex.Client.Main.PrintDoc;


using DrasaVex.Domain.Enums;

using DrasaVex.Domain.Document.Command;
using DrasaVex.Domain.DocumentLock.Command;
using DrasaVex.Domain.DocumentLock.Info;

using DrasaVex.Domain.Favorite.Edit;
using DrasaVex.Domain.Others.Command;

using DrasaVex.Domain.NavigatorBranchOffice.Info;
using DrasaVex.Domain.NavigatorReportSlot.Info;
using DrasaVex.Domain.NavigatorReportStream;
using DrasaVex.Domain.NavigatorReportStream.Info;
using DrasaVex.Domain.NavigatorTaxPayer.Info;

using DrasaVex.Domain.ReportStream.Command;

using DrasaVex.Domain.Security;

using DrasaVex.CoreLib;

using DrasaVex.Core.Utils;

using DrasaVex.Client.Main.Export;



using DrasaVex.Client.ExternalComm.Module.Interface.PoPd;

using DrasaVex.Client.ExternalComm.Module.Interface.GnivcTester;

using DrasaVex.Client.ExternalComm.Module.Interface.B2ApiPdf;

using DeleteReportStreamCmd = DrasaVex.Domain.ReportStream.Command.DeleteReportStreamCommand;

namespace DrasaVex.Client.Desktop.Navigator
{
    public partial class NavigatorForm : XtraForm
    {
        // события "нажатия" на проверку через ПО ПД

        public DelegateCommand CheckByPoPdCommand
        {
            // The command is built on the first read and cached in its field, so every later read
            // returns the same instance with the same execute and can-execute delegates.
            get
            {
                return _checkByPoPdCommand
                    ?? (_checkByPoPdCommand = new DelegateCommand(
                        OnCheckByPoPd, CheckByPoPdCanExecute));
            }
        }

        /// <summary>
        /// Enabled only for a selected slot that already has a stored document and whose form
        /// number TemplateUtils accepts as PoPd-checkable; an empty slot or no selection gives
        /// false.
        /// </summary>
        private bool CheckByPoPdCanExecute()
        {
            if (SelectedReportSlot != null && SelectedReportSlot.DocumentId.HasValue)
            {
                return TemplateUtils.IsPoPdCheckableForm(SelectedReportSlot.DocFormNum);
            }

            return false;
        }

        private void OnCheckByPoPd()
        {
            // Returns without action when the slot has no document. SelectedReportSlot itself is
            // not null-checked here, so the method relies on a slot being selected, as CanExecute
            // requires.
            if (SelectedReportSlot.DocumentId == null)
            {
                return;
            }

            try
            {
                // The checker is resolved from the Unity container on each call. Any exception
                // from resolving or from validation is logged and shown as a warning with its
                // message, so it never reaches the command's caller.
                IPoPdChecker checker = _container.Resolve<IPoPdChecker>();
                checker.ValidateDocAndShowResult(SelectedReportSlot.DocumentId.Value);
            }
            catch (Exception error)
            {
                _logger.Error(error, "Ошибка при проверке документа посредством ПО ПД.");
                XtraMessageBox.Show("Ошибка при проверке документа посредством ПО ПД.\n\n" + error.Message,
                    "Проверка документа посредством ПО ПД", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        // события "нажатия" на проверку через ГНИВЦ Tester

        public DelegateCommand CheckByGnivcTester
        {
            get
            {
                return _checkByGnivcTester
                    ?? (_checkByGnivcTester = new DelegateCommand(
                        OnCheckByGnivcTest, CheckByGnivcTestCanExecute));
            }
        }

        /// <summary>
        /// Disabled when the selection list is missing or holds more than one slot; an empty list
        /// still falls through to the single-slot check below.
        /// </summary>
        private bool CheckByGnivcTestCanExecute()
        {
            if (SelectedReportSlots == null || SelectedReportSlots.Count > 1)
            {
                return false;
            }

            if (SelectedReportSlot != null && SelectedReportSlot.DocumentId.HasValue)
            {
                // Requires the GnivcTester-installed flag in the CSLA local context plus one of: a
                // non-blank KND code, an OfrCrs big-data form, or an OfrCrs main form. For
                // example, a slot with a document and a blank KndCode on an ordinary form gives
                // false.
                return ContextDictionaryExtensions.GetGnivcTesterInstalled(Csla.ApplicationContext.LocalContext) 
                    && (!string.IsNullOrWhiteSpace(SelectedReportSlot.KndCode) 
                    || TemplateUtils.IsOfrCrsBigData(SelectedReportSlot.DocFormNum)
                    || TemplateUtils.IsOfrcrsMain(SelectedReportSlot.DocFormNum));
            }

            return false;
        }

        private void OnCheckByGnivcTest()
        {
            if (SelectedReportSlot.DocumentId == null)
            {
                return;
            }

            try
            {
                // The tester service is resolved per call. Failures are logged and shown as
                // warnings rather than rethrown.
                IGnivcTester gnivcTesterService = _container.Resolve<IGnivcTester>();
                gnivcTesterService.CallTester(SelectedReportSlot.DocumentId.Value);
            }
            catch (Exception error)
            {
                _logger.Error(error, "Ошибка при проверке документа посредством ГНИВЦ Tester.");
                XtraMessageBox.Show("Ошибка при проверке документа посредством ГНИВЦ Tester.\n\n" +
                    error.Message, "Проверка документа посредством ГНИВЦ Tester",
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        // события "нажатия" по запросу print-doc по API В2

        public DelegateCommand B2ApiPdfCommand
        {
            get
            {
                return _b2ApiPdfCommand ?? (_b2ApiPdfCommand = new DelegateCommand(OnB2ApiPdf, B2ApiPdfCanExecute));
            }
        }

        private bool B2ApiPdfCanExecute()
        {
            // Available only while the client context reports debug mode; otherwise it is false
            // whatever is selected.
            if (Csla.ApplicationContext.ClientContext.GetIsDebug())
            {
                if (SelectedReportSlots == null || SelectedReportSlots.Count > 1)
                {
                    return false;
                }

                // With exactly one slot holding a document, only the Ifr and FinMarket stream
                // types enable the command; for example, a FinMarket slot gives true and any other
                // type gives false.
                if (SelectedReportSlot != null && SelectedReportSlot.DocumentId.HasValue &&
                    (SelectedReportSlot.ReportStreamTypeValue == ReportStreamType.Ifr ||
                     SelectedReportSlot.ReportStreamTypeValue == ReportStreamType.FinMarket))
                {
                    return true;
                }

            }

            return false;
        }

        private void OnB2ApiPdf()
        {
            if (SelectedReportSlot.DocumentId == null)
            {
                return;
            }

            try
            {
                // The export service is resolved per call, and any exception is logged and
                // surfaced as a warning.
                IB2ApiPdfService b2ApiPdfService = _container.Resolve<IB2ApiPdfService>();
                b2ApiPdfService.ExportAndExecute(SelectedReportSlot.DocumentId.Value);
            }
            catch (Exception error)
            {
                _logger.Error(error, "Ошибка при получении печатной копии PDF документа. ");
                XtraMessageBox.Show("Ошибка при получении печатной копии PDF документа. \n\n" +
                    error.Message, "Получение печатной копии PDF документа",
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        private void OnImportToDoc()
        {
            // Requires a selected slot with a document; otherwise the import is silently skipped.
            if (SelectedReportSlot == null || SelectedReportSlot.DocumentId == null)
            {
                return;
            }
            
            var docId = SelectedReportSlot.DocumentId.Value;

            // Requests an Editor lock, passing Reader and Editor as the list argument. The
            // LockResult of the answer picks one of the three paths in the switch below.
            var bufLock = LockDocumentCommand.Execute(docId, LockDocumentCommand.LockDocumentType.Editor,
                new List<LockDocumentCommand.LockDocumentType>
                {
                    LockDocumentCommand.LockDocumentType.Reader,
                    LockDocumentCommand.LockDocumentType.Editor
                });
            // Holds the id handed to the unlock call in the finally block. It stays Guid.Empty
            // unless a lock id is obtained, including when LockResult has a value the switch does
            // not list.
            Guid? bufLockUnlockNavId = Guid.Empty;
            switch (bufLock.LockResult)
            {
                case LockDocumentCommand.LockDocumentResult.Success:
                    bufLockUnlockNavId = bufLock.Id;
                    break;
                case LockDocumentCommand.LockDocumentResult.DocumentNotFound:
                    XtraMessageBox.Show(
                        "Документ не найден, возможно он удален другим пользователем.",
                        "Предупреждение", MessageBoxButtons.OK, MessageBoxIcon.Warning);

                    return;
                case LockDocumentCommand.LockDocumentResult.Failed:

                    // When the blocking locks include no Editor lock (only readers), the user may
                    // proceed after a warning. If another editor holds the document, the import is
                    // refused outright.
                    if (!bufLock.LockInfo.Any(l => l.LockType == LockDocumentCommand.LockDocumentType.Editor))
                    {
                        var bufMessage = "";
                        // The wording depends on whether the readers are the current user; either
                        // way the user answers Yes or No.
                        if (LockDocumentCommand.IsSameUserRead(bufLock.LockInfo))
                        {
                            bufMessage = LockDocumentCommand.GetImportSameOpenDocRead();
                        }
                        else
                        {
                            bufMessage = LockDocumentCommand.GetImportDocWarning(bufLock.LockInfo);
                        }
                        
                        var dialogResult = XtraMessageBox.Show(bufMessage, "Предупреждение",
                             MessageBoxButtons.YesNo, MessageBoxIcon.Question);

                        if (dialogResult == DialogResult.No)
                        {
                            return;
                        }

                        // On Yes the Editor lock is requested again with a null list. Its Id is
                        // kept for the later unlock without checking its LockResult.
                        bufLock = LockDocumentCommand.Execute(docId, LockDocumentCommand.LockDocumentType.Editor, null);
                         bufLockUnlockNavId = bufLock.Id;
                    }
                    else
                    {
                        var bufMessage = "";
                        // The text differs when the blocking editor is the same user, but both
                        // branches end the import after an OK-only warning.
                        if (LockDocumentCommand.IsSameUserWrite(bufLock.LockInfo))
                        {
                            bufMessage = LockDocumentCommand.GetImportSameOpenDocWrite();
                        }
                        else
                        {
                            bufMessage = LockDocumentCommand.GetImportDocError(bufLock.LockInfo);
                        }
                        
                        XtraMessageBox.Show(bufMessage, "Предупреждение", MessageBoxButtons.OK, MessageBoxIcon.Warning);

                        return;
                    }

                    break;
            }

            try
            {
                // Check statuses are reset to NotApplicable only when the importer reports that an
                // import actually happened; a cancelled prompt leaves them unchanged.
                if (Importer.AskAndImportToDocumentFromNavigator(SelectedReportSlot.DocumentId.Value, null))
                {
                    SetCheckStatusCommand.Execute(SelectedReportSlot.DocumentId.Value, DocCheckStatus.NotApplicable, DocCheckStatus.NotApplicable, DocCheckStatus.NotApplicable);
                }
            }
            finally
            {
                // Runs even when the import throws, so the lock taken above is released with the
                // current user, machine and lock id.
                UnlockDocumentCommand.Execute(SelectedReportSlot.DocumentId.Value, Environment.UserName, Environment.MachineName, bufLockUnlockNavId);
            }

            // Published after unlocking and without a NavigatorId, asking listeners to reload
            // report-slot children.
            var eventAggregator = ServiceLocator.Current.GetInstance<EventAggregator>();
            eventAggregator.GetEvent<B2NodeChildRefreshEvent>().Publish(new B2NodeChildRefreshEventArgs { ItemType = NavigatorItemType.ReportSlot });
        }

        private void OnChangeNote()
        {
            // Reading DocumentId.Value throws InvalidOperationException when the slot has no
            // document, so the caller must ensure one exists.
            var docId = SelectedReportSlot.DocumentId.Value;

            // Requests a plain Editor lock with a null list. Unlike import, any Failed result
            // aborts at once and offers no override.
            var bufLock = LockDocumentCommand.Execute(docId, LockDocumentCommand.LockDocumentType.Editor, null);

            Guid? bufLockUnlockNavId = Guid.Empty;
            switch (bufLock.LockResult)
            {
                case LockDocumentCommand.LockDocumentResult.Success:
                    bufLockUnlockNavId = bufLock.Id;
                    break;
                case LockDocumentCommand.LockDocumentResult.DocumentNotFound:
                    XtraMessageBox.Show(
                        "Документ не найден, возможно он удален другим пользователем.",
                        "Редактирование примечания к документу", MessageBoxButtons.OK, MessageBoxIcon.Warning);

                    return;
                case LockDocumentCommand.LockDocumentResult.Failed:
                    var message = LockDocumentCommand.GetLockMessageStatusChange(bufLock.LockInfo);

                    XtraMessageBox.Show(message, "Редактирование примечания к документу", MessageBoxButtons.OK,
                                    MessageBoxIcon.Warning);

                    return;
            }

            try
            {
                // The dialog is seeded with the slot name and the current note. Only OK saves the
                // new text and refreshes the right-hand slot list for this document.
                var form = new DocNotes(SelectedReportSlot.ReportSlotName, SelectedReportSlot.Note);
                if (form.ShowDialog(FindForm()) == DialogResult.OK)
                {
                    SetNoteCommand.Execute(docId, form.GetResult());
                    // Обновим Примечание в правой панели.
                    RefreshReportSlotList(docId);

                    EventAggregator ea = ServiceLocator.Current.GetInstance<EventAggregator>();
                    var cmd = ea.GetEvent<B2NodeChildRefreshEvent>();
                    // This refresh carries _navigatorId and is sent only when the note was saved.
                    cmd.Publish(new B2NodeChildRefreshEventArgs
                    {
                        NavigatorId = _navigatorId,
                        ItemType = NavigatorItemType.ReportSlot
                    });
                }
            }
            finally
            {
                // Releases the lock even if the dialog, the save or the refresh throws.
                UnlockDocumentCommand.Execute(docId, Environment.UserName, Environment.MachineName, bufLockUnlockNavId);
            }

            // Published on every path that reaches this point, including a cancelled dialog, and
            // without a NavigatorId.
            var eventAggregator = ServiceLocator.Current.GetInstance<EventAggregator>();
            eventAggregator.GetEvent<B2NodeChildRefreshEvent>().Publish(new B2NodeChildRefreshEventArgs { ItemType = NavigatorItemType.ReportSlot });
        }

        private void OnArchive()
        {
            bool? bufArchived = null;
            NavigatorItemType? bufType = null;
            Guid? bufItemId = null;
            TreeListNode bufNode = null;

            // The target is resolved in priority order: the focused tree node, then the selected
            // report stream, tax payer and branch. One of them must be present, or
            // bufArchived.Value below throws InvalidOperationException.
            if (NavigationTree.Focused)
            {
                bufNode = NavigationTree.FocusedNode;
                bufType = (NavigatorItemType) bufNode["TYPE"];
                bufArchived = (bool) bufNode["ARCHIVED"];
                // Report-stream nodes are archived by REPORT_STREAM_ID; every other node type is
                // archived by its TAX_PAYER_ID column.
                if (bufType == NavigatorItemType.OneReportStream)
                {
                    bufItemId = (Guid) bufNode["REPORT_STREAM_ID"];
                }
                else
                {
                    bufItemId = (Guid) bufNode["TAX_PAYER_ID"];
                }
            }
            else if (SelectedReportStream != null)
            {
                bufType = NavigatorItemType.OneReportStream;
                bufArchived = SelectedReportStream.Archived;
                bufItemId = SelectedReportStream.Id;
            }
            else if (SelectedTaxPayer != null)
            {
                bufType = NavigatorItemType.OneTaxPayer;
                bufArchived = SelectedTaxPayer.Archived;
                bufItemId = SelectedTaxPayer.Id;
            }
            else if (SelectedBranch != null)
            {
                bufType = NavigatorItemType.OneBranch;
                bufArchived = SelectedBranch.Archived;
                // A branch is archived through its TaxPayerId rather than its own Id.
                bufItemId = SelectedBranch.TaxPayerId;
            }

            // Acts as a toggle. An unarchived item is marked archived only after a Yes to a
            // type-specific warning, while an archived item is restored with no prompt.
            if (bufArchived.Value == false)
            {
                string bufMessage;
                // Picks the warning by type: tax payer, branch, or anything else, which is worded
                // as a report stream.
                if (bufType.Value == NavigatorItemType.OneTaxPayer)
                {
                    bufMessage = "Помеченные налогоплательщики в режиме " + Environment.NewLine +
                                 "\"Скрывать помеченное признаком Архивный\" будут не видны." + Environment.NewLine +
                                 "Пометить налогоплательщика как \"Архивного\"?";
                }
                else if (bufType.Value == NavigatorItemType.OneBranch)
                {
                    bufMessage = "Помеченные обособленные подразделения в режиме " + Environment.NewLine +
                                 "\"Скрывать помеченное признаком Архивный\" будут не видны." + Environment.NewLine +
                                 "Пометить обособленное подразделение как \"Архивное\"?";
                }
                else
                {
                    bufMessage = "Помеченные комплекты отчетности в режиме " + Environment.NewLine +
                                 "\"Скрывать помеченное признаком Архивный\" будут не видны." + Environment.NewLine +
                                 "Пометить комплект отчетности как \"Архивный\"?";
                }
                if (XtraMessageBox.Show(bufMessage,
                    "Предупреждение", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
                {
                    ArchivateCommand.Execute(bufItemId.Value, true);
                }
                else
                {
                    return;
                }
            }
            else
            {
                ArchivateCommand.Execute(bufItemId.Value, false);
            }

            // After the change, the local navigator is rebuilt, other views with this _navigatorId
            // are told to refresh, and command enablement is re-evaluated against the new state.
            InitNavigator();
            ServiceLocator.Current.GetInstance<EventAggregator>().GetEvent<NavigatorRefreshEvent>()
                .Publish(new NavigatorRefreshEventArgs { NavigatorId = _navigatorId });
            RaiseCanExecute();
        }

        private void OnPrintDoc()
        {
            try
            {
                // Because && binds tighter than ||, this reads as (nothing selected and no focused
                // slot) or (one slot selected and it is InProgress). Either case prints nothing.
                if (SelectedReportSlots.Count == 0 && SelectedReportSlot == null ||
                    SelectedReportSlots.Count == 1 && SelectedReportSlot.DocStatus == DocumentStatus.InProgress)
                {
                    return;
                }

                // A multi-slot selection goes to the group operation as a Print batch; single-slot
                // printing follows the else branch.
                if (SelectedReportSlots.Count > 1)
                {
                    OperationGroupCommand.Execute(OperationGroupTypeEnum.Print);
                }
                else
                {
                    PrintingDoc printingDoc = new PrintingDoc(SelectedReportSlot, false);
                    // Assumes the first control in NavigatorDetails is a ReportSlotListViewModel;
                    // any other control makes the cast throw, which the catch below only logs.
                    ReportSlotListViewModel currentViewModel =
                        (ReportSlotListViewModel)(NavigatorDetails.Controls[0]);
                    currentViewModel.RefreshData();

                    if (SelectedReportSlot.DocumentId.HasValue)
                    {
                        // Only slots with a stored document pass the sharing check, and a false
                        // answer cancels printing. Empty slots go straight to the print starter.
                        if (!new DrasaVex.Client.Solver.SolverRequest().CheckAndRegisterSharing(SelectedReportSlot.DocumentId.Value))
                        {
                            return;
                        }
                    }

                    PrintDoc.Visual.Starter.MoldAndShowSingleDoc(printingDoc);
                }

            }
            catch (Exception error)
            {
                // Errors are logged with their own message and no dialog is shown to the user.
                _logger.Error(error, error.Message);
            }
        }

        private void OnDeleteReportStream()
        {
            bool showEmptyNavigator = false;

            try
            {
                // The wait cursor is restored in the finally block, so early returns from the
                // confirmation prompts also reset it.
                Cursor.Current = Cursors.WaitCursor;

                // The first source is a focused tree node of type OneReportStream; otherwise a
                // selected stream from the details view is used, provided it is not a favorite
                // node.
                if (NavigationTree.Focused && NavigationTree.FocusedNode != null &&
                    (NavigatorItemType) NavigationTree.FocusedNode["TYPE"] == NavigatorItemType.OneReportStream)
                {
                    if (XtraMessageBox.Show("Вы уверены, что хотите удалить выбранный комплект отчетности?",
                                            "Вопрос", MessageBoxButtons.YesNo, MessageBoxIcon.Question) ==
                        DialogResult.No)
                    {
                        return;
                    }

                    TreeListNode bufNode = NavigationTree.FocusedNode;
                    if (bufNode == null)
                    {
                        return;
                    }
                    // On the tree path the stream id comes from the node's ID column.
                    Guid bufReportStreamId = (Guid)bufNode["ID"];

                    // A stream that still holds filled documents needs a second explicit Yes,
                    // because deleting it also removes those documents.
                    if (!IsEmptyReportStreamCommand.Execute(bufReportStreamId))
                    {
                        if (XtraMessageBox.Show(
                            "В данном комплекте отчетности имеются заполненные документы.\nУдаление комплекта отчетности приведет к их безвозвратному удалению.\nУдалять комплект отчетности?",
                            "Вопрос", MessageBoxButtons.YesNo, MessageBoxIcon.Question) !=
                            DialogResult.Yes)
                        {
                            return;
                        }
                    }

                    DeleteReportStreamCmd.Execute(bufReportStreamId);

                    // The tree path removes the node directly; the details path instead sets
                    // showEmptyNavigator so the details panel is cleared below.
                    NavigationTree.DeleteNode(bufNode);

                }
                else if (SelectedReportStream != null && SelectedReportStream.ItemTypeInfo != NavigatorItemType.FavoriteNode)
                {
                    if (XtraMessageBox.Show("Вы уверены, что хотите удалить выбранный комплект отчетности?",
                                           "Вопрос", MessageBoxButtons.YesNo, MessageBoxIcon.Question) ==
                       DialogResult.No)
                    {
                        return;
                    }

                    if (!IsEmptyReportStreamCommand.Execute(SelectedReportStream.Id))
                    {
                        if (XtraMessageBox.Show(
                            "В данном комплекте отчетности имеются заполненные документы.\nУдаление комплекта отчетности приведет к их безвозвратному удалению.\nУдалять комплект отчетности?",
                            "Вопрос", MessageBoxButtons.YesNo, MessageBoxIcon.Question) !=
                            DialogResult.Yes)
                        {
                            return;
                        }
                    }

                    DeleteReportStreamCmd.Execute(SelectedReportStream.Id);
                    showEmptyNavigator = true;
                }

                // This step and those below run even when neither source matched and nothing was
                // deleted: the solver caches are dropped, the tree is refreshed and other views
                // are notified.
                DrasaVex.Client.Solver.SolverEngine.InvalidateSolverCaches();

                OnRefreshTree();

                if (showEmptyNavigator)
                {
                    // Focusing Guid.Empty clears the details panel that showed the deleted stream.
                    FocusNavDetailsViewModel(Guid.Empty);
                }
                
                ServiceLocator.Current.GetInstance<EventAggregator>().GetEvent<NavigatorRefreshEvent>()
                    .Publish(new NavigatorRefreshEventArgs { NavigatorId = _navigatorId });
            }
            catch (Exception e)
            {
                _logger.Error(e, "Ошибка при удалении комплекта.");
                XtraMessageBox.Show("Ошибка при удалении комплекта.\n" + e.Message, "Ошибка", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }

        private void OnAddNodeInFavorite(TreeListNode listNode)
        {
            // Root-level nodes are skipped, which also guarantees the ancestor walk below starts
            // at level 0 or deeper and not at a null parent.
            if (listNode.Level == 0)
            {
                return;
            }

            // A new favorite is created through the CSLA DataPortal, then filled from the node's
            // ID, TYPE and LABEL columns and its tax-payer ancestor's ID.
            FavoriteEdit bufNewFavorite = DataPortal.Create<FavoriteEdit>();
            bufNewFavorite.ItemId = (Guid)listNode["ID"];
            bufNewFavorite.TaxPayerId = (Guid)TreeListHelper.GetParentTaxPayerNode(NavigationTree, listNode)["ID"];
            bufNewFavorite.NavigatorItemType = listNode["TYPE"].ToString();
            bufNewFavorite.ItemName = listNode["LABEL"].ToString();

            // For level-5 nodes the parent's label is prefixed, giving for example "ParentLabel,
            // NodeLabel".
            if (listNode.Level == 5) //Добавили декларацию
            {
                TreeListNode bufParentNode = listNode.ParentNode;
                bufNewFavorite.ItemName = bufParentNode["LABEL"] + ", " + bufNewFavorite.ItemName;
            }

            // The favorite's parent is the nearest report-stream ancestor; when there is none, the
            // direct parent node is used instead.
            TreeListNode bufReportStreamNode = TreeListHelper.GetParentReportStreamNode(NavigationTree, listNode);
            if (bufReportStreamNode != null)
            {
                bufNewFavorite.ParentItemId = (Guid)bufReportStreamNode["ID"];
                bufNewFavorite.ParentNavItemType = bufReportStreamNode["TYPE"].ToString();
            } 
            else
            {
                bufNewFavorite.ParentItemId = (Guid)listNode.ParentNode["ID"];
                bufNewFavorite.ParentNavItemType = listNode.ParentNode["TYPE"].ToString();                
            }

            var bufFullName = new List<string>() { listNode["LABEL"].ToString() };
            TreeListNode bufParentNodeItr;
            // Collects ancestor labels up to but excluding level 0, skipping level 2. For a
            // level-4 node N under L3, L2 and L1, the list is [N, L3, L1], which is reversed to
            // "L1, L3, N".
            for (bufParentNodeItr = listNode.ParentNode; bufParentNodeItr.Level != 0; bufParentNodeItr = bufParentNodeItr.ParentNode)
            {
                if (bufParentNodeItr.Level != 2)
                {
                    bufFullName.Add(bufParentNodeItr["LABEL"].ToString());
                }
            }
            bufFullName.Reverse();

            bufNewFavorite.ItemFullName = string.Join(", ", bufFullName);
            // Stores the hash code of the node's TREE_NAME text alongside the favorite.
            bufNewFavorite.ItemHashCode = listNode["TREE_NAME"].ToString().GetHashCode();
            bufNewFavorite.ImageIndex = listNode.ImageIndex;
            bufNewFavorite.Save();
        }

        private void OnAddNodeInFavorite(NavigatorReportSlotInfo reportSlot)
        {
            // Builds the favorite from the focused tree node rather than from the slot, with no
            // level check, so the focused node must sit below the root.
            TreeListNode bufFocusNode = NavigationTree.FocusedNode;
            FavoriteEdit bufNewFavorite = DataPortal.Create<FavoriteEdit>();
            bufNewFavorite.ItemId = (Guid)bufFocusNode["ID"];
            bufNewFavorite.TaxPayerId = (Guid)TreeListHelper.GetParentTaxPayerNode(NavigationTree, bufFocusNode)["ID"];
            bufNewFavorite.NavigatorItemType = NavigatorItemType.FavoriteDocument.ToString();
            bufNewFavorite.ItemName = bufFocusNode["LABEL"].ToString();

            if (bufFocusNode.Level == 5) //Добавили декларацию
            {
                TreeListNode bufParentNode = bufFocusNode.ParentNode;
                bufNewFavorite.ItemName = bufParentNode["LABEL"] + ", " + bufNewFavorite.ItemName;
            }

            // The slot name is appended to both the short and the full names, so that document
            // favorites under the same node differ.
            bufNewFavorite.ItemName = bufNewFavorite.ItemName + ", " + reportSlot.ReportSlotName;

            TreeListNode bufReportStreamNode = TreeListHelper.GetParentReportStreamNode(NavigationTree, bufFocusNode);
            if (bufReportStreamNode != null)
            {
                bufNewFavorite.ParentItemId = (Guid)bufReportStreamNode["ID"];
                bufNewFavorite.ParentNavItemType = bufReportStreamNode["TYPE"].ToString();
            }
            else
            {
                bufNewFavorite.ParentItemId = (Guid)bufFocusNode.ParentNode["ID"];
                bufNewFavorite.ParentNavItemType = bufFocusNode.ParentNode["TYPE"].ToString();
            }

            var bufFullName = new List<string>() { bufFocusNode["LABEL"].ToString() };
            TreeListNode bufParentNodeItr;
            for (bufParentNodeItr = bufFocusNode.ParentNode; bufParentNodeItr.Level != 0; bufParentNodeItr = bufParentNodeItr.ParentNode)
            {
                if (bufParentNodeItr.Level != 2)
                {
                    bufFullName.Add(bufParentNodeItr["LABEL"].ToString());
                }
            }
            bufFullName.Reverse();

            bufNewFavorite.ItemFullName = string.Join(", ", bufFullName);
            bufNewFavorite.ItemFullName = bufNewFavorite.ItemFullName + ", " + reportSlot.ReportSlotName;

            bufNewFavorite.ItemHashCode = bufFocusNode["TREE_NAME"].ToString().GetHashCode();
            // Unlike node favorites, this one records the slot's DocumentId and uses a fixed image
            // index instead of the node's own.
            bufNewFavorite.DocumentId = reportSlot.DocumentId;

            bufNewFavorite.ImageIndex = 16;

            bufNewFavorite.Save();
        }

        private bool DebugInfoCanExecute()
        {
            // Enabled only in development mode, for a selected slot that is not a favorite node
            // and for which IsNotGrOp(null) returns true.
            return
                B2Stuff.IsDevelopmentMode() &&
                SelectedReportSlot != null &&
                SelectedReportSlot.ItemType != NavigatorItemType.FavoriteNode &&
                IsNotGrOp(null);
        }

        private void OnDebugInfo()
        {
            // A slot with a real document opens debug info for that document. An empty slot with a
            // non-empty Id opens it from its form, period and stream ids, and any other selection
            // does nothing.
            if (SelectedReportSlot != null && SelectedReportSlot.DocumentId != null && SelectedReportSlot.DocumentId != Guid.Empty)
            {
                DebugInfo.DebugInfoForm.ExecuteForExistingDoc(SelectedReportSlot.DocumentId.Value);
            }
            else
            {
                if (SelectedReportSlot != null && SelectedReportSlot.Id != Guid.Empty)
                {
                    DebugInfo.DebugInfoForm.ExecuteForEmptyDocSlot(
                        SelectedReportSlot.DocFormId,
                        SelectedReportSlot.PeriodId,
                        SelectedReportSlot.ReportStreamId);
                }
            }
        }
    }
}
