namespace DrasaVex.Client.Desktop.Search
{
    partial class FoundListForm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FoundListForm));
            this.ColumnImages = new DevExpress.Utils.ImageCollection(this.components);
            this.G = new DevExpress.XtraGrid.GridControl();
            this.V = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colImage = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemImageComboBox1 = new DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox();
            this.gridColumn1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn3 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn4 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn5 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn19 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemImageComboBox2 = new DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox();
            this.imgCheckStatuses = new DevExpress.Utils.ImageCollection(this.components);
            this.gridColumn20 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn21 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn22 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemImageComboBox3 = new DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox();
            this.imgKonDcStatus = new DevExpress.Utils.ImageCollection(this.components);
            this.gridColumn23 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemImageComboBox4 = new DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox();
            this.imgWorkflowExist = new DevExpress.Utils.ImageCollection(this.components);
            this.gridColumn6 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn7 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn8 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn11 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn9 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn10 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn12 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn13 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn14 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn15 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn16 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn17 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn18 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.barManager1 = new DevExpress.XtraBars.BarManager(this.components);
            this.bar3 = new DevExpress.XtraBars.Bar();
            this.barStaticItem1 = new DevExpress.XtraBars.BarStaticItem();
            this.bsiDocsFound = new DevExpress.XtraBars.BarStaticItem();
            this.toolBar = new DevExpress.XtraBars.Bar();
            this.biToNavigator = new DevExpress.XtraBars.BarButtonItem();
            this.biRefresh = new DevExpress.XtraBars.BarButtonItem();
            this.biNewSearch = new DevExpress.XtraBars.BarButtonItem();
            this.biRowDelete = new DevExpress.XtraBars.BarButtonItem();
            this.biOpenForRead = new DevExpress.XtraBars.BarButtonItem();
            this.biPrint = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem1 = new DevExpress.XtraBars.BarButtonItem();
            this.biInProgress = new DevExpress.XtraBars.BarButtonItem();
            this.biReady = new DevExpress.XtraBars.BarButtonItem();
            this.biPassed = new DevExpress.XtraBars.BarButtonItem();
            this.biCorrectReport = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem2 = new DevExpress.XtraBars.BarButtonItem();
            this.biVerifyKS = new DevExpress.XtraBars.BarButtonItem();
            this.biVerifyXSD = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem8 = new DevExpress.XtraBars.BarButtonItem();
            this.biExportToXml = new DevExpress.XtraBars.BarButtonItem();
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.barHeaderItem1 = new DevExpress.XtraBars.BarHeaderItem();
            this.biDebugInfo = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem5 = new DevExpress.XtraBars.BarButtonItem();
            this.biKELiteInfo = new DevExpress.XtraBars.BarButtonItem();
            this.biKELiteSave = new DevExpress.XtraBars.BarButtonItem();
            this.barStaticItem2 = new DevExpress.XtraBars.BarStaticItem();
            this.barButtonItem6 = new DevExpress.XtraBars.BarButtonItem();
            this.biConturCheck = new DevExpress.XtraBars.BarButtonItem();
            this.biConturSend = new DevExpress.XtraBars.BarButtonItem();
            this.biChangeStatusTKS = new DevExpress.XtraBars.BarButtonItem();
            this.popupMenu = new DevExpress.XtraBars.PopupMenu(this.components);
            this.barButtonItem4 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem3 = new DevExpress.XtraBars.BarButtonItem();
            this.behaviorManager1 = new DevExpress.Utils.Behaviors.BehaviorManager(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.ColumnImages)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.G)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.V)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemImageComboBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemImageComboBox2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imgCheckStatuses)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemImageComboBox3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imgKonDcStatus)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemImageComboBox4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imgWorkflowExist)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenu)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.behaviorManager1)).BeginInit();
            this.SuspendLayout();
            // 
            // ColumnImages
            // 
            this.ColumnImages.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("ColumnImages.ImageStream")));
            this.ColumnImages.InsertImage(global::DrasaVex.Client.Desktop.Properties.Resources.ArrowUp, "ArrowUp", typeof(global::DrasaVex.Client.Desktop.Properties.Resources), 0);
            this.ColumnImages.Images.SetKeyName(0, "ArrowUp");
            this.ColumnImages.InsertImage(global::DrasaVex.Client.Desktop.Properties.Resources.document_gray, "document_gray", typeof(global::DrasaVex.Client.Desktop.Properties.Resources), 1);
            this.ColumnImages.Images.SetKeyName(1, "document_gray");
            this.ColumnImages.InsertImage(global::DrasaVex.Client.Desktop.Properties.Resources.document_red, "document_red", typeof(global::DrasaVex.Client.Desktop.Properties.Resources), 2);
            this.ColumnImages.Images.SetKeyName(2, "document_red");
            this.ColumnImages.InsertImage(global::DrasaVex.Client.Desktop.Properties.Resources.document_green, "document_green", typeof(global::DrasaVex.Client.Desktop.Properties.Resources), 3);
            this.ColumnImages.Images.SetKeyName(3, "document_green");
            this.ColumnImages.InsertImage(global::DrasaVex.Client.Desktop.Properties.Resources.document_blue, "document_blue", typeof(global::DrasaVex.Client.Desktop.Properties.Resources), 4);
            this.ColumnImages.Images.SetKeyName(4, "document_blue");
            this.ColumnImages.InsertImage(global::DrasaVex.Client.Desktop.Properties.Resources.document_blue_cross, "document_blue_cross", typeof(global::DrasaVex.Client.Desktop.Properties.Resources), 5);
            this.ColumnImages.Images.SetKeyName(5, "document_blue_cross");
            this.ColumnImages.InsertImage(global::DrasaVex.Client.Desktop.Properties.Resources.Paper1, "Paper1", typeof(global::DrasaVex.Client.Desktop.Properties.Resources), 6);
            this.ColumnImages.Images.SetKeyName(6, "Paper1");
            this.ColumnImages.InsertImage(global::DrasaVex.Client.Desktop.Properties.Resources.UsbDrive, "UsbDrive", typeof(global::DrasaVex.Client.Desktop.Properties.Resources), 7);
            this.ColumnImages.Images.SetKeyName(7, "UsbDrive");
            this.ColumnImages.InsertImage(global::DrasaVex.Client.Desktop.Properties.Resources.Folder1, "Folder1", typeof(global::DrasaVex.Client.Desktop.Properties.Resources), 8);
            this.ColumnImages.Images.SetKeyName(8, "Folder1");
            this.ColumnImages.InsertImage(global::DrasaVex.Client.Desktop.Properties.Resources.addfile_16x16, "addfile_16x16", typeof(global::DrasaVex.Client.Desktop.Properties.Resources), 9);
            this.ColumnImages.Images.SetKeyName(9, "addfile_16x16");
            // 
            // G
            // 
            this.G.Dock = System.Windows.Forms.DockStyle.Fill;
            this.G.Location = new System.Drawing.Point(0, 31);
            this.G.MainView = this.V;
            this.G.Name = "G";
            this.G.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemImageComboBox1,
            this.repositoryItemImageComboBox2,
            this.repositoryItemImageComboBox3,
            this.repositoryItemImageComboBox4});
            this.G.Size = new System.Drawing.Size(1400, 485);
            this.G.TabIndex = 0;
            this.G.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.V});
            this.G.DataSourceChanged += new System.EventHandler(this.G_DataSourceChanged);
            // 
            // V
            // 
            this.V.Appearance.ViewCaption.Options.UseTextOptions = true;
            this.V.Appearance.ViewCaption.TextOptions.Trimming = DevExpress.Utils.Trimming.Word;
            this.V.Appearance.ViewCaption.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.V.ColumnPanelRowHeight = 45;
            this.V.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colImage,
            this.gridColumn1,
            this.gridColumn2,
            this.gridColumn3,
            this.gridColumn4,
            this.gridColumn5,
            this.gridColumn19,
            this.gridColumn20,
            this.gridColumn21,
            this.gridColumn22,
            this.gridColumn23,
            this.gridColumn6,
            this.gridColumn7,
            this.gridColumn8,
            this.gridColumn11,
            this.gridColumn9,
            this.gridColumn10,
            this.gridColumn12,
            this.gridColumn13,
            this.gridColumn14,
            this.gridColumn15,
            this.gridColumn16,
            this.gridColumn17,
            this.gridColumn18});
            this.V.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
            this.V.GridControl = this.G;
            this.V.Name = "V";
            this.V.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.False;
            this.V.OptionsBehavior.AllowDeleteRows = DevExpress.Utils.DefaultBoolean.False;
            this.V.OptionsBehavior.AutoSelectAllInEditor = false;
            this.V.OptionsBehavior.Editable = false;
            this.V.OptionsBehavior.ReadOnly = true;
            this.V.OptionsCustomization.AllowColumnMoving = false;
            this.V.OptionsCustomization.AllowFilter = false;
            this.V.OptionsCustomization.AllowQuickHideColumns = false;
            this.V.OptionsFind.AlwaysVisible = true;
            this.V.OptionsFind.FindNullPrompt = "";
            this.V.OptionsFind.ShowCloseButton = false;
            this.V.OptionsFind.ShowFindButton = false;
            this.V.OptionsLayout.Columns.AddNewColumns = false;
            this.V.OptionsLayout.Columns.RemoveOldColumns = false;
            this.V.OptionsMenu.EnableColumnMenu = false;
            this.V.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.V.OptionsSelection.MultiSelect = true;
            this.V.OptionsView.ColumnAutoWidth = false;
            this.V.OptionsView.EnableAppearanceOddRow = true;
            this.V.OptionsView.RowAutoHeight = true;
            this.V.OptionsView.ShowDetailButtons = false;
            this.V.OptionsView.ShowFilterPanelMode = DevExpress.XtraGrid.Views.Base.ShowFilterPanelMode.Never;
            this.V.OptionsView.ShowGroupPanel = false;
            this.V.OptionsView.ShowHorizontalLines = DevExpress.Utils.DefaultBoolean.False;
            this.V.OptionsView.ShowIndicator = false;
            this.V.OptionsView.ShowVerticalLines = DevExpress.Utils.DefaultBoolean.False;
            this.V.ViewCaption = "true";
            this.V.ViewCaptionHeight = 45;
            this.V.SelectionChanged += new DevExpress.Data.SelectionChangedEventHandler(this.V_SelectionChanged);
            this.V.CustomColumnDisplayText += new DevExpress.XtraGrid.Views.Base.CustomColumnDisplayTextEventHandler(this.V_CustomColumnDisplayText);
            this.V.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.V_KeyPress);
            this.V.DoubleClick += new System.EventHandler(this.V_DoubleClick);
            // 
            // colImage
            // 
            this.colImage.Caption = "Images";
            this.colImage.ColumnEdit = this.repositoryItemImageComboBox1;
            this.colImage.FieldName = "DOC_STATUS";
            this.colImage.Name = "colImage";
            this.colImage.OptionsColumn.AllowEdit = false;
            this.colImage.OptionsColumn.AllowFocus = false;
            this.colImage.OptionsColumn.AllowSize = false;
            this.colImage.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.colImage.OptionsColumn.FixedWidth = true;
            this.colImage.OptionsColumn.ReadOnly = true;
            this.colImage.OptionsColumn.ShowCaption = false;
            this.colImage.OptionsFilter.AllowAutoFilter = false;
            this.colImage.OptionsFilter.AllowFilter = false;
            this.colImage.Visible = true;
            this.colImage.VisibleIndex = 0;
            this.colImage.Width = 20;
            // 
            // repositoryItemImageComboBox1
            // 
            this.repositoryItemImageComboBox1.AutoHeight = false;
            this.repositoryItemImageComboBox1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemImageComboBox1.Items.AddRange(new DevExpress.XtraEditors.Controls.ImageComboBoxItem[] {
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("", 0, 1),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("", 1, 2),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("", 2, 3),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("", 3, 4),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("", 4, 5)});
            this.repositoryItemImageComboBox1.LargeImages = this.ColumnImages;
            this.repositoryItemImageComboBox1.Name = "repositoryItemImageComboBox1";
            // 
            // gridColumn1
            // 
            this.gridColumn1.AppearanceHeader.Options.UseTextOptions = true;
            this.gridColumn1.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gridColumn1.AppearanceHeader.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.gridColumn1.Caption = "Период отчетности";
            this.gridColumn1.FieldName = "periodIndexLevel";
            this.gridColumn1.Name = "gridColumn1";
            this.gridColumn1.OptionsColumn.AllowEdit = false;
            this.gridColumn1.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.gridColumn1.OptionsColumn.FixedWidth = true;
            this.gridColumn1.OptionsColumn.ReadOnly = true;
            this.gridColumn1.Visible = true;
            this.gridColumn1.VisibleIndex = 1;
            this.gridColumn1.Width = 150;
            // 
            // gridColumn2
            // 
            this.gridColumn2.AppearanceHeader.Options.UseTextOptions = true;
            this.gridColumn2.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gridColumn2.AppearanceHeader.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.gridColumn2.Caption = "Наименование формы документа";
            this.gridColumn2.FieldName = "DOC_FORM_DOC_TYPE_REGULAR_NAME";
            this.gridColumn2.Name = "gridColumn2";
            this.gridColumn2.Visible = true;
            this.gridColumn2.VisibleIndex = 2;
            this.gridColumn2.Width = 196;
            // 
            // gridColumn3
            // 
            this.gridColumn3.AppearanceCell.Options.UseTextOptions = true;
            this.gridColumn3.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gridColumn3.AppearanceHeader.Options.UseTextOptions = true;
            this.gridColumn3.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gridColumn3.AppearanceHeader.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.gridColumn3.Caption = "Уточ нение";
            this.gridColumn3.FieldName = "DOC_CORRECTION_NUMBER";
            this.gridColumn3.Name = "gridColumn3";
            this.gridColumn3.Visible = true;
            this.gridColumn3.VisibleIndex = 3;
            this.gridColumn3.Width = 40;
            // 
            // gridColumn4
            // 
            this.gridColumn4.AppearanceCell.Options.UseTextOptions = true;
            this.gridColumn4.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gridColumn4.AppearanceHeader.Options.UseTextOptions = true;
            this.gridColumn4.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gridColumn4.AppearanceHeader.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.gridColumn4.Caption = "Экзем пляр";
            this.gridColumn4.FieldName = "DOC_INSTANCE_NUMBER";
            this.gridColumn4.Name = "gridColumn4";
            this.gridColumn4.Visible = true;
            this.gridColumn4.VisibleIndex = 4;
            this.gridColumn4.Width = 45;
            // 
            // gridColumn5
            // 
            this.gridColumn5.AppearanceCell.Options.UseTextOptions = true;
            this.gridColumn5.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gridColumn5.AppearanceHeader.Options.UseTextOptions = true;
            this.gridColumn5.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gridColumn5.Caption = "Состояние";
            this.gridColumn5.FieldName = "STR_DOC_STATUS";
            this.gridColumn5.Name = "gridColumn5";
            this.gridColumn5.SortMode = DevExpress.XtraGrid.ColumnSortMode.DisplayText;
            this.gridColumn5.UnboundType = DevExpress.Data.UnboundColumnType.String;
            this.gridColumn5.Visible = true;
            this.gridColumn5.VisibleIndex = 5;
            this.gridColumn5.Width = 65;
            // 
            // gridColumn19
            // 
            this.gridColumn19.Caption = "F7";
            this.gridColumn19.ColumnEdit = this.repositoryItemImageComboBox2;
            this.gridColumn19.FieldName = "CalcStatus";
            this.gridColumn19.MaxWidth = 20;
            this.gridColumn19.Name = "gridColumn19";
            this.gridColumn19.Visible = true;
            this.gridColumn19.VisibleIndex = 6;
            this.gridColumn19.Width = 20;
            // 
            // repositoryItemImageComboBox2
            // 
            this.repositoryItemImageComboBox2.AutoHeight = false;
            this.repositoryItemImageComboBox2.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemImageComboBox2.Items.AddRange(new DevExpress.XtraEditors.Controls.ImageComboBoxItem[] {
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("", 0, 0),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("", 1, 1),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("", 2, 2),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("", 3, 3)});
            this.repositoryItemImageComboBox2.LargeImages = this.imgCheckStatuses;
            this.repositoryItemImageComboBox2.Name = "repositoryItemImageComboBox2";
            // 
            // imgCheckStatuses
            // 
            this.imgCheckStatuses.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("imgCheckStatuses.ImageStream")));
            this.imgCheckStatuses.InsertImage(global::DrasaVex.Client.Desktop.Properties.Resources.gray_none_16, "gray_none_16", typeof(global::DrasaVex.Client.Desktop.Properties.Resources), 0);
            this.imgCheckStatuses.Images.SetKeyName(0, "gray_none_16");
            this.imgCheckStatuses.InsertImage(global::DrasaVex.Client.Desktop.Properties.Resources.green_checked_32, "green_checked_32", typeof(global::DrasaVex.Client.Desktop.Properties.Resources), 1);
            this.imgCheckStatuses.Images.SetKeyName(1, "green_checked_32");
            this.imgCheckStatuses.InsertImage(global::DrasaVex.Client.Desktop.Properties.Resources.yellow_danger_32, "yellow_danger_32", typeof(global::DrasaVex.Client.Desktop.Properties.Resources), 2);
            this.imgCheckStatuses.Images.SetKeyName(2, "yellow_danger_32");
            this.imgCheckStatuses.InsertImage(global::DrasaVex.Client.Desktop.Properties.Resources.red_danger_32, "red_danger_32", typeof(global::DrasaVex.Client.Desktop.Properties.Resources), 3);
            this.imgCheckStatuses.Images.SetKeyName(3, "red_danger_32");
            // 
            // gridColumn20
            // 
            this.gridColumn20.Caption = "F8";
            this.gridColumn20.ColumnEdit = this.repositoryItemImageComboBox2;
            this.gridColumn20.FieldName = "CheckStatus";
            this.gridColumn20.MaxWidth = 20;
            this.gridColumn20.Name = "gridColumn20";
            this.gridColumn20.Visible = true;
            this.gridColumn20.VisibleIndex = 7;
            this.gridColumn20.Width = 20;
            // 
            // gridColumn21
            // 
            this.gridColumn21.Caption = "F9";
            this.gridColumn21.ColumnEdit = this.repositoryItemImageComboBox2;
            this.gridColumn21.FieldName = "XsdCheckStatus";
            this.gridColumn21.MaxWidth = 20;
            this.gridColumn21.Name = "gridColumn21";
            this.gridColumn21.Visible = true;
            this.gridColumn21.VisibleIndex = 8;
            this.gridColumn21.Width = 20;
            // 
            // gridColumn22
            // 
            this.gridColumn22.AppearanceHeader.Options.UseTextOptions = true;
            this.gridColumn22.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gridColumn22.AppearanceHeader.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.gridColumn22.Caption = "ДО с КЭ";
            this.gridColumn22.ColumnEdit = this.repositoryItemImageComboBox3;
            this.gridColumn22.FieldName = "KonDcExist";
            this.gridColumn22.ImageAlignment = System.Drawing.StringAlignment.Center;
            this.gridColumn22.Name = "gridColumn22";
            this.gridColumn22.Visible = true;
            this.gridColumn22.VisibleIndex = 9;
            this.gridColumn22.Width = 56;
            // 
            // repositoryItemImageComboBox3
            // 
            this.repositoryItemImageComboBox3.AutoHeight = false;
            this.repositoryItemImageComboBox3.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemImageComboBox3.GlyphAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.repositoryItemImageComboBox3.Items.AddRange(new DevExpress.XtraEditors.Controls.ImageComboBoxItem[] {
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("", true, 0),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("", false, -1)});
            this.repositoryItemImageComboBox3.LargeImages = this.imgKonDcStatus;
            this.repositoryItemImageComboBox3.Name = "repositoryItemImageComboBox3";
            // 
            // imgKonDcStatus
            // 
            this.imgKonDcStatus.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("imgKonDcStatus.ImageStream")));
            this.imgKonDcStatus.InsertImage(global::DrasaVex.Client.Desktop.Properties.Resources.link_blue, "link_blue", typeof(global::DrasaVex.Client.Desktop.Properties.Resources), 0);
            this.imgKonDcStatus.Images.SetKeyName(0, "link_blue");
            // 
            // gridColumn23
            // 
            this.gridColumn23.AppearanceHeader.Options.UseTextOptions = true;
            this.gridColumn23.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gridColumn23.AppearanceHeader.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.gridColumn23.Caption = "ДО сохранён";
            this.gridColumn23.ColumnEdit = this.repositoryItemImageComboBox4;
            this.gridColumn23.FieldName = "WorkflowExist";
            this.gridColumn23.ImageAlignment = System.Drawing.StringAlignment.Center;
            this.gridColumn23.Name = "gridColumn23";
            this.gridColumn23.Visible = true;
            this.gridColumn23.VisibleIndex = 10;
            this.gridColumn23.Width = 58;
            // 
            // repositoryItemImageComboBox4
            // 
            this.repositoryItemImageComboBox4.AutoHeight = false;
            this.repositoryItemImageComboBox4.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemImageComboBox4.GlyphAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.repositoryItemImageComboBox4.Items.AddRange(new DevExpress.XtraEditors.Controls.ImageComboBoxItem[] {
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("", false, -1),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("", true, 0)});
            this.repositoryItemImageComboBox4.LargeImages = this.imgWorkflowExist;
            this.repositoryItemImageComboBox4.Name = "repositoryItemImageComboBox4";
            this.repositoryItemImageComboBox4.ReadOnly = true;
            // 
            // imgWorkflowExist
            // 
            this.imgWorkflowExist.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("imgWorkflowExist.ImageStream")));
            this.imgWorkflowExist.InsertGalleryImage("database_16x16.png", "images/data/database_16x16.png", DevExpress.Images.ImageResourceCache.Default.GetImage("images/data/database_16x16.png"), 0);
            this.imgWorkflowExist.Images.SetKeyName(0, "database_16x16.png");
            // 
            // gridColumn6
            // 
            this.gridColumn6.AppearanceCell.Options.UseTextOptions = true;
            this.gridColumn6.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.gridColumn6.AppearanceCell.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.gridColumn6.AppearanceCell.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.gridColumn6.AppearanceHeader.Options.UseTextOptions = true;
            this.gridColumn6.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gridColumn6.Caption = "ТКС";
            this.gridColumn6.FieldName = "DOC_KON_STATUS";
            this.gridColumn6.Name = "gridColumn6";
            this.gridColumn6.Visible = true;
            this.gridColumn6.VisibleIndex = 11;
            this.gridColumn6.Width = 160;
            // 
            // gridColumn7
            // 
            this.gridColumn7.AppearanceHeader.Options.UseTextOptions = true;
            this.gridColumn7.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gridColumn7.Caption = "ИНН";
            this.gridColumn7.FieldName = "REPORT_STREAM_SENDER_INN";
            this.gridColumn7.Name = "gridColumn7";
            this.gridColumn7.Visible = true;
            this.gridColumn7.VisibleIndex = 12;
            this.gridColumn7.Width = 90;
            // 
            // gridColumn8
            // 
            this.gridColumn8.AppearanceHeader.Options.UseTextOptions = true;
            this.gridColumn8.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gridColumn8.Caption = "КПП";
            this.gridColumn8.FieldName = "REPORT_STREAM_SENDER_KPP";
            this.gridColumn8.Name = "gridColumn8";
            this.gridColumn8.Visible = true;
            this.gridColumn8.VisibleIndex = 13;
            this.gridColumn8.Width = 70;
            // 
            // gridColumn11
            // 
            this.gridColumn11.AppearanceHeader.Options.UseTextOptions = true;
            this.gridColumn11.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gridColumn11.Caption = "К орг.";
            this.gridColumn11.FieldName = "STATE_AGENCY_CODE";
            this.gridColumn11.Name = "gridColumn11";
            this.gridColumn11.Visible = true;
            this.gridColumn11.VisibleIndex = 14;
            this.gridColumn11.Width = 50;
            // 
            // gridColumn9
            // 
            this.gridColumn9.AppearanceHeader.Options.UseTextOptions = true;
            this.gridColumn9.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gridColumn9.Caption = "Наименование/ФИО";
            this.gridColumn9.FieldName = "REPORT_STREAM_SENDER_SHORT_NAME";
            this.gridColumn9.Name = "gridColumn9";
            this.gridColumn9.Visible = true;
            this.gridColumn9.VisibleIndex = 15;
            this.gridColumn9.Width = 220;
            // 
            // gridColumn10
            // 
            this.gridColumn10.AppearanceHeader.Options.UseTextOptions = true;
            this.gridColumn10.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gridColumn10.AppearanceHeader.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.gridColumn10.Caption = "Комплект отчетности";
            this.gridColumn10.FieldName = "REPORT_STREAM_NAME";
            this.gridColumn10.Name = "gridColumn10";
            this.gridColumn10.Visible = true;
            this.gridColumn10.VisibleIndex = 16;
            this.gridColumn10.Width = 100;
            // 
            // gridColumn12
            // 
            this.gridColumn12.AppearanceHeader.Options.UseTextOptions = true;
            this.gridColumn12.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gridColumn12.AppearanceHeader.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.gridColumn12.Caption = "Срок сдачи";
            this.gridColumn12.FieldName = "SLOT_DATE_OF_REPORT";
            this.gridColumn12.Name = "gridColumn12";
            this.gridColumn12.Visible = true;
            this.gridColumn12.VisibleIndex = 17;
            this.gridColumn12.Width = 70;
            // 
            // gridColumn13
            // 
            this.gridColumn13.AppearanceHeader.Options.UseTextOptions = true;
            this.gridColumn13.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gridColumn13.AppearanceHeader.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.gridColumn13.Caption = "Подписано руководителем";
            this.gridColumn13.FieldName = "DOC_HEAD_SIGN_SHORT_NAME";
            this.gridColumn13.Name = "gridColumn13";
            this.gridColumn13.Visible = true;
            this.gridColumn13.VisibleIndex = 18;
            this.gridColumn13.Width = 105;
            // 
            // gridColumn14
            // 
            this.gridColumn14.AppearanceHeader.Options.UseTextOptions = true;
            this.gridColumn14.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gridColumn14.AppearanceHeader.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.gridColumn14.Caption = "Подписано главным бухгалтером";
            this.gridColumn14.FieldName = "DOC_ACC_GENERAL_SIGN_SHORT_NAME";
            this.gridColumn14.Name = "gridColumn14";
            this.gridColumn14.Visible = true;
            this.gridColumn14.VisibleIndex = 19;
            this.gridColumn14.Width = 93;
            // 
            // gridColumn15
            // 
            this.gridColumn15.AppearanceHeader.Options.UseTextOptions = true;
            this.gridColumn15.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gridColumn15.AppearanceHeader.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.gridColumn15.Caption = "Подписано представителем";
            this.gridColumn15.FieldName = "DOC_ENVOY_SIGN_SHORT_NAME";
            this.gridColumn15.Name = "gridColumn15";
            this.gridColumn15.Visible = true;
            this.gridColumn15.VisibleIndex = 20;
            this.gridColumn15.Width = 92;
            // 
            // gridColumn16
            // 
            this.gridColumn16.AppearanceHeader.Options.UseTextOptions = true;
            this.gridColumn16.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gridColumn16.AppearanceHeader.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.gridColumn16.Caption = "Дата документа";
            this.gridColumn16.FieldName = "DOC_SIGNING_DATE";
            this.gridColumn16.Name = "gridColumn16";
            this.gridColumn16.Visible = true;
            this.gridColumn16.VisibleIndex = 21;
            this.gridColumn16.Width = 69;
            // 
            // gridColumn17
            // 
            this.gridColumn17.AppearanceHeader.Options.UseTextOptions = true;
            this.gridColumn17.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gridColumn17.AppearanceHeader.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.gridColumn17.Caption = "Номер доку мента";
            this.gridColumn17.FieldName = "DOC_NUMBER";
            this.gridColumn17.Name = "gridColumn17";
            this.gridColumn17.Visible = true;
            this.gridColumn17.VisibleIndex = 22;
            this.gridColumn17.Width = 60;
            // 
            // gridColumn18
            // 
            this.gridColumn18.Caption = "Примечание";
            this.gridColumn18.FieldName = "DocNote";
            this.gridColumn18.Name = "gridColumn18";
            this.gridColumn18.Visible = true;
            this.gridColumn18.VisibleIndex = 23;
            // 
            // barManager1
            // 
            this.barManager1.AllowCustomization = false;
            this.barManager1.AllowMoveBarOnToolbar = false;
            this.barManager1.AllowQuickCustomization = false;
            this.barManager1.AllowShowToolbarsPopup = false;
            this.barManager1.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.bar3,
            this.toolBar});
            this.barManager1.Categories.AddRange(new DevExpress.XtraBars.BarManagerCategory[] {
            new DevExpress.XtraBars.BarManagerCategory("PopUpMenu", new System.Guid("a876b321-4050-41de-8ba2-86217c1c191f"))});
            this.barManager1.DockControls.Add(this.barDockControlTop);
            this.barManager1.DockControls.Add(this.barDockControlBottom);
            this.barManager1.DockControls.Add(this.barDockControlLeft);
            this.barManager1.DockControls.Add(this.barDockControlRight);
            this.barManager1.Form = this;
            this.barManager1.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.barHeaderItem1,
            this.barStaticItem1,
            this.bsiDocsFound,
            this.biRefresh,
            this.biNewSearch,
            this.biRowDelete,
            this.biOpenForRead,
            this.biDebugInfo,
            this.biToNavigator,
            this.biInProgress,
            this.biReady,
            this.biPassed,
            this.barButtonItem1,
            this.barButtonItem2,
            this.biCorrectReport,
            this.biVerifyKS,
            this.biVerifyXSD,
            this.barButtonItem8,
            this.barButtonItem5,
            this.biExportToXml,
            this.biPrint,
            this.biKELiteInfo,
            this.biKELiteSave,
            this.barStaticItem2,
            this.barButtonItem6,
            this.biConturCheck,
            this.biConturSend,
            this.biChangeStatusTKS});
            this.barManager1.MaxItemId = 38;
            this.barManager1.StatusBar = this.bar3;
            // 
            // bar3
            // 
            this.bar3.BarName = "Status bar";
            this.bar3.CanDockStyle = DevExpress.XtraBars.BarCanDockStyle.Bottom;
            this.bar3.DockCol = 0;
            this.bar3.DockRow = 0;
            this.bar3.DockStyle = DevExpress.XtraBars.BarDockStyle.Bottom;
            this.bar3.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barStaticItem1),
            new DevExpress.XtraBars.LinkPersistInfo(this.bsiDocsFound)});
            this.bar3.OptionsBar.AllowQuickCustomization = false;
            this.bar3.OptionsBar.DrawDragBorder = false;
            this.bar3.OptionsBar.DrawSizeGrip = true;
            this.bar3.OptionsBar.UseWholeRow = true;
            this.bar3.Text = "Status bar";
            // 
            // barStaticItem1
            // 
            this.barStaticItem1.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Left;
            this.barStaticItem1.Caption = "Найдено документов:";
            this.barStaticItem1.Id = 1;
            this.barStaticItem1.Name = "barStaticItem1";
            this.barStaticItem1.TextAlignment = System.Drawing.StringAlignment.Far;
            // 
            // bsiDocsFound
            // 
            this.bsiDocsFound.Caption = "0";
            this.bsiDocsFound.Id = 2;
            this.bsiDocsFound.Name = "bsiDocsFound";
            this.bsiDocsFound.TextAlignment = System.Drawing.StringAlignment.Near;
            // 
            // toolBar
            // 
            this.toolBar.BarName = "Панель инструментов";
            this.toolBar.CanDockStyle = DevExpress.XtraBars.BarCanDockStyle.Top;
            this.toolBar.DockCol = 0;
            this.toolBar.DockRow = 0;
            this.toolBar.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.toolBar.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.biToNavigator),
            new DevExpress.XtraBars.LinkPersistInfo(this.biRefresh),
            new DevExpress.XtraBars.LinkPersistInfo(this.biNewSearch),
            new DevExpress.XtraBars.LinkPersistInfo(this.biRowDelete),
            new DevExpress.XtraBars.LinkPersistInfo(this.biOpenForRead),
            new DevExpress.XtraBars.LinkPersistInfo(this.biPrint),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem1),
            new DevExpress.XtraBars.LinkPersistInfo(this.biInProgress),
            new DevExpress.XtraBars.LinkPersistInfo(this.biReady),
            new DevExpress.XtraBars.LinkPersistInfo(this.biPassed),
            new DevExpress.XtraBars.LinkPersistInfo(this.biCorrectReport),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem2),
            new DevExpress.XtraBars.LinkPersistInfo(this.biVerifyKS),
            new DevExpress.XtraBars.LinkPersistInfo(this.biVerifyXSD),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem8),
            new DevExpress.XtraBars.LinkPersistInfo(this.biExportToXml)});
            this.toolBar.OptionsBar.DisableCustomization = true;
            this.toolBar.OptionsBar.DrawBorder = false;
            this.toolBar.OptionsBar.UseWholeRow = true;
            this.toolBar.Text = "toolBar";
            // 
            // biToNavigator
            // 
            this.biToNavigator.Caption = "Показать документ в Навигаторе";
            this.biToNavigator.Hint = "Показать документ в Навигаторе";
            this.biToNavigator.Id = 15;
            this.biToNavigator.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("biToNavigator.ImageOptions.Image")));
            this.biToNavigator.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("biToNavigator.ImageOptions.LargeImage")));
            this.biToNavigator.Name = "biToNavigator";
            this.biToNavigator.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.toNavigator_ItemClick);
            // 
            // biRefresh
            // 
            this.biRefresh.Caption = "Обновить список";
            this.biRefresh.Hint = "Обновить список";
            this.biRefresh.Id = 3;
            this.biRefresh.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("biRefresh.ImageOptions.Image")));
            this.biRefresh.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("biRefresh.ImageOptions.LargeImage")));
            this.biRefresh.Name = "biRefresh";
            this.biRefresh.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.biRefresh_ItemClick);
            // 
            // biNewSearch
            // 
            this.biNewSearch.Caption = "Изменить критерии поиска";
            this.biNewSearch.Hint = "Изменить критерии поиска";
            this.biNewSearch.Id = 4;
            this.biNewSearch.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("biNewSearch.ImageOptions.Image")));
            this.biNewSearch.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("biNewSearch.ImageOptions.LargeImage")));
            this.biNewSearch.Name = "biNewSearch";
            this.biNewSearch.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.biNewSearch_ItemClick);
            // 
            // biRowDelete
            // 
            this.biRowDelete.Caption = "Удалить из списка";
            this.biRowDelete.Hint = "Удалить из списка";
            this.biRowDelete.Id = 5;
            this.biRowDelete.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("biRowDelete.ImageOptions.Image")));
            this.biRowDelete.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("biRowDelete.ImageOptions.LargeImage")));
            this.biRowDelete.Name = "biRowDelete";
            this.biRowDelete.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.biRowDelete_ItemClick);
            // 
            // biOpenForRead
            // 
            this.biOpenForRead.Caption = "Открыть только для чтения";
            this.biOpenForRead.Hint = "Открыть только для чтения";
            this.biOpenForRead.Id = 6;
            this.biOpenForRead.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("biOpenForRead.ImageOptions.Image")));
            this.biOpenForRead.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("biOpenForRead.ImageOptions.LargeImage")));
            this.biOpenForRead.Name = "biOpenForRead";
            this.biOpenForRead.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.biOpenForRead_ItemClick);
            // 
            // biPrint
            // 
            this.biPrint.Caption = "Печать документа";
            this.biPrint.Description = "Печать документа";
            this.biPrint.Hint = "Печать документа (Ctrl+P)";
            this.biPrint.Id = 29;
            this.biPrint.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("biPrint.ImageOptions.Image")));
            this.biPrint.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("biPrint.ImageOptions.LargeImage")));
            this.biPrint.Name = "biPrint";
            this.biPrint.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.biPrint_ItemClick);
            // 
            // barButtonItem1
            // 
            this.barButtonItem1.Caption = "|";
            this.barButtonItem1.Enabled = false;
            this.barButtonItem1.Id = 19;
            this.barButtonItem1.Name = "barButtonItem1";
            // 
            // biInProgress
            // 
            this.biInProgress.Caption = "Перевести в состояние \"В работе\"";
            this.biInProgress.Hint = "Перевести в состояние \"В работе\"";
            this.biInProgress.Id = 16;
            this.biInProgress.ImageOptions.Image = global::DrasaVex.Client.Desktop.Properties.Resources.InProgress_red_16;
            this.biInProgress.Name = "biInProgress";
            this.biInProgress.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.biInProgress_ItemClick);
            // 
            // biReady
            // 
            this.biReady.Caption = "Перевести в состояние \"Готов к сдаче\"";
            this.biReady.Hint = "Перевести в состояние \"Готов к сдаче\"";
            this.biReady.Id = 17;
            this.biReady.ImageOptions.Image = global::DrasaVex.Client.Desktop.Properties.Resources.Ready_green_16;
            this.biReady.Name = "biReady";
            this.biReady.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.biReady_ItemClick);
            // 
            // biPassed
            // 
            this.biPassed.Caption = "Перевести в состояние \"Сдан в ФНС\"";
            this.biPassed.Hint = "Перевести в состояние \"Сдан в ФНС\"";
            this.biPassed.Id = 18;
            this.biPassed.ImageOptions.Image = global::DrasaVex.Client.Desktop.Properties.Resources.Passed_blue_16;
            this.biPassed.Name = "biPassed";
            this.biPassed.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.biPassed_ItemClick);
            // 
            // biCorrectReport
            // 
            this.biCorrectReport.Caption = "Создать уточняющий документ";
            this.biCorrectReport.Hint = "Создать уточняющий документ";
            this.biCorrectReport.Id = 21;
            this.biCorrectReport.ImageOptions.Image = global::DrasaVex.Client.Desktop.Properties.Resources.Updated_blue_16;
            this.biCorrectReport.Name = "biCorrectReport";
            this.biCorrectReport.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.biCorrectReport_ItemClick);
            // 
            // barButtonItem2
            // 
            this.barButtonItem2.Caption = "|";
            this.barButtonItem2.Enabled = false;
            this.barButtonItem2.Id = 20;
            this.barButtonItem2.Name = "barButtonItem2";
            // 
            // biVerifyKS
            // 
            this.biVerifyKS.Caption = "Проверить документ по контрольным соотношениям (F8)";
            this.biVerifyKS.Hint = "Проверить документ по контрольным соотношениям (F8)";
            this.biVerifyKS.Id = 22;
            this.biVerifyKS.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("biVerifyKS.ImageOptions.Image")));
            this.biVerifyKS.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("biVerifyKS.ImageOptions.LargeImage")));
            this.biVerifyKS.Name = "biVerifyKS";
            this.biVerifyKS.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.biVerifyKS_ItemClick);
            // 
            // biVerifyXSD
            // 
            this.biVerifyXSD.Caption = "Форматно-логический контроль документов (F9)";
            this.biVerifyXSD.Hint = "Форматно-логический контроль документов (F9)";
            this.biVerifyXSD.Id = 23;
            this.biVerifyXSD.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("biVerifyXSD.ImageOptions.Image")));
            this.biVerifyXSD.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("biVerifyXSD.ImageOptions.LargeImage")));
            this.biVerifyXSD.Name = "biVerifyXSD";
            this.biVerifyXSD.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.biVerifyXSD_ItemClick);
            // 
            // barButtonItem8
            // 
            this.barButtonItem8.Caption = "|";
            this.barButtonItem8.Enabled = false;
            this.barButtonItem8.Id = 24;
            this.barButtonItem8.Name = "barButtonItem8";
            // 
            // biExportToXml
            // 
            this.biExportToXml.Caption = "Выгрузить на диск";
            this.biExportToXml.Hint = "Выгрузить на диск";
            this.biExportToXml.Id = 28;
            this.biExportToXml.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("biExportToXml.ImageOptions.Image")));
            this.biExportToXml.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("biExportToXml.ImageOptions.LargeImage")));
            this.biExportToXml.Name = "biExportToXml";
            this.biExportToXml.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.biExportToXml_ItemClick);
            // 
            // barDockControlTop
            // 
            this.barDockControlTop.CausesValidation = false;
            this.barDockControlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.barDockControlTop.Location = new System.Drawing.Point(0, 0);
            this.barDockControlTop.Manager = this.barManager1;
            this.barDockControlTop.Size = new System.Drawing.Size(1400, 31);
            // 
            // barDockControlBottom
            // 
            this.barDockControlBottom.CausesValidation = false;
            this.barDockControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.barDockControlBottom.Location = new System.Drawing.Point(0, 516);
            this.barDockControlBottom.Manager = this.barManager1;
            this.barDockControlBottom.Size = new System.Drawing.Size(1400, 25);
            // 
            // barDockControlLeft
            // 
            this.barDockControlLeft.CausesValidation = false;
            this.barDockControlLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.barDockControlLeft.Location = new System.Drawing.Point(0, 31);
            this.barDockControlLeft.Manager = this.barManager1;
            this.barDockControlLeft.Size = new System.Drawing.Size(0, 485);
            // 
            // barDockControlRight
            // 
            this.barDockControlRight.CausesValidation = false;
            this.barDockControlRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.barDockControlRight.Location = new System.Drawing.Point(1400, 31);
            this.barDockControlRight.Manager = this.barManager1;
            this.barDockControlRight.Size = new System.Drawing.Size(0, 485);
            // 
            // barHeaderItem1
            // 
            this.barHeaderItem1.Caption = "barHeaderItem1";
            this.barHeaderItem1.Id = 0;
            this.barHeaderItem1.Name = "barHeaderItem1";
            // 
            // biDebugInfo
            // 
            this.biDebugInfo.Caption = "Отладка";
            this.biDebugInfo.Id = 10;
            this.biDebugInfo.ImageOptions.Image = global::DrasaVex.Client.Desktop.Properties.Resources.DebugInfo;
            this.biDebugInfo.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("biDebugInfo.ImageOptions.LargeImage")));
            this.biDebugInfo.Name = "biDebugInfo";
            this.biDebugInfo.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.biDebugInfo_ItemClick);
            // 
            // barButtonItem5
            // 
            this.barButtonItem5.Caption = "-";
            this.barButtonItem5.Id = 27;
            this.barButtonItem5.Name = "barButtonItem5";
            // 
            // biKELiteInfo
            // 
            this.biKELiteInfo.Caption = "Информация о документообороте в КЭ-Лайт";
            this.biKELiteInfo.Id = 31;
            this.biKELiteInfo.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("biKELiteInfo.ImageOptions.Image")));
            this.biKELiteInfo.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("biKELiteInfo.ImageOptions.LargeImage")));
            this.biKELiteInfo.Name = "biKELiteInfo";
            this.biKELiteInfo.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbKELiteInfo_ItemClick);
            // 
            // biKELiteSave
            // 
            this.biKELiteSave.Caption = "Сохранить документооборот через КЭ-Лайт";
            this.biKELiteSave.Id = 32;
            this.biKELiteSave.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("biKELiteSave.ImageOptions.Image")));
            this.biKELiteSave.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("biKELiteSave.ImageOptions.LargeImage")));
            this.biKELiteSave.Name = "biKELiteSave";
            this.biKELiteSave.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbKELiteSave_ItemClick);
            // 
            // barStaticItem2
            // 
            this.barStaticItem2.Caption = "-";
            this.barStaticItem2.Id = 33;
            this.barStaticItem2.Name = "barStaticItem2";
            this.barStaticItem2.TextAlignment = System.Drawing.StringAlignment.Near;
            // 
            // barButtonItem6
            // 
            this.barButtonItem6.Caption = "-";
            this.barButtonItem6.Id = 34;
            this.barButtonItem6.Name = "barButtonItem6";
            // 
            // biConturCheck
            // 
            this.biConturCheck.Caption = "Проверить на сервере Контур-Экстерн";
            this.biConturCheck.Id = 35;
            this.biConturCheck.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("biConturCheck.ImageOptions.Image")));
            this.biConturCheck.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("biConturCheck.ImageOptions.LargeImage")));
            this.biConturCheck.Name = "biConturCheck";
            this.biConturCheck.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.biConturCheck_ItemClick);
            // 
            // biConturSend
            // 
            this.biConturSend.Caption = "Отправить через КЭ-Лайт";
            this.biConturSend.Id = 36;
            this.biConturSend.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("biConturSend.ImageOptions.Image")));
            this.biConturSend.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("biConturSend.ImageOptions.LargeImage")));
            this.biConturSend.Name = "biConturSend";
            this.biConturSend.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.biConturSend_ItemClick);
            // 
            // biChangeStatusTKS
            // 
            this.biChangeStatusTKS.Caption = "Изменить статус по ТКС";
            this.biChangeStatusTKS.Id = 37;
            this.biChangeStatusTKS.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("biChangeStatusTKS.ImageOptions.Image")));
            this.biChangeStatusTKS.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("biChangeStatusTKS.ImageOptions.LargeImage")));
            this.biChangeStatusTKS.Name = "biChangeStatusTKS";
            this.biChangeStatusTKS.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.biChangeStatusTKS_ItemClick);
            // 
            // popupMenu
            // 
            this.popupMenu.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.None, this.biToNavigator, "", true, false, true, 0),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.None, this.biRefresh, "", false, false, true, 0),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.None, this.biNewSearch, "", false, false, true, 0),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.None, this.biRowDelete, "", false, false, true, 0),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.None, this.biOpenForRead, "", false, false, true, 0),
            new DevExpress.XtraBars.LinkPersistInfo(this.biPrint),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.None, this.biInProgress, "", true, false, true, 0),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.None, this.biReady, "", false, false, true, 0),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.None, this.biPassed, "", false, false, true, 0),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.None, this.biCorrectReport, "", false, false, true, 0),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.None, this.biVerifyKS, "", true, false, true, 0),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.None, this.biVerifyXSD, "", false, false, true, 0),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.None, this.biExportToXml, "", true, false, true, 0),
            new DevExpress.XtraBars.LinkPersistInfo(this.biChangeStatusTKS, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.biConturCheck),
            new DevExpress.XtraBars.LinkPersistInfo(this.biConturSend),
            new DevExpress.XtraBars.LinkPersistInfo(this.biKELiteSave),
            new DevExpress.XtraBars.LinkPersistInfo(this.biKELiteInfo),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.None, this.biDebugInfo, "", true, false, true, 0)});
            this.popupMenu.Manager = this.barManager1;
            this.popupMenu.Name = "popupMenu";
            // 
            // barButtonItem4
            // 
            this.barButtonItem4.Caption = "Поиск";
            this.barButtonItem4.Id = 21;
            this.barButtonItem4.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("barButtonItem4.ImageOptions.Image")));
            this.barButtonItem4.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("barButtonItem4.ImageOptions.LargeImage")));
            this.barButtonItem4.Name = "barButtonItem4";
            // 
            // barButtonItem3
            // 
            this.barButtonItem3.Caption = "Поиск";
            this.barButtonItem3.Id = 21;
            this.barButtonItem3.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("barButtonItem3.ImageOptions.Image")));
            this.barButtonItem3.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("barButtonItem3.ImageOptions.LargeImage")));
            this.barButtonItem3.Name = "barButtonItem3";
            // 
            // FoundListForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1400, 541);
            this.Controls.Add(this.G);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.Name = "FoundListForm";
            this.barManager1.SetPopupContextMenu(this, this.popupMenu);
            this.ShowInTaskbar = false;
            this.Text = "Список найденных документов";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FoundListForm_FormClosed);
            this.Load += new System.EventHandler(this.fmFoundList_Load);
            ((System.ComponentModel.ISupportInitialize)(this.ColumnImages)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.G)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.V)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemImageComboBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemImageComboBox2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imgCheckStatuses)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemImageComboBox3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imgKonDcStatus)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemImageComboBox4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imgWorkflowExist)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenu)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.behaviorManager1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        public DevExpress.XtraGrid.GridControl G;
        private DevExpress.XtraGrid.Views.Grid.GridView V;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn1;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn2;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn3;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn4;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn5;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn6;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn7;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn8;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn9;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn10;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn11;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn12;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn13;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn14;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn15;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn16;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn17;
        private System.Windows.Forms.BindingSource reportFormsInfoListBindingSource;
        private DevExpress.XtraBars.BarManager barManager1;
        private DevExpress.XtraBars.Bar bar3;
        private DevExpress.XtraBars.BarStaticItem barStaticItem1;
        private DevExpress.XtraBars.BarStaticItem bsiDocsFound;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraBars.BarHeaderItem barHeaderItem1;
        private DevExpress.XtraBars.BarButtonItem barButtonItem4;
        private DevExpress.XtraBars.BarButtonItem barButtonItem3;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn18;
        private DevExpress.Utils.ImageCollection ColumnImages;
        private DevExpress.XtraGrid.Columns.GridColumn colImage;
        private DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox repositoryItemImageComboBox1;
        private DevExpress.XtraBars.Bar toolBar;
        private DevExpress.XtraBars.BarButtonItem biRefresh;
        private DevExpress.XtraBars.BarButtonItem biNewSearch;
        private DevExpress.XtraBars.BarButtonItem biRowDelete;
        private DevExpress.XtraBars.BarButtonItem biOpenForRead;
        private DevExpress.XtraBars.BarButtonItem biDebugInfo;
        private DevExpress.XtraBars.PopupMenu popupMenu;
        private DevExpress.XtraBars.BarButtonItem biToNavigator;
        private DevExpress.Utils.Behaviors.BehaviorManager behaviorManager1;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn19;
        private DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox repositoryItemImageComboBox2;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn20;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn21;
        private DevExpress.Utils.ImageCollection imgCheckStatuses;
        private DevExpress.XtraBars.BarButtonItem biInProgress;
        private DevExpress.XtraBars.BarButtonItem biReady;
        private DevExpress.XtraBars.BarButtonItem biPassed;
        private DevExpress.XtraBars.BarButtonItem barButtonItem1;
        private DevExpress.XtraBars.BarButtonItem barButtonItem2;
        private DevExpress.XtraBars.BarButtonItem barButtonItem8;
        private DevExpress.XtraBars.BarButtonItem barButtonItem5;
        private DevExpress.XtraBars.BarButtonItem biCorrectReport;
        private DevExpress.XtraBars.BarButtonItem biVerifyKS;
        private DevExpress.XtraBars.BarButtonItem biVerifyXSD;
        private DevExpress.XtraBars.BarButtonItem biExportToXml;
        private DevExpress.XtraBars.BarButtonItem biPrint;
        private DevExpress.XtraBars.BarButtonItem biKELiteInfo;
        private DevExpress.XtraBars.BarButtonItem biKELiteSave;
        private DevExpress.XtraBars.BarStaticItem barStaticItem2;
        private DevExpress.XtraBars.BarButtonItem barButtonItem6;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn22;
        private DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox repositoryItemImageComboBox3;
        private DevExpress.Utils.ImageCollection imgKonDcStatus;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn23;
        private DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox repositoryItemImageComboBox4;
        private DevExpress.Utils.ImageCollection imgWorkflowExist;
        private DevExpress.XtraBars.BarButtonItem biConturCheck;
        private DevExpress.XtraBars.BarButtonItem biConturSend;
        private DevExpress.XtraBars.BarButtonItem biChangeStatusTKS;
    }
}
