/*
 * Defines the navigator form's commands and their can-execute checks: searching from the focused
 * tree node, XML-to-Excel conversion, changing the form version, bank packets, group operations
 * and opening tree-container views. Each public or private command property creates its Prism
 * DelegateCommand on first access and caches it in a backing field. The can-execute methods read
 * the current selection (SelectedReportSlot for a single selection, SelectedReportSlots for a
 * group) or the focused NavigationTree node. Handlers that change documents publish a
 * B2NodeChildRefreshEvent for ReportSlot items so that slot lists reload.
 */
using DevExpress.XtraEditors;
using DevExpress.XtraTreeList.Nodes;
using CommonServiceLocator;
using DrasaVex.Client.Desktop.ConvertExcelXml.Forms;
using DrasaVex.Client.Desktop.Document.ChangeDocFormNum;
using DrasaVex.Client.Desktop.Forms.OperationGroup;
using DrasaVex.Client.Desktop.Forms.TreeContainer;
using DrasaVex.Client.Desktop.Module.Interface.LocalSettings;
using DrasaVex.Client.Desktop.Navigator.Helper;
using DrasaVex.Client.Main.Controller.Event;
using DrasaVex.Client.Main.Export;
using DrasaVex.Core.Utils;
using DrasaVex.Domain.Enums;
using DrasaVex.Domain.NavigationTreeItem.Criteria;
using DrasaVex.Domain.NavigatorBranchOffice.Criteria;
using DrasaVex.Domain.NavigatorReportStream.Criteria;
using DrasaVex.Domain.Security.Context.User;
using DrasaVex.Domain.Security.Enum;
using Prism.Commands;
using Prism.Events;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace DrasaVex.Client.Desktop.Navigator
{
    public partial class NavigatorForm
    {
        /// <summary>
        /// Chooses a search dialog from the focused node's "TYPE" column and builds matching
        /// criteria from the current sort settings and LocalSettings. Node types that match no
        /// branch open nothing. A branch that needs a parent tax-payer node does nothing if that
        /// node or the node's parent is missing.
        /// </summary>
        private void OnSearchInNav()
        {
            // Focus is set first so that the Focused check below can pass when the command is
            // started from outside the tree.
            NavigationTree.Focus();
            if (NavigationTree.Focused && NavigationTree.FocusedNode != null)
            {
                TreeListNode node = NavigationTree.FocusedNode;
                var type = (NavigatorItemType)node["TYPE"];
                // The node's "ID" value must be text in GUID format, or Guid.Parse throws before
                // any dialog opens.
                var curId = Guid.Parse(node["ID"].ToString());
                if (type == NavigatorItemType.GlobalTaxPayers || type == NavigatorItemType.OneTaxPayer)
                {
                    // The parent id is left empty here because the tax-payer search is not scoped
                    // to a parent.
                    var criteria = new NavTreeDefaultCriteria(default(Guid), PrevSelectedIdInNavigatorDetails, IsDoubleClickFromNavigatorDetails,
                        LocalSettings.Instance.NavigatorFilter[2] == '1',
                         SortTypeTp, SortByAscTp,
                         SortTypeRs, SortByAscRs,
                         SortTypeBr, SortByAscBr,
                         LocalSettings.Instance.ShowClosedBranches);

                    NavTaxPayerSearchForm searchForm =
                        new NavTaxPayerSearchForm(criteria, _navigatorId);
                    searchForm.ShowDialog(this);
                }
                else if (type == NavigatorItemType.OneReportStream)
                {
                    // A single report stream node is searched within its owning tax payer, so the
                    // ancestor tax-payer id becomes the first criteria argument. AllReportStreams
                    // is passed as the node type.
                    TreeListNode taxPayerNode = TreeListHelper.GetParentTaxPayerNode(NavigationTree, NavigationTree.FocusedNode);
                    if (taxPayerNode != null)
                    {
                        var criteria = new NavigatorReportStreamCriteria(
                          Guid.Parse(taxPayerNode["ID"].ToString()),
                          default(Guid),
                          PrevSelectedIdInNavigatorDetails,
                          Guid.Parse(NavigationTree.FocusedNode["ID"].ToString()),
                          IsDoubleClickFromNavigatorDetails, IsBackNavigation,
                          LocalSettings.Instance.NavigatorFilter[2] == '1',
                          NavigatorItemType.AllReportStreams, SortTypeRs, SortByAscRs, true);

                        NavReportStreamSearchForm searchForm = new NavReportStreamSearchForm(criteria, _navigatorId);
                        searchForm.ShowDialog(this);
                    }
                }
                else if (type == NavigatorItemType.ReportSlot)
                {
                    if (node.ParentNode != null)
                    {
                        // For a slot, the scope comes from the parent node's type. Under
                        // OneReportStream the tax payer id is looked up. Under a global
                        // report-stream type parentId stays Guid.Empty. Other parent types open
                        // nothing.
                        var parentType = (NavigatorItemType)node.ParentNode["TYPE"];
                        Guid parentId = default(Guid);
                        if (parentType == NavigatorItemType.OneReportStream || IsOneOfGlobalReportStreamNodeType(parentType))
                        {
                            if (parentType == NavigatorItemType.OneReportStream)
                            {
                                TreeListNode taxPayerNode = TreeListHelper.GetParentTaxPayerNode(NavigationTree, node);
                                parentId = Guid.Parse(taxPayerNode["ID"].ToString());
                            }
                            var criteria = new NavigatorReportStreamCriteria(
                              parentId,
                              default(Guid),
                              PrevSelectedIdInNavigatorDetails,
                              curId,
                              IsDoubleClickFromNavigatorDetails, IsBackNavigation,
                              LocalSettings.Instance.NavigatorFilter[2] == '1',
                              parentType, SortTypeRs, SortByAscRs, true);

                            NavReportStreamSearchForm searchForm = new NavReportStreamSearchForm(criteria, _navigatorId);
                            searchForm.ShowDialog(this);
                        }
                    }
                }
                else if (type == NavigatorItemType.AllBranches 
                    || type == NavigatorItemType.BranchOfficeSZV6 
                    || type == NavigatorItemType.BranchOfficeSZV_TEK)
                {
                    if (node.ParentNode != null)
                    {
                        // The lookup starts from node.ParentNode, one level above the branch node,
                        // to reach the tax payer that owns the branch list.
                        TreeListNode taxPayerNode = TreeListHelper.GetParentTaxPayerNode(NavigationTree, node.ParentNode);
                        if (taxPayerNode != null)
                        {
                            var taxPayerId = Guid.Parse(taxPayerNode["ID"].ToString());

                            var criteria = new NavigatorBranchOfficeCriteria(SortTypeBr, SortByAscBr, 
                                taxPayerId, default(Guid),
                                PrevSelectedIdInNavigatorDetails,
                                curId,
                                IsDoubleClickFromNavigatorDetails, IsBackNavigation,
                                LocalSettings.Instance.NavigatorFilter[2]=='1',
                                true, LocalSettings.Instance.ShowClosedBranches,
                                type);

                            NavBranchSearchForm searchForm =
                                new NavBranchSearchForm(criteria, _navigatorId);
                            searchForm.ShowDialog(this);
                        }
                    }
                }
                else if (IsOneOfGlobalReportStreamNodeType(type))
                {
                    // Global report-stream nodes have no tax-payer or parent scope, so both
                    // leading ids are empty and the node's own type is passed on.
                    var criteria = new NavigatorReportStreamCriteria(default(Guid), default(Guid),
                      PrevSelectedIdInNavigatorDetails,
                      curId,
                      IsDoubleClickFromNavigatorDetails, IsBackNavigation,
                      LocalSettings.Instance.NavigatorFilter[2] == '1',
                      type, SortTypeRs, SortByAscRs, true);

                    NavReportStreamSearchForm searchForm = new NavReportStreamSearchForm(criteria, _navigatorId);
                    searchForm.ShowDialog(this);
                }
            }
        }

        public DelegateCommand ConvertXmlToXlsxCommand
        {
            // The command is built on the first read and reused afterwards, so all bindings share
            // one instance and one can-execute delegate.
            get { return _convertXmlToXlsx ?? (_convertXmlToXlsx = new DelegateCommand(OnConvertXmlToXlsx, ConvertXmlToXlsxCanExecute)); }
        }

        /// <summary>
        /// Relies on the can-execute guard having confirmed a non-null SelectedReportSlot. The
        /// handler does not check it again.
        /// </summary>
        private void OnConvertXmlToXlsx()
        {
            string stringCorrectionNumber;
            // A missing correction number is sent as "0". For example, 2 becomes "2" and null
            // becomes "0".
            if (SelectedReportSlot.CorrectionNumber.HasValue)
            {
                stringCorrectionNumber = SelectedReportSlot.CorrectionNumber.ToString();
            }
            else
            {
                stringCorrectionNumber = "0";
            }

            var formExport = new ConvertXmlToExcelForm(SelectedReportSlot.DocumentId, stringCorrectionNumber);
            formExport.ShowDialog();
        }

        /// <summary>
        /// Enabled only for a single selection whose form number passes either template check and
        /// whose status is Ready, InProgress or KndArrived. Group selections and other statuses
        /// return false.
        /// </summary>
        private bool ConvertXmlToXlsxCanExecute()
        {
            if (IsNotGrOp() && SelectedReportSlot != null)
            {
                if (TemplateUtils.IsOfrcrsMain(SelectedReportSlot.DocFormNum) ||
                    TemplateUtils.IsOfrCrsBigData(SelectedReportSlot.DocFormNum))
                {
                    return SelectedReportSlot.DocStatus == DocumentStatus.Ready ||
                           SelectedReportSlot.DocStatus == DocumentStatus.InProgress ||
                           SelectedReportSlot.DocStatus == DocumentStatus.KndArrived;
                }
            }

            return false;
        }

        public DelegateCommand ChangeDocFormNumCommand
        {
            get { return _changeDocFormNumCommand ?? (_changeDocFormNumCommand = new DelegateCommand(OnChangeDocFormNum, ChangeDocFormNumCanExecute)); }
        }
        public DelegateCommand PacketBankCommand
        {
            get { return _packetBankCommand ?? (_packetBankCommand = new DelegateCommand(OnPacketBank, Packet_Bank_CanExecute)); }
        }


        /// <summary>
        /// Passes the whole group selection to the packet executor, whatever the count.
        /// </summary>
        private void OnPacketBank()
        {
            var packet = new KELite_Packet_Bank();
            packet.Execute(SelectedReportSlots);
        }


        /// <summary>
        /// Because &amp;&amp; binds tighter than ||, the condition reads (single selection with a
        /// document in InProgress) OR (group with at least one InProgress document).
        /// </summary>
        private bool ChangeDocFormNumCanExecute()
        {
            if (IsNotGrOp()
                && SelectedReportSlot != null && SelectedReportSlot.DocumentId.HasValue
                && SelectedReportSlot.DocStatus == DocumentStatus.InProgress ||
                IsGrOp() && SelectedReportSlots.Any(s => s.DocumentId.HasValue && s.DocStatus == DocumentStatus.InProgress))
            {
                // Only when one of those selection rules holds is the result decided by
                // IsGrantForGlobal for DocFormNumChange.
                return SC.Obj.IsGrantForGlobal(GlobalPermissions.DocFormNumChange);
            }


            return false;
        }

        /// <summary>
        /// Collects the document ids to convert, runs the form-version change and reports how many
        /// documents needed a new form. A group selection is first narrowed and checked so that all
        /// ids share one form type.
        /// </summary>
        private void OnChangeDocFormNum()
        {
            var selectedDocumentIds = new List<Guid>();
            if (IsGrOp())
            {
                // Только документы со статусом Черновик.
                var selectedSlots = SelectedReportSlots.Where(s => s.DocumentId.HasValue && s.DocStatus == DocumentStatus.InProgress
                    && s.ReportStreamTypeValue != ReportStreamType.Rnu11Fnma).ToList();

                // Нельзя сменить версию бланка разом
                // у ряда документов, относящихся к разным отчетным формам.
                if (selectedSlots.Select(s => s.DocFormTypeId).Distinct().Count() > 1)
                {
                    XtraMessageBox.Show(
                        "При изменении версии бланка сразу у нескольких документов " +
                        "\nдопускается указывать лишь документы одной и той же отчетной формы" +
                        "\n(например, несколько документов \"НДС\" или только \"Налога на прибыль\")." +
                        "\n\nВ данный момент выделены документы разных отчетных форм.",
                        @"Изменение версии бланка документа(ов)", MessageBoxButtons.OK, MessageBoxIcon.Warning);

                    return;
                }

                selectedDocumentIds.AddRange(selectedSlots.Select(s => s.DocumentId.Value).ToList());
            }
            else
            {
                // Without a document id the list stays empty and the conversion call still runs
                // with it.
                if (SelectedReportSlot.DocumentId.HasValue)
                {
                    selectedDocumentIds.Add(SelectedReportSlot.DocumentId.Value);
                }
            }

            var count = 0;
            // DoChangeDocFormNum returns whether the conversion ran and reports through count how
            // many documents needed a form change. FirstYearInTree is passed through unchanged.
            bool isExport = ChangeDocFormNumForm.DoChangeDocFormNum(selectedDocumentIds, FirstYearInTree, out count);

            if (isExport)
            {
                XtraMessageBox.Show(string.Format("Преобразование выполнено.\n\nДокументов, для которых потребовалась смена бланка: {0}.", count),
                    @"Изменение версии бланка документа(ов)", MessageBoxButtons.OK, MessageBoxIcon.Information);

                // The refresh event is published only after a successful conversion, so that slot
                // lists reload with the new form versions.
                var publishEvent = ServiceLocator.Current.GetInstance<EventAggregator>().GetEvent<B2NodeChildRefreshEvent>();
                publishEvent.Publish(new B2NodeChildRefreshEventArgs { ItemType = NavigatorItemType.ReportSlot });

            }
        }

        private DelegateCommand<OperationGroupTypeEnum?> OperationGroupCommand
        {
            // Parameterised by operation type, so one cached command serves every group-operation
            // menu item, and each item gets its own can-execute result.
            get { return _operationGroupCommand ?? (_operationGroupCommand = new DelegateCommand<OperationGroupTypeEnum?>(OnOperationGroupCommand, OperationGroupCommandCanExecute)); }
        }

        /// <summary>
        /// 2NDFL retrieval can be stopped by the outer KE call when the KE API is in use. FATCA
        /// consolidation has its own flow and never reaches the generic group dialog.
        /// </summary>
        private void OnOperationGroupCommand(OperationGroupTypeEnum? type)
        {
            if (type == OperationGroupTypeEnum.KE_GetDoc2NDFL1 || type == OperationGroupTypeEnum.KE_GetDoc2NDFL2)
            {
                if (KELite.use_ke_api())
                {
                    // A false result from ke_outer_call cancels the operation before the group
                    // dialog opens.
                    if (!KELite.ke_outer_call(false)) { return; }
                }
            }
            else if (type == OperationGroupTypeEnum.CreateConsolidatedFatca)
            {
                CreateFatcaConsolidatedAndShowResults();
                return;
            }

            // The active control is saved before the modal group dialog opens and focused again
            // afterwards, so keyboard focus returns to where it was.
            var ctrl = ActiveControl;
            // The cast to a non-nullable enum throws InvalidOperationException if type is null, so
            // callers must supply a type.
            OperationGroupManager.GroupOperationShow((OperationGroupTypeEnum)type, SelectedReportSlots, null, _navigatorId);
            if (ctrl != null)
                ctrl.Focus();
        }

        private void CreateFatcaConsolidatedAndShowResults()
        {
            // Only slots that hold a document and are not InProgress take part. This is the same
            // filter the can-execute check uses, so the check and the action cover one set of
            // documents.
            var docId = Exporter.CreateFatcaConsolidatedAndShowResults(
                SelectedReportSlots.Where(x =>
                    x.DocStatus != DocumentStatus.InProgress &&
                    x.DocumentId.HasValue)
                    .Select(x => x.DocumentId.Value)
            );

            if (docId != null)
            {
                // A non-null id is the new consolidated document. The list view is refreshed first
                // so that the slot for it can be found and opened.
                RefreshReportSlotListView((Guid)docId);

                var slot = GetReportSlotFromVmByDocId((Guid)docId);
                if (slot != null) { ShowDocumentForm(slot, MdiParent, false, true); }
            }

            // The refresh event is published even when no document was created.
            var publishEvent = ServiceLocator.Current.GetInstance<EventAggregator>().GetEvent<B2NodeChildRefreshEvent>();
            publishEvent.Publish(new B2NodeChildRefreshEventArgs { ItemType = NavigatorItemType.ReportSlot });
        }

        private bool OperationGroupCommandCanExecute(OperationGroupTypeEnum? type)
        {
            // The base rule requires a group selection with at least one slot that holds a document. The
            // type-specific checks below can only narrow this further.
            bool canExecute = IsGrOp(type) && SelectedReportSlots.Any(s => s.DocStatus != DocumentStatus.NotExist);

            if (type.HasValue)
            {
                if (type == OperationGroupTypeEnum.KE_GetDoc2NDFL2 || type == OperationGroupTypeEnum.KE_GetDoc2NDFL1)
                {
                    // These checks read SelectedReportSlot rather than the group, so they use the
                    // form number of whichever slot is the current single selection.
                    canExecute = canExecute && KELite.installed
                        && !TemplateUtils.IsOfrAll(SelectedReportSlot.DocFormNum)
                        && !TemplateUtils.IsOfrfatcaAll(SelectedReportSlot.DocFormNum);
                }
                else if (type == OperationGroupTypeEnum.CreateConsolidatedFatca)
                {
                    // int.Parse throws if an eligible slot's DocFormNum is not numeric text.
                    canExecute = canExecute && Exporter.CanCreateFatcaConsolidated(
                        SelectedReportSlots.Where(x =>
                            x.DocStatus != DocumentStatus.InProgress &&
                            x.DocumentId.HasValue)
                            .Select(x => int.Parse(x.DocFormNum))
                    );
                }
            }

            return canExecute;
        }

        private DelegateCommand ShowTaxPayerMchdCommand
        {
            get { return _showTaxPayerMchdCommand ?? (_showTaxPayerMchdCommand = new DelegateCommand(OnShowTaxPayerMchd, ShowTaxPayerMchdCanExecute)); }
        }

        private bool ShowTaxPayerMchdCanExecute()
        {
            // Enabled only for a single selection with the tree focused on a OneTaxPayer or
            // BranchOfficeSZV6 node. The same rule is repeated in ShowTaxPayerDocsCanExecute.
            return IsNotGrOp()
                && NavigationTree.Focused && NavigationTree.FocusedNode != null
                && ((NavigatorItemType)NavigationTree.FocusedNode["TYPE"] == NavigatorItemType.OneTaxPayer ||
                    (NavigatorItemType)NavigationTree.FocusedNode["TYPE"] == NavigatorItemType.BranchOfficeSZV6);
        }

        private void OnShowTaxPayerMchd()
        {
            // TAX_PAYER_ID is read from the node rather than ID, so the tax-payer view opens for
            // both tax-payer and branch nodes. The value must be in GUID format, or the Guid
            // constructor throws.
            TreeContainerManager.Show(new TreeContainerOptions
            {
                FormType = TreeContainerNodeTypes.TreeTpSgnForm,
                TaxPayerId = new Guid(NavigationTree.FocusedNode["TAX_PAYER_ID"].ToString()),
            }, MdiParent);
        }

        private DelegateCommand ShowTaxPayerDocsCommand
        {
            get { return _showTaxPayerDocsCommand ?? (_showTaxPayerDocsCommand = new DelegateCommand(OnShowTaxPayerDocs, ShowTaxPayerDocsCanExecute)); }
        }

        private bool ShowTaxPayerDocsCanExecute()
        {
            return IsNotGrOp()
                && NavigationTree.Focused && NavigationTree.FocusedNode != null
                && ((NavigatorItemType)NavigationTree.FocusedNode["TYPE"] == NavigatorItemType.OneTaxPayer ||
                    (NavigatorItemType)NavigationTree.FocusedNode["TYPE"] == NavigatorItemType.BranchOfficeSZV6);
        }

        private void OnShowTaxPayerDocs()
        {
            // Same selection and column as the signature view, but it opens the tax-payer document
            // tree instead.
            TreeContainerManager.Show(new TreeContainerOptions
            {
                FormType = TreeContainerNodeTypes.TreeTaxPayer,
                TaxPayerId = new Guid(NavigationTree.FocusedNode["TAX_PAYER_ID"].ToString()),
            }, MdiParent);
        }

        private DelegateCommand ShowAnalogCommand
        {
            get { return _showAnalogCommand ?? (_showAnalogCommand = new DelegateCommand(OnShowAnalog, ShowAnalogCanExecute)); }
        }

        private bool ShowAnalogCanExecute()
        {
            // Analog search is blocked for notices, requests, FNS2 items and ControlReportNnov2016
            // items. It needs a single selected slot of any other type.
            return IsNotGrOp() && SelectedReportSlot != null
                    && SelectedReportSlot.ItemType != NavigatorItemType.Notice
                    && SelectedReportSlot.ItemType != NavigatorItemType.Request
                    && SelectedReportSlot.ItemType != NavigatorItemType.FNS2
                    && SelectedReportSlot.ItemType != NavigatorItemType.ControlReportNnov2016;
        }

        private void OnShowAnalog()
        {
            // The handler checks the guard again itself, because a caller can invoke Execute
            // without checking CanExecute first.
            if (!ShowAnalogCanExecute())
            {
                return;
            }

            TreeContainerEnter fmAnalog = new TreeContainerEnter("Выбор аналогичных документов", SelectedReportSlot,
                LocalSettings.Instance.OnlyExistsAnalog, LocalSettings.Instance.AnalogType);
            if (fmAnalog.ShowDialog() == DialogResult.OK)
            {
                // The dialog choices are saved to LocalSettings, so the next analog dialog opens
                // with them already selected.
                LocalSettings.Instance.OnlyExistsAnalog = fmAnalog.GetRgSelect();
                LocalSettings.Instance.AnalogType = fmAnalog.GetRg2Select();

                object dateBegin = fmAnalog.GetDb();
                object dateEnd = fmAnalog.GetDe();
                TreeContainerFilter filter = new TreeContainerFilter();
                // Either date may be left unset. A filter bound is then not set rather than set to
                // a default date.
                if (dateBegin != null)
                {
                    filter.PeriodBegin = (DateTime)dateBegin;
                }
                if (dateEnd != null)
                {
                    filter.PeriodEnd = (DateTime)dateEnd;
                }
                filter.IncludeEmptyDate = fmAnalog.GetCe();
                filter.Description = fmAnalog.GetDesc();
                filter.ShowUtoch= fmAnalog.GetSU();

                // The second radio choice picks the view. For example, 0 opens the TaxPayer view,
                // 1 opens BranchOffice, and any other value opens Tax.
                TreeContainerNodeTypes formType = fmAnalog.GetRg2Select() == 0
                    ? TreeContainerNodeTypes.TaxPayer
                    : fmAnalog.GetRg2Select() == 1
                    ? TreeContainerNodeTypes.BranchOffice
                    : TreeContainerNodeTypes.Tax;

                TreeContainerManager.Show(new TreeContainerOptions
                {
                    FormType = formType,
                    DocId = SelectedReportSlot.DocumentId,
                    Slot = SelectedReportSlot,
                    OnlyExist = (fmAnalog.GetRgSelect() == 0),
                    Filter = filter
                }, MdiParent);
            }
        }

        private DelegateCommand ShowReportStreamDocsCommand
        {
            get { return _showReportStreamDocsCommand ?? (_showReportStreamDocsCommand = new DelegateCommand(OnShowReportStreamDocs, ShowReportStreamCanExecute)); }
        }

        private bool ShowReportStreamCanExecute()
        {
            // Enabled only for a single selection with the tree focused on a OneReportStream node,
            // which supplies the tax-payer and report-stream columns read by the handler.
            return IsNotGrOp()
                && NavigationTree.Focused && NavigationTree.FocusedNode != null
                && (NavigatorItemType)NavigationTree.FocusedNode["TYPE"] == NavigatorItemType.OneReportStream;
        }

        private void OnShowReportStreamDocs()
        {
            // Both TAX_PAYER_ID and REPORT_STREAM_ID must be in GUID format. The view is scoped to
            // that one stream of that tax payer.
            TreeContainerManager.Show(new TreeContainerOptions
            {
                FormType = TreeContainerNodeTypes.ReportStream,
                TaxPayerId = new Guid(NavigationTree.FocusedNode["TAX_PAYER_ID"].ToString()),
                ReportStreamId = new Guid(NavigationTree.FocusedNode["REPORT_STREAM_ID"].ToString()),
            }, MdiParent);
        }

        private DelegateCommand ShowDocsCommand
        {
            // Cached the same way as the other commands: created on the first read and then
            // reused.
            get { return _showDocsCommand ?? (_showDocsCommand = new DelegateCommand(OnShowDocs, ShowDocsCanExecute)); }
        }
    }
}
