/*
 * Shows the taxpayers that match a navigator criteria object in a read-only grid bound through a
 * BindingSource, and passes user actions to the rest of the client as Prism events fetched through
 * the service locator. The list is loaded when the control loads, and it is reloaded by
 * RefreshData when a child-refresh event for a single-taxpayer item arrives, which only happens
 * after SubscibeToEvents has been called. Focus changes, Enter and double-clicks publish events
 * that carry the navigator id, and Tab is forwarded. Dragging a row starts a drag of the matching
 * child of the tree node passed in. Row positions from the criteria or from SetFocusOnControl go
 * through SetFocusedRowHandle.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using CommonServiceLocator;
using DrasaVex.Client.Desktop.Events;
using DrasaVex.Client.Main.Controller.Event;
using DrasaVex.Client.Main.ViewModel.Constants;
using DrasaVex.Domain;
using DrasaVex.Domain.Enums;
using DrasaVex.Domain.NavigationTreeItem.Criteria;
using DrasaVex.Domain.NavigatorTaxPayer.Info;
using Prism.Events;

namespace DrasaVex.Client.Desktop.Navigator
{
    public partial class TaxPayerListViewModel : INavEventSubscriber, INavDetailsViewModel
    {
        /// <summary>
        /// Included in every event this control publishes (double-click, Tab key and focused-row
        /// change), alongside the payload.
        /// </summary>
        private readonly Guid _navigatorId;

        public DevExpress.XtraGrid.Views.Base.BaseView View
		{
			get { return this.gridControl.DefaultView; }
		}

        public BindingSource Bs
		{
			get { return this.bindingSource; }
		}

        /// <summary>
        /// Returns the visible columns in on-screen order, each as {FieldName, Caption, Width},
        /// leaving out the icon column. With the designer layout this gives TaxPayerName, Inn, Kpp,
        /// Ogrn and Address; Id is not visible, so it is never included.
        /// </summary>
        public List<string[]> GetList()
        {
            var fieldsList = new List<string[]>();
            foreach (var column in this.gridView.Columns.Where(c => c.Visible).OrderBy(c => c.VisibleIndex))
            {
                fieldsList.Add(new[] { column.FieldName, column.Caption, column.Width.ToString() });
            }
            // If SubjectType is hidden, FirstOrDefault yields null and Remove(null) does nothing.
            fieldsList.Remove(fieldsList.FirstOrDefault(r => r[0] == "SubjectType"));
            return fieldsList;
        }

        /// <summary>
        /// Criteria are used both to fetch the list and to choose which row to restore focus to on
        /// load.
        /// </summary>
        private readonly NavTreeDefaultCriteria _criteria;
        private readonly DevExpress.XtraBars.PopupMenu _contextMenu;
        /// <summary>
        /// Tree node whose child nodes are searched by their "ID" value to find what to drag.
        /// </summary>
        private readonly DevExpress.XtraTreeList.Nodes.TreeListNode _focusedNode;

        public TaxPayerListViewModel(NavTreeDefaultCriteria criteria, Guid navigatorId, DevExpress.XtraBars.PopupMenu contextMenu, DevExpress.XtraTreeList.Nodes.TreeListNode focusedNode)
        {
            // Must run first so the grid and binding source exist; no data is loaded here, only on
            // Load.
            InitializeComponent();
            _criteria = criteria;
            _navigatorId = navigatorId;
            _contextMenu = contextMenu;
            _focusedNode = focusedNode;
        }

        private void RefreshDataEventHandler(B2NodeChildRefreshEventArgs args)
        {
            // Refresh events for other navigator item types are ignored.
            if (args.ItemType == NavigatorItemType.OneTaxPayer)
            {
                RefreshData();
            }
        }

        public void RefreshData()
        {
            // The handle is remembered so we can tell whether rebinding moved focus.
            int focused = gridView.FocusedRowHandle;

            bindingSource.DataSource = NavigatorTaxPayerInfoList.GetTaxPayers(_criteria);
            // If the focused handle stayed the same, the focused-row-changed handler may not run,
            // so the focus event is published explicitly with the reloaded row object.
            if (focused == gridView.FocusedRowHandle && gridView.FocusedRowHandle >= 0)
                this.GotFocusHandler(gridView);

            gridView.MakeRowVisible(gridView.FocusedRowHandle);
        }

        private void gridControl1_Load(object sender, EventArgs e)
        {
            // new Guid() equals Guid.Empty, so both blocks test for an id being set. When both ids
            // are set and both are found, NavigationBackId wins because it is applied last.
            if (_criteria.RestorePositionId != new Guid())
            {
                // Assumes the list has already been assigned to the binding source; the cast fails
                // otherwise.
                var itemsSource = (NavigatorTaxPayerInfoList)bindingSource.DataSource;
                var index = itemsSource.FindIndex(i => i.Id == _criteria.RestorePositionId);
                if (index >= 0)
                {
                    SetFocusedRowHandle(index);
                    gridControl.Focus();
                }
            }
            if (_criteria.NavigationBackId != Guid.Empty)
            {
                var itemsSource = (NavigatorTaxPayerInfoList)bindingSource.DataSource;
                var index = itemsSource.FindIndex(i => i.Id == _criteria.NavigationBackId);
                if (index >= 0)
                {
                    SetFocusedRowHandle(index);
                    gridControl.Focus();
                }
            }
            if (_criteria.IsNeedFocusedOnGrid)
            {
                gridControl.Focus();
            }
        }

        private void gridControl1_DoubleClick(object sender, EventArgs e)
        {
        }

        private void gvAllTaxPayers_DoubleClick(object sender, EventArgs e)
        {
            DevExpress.XtraGrid.Views.Grid.GridView view = (DevExpress.XtraGrid.Views.Grid.GridView)sender;
            Point hitpont = view.GridControl.PointToClient(Control.MousePosition);
            // The hit test limits the event to double-clicks on a row, not on headers or empty
            // space.
            DevExpress.XtraGrid.Views.Grid.ViewInfo.GridHitInfo info = view.CalcHitInfo(hitpont);
			if (info.InRow || info.InRowCell)
			{
                // Id is a hidden column but still bound, so its value can be read by column.
                string itemId = view.GetRowCellValue(info.RowHandle, view.Columns["Id"]).ToString();
                PublishDoubleClickEvent(itemId, _navigatorId);
            }
        }

        /// <summary>
        /// Guid.Parse throws a FormatException if the string is not a GUID.
        /// </summary>
        private static void PublishDoubleClickEvent(string id, Guid navigatorId)
        {
            var eventAggregator = ServiceLocator.Current.GetInstance<EventAggregator>();
            var doubleclickEvent = eventAggregator.GetEvent<NavigatorTaxPayerDoubleClickEvent>();
            doubleclickEvent.Publish(new NavigatorTaxPayerDoubleClickEventArgs() { TaxPayerId = Guid.Parse(id), NavigatorId = navigatorId });
        }

		private void gvAllTaxPayers_KeyDown(object sender, KeyEventArgs e)
		{
			// Открываем карточку по нажатию кнопки Return
			if (e.KeyCode == Keys.Return)
			{
				DevExpress.XtraGrid.Views.Grid.GridView view = (DevExpress.XtraGrid.Views.Grid.GridView)sender;
                // Enter acts on the first selected row and does nothing if no row is selected.
                int[] selectedRows = view.GetSelectedRows();
                if (selectedRows.Length == 0)
                    return;
                int rowHandle = selectedRows.First();
			    var itemId = view.GetRowCellValue(rowHandle, view.Columns["Id"]).ToString();
			    PublishDoubleClickEvent(itemId, _navigatorId);
			}
			else if (e.KeyCode == Keys.Tab)
			{
			    // Marking the key as handled stops the grid's own Tab handling; the key is
			    // published so a listener can move focus instead.
			    e.Handled = true;
                var eventAggregator = ServiceLocator.Current.GetInstance<EventAggregator>();
                var keyDownEvent = eventAggregator.GetEvent<NavigatorListKeyDownEvent>();
                keyDownEvent.Publish(new NavigatorListKeyDownEventArgs { KeyCode = Keys.Tab, NavigatorId = _navigatorId });
            }
        }

        private void TaxPayerListViewModel_Load(object sender, EventArgs e)
        {
            bindingSource.DataSource = NavigatorTaxPayerInfoList.GetTaxPayers(_criteria);
        }

        private void gvAllTaxPayers_FocusedRowChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e)
        {
            GotFocusHandler(sender);
        }

        private void gvAllTaxPayers_GotFocus(object sender, EventArgs e)
        {
            // While the left button is down, publishing is skipped; MouseUp publishes for left
            // clicks, so a click is not reported twice.
            if ((Control.MouseButtons & MouseButtons.Left) == 0)
                GotFocusHandler(sender);
        }

        private void GotFocusHandler(object sender)
        {
            DevExpress.XtraGrid.Views.Grid.GridView view = (DevExpress.XtraGrid.Views.Grid.GridView)sender;
            // Maps the focused row handle to an index in the bound list. A negative value means no
            // data row is focused.
            int rowHandle = view.GetFocusedDataSourceRowIndex();
            if (rowHandle < 0)
                return;
            // The index goes straight into the list, so this relies on grid order matching list
            // order or on the index mapping above.
            var row = ((NavigatorTaxPayerInfoList)bindingSource.DataSource)[rowHandle];
            if (row == null)
                return;

            var eventArgs = new NavigatorDetailsFocusedRowChangeEventArgs { FocusedItem = row, NavigatorId = _navigatorId };

            var eventAggregator = ServiceLocator.Current.GetInstance<EventAggregator>();
            var ev = eventAggregator.GetEvent<NavigatorDetailsFocusedRowChangeEvent>();
            ev.Publish(eventArgs);
        }

        private void gvAllTaxPayers_PopupMenuShowing(object sender, DevExpress.XtraGrid.Views.Grid.PopupMenuShowingEventArgs e)
        {

        }

        private void gvAllTaxPayers_RowCellStyle(object sender, RowCellStyleEventArgs e)
        {
            var view = sender as GridView;
            // Rows flagged Archived are drawn in the dimmed colour.
            if ((bool)view.GetRowCellValue(e.RowHandle, "Archived"))
            {
                e.Appearance.ForeColor = B2Color.Dim;
            }
        }

        /// <summary>
        /// Hit info saved on mouse down is the drag origin. It is cleared once a drag has been
        /// attempted, so one press yields at most one drag.
        /// </summary>
        GridHitInfo _hitInfo;
        private void gvAllTaxPayers_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            GridView view = sender as GridView;
            if (view != null) 
                _hitInfo = view.CalcHitInfo(new Point(e.X, e.Y));
        }

        private void gvAllTaxPayers_MouseMove(object sender, MouseEventArgs e)
        {
            GridView view = sender as GridView;
            if (e.Button == System.Windows.Forms.MouseButtons.Left && _hitInfo != null)
            {
                Size dragSize = SystemInformation.DragSize;
                // Rectangle of DragSize centred on the press point. For example, a 4x4 size with a
                // press at (100,50) gives the rectangle (98,48)-(102,52), so moving to (103,50)
                // starts a drag.
                Rectangle dragRect = new Rectangle(new Point(_hitInfo.HitPoint.X - dragSize.Width / 2, _hitInfo.HitPoint.Y - dragSize.Height / 2), dragSize);
                if (!dragRect.Contains(new Point(e.X, e.Y)) && _hitInfo.RowInfo != null)
                {
                    var row = (NavigatorTaxPayerInfo) _hitInfo.RowInfo.RowKey;
                    // The grid row is matched to the tree node's child by Id. If no child matches,
                    // no drag starts, but _hitInfo is still cleared.
                    var node = _focusedNode.Nodes.FirstOrDefault(f => (Guid) f["ID"] == row.Id);
                    
                    if (view != null && node != null)
                        view.GridControl.DoDragDrop(node, DragDropEffects.Move);

                    _hitInfo = null;
                    // Marks the move as handled so the grid does not also process it as a
                    // selection drag.
                    DevExpress.Utils.DXMouseEventArgs.GetMouseArgs(e).Handled = true;
                }
            }
        }

        #region Implementation of INavEventSubscriber
        public void SubscibeToEvents()
        {
            var eventAggregator = ServiceLocator.Current.GetInstance<EventAggregator>();
            var childrefreshevent = eventAggregator.GetEvent<B2NodeChildRefreshEvent>();
            // Must be paired with UnsubscribeFromEvents; otherwise refresh events keep reaching
            // this control.
            childrefreshevent.Subscribe(RefreshDataEventHandler);
        }

        public void UnsubscribeFromEvents()
        {
            var eventAggregator = ServiceLocator.Current.GetInstance<EventAggregator>();
            var childrefreshevent = eventAggregator.GetEvent<B2NodeChildRefreshEvent>();
            childrefreshevent.Unsubscribe(RefreshDataEventHandler);
        }
        #endregion

        #region Implementation of INavDetailsViewModel
        private void gvAllTaxPayers_MouseUp(object sender, MouseEventArgs e)
        {
            // Left clicks publish the focus event here because the GotFocus handler skips them.
            if (e.Button == MouseButtons.Left)
                this.GotFocusHandler(sender);
            ShowPopupMenu(e, this.gridView);
        }

        private void ShowPopupMenu(MouseEventArgs e, GridView view)
        {
            if (e.Button == MouseButtons.Right)
            {
                // The grid is focused before the menu opens so that menu commands act on this
                // list.
                if (!this.gridControl.Focused)
                    this.gridControl.Focus();
                GridHitInfo info = view.CalcHitInfo(new Point(e.X, e.Y));
                if (info.HitTest == GridHitTest.EmptyRow || info.HitTest == GridHitTest.RowIndicator || info.HitTest == GridHitTest.RowCell)
                {
                    // The menu opens on an empty area, a row indicator or a row cell, and for a row only when
                    // the click falls within the right edge of its data area.
                    if (((info.RowInfo != null) && (e.X <= info.RowInfo.DataBounds.X + info.RowInfo.DataBounds.Width)) || (info.RowInfo == null))
                    {
                        this._contextMenu.ShowPopup(Control.MousePosition);
                    }
                }
            }
        }

        public void SetFocusOnControl(Guid objId)
        {
            if (this.gridControl == null || this.gridView == null)
                return;

            // An empty id only focuses the grid. An id not found in the list leaves the focused
            // row unchanged.
            if (objId != Guid.Empty)
            {
                NavigatorTaxPayerInfoList itemsSource = (NavigatorTaxPayerInfoList)this.bindingSource.DataSource;
                var index = itemsSource.FindIndex(i => i.Id == objId);
                if (index >= 0)
                {
                    SetFocusedRowHandle(index);
                }
            }

            if (!this.gridControl.Focused)
                this.gridControl.Focus();
        }
        #endregion

        private void SetFocusedRowHandle(int idx)
        {
            // ForceInitialize makes row handles available even if the grid has not loaded yet.
            if (!this.gridControl.IsLoaded)
                this.gridControl.ForceInitialize();
            // The list index is turned into a grid row handle before focusing, then the row is
            // scrolled into view.
            this.gridView.FocusedRowHandle = this.gridView.GetRowHandle(idx);
            this.gridView.MakeRowVisible(this.gridView.FocusedRowHandle);
        }
    }
}
