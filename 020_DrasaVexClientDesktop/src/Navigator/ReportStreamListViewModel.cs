/*
 * Shows the report streams of one navigator node in a read-only grid, bound through bindingSource
 * to NavigatorReportStreamInfoList.GetList(_criteria) on load and on refresh. Clicks, keys, focus
 * and selection changes are turned into event-aggregator publications, each tagged with
 * _navigatorId so listeners can tell navigators apart. SubscibeToEvents and UnsubscribeFromEvents
 * must be called in pairs to attach and detach the child-refresh handler. MouseDown stores hit
 * info that MouseMove later uses to start dragging the matching tree node under _focusedNode.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraTreeList.Nodes;
using CommonServiceLocator;
using DrasaVex.Client.Desktop.Events;
using DrasaVex.Client.Main.Controller.Event;
using DrasaVex.Client.Main.ViewModel.Constants;
using DrasaVex.Domain.Enums;
using DrasaVex.Domain.NavigatorReportStream.Criteria;
using DrasaVex.Domain.NavigatorReportStream.Info;
using Prism.Events;

namespace DrasaVex.Client.Desktop.Navigator
{
	public partial class ReportStreamListViewModel : XtraUserControl, INavEventSubscriber, INavDetailsViewModel
	{
		public BindingSource Bs
		{
			get { return bindingSource; }
		}

		/// <summary>
		/// Returns the visible columns in display order, each as [FieldName, Caption, Width]. With
		/// the designer layout, the first entry is ["ReportStreamShortName", caption, "300"].
		/// </summary>
		public List<string[]> GetList()
		{
			var headersWidths = new List<string[]>();
			IOrderedEnumerable<GridColumn> columns = gridView.Columns.Where(c => c.Visible).OrderBy(c => c.VisibleIndex);
			foreach (GridColumn gridColumn in columns)
			{
				headersWidths.Add(new[] { gridColumn.FieldName, gridColumn.Caption, gridColumn.Width.ToString() });
			}
			// The icon column has no caption, so it is dropped by field name; if it is absent, the
			// list is left unchanged.
			headersWidths.Remove(headersWidths.FirstOrDefault(r => r[0] == "ImageIndex"));
			return headersWidths;
		}

		public ReportStreamListViewModel(NavigatorReportStreamCriteria criteria, Guid navigatorId,
			PopupMenu contextMenu, TreeListNode focusedNode)
		{
			// Must run first, because the columns changed below are created here.
			InitializeComponent();
			_criteria = criteria;
			_navigatorId = navigatorId;
			_contextMenu = contextMenu;
			_focusedNode = focusedNode;

			// The string indexer looks columns up by field name, which is why "TaxPayerInn" is
			// used and not the column's Name "Inn". Control packages keep the designer layout;
			// every other type also shows TaxPayerName and, for three types, its own extra columns
			// from index 6.
			if (criteria.ItemType != NavigatorItemType.ControlPackage)
			{
				gridView.Columns["TaxPayerName"].VisibleIndex = 5;
				gridView.Columns["TaxPayerName"].Visible = true;

				if (criteria.ItemType == NavigatorItemType.ReportPackageFSS)
				{
					gridView.Columns["SlaveCodeFss"].VisibleIndex = 6;
					gridView.Columns["RegCodeFss"].VisibleIndex = 7;
					gridView.Columns["SlaveCodeFss"].Visible = true;
					gridView.Columns["RegCodeFss"].Visible = true;
				}
				else if (criteria.ItemType == NavigatorItemType.Report1151101)
				{
					gridView.Columns["Giin"].VisibleIndex = 6;
					gridView.Columns["AbonentId"].VisibleIndex = 7;
					gridView.Columns["ApplicantType"].VisibleIndex = 8;
					gridView.Columns["Swift"].VisibleIndex = 9;
					gridView.Columns["Bik"].VisibleIndex = 10;
					gridView.Columns["AbonentIrsName"].VisibleIndex = 11;

					gridView.Columns["Giin"].Visible = true;
					gridView.Columns["AbonentId"].Visible = true;
					gridView.Columns["ApplicantType"].Visible = true;
					gridView.Columns["Swift"].Visible = true;
					gridView.Columns["Bik"].Visible = true;
					gridView.Columns["AbonentIrsName"].Visible = true;
				}
				else if (criteria.ItemType == NavigatorItemType.ReportPackageKSPU)
				{
					gridView.Columns["Okpo"].VisibleIndex = 6;
					gridView.Columns["NonStructAddress"].VisibleIndex = 7;
					gridView.Columns["Email"].VisibleIndex = 8;

					gridView.Columns["Okpo"].Visible = true;
					gridView.Columns["NonStructAddress"].Visible = true;
					gridView.Columns["Email"].Visible = true;
				}

				// The base columns are numbered after the extra columns were placed, so they take
				// the leading positions.
				gridView.Columns["ReportStreamShortName"].VisibleIndex = 0;
				gridView.Columns["TaxPayerInn"].VisibleIndex = 1;
				gridView.Columns["StateAgencyOfficeCode"].VisibleIndex = 2;
				gridView.Columns["Kpp"].VisibleIndex = 3;
				gridView.Columns["Oktmo"].VisibleIndex = 4;
			}
		}

		private void RefreshDataEventHandler(B2NodeChildRefreshEventArgs args)
		{
			// Refresh events for any other item type are ignored.
			if (args.ItemType == NavigatorItemType.ControlPackage)
			{
				RefreshData();
			}
		}

		public void RefreshData()
		{
			// Rebinding can put a different object under the same handle. If the handle stays the
			// same and points to a real row, the focus event is published again so listeners get
			// the new item. For example, handle 3 before and after gives a republish with the
			// fresh item at index 3.
			int focusedIdx = gridView.FocusedRowHandle;
			bindingSource.DataSource = NavigatorReportStreamInfoList.GetList(_criteria);
			if (focusedIdx == gridView.FocusedRowHandle && gridView.FocusedRowHandle >= 0)
			{
				GotFocusHandler(gridView);
			}
			gridView.MakeRowVisible(gridView.FocusedRowHandle);
		}

		private void AllReportPackagesViewModel_Load(object sender, EventArgs e)
		{
			// Initial binding; gridControl_Load depends on this data already being present to
			// restore the position.
			bindingSource.DataSource = NavigatorReportStreamInfoList.GetList(_criteria);
		}

		private void gridView_DoubleClick(object sender, EventArgs e)
		{
			var view = (GridView)sender;
			// Uses the current cursor position, not event arguments, to find the row; headers and
			// empty space publish nothing.
			Point point = view.GridControl.PointToClient(MousePosition);
			GridHitInfo info = view.CalcHitInfo(point);
			if (info.InRow || info.InRowCell)
			{
				string id = view.GetRowCellValue(info.RowHandle, view.Columns[Id.FieldName]).ToString();
				PublishDoubleClickEvent(id);
			}
		}

		private void PublishDoubleClickEvent(string id)
		{
			// Matches by the Id's string form, as read from the hidden Id column. If no item
			// matches, nothing is published.
			NavigatorReportStreamInfo repPac =
				((NavigatorReportStreamInfoList) bindingSource.DataSource).FirstOrDefault(o => o.Id.ToString() == id);
			if (repPac == null) return;

			var eventAggregator = ServiceLocator.Current.GetInstance<EventAggregator>();
			NavigatorReportStreamDoubleClickEvent evt = eventAggregator.GetEvent<NavigatorReportStreamDoubleClickEvent>();
			evt.Publish(new NavigatorReportStreamDoubleClickEventArgs
			{
				Id = Guid.Parse(id),
				Type = repPac.ItemTypeInfo,
				TaxPayerId = repPac.TaxPayerId,
				NavigationId = _criteria.NavigationForwardId,
				NavigatorId = _navigatorId
			});
		}

		private void gridView_KeyDown(object sender, KeyEventArgs e)
		{
			// Enter opens the first selected row, the same way a double-click does; with no
			// selection it does nothing.
			if (e.KeyCode == Keys.Return)
			{
				var view = (GridView)sender;
				int[] selectedRows = view.GetSelectedRows();
				if (selectedRows.Length == 0) return;
				string id = view.GetRowCellValue(selectedRows.First(), view.Columns[Id.FieldName]).ToString();
				PublishDoubleClickEvent(id);
			}
			else if (e.KeyCode == Keys.Back)
			{
				// Backspace publishes the open event for the first item whose type is
				// AllReportStreams, if the list holds one.
				NavigatorReportStreamInfo repPac =
					((NavigatorReportStreamInfoList) bindingSource.DataSource).FirstOrDefault(o => o.ItemTypeInfo == NavigatorItemType.AllReportStreams);
				if (repPac == null) return;

				var eventAggregator = ServiceLocator.Current.GetInstance<EventAggregator>();
				NavigatorReportStreamDoubleClickEvent evt = eventAggregator.GetEvent<NavigatorReportStreamDoubleClickEvent>();
				evt.Publish(new NavigatorReportStreamDoubleClickEventArgs
				{
					Id = repPac.Id,
					Type = repPac.ItemTypeInfo,
					TaxPayerId = repPac.TaxPayerId,
					NavigationId = _criteria.NavigationForwardId,
					NavigatorId = _navigatorId
				});
			}
			else if (e.KeyCode == Keys.Tab)
			{
				// Marks Tab as handled so the grid does not move between cells, then lets the
				// navigator decide where focus goes.
				e.Handled = true;
				var eventAggregator = ServiceLocator.Current.GetInstance<EventAggregator>();
				NavigatorListKeyDownEvent evt = eventAggregator.GetEvent<NavigatorListKeyDownEvent>();
				evt.Publish(new NavigatorListKeyDownEventArgs { KeyCode = Keys.Tab, NavigatorId = _navigatorId });
			}
		}

		private void gridControl_Load(object sender, EventArgs e)
		{
			// Restores the target row only when data exists. The back-navigation target is applied
			// after the restore position, so it wins when both are found.
			if (bindingSource.Count != 0)
			{
				if (_criteria.RestorePositionId != Guid.Empty)
				{
					int idx = ((NavigatorReportStreamInfoList) bindingSource.DataSource).FindIndex(
						i => i.Id == _criteria.RestorePositionId);
					if (idx >= 0)
					{
						SetFocusedRowHandle(idx);
						gridControl.Focus();
					}
				}
				if (_criteria.IsBackNavigation && _criteria.NavigationBackId != Guid.Empty)
				{
					int idx = ((NavigatorReportStreamInfoList)bindingSource.DataSource).FindIndex(
						i => i.Id == _criteria.NavigationBackId);
					if (idx >= 0)
					{
						SetFocusedRowHandle(idx);
						gridView.Focus();
					}
				}
				if (_criteria.IsNeedFocusedOnGrid)
				{
					gridControl.Focus();
				}
			}
		}

		private void gridView_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
		{
		}

		private void GotFocusHandler(object sender)
		{
			var view = (GridView) sender;

			// The focused handle is converted to a data source index and checked against the
			// current list, because the list may have just been replaced.
			int focusedDataSourceRowIndex = view.GetFocusedDataSourceRowIndex();
			var rs = (NavigatorReportStreamInfoList) bindingSource.DataSource;
			if (focusedDataSourceRowIndex < 0 || rs == null || focusedDataSourceRowIndex >= rs.Count)
			{
				return;
			}
			NavigatorReportStreamInfo focusedRs = rs[focusedDataSourceRowIndex];
			if (focusedRs == null)
			{
				return;
			}

			var eventAggregator = ServiceLocator.Current.GetInstance<EventAggregator>();
			NavigatorDetailsFocusedRowChangeEvent evt = eventAggregator.GetEvent<NavigatorDetailsFocusedRowChangeEvent>();
			var comArgs = new NavigatorDetailsFocusedRowChangeEventArgs();
			comArgs.FocusedItem = focusedRs;
			comArgs.NavigatorId = _navigatorId;
			// Every selected row is sent along with the focused item, so multi-selection reaches
			// listeners.
			comArgs.SelectedRS =
				gridView.GetSelectedRows().Select(x => (NavigatorReportStreamInfo)gridView.GetRow(x)).ToList();
			evt.Publish(comArgs);
		}

		private void gridView_GotFocus(object sender, EventArgs e)
		{
			// Skipped while the left button is down; MouseUp publishes that case so the event is
			// not raised twice.
			if ((MouseButtons & MouseButtons.Left) == 0)
			{
				GotFocusHandler(sender);
			}
		}

		private void gridView_PopupMenuShowing(object sender, PopupMenuShowingEventArgs e)
		{
		}

		private void gridView_RowCellStyle(object sender, RowCellStyleEventArgs e)
		{
			var view = sender as GridView;

			// "Archived" is a data field without a grid column. The cast needs the value to be a
			// non-null bool.
			bool archived = (bool)view.GetRowCellValue(e.RowHandle, "Archived");
			if (archived)
			{
				e.Appearance.ForeColor = B2Color.Dim;
			}
		}

		private void gridView_MouseDown(object sender, MouseEventArgs e)
		{
			var view = sender as GridView;
			// Saves the press point; MouseMove compares against it to detect a drag.
			if (view != null)
				_hitInfo = view.CalcHitInfo(new Point(e.X, e.Y));
		}

		private void gridView_MouseMove(object sender, MouseEventArgs e)
		{
			var view = sender as GridView;
			if (e.Button == MouseButtons.Left && _hitInfo != null)
			{
				// A drag begins only once the pointer leaves a DragSize rectangle centred on the
				// press point. With a 4x4 size and a press at (100,50), the rectangle spans
				// (98,48) to (102,52).
				Size dragSize = SystemInformation.DragSize;
				var dragRect = new Rectangle(
					new Point(_hitInfo.HitPoint.X - dragSize.Width/2,
					          _hitInfo.HitPoint.Y - dragSize.Height/2),
					dragSize);

				if (!dragRect.Contains(new Point(e.X, e.Y)) && _hitInfo.RowInfo != null)
				{
					var row = (NavigatorReportStreamInfo) _hitInfo.RowInfo.RowKey;
					// The drag carries the tree node whose "ID" equals the row's Id, not the row
					// itself. Without such a node, no drag starts.
					TreeListNode node = _focusedNode.Nodes.FirstOrDefault(f => (Guid) f["ID"] == row.Id);
					if (view != null && node != null)
					{
						view.GridControl.DoDragDrop(node, DragDropEffects.Move);
					}
					// Cleared so each press starts at most one drag; the mouse event is marked
					// handled.
					_hitInfo = null;
					DevExpress.Utils.DXMouseEventArgs.GetMouseArgs(e).Handled = true;
				}
			}
		}

		public void SubscibeToEvents()
		{
			var eventAggregator = ServiceLocator.Current.GetInstance<EventAggregator>();
			B2NodeChildRefreshEvent b2NodeRefresh = eventAggregator.GetEvent<B2NodeChildRefreshEvent>();
			// Passes a method group, so UnsubscribeFromEvents can detach the same handler.
			b2NodeRefresh.Subscribe(RefreshDataEventHandler);
		}

		public void UnsubscribeFromEvents()
		{
			var eventAggregator = ServiceLocator.Current.GetInstance<EventAggregator>();
			B2NodeChildRefreshEvent b2NodeRefresh = eventAggregator.GetEvent<B2NodeChildRefreshEvent>();
			b2NodeRefresh.Unsubscribe(RefreshDataEventHandler);
		}

		private void gridView_MouseUp(object sender, MouseEventArgs e)
		{
			if (e.Button == MouseButtons.Left)
			{
				// A left click publishes the focused row; ShowPopupMenu acts only on the right
				// button.
				GotFocusHandler(sender);
			}
			ShowPopupMenu(e, gridView);
		}

		private void ShowPopupMenu(MouseEventArgs e, GridView view)
		{
			if (e.Button == MouseButtons.Right)
			{
				// The grid takes focus before the hit test and before the menu opens.
				if (!gridControl.Focused)
				{
					gridControl.Focus();
				}
				GridHitInfo hi = view.CalcHitInfo(new Point(e.X, e.Y));
				if (hi.InRow || hi.HitTest == GridHitTest.Column)
				{
					// The menu appears on a row (its cells and indicator) or a column header, and on a row
					// only when the click lies within the row's data width.
					if ((hi.RowInfo != null && e.X <= hi.RowInfo.DataBounds.X + hi.RowInfo.DataBounds.Width) ||
					    hi.RowInfo == null)
					{
						_contextMenu.ShowPopup(MousePosition);
					}
				}
			}
		}

		public void SetFocusOnControl(Guid objId)
		{
			// An empty Guid skips the row search and only focuses the grid; an id not in the list
			// leaves the focused row unchanged.
			if (gridControl == null || gridView == null) return;

			if (objId != Guid.Empty)
			{
				int idx = ((NavigatorReportStreamInfoList)bindingSource.DataSource).FindIndex(i => i.Id == objId);
				if (idx >= 0)
				{
					SetFocusedRowHandle(idx);
				}
			}
			if (!gridControl.Focused)
			{
				gridControl.Focus();
			}
		}

		private void SetFocusedRowHandle(int idx)
		{
			// Forces the grid to initialize so row handles exist even before it has loaded.
			// GetRowHandle turns a data source index into a grid handle.
			if (!gridControl.IsLoaded) gridControl.ForceInitialize();
			gridView.FocusedRowHandle = gridView.GetRowHandle(idx);
			gridView.MakeRowVisible(gridView.FocusedRowHandle);
		}

		private void gridView_SelectionChanged(object sender, DevExpress.Data.SelectionChangedEventArgs e)
		{
			// Each selection change publishes the focused item again, along with the new
			// selection.
			GotFocusHandler(sender);
		}
	}
}
