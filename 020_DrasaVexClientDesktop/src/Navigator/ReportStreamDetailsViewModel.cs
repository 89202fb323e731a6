/*
 * Shows report stream detail rows in a read-only DevExpress grid, filled from
 * NavigatorReportStreamDetailsInfoList.GetList(_criteria) when the control loads and again when a
 * matching refresh event arrives. User actions (double-click, Enter, Backspace, Tab, focus
 * changes, right-click and drag) become Prism EventAggregator publications tagged with
 * _navigatorId, with the aggregator resolved through the service locator on each call.
 * SubscibeToEvents and UnsubscribeFromEvents should be called as a pair so refresh events reach
 * the control only while it is in use. Mouse down stores a hit point that mouse move uses to start
 * dragging the matching child of the tree node passed in.
 */
namespace DrasaVex.Client.Desktop.Navigator
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Drawing;
    using System.Linq;
    using System.Windows.Forms;
    using DevExpress.XtraBars;
    using DevExpress.XtraEditors;
    using DevExpress.XtraGrid.Columns;
    using DevExpress.XtraGrid.Views.Grid;
    using DevExpress.XtraGrid.Views.Grid.ViewInfo;
    using Events;
    using Main.Controller.Event;
    using DrasaVex.Domain;
    using DrasaVex.Domain.Enums;
    using DrasaVex.Domain.NavigatorReportStreamDetails.Criteria;
    using DrasaVex.Domain.NavigatorReportStreamDetails.Info;
    using DrasaVex.CoreLib;
    using Prism.Events;
    using Properties;
    using DevExpress.XtraTreeList.Nodes;


    public partial class ReportStreamDetailsViewModel : XtraUserControl, INavEventSubscriber, INavDetailsViewModel
    {
        /// <summary>
        /// Set on every event this control publishes so subscribers can tell which navigator sent
        /// it.
        /// </summary>
        private readonly Guid _navigatorId;
        /// <summary>
        /// Supplies the query for RefreshData, the back-navigation target and focus flag read in
        /// gridControl_Load, and the NavigationForwardId placed in published events.
        /// </summary>
        private readonly NavigatorReportStreamDetailsCriteria _criteria;
        private readonly PopupMenu _contextMenu;
        /// <summary>
        /// Parent tree node whose child nodes are searched by ID when a row drag starts.
        /// </summary>
        private readonly TreeListNode _focusedNode;
        /// <summary>
        /// Set on mouse down and cleared once a drag starts; null means no drag is pending.
        /// </summary>
        private GridHitInfo _hitInfo;

        #region Grid and columns settings

        /// <summary>
        /// Builds FieldName, Caption, Width triples for visible columns in display order. With the
        /// designer settings this gives PeriodAlias, DocumnetsInProgress, DocumentsReady and
        /// DocumentsSent; Id and PeriodIndex are not visible, so they are left out.
        /// </summary>
        public List<string[]> GetList()
        {
            var listColumn = new List<string[]>();
            foreach (GridColumn column in gridView.Columns.Where(c => c.Visible).OrderBy(c => c.VisibleIndex))
            {
                listColumn.Add(new[] { column.FieldName, column.Caption, column.Width.ToString() });
            }

            // Drops the icon column; if it is hidden, FirstOrDefault gives null and List.Remove
            // simply returns false.
            listColumn.Remove(listColumn.FirstOrDefault(r => r[0] == "ImageIndex"));

            return listColumn;
        }


        /// <summary>
        /// DataSource is replaced on every RefreshData, so callers should read it through this
        /// property after a refresh instead of keeping the old list.
        /// </summary>
        public BindingSource Bs
        {
            get { return bindingSource; }
        }

        #endregion

        #region  Construction

        /// <summary>
        /// Конструктор
        /// </summary>
        /// <param name="criteria">Критерии навигатора</param>
        /// <param name="navigatorId">Id навигатора</param>
        /// <param name="contextMenu">Контекстное меню</param>
        public ReportStreamDetailsViewModel(NavigatorReportStreamDetailsCriteria criteria, Guid navigatorId, PopupMenu contextMenu, TreeListNode focusedNode)
        {
            // Creates the grid and binding source and wires the handlers, including the Load
            // handler that performs the first data load.
            InitializeComponent();

            _criteria = criteria;
            _navigatorId = navigatorId;
            _contextMenu = contextMenu;
            _focusedNode = focusedNode;
        }


        #endregion

        #region    Detail view model interface

        /// <summary>
        /// Установить фокус на заданное представление
        /// </summary>
        /// <param name="id">id представления</param>
        public void SetFocusOnControl(Guid id)
        {
        }

        /// <summary>
        /// Обновление
        /// </summary>
        public void RefreshData()
        {
            // Replaces the whole list. The handlers below cast DataSource to
            // NavigatorReportStreamDetailsInfoList, so that type must be kept here.
            bindingSource.DataSource = NavigatorReportStreamDetailsInfoList.GetList(_criteria);
        }

        /// <summary>
        /// Обработчик события обновления данных
        /// </summary>
        /// <param name="args">Аргументы</param>
        private void RefreshDataEventHandler(B2NodeChildRefreshEventArgs args)
        {
            // Only changes to these item types reload the list; any other type is ignored.
            if (args.ItemType == NavigatorItemType.Documents
                || args.ItemType == NavigatorItemType.LogicCheckReport || args.ItemType == NavigatorItemType.ReportActionUpdate || args.ItemType == NavigatorItemType.Signature || args.ItemType == NavigatorItemType.Reason || args.ItemType == NavigatorItemType.Recipient || args.ItemType == NavigatorItemType.Sender || args.ItemType == NavigatorItemType.ConfirmationRec)
            {
                RefreshData();
            }

        }

        #endregion

        #region  Logic

        /// <summary>
        /// Управление фокусом ввода
        /// </summary>
        private void gridControl_Load(object sender, EventArgs e)
        {
            // With no rows there is nothing to focus, so both focus steps are skipped.
            if (bindingSource.Count != 0)
            {
                if (_criteria.IsBackNavigation && _criteria.NavigationBackId != Guid.Empty)
                {
                    var reportStreamDetailsInfo = (NavigatorReportStreamDetailsInfoList)bindingSource.DataSource;

                    // The row must match both Id and PeriodIndex, the same pair used to find rows
                    // in PublishDoubleClickEvent; FindIndex returns -1 when nothing matches.
                    var rowIdex = reportStreamDetailsInfo.FindIndex(i => i.Id == _criteria.NavigationBackId && i.PeriodIndex == Convert.ToInt32(_criteria.PeriodIndex));

                    if (rowIdex >= 0)
                    {
                        // rowIdex is a position in the list, and SetFocusedRowHandle converts it
                        // to a grid row handle.
                        SetFocusedRowHandle(rowIdex);
                        gridView.Focus();
                    }
                }

                // Applied separately from back navigation, so the grid can take focus even when no
                // row is restored.
                if (_criteria.IsNeedFocusedOnGrid)
                {
                    gridControl.Focus();
                }
            }
        }

        /// <summary>
        /// Обработка события двойного нажатия кнопки мыши в гриде
        /// </summary>
        private void gridView_DoubleClick(object sender, EventArgs e)
        {
            var gridView = (GridView)sender;
            // DoubleClick carries no coordinates, so the current cursor position is hit-tested
            // instead.
            var pt = gridView.GridControl.PointToClient(MousePosition);
            var hi = gridView.CalcHitInfo(pt);

            if (hi.InRow || hi.InRowCell)
            {                
                // Id and PeriodIndex come from hidden columns; they are in the view's Columns
                // collection, so lookup by name still works.
                var id = gridView.GetRowCellValue(hi.RowHandle, gridView.Columns["Id"]).ToString();
                var periodIndex = Convert.ToInt32(gridView.GetRowCellValue(hi.RowHandle, gridView.Columns["PeriodIndex"]));
                PublishDoubleClickEvent(id, periodIndex);
            }
        }

        /// <summary>
        /// Публикация события для навигации
        /// </summary>
        /// <param name="id">Id выбранной записи</param>
        /// <param name="periodIndex">Период отрчетности</param>
        private void PublishDoubleClickEvent(string id, int periodIndex)
        {
            
            // Finds the row object again by comparing ids as strings together with the period. If
            // the list no longer holds it, nothing is published.
            var focusedReportStreamDetailsInfo = ((NavigatorReportStreamDetailsInfoList)bindingSource.DataSource).FirstOrDefault(o => o.Id.ToString() == id && o.PeriodIndex == periodIndex);
            
            if (focusedReportStreamDetailsInfo == null)   {
                return;
            }

            var eventAggregator = CommonServiceLocator.ServiceLocator.Current.GetInstance<EventAggregator>();
            var doubleClickEvent = eventAggregator.GetEvent<NavigatorReportStreamDetailsDoubleClickEvent>();
            // The string id is parsed back to a Guid, and Tag carries the row's period index.
            doubleClickEvent.Publish(new NavigatorReportStreamDetailsDoubleClickEventArgs
            {
                Id = Guid.Parse(id),
                Type = focusedReportStreamDetailsInfo.ItemType,
                ReportStreamId = focusedReportStreamDetailsInfo.ReportStreamId,
                Tag = focusedReportStreamDetailsInfo.PeriodIndex,
                NavigationId = _criteria.NavigationForwardId,
                NavigatorId = _navigatorId
            });
        }
        
        /// <summary>
        /// Enter acts like a double-click on the first selected row, Backspace publishes the same
        /// navigation event for a ReportPart row, and Tab is passed on to the navigator.
        /// </summary>
        private void gridView_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                var gridView = (GridView)sender;
                // With no selected row there is nothing to open.
                if (gridView.GetSelectedRows().Length == 0)
                    return;

                var id = gridView.GetRowCellValue(gridView.GetSelectedRows().First(), gridView.Columns["Id"]).ToString();
                var periodIndex = Convert.ToInt32(gridView.GetRowCellValue(gridView.GetSelectedRows().First(), gridView.Columns["PeriodIndex"]));
                PublishDoubleClickEvent(id, periodIndex);
            }
            else
            {
                if (e.KeyCode == Keys.Back)
                {
                    // Takes the first ReportPart item anywhere in the list, not the focused row,
                    // as the navigation target.
                    var focusedReportStreamDetailsInfo = ((NavigatorReportStreamDetailsInfoList)bindingSource.DataSource).FirstOrDefault(o => o.ItemType == NavigatorItemType.ReportPart);

                    if (focusedReportStreamDetailsInfo == null) 
                        return;

                    var eventAggregator = CommonServiceLocator.ServiceLocator.Current.GetInstance<EventAggregator>();
                    var doubleClickEvent = eventAggregator.GetEvent<NavigatorReportStreamDetailsDoubleClickEvent>();
                    doubleClickEvent.Publish(new NavigatorReportStreamDetailsDoubleClickEventArgs
                    {
                        Id = focusedReportStreamDetailsInfo.Id,
                        Type = focusedReportStreamDetailsInfo.ItemType,
                        ReportStreamId = focusedReportStreamDetailsInfo.ReportStreamId,
                        Tag = focusedReportStreamDetailsInfo.PeriodIndex,
                        NavigationId = _criteria.NavigationForwardId,
                        NavigatorId = _navigatorId
                    });
                }
                else if (e.KeyCode == Keys.Tab)
                {                    
                    // Marked handled so the grid does not process Tab itself; the navigator moves
                    // focus when it receives the published key.
                    e.Handled = true;

                    var eventAggregator = CommonServiceLocator.ServiceLocator.Current.GetInstance<EventAggregator>();
                    var keyDownEvent = eventAggregator.GetEvent<NavigatorListKeyDownEvent>();
                    keyDownEvent.Publish(new NavigatorListKeyDownEventArgs{KeyCode = Keys.Tab, NavigatorId = _navigatorId});
                }
            }
        }

        private void ReportStreamDetailsViewModel_Load(object sender, EventArgs e)
        {
            RefreshData();
        }

        /// <summary>
        /// Сообщение об изменении фокусируемой ячейки
        /// </summary>
        private void gridView_FocusedRowChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e)
        {
            GotFocusHandler(sender);
        }

        /// <summary>
        /// Обработчик события при фокусировании ячейки, публикуем событие об изменении текущей записи
        /// </summary>
        /// <param name="sender"></param>
        private void GotFocusHandler(object sender)
        {
            var gridView = (GridView)sender;

            // Turns the focused row into a list index; it is negative when no data row is focused,
            // and nothing is published then.
            var index = gridView.GetFocusedDataSourceRowIndex();
            if (index < 0)
            {
                return;
            }

            // Indexes the current DataSource list directly, so the index must refer to that same
            // list.
            var row = ((NavigatorReportStreamDetailsInfoList)bindingSource.DataSource)[index];
            if (row == null)
            {
                return;
            }

            var eventAggregator = CommonServiceLocator.ServiceLocator.Current.GetInstance<EventAggregator>();
            var doubleClickEvent = eventAggregator.GetEvent<NavigatorDetailsFocusedRowChangeEvent>();
            doubleClickEvent.Publish(new NavigatorDetailsFocusedRowChangeEventArgs
            {
                FocusedItem = row,
                NavigatorId = _navigatorId
            });
        }

        /// <summary>
        /// Сообщение о получении фокуса для ячейки грида 
        /// </summary>        
        private void gridView_GotFocus(object sender, EventArgs e)
        {
            // When focus arrives through a left click, this call is skipped and gridView_MouseUp
            // publishes the row instead.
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
            var view = sender as GridView;

            if (view != null)
            {
                // Records where the button was pressed; gridView_MouseMove measures drag distance
                // from this point.
                _hitInfo = view.CalcHitInfo(new Point(e.X, e.Y));
            }
        }

        private void gridView_MouseMove(object sender, MouseEventArgs e)
        {
            var view = sender as GridView;

            if (e.Button == MouseButtons.Left && _hitInfo != null)
            {
                var dragSize = SystemInformation.DragSize;

                // A rectangle the size of the system drag size, centred on the press point.
                // Example: DragSize 4x4 and a press at (100,50) give a rectangle at (98,48) of
                // size 4x4; moving to (103,50) falls outside it, so a drag starts.
                var dragRect = new Rectangle(
                    new Point(_hitInfo.HitPoint.X - dragSize.Width / 2, _hitInfo.HitPoint.Y - dragSize.Height / 2),
                    dragSize);

                if (!dragRect.Contains(new Point(e.X, e.Y)) && _hitInfo.RowInfo != null)
                {
                    var row = (NavigatorReportStreamDetailsInfo)_hitInfo.RowInfo.RowKey;
                    // The tree node is found by matching its "ID" value to the row's Id; if none
                    // matches, no drag starts, but the hit info is still cleared.
                    var node = _focusedNode.Nodes.FirstOrDefault(f => (Guid)f["ID"] == row.Id);

                    if (view != null && node != null)
                    {
                        view.GridControl.DoDragDrop(node, DragDropEffects.Move);
                    }

                    // Clearing the hit info allows only one drag attempt per press, and marking
                    // the mouse event handled keeps the grid from processing this move as well.
                    _hitInfo = null;
                    DevExpress.Utils.DXMouseEventArgs.GetMouseArgs(e).Handled = true;
                }
            }
        }

        /// <summary>
        /// Subscribes RefreshDataEventHandler; UnsubscribeFromEvents removes the same handler.
        /// </summary>
        public void SubscibeToEvents()
        {
            var eventAggregator = CommonServiceLocator.ServiceLocator.Current.GetInstance<EventAggregator>();
            var reportContentPftModelTextChangedEvent = eventAggregator.GetEvent<B2NodeChildRefreshEvent>();
            reportContentPftModelTextChangedEvent.Subscribe(RefreshDataEventHandler);
        }

        public void UnsubscribeFromEvents()
        {
            var eventAggregator = CommonServiceLocator.ServiceLocator.Current.GetInstance<EventAggregator>();
            var reportContentPftModelTextChangedEvent = eventAggregator.GetEvent<B2NodeChildRefreshEvent>();
            reportContentPftModelTextChangedEvent.Unsubscribe(RefreshDataEventHandler);
        }

        private void gridView_MouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                GotFocusHandler(sender);
            }

            // Runs for every button; ShowPopupMenu acts only on the right button.
            ShowPopupMenu(e, this.gridView);
        }

        /// <summary>
        /// Отображение контекстного меню 
        /// </summary>
        /// <param name="e">Параметры</param>
        /// <param name="view">Отображение</param>
        private void ShowPopupMenu(MouseEventArgs e, GridView view)
        {
            if (e.Button == MouseButtons.Right)
            {
                // Focuses the grid before the menu opens.
                if (!gridControl.Focused)
                {
                    gridControl.Focus();
                }

                var hitInfo = view.CalcHitInfo(new Point(e.X, e.Y));
                if (hitInfo.HitTest == GridHitTest.Row ||
                    hitInfo.HitTest == GridHitTest.RowCell)
                {
                    // Shows the menu only when the click is within the row's data area
                    // horizontally, or when no row info is available. Example: with DataBounds X 0
                    // and width 400, a click at X 450 shows no menu.
                    if (hitInfo.RowInfo != null && e.X <= hitInfo.RowInfo.DataBounds.X + hitInfo.RowInfo.DataBounds.Width ||
                        hitInfo.RowInfo == null)
                    {
                        _contextMenu.ShowPopup(MousePosition);
                    }
                }
            }
        }

        private void SetFocusedRowHandle(int idx)
        {
            // Initializes a grid that has not loaded yet, so GetRowHandle can map the list index
            // to a row handle.
            if (!gridControl.IsLoaded)
            {
                gridControl.ForceInitialize();
            }
            gridView.FocusedRowHandle = gridView.GetRowHandle(idx);
            // Scrolls the newly focused row into view.
            gridView.MakeRowVisible(gridView.FocusedRowHandle);
        }


        #endregion
    }
}
