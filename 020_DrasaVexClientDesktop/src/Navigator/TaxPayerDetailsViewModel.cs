/*
 * Shows a read-only grid of detail items for one navigator node, loaded by
 * NavigatorTaxPayerDetailsInfoList.GetInfoList from the criteria given to the constructor. When
 * the control loads, RefreshData fills the grid, and the grid's own Load handler then restores
 * focus to the row named by NavigationBackId. Double click, Enter, Backspace, Tab, focus and row
 * changes become Prism events published on the EventAggregator from the service locator, each
 * tagged with _navigatorId. Mouse down records a hit point that mouse move uses to start dragging
 * the matching child of _focusedNode.
 */
namespace DrasaVex.Client.Desktop.Navigator
{
    using System;
    using System.Drawing;
    using System.Linq;
    using System.Windows.Forms;
    using DevExpress.Utils;
    using DevExpress.XtraBars;
    using DevExpress.XtraEditors;
    using DevExpress.XtraGrid.Columns;
    using DevExpress.XtraGrid.Views.Base;
    using DevExpress.XtraGrid.Views.Grid;
    using DevExpress.XtraGrid.Views.Grid.ViewInfo;
    using DevExpress.XtraTreeList.Nodes;
    using Events;
    using Main.Controller.Event;
    using CommonServiceLocator;
    using Domain.NavigatorTaxPayerDetails.Criteria;
    using Domain.NavigatorTaxPayerDetails.Info;
    using AppDomain = Domain.Enums.NavigatorItemType;

    public partial class TaxPayerDetailsViewModel : XtraUserControl, INavEventSubscriber, INavDetailsViewModel
    {
        /// <summary>
        /// Copied into every published event so subscribers can tell which navigator raised it.
        /// </summary>
        private readonly Guid _navigatorId;
        private readonly PopupMenu _contextMenu;
        /// <summary>
        /// Tree node whose child nodes are matched against a row's Id when a drag starts.
        /// </summary>
        private readonly TreeListNode _focusedNode;
        /// <summary>
        /// Set on mouse down and read on mouse move; null means there is nothing to drag.
        /// </summary>
        private GridHitInfo _hitInfo;

        private readonly NavigatorTaxPayerDetailsCriteria _criteria;
        public TaxPayerDetailsViewModel(NavigatorTaxPayerDetailsCriteria criteria, Guid navigatorId,
            PopupMenu contextMenu, TreeListNode focusedNode)
        {
            InitializeComponent();
            _criteria = criteria;
            _navigatorId = navigatorId;
            _contextMenu = contextMenu;
            _focusedNode = focusedNode;
        }

        #region Implementation INavEventSubscriber

        /// <summary>
        /// Does nothing; the id is ignored.
        /// </summary>
        public void SetFocusOnControl(Guid id)
        {
        }


        #endregion

        #region Методы

        public void RefreshData()
        {
            // Other handlers cast DataSource back to NavigatorTaxPayerDetailsInfoList, so it must
            // hold the list type this call returns.
            bindingSource.DataSource = NavigatorTaxPayerDetailsInfoList.GetInfoList(_criteria);
        }

        private void RefreshDataEventHandler(B2NodeChildRefreshEventArgs args)
        {
            // Refresh events for any other item type are ignored.
            if (args.ItemType == AppDomain.OneTaxPayer)
            {
                RefreshData();
            }
        }

        #endregion


        private void OneTaxPayerViewModel_Load(object sender, EventArgs e)
        {
            RefreshData();
        }

        private void gvOnelTaxPayers_DoubleClick(object sender, EventArgs e)
        {
            var view = (GridView)sender;

            // MousePosition is in screen coordinates; CalcHitInfo needs grid client coordinates.
            var point = view.GridControl.PointToClient(MousePosition);

            var gridHitInfo = view.CalcHitInfo(point);

            // A double click on a header or empty area publishes nothing.
            if (gridHitInfo.InRow || gridHitInfo.InRowCell)
            {
                // The Id column is bound but not visible, so it still yields the row's id.
                string itemId = view.GetRowCellValue(gridHitInfo.RowHandle, view.Columns["Id"]).ToString();
                PublishDoubleClickEvent(itemId);
            }
        }

        private void PublishDoubleClickEvent(string id)
        {
            // Matches by comparing item.Id.ToString() with id, since the id arrives as text.
            var item =
                   ((NavigatorTaxPayerDetailsInfoList)bindingSource.DataSource).FirstOrDefault(
                      o => o.Id.ToString() == id);

            // If no item matches, no event is published.
            if (item == null) return;

            var ea = ServiceLocator.Current.GetInstance<Prism.Events.EventAggregator>();

            var evt = ea.GetEvent<NavigatorTaxPayerDetailsDoubleClickEvent>();
            // The item was matched on its Id's text, so Guid.Parse(id) gives back that item's
            // Guid.
            evt.Publish(new NavigatorTaxPayerDetailsDoubleClickEventArgs
            {
                Id = Guid.Parse(id),
                Type = item.ItemTypeInfo,
                TaxPayerId = item.TaxPayerId,
                NavigationId = _criteria.NavigationForward,
                NavigatorId = _navigatorId
            });
        }

