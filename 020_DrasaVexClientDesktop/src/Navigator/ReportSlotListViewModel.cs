/*
 * Shows the report slots that a navigator criteria returns as a read-only grid, and turns grid
 * activity into application events. On creation the control stores the criteria, the navigator id
 * and the context menu, and loads the report stream and taxpayer that some cell texts depend on.
 * The list is fetched on Load and again through RefreshDataInt, then bound through bindingSource.
 * Every handler that reads rows casts bindingSource.DataSource to NavigatorReportSlotInfoList.
 * Focus, selection, double-click, Enter, Backspace and Tab are published through the Prism
 * EventAggregator, each carrying _navigatorId. SubscibeToEvents and UnsubscribeFromEvents attach
 * and detach refresh and favourite handlers as a pair.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using Csla;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using CommonServiceLocator;
using DrasaVex.Client.Desktop.Events;
using DrasaVex.Client.Main.Controller.Event;
using DrasaVex.Core;
using DrasaVex.Domain.Enums;
using DrasaVex.Domain.NavigatorReportSlot.Criteria;
using DrasaVex.Domain.NavigatorReportSlot.Info;
using DrasaVex.Domain.ReportStream.Info;
using DrasaVex.Domain.TaxPayer.Info;
using DrasaVex.Domain.Workflow.Info;
using DrasaVex.Core.Utils;
using Prism.Events;
using DrasaVex.Domain.DocForm.Info;
using DevExpress.XtraLayout.Helpers;
using System.Windows.Forms;
using DrasaVex.Client.Desktop.Module.Interface.LocalSettings;

namespace DrasaVex.Client.Desktop.Navigator
{
    public partial class ReportSlotListViewModel : XtraUserControl, INavEventSubscriber, INavDetailsViewModel
    {
        /// <summary>
        /// Put into every published event so that listeners can tell which navigator the grid
        /// belongs to.
        /// </summary>
        private readonly Guid _navigatorId;
        /// <summary>
        /// Held for the control's whole life and changed in place: RefreshDataInt writes a new sort
        /// type into it, so later loads keep that sort.
        /// </summary>
        private readonly NavigatorReportSlotByPeriodCriteria _criteria;
        public BindingSource Bs
        {
            get { return bindingSource; }
        }

        /// <summary>
        /// Returns null when the data source is not a NavigatorReportSlotInfoList or when no row
        /// has this DocumentId; if several rows match, the first one is returned.
        /// </summary>
        public NavigatorReportSlotInfo GetReportSlotByDocId(Guid docId)
        {
            var list = bindingSource.DataSource as NavigatorReportSlotInfoList;
            return list?.FirstOrDefault(i => i.DocumentId == docId);
        }
        
        /// <summary>
        /// Describes the visible columns in their on-screen order, each as {FieldName, Caption,
        /// Width}. For example, ImageIndex at visible index 0 and ReportSlotName at 1 with width
        /// 400 give a list whose first entry is {"ReportSlotName", caption, "400"}.
        /// </summary>
        public List<String[]> GetList()
        {
            var result = new List<String[]>();
            foreach (var column in gridView.Columns.Where(c => c.Visible).OrderBy(c => c.VisibleIndex))
            {
                result.Add(new String[] {column.FieldName, column.Caption, column.Width.ToString()});
            }
            // The icon column is dropped from the result; when it is hidden, FirstOrDefault
            // returns null and Remove leaves the list unchanged.
            result.Remove(result.FirstOrDefault(r => r[0] == "ImageIndex"));
            return result;
        }

        public ReportSlotListViewModel(NavigatorReportSlotByPeriodCriteria criteria, Guid navigatorId, PopupMenu contextMenu)
        {
            // Must run first, because the lines below use the columns it creates.
            InitializeComponent();

            // The form template number column is shown only in debug mode, whatever its Visible
            // setting in the designer.
            gridView.Columns["DocFormNum"].Visible = B2LocalContext.IsDebug;
            gridView.CustomUnboundColumnData += GridViewOnCustomUnboundColumnData;
            _criteria = criteria;
            _navigatorId = navigatorId;
            _contextMenu = contextMenu;

            // The report stream and its taxpayer are fetched once here. _isIP and _tp drive the
            // HeadSign display text, so a later change of taxpayer is not picked up until the
            // control is rebuilt.
            _rs = ReportStreamInfo.GetReportStream(criteria.ReportStreamId);
            _tp = DataPortal.Fetch<TaxPayerInfo>(_rs.TaxPayerId);
            _isIP = _tp.Type == TaxPayerTypeEnum.Individual;

            // Management and Archive lists have no delivery date column.
            if((_criteria.NavItemType == NavigatorItemType.Management) || (_criteria.NavItemType == NavigatorItemType.Archive))
            {
                colDeliveryDate.Visible = false;
            }

            // Restores the saved width of the form name column; gridView_ColumnWidthChanged writes
            // it back.
            ReportSlotName.Width = LocalSettings.Instance.NavigatorReportSlotNameWidth;
        }

        /// <summary>
        /// Supplies the unbound HashValue column by joining the string forms of the hash codes of
        /// the slot name, instance number and correction number. RefreshDataInt uses this key to
        /// find the same row again after a re-sorted reload; it is compared only within the running
        /// process.
        /// </summary>
        void GridViewOnCustomUnboundColumnData(object sender, CustomColumnDataEventArgs e)
        {
            if (e.IsGetData)
            {
                var row = e.Row as NavigatorReportSlotInfo;
                if (row != null)
                {
                    e.Value = row.ReportSlotName.GetHashCode().ToString() + row.InstanceNumber.GetHashCode().ToString() + row.CorrectionNumber.GetHashCode().ToString();
                }
                    
            }    
        }


        /// <summary>
        /// Document id received from the favourites event; gridControl_Load focuses it, and the
        /// public SetFocusOnDocument overload borrows it for a moment.
        /// </summary>
        private Guid? _documentId;

        /// <summary>
        /// Reloads the list and restores a focused row. With docId given, the row with that
        /// DocumentId gets focus. With only sort given, the row whose HashValue matches the focus
        /// before the reload gets it back. With neither, the grid keeps whatever focus handle it
        /// has after rebinding. In every case the focused row is scrolled into view and the focus
        /// event is published again.
        /// </summary>
        public void RefreshDataInt(Guid docId = default(Guid), NavigatorSlotSortTypeEnum? sort = default(NavigatorSlotSortTypeEnum?))
        {
            var tmp = gridView.FocusedRowHandle;
            String curHashValue = null;
            // The hash is read before rebinding, because after the new data source is set the old
            // row handle may point to another row.
            if ((gridView.FocusedRowHandle != int.MinValue) && (gridView.FocusedRowHandle >= 0) && (hashValueColumn != null))
            {
                var val = gridView.GetRowCellValue(tmp, hashValueColumn);
                if (val != null)
                {
                    curHashValue = val.ToString();
                }
            }


            // Writing the sort into the shared criteria makes it last for later refreshes and for
            // the Load fetch.
            if (sort.HasValue)
                _criteria.SortType = sort.Value;
            var value = NavigatorReportSlotInfoList.GetList(_criteria);
            bindingSource.DataSource = value;

            if(docId == default(Guid))
            {
                if (sort.HasValue)
                {
                    if (!string.IsNullOrWhiteSpace(curHashValue))
                    {
                        var locateResult = gridView.LocateByValue(hashValueColumn.FieldName, curHashValue);
                        if (locateResult >= 0)
                        {
                            gridView.FocusedRowHandle = locateResult;
                        }
                    }
                }
            }
            else
            {
                // FindIndex gives a list index, and GetRowHandle turns it into the grid's row
                // handle; when nothing matches, focus is left as it is.
                var index = value.FindIndex(o => o.DocumentId == docId);
                if(index >= 0)
                {
                    gridView.FocusedRowHandle = gridView.GetRowHandle(index);
                }
            }

            // GotFocusHandler is called with the view rather than a sender, so listeners learn
            // about the new focus even when the grid itself does not have keyboard focus.
            gridView.MakeRowVisible(gridView.FocusedRowHandle);
            GotFocusHandler(gridView);
        }

        /// <summary>
        /// Fetches the list with the criteria as they stand when the control loads;
        /// gridControl_Load then reads this list.
        /// </summary>
        private void ReportSlotListViewModel_Load(object sender, EventArgs e)
        {
            bindingSource.DataSource = NavigatorReportSlotInfoList.GetList(_criteria);
        }


        /// <summary>
        /// MousePosition is in screen coordinates, so it is converted to the grid control's client
        /// coordinates before the hit test. Double-clicks on headers or empty space do nothing.
        /// </summary>
        private void gridView_DoubleClick(object sender, EventArgs e)
        {
            var view = (GridView)sender;
            var pt = ((Control)view.GridControl).PointToClient(MousePosition);
            var info = view.CalcHitInfo(pt);
            if (info.InRow || info.InRowCell)
            {
                // The Id cell value is passed on as text, and PublishDoubleClickEvent matches it
                // by comparing it with each item's Id.ToString().
                var id = view.GetRowCellValue(info.RowHandle, view.Columns["Id"]).ToString();
                PublishDoubleClickEvent(id);
            }
        }

        /// <summary>
        /// Only refresh requests for report slot items reload this list; requests for other item
        /// types are ignored.
        /// </summary>
        private void NavigatorDetailsRefreshEventHandler(B2NodeChildRefreshEventArgs args)
        {
            if(args.ItemType == NavigatorItemType.ReportSlot)
            {
                RefreshData();
            }
        }

        /// <summary>
        /// Looks up the row whose Id text equals id and publishes a double-click event for it; an
        /// unknown id publishes nothing. FolderName is chosen by item type: a folder sends its own
        /// name, a back-navigation row sends the criteria's back folder, a Rosstat node sends
        /// "Rosstat", and any other row sends null.
        /// </summary>
        private void PublishDoubleClickEvent(string id)
        {
            var item = ((NavigatorReportSlotInfoList)bindingSource.DataSource).FirstOrDefault(o => o.Id.ToString() == id);
            if (item == null)
            {
                return;
            }

            var eventAggregator = ServiceLocator.Current.GetInstance<EventAggregator>();
            var navReportSlotDoubleClickEvent = eventAggregator.GetEvent<NavigatorReportSlotDoubleClickEvent>();

            var args = new NavigatorReportSlotDoubleClickEventArgs
            {
                ReportSlot = item,
                NavigationId = _criteria.NavigationForwardId,
                NavigatorId = _navigatorId,
            };
            if (item.ItemType == NavigatorItemType.Folder)
            {
                args.FolderName = item.ReportSlotName;
            }
            else if (item.ItemType == NavigatorItemType.BackNavigationFolder)
            {
                args.FolderName = _criteria.NavigationBackFolder;
            }
            else if (item.ItemType == NavigatorItemType.RosstatReports)
            {
                args.FolderName = "Rosstat";
            }
            else
            {
                args.FolderName = null;
            }

            navReportSlotDoubleClickEvent.Publish(args);
        }

        private void gridView_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
        {
        }

        /// <summary>
        /// Publishes the focused row together with every selected row. A negative data source
        /// index, meaning no row or a non-data row is focused, publishes nothing.
        /// </summary>
        private void GotFocusHandler(object sender)
        {
            var view = (GridView)sender;
            var boundRowIndex = view.GetFocusedDataSourceRowIndex();
            if (boundRowIndex < 0)
            {
                return;
            }

            // The data source row index is used, so the lookup is correct even when the grid's
            // visual order differs from the list order.
            var item = ((NavigatorReportSlotInfoList)bindingSource.DataSource)[boundRowIndex];
            if (item == null)
            {
                return;
            }

            var eventAggregator = ServiceLocator.Current.GetInstance<EventAggregator>();
            var NavigatorDetailsFocusedRowChangeEvent = eventAggregator.GetEvent<NavigatorDetailsFocusedRowChangeEvent>();
            // Each selected row handle is turned back into its NavigatorReportSlotInfo, so
            // SelectedItems follows the grid's selection order.
            NavigatorDetailsFocusedRowChangeEvent.Publish(new NavigatorDetailsFocusedRowChangeEventArgs { FocusedItem = item, NavigatorId = _navigatorId, SelectedItems = gridView.GetSelectedRows().Select(x => (NavigatorReportSlotInfo)gridView.GetRow(x)).ToList() });
        }

        /// <summary>
        /// Keyboard navigation: Enter opens the first selected row as a double-click would,
        /// Backspace opens the list's back-navigation row, Tab is consumed and published so that
        /// the navigator moves focus itself, and Escape clears the selection.
        /// </summary>
        private void gridView_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                var view = ((GridView) sender);
                // With nothing selected, Enter does nothing, even when a row has focus.
                if (view.GetSelectedRows() == null) return;
                if (view.GetSelectedRows().Count() == 0) return;

                var calcStatus = view.GetRowCellValue(view.GetSelectedRows().First(), view.Columns["Id"]);
                var toPublish = calcStatus.ToString();

                PublishDoubleClickEvent(toPublish);
            }
            else if (e.KeyCode == Keys.Back)
            {
                // Backspace works only when the current list contains a back-navigation row; at
                // the top level, where there is none, nothing is published.
                var findItem = ((NavigatorReportSlotInfoList)bindingSource.DataSource).FirstOrDefault(o => o.ItemType == NavigatorItemType.BackNavigationFolder);
                if (findItem == null)
                {
                    return;
                }
                var eventAggregator = ServiceLocator.Current.GetInstance<EventAggregator>();
                var navReportSlotDoubleClickEvent = eventAggregator.GetEvent<NavigatorReportSlotDoubleClickEvent>();

                navReportSlotDoubleClickEvent.Publish(new NavigatorReportSlotDoubleClickEventArgs
                {
                    ReportSlot = findItem,
                    NavigationId = _criteria.NavigationForwardId,
                    NavigatorId = _navigatorId,
                    FolderName = _criteria.NavigationBackFolder,
                });
            }
            else if (e.KeyCode == Keys.Tab)
            {
                // Handled stops the grid from moving between cells on Tab.
                e.Handled = true;
                var eventAggregator = ServiceLocator.Current.GetInstance<EventAggregator>();
                var NavigatorListKeyDownEvent = eventAggregator.GetEvent<NavigatorListKeyDownEvent>();
                NavigatorListKeyDownEvent.Publish(new NavigatorListKeyDownEventArgs { KeyCode = Keys.Tab, NavigatorId = _navigatorId });
            }
            else if (e.KeyCode == Keys.Escape)
            {
                var view = ((GridView)sender);
                view.ClearSelection();
            }
        }

        /// <summary>
        /// Runs once the grid is loaded and the list is bound, and does nothing on an empty list.
        /// When returning from a child folder, the row with the remembered id, or failing that the
        /// row named after the back folder, gets focus with no rows selected. After that come grid
        /// focus when the criteria ask for it and the favourite document focus.
        /// </summary>
        private void gridControl_Load(object sender, EventArgs e)
        {
            if (bindingSource.Count != 0)
            {
                if (_criteria.IsBackNavigation && _criteria.NavigationBackId != Guid.Empty)
                {
                    var reportSlotInfoList = (NavigatorReportSlotInfoList)bindingSource.DataSource;
                    var findIndex =
                        reportSlotInfoList.FindIndex(i => i.Id == _criteria.NavigationBackId || i.ReportSlotName == _criteria.NavigationBackFolder);
                    if (findIndex >= 0)
                    {
                        SetFocusedRowHandle(findIndex);
                        gridView.ClearSelection();
                        gridView.Focus();
                    }
                }
                if (_criteria.IsNeedFocusedOnGrid)
                {
                    gridControl.Focus();
                }
                if (_documentId != null)
                {
                    SetFocusOnDocument();
                }
            }
        }

        /// <summary>
        /// Focus that comes with the left mouse button held down is not handled here;
        /// gridView_MouseUp publishes after a left click, so a click does not publish twice.
        /// </summary>
        private void gridView_GotFocus(object sender, EventArgs e)
        {
            if ((System.Windows.Forms.Control.MouseButtons & MouseButtons.Left) == 0)
            {
                // Публикация события.
                GotFocusHandler(sender);
                // Если изменения произошли не в результате действий пользователя, то выбрать строку.
                if (gridView.SelectedRowsCount == 0 && gridView.FocusedRowHandle >= 0)
                    gridView.SelectRow(gridView.FocusedRowHandle);
            }
        }

        /// <summary>
        /// Empty handler; the context menu is shown from gridView_MouseUp through ShowPopupMenu.
        /// </summary>
        private void gridView_PopupMenuShowing(object sender, PopupMenuShowingEventArgs e)
        {
        }

        /// <summary>
        /// Changes only the displayed text of some cells; the bound values stay as they are. Rows
        /// are looked up by list source index in the bound list, and negative indexes are skipped.
        /// </summary>
        private void gridView_CustomColumnDisplayText(object sender, CustomColumnDisplayTextEventArgs e)
        {
            var tmpBindingSource = bindingSource.DataSource as NavigatorReportSlotInfoList;
            if (tmpBindingSource == null)
                return;

            if (e.ListSourceRowIndex < 0)
                return;
            var row = tmpBindingSource[e.ListSourceRowIndex];

            // Example: two rows of the same form type with the same correction number, instances 1
            // and 2, show "1" and "2". A single such row with instance 1 shows a blank cell.
            if (e.Column.FieldName == colInstanceNumber.FieldName)
            {
                //Если макет данных не разделяется на экземпляры, то не отображать цифру экземпляра
                if (!row.CanInstantiate)
                {
                    e.DisplayText = "";
                }
                //Если ОФ имеет дубликаты, не отооражать цифру 1
                else if (!tmpBindingSource.Any(a => a.DocFormTypeId == row.DocFormTypeId && a.Id != row.Id && a.CorrectionNumber == row.CorrectionNumber) &&
                         row.InstanceNumber == 1)
                {
                    e.DisplayText = "";
                }
                return;
            }
            // Convert.ToInt32 turns a null value into 0, so a missing correction number is also
            // shown blank.
            if (e.Column.FieldName == colCorrectionNumber.FieldName)
            {
                //Если уточнение равно 0, то уточнение не отображать
                if (Convert.ToInt32(e.Value) == 0)
                    e.DisplayText = "";
                return;
            }

            // A finalized document that has a DocKonGuid and a DocKonStatus past Checking replaces
            // the state text with a "sent" text; status 13 gets its own wording. Any other row
            // keeps the bound State text.
            if (e.Column.FieldName == colState.FieldName)
            {
                if (row.DocStatus == DocumentStatus.Finalized && !string.IsNullOrEmpty(row.DocKonGuid) &&
                    row.DocKonStatus > DocumentKonStatus.Checking)
                {
                    e.DisplayText = (row.DocKonStatus == DocumentKonStatus.Status_13_SentToFss) ? "Отправлен в СФР" : "Отправлен";
                }
                return;
            }
            // For an individual taxpayer, a row that has a sign date but is signed by neither the
            // head nor a representative shows the taxpayer's full name in the head-signature
            // column.
            if (e.Column.FieldName == HeadSign.FieldName && _isIP)
            {
                if (!row.IsHeadSigned && !row.IsEnvoySigned && row.SignDate.HasValue)
                {
                    e.DisplayText = _tp.TaxPayerFullName;
                }
            }

        }

        /// <summary>
        /// True when the taxpayer loaded in the constructor is an individual; read only by
        /// gridView_CustomColumnDisplayText.
        /// </summary>
        private bool _isIP;
        private DrasaVex.Domain.ReportStream.Info.ReportStreamInfo _rs;
        private DrasaVex.Domain.TaxPayer.Info.TaxPayerInfo _tp;

        /// <summary>
        /// Runs only while a left-button drag that gridView_MouseDown recorded on a data row is in
        /// progress.
        /// </summary>
        private void gridView_MouseMove(object sender, MouseEventArgs e)
        {
            var view = sender as GridView;
            if (view == null || e.Button != MouseButtons.Left || _downHitInfo == null) return;

            // A press on a row (MouseDown) that leaves the system drag rectangle drags that row's
            // slot, which the favourites panel keeps as a favourite document (a row without a
            // document, such as a folder, is not dragged); one press starts at most one drag.
            Size dragSize = SystemInformation.DragSize;
            // The rectangle is centred on the press point. With a 4×4 drag size and a press at
            // (100, 50), it spans (98, 48) to (102, 52), so moves inside it are ignored.
            var dragRect = new Rectangle(new Point(_downHitInfo.HitPoint.X - dragSize.Width / 2, _downHitInfo.HitPoint.Y - dragSize.Height / 2), dragSize);
            if (dragRect.Contains(new Point(e.X, e.Y))) return;

            var slot = view.GetRow(_downHitInfo.RowHandle) as NavigatorReportSlotInfo;
            // The press is cleared before dragging, whether or not the row has a document.
            _downHitInfo = null;
            if (slot?.DocumentId != null)
                view.GridControl.DoDragDrop(slot, DragDropEffects.Move);
            // Marks the move as handled so that the grid does not also treat it as its own mouse
            // move, for example for selection.
            DXMouseEventArgs.GetMouseArgs(e).Handled = true;
        }

        /// <summary>
        /// Hit info of the left press on a data row that may start a drag. It is set in
        /// gridView_MouseDown and cleared on mouse up and when a drag starts.
        /// </summary>
        private GridHitInfo _downHitInfo;

        /// <summary>
        /// A drag can start only from a plain left press on a data row; presses with modifier keys,
        /// which the grid uses for multi-select, never start a drag.
        /// </summary>
        private void gridView_MouseDown(object sender, MouseEventArgs e)
        {
            var targetGridView = sender as GridView;

            _downHitInfo = null;

            var hitInfo = targetGridView.CalcHitInfo(new Point(e.X, e.Y));

            // Проверка нажатия клавиатуры.
            if (ModifierKeys != Keys.None)
            {
                return;
            }

            // Запоминание курсора сдвигов.
            if (e.Button == MouseButtons.Left && hitInfo.RowHandle >= 0)
            {
                _downHitInfo = hitInfo;
            }
        }

        /// <summary>
        /// Stores the favourite's document id without moving focus; gridControl_Load acts on it the
        /// next time the grid loads with rows.
        /// </summary>
        private void FavoriteJerkSlotEventHandler(FavoriteJerkSlotEventArgs obj)
        {
            _documentId = obj.DocumentId;
        }


        /// <summary>
        /// Focuses the row for _documentId. If no row has that document, a warning suggests
        /// removing the bookmark from Favourites.
        /// </summary>
        private void SetFocusOnDocument()
        {
            var index = ((NavigatorReportSlotInfoList)bindingSource.DataSource).FindIndex(i => i.DocumentId == _documentId);
            if (index >= 0)
            {
                var handle = gridView.GetRowHandle(index);
                gridView.FocusedRowHandle = handle;
                gridView.Focus();
            }
            else
            {
                XtraMessageBox.Show("Данный документ был удален или создан вновь.\r\nРекомендуется удалить из панели \"Избранное\" эту закладку.",
                    "Предупреждение", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// A null id does nothing. Otherwise the given id replaces the stored favourite id only for
        /// this one call, and the stored value is put back afterwards.
        /// </summary>
        public void SetFocusOnDocument(Guid? docID)
        {
            if(docID.HasValue)
            {
                var savedDocID = _documentId;
                _documentId = docID;
                SetFocusOnDocument();
                _documentId = savedDocID;
            }
        }

        /// <summary>
        /// Opens a row as a double-click would, but with no FolderName, and does nothing for rows
        /// without a DocumentId, such as folders.
        /// </summary>
        private void OpenDocument(NavigatorReportSlotInfo slot)
        {
            if((slot == null) || (!slot.DocumentId.HasValue))
            {
                return;
            }

            var eventAggregator = ServiceLocator.Current.GetInstance<EventAggregator>();
            var navReportSlotDoubleClickEvent = eventAggregator.GetEvent<NavigatorReportSlotDoubleClickEvent>();

            var args = new NavigatorReportSlotDoubleClickEventArgs
            {
                ReportSlot = slot,
                NavigationId = _criteria.NavigationForwardId,
                NavigatorId = _navigatorId,
            };
            navReportSlotDoubleClickEvent.Publish(args);
        }

        /// <summary>
        /// Selects the first row with this exact slot name and returns its list index, or -1 when
        /// there is no list, no match, or the row could not be selected. Opening depends only on a
        /// match being found, not on the selection result.
        /// </summary>
        public int SelectByReportSlotName(string ReportSlotName, bool openAfterSelect = false)
        {
            var result = false;
            var rowIndex = -1;
            var navigatorReportSlotInfoList = bindingSource.DataSource as NavigatorReportSlotInfoList;

            if (navigatorReportSlotInfoList != null)
            {
                rowIndex = navigatorReportSlotInfoList.FindIndex(i => i.ReportSlotName == ReportSlotName);

                result = SelectRow(rowIndex);
            }

            if(openAfterSelect && rowIndex > -1)
            {
                OpenDocument(navigatorReportSlotInfoList[rowIndex]);
            }

            return result != true ? -1 : rowIndex;
        }

        /// <summary>
        /// Same as SelectByReportSlotName, but matches on DocumentNumber.
        /// </summary>
        public int SelectReportSlotByDocNumber(int docNumber, bool openAfterSelect = false)
        {
            var result = false;
            var rowIndex = -1;
            var navigatorReportSlotInfoList = bindingSource.DataSource as NavigatorReportSlotInfoList;

            if (navigatorReportSlotInfoList != null)
            {
                rowIndex = navigatorReportSlotInfoList.FindIndex(i => i.DocumentNumber == docNumber);

                result = SelectRow(rowIndex);
            }

            if (openAfterSelect && rowIndex > -1)
            {
                OpenDocument(navigatorReportSlotInfoList[rowIndex]);
            }

            return result != true ? -1 : rowIndex;
        }

        /// <summary>
        /// Turns a list index into a row handle and moves focus and a single selection to it. A
        /// negative index or an invalid handle (int.MinValue) returns false and leaves the grid
        /// unchanged.
        /// </summary>
        private bool SelectRow(int rowIndex)
        {
            var result = false;

            if (-1 < rowIndex)
            {
                var rowHandle = gridView.GetRowHandle(rowIndex);
                if (int.MinValue != rowHandle)
                {
                    // Если запрашиваемая строка имеет корректный индекс, то выполнить эти действия:
                    // - ForceInitialize
                    gridControl.ForceInitialize();
                    // - FocusedRowHandle
                    gridView.ClearSelection();
                    // ForceInitialize above makes the grid build its view, so this focus also
                    // works when the method is called before the control has loaded.
                    gridView.FocusedRowHandle = rowHandle;
                    gridView.MakeRowVisible(rowHandle);
                    // - gridView.Focus()
                    gridView.Focus();
                    // - SelectRow
                    gridView.SelectRow(rowHandle);
                    result = true;
                }
            }

            return result;
        }

        /// <summary>
        /// Any change in selection, from mouse, keyboard or code, publishes the focused row and the
        /// selected rows again.
        /// </summary>
        private void gridView_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            GotFocusHandler(sender);
        }

        private void gridView_LostFocus(object sender, EventArgs e)
        {
            var view = (GridView)sender;
        }

        #region ToolTip

        /// <summary>
        /// Tooltips cover two cases. Check status cells show a warning text for value 2, an error
        /// text for value 3, and an empty text for anything else. Form name cells show the row's
        /// hidden DocTypeDescription. The object key joins row handle and column, so the tooltip is
        /// refreshed whenever the cell under the mouse changes.
        /// </summary>
        private void toolTipController1_GetActiveObjectInfo(object sender, ToolTipControllerGetActiveObjectInfoEventArgs e)
        {
            if (e.SelectedControl == gridControl)
            {
                GridHitInfo info = gridView.CalcHitInfo(e.ControlMousePosition);
                if (info.InRowCell)
                {
                    if (info.Column.FieldName == "CheckStatus" || info.Column.FieldName == "XsdCheckStatus")
                    {
                        object val = gridView.GetRowCellValue(info.RowHandle, info.Column.FieldName);
                        if (val != null)
                        {
                            {
                                e.Info = new ToolTipControlInfo(
                                  info.RowHandle + " - " + info.Column, val.ToString() == "2" ? "В документе имеются предупреждения" : val.ToString() == "3" ? "В документе имеются ошибки" : "");
                            }
                        }
                    }
                }

                if (info.InRowCell && info.Column.FieldName == "ReportSlotName")
                {
                    object val = gridView.GetRowCellValue(info.RowHandle, "DocTypeDescription");
                    if (val != null)
                    {
                        {
                            e.Info = new ToolTipControlInfo(
                              info.RowHandle + " - " + info.Column, val.ToString());
                        }
                    }
                }
            }
        }
        #endregion

        /// <summary>
        /// Must be matched by UnsubscribeFromEvents with the same handler methods; otherwise
        /// refresh and favourite events would keep reaching this control.
        /// </summary>
        public void SubscibeToEvents()
        {
            var eventAggregator = ServiceLocator.Current.GetInstance<EventAggregator>();
            var B2NodeChildRefreshEvent = eventAggregator.GetEvent<B2NodeChildRefreshEvent>();
            B2NodeChildRefreshEvent.Subscribe(NavigatorDetailsRefreshEventHandler);

            var FavoriteJerkSlotEvent = eventAggregator.GetEvent<FavoriteJerkSlotEvent>();
            FavoriteJerkSlotEvent.Subscribe(FavoriteJerkSlotEventHandler);
        }

        public void UnsubscribeFromEvents()
        {
            var eventAggregator = ServiceLocator.Current.GetInstance<EventAggregator>();
            var B2NodeChildRefreshEvent = eventAggregator.GetEvent<B2NodeChildRefreshEvent>();
            B2NodeChildRefreshEvent.Unsubscribe(NavigatorDetailsRefreshEventHandler);

            var FavoriteJerkSlotEvent = eventAggregator.GetEvent<FavoriteJerkSlotEvent>();
            FavoriteJerkSlotEvent.Unsubscribe(FavoriteJerkSlotEventHandler);
        }

        /// <summary>
        /// LocalSettings.DocPrevBold decides what the two highlights look like. With 0, big-data
        /// forms are bold and marked rows use the mark colour. With 1, these two are swapped. With
        /// 2, only big-data forms are bold. With any other value, neither is styled.
        /// </summary>
        private void gridView_RowCellStyle(object sender, RowCellStyleEventArgs e)
        {
            var row = gridView.GetRow(e.RowHandle);
            var navigatorReportSlotInfo = row as NavigatorReportSlotInfo;
            if (navigatorReportSlotInfo == null)
                return;

            switch (LocalSettings.Instance.DocPrevBold)
            {
                case 0:
                    if (TemplateUtils.IsAnyBigData(navigatorReportSlotInfo.DocFormNum))
                    {
                        e.Appearance.Font = new Font(e.Appearance.Font, FontStyle.Bold);
                    }
                    if (navigatorReportSlotInfo.IsMarking)
                    {
                        e.Appearance.ForeColor = LocalSettings.Instance.ColorMark;
                    }
                    break;
                case 1:
                    if (TemplateUtils.IsAnyBigData(navigatorReportSlotInfo.DocFormNum))
                    {
                        e.Appearance.ForeColor = LocalSettings.Instance.ColorMark;
                    }
                    if (navigatorReportSlotInfo.IsMarking)
                    {
                        e.Appearance.Font = new Font(e.Appearance.Font, FontStyle.Bold);
                    }
                    break;
                case 2:
                    if (TemplateUtils.IsAnyBigData(navigatorReportSlotInfo.DocFormNum))
                    {
                        e.Appearance.Font = new Font(e.Appearance.Font, FontStyle.Bold);
                    }
                    break;
            }

            if (e.Column != null && e.Column.FieldName == "TelecomChannel")
            {
                // A telecom channel status beginning with "НЕ ПРИНЯТ", in any letter case, is
                // shown in red.
                if (navigatorReportSlotInfo.TelecomChannel.ToUpper().StartsWith("НЕ ПРИНЯТ"))
                    e.Appearance.ForeColor = Color.Red;
            }

        }

        /// <summary>
        /// Ends any pending drag, then handles the click. Clicks with modifier keys are left to the
        /// grid. A click outside the rows collapses a multi-row selection. A left click publishes
        /// the focus. Right clicks may open the context menu.
        /// </summary>
        private void gridView_MouseUp(object sender, MouseEventArgs e)
        {
            var targetGridView = sender as GridView;

            _downHitInfo = null;
            if (targetGridView == null)
            {
                return;
            }

            // Получение точки.
            var hitInfo = targetGridView.CalcHitInfo(new Point(e.X, e.Y));

            if (ModifierKeys != Keys.None)
            {
                return;
            }
            if (!hitInfo.InRow)
            {
                if (targetGridView.SelectedRowsCount > 1)
                {
                    targetGridView.ClearSelection();
                }
            }

            if (e.Button == MouseButtons.Left)
            {
                GotFocusHandler(sender);
            }
            // Показ списка Меню.
            ShowPopupMenu(e, targetGridView);
        }

        /// <summary>
        /// Context menu given to the constructor; ShowPopupMenu only shows it.
        /// </summary>
        private readonly PopupMenu _contextMenu;

        /// <summary>
        /// The grid gets focus first, so that menu commands work with this grid's selection. The
        /// menu opens only over a data row and only left of the right edge of the row's data area.
        /// </summary>
        private void ShowPopupMenu(MouseEventArgs e, GridView view)
        {
            if (e.Button == MouseButtons.Right)
            {
                if (!gridControl.Focused)
                {
                    gridControl.Focus();
                }

                var hi = view.CalcHitInfo(new Point(e.X, e.Y));

                if ((hi.HitTest == GridHitTest.Row || hi.HitTest == GridHitTest.RowCell) && ((hi.RowInfo != null && e.X <= hi.RowInfo.DataBounds.X + hi.RowInfo.DataBounds.Width) || hi.RowInfo == null))
                {
                    _contextMenu.ShowPopup(MousePosition);
                }
            }
        }

        /// <summary>
        /// Any column width change saves the width of the form name column, which the constructor
        /// restores next time.
        /// </summary>
        private void gridView_ColumnWidthChanged(object sender, ColumnEventArgs e)
        {
            LocalSettings.Instance.NavigatorReportSlotNameWidth = ReportSlotName.Width;
        }

        private void gridView_CustomRowCellEdit(object sender, CustomRowCellEditEventArgs e)
        {
        }


        // Установка позиции на строку.
        private void SetFocusedRowHandle(int idx)
        {
            // Without ForceInitialize, focusing a row before the grid has loaded could have no
            // effect.
            if (!gridControl.IsLoaded)
                gridControl.ForceInitialize();
            gridView.FocusedRowHandle = gridView.GetRowHandle(idx);
            gridView.MakeRowVisible(gridView.FocusedRowHandle);
        }


        public void SetFocusOnControl(Guid id)
        {
        }

        #region RefreshDataSource

        /// <summary>
        /// Reloads with no target document and no new sort, so the grid keeps its current focus
        /// handle; called when a report slot refresh event arrives.
        /// </summary>
        public void RefreshData()
        {
            RefreshDataInt();
        }

        #endregion RefreshDataSource 
    }
}
