/*
 * Shows a read-only DevExpress grid filled from
 * NavigatorExecutiveOrEnvoyInfoList.GetList(_criteria) and reports user actions to the rest of the
 * navigator through the Prism EventAggregator taken from ServiceLocator. Loading fills
 * bindingSource, gridControl_Load then restores the focused row, and focus changes publish
 * NavigatorDetailsFocusedRowChangeEvent. Double-click, Enter and Backspace publish
 * NavigatorExecOrEnvoyDoubleClickEvent, and Tab publishes NavigatorListKeyDownEvent; each of these
 * carries _navigatorId. Several handlers cast bindingSource.DataSource to
 * NavigatorExecutiveOrEnvoyInfoList, so the data source must stay that type. SubscibeToEvents and
 * UnsubscribeFromEvents must be called as a pair.
 */
using DevExpress.XtraGrid.Columns;
using DrasaVex.Client.Desktop.Events;
using DrasaVex.Client.Main.Controller.Event;
using DrasaVex.Domain.NavigatorExecutiveOrEnvoy.Criteria;
using DrasaVex.Domain.NavigatorExecutiveOrEnvoy.Info;
using Prism.Events;
using CommonServiceLocator;
using System;
using System.Collections.Generic;
using System.Linq;

using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DrasaVex.Domain.Enums;
using System.IO.Compression;
using DevExpress.XtraSplashScreen;
using DevExpress.XtraPrinting;
using DevExpress.XtraEditors;

namespace DrasaVex.Client.Desktop.Navigator
{
    public partial class ExecutiveOrEnvoyListViewModel : DevExpress.XtraEditors.XtraUserControl, INavEventSubscriber, INavDetailsViewModel
    {
        /// <summary>
        /// Copied into every event this control publishes, so subscribers can tell which navigator
        /// sent it.
        /// </summary>
        private readonly Guid _navigatorId;
        /// <summary>
        /// Feeds GetList and supplies TaxPayerId, NavigationForwardId and the restore and
        /// back-navigation ids used when focusing a row.
        /// </summary>
        private readonly ExecutiveOrEnvoyByTaxPayerCriteria _criteria;
        /// <summary>
        /// Supplied by the caller; ShowPopupMenu only shows it and never builds or disposes it.
        /// </summary>
        private readonly DevExpress.XtraBars.PopupMenu _contextMenu;
        public BindingSource Bs { get { return bindingSource; } }
        public ExecutiveOrEnvoyListViewModel(ExecutiveOrEnvoyByTaxPayerCriteria criteria,
            Guid navigatorId, DevExpress.XtraBars.PopupMenu contextMenu)
        {
            InitializeComponent();
            _criteria = criteria;
            _navigatorId = navigatorId;
            _contextMenu = contextMenu;
        }

        public List<string[]> GetList()
        {
            // Each entry is {FieldName, Caption, Width}, ordered by on-screen position. With the
            // designer settings, Id and gridColumn1 are hidden, so this yields ImageIndex,
            // ItemName (288), Position (200) and PowerOfAttorney (200).
            var list = gridView.Columns.Where(c => c.Visible).OrderBy(c => c.VisibleIndex).Select(col => new[] { col.FieldName, col.Caption, col.Width.ToString() }).ToList();

            // Drops the icon column; if no entry matches, Remove gets null, finds nothing and
            // leaves the list unchanged.
            list.Remove(list.FirstOrDefault(r => r[0] == "ImageIndex"));
            return list;
        }

        private void RefreshDataEventHandler(B2NodeChildRefreshEventArgs args)
        {
            // Refresh requests for any other item type are ignored.
            if (args.ItemType == NavigatorItemType.VPZ)
            {
                RefreshData();
            }
        }
        public void SetFocusOnControl(Guid id)
        {
        }
        public void RefreshData()
        {
            // The row handle is saved before rebinding. If rebinding leaves it unchanged, the grid
            // may raise no FocusedRowChanged, so the details event is republished for whatever row
            // now sits at that handle.
            var currentFocusedRowHandle = gridView.FocusedRowHandle;
            bindingSource.DataSource =
                NavigatorExecutiveOrEnvoyInfoList.GetList(_criteria);
            if (currentFocusedRowHandle == gridView.FocusedRowHandle && gridView.FocusedRowHandle >= 0)
            {
                GotFocusHandler(gridView);
            }
            // Scrolls so the focused row stays on screen after the reload.
            gridView.MakeRowVisible(gridView.FocusedRowHandle);
        }

