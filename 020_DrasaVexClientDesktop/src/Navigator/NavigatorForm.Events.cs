/*
 * Handles messages from the details pane that sits beside the navigator tree, and turns them into
 * moves of NavigationTree's focus or into opened document and edit forms. Every handler first
 * drops messages whose NavigatorId is not this form's _navigatorId. Double-click handlers set
 * IsDoubleClickFromNavigatorDetails, PrevSelectedIdInNavigatorDetails and related fields before
 * they change FocusedNode, and clear them afterwards, so those values hold while the focus change
 * is processed. Opening a report slot runs through NavigatorReportSlotDoubleClickEventHandler into
 * ShowDocumentForm. The form's Closed event then reaches FOnClosed, which publishes a refresh
 * event that marks the document dirty.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Csla;
using DevExpress.XtraBars;
using DevExpress.XtraTreeList.Nodes;
using CommonServiceLocator;
using Unity;
using DrasaVex.Client.Desktop.Events;
using DrasaVex.Client.Desktop.Executive;
using DrasaVex.Client.Desktop.Module.Interface.LocalSettings;
using DrasaVex.Client.Desktop.Navigator.Helper;
using DrasaVex.Client.Desktop.WaitForms;
using DrasaVex.Client.Desktop.Warrant;
using DrasaVex.Client.Main.Controller.Event;
using DrasaVex.Client.Main.Controller.UserInterface;
using DrasaVex.Client.Main.Module.Interface;
using DrasaVex.Client.Solver;
using DrasaVex.Core;
using DrasaVex.Core.Exceptions;
using DrasaVex.Domain.Employee.Edit;
using DrasaVex.Domain.Enums;
using DrasaVex.Domain.NavigatorBranchOffice.Info;
using DrasaVex.Domain.NavigatorExecutiveOrEnvoy.Info;
using DrasaVex.Domain.NavigatorReportPeriod.Info;
using DrasaVex.Domain.NavigatorReportSlot.Info;
using DrasaVex.Domain.NavigatorReportStream.Info;
using DrasaVex.Domain.NavigatorReportStreamDetails.Info;
using DrasaVex.Domain.NavigatorTaxPayer.Info;
using DrasaVex.Domain.NavigatorTaxPayerDetails.Info;
using DrasaVex.Domain.Security.Context;
using DrasaVex.Domain.Security.Enum;
using DrasaVex.Domain.TaxPayer.Edit;
using Prism.Events;
using DevTree = DevExpress.XtraTreeList;
using SplashForm = DevExpress.XtraSplashScreen.SplashScreenManager;
using User = DrasaVex.Domain.Security.Context.User;

namespace DrasaVex.Client.Desktop.Navigator
{
    public partial class NavigatorForm
   {

        #region удаление  налогоплательщика
        private async void AddTaxPayerButton_ItemClick(object sender, ItemClickEventArgs e)
        {
        }
        #endregion

        /// <summary>
        /// Copies the item focused in the details pane into the typed Selected* properties. Each
        /// `as` cast yields null when the item is of another type, so values left from an earlier
        /// focus are overwritten rather than kept.
        /// </summary>
        private void NavigatorDetailsFocusedRowChangeEventHandler(NavigatorDetailsFocusedRowChangeEventArgs obj)
        {
            //обработчик не должен реагировать на события, инициированные компонентами других форм
            if (obj.NavigatorId != _navigatorId)
                return;

            // While the tree itself has keyboard focus, the pane's focus events are ignored, so
            // the tree's own selection is not overwritten.
            if (NavigationTree.Focused)
                return;

            ClearSelectedNavigatorListItem();
            SelectedTaxPayer = obj.FocusedItem as NavigatorTaxPayerInfo;
            SelectedTaxPayerDetails = obj.FocusedItem as NavigatorTaxPayerDetailsInfo;
            SelectedReportStream = obj.FocusedItem as NavigatorReportStreamInfo;
            SelectedReportStreamDetails = obj.FocusedItem as NavigatorReportStreamDetailsInfo;
            SelectedReportPeriod = obj.FocusedItem as NavigatorReportPeriodInfo;
            SelectedReportSlot = obj.FocusedItem as NavigatorReportSlotInfo;
            // The multi-selection lists (SelectedReportSlots, SelectedBranchs, SelectedRS) are
            // taken from the event whatever the focused item's type.
            SelectedReportSlots = obj.SelectedItems;
            SelectedExecOrEnvoy = obj.FocusedItem as NavigatorExecutiveOrEnvoyInfo;
            SelectedBranch = obj.FocusedItem as NavigatorBranchOfficeInfo;
            SelectedBranchs = obj.SelectedBranchs;
            SelectedRS = obj.SelectedRS;

            // The status bar, command availability and toolbar are refreshed only after all
            // Selected* values are set, because they read the new selection.
            RefreshStatusBarData();

            RaiseCanExecute();
            InitToolBar();

        }

        private void NavigatorExecOrEnvoyDoubleClickEventHandler(NavigatorExecOrEnvoyDoubleClickEventArgs args)
        {
            //обработчик не должен реагировать на события, инициированные компонентами других форм
            if (args.NavigatorId != _navigatorId)
                return;

            // These flags are set before FocusedNode changes below and are reset at the end, so
            // they stay true for the length of the focus change.
            IsDoubleClickFromNavigatorDetails = true;
            PrevSelectedIdInNavigatorDetails = args.NavigationId;
            IsBackNavigation = (args.Type == NavigatorItemType.Back);

            try
            {
                Cursor.Current = Cursors.WaitCursor;

                if (args.Type == NavigatorItemType.Back)
                {
                    // "Back" moves focus one level up the tree, to the parent of the node that is
                    // focused now.
                    NavigationTree.FocusedNode = NavigationTree.FocusedNode.ParentNode;
                }
                else if (args.IsExecutive)
                {
                    // An executive is loaded through the CSLA DataPortal by its Id and edited in a
                    // modal form. Afterwards the list is refreshed with the same Id, so it shows
                    // the saved data.
                    EmployeeEdit employeeEdit = DataPortal.Fetch<EmployeeEdit>(args.Id);
                    EmployeeEditForm frmEmployeeEdit = new EmployeeEditForm(employeeEdit, args.TaxPayerId);
                    frmEmployeeEdit.ShowDialog();
                    RefreshExecOrEnvoyListViewModel(args.Id);
                }
                else if (args.IsEnvoy)
                {
                    // An envoy opens the warrant details form modally instead of the employee
                    // editor, and the list is refreshed in the same way afterwards.
                    WarrantInfoForm frmWarrantInfoForm = new WarrantInfoForm(args.Id);
                    frmWarrantInfoForm.ShowDialog();
                    RefreshExecOrEnvoyListViewModel(args.Id);
                }
            }
            finally
            {
                // Runs even if the fetch or a dialog throws, so the wait cursor is not left on
                // screen.
                Cursor.Current = Cursors.Default;
            }

            PrevSelectedIdInNavigatorDetails = Guid.Empty;
            IsDoubleClickFromNavigatorDetails = false;
        }

        private void NavigatorReportSlotDoubleClickEventHandler(NavigatorReportSlotDoubleClickEventArgs args)
        {
            //обработчик не должен реагировать на события, инициированные компонентами других форм
            if (args.NavigatorId != _navigatorId)
                return;

            IsDoubleClickFromNavigatorDetails = true;
            PrevSelectedIdInNavigatorDetails = args.NavigationId;
            IsBackNavigation = (args.ReportSlot.ItemType == NavigatorItemType.Back);
            // The folder name is kept alongside the Id, because folder rows are matched by their
            // label as well as by Id.
            PrevSelectedFolderInNavigatorDetails = args.FolderName;

            try
            {
                Cursor.Current = Cursors.WaitCursor;

                switch (args.ReportSlot.ItemType)
                {
                    case NavigatorItemType.Back:
                        NavigationTree.FocusedNode = NavigationTree.FocusedNode.ParentNode;
                        break;

                    case NavigatorItemType.Folder: // a folder row of a period's list (ReportSlotListViewModel gives its name)
                    case NavigatorItemType.Navigation:
                        // A folder row is matched on three node columns compared as strings:
                        // stream Id, period Id and label. Two folders under the same period are
                        // therefore told apart only by their LABEL.
                        TreeListNode folderNode = NavigationTree.FindNode(n =>
                                    (n[@"REPORT_STREAM_ID"].ToString() == args.ReportSlot.ReportStreamId.ToString())
                                    && (n[@"ID"].ToString() == args.ReportSlot.PeriodId.ToString())
                                    && (n[@"LABEL"].ToString() == args.FolderName));
                        NavigationTree.FocusedNode = folderNode;
                        break;
                    case NavigatorItemType.Spr304NoForms:
                        AddDocNavItemClick(args);
                        break;

                    case NavigatorItemType.XblRoute:

                        GotoRosstat(args);
                        break;

                    default:
                        // Any other slot type is a document slot. The document manager is resolved
                        // from the Unity container for each double-click.
                        var frmSlotActionsHelper = _container.Resolve<IB2DocumentManager>();

                        // Going by the code, a true value here means this handler does not call
                        // ShowDocumentForm. It is set when the manager has already dealt with the
                        // document or when a document cannot be created.
                        var isNeedToOpenDocForm = false;
                    
                        //если обработка завершилась успешно, формы открывать не нужно
                        var isNeedToCreateDoc = true;

                        #region блок открытия документов в новом окне (если в навигаторе параметр открыть в новой вкладке)

                        // The check treats both null and Guid.Empty as "no document yet".
                        if (args.ReportSlot.DocumentId != null && args.ReportSlot.DocumentId != Guid.Empty)
                        {
                            // An existing document is first offered to ShowOpenDocumentForm, and
                            // that call's result decides whether the rest of this path runs.
                            isNeedToOpenDocForm = frmSlotActionsHelper.ShowOpenDocumentForm(args.ReportSlot.DocumentId.Value);

                            if (!isNeedToOpenDocForm)
                            {//смотрим на главный реквизит
                                var solverRequest = new SolverRequest();
                                // If the sharing check fails, the handler returns at once. The
                                // finally block still restores the cursor.
                                if (!solverRequest.CheckAndRegisterSharing(args.ReportSlot.DocumentId.Value))
                                {
                                    return;
                                }
                                var reportSlot = args.ReportSlot;
                                // The slot is passed by ref and may come back replaced. It is
                                // written back into args so that the DocumentId test and
                                // ShowDocumentForm below use the updated slot.
                                isNeedToOpenDocForm = frmSlotActionsHelper.CheckDocForObsoleteBeforeOpen(this, ref reportSlot);
                                args.ReportSlot = reportSlot;
                            }
                        }
                        else
                        {
                            // With no document, a slot that NavHelper says cannot produce a
                            // document is not opened at all.
                            var b = NavHelper.CanCreateDoc(args.ReportSlot);
                            if (!b) isNeedToOpenDocForm = true;
                        }

                        if (!isNeedToOpenDocForm)
                        {
                            // For a new document, NoCreateDoc returning true ends the handler. Its
                            // out value becomes askQuestion for ShowDocumentForm.
                            if (args.ReportSlot.DocumentId == null)//формирование нового документа запрашиваем у пользователя в любом случае
                                if (frmSlotActionsHelper.NoCreateDoc(args.ReportSlot.PeriodId, args.ReportSlot.DocFormNum, out isNeedToCreateDoc)) //формируем новый документ из невыполненной ф.н в любом случае
                                    return;

                            // When TypeWin is set, the form gets a null parent and opens in its
                            // own window; otherwise it opens inside this form's MdiParent.
                            if (ShowDocumentForm(args.ReportSlot, args.TypeWin ? null : MdiParent, args.IsReadOnly, isNeedToCreateDoc))
                                return;
                        }

                        #endregion

                        break;
                }

            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
            PrevSelectedFolderInNavigatorDetails = null;
            PrevSelectedIdInNavigatorDetails = Guid.Empty;
            IsDoubleClickFromNavigatorDetails = false;
        }

        /// <summary>
        /// ОТкрывыаем форму 
        /// </summary>
        /// <param name="askQuestion">вопрос задается из параметра в настроке </param>
        private bool ShowDocumentForm(NavigatorReportSlotInfo slot, Form mdiParent = null, bool isReadonly = true, bool askQuestion = true)
        {
            // An editable open is downgraded to read-only when the user lacks EditDoc permission
            // on the document. The check applies only when a document exists and the caller asked
            // for editing.
            if (slot.DocumentId != null && !isReadonly)
            {
                if (!User.SC.Obj.IsGrantForDoc(DocPermissions.EditDoc, slot.DocumentId.Value))
                    isReadonly = true;
            }

            // The wait screen is created up front with no owner form but is shown only later.
            // Returns that happen before ShowWaitForm therefore never display it.
            var waitManager = new SplashForm((Form)null, typeof(FormListWaitForm), false, false);

            try
            {
                // The cancel button on the wait screen is shown only for the two form types named
                // below, and only when the document already exists.
                B2LocalContext.WaitFormLocker = new WaitFormLocker //для того чтобы не щелкали по кнопкам в дирижере
                {
                    IsCanceled = false,
                    ButtonVisible = ((slot.DocFormTypeId == new Guid(@"074DFAA0-3C8D-480B-AF12-A4AB4EC09A9B")) //Сведения о доверенностях
                                    || (slot.DocFormTypeId == new Guid(@"639365BC-9DBB-4F81-ACA1-27B02760AE29"))) && (slot.DocumentId != null) // Сведения о квалификационном аттестате
                };

                // The duplicate-form check runs only when the setting is on, the slot has no
                // document yet and the tree has a focused node, whose TYPE column is passed to the
                // check.
                var warning4Slot = LocalSettings.Instance.ShowWarningDoublingSameFormDoc;
                if (slot.DocumentId == null) //открывается пустая форма
                {
                    if (warning4Slot)
                    {
                        if (NavigationTree.FocusedNode != null) //проверяем только в случае если имя ветки не пустое. Для сообщений навигатора
                        {
                            var sameDocRes = new CheckIsSameFormIdDocument(
                              slot,
                              NavigationTree.FocusedNode[@"TYPE"].ToString() //имя ветки для определения периодичности
                              ).CanContinue();

                            // Accepting suppresses the later question, because the user has
                            // already answered. Canceling returns false. Any other result lets the
                            // open go ahead with askQuestion unchanged.
                            if (sameDocRes == SameDocResult.Accepting)
                                askQuestion = false;//открываемый не должен спрашивать (пользователь уже принял решение)
                            else if (sameDocRes == SameDocResult.Canceling)
                                return false;//выходим из метода т.к. пользователь отменил действие
                        }
                    }
                }

                // The locker is sent to the wait screen as soon as it is shown, so the screen can
                // see it while the document form is built.
                waitManager.ShowWaitForm();
                waitManager.SendCommand(FormListWaitForm.WaitFormCommand.SendObject, B2LocalContext.WaitFormLocker);

                var _frmRequest = _container.Resolve<IB2DocumentManager>();

                // The manager also receives the wait screen. A null result, including a form that
                // is not a FormDocument, is reported as true.
                var frm = _frmRequest.CreateFormDocument(waitManager, slot, mdiParent, isReadonly, _navigatorId, askQuestion) as FormDocument;

                if (frm == null) //не удалось создать форму
                    return true;

                // FOnClosed is attached before Show, so the close of every form shown here
                // triggers the refresh.
                frm.Closed += FOnClosed;

                frm.Show();
            }
            catch (B2CancelByUserException)
            {
                // A user cancel raised while the form is being built is reported with a message
                // box and returns true, just as a failed creation does.
                var res = DevExpress.XtraEditors.XtraMessageBox.Show(@"Открытие документа прервано.", @"Открытие документа", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return true;
            }
            finally
            {
               // On every exit, including the early returns above, a visible wait screen is closed
               // and B2LocalContext.WaitFormLocker is replaced with a new default instance.
               if (waitManager.IsSplashFormVisible)
                   waitManager.CloseWaitForm();

                B2LocalContext.WaitFormLocker = new WaitFormLocker(); //очищаем локер
            }
            // Returns false after the form is shown; this is also what the canceled duplicate
            // check returns. Returns true only when the form was not created or the user canceled.
            return false;
        }

        void FOnClosed(object sender, EventArgs eventArgs)
        {
            // The event uses SelectedReportSlot as it is when the form closes, not the slot the
            // form was opened from. Nothing is published when no slot with a document is selected.
            if (SelectedReportSlot != null)
                if (SelectedReportSlot.DocumentId != null)
                {
                    // Publishes through the Prism EventAggregator from the service locator.
                    // Subscribers get the document Id with the state IsDirty and refresh that
                    // slot's row.
                    ServiceLocator.Current.GetInstance<EventAggregator>()
                        .GetEvent<B2NodeChildRefreshEvent>()
                        .Publish(new B2NodeChildRefreshEventArgs
                        {
                            ItemType = NavigatorItemType.ReportSlot,
                            Details = new StructSlotDetailsRefresh
                            {
                                documentID = SelectedReportSlot.DocumentId.GetValueOrDefault(),
                                docLifeCycleState = DocLifeCycleState.IsDirty
                            }
                        });
                    RaiseCanExecute();
                }
        }

        private void RefreshReportSlotList(Guid? docId = null)
        {
            // Does nothing when the details pane has no child control. Only a
            // ReportSlotListViewModel in the first slot of the pane is refreshed.
            if (NavigatorDetails.Controls.Count <= 0)
                return;

            var viewModel = NavigatorDetails.Controls[0] as ReportSlotListViewModel;
            if (viewModel != null)
            {
                // обновляем инфу 

                // обновление страницы не должно приводить к сбросу настроек сортировки
                var sortType = (LocalSettings.Instance.NavigatorFilter[5] == '1')
                    ? NavigatorSlotSortTypeEnum.Simple
                    : NavigatorSlotSortTypeEnum.SortedByDocCategory;

                // A null docId is passed on as Guid.Empty.
                viewModel.RefreshDataInt(docId ?? new Guid(), sortType);
            }
            RaiseCanExecute();
        }


        private void NavigatorReportPeriodDoubleClickEventHandler(NavigatorReportPeriodDoubleClickEventArgs args)
        {
            //обработчик не должен реагировать на события, инициированные компонентами других форм
            if (args.NavigatorId != _navigatorId)
                return;

            IsDoubleClickFromNavigatorDetails = true;
            PrevSelectedIdInNavigatorDetails = args.NavigationId;
            // Period rows are also identified by Tag, which is reset to an empty string at the
            // end.
            PrevSelectedTagInNavigatorDetails = args.Tag;
            IsBackNavigation = (args.Type == NavigatorItemType.Back);

            try
            {
                Cursor.Current = Cursors.WaitCursor;

                switch (args.Type)
                {
                    case NavigatorItemType.Back:
                        NavigationTree.FocusedNode = NavigationTree.FocusedNode.ParentNode;
                        break;
                    // a period row: the period list gives it its level's b2n_report_level.level_type (PeriodType names)
                    case NavigatorItemType.Month: case NavigatorItemType.Quarter: case NavigatorItemType.Semester: case NavigatorItemType.Year:
                    case NavigatorItemType.Others: case NavigatorItemType.Else: case NavigatorItemType.RequestsAndLetters: case NavigatorItemType.Documents:
                    case NavigatorItemType.RosstatRUCode:
                    case NavigatorItemType.RosstatRUCodeCity:
                    case NavigatorItemType.RosstatOKATO:
                    case NavigatorItemType.MRO:
                    case NavigatorItemType.MROYurEmails:
                        // When the focused node lies under the global reports folder, the search
                        // is limited to nodes under that same folder. This keeps a period with the
                        // same Id and stream elsewhere in the tree from being picked.
                        if (NavigationTree.FocusedNode != null && InGlobalReportsSubTree(NavigationTree.FocusedNode.ParentNode))
                        {
                            NavigationTree.FocusedNode = NavigationTree.FindNode(n =>
                                n[@"ID"].ToString() == args.Id.ToString()
                                && n[@"REPORT_STREAM_ID"].ToString() == args.ReportStreamId.ToString()
                                && InGlobalReportsSubTree(n.ParentNode));
                        }
                        else
                        {
                            NavigationTree.FocusedNode = NavigationTree.FindNode(n =>
                                n[@"ID"].ToString() == args.Id.ToString()
                                && n[@"REPORT_STREAM_ID"].ToString() == args.ReportStreamId.ToString());
                        }
                        break;
                    // MROIMNS rows are accepted here but do not move the tree. Types not listed in
                    // this switch are ignored too.
                    case NavigatorItemType.MROIMNS:
                        break;
                }
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }

            PrevSelectedIdInNavigatorDetails = Guid.Empty;
            PrevSelectedTagInNavigatorDetails = string.Empty;
            IsDoubleClickFromNavigatorDetails = false;
        }

        private void NavigatorReportStreamDetailsDoubleClickEventHandler(NavigatorReportStreamDetailsDoubleClickEventArgs args)
        {
            //обработчик не должен реагировать на события, инициированные компонентами других форм
            if (args.NavigatorId != _navigatorId)
                return;

            IsDoubleClickFromNavigatorDetails = true;
            PrevSelectedIdInNavigatorDetails = args.NavigationId;
            IsBackNavigation = (args.Type == NavigatorItemType.Back);

            try
            {
                Cursor.Current = Cursors.WaitCursor;

                switch (args.Type)
                {
                    case NavigatorItemType.Navigation:
                        // Inside the global reports folder, the stream node is looked up only
                        // among that folder's descendants, the same way period rows are.
                        if (NavigationTree.FocusedNode != null && InGlobalReportsSubTree(NavigationTree.FocusedNode.ParentNode))
                        {
                            var navigationNode = NavigationTree.FindNode(n =>
                                n[@"ID"].ToString() == args.ReportStreamId.ToString()
                                && InGlobalReportsSubTree(n.ParentNode));
                            // The stream node is expanded before its Nodes are read, then the
                            // child whose TAG equals args.Tag gets focus. First throws
                            // InvalidOperationException if no child matches.
                            if (!navigationNode.Expanded)
                                navigationNode.Expanded = true;
                            NavigationTree.FocusedNode = navigationNode.Nodes.First(n =>
                                    Convert.ToInt32(n[@"TAG"]) == args.Tag);
                        }
                        else
                        {
                            var navigationNode = NavigationTree.FindNode(n =>
                                n[@"ID"].ToString() == args.ReportStreamId.ToString());
                            if (!navigationNode.Expanded)
                                navigationNode.Expanded = true;
                            NavigationTree.FocusedNode = navigationNode.Nodes.First(n =>
                                    Convert.ToInt32(n[@"TAG"]) == args.Tag);
                        }
                        break;
                    case NavigatorItemType.Back:
                        NavigationTree.FocusedNode = NavigationTree.FocusedNode.ParentNode;
                        break;
                }
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
            PrevSelectedIdInNavigatorDetails = Guid.Empty;
            IsDoubleClickFromNavigatorDetails = false;
        }
        private void NavigatorReportStreamDoubleClickEventHandler(NavigatorReportStreamDoubleClickEventArgs args)
        {
            //обработчик не должен реагировать на события, инициированные компонентами других форм
            if (args.NavigatorId != _navigatorId)
                return;

            IsDoubleClickFromNavigatorDetails = true;
            PrevSelectedIdInNavigatorDetails = args.NavigationId;
            IsBackNavigation = (args.Type == NavigatorItemType.Back);

            try
            {
                Cursor.Current = Cursors.WaitCursor;

                switch (args.Type)
                {
                    case NavigatorItemType.OneReportStream:
                        if (NavigationTree.FocusedNode != null && InGlobalReportsSubTree(NavigationTree.FocusedNode.ParentNode))
                        {
                            // When the focused node is itself one of the global report stream
                            // types, it is expanded before focus moves to the matching stream node
                            // inside the global folder.
                            var nodeType = (NavigatorItemType)NavigationTree.FocusedNode[@"TYPE"];
                            if (IsOneOfGlobalReportStreamNodeType(nodeType))
                            {
                                if (!NavigationTree.FocusedNode.Expanded)
                                    NavigationTree.FocusedNode.Expanded = true;
                            }
                            NavigationTree.FocusedNode = NavigationTree.FindNode(n =>
                                n[@"ID"].ToString() == args.Id.ToString()
                                && InGlobalReportsSubTree(n.ParentNode));
                        }
                        else
                        {
                            // Outside the global folder the stream is found by Id alone, and the
                            // first match in the tree is taken.
                            NavigationTree.FocusedNode = NavigationTree.FindNode(n =>
                                n[@"ID"].ToString() == args.Id.ToString());
                        }
                        break;
                    case NavigatorItemType.Back:
                        NavigationTree.FocusedNode = NavigationTree.FocusedNode.ParentNode;
                        break;
                }
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
            PrevSelectedIdInNavigatorDetails = Guid.Empty;
            IsDoubleClickFromNavigatorDetails = false;
        }

        /// <summary>
        /// Walks up through ParentNode recursively and returns true as soon as a node of type
        /// ReportListFolderGlobal is found, or false at the root. Callers pass a node's parent, so
        /// a global folder node itself counts as outside its own subtree.
        /// </summary>
        private bool InGlobalReportsSubTree(TreeListNode parent)
        {
            // Для папки "Глобальные отчеты" есть свои собственный обработчики событий.
            if (parent == null)
                return false;
            // The TYPE column is unboxed straight to NavigatorItemType, so every node on the path
            // must store that enum in TYPE.
            if ((NavigatorItemType)parent[@"TYPE"] == NavigatorItemType.ReportListFolderGlobal)
                return true;
            return InGlobalReportsSubTree(parent.ParentNode);
        }

        private void NavigatorTaxPayerDoubleClickHandler(NavigatorTaxPayerDoubleClickEventArgs args)
        {
            //обработчик не должен реагировать на события, инициированные компонентами других форм
            if (args.NavigatorId != _navigatorId)
                return;

            // Only the double-click flag is set here; unlike the other handlers, no previous Id is
            // recorded for a tax payer.
            IsDoubleClickFromNavigatorDetails = true;

            try
            {
                Cursor.Current = Cursors.WaitCursor;

                // The tax payer node is found by Id alone, anywhere in the tree.
                NavigationTree.FocusedNode = NavigationTree.FindNode(n =>
                    n[@"ID"].ToString() == args.TaxPayerId.ToString());
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
            IsDoubleClickFromNavigatorDetails = false;
        }

    }
}
