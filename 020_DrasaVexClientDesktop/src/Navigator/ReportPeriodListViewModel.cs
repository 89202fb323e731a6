/*
 * Shows report-period navigator items in a read-only DevExpress grid and turns user actions into
 * Prism events on the shared EventAggregator. Rows come from NavigatorReportPeriodInfoList.GetList
 * with the constructor's criteria: RefreshData runs on Load and again when a matching
 * B2NodeChildRefreshEvent arrives while subscribed. Most handlers cast the binding source's
 * DataSource back to NavigatorReportPeriodInfoList, so they depend on RefreshData having run
 * first. Double click, Enter and Backspace publish NavigatorReportPeriodDoubleClickEvent, Tab
 * publishes NavigatorListKeyDownEvent, and focus changes publish
 * NavigatorDetailsFocusedRowChangeEvent, each tagged with _navigatorId. A left-button drag carries
 * the matching child of the given tree node, and a right-button release shows the given context
 * menu.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Base.ViewInfo;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraTreeList.Nodes;
using CommonServiceLocator;
using DrasaVex.Client.Desktop.Events;
using DrasaVex.Client.Desktop.Navigator;
using DrasaVex.Domain.Enums;
using DrasaVex.Domain.NavigatorReportPeriod.Criteria;
using DrasaVex.Domain.NavigatorReportPeriod.Info;
using DrasaVex.Client.Main.Controller.Event;
using Prism.Events;

namespace DrasaVex.Client.Desktop.Navigator
{
    public partial class ReportPeriodListViewModel : DevExpress.XtraEditors.XtraUserControl, INavEventSubscriber, INavDetailsViewModel
    {
        /// <summary>
        ///     Return to the parent navigator
        /// </summary>
        private readonly Guid _navigatorId;

        /// <summary>
        ///     Criteria of search
        /// </summary>
        private readonly NavigatorReportPeriodCriteria _criteria;

        /// <summary>
        /// контекстное меню для дочерних узлов
        /// </summary>
        private readonly PopupMenu _contextMenu;

        /// <summary>
        /// Tree node whose child nodes are searched by their "ID" value when a drag starts, so a
        /// drag carries a TreeListNode rather than the grid row object.
        /// </summary>
        private readonly TreeListNode _focusedNode;

        /// <summary>
        ///     drag'n drop
        /// </summary>
        private GridHitInfo _hitInfo;

        #region Constructors and Destructors


        /// <summary>
        ///     Initializes a new instance of the <see cref="ReportPeriodListViewModel" /> class.
        /// </summary>
        /// <param name="criteria">Criteria of search</param>
        /// <param name="navigatorId">Return to the parent navigator</param>
        /// <param name="contextMenu">контекстное меню для дочерних узлов</param>
        public ReportPeriodListViewModel(NavigatorReportPeriodCriteria criteria, Guid navigatorId, PopupMenu contextMenu, TreeListNode focusedNode)
        {
            // The fields are set after the grid is built but before it is shown, so the Load
            // handlers, which read _criteria, already see them.
            InitializeComponent();

            _criteria = criteria;

            _navigatorId = navigatorId;

            _contextMenu = contextMenu;

            _focusedNode = focusedNode;
        }

        /// <summary>
        /// Fills the unbound ImageIndex column with an index into ColumnImages, which the image
        /// combo box items 0 to 12 show one to one. For example, a Month item whose LicDecor is
        /// Forbidden gets 7, which shows PMonth_F. Item types with no case here, and rows that are
        /// not NavigatorReportPeriodInfo, leave e.Value unset, so no icon is drawn.
        /// </summary>
        private void GridViewOnCustomUnboundColumnData(object sender, CustomColumnDataEventArgs e)
        {
            try
            {
                // Only reads are answered; the column is display-only, so set requests are
                // ignored.
                if (e.IsGetData)
                {
                    var item = e.Row as NavigatorReportPeriodInfo;
                    if (item == null)
                        return;

                    switch (item.ItemType)
                    {
                        case NavigatorItemType.Navigation:
                            e.Value = 0; // ArrowUp
                            break;

                        case NavigatorItemType.Quarter:
                            switch (item.LicDecor)
                            {
                                case SolvPower.Fatal:
                                    e.Value = 8; // PQuarter_E
                                    break;
                                case SolvPower.Forbidden:
                                    e.Value = 9; // PQuarter_F
                                    break;
                                case SolvPower.Ok:
                                    e.Value = 2; // PQuarter
                                    break;
                                // Any LicDecor value other than the three listed falls back to the
                                // plain quarter icon, the same as Ok.
                                default:
                                    e.Value = 2;
                                    break;
                            }
                            break;

                        case NavigatorItemType.Month:
                            switch (item.LicDecor)
                            {
                                case SolvPower.Fatal:
                                    e.Value = 6; // PMonth_E
                                    break;
                                case SolvPower.Forbidden:
                                    e.Value = 7; // PMonth_F
                                    break;
                                case SolvPower.Ok:
                                    e.Value = 3; // PMonth
                                    break;
                                default:
                                    e.Value = 3;
                                    break;
                            }
                            break;

                        case NavigatorItemType.Else:
                            switch (item.LicDecor)
                            {
                                case SolvPower.Fatal:
                                    e.Value = 10; // PElse_E
                                    break;
                                case SolvPower.Forbidden:
                                    e.Value = 11; // PElse_F
                                    break;
                                case SolvPower.Ok:
                                    e.Value = 4; // PElse
                                    break;
                                default:
                                    e.Value = 4;
                                    break;
                            }
                            break;

                        case NavigatorItemType.Archive:
                            e.Value = 12; // archive
                            break;

                        case NavigatorItemType.SubmitList:
                            e.Value = 5; // Letter
                            break;
                    }
                }
            }
            catch (Exception) { }
        }


        #endregion

        /// <summary>
        ///     Refreshing the controls data
        /// </summary>
        public void RefreshData()
        {
            // Assigning a new list replaces every row, so the row handles and indexes that other
            // methods use are valid only for the current list.
            bindingSource.DataSource = NavigatorReportPeriodInfoList.GetList(_criteria);
        }

        public void SetFocusOnControl(Guid objId)
        {
            if (gridControl == null || gridView == null)
                return;
            // Guid.Empty skips the search and only moves keyboard focus. An id that is not in the
            // list gives -1 and leaves the focused row unchanged.
            var index = objId == Guid.Empty ? -1 : ((NavigatorReportPeriodInfoList)bindingSource.DataSource).FindIndex(i => i.Id == objId);
            if (index >= 0)
                SetFocusedRowHandle(index);
            if (!gridControl.Focused)
                gridControl.Focus();
        }

        /// <summary>
        /// Any of these item types reloads the whole list; all other types, such as Navigation or
        /// SubmitList, are ignored.
        /// </summary>
        private void RefreshDataEventHandler(B2NodeChildRefreshEventArgs args)
        {
            if (args.ItemType == NavigatorItemType.Quarter ||
                args.ItemType == NavigatorItemType.Else ||
                args.ItemType == NavigatorItemType.PeriodMonthChild ||
                args.ItemType == NavigatorItemType.PeriodElseRoot ||
                args.ItemType == NavigatorItemType.PeriodMonthRoot ||
                args.ItemType == NavigatorItemType.PeriodQuaterRoot ||
                args.ItemType == NavigatorItemType.Month ||
                args.ItemType == NavigatorItemType.Archive)
            {
                RefreshData();
            }
        }

        /// <summary>
        /// Handles the <see cref="UserControl.Load"/> event
        /// </summary>
        /// <param name="sender"><see cref="object"/> source of the event (null)</param>
        /// <param name="e"><see cref="EventArgs"/> that contains the event information (empty)</param>
        private void ReportPeriodListViewModel_Load(object sender, EventArgs e)
        {
            RefreshData();
        }

        private void gridView_DoubleClick(object sender, EventArgs e)
        {
            GridView view = (GridView)sender;
            // DoubleClick carries no coordinates, so the cursor is converted to grid client
            // coordinates and hit-tested. Double clicks on headers or empty space publish nothing.
            Point pt = view.GridControl.PointToClient(MousePosition);
            GridHitInfo info = view.CalcHitInfo(pt);
            if (info.InRow || info.InRowCell)
            {
                // Reads the Id column, which is hidden but still in Columns, and passes it on as
                // text.
                string selectedId = view.GetRowCellValue(info.RowHandle, view.Columns["Id"]).ToString();
                PublishDoubleClickEvent(selectedId);
            }
        }

        private void PublishDoubleClickEvent(string id)
        {
            // The text id is compared with each item's Id.ToString() and then parsed back to a
            // Guid for the event. An id not found in the current list publishes nothing.
            NavigatorReportPeriodInfo selectedItem = ((NavigatorReportPeriodInfoList)bindingSource.DataSource).FirstOrDefault(o => o.Id.ToString() == id);
            if (selectedItem == null)
                return;

            var eventAggregator = ServiceLocator.Current.GetInstance<EventAggregator>();

            // Open the detail activities control
            NavigatorReportPeriodDoubleClickEvent selectedRecordEvent = eventAggregator.GetEvent<NavigatorReportPeriodDoubleClickEvent>();
            // NavigationId is the criteria's forward id, not the clicked item's. Tag is the
            // criteria's PeriodIndex as text.
            selectedRecordEvent.Publish(new NavigatorReportPeriodDoubleClickEventArgs
            {
                Id = Guid.Parse(id),
                ReportStreamId = selectedItem.ReportStreamId,
                Type = selectedItem.ItemType,
                NavigationId = _criteria.NavigationForwardId,
                NavigatorId = _navigatorId,
                Tag = _criteria.PeriodIndex.ToString()
            });
        }

        private void gridView_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                GridView view = (GridView)sender;
                // Enter opens the first selected row; with no selected rows the key is ignored.
                int[] selectedRows = view.GetSelectedRows();
                if (selectedRows.Length == 0)
                    return;
                string selectedId = view.GetRowCellValue(selectedRows.First(), view.Columns["Id"]).ToString();
                PublishDoubleClickEvent(selectedId);
            }
            else
            {
                if (e.KeyCode == Keys.Back)
                {
                    // Backspace ignores the selection and takes the first Navigation item, the
                    // arrow-up row. It publishes the same double-click event for that item, so
                    // subscribers treat it like opening that row. With no Navigation item in the
                    // list, nothing happens.
                    NavigatorReportPeriodInfo selectedItem = ((NavigatorReportPeriodInfoList)bindingSource.DataSource).FirstOrDefault(o => o.ItemType == NavigatorItemType.Navigation);
                    if (selectedItem == null)
                        return;

                    var eventAggregator = ServiceLocator.Current.GetInstance<EventAggregator>();

                    // Open the detail activities control
                    NavigatorReportPeriodDoubleClickEvent selectedRecordEvent = eventAggregator.GetEvent<NavigatorReportPeriodDoubleClickEvent>();
                    selectedRecordEvent.Publish(new NavigatorReportPeriodDoubleClickEventArgs
                    {
                        Id = selectedItem.Id,
                        ReportStreamId = selectedItem.ReportStreamId,
                        Type = selectedItem.ItemType,
                        NavigationId = _criteria.NavigationForwardId,
                        Tag = _criteria.PeriodIndex.ToString(),
                        NavigatorId = _navigatorId
                    });
                }
                else if (e.KeyCode == Keys.Tab)
                {
                    // Marking the key handled stops the grid's own Tab handling, so moving focus
                    // is left to subscribers of NavigatorListKeyDownEvent.
                    e.Handled = true;

                    var eventAggregator = ServiceLocator.Current.GetInstance<EventAggregator>();

                    NavigatorListKeyDownEvent selectedRecordEvent = eventAggregator.GetEvent<NavigatorListKeyDownEvent>();
                    selectedRecordEvent.Publish(new NavigatorListKeyDownEventArgs { KeyCode = Keys.Tab, NavigatorId = _navigatorId });
                }
            }
        }

        private void gridView_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
        {
            GotFocusHandler(sender);
        }

        /// <summary>
        /// Shared by row-focus changes, focus gain and left mouse release, so the same item can be
        /// published more than once for a single click. It uses the data-source index rather than
        /// the row handle, so the item is taken straight from the bound list. A negative index, for
        /// example on an empty list, publishes nothing.
        /// </summary>
        private void GotFocusHandler(object sender)
        {
            var view = (GridView)sender;
            var index = view.GetFocusedDataSourceRowIndex();
            if (index < 0)
                return;

            NavigatorReportPeriodInfo focusedItem = ((NavigatorReportPeriodInfoList)bindingSource.DataSource)[index];
            if (focusedItem == null)
                return;

            var eventAggregator = ServiceLocator.Current.GetInstance<EventAggregator>();

            NavigatorDetailsFocusedRowChangeEvent focusedRowChangeEvent = eventAggregator.GetEvent<NavigatorDetailsFocusedRowChangeEvent>();
            focusedRowChangeEvent.Publish(new NavigatorDetailsFocusedRowChangeEventArgs()
            {
                FocusedItem = focusedItem,
                NavigatorId = _navigatorId
            });
        }

        /// <summary>
        /// Handles the Load event of the gridControl
        /// </summary>
        /// <param name="sender"><see cref="object"/> source of the event</param>
        /// <param name="e"><see cref="EventArgs"/> that contains the event information</param>
        private void gridControl_Load(object sender, EventArgs e)
        {
            // Checks if the record exist
            if (bindingSource.Count != 0)
            {
                // Set focus on some record
                if (_criteria.IsBackNavigation && _criteria.NavigationBackId != Guid.Empty)
                {
                    // Only on back navigation with a non-empty back id: focus returns to the row
                    // the user came back from. If that row is gone, no row is focused here.
                    NavigatorReportPeriodInfoList list = (NavigatorReportPeriodInfoList)bindingSource.DataSource;
                    var itemIndex = list.FindIndex(i => i.Id == _criteria.NavigationBackId);
                    if (itemIndex >= 0)
                    {
                        SetFocusedRowHandle(itemIndex);
                        gridView.Focus();
                    }
                }

                // Set focus on control
                if (_criteria.IsNeedFocusedOnGrid)
                {
                    // Independent of back navigation, this gives the grid keyboard focus whenever
                    // there are records.
                    gridControl.Focus();
                }
            }
        }

        /// <summary>
        /// While the left button is down this does nothing, because the following left mouse
        /// release calls GotFocusHandler for the clicked row instead.
        /// </summary>
        private void gridView_GotFocus(object sender, EventArgs e)
        {
            // For avoiding conflicts with mouse clicks
            if ((Control.MouseButtons & MouseButtons.Left) == 0)
            {
                GotFocusHandler(sender);
            }
        }

        private void gridView_PopupMenuShowing(object sender, PopupMenuShowingEventArgs e)
        {
        }

        private void gridView_MouseDown(object sender, MouseEventArgs e)
        {
            if (sender is GridView)
            {
                GridView gridView = (GridView)sender;
                // Stores the press point for any button; gridView_MouseMove uses it as the drag
                // origin.
                _hitInfo = gridView.CalcHitInfo(e.X, e.Y);
            }
        }

        private void gridView_MouseMove(object sender, MouseEventArgs e)
        {
            GridView gridView = sender as GridView;
            if (e.Button == MouseButtons.Left && _hitInfo != null)
            {
                // A drag starts only after the pointer leaves a DragSize rectangle centred on the
                // press point. For example, with DragSize 4x4 and a press at (100,50), the
                // rectangle covers x 98 to 101 and y 48 to 51, so moving to (102,50) starts the
                // drag.
                Size dragSize = SystemInformation.DragSize;
                var dragRect = new Rectangle(new Point(_hitInfo.HitPoint.X - dragSize.Width / 2,
                                                    _hitInfo.HitPoint.Y - dragSize.Height / 2), dragSize);
                if (!dragRect.Contains(new Point(e.X, e.Y)) && _hitInfo.RowInfo != null)
                {
                    // RowKey is the bound NavigatorReportPeriodInfo. Its Id selects the child of
                    // _focusedNode to drag. If no child matches, nothing is dragged, but _hitInfo
                    // is still cleared, so a new press is needed before another drag.
                    var row = (NavigatorReportPeriodInfo)_hitInfo.RowInfo.RowKey;
                    var node = _focusedNode.Nodes.FirstOrDefault(f => (Guid)f["ID"] == row.Id);

                    if (gridView != null && node != null)
                        gridView.GridControl.DoDragDrop(node, DragDropEffects.Move);

                    _hitInfo = null;
                    // Marks this move as handled so the grid skips its default handling of it.
                    DXMouseEventArgs.GetMouseArgs(e).Handled = true;
                }

            }
        }

        /// <summary>
        /// Registers RefreshDataEventHandler; UnsubscribeFromEvents passes the same method to
        /// remove it.
        /// </summary>
        public void SubscibeToEvents()
        {
            var eventAggregator = ServiceLocator.Current.GetInstance<EventAggregator>();
            eventAggregator.GetEvent<B2NodeChildRefreshEvent>().Subscribe(RefreshDataEventHandler);
        }

        public void UnsubscribeFromEvents()
        {
            var eventAggregator = ServiceLocator.Current.GetInstance<EventAggregator>();
            eventAggregator.GetEvent<B2NodeChildRefreshEvent>().Unsubscribe(RefreshDataEventHandler);
        }

        /// <summary>
        /// A left release publishes the focused item. Any release then goes on to ShowPopupMenu,
        /// which acts only on the right button. It passes the gridView field, not the sender.
        /// </summary>
        private void gridView_MouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                GotFocusHandler(sender);
            }

            ShowPopupMenu(e, gridView);
        }

        /// <summary>
        /// Hit testing uses the event's client coordinates, but the menu opens at the screen cursor
        /// position taken from Control.MousePosition.
        /// </summary>
        private void ShowPopupMenu(MouseEventArgs e, GridView view)
        {
            if (e.Button == MouseButtons.Right)
            {
                // если грид не находится в фокусе, его надо получить
                if (!gridControl.Focused)
                    gridControl.Focus();

                GridHitInfo hitInfo = view.CalcHitInfo(new Point(e.X, e.Y));
                if (hitInfo.HitTest == GridHitTest.EmptyRow || hitInfo.HitTest == GridHitTest.RowIndicator || hitInfo.HitTest == GridHitTest.RowCell)
                {
                    // The menu opens on empty space, a row indicator or a row cell; for a row the
                    // click must lie no further right than the row's data area.
                    if (hitInfo.RowInfo != null && e.X <= hitInfo.RowInfo.DataBounds.X + hitInfo.RowInfo.DataBounds.Width || hitInfo.RowInfo == null)
                        _contextMenu.ShowPopup(Control.MousePosition);
                }
            }
        }

        /// <summary>
        /// GetRowHandle turns a data-source index into the grid's row handle, so the right row is
        /// focused even if the grid's row order differs from the list. ForceInitialize builds the
        /// grid when this is called before it has loaded, for example from SetFocusOnControl.
        /// MakeRowVisible scrolls the row into view.
        /// </summary>
        private void SetFocusedRowHandle(int idx)
        {
            if (!gridControl.IsLoaded)
                gridControl.ForceInitialize();
            gridView.FocusedRowHandle = gridView.GetRowHandle(idx);
            gridView.MakeRowVisible(gridView.FocusedRowHandle);
        }
    }
}
