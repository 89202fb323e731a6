namespace DrasaVex.Client.Desktop.Favorite
{
    partial class FavoriteForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            DevExpress.XtraGrid.GridLevelNode gridLevelNode1 = new DevExpress.XtraGrid.GridLevelNode();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof (FavoriteForm));
            DevExpress.XtraEditors.TileItemElement tileItemElement1 = new DevExpress.XtraEditors.TileItemElement();
            DevExpress.XtraEditors.TileItemElement tileItemElement2 = new DevExpress.XtraEditors.TileItemElement();
            tileView1 = new DevExpress.XtraGrid.Views.Tile.TileView();
            gridFavorite = new DevExpress.XtraGrid.GridControl();
            favoriteInfoListBindingSource = new System.Windows.Forms.BindingSource(this.components);
            cardView1 = new DevExpress.XtraGrid.Views.Card.CardView();
            colItemName = new DevExpress.XtraGrid.Columns.GridColumn();
            colPicture = new DevExpress.XtraGrid.Columns.GridColumn();
            colItemFullName = new DevExpress.XtraGrid.Columns.GridColumn();
            NavigationTreeListImages = new DevExpress.Utils.ImageCollection(this.components);
            popupMenu1 = new DevExpress.XtraBars.PopupMenu(this.components);
            bbiFind = new DevExpress.XtraBars.BarButtonItem();
            bbiDelete = new DevExpress.XtraBars.BarButtonItem();
            barManager1 = new DevExpress.XtraBars.BarManager(this.components);
            barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            tileItem2 = new DevExpress.XtraEditors.TileItem();
            tileItem4 = new DevExpress.XtraEditors.TileItem();
            imageCollection1 = new DevExpress.Utils.ImageCollection(this.components);
            gridControl = new DevExpress.XtraGrid.GridControl();
            gridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            ImageIndex = new DevExpress.XtraGrid.Columns.GridColumn();
            repositoryItemImageComboBox1 = new DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox();
            colItemFullName1 = new DevExpress.XtraGrid.Columns.GridColumn();
            colItemName1 = new DevExpress.XtraGrid.Columns.GridColumn();
            ((System.ComponentModel.ISupportInitialize) (tileView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize) (gridFavorite)).BeginInit();
            ((System.ComponentModel.ISupportInitialize) (favoriteInfoListBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize) (cardView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize) (NavigationTreeListImages)).BeginInit();
            ((System.ComponentModel.ISupportInitialize) (popupMenu1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize) (barManager1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize) (imageCollection1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize) (gridControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize) (gridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize) (repositoryItemImageComboBox1)).BeginInit();
            SuspendLayout();
            // 
            // tileView1
            // 
            tileView1.GridControl = gridFavorite;
            tileView1.Name = "tileView1";
            // 
            // gridFavorite
            // 
            gridFavorite.DataSource = favoriteInfoListBindingSource;
            gridFavorite.Dock = System.Windows.Forms.DockStyle.Top;
            gridLevelNode1.LevelTemplate = tileView1;
            gridLevelNode1.RelationName = "Level1";
            gridFavorite.LevelTree.Nodes.AddRange(new DevExpress.XtraGrid.GridLevelNode[] {gridLevelNode1});
            gridFavorite.Location = new System.Drawing.Point(0, 0);
            gridFavorite.MainView = cardView1;
            gridFavorite.Name = "gridFavorite";
            gridFavorite.Size = new System.Drawing.Size(382, 267);
            gridFavorite.TabIndex = 0;
            gridFavorite.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {cardView1, tileView1});
            // 
            // favoriteInfoListBindingSource
            // 
            favoriteInfoListBindingSource.DataSource = typeof (DrasaVex.Domain.Favorite.Info.FavoriteInfoList);
            // 
            // cardView1
            // 
            cardView1.Appearance.Card.Options.UseTextOptions = true;
            cardView1.Appearance.Card.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            cardView1.Appearance.Card.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            cardView1.Appearance.FieldValue.Options.UseTextOptions = true;
            cardView1.Appearance.FieldValue.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            cardView1.CardScrollButtonBorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.HotFlat;
            cardView1.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {colItemName, colPicture, colItemFullName});
            cardView1.DetailTabHeaderLocation = DevExpress.XtraTab.TabHeaderLocation.Left;
            cardView1.FocusedCardTopFieldIndex = 0;
            cardView1.GridControl = gridFavorite;
            cardView1.Images = NavigationTreeListImages;
            cardView1.Name = "cardView1";
            cardView1.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.False;
            cardView1.OptionsBehavior.AllowDeleteRows = DevExpress.Utils.DefaultBoolean.False;
            cardView1.OptionsBehavior.AutoHorzWidth = true;
            cardView1.OptionsBehavior.AutoPopulateColumns = false;
            cardView1.OptionsBehavior.AutoSelectAllInEditor = false;
            cardView1.OptionsBehavior.Editable = false;
            cardView1.OptionsBehavior.FieldAutoHeight = true;
            cardView1.OptionsView.AnimationType = DevExpress.XtraGrid.Views.Base.GridAnimationType.AnimateFocusedItem;
            cardView1.OptionsView.ShowCardCaption = false;
            cardView1.OptionsView.ShowCardExpandButton = false;
            cardView1.OptionsView.ShowEmptyFields = false;
            cardView1.OptionsView.ShowFieldCaptions = false;
            cardView1.OptionsView.ShowHorzScrollBar = false;
            cardView1.OptionsView.ShowLines = false;
            cardView1.OptionsView.ShowQuickCustomizeButton = false;
            cardView1.PaintStyleName = "Flat";
            // 
            // colItemName
            // 
            colItemName.FieldName = "ItemName";
            colItemName.Name = "colItemName";
            colItemName.Visible = true;
            colItemName.VisibleIndex = 0;
            // 
            // colPicture
            // 
            colPicture.FieldName = "Picture";
            colPicture.Name = "colPicture";
            colPicture.Visible = true;
            colPicture.VisibleIndex = 1;
            // 
            // colItemFullName
            // 
            colItemFullName.FieldName = "ItemFullName";
            colItemFullName.Name = "colItemFullName";
            colItemFullName.Visible = true;
            colItemFullName.VisibleIndex = 2;
            // 
            // NavigationTreeListImages
            // 
            NavigationTreeListImages.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer) (resources.GetObject("NavigationTreeListImages.ImageStream")));
            NavigationTreeListImages.Images.SetKeyName(0, "folder1.png");
            NavigationTreeListImages.InsertImage(DrasaVex.Client.Desktop.Properties.Resources.City, "City", typeof (DrasaVex.Client.Desktop.Properties.Resources), 1);
            NavigationTreeListImages.Images.SetKeyName(1, "City");
            NavigationTreeListImages.Images.SetKeyName(2, "building.png");
            NavigationTreeListImages.Images.SetKeyName(3, "book-1.png");
            NavigationTreeListImages.Images.SetKeyName(4, "book.png");
            NavigationTreeListImages.Images.SetKeyName(5, "calendar.png");
            NavigationTreeListImages.Images.SetKeyName(6, "clock.png");
            NavigationTreeListImages.Images.SetKeyName(7, "moon.png");
            NavigationTreeListImages.Images.SetKeyName(8, "sheet.png");
            NavigationTreeListImages.InsertImage(DrasaVex.Client.Desktop.Properties.Resources.Employee, "Employee", typeof (DrasaVex.Client.Desktop.Properties.Resources), 9);
            NavigationTreeListImages.Images.SetKeyName(9, "Employee");
            NavigationTreeListImages.Images.SetKeyName(10, "folder-1.png");
            NavigationTreeListImages.Images.SetKeyName(11, "construction.png");
            NavigationTreeListImages.Images.SetKeyName(12, "interface.png");
            NavigationTreeListImages.Images.SetKeyName(13, "file-in-folder.png");
            NavigationTreeListImages.InsertImage(DrasaVex.Client.Desktop.Properties.Resources.archive, "archive", typeof (DrasaVex.Client.Desktop.Properties.Resources), 14);
            NavigationTreeListImages.Images.SetKeyName(14, "archive");
            // 
            // popupMenu1
            // 
            popupMenu1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {new DevExpress.XtraBars.LinkPersistInfo(bbiFind), new DevExpress.XtraBars.LinkPersistInfo(bbiDelete)});
            popupMenu1.Manager = barManager1;
            popupMenu1.Name = "popupMenu1";
            // 
            // bbiFind
            // 
            bbiFind.Caption = "Перейти";
            bbiFind.Id = 0;
            bbiFind.Name = "bbiFind";
            bbiFind.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbiFind_ItemClick);
            // 
            // bbiDelete
            // 
            bbiDelete.Caption = "Удалить";
            bbiDelete.Id = 1;
            bbiDelete.Name = "bbiDelete";
            bbiDelete.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbiDelete_ItemClick);
            // 
            // barManager1
            // 
            barManager1.DockControls.Add(barDockControlTop);
            barManager1.DockControls.Add(barDockControlBottom);
            barManager1.DockControls.Add(barDockControlLeft);
            barManager1.DockControls.Add(barDockControlRight);
            barManager1.Form = this;
            barManager1.Items.AddRange(new DevExpress.XtraBars.BarItem[] {bbiFind, bbiDelete});
            barManager1.MaxItemId = 2;
            // 
            // barDockControlTop
            // 
            barDockControlTop.CausesValidation = false;
            barDockControlTop.Dock = System.Windows.Forms.DockStyle.Top;
            barDockControlTop.Location = new System.Drawing.Point(0, 0);
            barDockControlTop.Manager = barManager1;
            barDockControlTop.Size = new System.Drawing.Size(382, 0);
            // 
            // barDockControlBottom
            // 
            barDockControlBottom.CausesValidation = false;
            barDockControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            barDockControlBottom.Location = new System.Drawing.Point(0, 512);
            barDockControlBottom.Manager = barManager1;
            barDockControlBottom.Size = new System.Drawing.Size(382, 0);
            // 
            // barDockControlLeft
            // 
            barDockControlLeft.CausesValidation = false;
            barDockControlLeft.Dock = System.Windows.Forms.DockStyle.Left;
            barDockControlLeft.Location = new System.Drawing.Point(0, 0);
            barDockControlLeft.Manager = barManager1;
            barDockControlLeft.Size = new System.Drawing.Size(0, 512);
            // 
            // barDockControlRight
            // 
            barDockControlRight.CausesValidation = false;
            barDockControlRight.Dock = System.Windows.Forms.DockStyle.Right;
            barDockControlRight.Location = new System.Drawing.Point(382, 0);
            barDockControlRight.Manager = barManager1;
            barDockControlRight.Size = new System.Drawing.Size(0, 512);
            // 
            // tileItem2
            // 
            tileItemElement1.Text = "tileItem2";
            tileItem2.Elements.Add(tileItemElement1);
            tileItem2.Id = 3;
            tileItem2.ItemSize = DevExpress.XtraEditors.TileItemSize.Wide;
            tileItem2.Name = "tileItem2";
            // 
            // tileItem4
            // 
            tileItemElement2.Text = "tileItem4";
            tileItem4.Elements.Add(tileItemElement2);
            tileItem4.Id = 4;
            tileItem4.ItemSize = DevExpress.XtraEditors.TileItemSize.Wide;
            tileItem4.Name = "tileItem4";
            // 
            // imageCollection1
            // 
            imageCollection1.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer) (resources.GetObject("imageCollection1.ImageStream")));
            imageCollection1.InsertGalleryImage("add_32x32.png", "images/actions/add_32x32.png", DevExpress.Images.ImageResourceCache.Default.GetImage("images/actions/add_32x32.png"), 0);
            imageCollection1.Images.SetKeyName(0, "add_32x32.png");
            imageCollection1.InsertGalleryImage("addfile_32x32.png", "images/actions/addfile_32x32.png", DevExpress.Images.ImageResourceCache.Default.GetImage("images/actions/addfile_32x32.png"), 1);
            imageCollection1.Images.SetKeyName(1, "addfile_32x32.png");
            imageCollection1.InsertGalleryImage("additem_32x32.png", "images/actions/additem_32x32.png", DevExpress.Images.ImageResourceCache.Default.GetImage("images/actions/additem_32x32.png"), 2);
            imageCollection1.Images.SetKeyName(2, "additem_32x32.png");
            imageCollection1.InsertGalleryImage("apply_32x32.png", "images/actions/apply_32x32.png", DevExpress.Images.ImageResourceCache.Default.GetImage("images/actions/apply_32x32.png"), 3);
            imageCollection1.Images.SetKeyName(3, "apply_32x32.png");
            imageCollection1.InsertGalleryImage("cancel_32x32.png", "images/actions/cancel_32x32.png", DevExpress.Images.ImageResourceCache.Default.GetImage("images/actions/cancel_32x32.png"), 4);
            imageCollection1.Images.SetKeyName(4, "cancel_32x32.png");
            // 
            // gridControl
            // 
            gridControl.DataSource = favoriteInfoListBindingSource;
            gridControl.Dock = System.Windows.Forms.DockStyle.Fill;
            gridControl.Location = new System.Drawing.Point(0, 267);
            gridControl.MainView = gridView;
            gridControl.Name = "gridControl";
            gridControl.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {repositoryItemImageComboBox1});
            gridControl.Size = new System.Drawing.Size(382, 245);
            gridControl.TabIndex = 20;
            gridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {gridView});
            // 
            // gridView
            // 
            gridView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {ImageIndex, colItemFullName1, colItemName1});
            gridView.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
            gridView.GridControl = gridControl;
            gridView.Name = "gridView";
            gridView.OptionsBehavior.Editable = false;
            gridView.OptionsBehavior.ReadOnly = true;
            gridView.OptionsCustomization.AllowColumnMoving = false;
            gridView.OptionsCustomization.AllowFilter = false;
            gridView.OptionsCustomization.AllowSort = false;
            gridView.OptionsFind.FindNullPrompt = "Ведите текст для поиска";
            gridView.OptionsSelection.EnableAppearanceFocusedCell = false;
            gridView.OptionsView.ColumnAutoWidth = false;
            gridView.OptionsView.EnableAppearanceEvenRow = true;
            gridView.OptionsView.RowAutoHeight = true;
            gridView.OptionsView.ShowGroupPanel = false;
            gridView.OptionsView.ShowHorizontalLines = DevExpress.Utils.DefaultBoolean.False;
            gridView.OptionsView.ShowIndicator = false;
            gridView.OptionsView.ShowVerticalLines = DevExpress.Utils.DefaultBoolean.False;
            // 
            // ImageIndex
            // 
            ImageIndex.Caption = "gridColumn1";
            ImageIndex.ColumnEdit = repositoryItemImageComboBox1;
            ImageIndex.FieldName = "ImageIndex";
            ImageIndex.Name = "ImageIndex";
            ImageIndex.OptionsColumn.AllowEdit = false;
            ImageIndex.OptionsColumn.AllowSize = false;
            ImageIndex.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            ImageIndex.OptionsColumn.FixedWidth = true;
            ImageIndex.OptionsColumn.ReadOnly = true;
            ImageIndex.OptionsColumn.ShowCaption = false;
            ImageIndex.OptionsFilter.AllowAutoFilter = false;
            ImageIndex.OptionsFilter.AllowFilter = false;
            ImageIndex.Visible = true;
            ImageIndex.VisibleIndex = 0;
            ImageIndex.Width = 20;
            // 
            // repositoryItemImageComboBox1
            // 
            repositoryItemImageComboBox1.AutoHeight = false;
            repositoryItemImageComboBox1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            repositoryItemImageComboBox1.Items.AddRange(new DevExpress.XtraEditors.Controls.ImageComboBoxItem[] {new DevExpress.XtraEditors.Controls.ImageComboBoxItem("", "0", 0), new DevExpress.XtraEditors.Controls.ImageComboBoxItem("", "1", 1), new DevExpress.XtraEditors.Controls.ImageComboBoxItem("", "2", 2), new DevExpress.XtraEditors.Controls.ImageComboBoxItem("", "3", 3), new DevExpress.XtraEditors.Controls.ImageComboBoxItem("", "4", 4), new DevExpress.XtraEditors.Controls.ImageComboBoxItem("", "5", 5), new DevExpress.XtraEditors.Controls.ImageComboBoxItem("", "6", 6), new DevExpress.XtraEditors.Controls.ImageComboBoxItem("", "7", 7), new DevExpress.XtraEditors.Controls.ImageComboBoxItem("", "8", 8), new DevExpress.XtraEditors.Controls.ImageComboBoxItem("", "9", 9), new DevExpress.XtraEditors.Controls.ImageComboBoxItem("", "10", 10), new DevExpress.XtraEditors.Controls.ImageComboBoxItem("", "11", 11), new DevExpress.XtraEditors.Controls.ImageComboBoxItem("", "12", 12), new DevExpress.XtraEditors.Controls.ImageComboBoxItem("", "13", 13)});
            repositoryItemImageComboBox1.Name = "repositoryItemImageComboBox1";
            repositoryItemImageComboBox1.SmallImages = NavigationTreeListImages;
            // 
            // colItemFullName1
            // 
            colItemFullName1.FieldName = "ItemFullName";
            colItemFullName1.Name = "colItemFullName1";
            colItemFullName1.OptionsColumn.ShowCaption = false;
            colItemFullName1.Visible = true;
            colItemFullName1.VisibleIndex = 1;
            // 
            // colItemName1
            // 
            colItemName1.FieldName = "ItemName";
            colItemName1.Name = "colItemName1";
            colItemName1.OptionsColumn.ShowCaption = false;
            // 
            // FavoriteForm
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(382, 512);
            Controls.Add(gridControl);
            Controls.Add(gridFavorite);
            Controls.Add(barDockControlLeft);
            Controls.Add(barDockControlRight);
            Controls.Add(barDockControlBottom);
            Controls.Add(barDockControlTop);
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "FavoriteForm";
            Text = "Избранное";
            FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FavoriteForm_FormClosing);
            Load += new System.EventHandler(this.FavoriteForm_Load);
            ((System.ComponentModel.ISupportInitialize) (tileView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize) (gridFavorite)).EndInit();
            ((System.ComponentModel.ISupportInitialize) (favoriteInfoListBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize) (cardView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize) (NavigationTreeListImages)).EndInit();
            ((System.ComponentModel.ISupportInitialize) (popupMenu1)).EndInit();
            ((System.ComponentModel.ISupportInitialize) (barManager1)).EndInit();
            ((System.ComponentModel.ISupportInitialize) (imageCollection1)).EndInit();
            ((System.ComponentModel.ISupportInitialize) (gridControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize) (gridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize) (repositoryItemImageComboBox1)).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion

        private DevExpress.XtraGrid.GridControl gridFavorite;
        private System.Windows.Forms.BindingSource favoriteInfoListBindingSource;
        private DevExpress.XtraGrid.Views.Tile.TileView tileView1;
        private DevExpress.Utils.ImageCollection NavigationTreeListImages;
        private DevExpress.XtraBars.PopupMenu popupMenu1;
        private DevExpress.XtraBars.BarButtonItem bbiFind;
        private DevExpress.XtraBars.BarButtonItem bbiDelete;
        private DevExpress.XtraBars.BarManager barManager1;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraGrid.Views.Card.CardView cardView1;
        private DevExpress.XtraGrid.Columns.GridColumn colItemName;
        private DevExpress.XtraGrid.Columns.GridColumn colPicture;
        private DevExpress.XtraGrid.Columns.GridColumn colItemFullName;
        private DevExpress.XtraEditors.TileItem tileItem2;
        private DevExpress.XtraEditors.TileItem tileItem4;
        private DevExpress.Utils.ImageCollection imageCollection1;
        private DevExpress.XtraGrid.GridControl gridControl;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView;
        private DevExpress.XtraGrid.Columns.GridColumn ImageIndex;
        private DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox repositoryItemImageComboBox1;
        private DevExpress.XtraGrid.Columns.GridColumn colItemFullName1;
        private DevExpress.XtraGrid.Columns.GridColumn colItemName1;
    }
}
