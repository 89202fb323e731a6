/*
 * Holds the executive, warrant, report-stream and tax-payer-edit commands of the navigator window,
 * each as a CanExecute predicate paired with an On handler. Most predicates check one of two
 * sources. When the navigation tree has focus, they read the focused node's TYPE column and climb
 * to its owning tax payer node. Otherwise they use the SelectedTaxPayerDetails,
 * SelectedReportStream, SelectedTaxPayer, SelectedBranch or SelectedExecOrEnvoy selections.
 * Handlers show a modal dialog, then refresh: report-stream and tax-payer edits clear solver
 * caches, rebuild the tree and publish NavigatorRefreshEvent with _navigatorId, while executive
 * edits reload the executive list and publish B2NodeChildRefreshEvent for AllExecutive.
 */
using System;
using System.Windows.Forms;
using DrasaVex.Client.Desktop.Executive;
using DrasaVex.Client.Desktop.Navigator.Helper;
using DrasaVex.Client.Desktop.ReportStream;
using DrasaVex.Client.Desktop.Warrant;
using DrasaVex.Client.Main.Controller.Event;
using DrasaVex.Client.Solver;
using DrasaVex.Client.Desktop.Events;

using DevExpress.XtraEditors;
using DevExpress.XtraTreeList.Nodes;
using CommonServiceLocator;
using DrasaVex.Domain.Enums;
using Prism.Events;
using Csla;
using DrasaVex.Domain.TaxPayer.Info;
using DrasaVex.Domain.PrivatePerson.Criteria;
using DrasaVex.Domain.PrivatePerson.Info;
using DrasaVex.Domain.LegalPerson.Info;
using DrasaVex.Client.Desktop.Module.Interface.LocalSettings;
using DrasaVex.Domain.Employee.Edit;
using DrasaVex.Domain.ReportStream.Edit;
using DrasaVex.Domain.Security.Context;
using DrasaVex.Domain.Security.Enum;
using DrasaVex.Client.Desktop.TaxPayer;
using User = DrasaVex.Domain.Security.Context.User;

namespace DrasaVex.Client.Desktop.Navigator
{
    public partial class NavigatorForm : XtraForm
    {

        private void RefreshExecOrEnvoyListViewModel(Guid restorePositionId = default(Guid))
        {
            // Only the first control hosted in NavigatorDetails is tried; if another kind of
            // detail view is showing, the as-cast yields null and the call does nothing.
            ExecutiveOrEnvoyListViewModel model = NavigatorDetails.Controls[0] as ExecutiveOrEnvoyListViewModel;
            if (model != null)
            {
                model.RefreshData();
            }
        }

