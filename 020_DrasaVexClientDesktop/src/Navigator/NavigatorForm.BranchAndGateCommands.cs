/*
 * Provides the navigator form's commands for the selected report slot and taxpayer: workflow
 * import, view and export, posting streams and data to branch offices, adding branch offices, and
 * opening FATCA, CRS and OFR pages and packs. Each command is a Prism DelegateCommand created on
 * first access that pairs a handler with a CanExecute predicate. The predicates read shared form
 * state: SelectedReportSlot, the focused NavigationTree node and SelectedTaxPayerDetails. Handlers
 * that change data invalidate the solver caches, reload part or all of the tree, and publish
 * refresh events through the EventAggregator. Handlers unwrap nullable slot ids that their
 * predicates check first, so they should run only after a passing check.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;

using Csla;
using Prism.Commands;
using Prism.Events;
using CommonServiceLocator;
using Unity;

using DevExpress.XtraEditors;
using DevExpress.XtraTreeList.Nodes;

using DrasaVex.Client.Desktop.Document.PostDocToBranchOffice;
using DrasaVex.Client.Desktop.Events;
using DrasaVex.Client.Desktop.Forms.TreeContainer;
using DrasaVex.Client.Desktop.Module.Interface.LocalSettings;
using DrasaVex.Client.Desktop.Navigator.Helper;
using DrasaVex.Client.Desktop.ReportStream.PostStreamToBranchOffice;
using DrasaVex.Client.Desktop.TaxPayer;
using DrasaVex.Client.Desktop.Workflow;
using DrasaVex.Client.ExternalComm.Module.Interface;
using DrasaVex.Client.Main.Controller.Event;
using DrasaVex.Client.Main.Export;
using DrasaVex.Client.Solver;
using DrasaVex.Core;
using DrasaVex.Core.Utils;
using DrasaVex.Domain.BranchOffice.Command;
using DrasaVex.Domain.BranchOffice.DocumentToPost.Criteria;
using DrasaVex.Domain.Enums;
using DrasaVex.Domain.NavigationTreeItem.Criteria;
using DrasaVex.Domain.NavigationTreeItem.Edit;
using DrasaVex.Domain.ReportPeriod.Criteria;
using DrasaVex.Domain.ReportPeriod.Info;
using DrasaVex.Domain.ReportStreamInBranch.Criteria;
using DrasaVex.Domain.Security.Enum;

namespace DrasaVex.Client.Desktop.Navigator
{
    public partial class NavigatorForm : XtraForm
    {

        /// <summary>
        /// True only when the tree has focus and its focused node is the first root node, so the
        /// document container opens from the top of the tree and not from a nested item.
        /// </summary>
        private bool ShowDocsCanExecute()
        {
            return
                IsNotGrOp()
                && NavigationTree.Focused
                && (NavigationTree.FocusedNode != null
                && NavigationTree.FocusedNode == NavigationTree.Nodes[0]);
        }

        /// <summary>
        /// Opens the tree container in static packet structure mode with the form's MDI parent as
        /// its host; the handler does not read the selection.
        /// </summary>
        private void OnShowDocs()
        {
            var options = new TreeContainerOptions();
            options.FormType = TreeContainerNodeTypes.StaticPacketStructure;
            TreeContainerManager.Show(options, MdiParent);
        }

        /// <summary>
        /// The command is built on the first get and kept in the backing field, so every caller
        /// gets the same instance with the same CanExecute wiring.
        /// </summary>
        private DelegateCommand ImportWorkflowCommand
        {
            get
            {
                return _importWorkflowCommand ?? (_importWorkflowCommand =
                    new DelegateCommand(OnImportWorkflow, ImportWorkflowCanExecute));
            }
        }

        /// <summary>
        /// Needs a selected slot that has a document, because OnImportWorkflow reads
        /// DocumentId.Value. A slot without a document returns false.
        /// </summary>
        private bool ImportWorkflowCanExecute()
        {
            if (IsNotGrOp() && SelectedReportSlot != null)
                return SelectedReportSlot.DocumentId.HasValue;
            return false;
        }

        /// <summary>
        /// The document id and both status values come from the same slot. A refresh for ReportSlot
        /// items is published only when the workflow manager returns true, so the nodes reload with
        /// the new status; on false nothing is published.
        /// </summary>
        private void OnImportWorkflow()
        {
            if (WorkflowManager.ImporWorklflow(SelectedReportSlot.DocumentId.Value,
                    SelectedReportSlot.DocStatus, SelectedReportSlot.TksStatus))
            {
                // The aggregator is resolved through the service locator on each call and is not
                // held in a field.
                var eventAggregator = ServiceLocator.Current.GetInstance<EventAggregator>();
                var refreshEvent = eventAggregator.GetEvent<B2NodeChildRefreshEvent>();
                refreshEvent.Publish(new B2NodeChildRefreshEventArgs()
                {
                    ItemType = NavigatorItemType.ReportSlot
                });
            }
        }


        private DelegateCommand ViewWorkflowCommand
        {
            get
            {
                return _viewWorkflowCommand ?? (_viewWorkflowCommand =
                    new DelegateCommand(OnViewWorkflow, ViewWorkflowCanExecute));
            }
        }

        /// <summary>
        /// A slot passes only when it has a document and its WorkflowExist flag is set. This is the
        /// same three-step check as ExportWorkflowCanExecute.
        /// </summary>
        private bool ViewWorkflowCanExecute()
        {
            if (!IsNotGrOp() || SelectedReportSlot == null)
                return false;
            if (!SelectedReportSlot.DocumentId.HasValue)
                return false;
            return SelectedReportSlot.WorkflowExist;
        }

        /// <summary>
        /// Uses the same publish-on-success pattern as OnImportWorkflow, so the slot nodes reload
        /// only when ViewWorklflow returns true.
        /// </summary>
        private void OnViewWorkflow()
        {
            if (WorkflowManager.ViewWorklflow(SelectedReportSlot.DocumentId.Value))
            {
                var eventAggregator = ServiceLocator.Current.GetInstance<EventAggregator>();
                var refreshEvent = eventAggregator.GetEvent<B2NodeChildRefreshEvent>();
                refreshEvent.Publish(new B2NodeChildRefreshEventArgs()
                {
                    ItemType = NavigatorItemType.ReportSlot
                });
            }
        }

        private DelegateCommand ExportWorkflowCommand
        {
            get
            {
                return _exportWorkflowCommand ?? (_exportWorkflowCommand =
                    new DelegateCommand(OnExportWorkflow, ExportWorkflowCanExecute));
            }
        }

        /// <summary>
        /// Same rule as ViewWorkflowCanExecute: a selected slot with a document and an existing
        /// workflow.
        /// </summary>
        private bool ExportWorkflowCanExecute()
        {
            if (!IsNotGrOp() || SelectedReportSlot == null)
                return false;
            if (!SelectedReportSlot.DocumentId.HasValue)
                return false;
            return SelectedReportSlot.WorkflowExist;
        }

        /// <summary>
        /// The export result is not read and no refresh event is published, so the tree stays as it
        /// is after an export.
        /// </summary>
        private void OnExportWorkflow()
        {
            WorkflowManager.ExportWorkflow(SelectedReportSlot.DocumentId.Value);
        }

        private DelegateCommand PostStreamToBranchCommand
        {
            get
            {
                return _postStreamToBranchCommand
                       ?? (_postStreamToBranchCommand = new DelegateCommand(
                           OnPostStreamToBranch, PostStreamToBranchCanExecute));
            }
        }

        /// <summary>
        /// Short-circuit order matters: IsBranchCommand runs only after the slot, its document and
        /// ScatterToDocTypeId are known to exist. Example: the slot's taxpayer is itself a branch,
        /// IsBranchCommand returns true, and the command is disabled.
        /// </summary>
        private bool PostStreamToBranchCanExecute()
        {
            return IsNotGrOp()
                   && (SelectedReportSlot != null
                   && SelectedReportSlot.DocumentId != null
                   && (SelectedReportSlot.ScatterToDocTypeId != null
                       && !IsBranchCommand.Execute((Guid)SelectedReportSlot.TaxPayerId)));
        }

        /// <summary>
        /// Runs the wizard, reloads only the taxpayer's branches node when the wizard reports
        /// success, and then refreshes the whole tree when closed branches are shown.
        /// </summary>
        private void OnPostStreamToBranch()
        {
            try
            {
                // DocumentId and TaxPayerId are cast from nullable to Guid. The predicate has
                // already checked DocumentId and passed TaxPayerId to IsBranchCommand.
                var wiz = new PostStreamToBranchOfficeWizard(new PostStreamsToBranchCriteria(
                    (Guid)SelectedReportSlot.DocumentId,
                    (Guid)SelectedReportSlot.TaxPayerId,
                    SelectedReportSlot.DocFormNum,
                    SelectedReportSlot.ReportStreamId));
                wiz.ShowDialog();
                // The tree reload needs both a positive wizard result and a focused node, because
                // the taxpayer ancestor is found from that node.
                if (wiz.WizardResult && NavigationTree != null && NavigationTree.FocusedNode != null)
                {
                    // Caches are invalidated before the fetch, so data read afterward reflects the
                    // new postings.
                    SolverEngine.InvalidateSolverCaches();
                    // Walks up from the focused node to the taxpayer node whose children hold the
                    // branches group.
                    var taxPayer =
                        TreeListHelper.GetParentTaxPayerNode(NavigationTree, NavigationTree.FocusedNode);

                    // Only the taxpayer's branches node is reloaded, not the whole tree. If the
                    // taxpayer has no such node, the tree is left as is and only the refresh
                    // steps below run.
                    var tpNode =
                        taxPayer.Nodes
                                .FirstOrDefault(n => (NavigatorItemType)n["TYPE"] == NavigatorItemType.AllBranches);
                    if (tpNode != null)
                    {
                        // The criteria copy the form's current sort type and direction for the
                        // three sort levels, plus the closed-branch setting. The fourth argument
                        // is true when the character at index 2 of NavigatorFilter is '1'.
                        var criteria = new NavTreeDefaultCriteria(
                                Guid.Empty, PrevSelectedIdInNavigatorDetails, IsDoubleClickFromNavigatorDetails,
                                LocalSettings.Instance.NavigatorFilter[2] == '1',
                                SortTypeTp, SortByAscTp,
                                SortTypeRs, SortByAscRs,
                                SortTypeBr, SortByAscBr, LocalSettings.Instance.ShowClosedBranches
                            );
                        // The fetch goes through the CSLA DataPortal. The taxpayer id comes from
                        // the branches node's TAX_PAYER_ID cell, which is turned to text and
                        // parsed back to a Guid.
                        var navigatorItemList = DataPortal.Fetch<NavigationTreeItemEditList>(
                            new RefreshAllBranchesCriteria(Guid.Parse(tpNode["TAX_PAYER_ID"].ToString()), criteria));
                        // BeginUnboundLoad and EndUnboundLoad bracket the rebuild so the tree
                        // applies the node changes as one batch.
                        NavigationTree.BeginUnboundLoad();
                        // Rebuilds the children of the existing branches node in place, passing
                        // true as the last flag. AddBranchOfficeNode passes false.
                        InitNavigatorRecursive(tpNode, navigatorItemList, new List<TreeListNode>(), true);
                        NavigationTree.EndUnboundLoad();
                    }
                }

                //Обновляем список закрытых созданием документов подразделений, если требуется
                if (LocalSettings.Instance.ShowClosedBranches)
                {
                    // This sits outside the wizard-result check, so a full tree refresh happens
                    // whenever ShowClosedBranches is on, even after a cancelled wizard.
                    this.OnRefreshTree();
                }

                // Published on every path that reaches here without an exception, with this
                // navigator's id so listeners can tell which navigator raised it.
                var eventAggregator = ServiceLocator.Current.GetInstance<EventAggregator>();
                eventAggregator.GetEvent<NavigatorRefreshEvent>()
                    .Publish(new NavigatorRefreshEventArgs() { NavigatorId = this._navigatorId });
            }
            catch (Exception ex)
            {
                // Any exception from the wizard, fetch or reload is logged and shown together with
                // its own message. No refresh event is published in that case.
                const string message = "Ошибка при создании комплектов в обособленных подразделениях";
                _logger.Error(ex, message);
                XtraMessageBox.Show(message + "\n\n" + ex.Message, "Ошибка", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        public DelegateCommand PostDocToBranchCommand
        {
            get
            {
                return _postDocToBranchCommand
                       ?? (_postDocToBranchCommand = new DelegateCommand(
                           OnPostDocToBranch, PostDocToBranchCanExecute));
            }
        }

        /// <summary>
        /// Same as PostStreamToBranchCanExecute except that TaxPayerId is unwrapped with .Value.
        /// Both need a document, a scatter target type, and a taxpayer that is not a branch.
        /// </summary>
        private bool PostDocToBranchCanExecute()
        {
            return IsNotGrOp()
                   && (SelectedReportSlot != null
                       && SelectedReportSlot.DocumentId != null
                       && (SelectedReportSlot.ScatterToDocTypeId != null
                           && !IsBranchCommand.Execute(SelectedReportSlot.TaxPayerId.Value)));
        }

        private void OnPostDocToBranch()
        {
            try
            {
                // All four values come from the selected slot. ScatterToDocTypeId.Value and
                // DocumentId.Value rely on the checks in PostDocToBranchCanExecute.
                var wiz = new PostDocToBranchOfficeWizard(new PostProfitToBranchCriteria(
                   SelectedReportSlot.DocumentId.Value,
                   SelectedReportSlot.DocFormNum,
                   SelectedReportSlot.ScatterToDocTypeId.Value,
                   SelectedReportSlot.TaxPayerId.Value));
                wiz.ShowDialog();
                // Caches are invalidated whatever the dialog result, and the tree is not reloaded
                // here.
                SolverEngine.InvalidateSolverCaches();
            }
            catch (Exception ex)
            {
                const string message = "Ошибка при разноске данных по подразделениям";
                _logger.Error(ex, message);
                XtraMessageBox.Show(message + "\n\n" + ex.Message, "Ошибка", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        public DelegateCommand AddBranchCommand
        {
            get
            {
                return _addBranchOfficeCommand ?? (_addBranchOfficeCommand =
                    new DelegateCommand(OnAddBranchOffice, AddBranchOfficeCanExecute));
            }
        }

        /// <summary>
        /// True in either of two cases. In the first, the tree is focused and its focused node is a
        /// OneTaxPayer node whose TAX_PAYER_ID has the BranchOffice permission. In the second,
        /// SelectedTaxPayerDetails is a OneTaxPayer item with that permission. Example: tree
        /// unfocused and details showing a permitted taxpayer gives true.
        /// </summary>
        private bool AddBranchOfficeCanExecute()
        {
            return (NavigationTree.Focused
                    && NavigationTree.FocusedNode != null
                    && ( NavigationTree.FocusedNode != null
                        && (NavigatorItemType)NavigationTree.FocusedNode["TYPE"] == NavigatorItemType.OneTaxPayer
                        && DrasaVex.Domain.Security.Context.User.SC.Obj.IsGrantForTaxPayer(TaxPayerPermissions.BranchOffice, (Guid)NavigationTree.FocusedNode["TAX_PAYER_ID"]))
                    || (SelectedTaxPayerDetails != null && SelectedTaxPayerDetails.ItemTypeInfo == NavigatorItemType.OneTaxPayer
                    && DrasaVex.Domain.Security.Context.User.SC.Obj.IsGrantForTaxPayer(TaxPayerPermissions.BranchOffice, SelectedTaxPayerDetails.TaxPayerId)));
        }


        /// <summary>
        /// Обработчик команды создания подразделения
        /// </summary>
        private async void OnAddBranchOffice()
        {
            var success = false;

            TreeListNode parentTaxPayerNode = null;

            // The wait cursor is reset in the finally block, including after the early return when
            // no taxpayer ancestor is found.
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                // The tree takes priority. The details selection is used only when the tree is
                // unfocused or its focused node is not a taxpayer with the BranchOffice permission,
                // which keeps the same order as the CanExecute check.
                if (NavigationTree.Focused
                    && (NavigatorItemType)NavigationTree.FocusedNode["TYPE"] ==
                    NavigatorItemType.OneTaxPayer
                    && DrasaVex.Domain.Security.Context.User.SC.Obj.IsGrantForTaxPayer(TaxPayerPermissions.BranchOffice, (Guid)NavigationTree.FocusedNode["TAX_PAYER_ID"]))
                {
                    // If the focused node has no taxpayer ancestor, the method returns before any
                    // wizard opens and success stays false.
                    parentTaxPayerNode = TreeListHelper.GetParentTaxPayerNode(NavigationTree,
                        NavigationTree.FocusedNode);
                    if (parentTaxPayerNode == null)
                        return;

                    // The wizard gets the INN and id as strings read from the focused node's
                    // cells.
                    var parentTaxpayerInn =
                        NavigationTree.FocusedNode["INN"].ToString();
                    var parentTaxpayerId =
                        NavigationTree.FocusedNode["TAX_PAYER_ID"].ToString();

                    var wizardResult = new AddBranchOfficeWizard(parentTaxpayerInn, parentTaxpayerId);

                    // Only an OK result counts as success; any other dialog result leaves the tree
                    // and caches untouched.
                    if (wizardResult.ShowDialog() == DialogResult.OK)
                        success = true;
                }
                else if (SelectedTaxPayerDetails != null
                    && SelectedTaxPayerDetails.ItemTypeInfo == NavigatorItemType.OneTaxPayer)
                {
                    // This branch takes the details selection when the tree branch does not apply.
                    // The BranchOffice permission for this taxpayer is checked in
                    // AddBranchOfficeCanExecute.
                    var parentTaxpayerInn =
                        SelectedTaxPayerDetails.TaxpayerInn;
                    var parentTaxpayerId =
                        SelectedTaxPayerDetails.TaxPayerId;

                    // The Guid id is turned into a string to match the wizard's string parameters,
                    // as in the tree branch.
                    var wizardResult = new AddBranchOfficeWizard(parentTaxpayerInn, parentTaxpayerId.ToString());

                    if (wizardResult.ShowDialog() == DialogResult.OK)
                        success = true;
                }

                // After a created branch, caches are invalidated before the full tree refresh so
                // the reload sees the new branch, then other views are told to refresh.
                if (success)
                {
                    SolverEngine.InvalidateSolverCaches();
                    OnRefreshTree();

                    var eventAggregator = ServiceLocator.Current.GetInstance<EventAggregator>();
                    eventAggregator.GetEvent<NavigatorRefreshEvent>().Publish(
                        new NavigatorRefreshEventArgs() { NavigatorId = _navigatorId });
                }
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }


        public DelegateCommand AddBranchsCommand
        {
            get
            {
                return _addBranchsOfficesCommand ?? (_addBranchsOfficesCommand =
                    new DelegateCommand(OnAddBranchsOffices, AddBranchsOfficesCanExecute));
            }
        }

        /// <summary>
        /// Same two-way rule as AddBranchOfficeCanExecute: a permitted OneTaxPayer node in the
        /// focused tree, or a permitted OneTaxPayer details selection.
        /// </summary>
        private bool AddBranchsOfficesCanExecute()
        {
            return (NavigationTree.Focused
                    && NavigationTree.FocusedNode != null
                    && (NavigationTree.FocusedNode != null
                        && (NavigatorItemType)NavigationTree.FocusedNode["TYPE"] == NavigatorItemType.OneTaxPayer
                        && DrasaVex.Domain.Security.Context.User.SC.Obj.IsGrantForTaxPayer(TaxPayerPermissions.BranchOffice, (Guid)NavigationTree.FocusedNode["TAX_PAYER_ID"]))
                    || (SelectedTaxPayerDetails != null && SelectedTaxPayerDetails.ItemTypeInfo == NavigatorItemType.OneTaxPayer
                    && DrasaVex.Domain.Security.Context.User.SC.Obj.IsGrantForTaxPayer(TaxPayerPermissions.BranchOffice, SelectedTaxPayerDetails.TaxPayerId)));
        }

        /// <summary>
        /// Opens the group creation form for one taxpayer. On OK it invalidates caches and rebuilds
        /// the navigator, and it always publishes a refresh in the finally block.
        /// </summary>
        private void OnAddBranchsOffices()
        {
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                var taxPayerId = Guid.Empty.ToString();
                if (NavigationTree.Focused
                    && (NavigatorItemType)NavigationTree.FocusedNode["TYPE"] ==
                    NavigatorItemType.OneTaxPayer
                    && DrasaVex.Domain.Security.Context.User.SC.Obj.IsGrantForTaxPayer(TaxPayerPermissions.BranchOffice, (Guid)NavigationTree.FocusedNode["TAX_PAYER_ID"]))
                {
                    // As in OnAddBranchOffice, a focused node without a taxpayer ancestor ends the
                    // method early.
                    var parentTaxPayerNode =
                        TreeListHelper.GetParentTaxPayerNode(NavigationTree,
                            NavigationTree.FocusedNode);

                    if (parentTaxPayerNode == null)
                    {
                        return;
                    }

                    // The id is kept as a string in both branches and parsed back into a Guid when
                    // the form is built.
                    taxPayerId = NavigationTree.FocusedNode["TAX_PAYER_ID"].ToString();
                }
                else if (SelectedTaxPayerDetails != null
                    && SelectedTaxPayerDetails.ItemTypeInfo == NavigatorItemType.OneTaxPayer)
                {
                    taxPayerId = SelectedTaxPayerDetails.TaxPayerId.ToString();
                }

                // The form is modal. Only an OK result triggers the cache invalidation and rebuild
                // below.
                var form = new GroupCreationReportStream(new Guid(taxPayerId), false);
                var dialogResult = form.ShowDialog();
                if (dialogResult == DialogResult.OK)
                {
                    SolverEngine.InvalidateSolverCaches();
                    // Calls InitNavigator to rebuild the navigator, where OnAddBranchOffice calls
                    // OnRefreshTree.
                    InitNavigator();
                }
            }
            finally
            {
                // Resets to the form's DefaultCursor, while the other handlers use
                // Cursors.Default.
                Cursor.Current = DefaultCursor;

                // Published in finally, so listeners refresh after OK, cancel, the early return
                // and an exception.
                var eventAggregator = ServiceLocator.Current.GetInstance<EventAggregator>();
                eventAggregator.GetEvent<NavigatorRefreshEvent>().Publish(
                    new NavigatorRefreshEventArgs() { NavigatorId = _navigatorId });
            }
        }

        /// <summary>
        /// Автоматическое добавление нового подразделения в навигатор
        /// </summary>
        private void AddBranchOfficeNode(Guid taxPayerId, TreeListNode parent)
        {
            // Items are fetched for the given taxpayer with AddBranchOfficeCriteria and loaded
            // under the given parent node.
            var taxPayers = NavigationTreeItemEditList.GetNavTreeItems(
                new AddBranchOfficeCriteria(taxPayerId));

            var nodesList = new List<TreeListNode>();

            NavigationTree.BeginUnboundLoad();
            // nodesList starts empty and is passed to InitNavigatorRecursive with false as the
            // last flag. The nodes it holds afterward are expanded below.
            InitNavigatorRecursive(parent, taxPayers, nodesList, false);
            NavigationTree.EndUnboundLoad();

            // Expansion runs after EndUnboundLoad, once the new nodes are in the tree.
            foreach (var node in nodesList)
            {
                node.Expanded = true;
            }
        }


        /// <summary>
        /// Each gate and FATCA command below is created once on first access and cached in its
        /// backing field, like the commands above.
        /// </summary>
        public DelegateCommand CreateFatcaPack
        {
            get
            {
                return _createFatcaPack ?? (_createFatcaPack =
                     new DelegateCommand(OnCreateFatcaPack, CreateFatcaPackCanExecute));
            }
        }

        public DelegateCommand OpenFatcaGate
        {
            get
            {
                return _OpenFatcaGate ?? (_OpenFatcaGate =
                    new DelegateCommand(OnOpenFatcaGate, OpenFatcaGateCanExecute));
            }
        }


        public DelegateCommand OpenCRSGate
        {
            get
            {
                return _OpenCRSGate ?? (_OpenCRSGate =
                    new DelegateCommand(OnOpenCRSGate, OpenCRSGateCanExecute));
            }
        }


        public DelegateCommand OpenOFRGate
        {
            get
            {
                return _OpenOFRGate ?? (_OpenOFRGate =
                    new DelegateCommand(OnOpenOFRGate, OpenOFRGateCanExecute));
            }
        }

        public DelegateCommand CreateFatcaAccount
        {
            get
            {
                return _createFatcaAccount ?? (_createFatcaAccount =
                    new DelegateCommand(OnCreateFatcaAccount, OpenCreateFatcaAccountCanExecute));
            }
        }

        /// <summary>
        /// Needs a slot that is not an EditReport item, a status of Ready, InProgress or Posted,
        /// and one of two fixed form type ids.
        /// </summary>
        private bool OpenCreateFatcaAccountCanExecute()
        {
            if (IsNotGrOp() && SelectedReportSlot != null && 
                SelectedReportSlot.ItemType != NavigatorItemType.EditReport)
            {
                if (SelectedReportSlot.DocStatus == DocumentStatus.Ready ||
                SelectedReportSlot.DocStatus == DocumentStatus.InProgress ||
                SelectedReportSlot.DocStatus == DocumentStatus.Posted)
                {
                    // Guid.Parse converts the literal ids each time the predicate is evaluated;
                    // the result is compared by value with DocFormTypeId.
                    return SelectedReportSlot.DocFormTypeId == Guid.Parse("074DFAA0-3C8D-480B-AF12-A4AB4EC09A9B") ||
                        SelectedReportSlot.DocFormTypeId == Guid.Parse("4A9980A5-0A24-4314-863F-56482504E2F0");
                }
            }
            return false;
        }

        /// <summary>
        /// Narrower than the gate predicates: only Ready documents qualify. The form must be a main
        /// form per TemplateUtils.IsOfrfatcaMain or have the second fixed type id.
        /// </summary>
        private bool CreateFatcaPackCanExecute()
        {
            return IsNotGrOp()
                && SelectedReportSlot != null
                && SelectedReportSlot.ItemType != NavigatorItemType.EditReport
                && SelectedReportSlot.DocStatus == DocumentStatus.Ready
                && (TemplateUtils.IsOfrfatcaMain(SelectedReportSlot.DocFormNum) ||
                SelectedReportSlot.DocFormTypeId == Guid.Parse("4A9980A5-0A24-4314-863F-56482504E2F0"));
        }

        /// <summary>
        /// Same status set as the account predicate. The form test is the one used by
        /// CreateFatcaPackCanExecute.
        /// </summary>
        private bool OpenFatcaGateCanExecute()
        {
            if (IsNotGrOp() && SelectedReportSlot != null &&
            SelectedReportSlot.ItemType != NavigatorItemType.EditReport)
            {
                if (SelectedReportSlot.DocStatus == DocumentStatus.Ready ||
                SelectedReportSlot.DocStatus == DocumentStatus.InProgress ||
                SelectedReportSlot.DocStatus == DocumentStatus.Posted)
                {
                      return  TemplateUtils.IsOfrfatcaMain(SelectedReportSlot.DocFormNum) ||
                SelectedReportSlot.DocFormTypeId == Guid.Parse("4A9980A5-0A24-4314-863F-56482504E2F0");
                }
            }
            return false;
        }


        /// <summary>
        /// Same status gate, with the form test delegated to TemplateUtils.IsOfrfatcaOthers.
        /// </summary>
        private bool OpenOFRGateCanExecute()
        {
            if (IsNotGrOp() && SelectedReportSlot != null &&
            SelectedReportSlot.ItemType != NavigatorItemType.EditReport)
            {
                if (SelectedReportSlot.DocStatus == DocumentStatus.Ready ||
                SelectedReportSlot.DocStatus == DocumentStatus.InProgress ||
                SelectedReportSlot.DocStatus == DocumentStatus.Posted)
                {
                    return TemplateUtils.IsOfrfatcaOthers(SelectedReportSlot.DocFormNum);
                }
            }
            return false;
        }

        /// <summary>
        /// Same status gate, with the form test delegated to TemplateUtils.IsOfrcrsAll.
        /// </summary>
        private bool OpenCRSGateCanExecute()
        {
            if (IsNotGrOp() && SelectedReportSlot != null &&
            SelectedReportSlot.ItemType != NavigatorItemType.EditReport)
            {
                if (SelectedReportSlot.DocStatus == DocumentStatus.Ready ||
                SelectedReportSlot.DocStatus == DocumentStatus.InProgress ||
                SelectedReportSlot.DocStatus == DocumentStatus.Posted)
                {
                    return TemplateUtils.IsOfrcrsAll(SelectedReportSlot.DocFormNum);
                }
            }
            return false;
        }

        /// <summary>
        /// Process.Start on an address hands it to the system's default handler.
        /// </summary>
        private void OnOpenFatcaGate()
        {
            Process.Start("https://www.idesgateway.com/");
        }

        private void OnOpenCRSGate()
        {
            str.open_ie("https://service.nalog.ru/ofr/fs/index.do");
        }

        /// <summary>
        /// Создание FATCA аккаунт  
        /// </summary>
        private void OnCreateFatcaAccount()
        {
            // Opens the address held in B2Constants.CreateIrsAccountLink through the system's
            // default handler.
            Process.Start(B2Constants.CreateIrsAccountLink);
        }

        private void OnOpenOFRGate()
        {
            str.open_ie("https://service.nalog.ru/ofr/");
        }

        /// <summary>
        /// Создать пакет FATCA 
        /// </summary>
        private void OnCreateFatcaPack()
        {
            // The period is fetched before the try block, so a failure here is not caught by the
            // handler below.
            var reportPeriod = DataPortal.Fetch<ReportPeriodInfo>(new ReportPeriodByID(SelectedReportSlot.PeriodId));

            try
            {
                Exporter exporter = new Exporter();
                // The export skips schema checks, imitates missing signatures and keeps the export
                // folder, so the exported file is still there when the container dialog reads it.
                exporter.CheckSchema = false;
                exporter.ImitateSignaturesIfAbsent = EnImitateSign.Yes;
                exporter.CleanupExportFolder = false;

                // Each run exports into a new folder under the system temp path, named with a
                // fresh Guid, so runs do not overwrite each other's files.
                string tempPath = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());

                if (exporter.ExportDocument((Guid)SelectedReportSlot.DocumentId, tempPath))
                {
                    IFatcaContainer view = _container.Resolve<IFatcaContainer>();
                    // The dialog receives the first exported file's path, the period alias and an
                    // empty third argument.
                    view.ShowDialog(Path.Combine(tempPath, exporter.ExportResult.AllFileNames().First()), reportPeriod.PeriodAlias, "");
                }
                else

                {
                    // Shows the exporter's own error text when it has one, and a generic message
                    // otherwise.
                    if (exporter.ExportResult.HasErrorToShow())
                    {
                        _logger.Error("Ошибка при выгрузке документа. " + exporter.ExportResult.GetErrorToShow());
                        XtraMessageBox.Show(exporter.ExportResult.GetErrorToShow(),
                            "Ошибка при выгрузке документа", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    else
                    {
                        _logger.Error("Ошибка при выгрузке документа.");

                        XtraMessageBox.Show("Ошибка при выгрузке документа",
                            "Ошибка при выгрузке документа", MessageBoxButtons.OK, MessageBoxIcon.Error);
                   }
                    // Ends the method after a failed export; nothing else runs.
                    return;
                }
            }
            catch (Exception ex)
            {
                // Exceptions from the export or the container dialog are logged, and their message
                // is shown.
                var message = "Ошибка при формировании транспортного контейнера по FATCA";
                _logger.Error(ex, message);
                XtraMessageBox.Show(ex.Message, message, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

        }

        public DelegateCommand OpenFatcaNotificationCommand
        {
            get
            {
                return _openFatcaNotificationCommand ?? (_openFatcaNotificationCommand =
                    new DelegateCommand(OnOpenFatcaNotification, FatcaNotificationCanExecute));
            }
        }

        private void OnOpenFatcaNotification()
        {
            // The outer try/finally restores the cursor. The inner catch logs and reports failures
            // when resolving or showing the dialog.
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                try
                {
                    var form = _container.Resolve<IFatcaNotification>();
                    // Shown modeless with this form as owner, so the handler returns at once and
                    // the cursor is reset straight away.
                    form.Show(this);
                }
                catch (Exception ex)
                {
                    var message = "Ошибка при открытии диалога работы с уведомлением по FATCA.";
                    _logger.Error(ex, message);
                    XtraMessageBox.Show(message, "Ошибка", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }

        }

        /// <summary>
        /// Uses a different status set from the gates: Ready, Corrected or
        /// PublishedInReportingPeriod, with the same two fixed form type ids as the account
        /// predicate.
        /// </summary>
        private bool FatcaNotificationCanExecute()
        {
            if (IsNotGrOp() && SelectedReportSlot != null &&
                SelectedReportSlot.ItemType != NavigatorItemType.EditReport)
            {
                if (SelectedReportSlot.DocStatus == DocumentStatus.Ready ||
                SelectedReportSlot.DocStatus == DocumentStatus.Corrected ||
                SelectedReportSlot.DocStatus == DocumentStatus.PublishedInReportingPeriod)
                {
                    return SelectedReportSlot.DocFormTypeId == Guid.Parse("074DFAA0-3C8D-480B-AF12-A4AB4EC09A9B") ||
                        SelectedReportSlot.DocFormTypeId == Guid.Parse("4A9980A5-0A24-4314-863F-56482504E2F0");
                }
            }
            return false;
        }

        #region Обновление отчета (корректировка экранной формы) 

        /// <summary>
        /// Created once on first access like the other commands, pairing OnCorrectReport with
        /// CorrectReportCanExecute.
        /// </summary>
        public DelegateCommand CorrectReportCommand
        {
            get
            {
                return _correctReportCommand
                       ?? (_correctReportCommand = new DelegateCommand(OnCorrectReport, CorrectReportCanExecute));
            }
        }
        #endregion

    }
}
