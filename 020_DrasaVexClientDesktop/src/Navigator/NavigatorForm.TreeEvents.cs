/*
 * Connects the navigator tree to the detail pane beside it and to the form's lifetime. When a tree
 * node gains focus, its TYPE and ID cells choose a criteria object and a matching list or details
 * user control, which replaces the pane's content. View event handlers are detached before the
 * switch and attached again after it. Expanding a node flagged DYNAMIC loads its children on
 * demand. Double-clicks inside a detail panel come back through
 * NavigatorTaxPayerDetailsDoubleClickHandler, which sets shared flags, moves tree focus so the
 * focus handler can read them, and then clears them. Load and FormClosed pair the refresh-all
 * subscription with the saved tree width.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.IO.Compression;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Selection;
using DevExpress.XtraLayout.Customization;
using DevExpress.XtraLayout.Utils;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using DrasaVex.Client.Desktop.Events;
using DrasaVex.Client.Desktop.Module.Interface.LocalSettings;
using DrasaVex.Client.Desktop.Navigator.Helper;
using DrasaVex.Client.ExternalComm;
using DrasaVex.Domain.Enums;
using DrasaVex.Domain.Enums.Navigator;
using DrasaVex.Domain.Events;
using DrasaVex.Domain.NavigationTreeItem;
using DrasaVex.Domain.NavigationTreeItem.Criteria;
using DrasaVex.Domain.NavigationTreeItem.Edit;
using DrasaVex.Domain.NavigatorBranchOffice.Criteria;
using DrasaVex.Domain.NavigatorExecutiveOrEnvoy.Criteria;
using DrasaVex.Domain.Navigator.GlobalReportStreams.Criteria;
using GlobalReportStreamsCriteria = DrasaVex.Domain.Navigator.GlobalReportStreams.Criteria.GlobalReportStreamsCriteria;
using DrasaVex.Domain.NavigatorReportPeriod.Criteria;
using DrasaVex.Domain.NavigatorReportStream;
using DrasaVex.Domain.NavigatorReportStream.Criteria;
using DrasaVex.Domain.NavigatorReportStreamDetails.Criteria;
using DrasaVex.Domain.NavigatorReportSlot.Criteria;
using DrasaVex.Domain.NavigatorTaxPayerDetails.Criteria;

namespace DrasaVex.Client.Desktop.Navigator
{
    public partial class NavigatorForm : XtraForm
    {
        /// <summary>
        /// Реагирует на событие "двойной клик из карточки плательщика", устанавливает необходимые параметры
        /// </summary>
        /// <param name="args">Аргументы события</param>
        private void NavigatorTaxPayerDetailsDoubleClickHandler(NavigatorTaxPayerDetailsDoubleClickEventArgs args)
        {
            // Ограничиваем блок обработки только если нужный нам навигатор
            if (args.NavigatorId != _navigatorId)
            {
                // Events meant for another navigator instance are ignored, so no flags change and
                // focus does not move.
                return;
            }

            // These flags are set before focus moves because NavigationTree_FocusedNodeChanged
            // passes them into the criteria of the new view, which lets it reselect the item with
            // PrevSelectedIdInNavigatorDetails.
            IsDoubleClickFromNavigatorDetails = true;
            PrevSelectedIdInNavigatorDetails = args.NavigationId;

            // Unlike the two fields above, IsBackNavigation is not reset at the end, so it keeps
            // the value from the last double-click.
            IsBackNavigation = args.Type == NavigatorItemType.Back;

            try
            {
                // Показываем курсор-часы а навигации
                Cursor.Current = Cursors.WaitCursor;

                // Each branch only changes NavigationTree.FocusedNode, and the view is rebuilt in
                // the focus-change handler.
                switch (args.Type)
                {
                    case NavigatorItemType.Back:
                        // Back moves focus one level up from the node that is currently focused.
                        NavigationTree.FocusedNode = NavigationTree.FocusedNode.ParentNode;
                        break;
                    // For the taxpayer-scoped types, the code finds the node whose ID cell text
                    // equals the taxpayer id and then focuses its first direct child with the
                    // requested TYPE. For example, Type AllBranches with TaxPayerId X focuses the
                    // AllBranches child under node X. Nodes.First throws InvalidOperationException
                    // if no child has that TYPE.
                    case NavigatorItemType.AllReportStreams:
                        // Находим ветку нашего НП
                        TreeListNode node = NavigationTree.FindNode(n => n["ID"].ToString() == args.TaxPayerId.ToString());
                        // Ветка ТП
                        NavigationTree.FocusedNode = node.Nodes.First(n => (NavigatorItemType)n["TYPE"] == NavigatorItemType.AllReportStreams);
                        break;
                    // Same lookup as AllReportStreams, this time selecting the AllExecutive child
                    // of the taxpayer node.
                    case NavigatorItemType.AllExecutive:
                        // Находим ветку нашего НП
                        TreeListNode nodeExecutive = NavigationTree.FindNode(n => n["ID"].ToString() == args.TaxPayerId.ToString());
                        // Ветка ТП
                        NavigationTree.FocusedNode = nodeExecutive.Nodes.First(n => (NavigatorItemType)n["TYPE"] == NavigatorItemType.AllExecutive);
                        break;
                    // Same lookup, selecting the AllBranches child of the taxpayer node.
                    case NavigatorItemType.AllBranches:
                        // Находим ветку нашего НП
                        TreeListNode nodeBr = NavigationTree.FindNode(n => n["ID"].ToString() == args.TaxPayerId.ToString());
                        // Ветка ТП
                        NavigationTree.FocusedNode = nodeBr.Nodes.First(n => (NavigatorItemType)n["TYPE"] == NavigatorItemType.AllBranches);
                        break;
                    // Same lookup, selecting the BranchOfficeDetailsList child of the taxpayer
                    // node.
                    case NavigatorItemType.BranchOfficeDetailsList:
                        // Находим ветку нашего НП
                        TreeListNode nodeBrDe = NavigationTree.FindNode(n => n["ID"].ToString() == args.TaxPayerId.ToString());
                        // Ветка ТП
                        NavigationTree.FocusedNode = nodeBrDe.Nodes.First(n => (NavigatorItemType)n["TYPE"] == NavigatorItemType.BranchOfficeDetailsList);
                        break;
                    // OneReportStream leaves focus where it is; the flags are still set above and
                    // cleared below.
                    case NavigatorItemType.OneReportStream:
                        break;
                }
            }
            finally
            {
                // По любому показываем главный курсор
                Cursor.Current = Cursors.Default;
            }

            // После каждого выполнения навигации мы сбрасываем служебные поля
            PrevSelectedIdInNavigatorDetails = Guid.Empty;
            IsDoubleClickFromNavigatorDetails = false;
        }


        /// <summary>
        /// Событие загрузки формы
        /// </summary>
        private void NavigatorForm_Load(object sender, EventArgs e)
        {
            // Restores the tree panel width from local settings; SaveLocalSettings writes it back
            // when the form closes.
            navTreeDockPanel.Width = LocalSettings.Instance.NavigatorTreeWidth;

            // The same handler delegate is passed to UnsubscribeFromMe in
            // NavigatorForm_FormClosed, which ends the subscription made here.
            PubSubEventEx<RefreshAllEvent, RefreshAllEvent.Args>.SubscribeToMe(RefreshAllEventHandler);
            // The tree is built after the subscription is in place.
            InitNavigator();
        }

        /// <summary>
        /// Рекурсивное обновление дочерних веток
        /// </summary>
        /// <param name="sender">Дерево навигации</param>
        private void NavigationTree_BeforeExpand(object sender, BeforeExpandEventArgs e)
        {
            // Both casts unbox cell values, so every expanding node must carry a bool DYNAMIC cell
            // and a TYPE cell; a null cell would throw here.
            var dynamic = (bool)e.Node["DYNAMIC"];
            var type = (NavigatorItemType)e.Node["TYPE"];

            // Nodes without the DYNAMIC flag already hold their children, so expanding them loads
            // nothing.
            if (!dynamic)
            {
                return;
            }

            try
            {
                Cursor.Current = Cursors.WaitCursor;

                // Only two kinds of dynamic node load children: a single report stream, and the
                // global report-stream groups recognised by IsGlobalReportStreams.
                if (type == NavigatorItemType.OneReportStream)
                {
                    // parentType stays null when the report stream node is a root.
                    NavigatorItemType? parentType = null;
                    if (e.Node.ParentNode != null)
                    {
                        parentType = (NavigatorItemType)e.Node.ParentNode["TYPE"];
                    }

                    TreeListNode taxPayerNode = TreeListHelper.GetParentTaxPayerNode(NavigationTree, e.Node);
                    // A taxpayer counts as having a head taxpayer only when HEAD_TAX_PAYER_ID is
                    // non-null and not Guid.Empty. The same test is repeated in the slot-list
                    // cases of NavigationTree_FocusedNodeChanged.
                    var isOurHeadTaxPayer = taxPayerNode != null && taxPayerNode["HEAD_TAX_PAYER_ID"] != null &&
                                      (Guid)taxPayerNode["HEAD_TAX_PAYER_ID"] != Guid.Empty;

                    // Passes the node's ID and TAX_PAYER_ID cells and two flags taken from
                    // characters 1 and 3 of the NavigatorFilter string, each true only when that
                    // character is '1'.
                    NavigationTreeItemEditList list = NavigationTreeItemEditList.LoadReportStreamDynamic(
                        (Guid)e.Node["ID"], (Guid)e.Node["TAX_PAYER_ID"], LocalSettings.Instance.NavigatorFilter[1] == '1', LocalSettings.Instance.NavigatorFilter[3] == '1', parentType, isOurHeadTaxPayer);

                    // A null or empty result adds no children, and the node then shows nothing
                    // under it.
                    if (list != null && list.Count > 0)
                    {
                        // BeginUnboundLoad and EndUnboundLoad wrap the additions so the tree takes
                        // them as one batch; InitNavigatorRecursive adds the loaded items under
                        // the expanding node.
                        NavigationTree.BeginUnboundLoad();
                        InitNavigatorRecursive(e.Node, list, null, true);
                        NavigationTree.EndUnboundLoad();
                    }
                }
                else if (EnumUtils<NavigatorItemType>.IsGlobalReportStreams(type))
                {
                    // The group type selects what to load, along with filter character 2 and the
                    // current report-stream sort settings SortTypeRs and SortByAscRs.
                    NavigationTreeItemEditList list = NavigationTreeItemEditList.LoadReportStreamsDynamic(
                        type, LocalSettings.Instance.NavigatorFilter[2] == '1',
                        SortTypeRs, SortByAscRs);

                    if (list != null && list.Count > 0)
                    {
                        NavigationTree.BeginUnboundLoad();
                        InitNavigatorRecursive(e.Node, list, null, true);
                        NavigationTree.EndUnboundLoad();
                    }
                }
            }
            finally
            {
                // The wait cursor is reset in finally, so it clears even when loading throws.
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Событие переключения кнопки дополнительного фильтра
        /// </summary>
        private void checkButton1_CheckedChanged(object sender, EventArgs e)
        {
            // The handler assumes the sender is a CheckButton; any other sender would make item
            // null.
            CheckButton item = sender as CheckButton;
            if (item.Checked)
            {
                // A checked button gets a fixed highlight back colour; Color.Empty removes the
                // override so the default appearance applies again.
                item.Appearance.BackColor = Color.FromArgb(0xFF, 0x9D, 0xCA, 0xF7);
            }
            else
            {
                item.Appearance.BackColor = Color.Empty;
            }
        }

        /// <summary>
        /// Событие извлечения диалога контролирующих органов
        /// </summary>
        private void btnSelectStateAgency_Click(object sender, EventArgs e)
        {
            XtraMessageBox.Show("Диалог выбора контролирующих органов");
        }

        private void NavigatorForm_Shown(object sender, EventArgs e)
        {
        }

        private void NavigatorForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            // On close, the current view's handlers are detached, the refresh-all subscription is
            // dropped, and the tree width is saved.
            UnsubscribeFromEvents();
            PubSubEventEx<RefreshAllEvent, RefreshAllEvent.Args>.UnsubscribeFromMe(RefreshAllEventHandler);
            SaveLocalSettings();
        }

        private void SaveLocalSettings()
        {
            // Only the tree panel width is saved here; Load reads it back into
            // navTreeDockPanel.Width.
            LocalSettings.Instance.NavigatorTreeWidth = navTreeDockPanel.Width;
        }

        #region Обработка событий

        /// <summary>
        /// Обработчик события обновление всех списков
        /// </summary>
        /// <param name="e">Аргументы сообщения</param>
        private void RefreshAllEventHandler(RefreshAllEvent.Args e)
        {
            // Every refresh-all message rebuilds the tree; the event arguments are not used.
            OnRefreshTree();
        }

        #endregion

        #region Выборка текущего элемента

        /// <summary>
        /// When the tree itself takes focus, the selection in the detail list is cleared, and the
        /// status bar and command availability are recomputed for the tree.
        /// </summary>
        private void NavigationTreeOnGotFocus(object sender, EventArgs eventArgs)
        {
            ClearSelectedNavigatorListItem();
            RefreshStatusBarData();
            RaiseCanExecute();
        }

        /// <summary>
        /// Перестроение вью после изменения курсора дерева NavigationTree
        /// </summary>
        private void NavigationTree_FocusedNodeChanged(object sender, FocusedNodeChangedEventArgs e)
        {
            // Сбрасываем на -1, чтобы можно было корректно выделить итем в списке (иначе столкнемся с кейсом, когда предыдущий NavigatorTableStatus сохраняется на то же значение, что потом возвращается для установки фокуса)
            _lastRow = -1;

            // A sender that is not a TreeList, or a tree with no focused node, leaves the current
            // view in place.
            TreeList tree = sender as TreeList;
            if (tree == null || tree.FocusedNode == null)
            {
                return;
            }

            TreeListNode item = tree.FocusedNode;
            // Nodes without a TYPE return before the unsubscribe below, so the old view keeps its
            // handlers.
            if (item["TYPE"] == null)
            {
                return;
            }

            NavigatorItemType type = (NavigatorItemType)item["TYPE"];
            // The ID is parsed from its text, so the cell may hold a Guid or a GUID string; any
            // other text throws FormatException.
            Guid id = Guid.Parse(item["ID"].ToString());

            // Т.к. основные события вешаются через конструктор - их нужно сбросить до нормального состояния т.к. здесь создаются новые списки и им передаются старые события
            UnsubscribeFromEvents();

            // vm stays null for types not listed in the switch; the old view then stays on screen,
            // but events are still subscribed again below.
            XtraUserControl vm = null;

            switch (type)
            {
                case NavigatorItemType.GlobalTaxPayers: // Плательщики - список плательщиков
                    {
                        // The global taxpayer list has no parent, so its first id is
                        // default(Guid). It receives all three sort pairs (taxpayers, report
                        // streams, branches) and filter character 2.
                        NavTreeDefaultCriteria criteria = new NavTreeDefaultCriteria(
                            default(Guid), PrevSelectedIdInNavigatorDetails,
                            IsDoubleClickFromNavigatorDetails, LocalSettings.Instance.NavigatorFilter[2] == '1',
                            SortTypeTp, SortByAscTp, SortTypeRs, SortByAscRs, SortTypeBr, SortByAscBr, LocalSettings.Instance.ShowClosedBranches);

                        vm = new TaxPayerListViewModel(criteria, _navigatorId, popupMenu, NavigationTree.FocusedNode);
                        break;
                    }
                case NavigatorItemType.OneTaxPayer: // Карточка плательщика
                    {
                        UnsubscribeFromEvents();

                        NavigatorTaxPayerDetailsCriteria criteria = new NavigatorTaxPayerDetailsCriteria(
                            id, IsDoubleClickFromNavigatorDetails,
                            PrevSelectedIdInNavigatorDetails, id, IsBackNavigation, LocalSettings.Instance.ShowClosedBranches);

                        // The taxpayer card is built from the focused node's own id.
                        vm = new TaxPayerDetailsViewModel(criteria, _navigatorId, popupMenu, NavigationTree.FocusedNode);
                        break;
                    }
                // An AllReportStreams node sits directly under its taxpayer node, so the parent's
                // ID gives the taxpayer for the criteria.
                case NavigatorItemType.AllReportStreams: // Отчетные системы - список экземпляров отчетных систем
                    {
                        // parent -> ТП
                        NavigatorReportStreamCriteria criteria = new NavigatorReportStreamCriteria(
                            Guid.Parse(item.ParentNode["ID"].ToString()), default(Guid),
                            PrevSelectedIdInNavigatorDetails, id,
                            IsDoubleClickFromNavigatorDetails, IsBackNavigation, LocalSettings.Instance.NavigatorFilter[2] == '1',
                            type, SortTypeRs, SortByAscRs, false);

                        vm = new ReportStreamListViewModel(criteria, _navigatorId, popupMenu, NavigationTree.FocusedNode);
                        break;
                    }
                case NavigatorItemType.OneReportStream: // Карточка отчетной системы
                    {
                        // Reads filter characters 3 and 1, the same ones used when a
                        // OneReportStream node expands dynamically, together with
                        // PrevSelectedTagInNavigatorDetails.
                        NavigatorReportStreamDetailsCriteria criteria = new NavigatorReportStreamDetailsCriteria(
                            id,
                            IsDoubleClickFromNavigatorDetails, 
                            PrevSelectedIdInNavigatorDetails, 
                            id, 
                            PrevSelectedTagInNavigatorDetails, 
                            IsBackNavigation, 
                            LocalSettings.Instance.NavigatorFilter[3] == '1', LocalSettings.Instance.NavigatorFilter[1] == '1');

                        vm = new ReportStreamDetailsViewModel(criteria, _navigatorId, popupMenu, NavigationTree.FocusedNode);
                        break;
                    }
                case NavigatorItemType.Navigation: // Отчётные периоды - список регламентированных слотов
                    {
                        // A Navigation node walks up to its report stream node for the stream id;
                        // its own TAG cell is converted to an int.
                        TreeListNode reportStreamNode = TreeListHelper.GetParentReportStreamNode(NavigationTree, item);

                        NavigatorReportPeriodCriteria criteria = new NavigatorReportPeriodCriteria(
                            Guid.Parse(reportStreamNode["ID"].ToString()), Convert.ToInt32(item["TAG"]),
                            IsDoubleClickFromNavigatorDetails,
                            PrevSelectedIdInNavigatorDetails, id, IsBackNavigation, LocalSettings.Instance.NavigatorFilter[1] == '1');

                        vm = new ReportPeriodListViewModel(criteria, _navigatorId, popupMenu, NavigationTree.FocusedNode);
                        break;
                    }
                case NavigatorItemType.ReportSlotList:
                case NavigatorItemType.ExcessSlotsList:
                case NavigatorItemType.SuccessfulReportSlotList:
                case NavigatorItemType.UnknownStatusReportSlotList:
                case NavigatorItemType.ReportSlotListRoot:
                // a period row: the tree gives it its level's b2n_report_level.level_type (PeriodType names)
                case NavigatorItemType.Month: case NavigatorItemType.Quarter: case NavigatorItemType.Semester: case NavigatorItemType.Year:
                case NavigatorItemType.Others: case NavigatorItemType.Else: case NavigatorItemType.RequestsAndLetters: case NavigatorItemType.Documents:
                {
                        // Slot lists and period rows share one criteria shape: stream id from the
                        // ancestor report stream node, the node's own id in the period position,
                        // and no folder label. Filter character 0 is compared with '2', and
                        // character 5 equal to '1' sorts by date; any other value sorts by
                        // taxpayer name.
                        TreeListNode reportStreamNode = TreeListHelper.GetParentReportStreamNode(NavigationTree, item);
                        TreeListNode taxPayerNode1 = TreeListHelper.GetParentTaxPayerNode(NavigationTree, item);
                        var isOurHeadTaxPayer1 = taxPayerNode1 != null && taxPayerNode1["HEAD_TAX_PAYER_ID"] != null &&
                                          (Guid)taxPayerNode1["HEAD_TAX_PAYER_ID"] != Guid.Empty;

                        NavigatorReportSlotByPeriodCriteria criteria = new NavigatorReportSlotByPeriodCriteria(
                            Guid.Parse(reportStreamNode["ID"].ToString()), id, null, 
                            IsDoubleClickFromNavigatorDetails,
                            PrevSelectedIdInNavigatorDetails, PrevSelectedFolderInNavigatorDetails, id, IsBackNavigation, 
                            type, LocalSettings.Instance.NavigatorFilter[0] == '2',
                            LocalSettings.Instance.NavigatorFilter[5] == '1' ? NavigatorSlotSortTypeEnum.Date : NavigatorSlotSortTypeEnum.TaxPayerName, isOurHeadTaxPayer1);

                        vm = new ReportSlotListViewModel(criteria, _navigatorId, popupMenu);
                        break;
                    }
                case NavigatorItemType.ReportSlotFolder:
                    {
                        // A folder node needs three ancestors: the report stream, the report
                        // period and the taxpayer, for the head-taxpayer test.
                        TreeListNode reportStreamNode = TreeListHelper.GetParentReportStreamNode(NavigationTree, item);
                        TreeListNode reportPeriodNode = TreeListHelper.GetParentReportPeriodNode(item);
                        TreeListNode taxPayerNode = TreeListHelper.GetParentTaxPayerNode(NavigationTree, item);
                        var isOurHeadTaxPayer = taxPayerNode != null && taxPayerNode["HEAD_TAX_PAYER_ID"] != null &&
                                          (Guid)taxPayerNode["HEAD_TAX_PAYER_ID"] != Guid.Empty;

                        // Unlike the period case, the real period id and the folder LABEL are
                        // passed. When no folder was remembered from a detail double-click, the
                        // node's own label is used instead.
                        NavigatorReportSlotByPeriodCriteria criteria = new NavigatorReportSlotByPeriodCriteria(
                            Guid.Parse(reportStreamNode["ID"].ToString()), // Номер экземпляра отчетной системы
                            Guid.Parse(reportPeriodNode["ID"].ToString()), // Номер экземпляра отчетного периода
                            (string)item["LABEL"],                         // Метка папки
                            IsDoubleClickFromNavigatorDetails,
                            PrevSelectedIdInNavigatorDetails,
                            PrevSelectedFolderInNavigatorDetails ?? (string)item["LABEL"], 
                            id, IsBackNavigation, type, 
                            LocalSettings.Instance.NavigatorFilter[0] == '2', 
                            LocalSettings.Instance.NavigatorFilter[5] == '1' ? NavigatorSlotSortTypeEnum.Date : NavigatorSlotSortTypeEnum.TaxPayerName, isOurHeadTaxPayer);

                        vm = new ReportSlotListViewModel(criteria, _navigatorId, popupMenu);
                        break;
                    }
                case NavigatorItemType.AllExecutive:   // НСО - Контактная информация
                    {
                        // The executive list belongs to the parent taxpayer node; the node's ID is
                        // parsed a second time for the current-node argument.
                        ExecutiveOrEnvoyByTaxPayerCriteria criteria = new ExecutiveOrEnvoyByTaxPayerCriteria(
                            Guid.Parse(item.ParentNode["ID"].ToString()), IsDoubleClickFromNavigatorDetails,
                            default(Guid), PrevSelectedIdInNavigatorDetails, 
                            Guid.Parse(item["ID"].ToString()), IsBackNavigation);

                        vm = new ExecutiveOrEnvoyListViewModel(criteria, _navigatorId, popupMenu);
                        break;
                    }
                case NavigatorItemType.AllBranches:
                case NavigatorItemType.BranchOfficeDetailsList:
                    {
                        // Both branch node types share one list control, and the type passed in
                        // the criteria tells it which of the two it is showing.
                        NavigatorBranchOfficeCriteria criteria = new NavigatorBranchOfficeCriteria(
                            SortTypeBr, SortByAscBr, Guid.Parse(item.ParentNode["ID"].ToString()), default(Guid),
                            PrevSelectedIdInNavigatorDetails, id, IsDoubleClickFromNavigatorDetails, IsBackNavigation, 
                            LocalSettings.Instance.NavigatorFilter[2] == '1', false, LocalSettings.Instance.ShowClosedBranches, type);

                        vm = new BranchOfficeListViewModel(criteria, _navigatorId, popupMenu, NavigationTree.FocusedNode);
                        break;
                    }
                case NavigatorItemType.BranchOfficeDetails: // Карточка филиала
                    {
                        UnsubscribeFromEvents();

                        // A branch office card reuses the taxpayer details criteria and control,
                        // with the branch node's own id.
                        NavigatorTaxPayerDetailsCriteria criteria = new NavigatorTaxPayerDetailsCriteria(
                            id, IsDoubleClickFromNavigatorDetails,
                            PrevSelectedIdInNavigatorDetails, id, IsBackNavigation, LocalSettings.Instance.ShowClosedBranches);

                        vm = new TaxPayerDetailsViewModel(criteria, _navigatorId, popupMenu, NavigationTree.FocusedNode);
                        break;
                    }
                case NavigatorItemType.GlobalReportStreams:
                    {
                        // The global report-stream root starts with default(Guid) and does not use
                        // the filter string or sort settings.
                        GlobalReportStreamsCriteria criteria = new GlobalReportStreamsCriteria(
                            default(Guid), PrevSelectedIdInNavigatorDetails, id,
                            IsDoubleClickFromNavigatorDetails, IsBackNavigation);

                        vm = new GlobalReportStreamsViewModel(criteria, _navigatorId, popupMenu, NavigationTree.FocusedNode);
                        break;
                    }
                // These group nodes have no taxpayer parent, so both leading ids are
                // default(Guid), and the node type tells the shared list control which group to
                // load.
                case NavigatorItemType.FnsReports:
                case NavigatorItemType.PfrReports:
                case NavigatorItemType.FssReports:
                case NavigatorItemType.RosstatReports:
                case NavigatorItemType.FsrarReports:
                case NavigatorItemType.RpnReports:
                case NavigatorItemType.OfrReports:
                case NavigatorItemType.FsfmReports:
                case NavigatorItemType.B2BReports:
                case NavigatorItemType.TrustMcdReports:
                {
                        // parent -> --
                        NavigatorReportStreamCriteria criteria = new NavigatorReportStreamCriteria(
                            default(Guid), default(Guid),
                            PrevSelectedIdInNavigatorDetails, id,
                            IsDoubleClickFromNavigatorDetails, IsBackNavigation, LocalSettings.Instance.NavigatorFilter[2] == '1',
                            type, SortTypeRs, SortByAscRs, false);

                        vm = new ReportStreamListViewModel(criteria, _navigatorId, popupMenu, NavigationTree.FocusedNode);
                        break;
                    }
            }

            // A new control is placed only when the switch built one.
            if (vm != null)
            {
                PlaceViewModel(vm);
            }

            // Handlers are attached again only after the new view is in place, followed by status
            // bar, command availability and toolbar updates for the new node.
            SubscribeToEvents();
            RefreshStatusBarData();
            RaiseCanExecute();
            InitToolBar();
        }

        /// <summary>
        /// Размещает пользовательский контроль в навигаторе
        /// </summary>
        /// <param name="vm">Пользовательский контроль для размещения</param>
        private void PlaceViewModel(XtraUserControl vm)
        {
            // NavigatorDetails - очищаем от предыдущих контролов
            NavigatorDetails.Controls.Clear(true);

            // Подкладываем во вью
            NavigatorDetails.Controls.Add(vm);
            // After the clear, the new control is the only child, so index 0 is vm, and it is
            // docked to fill the pane.
            NavigatorDetails.Controls[0].Dock = DockStyle.Fill;
        }
        #endregion

        /// <summary>
        /// Обработка нажатий кнопок в дереве навигации
        /// </summary>
        private void NavigationTree_KeyDown(object sender, KeyEventArgs e)
        {
            // Если нажат Enter - открываем или закрываем узел
            if (e.KeyData == Keys.Return)
            {
                // Enter toggles expansion only on nodes with children, and marks the key handled
                // only then, so Enter on a leaf passes through.
                TreeListNode node = NavigationTree.FocusedNode;
                if (node != null && node.HasChildren)
                {
                    node.Expanded = !node.Expanded;
                    e.Handled = true;
                }
            }
        }

        private void NavigationTree_MouseDown(object sender, MouseEventArgs e)
        {
            // При нажатии правой кнопки на ячейке переключаем выделение узла, чтобы контекстное меню работало с актуальным выделением
            TreeList treeList = sender as TreeList;
            // The hit test decides whether the right-click landed on a cell.
            TreeListHitInfo hitInfo = treeList.CalcHitInfo(e.Location);
            if (e.Button == MouseButtons.Right && hitInfo.HitInfoType == DevExpress.XtraTreeList.HitInfoType.Cell)
            {
                treeList.Focus();
                // A right-click on a cell moves focus to the tree and flips that node's Selected
                // state, then returns without updating _downHitInfo.
                hitInfo.Node.Selected = !hitInfo.Node.Selected;
                return;
            }

            // Every other press stores the hit under the pointer in _downHitInfo.
            _downHitInfo = treeList.CalcHitInfo(new Point(e.X, e.Y));
        }

        private void NavigationTree_PopupMenuShowing(object sender, PopupMenuShowingEventArgs e)
        {
        }

        private void popupMenu1_BeforePopup(object sender, CancelEventArgs e)
        {
            // The menu items are rebuilt on every popup. Then ReadyStatus starts a new group when
            // InProgress is disabled, and Passed starts one when both are disabled. For example,
            // if only InProgress is disabled, a separator appears above Ready but not above
            // Passed.
            InitContextMenu();
            biReadyStatus.Links[0].BeginGroup = !biInProgressStatus.Enabled;
            biPassedStatus.Links[0].BeginGroup = !biReadyStatus.Enabled && !biInProgressStatus.Enabled;
        }

        #region Контекстное меню

        /// <summary>
        /// [Навигатор ТП - все] Изменение статуса на: Принят
        /// </summary>
        private async void barButtonItem2_ItemClick(object sender, ItemClickEventArgs e)
        {
            // As an async void handler, it returns to the menu at the first await, and an
            // exception thrown by the command surfaces on the UI synchronization context rather
            // than in the menu code.
            await EditReportStreamCommand.Execute();
        }

        #region Регистрационная карта

        /// <summary>
        /// Добавляем НП
        /// </summary>
        private async void ContextAddTaxPayerItem_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Adding a taxpayer is left entirely to AddTaxPayerCommand.
            await AddTaxPayerCommand.Execute();
        }

        /// <summary>
        /// Редактируем НП
        /// </summary>
        private async void ContextEditTaxPayerItem_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Editing acts on whatever EditTaxPayerCommand takes as its current item.
            await EditTaxPayerCommand.Execute();
        }

        /// <summary>
        /// Архивируем НП
        /// </summary>
        private async void ContextDeleteTaxPayerItem_ItemClick(object sender, ItemClickEventArgs e)
        {
            // The menu text calls this archiving; the work is done by DeleteTaxPayerCommand.
            await DeleteTaxPayerCommand.Execute();
        }

        #endregion

        #region ОО

        /// <summary>
        /// Добавляем ОО
        /// </summary>
        private async void ContextAddReportStreamItem_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Adding a report stream is left to AddReportStreamCommand.
            await AddReportStreamCommand.Execute();
        }

        #endregion

        #region НСО

        /// <summary>
        /// Добавляем НСО
        /// </summary>
        private async void ContextAddExecutiveItem_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Adding an executive is left to AddExecutiveCommand.
            await AddExecutiveCommand.Execute();
        }

        #endregion

        #endregion
    }
}