        /// <summary>
        /// Enabled only when the current context is an AllExecutive list and IsGrantForTaxPayer
        /// grants EditExecutives for its owner. The focused tree is consulted first; the details
        /// selection is used only when that test fails.
        /// </summary>
        private Boolean AddExecutiveCanExecute()
        {
            Boolean result = false;
            if (NavigationTree.Focused && NavigationTree.FocusedNode != null)
            {
                TreeListNode execNode = NavigationTree.FocusedNode;
                var itemType = (NavigatorItemType)execNode["TYPE"];
                if (itemType == NavigatorItemType.AllExecutive)
                {
                    // The owner is found by climbing from the AllExecutive node; with no tax payer
                    // ancestor the result stays false.
                    TreeListNode taxPayerNode = NavigationTree.GetParentTaxPayerNode(execNode);
                    if (taxPayerNode != null)
                    {
                        // Owner TYPE picks the permission set: OneTaxPayer checks
                        // TaxPayerPermissions, OneBranch checks BranchPermissions, both keyed by
                        // the owner's TAX_PAYER_ID; any other TYPE leaves false.
                        switch ((NavigatorItemType)taxPayerNode["TYPE"])
                        {
                            case NavigatorItemType.OneTaxPayer:
                                result = User.SC.Obj.IsGrantForTaxPayer(TaxPayerPermissions.EditExecutives,
                                    (Guid)taxPayerNode["TAX_PAYER_ID"]);
                                break;
                            case NavigatorItemType.OneBranch:
                                result = User.SC.Obj.IsGrantForTaxPayer(BranchPermissions.EditExecutives,
                                    (Guid)taxPayerNode["TAX_PAYER_ID"]);
                                break;
                        }
                    }
                }
            }
            else if (SelectedTaxPayerDetails != null)
            {
                if (SelectedTaxPayerDetails.ItemTypeInfo == NavigatorItemType.AllExecutive)
                {
                    // IsBranch selects BranchPermissions, mirroring the OneBranch case of the tree
                    // path.
                    if (SelectedTaxPayerDetails.IsBranch)
                    {
                        result = User.SC.Obj.IsGrantForTaxPayer(BranchPermissions.EditExecutives, SelectedTaxPayerDetails.TaxPayerId);
                    }
                    else
                    {
                        result = User.SC.Obj.IsGrantForTaxPayer(TaxPayerPermissions.EditExecutives, SelectedTaxPayerDetails.TaxPayerId);
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Unlike its predicate, this does not check tree focus; it resolves the owner from
        /// whatever node is focused and does nothing when there is none.
        /// </summary>
        private void OnAddExecutive()
        {
            Cursor.Current = Cursors.WaitCursor;
            if (NavigationTree.FocusedNode != null)
            {
                TreeListNode taxPayerNode = NavigationTree.GetParentTaxPayerNode(NavigationTree.FocusedNode);
                if (taxPayerNode != null)
                {
                    try
                    {
                        Guid subjectId;
                        // The owner id comes from the node's ID column, converted through text.
                        // Guid.Parse throws FormatException for non-GUID text; there is no catch,
                        // so the error reaches the caller after the finally resets the cursor.
                        Guid taxPayerId = Guid.Parse(taxPayerNode["ID"].ToString());
                        TaxPayerTypeEnum taxPayerType = (TaxPayerTypeEnum)taxPayerNode["TAX_PAYER_TYPE"];
                        // The wizard takes a subject id. Individual tax payers resolve it through
                        // PrivatePersonInfo fetched by tax-payer-id criteria; every other type
                        // fetches LegalPersonInfo keyed directly by the tax payer id.
                        if (taxPayerType == TaxPayerTypeEnum.Individual)
                        {
                            var privatePerson = DataPortal.Fetch<PrivatePersonInfo>(new PrivatePersonByTaxPayerIdCriteria(taxPayerId));
                            subjectId = privatePerson.SubjectId;
                        }
                        else
                        {
                            var legalPerson = DataPortal.Fetch<LegalPersonInfo>(taxPayerId);
                            subjectId = legalPerson.SubjectId;
                        }
                        var wizardForm = new AddExecutiveWizardForm(subjectId);
                        if (wizardForm.ShowDialog() == DialogResult.OK)
                        {
                            // The list is reloaded only when the wizard returns OK and the focused
                            // node is still an AllExecutive node.
                            if ((NavigatorItemType)NavigationTree.FocusedNode["TYPE"] ==
                                NavigatorItemType.AllExecutive)
                            {
                                RefreshExecOrEnvoyListViewModel();
                            }
                        }
                        // Published whether the wizard was confirmed or cancelled; ItemType
                        // AllExecutive names the child node kind subscribers should reload.
                        var e = ServiceLocator.Current.GetInstance<EventAggregator>().GetEvent<B2NodeChildRefreshEvent>();
                        e.Publish(new B2NodeChildRefreshEventArgs()
                        {
                            ItemType = NavigatorItemType.AllExecutive
                        });
                    }
                    finally
                    {
                        // Resets to the default cursor rather than restoring the one saved before
                        // the call.
                        Cursor.Current = Cursors.Default;
                    }
                }
            }
        }

        /// <summary>
        /// Disabled when nothing is selected or when the selected row is an EnvelopeWarning item.
        /// </summary>
        private Boolean EditExecutiveCanExecute()
        {
            if (SelectedExecOrEnvoy == null)
            {
                return false;
            }

            if (SelectedExecOrEnvoy.ItemType == NavigatorItemType.EnvelopeWarning)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// An IsExecutive row opens the employee editor, and an IsEnvoy row opens the warrant form.
        /// Executive is tested first, so a row flagged as both is treated as an executive. In
        /// either branch the list is reloaded after the dialog closes, whatever its result.
        /// </summary>
        private void OnEditExecutive()
        {
            // The cursor in effect before the call is saved so both branches restore it instead of
            // forcing the default.
            Cursor current = Cursor.Current;
            if (SelectedExecOrEnvoy != null && SelectedExecOrEnvoy.IsExecutive)
            {
                try
                {
                    Cursor.Current = Cursors.WaitCursor;

                    // The employee is fetched through the data portal by the row's Id, and the
                    // row's TaxPayerId is passed to the form alongside it.
                    EmployeeEdit employee =
                        DataPortal.Fetch<EmployeeEdit>(SelectedExecOrEnvoy.Id);
                    EmployeeEditForm form = new EmployeeEditForm(employee, SelectedExecOrEnvoy.TaxPayerId);
                    form.ShowDialog();
                    RefreshExecOrEnvoyListViewModel(SelectedExecOrEnvoy.Id);
                }
                finally
                {
                    Cursor.Current = current;
                }
            }
            else if (SelectedExecOrEnvoy != null && SelectedExecOrEnvoy.IsEnvoy)
            {
                try
                {
                    Cursor.Current = Cursors.WaitCursor;
                    WarrantInfoForm form = new WarrantInfoForm(SelectedExecOrEnvoy.Id);
                    form.ShowDialog();
                    RefreshExecOrEnvoyListViewModel(SelectedExecOrEnvoy.Id);
                }
                finally
                {
                    Cursor.Current = current;
                }
            }
            // This sits outside both try blocks, so B2NodeChildRefreshEvent is published on every
            // call, including when no row was selected and neither branch ran.
            var e = ServiceLocator.Current.GetInstance<EventAggregator>().GetEvent<B2NodeChildRefreshEvent>();
            e.Publish(new B2NodeChildRefreshEventArgs()
            {
                ItemType = NavigatorItemType.AllExecutive
            });
        }

        /// <summary>
        /// Enabled by the same test as EditExecutiveCanExecute: a selected row that is not an
        /// EnvelopeWarning item.
        /// </summary>
        private Boolean WarrantListCanExecute(WarrantContoraType? warrantContoraType)
        {
            if (SelectedExecOrEnvoy == null)
            {
                return false;
            }

            if (SelectedExecOrEnvoy.ItemType == NavigatorItemType.EnvelopeWarning)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// The owning tax payer comes from the focused tree node's TAX_PAYER_ID, so this relies on
        /// a focused node carrying that column.
        /// </summary>
        private void OnWarrantListExecutive(WarrantContoraType? warrantContoraType)
        {
            var current = Cursor.Current;
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                var taxPayerId = (Guid)NavigationTree.FocusedNode["TAX_PAYER_ID"];
                // The tax payer is fetched only for its SubjectId, which the warrant list receives
                // as the second subject.
                var taxPayer = DataPortal.Fetch<TaxPayerInfo>(taxPayerId);

                // Rows without a SubjectId end the call after the fetch: no form, no list reload
                // and no event.
                if (SelectedExecOrEnvoy.SubjectId.HasValue)
                {
                    // Only executives pass their own Id; envoys pass null, so the form gets the
                    // two subject ids alone.
                    Guid? executiveId = null;
                    if (SelectedExecOrEnvoy.IsExecutive)
                    {
                        executiveId = SelectedExecOrEnvoy.Id;
                    }

                    // The SFR choice (Man) opens the SFR list; any other value, including null, the FNS list (Subject).
                    WarrantListForm form = new WarrantListForm(SelectedExecOrEnvoy.SubjectId.Value, taxPayer.SubjectId, executiveId,
                        warrantContoraType == WarrantContoraType.Sfr ? WarrantContoraType.Sfr : WarrantContoraType.Fns);
                    form.ShowDialog();
                    RefreshExecOrEnvoyListViewModel(SelectedExecOrEnvoy.Id);
                    var e = ServiceLocator.Current.GetInstance<EventAggregator>().GetEvent<B2NodeChildRefreshEvent>();
                    e.Publish(new B2NodeChildRefreshEventArgs()
                    {
                        ItemType = NavigatorItemType.AllExecutive
                    });
                }
            }
            finally
            {
                Cursor.Current = current;
            }
        }

        /// <summary>
        /// Requires IsNotGrRS() and the Edit permission on the stream's owner. On the tree path the
        /// focused node must be a OneReportStream; otherwise a SelectedReportStream that is not an
        /// EnvelopeWarning item is checked.
        /// </summary>
        private Boolean DeleteReportStreamCanExecute()
        {
            Boolean result = false;
            if (IsNotGrRS())
            { 
                if (NavigationTree.Focused && NavigationTree.FocusedNode != null && (NavigatorItemType)NavigationTree.FocusedNode["TYPE"] == NavigatorItemType.OneReportStream)
                {
                    // The owner is looked up from the report-stream node; a stream with no tax
                    // payer ancestor cannot be deleted.
                    TreeListNode taxPayerNode = NavigationTree.GetParentTaxPayerNode(NavigationTree.FocusedNode);
                    if (taxPayerNode == null)
                    {
                        result = false;
                    }
                    else
                    {
                        switch ((NavigatorItemType)taxPayerNode["TYPE"])
                        {
                            case NavigatorItemType.OneTaxPayer:
                                result = User.SC.Obj.IsGrantForTaxPayer(TaxPayerPermissions.Edit, (Guid)taxPayerNode["TAX_PAYER_ID"]);
                                break;
                            case NavigatorItemType.OneBranch:
                                result = User.SC.Obj.IsGrantForTaxPayer(BranchPermissions.Edit, (Guid)taxPayerNode["TAX_PAYER_ID"]);
                                break;
                        }
                    }
                }
                else if (SelectedReportStream != null && SelectedReportStream.ItemTypeInfo != NavigatorItemType.EnvelopeWarning)
                {
                    if (SelectedReportStream.IsBranch)
                    {
                        result = User.SC.Obj.IsGrantForTaxPayer(BranchPermissions.Edit, SelectedReportStream.TaxPayerId);
                    }
                    else
                    {
                        result = User.SC.Obj.IsGrantForTaxPayer(TaxPayerPermissions.Edit, SelectedReportStream.TaxPayerId);
                    }
                }
            }


            return result;
        }

        /// <summary>
        /// Three focused node types qualify. For AllReportStreams the owner is the parent tax payer
        /// node, while for OneTaxPayer or OneBranch the node itself is the owner. Any other focused
        /// type returns false without looking at the selections.
        /// </summary>
        private Boolean AddReportStreamCanExecute()
        {
            Boolean result = false;
            if (NavigationTree.Focused && NavigationTree.FocusedNode != null)
            {
                var itemType = (NavigatorItemType)NavigationTree.FocusedNode["TYPE"];
                if (itemType == NavigatorItemType.AllReportStreams || itemType == NavigatorItemType.OneTaxPayer || itemType == NavigatorItemType.OneBranch)
                {
                    TreeListNode taxPayerNode = null;

                    if (itemType == NavigatorItemType.AllReportStreams)
                    {
                        taxPayerNode = NavigationTree.GetParentTaxPayerNode(NavigationTree.FocusedNode);
                    }
                    else
                    {
                        taxPayerNode = NavigationTree.FocusedNode;
                    }

                    if (taxPayerNode == null)
                    {
                        result = false;
                    }
                    else
                    {
                        switch ((NavigatorItemType)taxPayerNode["TYPE"])
                        {
                            case NavigatorItemType.OneTaxPayer:
                                result = User.SC.Obj.IsGrantForTaxPayer(TaxPayerPermissions.Edit, (Guid)taxPayerNode["TAX_PAYER_ID"]);
                                break;
                            case NavigatorItemType.OneBranch:
                                result = User.SC.Obj.IsGrantForTaxPayer(BranchPermissions.Edit, (Guid)taxPayerNode["TAX_PAYER_ID"]);
                                break;
                        }
                    }
                }
                else
                {
                    result = false;
                }
            }
            else if (SelectedTaxPayerDetails != null)
            {
                if (SelectedTaxPayerDetails.ItemTypeInfo == NavigatorItemType.AllReportStreams)
                {
                    if (SelectedTaxPayerDetails.IsBranch)
                    {
                        result = User.SC.Obj.IsGrantForTaxPayer(BranchPermissions.Edit, SelectedTaxPayerDetails.TaxPayerId);
                    }
                    else
                    {
                        result = User.SC.Obj.IsGrantForTaxPayer(TaxPayerPermissions.Edit, SelectedTaxPayerDetails.TaxPayerId);
                    }
                }
            }
            else if (SelectedTaxPayer != null)
            {
                // A selected tax payer always uses TaxPayerPermissions with its own Id; a selected
                // branch uses BranchPermissions with its TaxPayerId.
                result = User.SC.Obj.IsGrantForTaxPayer(TaxPayerPermissions.Edit, SelectedTaxPayer.Id);
            }
            else if (SelectedBranch != null && SelectedBranch.ItemTypeInfo != NavigatorItemType.EnvelopeWarning)
            {
                result = User.SC.Obj.IsGrantForTaxPayer(BranchPermissions.Edit, SelectedBranch.TaxPayerId);
            }
            return result;
        }

        /// <summary>
        /// Resolves the owner the same way as AddReportStreamCanExecute. On the tree path, every
        /// focused type other than AllReportStreams is treated as the owner itself.
        /// </summary>
        private void OnAddReportStream()
        {
            Cursor.Current = Cursors.WaitCursor;
            Boolean dataIsChanged = false;
            try
            {
                if (NavigationTree.Focused && NavigationTree.FocusedNode != null)
                {
                    TreeListNode taxPayerNode;

                    if ((NavigatorItemType)NavigationTree.FocusedNode["TYPE"] == NavigatorItemType.AllReportStreams)
                    {
                        taxPayerNode = NavigationTree.GetParentTaxPayerNode(NavigationTree.FocusedNode);
                    }
                    else
                    {
                        taxPayerNode = NavigationTree.FocusedNode;
                    }

                    if (taxPayerNode == null)
                    {
                        // A return inside the try still runs the finally, so the cursor is reset
                        // and nothing is refreshed.
                        return;
                    }


                    // The new stream is created for the owner's ID column value; only an OK result
                    // counts as a change.
                    ReportStreamForm form = new ReportStreamForm(ReportStreamEdit.NewReportStream((Guid)taxPayerNode["ID"]));
                    var result = form.ShowDialog();
                    if (result == DialogResult.OK)
                    {
                        dataIsChanged = true;
                    }
                }
                else
                {
                    Guid taxPayerId = Guid.Empty;
                    if (SelectedTaxPayerDetails != null && SelectedTaxPayerDetails.ItemTypeInfo == NavigatorItemType.AllReportStreams)
                    {
                        taxPayerId = SelectedTaxPayerDetails.TaxPayerId;
                    }
                    else if (SelectedTaxPayer != null)
                    {
                        taxPayerId = SelectedTaxPayer.Id;
                    }
                    else if (SelectedBranch != null && SelectedBranch.ItemTypeInfo != NavigatorItemType.EnvelopeWarning)
                    {
                        // For a selected branch, the branch's own Id is used as the owner, not its
                        // TaxPayerId.
                        taxPayerId = SelectedBranch.Id;
                    }
                    // Guid.Empty marks that no selection matched, and no form is shown.
                    if (taxPayerId == Guid.Empty)
                    {
                        return;
                    }
                    ReportStreamForm form = new ReportStreamForm(ReportStreamEdit.NewReportStream(taxPayerId));
                    var result = form.ShowDialog();
                    if (result == DialogResult.OK)
                    {
                        dataIsChanged = true;
                    }
                }

                // Order on success: solver caches are invalidated first, then the tree is
                // refreshed, then NavigatorRefreshEvent is published tagged with this form's
                // _navigatorId.
                if (dataIsChanged)
                {
                    SolverEngine.InvalidateSolverCaches();
                    OnRefreshTree();
                    ServiceLocator.Current.GetInstance<EventAggregator>().GetEvent<NavigatorRefreshEvent>().Publish(new NavigatorRefreshEventArgs()
                    {
                        NavigatorId = _navigatorId
                    });
                }
            }
            catch (Exception exception)
            {
                String message = @"Ошибка при создании комплекта отчетности.";
                _logger.Error(exception, message);

                XtraMessageBox.Show(message + "\n" + exception.Message, "Ошибка",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Batch creation is enabled exactly when single creation is.
        /// </summary>
        private Boolean AddReportStreamsCanExecute()
        {
            return AddReportStreamCanExecute();
        }

        /// <summary>
        /// Uses the same owner resolution as OnAddReportStream but opens the group-creation dialog.
        /// On OK it runs a full InitNavigator instead of OnRefreshTree, and it restores the
        /// previously saved cursor rather than the default.
        /// </summary>
        private void OnAddReportStreams()
        {
            var htCur = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                Guid taxPayerId = Guid.Empty;
                TreeListNode taxPayerNode;

                if (NavigationTree.Focused && NavigationTree.FocusedNode != null)
                {
                    if ((NavigatorItemType)NavigationTree.FocusedNode["TYPE"] == NavigatorItemType.AllReportStreams)
                    {
                        taxPayerNode = NavigationTree.GetParentTaxPayerNode(NavigationTree.FocusedNode);
                    }
                    else
                    {
                        taxPayerNode = NavigationTree.FocusedNode;
                    }

                    if (taxPayerNode == null)
                    {
                        return;
                    }
                    // Unlike OnAddExecutive, the ID column is cast directly, so it must hold a
                    // boxed Guid or an InvalidCastException reaches the catch below.
                    taxPayerId = (Guid)taxPayerNode["ID"];
                }
                else
                {
                    if (SelectedTaxPayerDetails != null && SelectedTaxPayerDetails.ItemTypeInfo == NavigatorItemType.AllReportStreams)
                    {
                        taxPayerId = SelectedTaxPayerDetails.TaxPayerId;
                    }
                    else if (SelectedTaxPayer != null)
                    {
                        taxPayerId = SelectedTaxPayer.Id;
                    }
                    else if (SelectedBranch != null && SelectedBranch.ItemTypeInfo != NavigatorItemType.EnvelopeWarning)
                    {
                        taxPayerId = SelectedBranch.Id;
                    }
                    if (taxPayerId == Guid.Empty)
                    {
                        return;
                    }

                }

                GroupCreationReportStream gc = new GroupCreationReportStream(taxPayerId, true);
                var result = gc.ShowDialog();
                if (result == DialogResult.OK)
                {
                    SolverEngine.InvalidateSolverCaches();
                    InitNavigator();
                    ServiceLocator.Current.GetInstance<EventAggregator>().GetEvent<NavigatorRefreshEvent>().Publish(new NavigatorRefreshEventArgs()
                    {
                        NavigatorId = _navigatorId
                    });
                }
            }
            catch (Exception exception)
            {
                String message = @"Ошибка при создании нескольких комплектов отчетности.";
                _logger.Error(exception, message);

                XtraMessageBox.Show(message + "\n" + exception.Message, "Ошибка",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                Cursor.Current = htCur;
            }
        }

        /// <summary>
        /// The tree path tests only for a focused OneReportStream node, not tree focus, so such a
        /// node is edited even when the command was enabled through SelectedReportStream.
        /// </summary>
        private void OnEditReportStream()
        {
            Boolean dataIsChanged = false;
            Boolean diffEnvelope = false;
            Guid reportStreamId = Guid.Empty;
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                if (NavigationTree.FocusedNode != null && (NavigatorItemType)NavigationTree.FocusedNode["TYPE"] == NavigatorItemType.OneReportStream)
                {
                    TreeListNode currentNode = NavigationTree.FocusedNode;
                    if (currentNode != null)
                    {

                        ReportStreamForm form = new ReportStreamForm(ReportStreamEdit.GetReportStreamEdit((Guid)currentNode["ID"]));
                        var result = form.ShowDialog();
                        if (result == DialogResult.OK)
                        {
                            dataIsChanged = true;
                        }
                    }
                }
                else if (SelectedReportStream != null)
                {
                    // EnvelopeWarning items exit here. This return skips the refresh and event
                    // code after the finally, which only resets the cursor.
                    if (SelectedReportStream.ItemTypeInfo == NavigatorItemType.EnvelopeWarning)
                    { return; }


                    ReportStreamForm form = new ReportStreamForm(ReportStreamEdit.GetReportStreamEdit(SelectedReportStream.Id));
                    var result = form.ShowDialog();
                    if (result == DialogResult.OK)
                    {
                        dataIsChanged = true;
                        // Only the details path records the stream id, so only there is the
                        // details view refocused on the edited stream.
                        diffEnvelope = true;
                        reportStreamId = SelectedReportStream.Id;
                    }
                }
                if (dataIsChanged)
                {
                    SolverEngine.InvalidateSolverCaches();
                    OnRefreshTree();
                    if (diffEnvelope)
                    {
                        // Runs after OnRefreshTree, so the focus is applied once the tree has been
                        // rebuilt.
                        FocusNavDetailsViewModel(reportStreamId);
                    }

                    ServiceLocator.Current.GetInstance<EventAggregator>().GetEvent<NavigatorRefreshEvent>().Publish(new NavigatorRefreshEventArgs()
                    {
                        NavigatorId = _navigatorId
                    });
                }
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
            // Runs on every call that did not return early, whether the dialog was confirmed or
            // cancelled. After a successful edit, subscribers therefore receive
            // NavigatorRefreshEvent twice.
            if (LocalSettings.Instance.ShowClosedBranches)
            {
                OnRefreshTree();
            }
            ServiceLocator.Current.GetInstance<EventAggregator>().GetEvent<NavigatorRefreshEvent>().Publish(new NavigatorRefreshEventArgs()
            {
                NavigatorId = _navigatorId
            });
        }

        /// <summary>
        /// Needs no permission and no IsNotGrRS gate: a focused OneReportStream tree node, or a
        /// selected stream that is not an EnvelopeWarning item, is enough.
        /// </summary>
        private Boolean EditReportStreamCanExecute()
        {
            return (NavigationTree.Focused
                    && NavigationTree.FocusedNode != null
                    && (NavigatorItemType)NavigationTree.FocusedNode["TYPE"] == NavigatorItemType.OneReportStream) ||
                   (SelectedReportStream != null && SelectedReportStream.ItemTypeInfo != NavigatorItemType.EnvelopeWarning)
                ;
        }

        /// <summary>
        /// Gated by IsNotGrBranch() and checks no permission. SelectedTaxPayer and SelectedBranch
        /// count only while the tree is unfocused; a focused tree must point at a OneTaxPayer or
        /// OneBranch node.
        /// </summary>
        private Boolean EditTaxpayerCanExecute()
        {
            if (IsNotGrBranch())
            { 
                if ((NavigationTree.Focused && NavigationTree.FocusedNode != null
                    && ((NavigatorItemType)NavigationTree.FocusedNode["TYPE"] == NavigatorItemType.OneTaxPayer ||
                    (NavigatorItemType)NavigationTree.FocusedNode["TYPE"] == NavigatorItemType.OneBranch))
                    || (!NavigationTree.Focused && SelectedTaxPayer != null)
                    || (!NavigationTree.Focused && SelectedBranch != null && SelectedBranch.ItemTypeInfo != NavigatorItemType.EnvelopeWarning)
                    )
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// ShowEditForm returns true when the edit was saved, and only then do the cache, tree and
        /// event refreshes run.
        /// </summary>
        private void OnEditTaxPayer()
        {
            Boolean dataIsChanged = false;
            Boolean diffEnvelope = false;
            Guid taxPayerId = Guid.Empty;
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                // As in OnEditReportStream, tree focus is not checked; a focused tax payer or
                // branch node takes priority over the selections.
                if (NavigationTree.FocusedNode != null
                    && ((NavigatorItemType)NavigationTree.FocusedNode["TYPE"] == NavigatorItemType.OneTaxPayer || (NavigatorItemType)NavigationTree.FocusedNode["TYPE"] == NavigatorItemType.OneBranch))
                {
                    if (TaxPayerEditFormLoader.ShowEditForm((Guid)NavigationTree.FocusedNode["ID"],
                        (TaxPayerTypeEnum)NavigationTree.FocusedNode["TAX_PAYER_TYPE"], false))
                    {
                        dataIsChanged = true;

                    }
                }
                else if ((SelectedTaxPayer) != null || SelectedBranch != null)
                {
                    // The selected tax payer is preferred. Example: with SelectedTaxPayer null and
                    // SelectedBranch set, p is the branch's TaxPayerId and p2 its
                    // TaxPayerTypeValue.
                    Guid p = SelectedTaxPayer != null ? SelectedTaxPayer.Id : SelectedBranch.TaxPayerId;
                    TaxPayerTypeEnum p2 = SelectedTaxPayer != null ? SelectedTaxPayer.TaxPayerTypeValue : SelectedBranch.TaxPayerTypeValue;
                    if (TaxPayerEditFormLoader.ShowEditForm(p, p2, false))
                    {
                        dataIsChanged = true;
                        diffEnvelope = true;
                        taxPayerId = p;
                    }
                }

                if (dataIsChanged)
                {
                    SolverEngine.InvalidateSolverCaches();
                    OnRefreshTree();
                    // Only the selection path refocuses the details view, on the edited tax
                    // payer's id.
                    if (diffEnvelope)
                    {
                        FocusNavDetailsViewModel(taxPayerId);
                    }

                    ServiceLocator.Current.GetInstance<EventAggregator>().GetEvent<NavigatorRefreshEvent>().Publish(new NavigatorRefreshEventArgs()
                    {
                        NavigatorId = _navigatorId
                    });
                }
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }

    }
}