        private void ExecutiveOrEnvoyListViewModel_Load(object sender, EventArgs e)
        {
            // First fill of the grid; gridControl_Load only restores focus when this has produced
            // rows.
            bindingSource.DataSource =
                NavigatorExecutiveOrEnvoyInfoList.GetList(_criteria);
        }
        private void gridView_DoubleClick(object sender, EventArgs e)
        {
            GridView view = (GridView)sender;
            // Converts the screen mouse position to grid coordinates, so clicks on headers or
            // empty space do nothing.
            Point pt = view.GridControl.PointToClient(Control.MousePosition);
            GridHitInfo info = view.CalcHitInfo(pt);
            if (info.InRow || info.InRowCell)
            {
                // Reads the hidden Id column; hidden columns stay in Columns, so the lookup still
                // works.
                var id = view.GetRowCellValue(info.RowHandle, view.Columns["Id"]).ToString();
                PublishDoubleClickEvent(id);
            }
        }
        private void gridView_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                GridView view = (GridView)sender;
                var selectedRows = view.GetSelectedRows();
                // With no selected row, Enter does nothing.
                if (selectedRows.Length == 0)
                {
                    return;
                }
                var id = view.GetRowCellValue(selectedRows.First(), view.Columns["Id"]).ToString();
                PublishDoubleClickEvent(id);
            }
            else if (e.KeyCode == Keys.Back)
            {
                // Backspace acts on the row whose ItemType is LevelUp, not on the focused row, and
                // publishes the same event without TaxPayerId or IsEnvoy. If no such row exists,
                // nothing is sent.
                var ArchiveNavigatorInfo =
    ((NavigatorExecutiveOrEnvoyInfoList)bindingSource.DataSource).
    FirstOrDefault(o => o.ItemType == NavigatorItemType.LevelUp);
                if (ArchiveNavigatorInfo == null)
                {
                    return;
                }
                var eventAggregator = ServiceLocator.Current.GetInstance<EventAggregator>();
                var ev = eventAggregator.GetEvent<NavigatorExecOrEnvoyDoubleClickEvent>();
                ev.Publish(new NavigatorExecOrEnvoyDoubleClickEventArgs()
                {
                    Id = ArchiveNavigatorInfo.Id,
                    IsExecutive = ArchiveNavigatorInfo.IsExecutive,
                    Type = ArchiveNavigatorInfo.ItemType,
                    NavigationId = _criteria.NavigationForwardId,
                    NavigatorId = _navigatorId
                });
            }
            else if (e.KeyCode == Keys.Tab)
            {
                // Marking the key handled stops the grid's own Tab behaviour; subscribers to
                // NavigatorListKeyDownEvent decide what happens next.
                e.Handled = true;
                var eventAggregator = ServiceLocator.Current.GetInstance<EventAggregator>();
                var ev = eventAggregator.GetEvent<NavigatorListKeyDownEvent>();
                ev.Publish(new NavigatorListKeyDownEventArgs() { KeyCode = Keys.Tab, NavigatorId = _navigatorId });
            }
        }

        private void PublishDoubleClickEvent(string id)
        {
            // Matches on the Guid's string form; the id came from the same Guid's ToString, so
            // Guid.Parse below turns it back into the same value.
            var ArchiveNavigatorInfo =
                ((NavigatorExecutiveOrEnvoyInfoList)bindingSource.DataSource).
                FirstOrDefault(o => o.Id.ToString() == id);
            if (ArchiveNavigatorInfo == null)
            {
                return;
            }
            var eventAggregator = ServiceLocator.Current.GetInstance<EventAggregator>();
            var ev = eventAggregator.GetEvent<NavigatorExecOrEnvoyDoubleClickEvent>();
            ev.Publish(new NavigatorExecOrEnvoyDoubleClickEventArgs()
            {
                Id = Guid.Parse(id),
                TaxPayerId = _criteria.TaxPayerId,
                IsExecutive = ArchiveNavigatorInfo.IsExecutive,
                IsEnvoy = ArchiveNavigatorInfo.IsEnvoy,
                Type = ArchiveNavigatorInfo.ItemType,
                NavigationId = _criteria.NavigationForwardId,
                NavigatorId = _navigatorId
            });
        }
        private void gridControl_Load(object sender, EventArgs e)
        {
            // Focus is restored only when there are rows. If both the restore id and the
            // back-navigation id match rows, the back id wins because it is applied second.
            if (bindingSource.Count != 0)
            {
                if (_criteria.RestorePositionId != default(Guid))
                {
                    // FindIndex returns a list index; SetFocusedRowHandle turns it into a grid row
                    // handle.
                    int i = ((NavigatorExecutiveOrEnvoyInfoList)bindingSource.DataSource).
                            FindIndex(o => o.Id == _criteria.RestorePositionId);
                    if (i >= 0)
                    {
                        SetFocusedRowHandle(i);
                        gridControl.Focus();
                    }
                }
                if (_criteria.IsBackNavigation && _criteria.NavigationBackId != Guid.Empty)
                {
                    int i = ((NavigatorExecutiveOrEnvoyInfoList)bindingSource.DataSource).
                            FindIndex(o => o.Id == _criteria.NavigationBackId);
                    if (i >= 0)
                    {
                        SetFocusedRowHandle(i);
                        gridView.Focus();
                    }
                }
                // Moves focus to the grid even when neither id matched a row.
                if (_criteria.IsNeedFocusedOnGrid)
                {
                    gridControl.Focus();
                }
            }
        }
        private void gridView_FocusedRowChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e)
        {
            GotFocusHandler(sender);
        }

        private void GotFocusHandler(object sender)
        {
            GridView view = (GridView)sender;
            // Returns the list index behind the focused row, or a negative value when no data row
            // is focused, which skips publishing.
            var rowIndex = view.GetFocusedDataSourceRowIndex();
            if (rowIndex < 0)
            {
                return;
            }
            var row = ((NavigatorExecutiveOrEnvoyInfoList)bindingSource.DataSource)[rowIndex];
            if (row == null)
            {
                return;
            }
            var eventAgregator = ServiceLocator.Current.GetInstance<EventAggregator>();
            var ev = eventAgregator.GetEvent<NavigatorDetailsFocusedRowChangeEvent>();
            ev.Publish(new NavigatorDetailsFocusedRowChangeEventArgs()
            {
                FocusedItem = row,
                NavigatorId = _navigatorId
            });

        }

        private void gridView_GotFocus(object sender, EventArgs e)
        {
            // A left click is skipped here because gridView_MouseUp already publishes for it;
            // handling both would publish twice.
            if ((Control.MouseButtons & MouseButtons.Left) == 0)
            {
                GotFocusHandler(sender);
            }
        }

        private void gridView_PopupMenuShowing(object sender, DevExpress.XtraGrid.Views.Grid.PopupMenuShowingEventArgs e)
        {

        }

        /// <summary>
        /// Registers RefreshDataEventHandler; UnsubscribeFromEvents must pass the same method to
        /// remove it.
        /// </summary>
        public void SubscibeToEvents()
        {
            var eventAggregator = ServiceLocator.Current.GetInstance<EventAggregator>();
            var ev = eventAggregator.GetEvent<B2NodeChildRefreshEvent>();
            ev.Subscribe(RefreshDataEventHandler);
        }
        public void UnsubscribeFromEvents()
        {
            var eventAggregator = ServiceLocator.Current.GetInstance<EventAggregator>();
            var ev = eventAggregator.GetEvent<B2NodeChildRefreshEvent>();
            ev.Unsubscribe(RefreshDataEventHandler);
        }
        private void gridView_MouseUp(object sender, MouseEventArgs e)
        {
            // Republishes on every left release, even when the focused row did not change.
            if (e.Button == MouseButtons.Left)
            {
                GotFocusHandler(sender);
            }
            // Handed every mouse-up; ShowPopupMenu ignores all buttons except the right one.
            ShowPopupMenu(e, gridView);
        }

        private void ShowPopupMenu(MouseEventArgs e, GridView view)
        {
            if (e.Button == MouseButtons.Right)
            {
                // Gives the grid focus before the menu opens.
                if (!gridControl.Focused)
                {
                    gridControl.Focus();
                }
                DevExpress.XtraGrid.Views.Grid.ViewInfo.GridHitInfo info;
                Point pt = new Point(e.X, e.Y);
                info = view.CalcHitInfo(pt);
                // Only empty space below the rows, the row indicator or a data cell can open the
                // menu; headers and other areas never do.
                if (info.HitTest == DevExpress.XtraGrid.Views.Grid.ViewInfo.GridHitTest.EmptyRow ||
                    info.HitTest == DevExpress.XtraGrid.Views.Grid.ViewInfo.GridHitTest.RowIndicator ||
                    info.HitTest == DevExpress.XtraGrid.Views.Grid.ViewInfo.GridHitTest.RowCell)
                {
                    // This parses as (RowInfo != null && X within the data area) || RowInfo ==
                    // null. The menu shows over empty space, the indicator or a row cell, but not to the right
                    // of a row's data bounds.
                    if (info.RowInfo != null && e.X <= info.RowInfo.DataBounds.X + info.RowInfo.DataBounds.Width || info.RowInfo == null)
                    {
                        // Uses the screen cursor position, not e.X/e.Y, because ShowPopup expects
                        // screen coordinates.
                        _contextMenu.ShowPopup(Control.MousePosition);
                    }
                }
            }
        }
        private void SetFocusedRowHandle(int idx)
        {
            // The grid is built ahead of time so GetRowHandle can map the index even before the
            // grid has loaded.
            if (!gridControl.IsLoaded)
            {
                gridControl.ForceInitialize();
            }
            // Turns the list index into a row handle; the two can differ in a view that reorders
            // rows.
            gridView.FocusedRowHandle = gridView.GetRowHandle(idx);
            gridView.MakeRowVisible(gridView.FocusedRowHandle);
        }

        private void gridView_RowCellStyle(object sender, RowCellStyleEventArgs e)
        {
            var Grid = sender as GridView;
            // Reads by field name from the hidden IsChiefExecutive column; a null value leaves the
            // row's style unchanged.
            var isChief = Grid.GetRowCellValue(e.RowHandle, "IsChiefExecutive");
            if (isChief != null)
            {
                var check = (bool)isChief;
                if (check)
                {
                    // XOR toggles bold, so a font that is already bold becomes regular for these
                    // rows.
                    e.Appearance.Font = new System.Drawing.Font(e.Appearance.Font, e.Appearance.Font.Style ^ System.Drawing.FontStyle.Bold);
                }
            }
        }
    }
}
