/*
 * Shows a navigator's branch-office list in a DevExpress grid and reports what the user does
 * through the Prism EventAggregator, which is resolved from the ServiceLocator. The list is loaded
 * from NavigatorBranchOfficeInfoList.GetList(_criteria) when the control loads, and again whenever
 * a branch refresh event arrives. Focus and selection changes, opening a row (double-click, Enter,
 * Backspace) and Tab are each published as events tagged with _navigatorId, so the right navigator
 * handles them. SubscibeToEvents and UnsubscribeFromEvents should be called in pairs around the
 * control's lifetime.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using CommonServiceLocator;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DrasaVex.Client.Desktop.Events;
using DrasaVex.Client.Main.Controller.Event;
using DrasaVex.Client.Main.ViewModel.Constants;
using DrasaVex.Domain.Enums;
using DrasaVex.Domain.NavigatorBranchOffice.Criteria;
using DrasaVex.Domain.NavigatorBranchOffice.Info;
using Prism.Events;

namespace DrasaVex.Client.Desktop.Navigator
{
    /// <summary>The navigator's list of a tax payer's branch offices (the ".." row leads back up).</summary>
    public partial class BranchOfficeListViewModel : DevExpress.XtraEditors.XtraUserControl, INavEventSubscriber, INavDetailsViewModel
    {
        /// <summary>
        /// Carries the query for GetList, the positions to restore or return to after loading, and
        /// the forward navigation id sent with row-open events.
        /// </summary>
        private readonly NavigatorBranchOfficeCriteria _criteria;
        private readonly Guid _navigatorId;
        private readonly DevExpress.XtraBars.PopupMenu _contextMenu;
        private readonly DevExpress.XtraTreeList.Nodes.TreeListNode _focusedNode;

        public BranchOfficeListViewModel(NavigatorBranchOfficeCriteria criteria, Guid navigatorId, DevExpress.XtraBars.PopupMenu contextMenu, DevExpress.XtraTreeList.Nodes.TreeListNode focusedNode)
        {
            InitializeComponent();
            _criteria = criteria;
            _navigatorId = navigatorId;
            _contextMenu = contextMenu;
            _focusedNode = focusedNode;
        }

        /// <summary>
        /// Exposes the grid's binding source so the host can reach the current rows.
        /// </summary>
        public BindingSource Bs { get { return bindingSource; } }

        /// <summary>
        /// Is null until data is bound or when the source holds another type, so callers check it
        /// before use.
        /// </summary>
        private NavigatorBranchOfficeInfoList Items { get { return bindingSource.DataSource as NavigatorBranchOfficeInfoList; } }

        /// <summary>{FieldName, Caption, Width} of the visible columns in on-screen order, without the icon column.</summary>
        public List<string[]> GetList()
        {
            // Leaves out the icon column, and gives each width as a string so every entry is a
            // plain string array.
            return gridView.Columns.Where(c => c.Visible && c.FieldName != "ImageIndex").OrderBy(c => c.VisibleIndex)
                .Select(c => new[] { c.FieldName, c.Caption, c.Width.ToString() }).ToList();
        }

        public void RefreshData()
        {
            // A focused handle that is unchanged after rebinding raises no FocusedRowChanged, so
            // the navigator is told explicitly about the possibly changed row data.
            int focused = gridView.FocusedRowHandle;
            bindingSource.DataSource = NavigatorBranchOfficeInfoList.GetList(_criteria);
            if (focused == gridView.FocusedRowHandle && gridView.FocusedRowHandle >= 0)
                GotFocusHandler();
            gridView.MakeRowVisible(gridView.FocusedRowHandle);
        }

        private void RefreshDataEventHandler(B2NodeChildRefreshEventArgs args)
        {
            // Refresh events for other item types are ignored.
            if (args.ItemType == NavigatorItemType.OneBranch)
                RefreshData();
        }

        private void BranchOfficeListViewModel_Load(object sender, EventArgs e)
        {
            bindingSource.DataSource = NavigatorBranchOfficeInfoList.GetList(_criteria);
        }

        private void gridControl_Load(object sender, EventArgs e)
        {
            // Back-navigation is applied after the restore position, so it wins when both ids are
            // set.
            if (Items == null || Items.Count == 0) return;
            if (_criteria.RestorePositionId != Guid.Empty)
                FocusItem(_criteria.RestorePositionId);
            if (_criteria.IsBackNavigation && _criteria.NavigationBackId != Guid.Empty)
                FocusItem(_criteria.NavigationBackId);
            if (_criteria.IsNeedFocusedOnGrid)
                gridControl.Focus();
        }

        private void FocusItem(Guid id)
        {
            // Converts a data-source index to a row handle, because the grid's sorting can put
            // rows in a different order. An unknown id leaves focus unchanged, and ForceInitialize
            // makes handles usable before the grid has loaded.
            int idx = Items.FindIndex(i => i.Id == id);
            if (idx < 0) return;
            if (!gridControl.IsLoaded) gridControl.ForceInitialize();
            gridView.FocusedRowHandle = gridView.GetRowHandle(idx);
            gridView.MakeRowVisible(gridView.FocusedRowHandle);
            gridControl.Focus();
        }

        /// <summary>A branch row opens the branch's node in the tree; the ".." row goes back to the parent node.</summary>
        private void PublishDoubleClickEvent(NavigatorBranchOfficeInfo item)
        {
            if (item == null) return;
            // A Regular row is published as OneTaxPayer; any other type, such as the ".." row, is
            // published as BackNavigation.
            bool isBranch = item.ItemTypeInfo == NavigatorItemType.Regular;
            ServiceLocator.Current.GetInstance<EventAggregator>().GetEvent<NavigatorBranchOfficeDoubleClickEvent>().Publish(
                new NavigatorBranchOfficeDoubleClickEventArgs
                {
                    Id = item.Id,
                    Type = isBranch ? NavigatorItemType.OneTaxPayer : NavigatorItemType.BackNavigation,
                    TaxPayerId = item.TaxPayerId,
                    NavigationId = _criteria.NavigationForwardId,
                    NavigatorId = _navigatorId
                });
        }

        private void gridView_DoubleClick(object sender, EventArgs e)
        {
            // MousePosition is in screen coordinates, so it is converted to grid client
            // coordinates; double-clicks outside a row do nothing.
            GridHitInfo info = gridView.CalcHitInfo(gridControl.PointToClient(MousePosition));
            if (info.InRow || info.InRowCell)
                PublishDoubleClickEvent(gridView.GetRow(info.RowHandle) as NavigatorBranchOfficeInfo);
        }

        private void gridView_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                // Enter opens only the first selected row.
                int[] rows = gridView.GetSelectedRows();
                // Backspace picks the first non-Regular row, the ".." row; when there is none, the
                // null result makes PublishDoubleClickEvent return without publishing.
                if (rows.Length > 0) PublishDoubleClickEvent(gridView.GetRow(rows[0]) as NavigatorBranchOfficeInfo);
            }
            else if (e.KeyCode == Keys.Back && Items != null)
                PublishDoubleClickEvent(Items.FirstOrDefault(i => i.ItemTypeInfo != NavigatorItemType.Regular));
            else if (e.KeyCode == Keys.Tab)
            {
                // Marking Tab handled stops the grid from moving between cells, and leaves the
                // navigator to decide where focus goes.
                e.Handled = true;
                ServiceLocator.Current.GetInstance<EventAggregator>().GetEvent<NavigatorListKeyDownEvent>()
                    .Publish(new NavigatorListKeyDownEventArgs { KeyCode = Keys.Tab, NavigatorId = _navigatorId });
            }
        }

        private void gridView_FocusedRowChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e)
        {
            GotFocusHandler();
        }

        private void gridView_GotFocus(object sender, EventArgs e)
        {
            // A left click is published by MouseUp.
            if ((MouseButtons & MouseButtons.Left) == 0)
                GotFocusHandler();
        }

        /// <summary>Tells the navigator the focused branch and the selected ones (the ".." row is never among the selection).</summary>
        private void GotFocusHandler()
        {
            // Uses the data-source index so it matches Items; a negative or out-of-range index,
            // such as when no data row is focused, publishes nothing.
            int idx = gridView.GetFocusedDataSourceRowIndex();
            if (Items == null || idx < 0 || idx >= Items.Count) return;
            ServiceLocator.Current.GetInstance<EventAggregator>().GetEvent<NavigatorDetailsFocusedRowChangeEvent>().Publish(
                new NavigatorDetailsFocusedRowChangeEventArgs
                {
                    FocusedItem = Items[idx],
                    NavigatorId = _navigatorId,
                    SelectedBranchs = gridView.GetSelectedRows().Select(r => gridView.GetRow(r) as NavigatorBranchOfficeInfo)
                        .Where(b => b != null && b.ItemTypeInfo == NavigatorItemType.Regular).ToList()
                });
        }

        private void gridView_MouseUp(object sender, MouseEventArgs e)
        {
            // The left button publishes the focus change here, completing the skip made in
            // gridView_GotFocus.
            if (e.Button == MouseButtons.Left)
                GotFocusHandler();
            if (e.Button != MouseButtons.Right) return;
            if (!gridControl.Focused) gridControl.Focus();
            GridHitInfo info = gridView.CalcHitInfo(new Point(e.X, e.Y));
            // The menu opens over empty space, a row indicator or a cell, but not to the right of
            // a row's data. For example, with DataBounds X=20 and Width=300, a click at X=330
            // shows no menu.
            if ((info.HitTest == GridHitTest.EmptyRow || info.HitTest == GridHitTest.RowIndicator || info.HitTest == GridHitTest.RowCell)
                && (info.RowInfo == null || e.X <= info.RowInfo.DataBounds.X + info.RowInfo.DataBounds.Width))
                _contextMenu.ShowPopup(MousePosition);
        }

        private void gridView_RowCellStyle(object sender, RowCellStyleEventArgs e)
        {
            // Archived branches are drawn in the dim colour.
            if (gridView.GetRow(e.RowHandle) is NavigatorBranchOfficeInfo b && b.Archived)
                e.Appearance.ForeColor = B2Color.Dim;
        }

        public void SetFocusOnControl(Guid objId)
        {
            if (gridControl == null || gridView == null) return;
            // Guid.Empty only gives the grid focus, without moving the focused row.
            if (objId != Guid.Empty && Items != null) FocusItem(objId);
            if (!gridControl.Focused) gridControl.Focus();
        }

        public void SubscibeToEvents()
        {
            // Handlers must be removed with UnsubscribeFromEvents, otherwise a discarded control
            // keeps reloading its list when refresh events arrive.
            ServiceLocator.Current.GetInstance<EventAggregator>().GetEvent<B2NodeChildRefreshEvent>().Subscribe(RefreshDataEventHandler);
        }

        public void UnsubscribeFromEvents()
        {
            ServiceLocator.Current.GetInstance<EventAggregator>().GetEvent<B2NodeChildRefreshEvent>().Unsubscribe(RefreshDataEventHandler);
        }
    }
}
