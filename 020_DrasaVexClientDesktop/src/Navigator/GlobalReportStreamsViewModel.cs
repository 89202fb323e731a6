/*
 * Shows a read-only DevExpress grid of global report stream items for one navigator and turns user
 * actions into Prism events tagged with that navigator's Guid. Rows come from
 * GlobalReportStreamsInfoList.GetList(_criteria) through bindingSource: once when the control
 * loads, and again when a B2NodeChildRefreshEvent for GlobalReportStreams arrives after
 * SubscibeToEvents has been called. When the grid loads, focus moves to the row named by the
 * criteria's restore or back-navigation id. Changes of focus publish the focused item.
 * Double-click, Enter and Backspace publish a navigation event, Tab is passed on to the navigator,
 * right-click opens the supplied popup menu, and dragging a row starts a move drag of the matching
 * child of the supplied tree node.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraTreeList.Nodes;
using CommonServiceLocator;
using DrasaVex.Client.Desktop.Events;
using DrasaVex.Client.Main.Controller.Event;
using DrasaVex.Domain.Enums;
using DrasaVex.Domain.Navigator.GlobalReportStreams.Criteria;
using Prism.Events;

namespace DrasaVex.Client.Desktop.Navigator
{
    public class GlobalReportStreamsViewModel : DevExpress.XtraEditors.XtraUserControl, INavEventSubscriber, INavDetailsViewModel
    {
        private readonly Guid _navigatorId;
        /// <summary>
        /// Supplies the query for GetList and carries the forward, back and restore ids used for
        /// navigation and for placing focus.
        /// </summary>
        private readonly GlobalReportStreamsCriteria _criteria;
        private readonly PopupMenu _contextMenu;
        /// <summary>
        /// Its child nodes are searched by their "ID" cell when a drag starts, so it must be the
        /// tree node whose children are the listed items.
        /// </summary>
        private readonly TreeListNode _focusedNode;

        /// <summary>
        /// Set on every mouse press. It is cleared once a drag has been attempted, so a single
        /// press starts at most one drag.
        /// </summary>
        private GridHitInfo _hitInfo = null;

        private System.ComponentModel.IContainer components;
        private DevExpress.XtraGrid.GridControl gridControl;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView;
        private DevExpress.XtraGrid.Columns.GridColumn ImageIndex;
        private DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox repositoryItemImageComboBox1;
        private DevExpress.XtraGrid.Columns.GridColumn ItemName;
        private DevExpress.XtraGrid.Columns.GridColumn Id;
        private DevExpress.Utils.ImageCollection ColumnImages;
        private System.Windows.Forms.BindingSource bindingSource;

        public GlobalReportStreamsViewModel(GlobalReportStreamsCriteria criteria, Guid navigatorId, PopupMenu contextMenu, TreeListNode focusedNode)
            : base()
        {
            InitializeComponent();
            _criteria = criteria;
            _navigatorId = navigatorId;
            _contextMenu = contextMenu;
            _focusedNode = focusedNode;
        }

        private void RefreshDataEventHandler(B2NodeChildRefreshEventArgs args)
        {
            if (args.ItemType == NavigatorItemType.GlobalReportStreams)
            {
                RefreshData();
            }
        }

        public void SetFocusOnControl(Guid id)
        {
        }

        /// <summary>
        /// Reloads the list while trying to keep the focused item current for listeners.
        /// </summary>
        public void RefreshData()
        {
            var prevRowHandle = gridView.FocusedRowHandle;
            bindingSource.DataSource = DrasaVex.Domain.Navigator.GlobalReportStreams.Info.GlobalReportStreamsInfoList.GetList(_criteria);

            // When the row handle stays the same after rebinding, the item now at that position is
            // published again from the new list. A negative handle means no data row is focused,
            // so nothing is sent.
            if (prevRowHandle == gridView.FocusedRowHandle && gridView.FocusedRowHandle >= 0)
            {
                GotFocusHandler(gridView);
            }

            gridView.MakeRowVisible(gridView.FocusedRowHandle);
        }

        private void gridView_DoubleClick(object sender, EventArgs e)
        {
            var view = (GridView)sender;
            Point pt = view.GridControl.PointToClient(Control.MousePosition);
            GridHitInfo info = view.CalcHitInfo(pt);

            // The two flags are joined with a non-short-circuit OR; either one is enough to treat
            // the click as landing on a row.
            if (info.InRow | info.InRowCell)
            {
                string id = view.GetRowCellValue(info.RowHandle, view.Columns["Id"]).ToString();
                this.PublishDoubleClickEvent(id);
            }
        }

        /// <summary>
        /// Shared by double-click and Enter. The id string is matched against each item's
        /// Id.ToString(), then parsed back to a Guid for the event. If no item matches, nothing is
        /// published.
        /// </summary>
        private void PublishDoubleClickEvent(string id)
        {
            var focusedItem = ((DrasaVex.Domain.Navigator.GlobalReportStreams.Info.GlobalReportStreamsInfoList)bindingSource.DataSource).
                          Cast<DrasaVex.Domain.Navigator.GlobalReportStreams.Info.GlobalReportStreamsInfo>().
                          FirstOrDefault(o => o.Id.ToString() == id);

            if (focusedItem == null)
            {
                return;
            }

            var eventAggregator = ServiceLocator.Current.GetInstance<EventAggregator>();
            var ev = eventAggregator.GetEvent<GlobalReportStreamsDoubleClickEvent>();
            ev.Publish(new GlobalReportStreamsDoubleClickEventArgs
            {
                Id = Guid.Parse(id),
                Type = focusedItem.ItemTypeInfo,
                NavigationId = _criteria.NavigationForwardId,
                NavigatorId = _navigatorId
            });
        }

        private void gridView_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                var view = (GridView)sender;
                // Enter uses the first selected row. If no row is selected, nothing is published.
                var selectedRows = view.GetSelectedRows();
                if (selectedRows.Length == 0)
                {
                    return;
                }
                string id = view.GetRowCellValue(selectedRows.First(), view.Columns["Id"]).ToString();
                this.PublishDoubleClickEvent(id);
            }
            else if (e.KeyCode == Keys.Back)
            {
                // Backspace does not look at the focused row. It takes the first item in the list
                // whose type is Folder and publishes it like a double-click. A list with no Folder
                // item publishes nothing.
                var focusedItem = ((DrasaVex.Domain.Navigator.GlobalReportStreams.Info.GlobalReportStreamsInfoList)bindingSource.DataSource).
                              Cast<DrasaVex.Domain.Navigator.GlobalReportStreams.Info.GlobalReportStreamsInfo>().
                              FirstOrDefault(o => o.ItemTypeInfo == NavigatorItemType.Folder);

                if (focusedItem == null)
                {
                    return;
                }

                var eventAggregator = ServiceLocator.Current.GetInstance<EventAggregator>();
                var ev = eventAggregator.GetEvent<GlobalReportStreamsDoubleClickEvent>();
                ev.Publish(new GlobalReportStreamsDoubleClickEventArgs
                {
                    Id = focusedItem.Id,
                    Type = focusedItem.ItemTypeInfo,
                    NavigationId = _criteria.NavigationForwardId,
                    NavigatorId = _navigatorId
                });
            }
            else if (e.KeyCode == Keys.Tab)
            {
                // Marking the key handled keeps the grid from acting on Tab itself. The navigator
                // receives the key through the event and decides where focus goes.
                e.Handled = true;
                var eventAggregator = ServiceLocator.Current.GetInstance<EventAggregator>();
                var ev = eventAggregator.GetEvent<NavigatorListKeyDownEvent>();
                ev.Publish(new NavigatorListKeyDownEventArgs
                {
                    KeyCode = Keys.Tab,
                    NavigatorId = _navigatorId
                });
            }
        }

        private void gridControl_Load(object sender, EventArgs e)
        {
            // Positioning runs only when rows are already bound. Both lookups below use list
            // indexes from FindIndex, which SetFocusedRowHandle turns into grid row handles.
            if (bindingSource.Count != 0)
            {
                // Если задан идентификатор объекта, перемещение на который нужно выполнить, переходим в него
                if (_criteria.RestorePositionId != default(Guid))
                {
                    // Поиск папки
                    int findIndex = ((DrasaVex.Domain.Navigator.GlobalReportStreams.Info.GlobalReportStreamsInfoList)bindingSource.DataSource).FindIndex(i => i.Id == _criteria.RestorePositionId);
                    if (findIndex >= 0)
                    {
                        SetFocusedRowHandle(findIndex);
                        gridControl.Focus();
                    }
                }

                // This check runs after the restore lookup. If both ids are found, the
                // back-navigation row is the one left focused.
                if (_criteria.IsBackNavigation && _criteria.NavigationBackId != Guid.Empty)
                {
                    int findIndex = ((DrasaVex.Domain.Navigator.GlobalReportStreams.Info.GlobalReportStreamsInfoList)bindingSource.DataSource).FindIndex(i => i.Id == _criteria.NavigationBackId);
                    if (findIndex >= 0)
                    {
                        SetFocusedRowHandle(findIndex);
                        gridView.Focus();
                    }
                }

                if (_criteria.IsNeedFocusedOnGrid)
                {
                    gridControl.Focus();
                }
            }
        }

        /// <summary>
        /// Обработчик события смены фокусной строки
        /// </summary>
        private void gridView_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
        {
            this.GotFocusHandler(sender);
        }

        /// <summary>
        /// Shared by FocusedRowChanged, GotFocus, left-button MouseUp and RefreshData. It maps the
        /// focused row to its index in the data source and publishes the item at that index.
        /// </summary>
        private void GotFocusHandler(object sender)
        {
            var gridView = (GridView)sender;

            // Обработка события перехода фокуса на управляющий элемент
            int focusedRowIndex = gridView.GetFocusedDataSourceRowIndex();
            if (focusedRowIndex < 0)
            {
                // Бывает такое, что фокус переходит полезно, но фокусная строка при этом равна -2147483648
                return;
            }

            DrasaVex.Domain.Navigator.GlobalReportStreams.Info.GlobalReportStreamsInfo focusedItem = ((DrasaVex.Domain.Navigator.GlobalReportStreams.Info.GlobalReportStreamsInfoList)bindingSource.DataSource)
                            [focusedRowIndex];
            if (focusedItem == null)
            {
                return;
            }

            var eventAggregator = ServiceLocator.Current.GetInstance<EventAggregator>();
            var ev = eventAggregator.GetEvent<NavigatorDetailsFocusedRowChangeEvent>();
            ev.Publish(new NavigatorDetailsFocusedRowChangeEventArgs
            {
                FocusedItem = focusedItem,
                NavigatorId = _navigatorId
            });
        }

        private void gridView_GotFocus(object sender, EventArgs e)
        {
            // While the left button is held, publishing is left to gridView_MouseUp. That handler
            // calls this same method once the button is released.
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
            if (sender is GridView view)
            {
                _hitInfo = view.CalcHitInfo(new Point(e.X, e.Y));
            }
        }

        private void gridView_MouseMove(object sender, MouseEventArgs e)
        {
            var gridView = sender as GridView;

            if (e.Button == MouseButtons.Left && _hitInfo != null)
            {
                Size dragSize = SystemInformation.DragSize;
                // The box is centred on the press point and sized to the system drag threshold.
                // For example, a 4x4 size and a press at (100,50) give a box at (98,48) that is 4
                // wide and 4 high; moving to (103,50) leaves it and starts the drag.
                Rectangle dragBox = new Rectangle(new Point(_hitInfo.HitPoint.X - (dragSize.Width / 2), _hitInfo.HitPoint.Y - (dragSize.Height / 2)), dragSize);
                if (!dragBox.Contains(new Point(e.X, e.Y)) && _hitInfo.RowInfo != null)
                {
                    // RowKey holds the bound list item. Its Id chooses the tree node that is
                    // handed to DoDragDrop, so the drop target receives a TreeListNode rather than
                    // the grid row.
                    var row = (DrasaVex.Domain.Navigator.GlobalReportStreams.Info.GlobalReportStreamsInfo)_hitInfo.RowInfo.RowKey;
                    var selectedNode = _focusedNode.Nodes.FirstOrDefault(f => (Guid)f["ID"] == row.Id);
                    if (gridView != null && selectedNode != null)
                    {
                        gridView.GridControl.DoDragDrop(selectedNode, DragDropEffects.Move);
                    }

                    _hitInfo = null;
                    // Marking the mouse args handled stops the grid from also treating this move
                    // as ordinary mouse input.
                    DXMouseEventArgs.GetMouseArgs(e).Handled = true;
                }
            }
        }

        private void GlobalReportStreamsViewModel_Load(object sender, EventArgs e)
        {
            bindingSource.DataSource = DrasaVex.Domain.Navigator.GlobalReportStreams.Info.GlobalReportStreamsInfoList.GetList(_criteria);
        }

        /// <summary>
        /// Must be paired with UnsubscribeFromEvents. The handler reloads only for refresh events
        /// whose ItemType is GlobalReportStreams.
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
            if (e.Button == MouseButtons.Left)
            {
                GotFocusHandler(sender);
            }

            // Called for every button. ShowPopupMenu itself returns early unless the right button
            // was used.
            this.ShowPopupMenu(e, gridView);
        }

        private void ShowPopupMenu(MouseEventArgs e, GridView view)
        {
            if (e.Button != MouseButtons.Right)
            {
                return;
            }

            // Focusing the grid first ensures the grid has focus before the menu opens.
            if (!gridControl.Focused)
            {
                gridControl.Focus();
            }

            GridHitInfo info = view.CalcHitInfo(new Point(e.X, e.Y));
            if (info.HitTest != GridHitTest.Row && info.HitTest != GridHitTest.RowCell)
            {
                return;
            }

            // Для фикса показа контекстного меню на пустой области столбца
            if (info.RowInfo == null || (info.RowInfo != null && e.X <= info.RowInfo.DataBounds.X + info.RowInfo.DataBounds.Width))
            {
                _contextMenu.ShowPopup(Control.MousePosition);
            }
        }

        // Для установки фокусной строки
        private void SetFocusedRowHandle(int idx)
        {
            if (!gridControl.IsLoaded)
            {
                // Forcing initialization lets GetRowHandle map a list index even if the grid has
                // not finished loading, as can happen during gridControl_Load.
                gridControl.ForceInitialize();
            }
            // Получить handle записи грида по ее позиции
            int handle = gridView.GetRowHandle(idx);
            // Выделить запись в гриде
            gridView.FocusedRowHandle = handle;
            gridView.MakeRowVisible(gridView.FocusedRowHandle);
        }

        protected override void Dispose(bool disposing)
        {
            // bindingSource and ColumnImages were created with components and are released here.
            // gridControl is a child control and is disposed by the base call.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// User sorting, grouping, filtering and editing are turned off. The Id column is never
        /// made visible but stays in Columns, so handlers can read it by name. The image combo maps
        /// ImageIndex values 0 to 9 to the ColumnImages entries with the same index.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GlobalReportStreamsViewModel));
            this.gridControl = new DevExpress.XtraGrid.GridControl();
            this.bindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.gridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.ImageIndex = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemImageComboBox1 = new DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox();
            this.ColumnImages = new DevExpress.Utils.ImageCollection(this.components);
            this.ItemName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.Id = new DevExpress.XtraGrid.Columns.GridColumn();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemImageComboBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ColumnImages)).BeginInit();
            this.SuspendLayout();
            // 
            // gridControl
            // 
            this.gridControl.DataSource = this.bindingSource;
            this.gridControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridControl.EmbeddedNavigator.Margin = new System.Windows.Forms.Padding(4);
            this.gridControl.Location = new System.Drawing.Point(0, 0);
            this.gridControl.MainView = this.gridView;
            this.gridControl.Margin = new System.Windows.Forms.Padding(4);
            this.gridControl.Name = "gridControl";
            this.gridControl.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemImageComboBox1});
            this.gridControl.Size = new System.Drawing.Size(924, 810);
            this.gridControl.TabIndex = 2;
            this.gridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView});
            this.gridControl.Load += new System.EventHandler(this.gridControl_Load);
            // 
            // gridView
            // 
            this.gridView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.ImageIndex,
            this.ItemName,
            this.Id});
            this.gridView.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
            this.gridView.GridControl = this.gridControl;
            this.gridView.Name = "gridView";
            this.gridView.OptionsBehavior.Editable = false;
            this.gridView.OptionsBehavior.ReadOnly = true;
            this.gridView.OptionsCustomization.AllowColumnMoving = false;
            this.gridView.OptionsCustomization.AllowFilter = false;
            this.gridView.OptionsCustomization.AllowGroup = false;
            this.gridView.OptionsCustomization.AllowQuickHideColumns = false;
            this.gridView.OptionsCustomization.AllowSort = false;
            this.gridView.OptionsFind.FindNullPrompt = "Ведите текст для поиска";
            this.gridView.OptionsMenu.EnableColumnMenu = false;
            this.gridView.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.gridView.OptionsView.ColumnAutoWidth = false;
            this.gridView.OptionsView.EnableAppearanceEvenRow = true;
            this.gridView.OptionsView.ShowGroupPanel = false;
            this.gridView.OptionsView.ShowHorizontalLines = DevExpress.Utils.DefaultBoolean.False;
            this.gridView.OptionsView.ShowVerticalLines = DevExpress.Utils.DefaultBoolean.False;
            this.gridView.PopupMenuShowing += new DevExpress.XtraGrid.Views.Grid.PopupMenuShowingEventHandler(this.gridView_PopupMenuShowing);
            this.gridView.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.gridView_FocusedRowChanged);
            this.gridView.KeyDown += new System.Windows.Forms.KeyEventHandler(this.gridView_KeyDown);
            this.gridView.MouseDown += new System.Windows.Forms.MouseEventHandler(this.gridView_MouseDown);
            this.gridView.MouseUp += new System.Windows.Forms.MouseEventHandler(this.gridView_MouseUp);
            this.gridView.MouseMove += new System.Windows.Forms.MouseEventHandler(this.gridView_MouseMove);
            this.gridView.DoubleClick += new System.EventHandler(this.gridView_DoubleClick);
            this.gridView.GotFocus += new System.EventHandler(this.gridView_GotFocus);
            // 
            // ImageIndex
            // 
            this.ImageIndex.Caption = "gridColumn1";
            this.ImageIndex.ColumnEdit = this.repositoryItemImageComboBox1;
            this.ImageIndex.FieldName = "ImageIndex";
            this.ImageIndex.Name = "ImageIndex";
            this.ImageIndex.OptionsColumn.AllowEdit = false;
            this.ImageIndex.OptionsColumn.AllowSize = false;
            this.ImageIndex.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.ImageIndex.OptionsColumn.FixedWidth = true;
            this.ImageIndex.OptionsColumn.ReadOnly = true;
            this.ImageIndex.OptionsColumn.ShowCaption = false;
            this.ImageIndex.OptionsFilter.AllowAutoFilter = false;
            this.ImageIndex.OptionsFilter.AllowFilter = false;
            this.ImageIndex.Visible = true;
            this.ImageIndex.VisibleIndex = 0;
            this.ImageIndex.Width = 20;
            // 
            // repositoryItemImageComboBox1
            // 
            this.repositoryItemImageComboBox1.AutoHeight = false;
            this.repositoryItemImageComboBox1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemImageComboBox1.Items.AddRange(new DevExpress.XtraEditors.Controls.ImageComboBoxItem[] {
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("", 0, 0),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("", 1, 1),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("", 2, 2),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("", 3, 3),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("", 4, 4),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("", 5, 5),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("", 6, 6),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("", 7, 7),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("", 8, 8),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("", 9, 9)});
            this.repositoryItemImageComboBox1.Name = "repositoryItemImageComboBox1";
            this.repositoryItemImageComboBox1.SmallImages = this.ColumnImages;
            // 
            // ColumnImages
            // 
            this.ColumnImages.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("ColumnImages.ImageStream")));
            this.ColumnImages.InsertImage(global::DrasaVex.Client.Desktop.Properties.Resources.ArrowUp, "ArrowUp", typeof(global::DrasaVex.Client.Desktop.Properties.Resources), 0);
            this.ColumnImages.Images.SetKeyName(0, "ArrowUp");
            this.ColumnImages.InsertImage(global::DrasaVex.Client.Desktop.Properties.Resources.folder01, "folder01", typeof(global::DrasaVex.Client.Desktop.Properties.Resources), 1);
            this.ColumnImages.Images.SetKeyName(1, "folder01");
            this.ColumnImages.InsertImage(global::DrasaVex.Client.Desktop.Properties.Resources.folder02, "folder02", typeof(global::DrasaVex.Client.Desktop.Properties.Resources), 2);
            this.ColumnImages.Images.SetKeyName(2, "folder02");
            this.ColumnImages.InsertImage(global::DrasaVex.Client.Desktop.Properties.Resources.folder03, "folder03", typeof(global::DrasaVex.Client.Desktop.Properties.Resources), 3);
            this.ColumnImages.Images.SetKeyName(3, "folder03");
            this.ColumnImages.InsertImage(global::DrasaVex.Client.Desktop.Properties.Resources.folder04, "folder04", typeof(global::DrasaVex.Client.Desktop.Properties.Resources), 4);
            this.ColumnImages.Images.SetKeyName(4, "folder04");
            this.ColumnImages.InsertImage(global::DrasaVex.Client.Desktop.Properties.Resources.folder05, "folder05", typeof(global::DrasaVex.Client.Desktop.Properties.Resources), 5);
            this.ColumnImages.Images.SetKeyName(5, "folder05");
            this.ColumnImages.InsertImage(global::DrasaVex.Client.Desktop.Properties.Resources.folder06, "folder06", typeof(global::DrasaVex.Client.Desktop.Properties.Resources), 6);
            this.ColumnImages.Images.SetKeyName(6, "folder06");
            this.ColumnImages.InsertImage(global::DrasaVex.Client.Desktop.Properties.Resources.folder08, "folder08", typeof(global::DrasaVex.Client.Desktop.Properties.Resources), 7);
            this.ColumnImages.Images.SetKeyName(7, "folder08");
            this.ColumnImages.InsertImage(global::DrasaVex.Client.Desktop.Properties.Resources.folder09, "folder09", typeof(global::DrasaVex.Client.Desktop.Properties.Resources), 8);
            this.ColumnImages.Images.SetKeyName(8, "folder09");
            this.ColumnImages.InsertImage(global::DrasaVex.Client.Desktop.Properties.Resources.folder10, "folder10", typeof(global::DrasaVex.Client.Desktop.Properties.Resources), 9);
            this.ColumnImages.Images.SetKeyName(9, "folder10");
            // 
            // ItemName
            // 
            this.ItemName.Caption = "Наименование";
            this.ItemName.FieldName = "ItemName";
            this.ItemName.Name = "ItemName";
            this.ItemName.Visible = true;
            this.ItemName.VisibleIndex = 1;
            this.ItemName.Width = 250;
            // 
            // Id
            // 
            this.Id.Caption = "gridColumn1";
            this.Id.FieldName = "Id";
            this.Id.Name = "Id";
            // 
            // GlobalReportStreamsViewModel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 19F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.gridControl);
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "GlobalReportStreamsViewModel";
            this.Size = new System.Drawing.Size(924, 810);
            this.Load += new System.EventHandler(this.GlobalReportStreamsViewModel_Load);
            ((System.ComponentModel.ISupportInitialize)(this.gridControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemImageComboBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ColumnImages)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