        private void gvOnelTaxPayers_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                var view = (GridView)sender;

                // With no selected rows, Enter does nothing; otherwise the first selected row acts
                // like a double-clicked one.
                var selectedRows = view.GetSelectedRows();
                if (selectedRows.Length == 0) return;

                string itemId =
                       view.GetRowCellValue(selectedRows.First(), view.Columns["Id"]).ToString();
                PublishDoubleClickEvent(itemId);
            }
            else

                if (e.KeyCode == Keys.Back)
                {
                    // Backspace ignores the focused row and publishes the double-click event for
                    // the first item of type OneTaxPayer in the list.
                    var item =
                        ((NavigatorTaxPayerDetailsInfoList)bindingSource.DataSource).FirstOrDefault(
                           o => o.ItemTypeInfo == AppDomain.OneTaxPayer);

                    if (item == null) return;

                    var ea = ServiceLocator.Current.GetInstance<Prism.Events.EventAggregator>();

                    var evt = ea.GetEvent<NavigatorTaxPayerDetailsDoubleClickEvent>();
                    evt.Publish(new NavigatorTaxPayerDetailsDoubleClickEventArgs
                    {
                        Id = item.Id,
                        Type = item.ItemTypeInfo,
                        TaxPayerId = item.TaxPayerId,
                        NavigationId = _criteria.NavigationForward,
                        NavigatorId = _navigatorId
                    });

                    return;
                }
                else
                    if (e.KeyCode == Keys.Tab)
                    {
                        // Marked handled so the grid does not process Tab itself; the key is
                        // republished as NavigatorListKeyDownEvent for this navigator.
                        e.Handled = true;

                        var ea = ServiceLocator.Current.GetInstance<Prism.Events.EventAggregator>();

                        var evt = ea.GetEvent<NavigatorListKeyDownEvent>();
                        evt.Publish(new NavigatorListKeyDownEventArgs
                        {
                            KeyCode = Keys.Tab,
                            NavigatorId = _navigatorId
                        });
                    }
        }

        private void gridControl1_Load(object sender, EventArgs e)
        {
            // An empty list gets no focus changes.
            if (bindingSource.Count != 0)
            {
                // A back target is restored only when navigating back and NavigationBackId is not
                // Guid.Empty.
                if (_criteria.IsBackNavigation && _criteria.NavigationBackId != Guid.Empty)
                {
                    var itemCollection = (NavigatorTaxPayerDetailsInfoList)bindingSource.DataSource;
                    int idxPos = itemCollection.FindIndex(i => i.Id == _criteria.NavigationBackId);
                    // FindIndex returns -1 when the id is absent, which leaves the focus
                    // unchanged.
                    if (idxPos >= 0)
                    {
                        SetFocusedRowHandle(idxPos);
                        gridControl.Focus();
                    }
                }

                // Focuses the grid even when there is no back target.
                if (_criteria.IsNeedFocusedOnGrid)
                {
                    gridControl.Focus();
                }
            }
        }

        private void gvOnelTaxPayers_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
        {
            GotFocusHandler(sender);
        }

        private void GotFocusHandler(object sender)
        {
            var gv = (GridView)sender;
            // A negative index means no data row is focused, so nothing is published.
            int rowIndex = gv.GetFocusedDataSourceRowIndex();
            if (rowIndex < 0) return;

            // The data source row index is a position in the bound list, so it indexes the list
            // directly.
            var focusedItem = ((NavigatorTaxPayerDetailsInfoList)bindingSource.DataSource)[rowIndex];
            if (focusedItem == null) return;

            var ea = ServiceLocator.Current.GetInstance<Prism.Events.EventAggregator>();

            var evt = ea.GetEvent<NavigatorDetailsFocusedRowChangeEvent>();
            evt.Publish(new NavigatorDetailsFocusedRowChangeEventArgs
            {
                FocusedItem = focusedItem,
                NavigatorId = _navigatorId
            });
        }

        /// <summary>
        /// Для нормальной работы клавиатуры при быстром перемещении мышкой между разными навигаторами.
        /// Событие GotFocus срабатывает раньше FocusedRowChanged.
        /// Полностью не решается, но так стало лучше.
        /// </summary>
        private void gvOnelTaxPayers_GotFocus(object sender, EventArgs e)
        {
            // While the left button is down, publishing is left to the MouseUp handler, which
            // fires on release.
            if ((MouseButtons & MouseButtons.Left) == 0)
            {
                GotFocusHandler(sender);
            }
        }

        private void gvOnelTaxPayers_PopupMenuShowing(object sender, PopupMenuShowingEventArgs e)
        {
            // Focuses the grid first so the right-clicked navigator becomes the active one.
            gridControl.Focus();
            if (e.HitInfo.HitTest == GridHitTest.RowCell || e.HitInfo.HitTest == GridHitTest.EmptyRow)
            {
                // On a row, the menu opens only if the click's X is not past the right edge of the
                // row's data area; in the empty area (RowInfo null) it always opens.
                if ((e.HitInfo.RowInfo != null &&
                    e.Point.X <= e.HitInfo.RowInfo.DataBounds.X + e.HitInfo.RowInfo.DataBounds.Width)
                     || e.HitInfo.RowInfo == null)
                {
                    _contextMenu.ShowPopup(MousePosition);
                }
            }
        }

        private void gvOnelTaxPayers_MouseDown(object sender, MouseEventArgs e)
        {
            var view = sender as GridView;
            if (view != null)
            {
                // e.X and e.Y are grid client coordinates; they are kept as the drag start point.
                _hitInfo = view.CalcHitInfo(new Point(e.X, e.Y));
            }
        }

        #region Implements Drag And Drop

        private void gvOnelTaxPayers_MouseMove(object sender, MouseEventArgs e)
        {
            var view = sender as GridView;
            if (e.Button == MouseButtons.Left && _hitInfo != null)
            {
                // The rectangle is DragSize centered on the press point. With a 4x4 size and a
                // press at (100,50), it spans x 98–101 and y 48–51, so moving to (103,50) leaves
                // it and starts a drag.
                var dragSize = SystemInformation.DragSize;
                var dragRect =
                    new Rectangle(
                        new Point(_hitInfo.HitPoint.X - dragSize.Width / 2, _hitInfo.HitPoint.Y - dragSize.Height / 2),
                        dragSize);
                if (!dragRect.Contains(new Point(e.X, e.Y)) && _hitInfo.RowInfo != null)
                {
                    // RowKey holds the row's NavigatorTaxPayerDetailsInfo object.
                    var row = (NavigatorTaxPayerDetailsInfo)_hitInfo.RowInfo.RowKey;
                    // The drag carries the tree child node whose "ID" cell, cast to Guid, equals
                    // the row's Id, not the row itself.
                    var focusedNode = _focusedNode.Nodes.FirstOrDefault(f => (Guid)f["ID"] == row.Id);

                    if (view != null && focusedNode != null)
                        view.GridControl.DoDragDrop(focusedNode, DragDropEffects.Move);
                    // Cleared so that one press starts at most one drag; Handled stops the grid's
                    // own handling of this move.
                    _hitInfo = null;
                    DXMouseEventArgs.GetMouseArgs(e).Handled = true;
                }
            }
        }

        #endregion

        #region Implementation INavEventSubscriber

        public void SubscibeToEvents()
        {
            var ea = ServiceLocator.Current.GetInstance<Prism.Events.EventAggregator>();
            var _changeFocusEvent = ea.GetEvent<B2NodeChildRefreshEvent>();
            // Attaches RefreshDataEventHandler; UnsubscribeFromEvents detaches the same method.
            _changeFocusEvent.Subscribe(RefreshDataEventHandler);
        }

        public void UnsubscribeFromEvents()
        {
            var ea = ServiceLocator.Current.GetInstance<Prism.Events.EventAggregator>();
            var _changeFocusEvent = ea.GetEvent<B2NodeChildRefreshEvent>();
            _changeFocusEvent.Unsubscribe(RefreshDataEventHandler);
        }

        #endregion
        private void gvOnelTaxPayers_MouseUp(object sender, MouseEventArgs e)
        {
            // Releasing the left button publishes the focused item that GotFocus skipped while the
            // button was down.
            if (e.Button == MouseButtons.Left)
            {
                GotFocusHandler(sender);
            }
        }

        private void SetFocusedRowHandle(int idx)
        {
            // Forces the grid to initialize so its rows exist before a list index is mapped to a
            // row handle.
            if (!gridControl.IsLoaded)
            {
                gridControl.ForceInitialize();
            }

            // GetRowHandle turns the list index into a row handle, and MakeRowVisible scrolls that
            // row into view.
            gridView.FocusedRowHandle = gridView.GetRowHandle(idx);
            gridView.MakeRowVisible(gridView.FocusedRowHandle);
        }
    }
}
