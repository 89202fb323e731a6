namespace DrasaVex.Client.Desktop.Navigator
{
    partial class ReportSlotListViewModel
    {
        /// <summary> 
        /// Обязательная переменная конструктора.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Освободить все используемые ресурсы.
        /// </summary>
        /// <param name="disposing">истинно, если управляемый ресурс должен быть удален; иначе ложно.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Код, автоматически созданный конструктором компонентов

        /// <summary> 
        /// Требуемый метод для поддержки конструктора — не изменяйте 
        /// содержимое этого метода с помощью редактора кода.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ReportSlotListViewModel));
            this.ColumnImages = new DevExpress.Utils.ImageCollection(this.components);
            this.bindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.gridControl = new DevExpress.XtraGrid.GridControl();
            this.gridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.Id = new DevExpress.XtraGrid.Columns.GridColumn();
            this.ImageIndex = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemImageComboBox1 = new DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox();
            this.ReportSlotName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.KndCode = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCorrectionNumber = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colInstanceNumber = new DevExpress.XtraGrid.Columns.GridColumn();
            this.Note = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDeliveryDate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colState = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCalcStatus = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemImageComboBox2 = new DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox();
            this.imgCheckStatuses = new DevExpress.Utils.ImageCollection(this.components);
            this.colCheckStatus = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colXsdCheckStatus = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colKonDc = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemImageComboBox3 = new DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox();
            this.imgKonDcStatus = new DevExpress.Utils.ImageCollection(this.components);
            this.TelecomChannel = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemMemoEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemMemoEdit();
            this.HeadSign = new DevExpress.XtraGrid.Columns.GridColumn();
            this.AccGeneralSign = new DevExpress.XtraGrid.Columns.GridColumn();
            this.SignedByAuthorizedRepresent = new DevExpress.XtraGrid.Columns.GridColumn();
            this.SignDate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.DocumentNumber = new DevExpress.XtraGrid.Columns.GridColumn();
            this.hashValueColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn4 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn3 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn5 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemImageComboBox4 = new DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox();
            this.imgWorkflowExist = new DevExpress.Utils.ImageCollection(this.components);
            this.gridColumn6 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.toolTipController1 = new DevExpress.Utils.ToolTipController(this.components);
            this.behaviorManager1 = new DevExpress.Utils.Behaviors.BehaviorManager(this.components);
            this.KonDcStatus = new DevExpress.Utils.ImageCollection(this.components);
            this.FssDcStatus = new DevExpress.Utils.ImageCollection(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.ColumnImages)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemImageComboBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemImageComboBox2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imgCheckStatuses)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemImageComboBox3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imgKonDcStatus)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemMemoEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemImageComboBox4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imgWorkflowExist)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.behaviorManager1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.KonDcStatus)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.FssDcStatus)).BeginInit();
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
            this.ColumnImages.InsertGalleryImage("bar_16x16.png", "images/chart/bar_16x16.png", DevExpress.Images.ImageResourceCache.Default.GetImage("images/chart/bar_16x16.png"), 10);
            this.ColumnImages.Images.SetKeyName(10, "bar_16x16.png");
            // 
            // gridControl
            // 
            this.gridControl.DataSource = this.bindingSource;
            this.gridControl.Dock = System.Windows.Forms.DockStyle.Fill;
            // 
            // 
            // 
            this.gridControl.EmbeddedNavigator.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.gridControl.Location = new System.Drawing.Point(0, 0);
            this.gridControl.MainView = this.gridView;
            this.gridControl.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.gridControl.Name = "gridControl";
            this.gridControl.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemImageComboBox1,
            this.repositoryItemImageComboBox2,
            this.repositoryItemImageComboBox3,
            this.repositoryItemMemoEdit1,
            this.repositoryItemImageComboBox4});
            this.gridControl.Size = new System.Drawing.Size(766, 565);
            this.gridControl.TabIndex = 5;
            this.gridControl.ToolTipController = this.toolTipController1;
            this.gridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView});
            this.gridControl.Load += new System.EventHandler(this.gridControl_Load);
            // 
            // gridView
            // 
            this.gridView.Appearance.HeaderPanel.Options.UseTextOptions = true;
            this.gridView.Appearance.HeaderPanel.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
            this.gridView.Appearance.HideSelectionRow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.gridView.Appearance.HideSelectionRow.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.gridView.Appearance.HideSelectionRow.Options.UseBackColor = true;
            this.gridView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.Id,
            this.ImageIndex,
            this.ReportSlotName,
            this.KndCode,
            this.colCorrectionNumber,
            this.colInstanceNumber,
            this.Note,
            this.colDeliveryDate,
            this.colState,
            this.colCalcStatus,
            this.colCheckStatus,
            this.colXsdCheckStatus,
            this.colKonDc,
            this.TelecomChannel,
            this.HeadSign,
            this.AccGeneralSign,
            this.SignedByAuthorizedRepresent,
            this.SignDate,
            this.DocumentNumber,
            this.hashValueColumn,
            this.gridColumn1,
            this.gridColumn2,
            this.gridColumn4,
            this.gridColumn3,
            this.gridColumn5,
            this.gridColumn6});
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
            this.gridView.OptionsSelection.MultiSelect = true;
            this.gridView.OptionsView.ColumnAutoWidth = false;
            this.gridView.OptionsView.ColumnHeaderAutoHeight = DevExpress.Utils.DefaultBoolean.True;
            this.gridView.OptionsView.EnableAppearanceEvenRow = true;
            this.gridView.OptionsView.ShowGroupPanel = false;
            this.gridView.OptionsView.ShowHorizontalLines = DevExpress.Utils.DefaultBoolean.False;
            this.gridView.OptionsView.ShowVerticalLines = DevExpress.Utils.DefaultBoolean.False;
            this.gridView.RowCellStyle += new DevExpress.XtraGrid.Views.Grid.RowCellStyleEventHandler(this.gridView_RowCellStyle);
            this.gridView.CustomRowCellEdit += new DevExpress.XtraGrid.Views.Grid.CustomRowCellEditEventHandler(this.gridView_CustomRowCellEdit);
            this.gridView.ColumnWidthChanged += new DevExpress.XtraGrid.Views.Base.ColumnEventHandler(this.gridView_ColumnWidthChanged);
            this.gridView.PopupMenuShowing += new DevExpress.XtraGrid.Views.Grid.PopupMenuShowingEventHandler(this.gridView_PopupMenuShowing);
            this.gridView.SelectionChanged += new DevExpress.Data.SelectionChangedEventHandler(this.gridView_SelectionChanged);
            this.gridView.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.gridView_FocusedRowChanged);
            this.gridView.CustomColumnDisplayText += new DevExpress.XtraGrid.Views.Base.CustomColumnDisplayTextEventHandler(this.gridView_CustomColumnDisplayText);
            this.gridView.KeyDown += new System.Windows.Forms.KeyEventHandler(this.gridView_KeyDown);
            this.gridView.MouseDown += new System.Windows.Forms.MouseEventHandler(this.gridView_MouseDown);
            this.gridView.MouseUp += new System.Windows.Forms.MouseEventHandler(this.gridView_MouseUp);
            this.gridView.MouseMove += new System.Windows.Forms.MouseEventHandler(this.gridView_MouseMove);
            this.gridView.DoubleClick += new System.EventHandler(this.gridView_DoubleClick);
            this.gridView.LostFocus += new System.EventHandler(this.gridView_LostFocus);
            this.gridView.GotFocus += new System.EventHandler(this.gridView_GotFocus);
            // 
            // Id
            // 
            this.Id.Caption = "gridColumn1";
            this.Id.FieldName = "Id";
            this.Id.Name = "Id";
            this.Id.OptionsColumn.AllowFocus = false;
            // 
            // ImageIndex
            // 
            this.ImageIndex.Caption = "gridColumn1";
            this.ImageIndex.ColumnEdit = this.repositoryItemImageComboBox1;
            this.ImageIndex.FieldName = "ImageIndex";
            this.ImageIndex.Name = "ImageIndex";
            this.ImageIndex.OptionsColumn.AllowEdit = false;
            this.ImageIndex.OptionsColumn.AllowFocus = false;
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
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("", 8, 8),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("", 9, 9),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("", 11, 10)});
            this.repositoryItemImageComboBox1.LargeImages = this.ColumnImages;
            this.repositoryItemImageComboBox1.Name = "repositoryItemImageComboBox1";
            // 
            // ReportSlotName
            // 
            this.ReportSlotName.Caption = "Наименование формы документа";
            this.ReportSlotName.FieldName = "ReportSlotName";
            this.ReportSlotName.Name = "ReportSlotName";
            this.ReportSlotName.OptionsColumn.AllowFocus = false;
            this.ReportSlotName.Visible = true;
            this.ReportSlotName.VisibleIndex = 1;
            this.ReportSlotName.Width = 400;
            // 
            // KndCode
            // 
            this.KndCode.Caption = "Код";
            this.KndCode.FieldName = "KndCode";
            this.KndCode.Name = "KndCode";
            this.KndCode.OptionsColumn.AllowFocus = false;
            this.KndCode.Visible = true;
            this.KndCode.VisibleIndex = 2;
            this.KndCode.Width = 70;
            // 
            // colCorrectionNumber
            // 
            this.colCorrectionNumber.AppearanceCell.Options.UseTextOptions = true;
            this.colCorrectionNumber.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.colCorrectionNumber.Caption = "Уточнение";
            this.colCorrectionNumber.FieldName = "CorrectionNumber";
            this.colCorrectionNumber.Name = "colCorrectionNumber";
            this.colCorrectionNumber.OptionsColumn.AllowFocus = false;
            this.colCorrectionNumber.Visible = true;
            this.colCorrectionNumber.VisibleIndex = 3;
            this.colCorrectionNumber.Width = 50;
            // 
            // colInstanceNumber
            // 
            this.colInstanceNumber.AppearanceCell.Options.UseTextOptions = true;
            this.colInstanceNumber.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.colInstanceNumber.Caption = "Экземпляр";
            this.colInstanceNumber.FieldName = "InstanceNumber";
            this.colInstanceNumber.Name = "colInstanceNumber";
            this.colInstanceNumber.OptionsColumn.AllowFocus = false;
            this.colInstanceNumber.Visible = true;
            this.colInstanceNumber.VisibleIndex = 4;
            this.colInstanceNumber.Width = 50;
            this.Note.Caption = "Примечание";
            this.Note.FieldName = "Note";
            this.Note.Name = "Note";
            this.Note.OptionsColumn.AllowFocus = false;
            this.Note.Visible = true;
            this.Note.VisibleIndex = 5;
            this.Note.Width = 80;
            this.colDeliveryDate.Caption = "Срок сдачи";
            this.colDeliveryDate.FieldName = "DeliveryDate";
            this.colDeliveryDate.Name = "colDeliveryDate";
            this.colDeliveryDate.OptionsColumn.AllowFocus = false;
            this.colDeliveryDate.Visible = true;
            this.colDeliveryDate.VisibleIndex = 6;
            this.colState.Caption = "Состояние";
            this.colState.FieldName = "State";
            this.colState.Name = "colState";
            this.colState.OptionsColumn.AllowFocus = false;
            this.colState.Visible = true;
            this.colState.VisibleIndex = 7;
            this.colState.Width = 95;
            this.colCalcStatus.Caption = "F7";
            this.colCalcStatus.ColumnEdit = this.repositoryItemImageComboBox2;
            this.colCalcStatus.FieldName = "CalcStatus";
            this.colCalcStatus.MaxWidth = 25;
            this.colCalcStatus.Name = "colCalcStatus";
            this.colCalcStatus.OptionsColumn.AllowFocus = false;
            this.colCalcStatus.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.colCalcStatus.Visible = true;
            this.colCalcStatus.VisibleIndex = 8;
            this.colCalcStatus.Width = 25;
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
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("", 3, 3),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("", 4, -1)});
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
            this.imgCheckStatuses.Images.SetKeyName(4, "close.png");
            // 
            // colCheckStatus
            // 
            this.colCheckStatus.Caption = "F8";
            this.colCheckStatus.ColumnEdit = this.repositoryItemImageComboBox2;
            this.colCheckStatus.FieldName = "CheckStatus";
            this.colCheckStatus.MaxWidth = 25;
            this.colCheckStatus.Name = "colCheckStatus";
            this.colCheckStatus.OptionsColumn.AllowFocus = false;
            this.colCheckStatus.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.colCheckStatus.Visible = true;
            this.colCheckStatus.VisibleIndex = 9;
            this.colCheckStatus.Width = 25;
            // 
            // colXsdCheckStatus
            // 
            this.colXsdCheckStatus.Caption = "F9";
            this.colXsdCheckStatus.ColumnEdit = this.repositoryItemImageComboBox2;
            this.colXsdCheckStatus.FieldName = "XsdCheckStatus";
            this.colXsdCheckStatus.MaxWidth = 25;
            this.colXsdCheckStatus.Name = "colXsdCheckStatus";
            this.colXsdCheckStatus.OptionsColumn.AllowFocus = false;
            this.colXsdCheckStatus.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.colXsdCheckStatus.Visible = true;
            this.colXsdCheckStatus.VisibleIndex = 10;
            this.colXsdCheckStatus.Width = 25;
            // 
            // colKonDc
            // 
            this.colKonDc.Caption = "ДО с КЭ";
            this.colKonDc.ColumnEdit = this.repositoryItemImageComboBox3;
            this.colKonDc.FieldName = "KonDcExist";
            this.colKonDc.Name = "colKonDc";
            this.colKonDc.OptionsColumn.AllowFocus = false;
            this.colKonDc.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.colKonDc.Visible = true;
            this.colKonDc.VisibleIndex = 11;
            this.colKonDc.Width = 70;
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
            this.TelecomChannel.Caption = "ТКС";
            this.TelecomChannel.ColumnEdit = this.repositoryItemMemoEdit1;
            this.TelecomChannel.FieldName = "TelecomChannel";
            this.TelecomChannel.Name = "TelecomChannel";
            this.TelecomChannel.OptionsColumn.AllowFocus = false;
            this.TelecomChannel.Visible = true;
            this.TelecomChannel.VisibleIndex = 12;
            this.TelecomChannel.Width = 170;
            // 
            // repositoryItemMemoEdit1
            // 
            this.repositoryItemMemoEdit1.Name = "repositoryItemMemoEdit1";
            this.HeadSign.Caption = "Подписано руководителем";
            this.HeadSign.FieldName = "HeadSign";
            this.HeadSign.Name = "HeadSign";
            this.HeadSign.OptionsColumn.AllowFocus = false;
            this.HeadSign.Visible = true;
            this.HeadSign.VisibleIndex = 14;
            this.HeadSign.Width = 120;
            // 
            // AccGeneralSign
            // 
            this.AccGeneralSign.Caption = "Подписано гл. бухгалтером";
            this.AccGeneralSign.FieldName = "AccGeneralSign";
            this.AccGeneralSign.Name = "AccGeneralSign";
            this.AccGeneralSign.OptionsColumn.AllowFocus = false;
            this.AccGeneralSign.Visible = true;
            this.AccGeneralSign.VisibleIndex = 16;
            this.AccGeneralSign.Width = 120;
            // 
            // SignedByAuthorizedRepresent
            // 
            this.SignedByAuthorizedRepresent.Caption = "Подписано представителем";
            this.SignedByAuthorizedRepresent.FieldName = "SignedByAuthorizedRepresent";
            this.SignedByAuthorizedRepresent.Name = "SignedByAuthorizedRepresent";
            this.SignedByAuthorizedRepresent.OptionsColumn.AllowFocus = false;
            this.SignedByAuthorizedRepresent.Visible = true;
            this.SignedByAuthorizedRepresent.VisibleIndex = 15;
            this.SignedByAuthorizedRepresent.Width = 120;
            // 
            // SignDate
            // 
            this.SignDate.Caption = "Дата документа";
            this.SignDate.FieldName = "SignDate";
            this.SignDate.Name = "SignDate";
            this.SignDate.OptionsColumn.AllowFocus = false;
            this.SignDate.Visible = true;
            this.SignDate.VisibleIndex = 17;
            this.SignDate.Width = 80;
            // 
            // DocumentNumber
            // 
            this.DocumentNumber.AppearanceCell.Options.UseTextOptions = true;
            this.DocumentNumber.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.DocumentNumber.Caption = "Номер документа";
            this.DocumentNumber.FieldName = "DocumentNumber";
            this.DocumentNumber.Name = "DocumentNumber";
            this.DocumentNumber.OptionsColumn.AllowFocus = false;
            this.DocumentNumber.Visible = true;
            this.DocumentNumber.VisibleIndex = 18;
            this.DocumentNumber.Width = 100;
            // 
            // hashValueColumn
            // 
            this.hashValueColumn.Caption = "gridColumn1";
            this.hashValueColumn.FieldName = "HashValue";
            this.hashValueColumn.Name = "hashValueColumn";
            this.hashValueColumn.UnboundType = DevExpress.Data.UnboundColumnType.Object;
            this.gridColumn1.Caption = "DocKonStatus";
            this.gridColumn1.FieldName = "DocKonStatus";
            this.gridColumn1.Name = "gridColumn1";
            // 
            // gridColumn2
            // 
            this.gridColumn2.Caption = "DocumentFssStatus";
            this.gridColumn2.FieldName = "DocFssStatus";
            this.gridColumn2.Name = "gridColumn2";
            this.gridColumn2.Width = 90;
            // 
            // gridColumn4
            // 
            this.gridColumn4.Caption = "Номер документа B2W";
            this.gridColumn4.FieldName = "DocumentNumberB2W";
            this.gridColumn4.Name = "gridColumn4";
            this.gridColumn4.Visible = true;
            this.gridColumn4.VisibleIndex = 19;
            this.gridColumn4.Width = 130;
            // 
            // gridColumn3
            // 
            this.gridColumn3.Caption = "Номер шаблона (отладка)";
            this.gridColumn3.FieldName = "DocFormNum";
            this.gridColumn3.Name = "gridColumn3";
            this.gridColumn3.Visible = true;
            this.gridColumn3.VisibleIndex = 20;
            this.gridColumn3.Width = 100;
            // 
            // gridColumn5
            // 
            this.gridColumn5.Caption = "ДО сохранён";
            this.gridColumn5.ColumnEdit = this.repositoryItemImageComboBox4;
            this.gridColumn5.FieldName = "WorkflowExist";
            this.gridColumn5.ImageAlignment = System.Drawing.StringAlignment.Center;
            this.gridColumn5.Name = "gridColumn5";
            this.gridColumn5.Visible = true;
            this.gridColumn5.VisibleIndex = 13;
            this.gridColumn5.Width = 85;
            // 
            // repositoryItemImageComboBox4
            // 
            this.repositoryItemImageComboBox4.AutoHeight = false;
            this.repositoryItemImageComboBox4.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemImageComboBox4.GlyphAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.repositoryItemImageComboBox4.Items.AddRange(new DevExpress.XtraEditors.Controls.ImageComboBoxItem[] {
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("", true, 0),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("", false, -1)});
            this.repositoryItemImageComboBox4.LargeImages = this.imgWorkflowExist;
            this.repositoryItemImageComboBox4.Name = "repositoryItemImageComboBox4";
            // 
            // imgWorkflowExist
            // 
            this.imgWorkflowExist.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("imgWorkflowExist.ImageStream")));
            this.imgWorkflowExist.InsertGalleryImage("database_16x16.png", "images/data/database_16x16.png", DevExpress.Images.ImageResourceCache.Default.GetImage("images/data/database_16x16.png"), 0);
            this.imgWorkflowExist.Images.SetKeyName(0, "database_16x16.png");
            // 
            // gridColumn6
            // 
            this.gridColumn6.Caption = "gridColumn6";
            this.gridColumn6.FieldName = "DocTypeDescription";
            this.gridColumn6.Name = "gridColumn6";
            // 
            // toolTipController1
            // 
            this.toolTipController1.GetActiveObjectInfo += new DevExpress.Utils.ToolTipControllerGetActiveObjectInfoEventHandler(this.toolTipController1_GetActiveObjectInfo);
            // 
            // KonDcStatus
            // 
            this.KonDcStatus.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("KonDcStatus.ImageStream")));
            this.KonDcStatus.Images.SetKeyName(0, "CheckedOK");
            this.KonDcStatus.Images.SetKeyName(1, "CheckedErrors");
            this.KonDcStatus.Images.SetKeyName(2, "CheckedWarnings");
            this.KonDcStatus.Images.SetKeyName(3, "Checking");
            this.KonDcStatus.Images.SetKeyName(4, "Delivered");
            this.KonDcStatus.Images.SetKeyName(5, "Empty");
            this.KonDcStatus.Images.SetKeyName(6, "NotExist");
            this.KonDcStatus.Images.SetKeyName(7, "Sending");
            this.KonDcStatus.Images.SetKeyName(8, "notProcessed");
            this.KonDcStatus.Images.SetKeyName(9, "Pfr_notProcessed");
            this.KonDcStatus.Images.SetKeyName(10, "Pfr_ProcessedOK");
            this.KonDcStatus.Images.SetKeyName(11, "ProcessedWarnings");
            this.KonDcStatus.Images.SetKeyName(12, "Processing");
            this.KonDcStatus.Images.SetKeyName(13, "Sent");
            this.KonDcStatus.Images.SetKeyName(14, "Created");
            this.KonDcStatus.Images.SetKeyName(15, "ProcessedOK");
            // 
            // FssDcStatus
            // 
            this.FssDcStatus.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("FssDcStatus.ImageStream")));
            this.FssDcStatus.Images.SetKeyName(0, "FormatError");
            this.FssDcStatus.Images.SetKeyName(1, "FormatOK");
            this.FssDcStatus.Images.SetKeyName(2, "LogicError");
            this.FssDcStatus.Images.SetKeyName(3, "LogicOK");
            this.FssDcStatus.Images.SetKeyName(4, "NotReceived");
            this.FssDcStatus.Images.SetKeyName(5, "NotSent");
            this.FssDcStatus.Images.SetKeyName(6, "OkvedCanceled");
            this.FssDcStatus.Images.SetKeyName(7, "OkvedConfirmed");
            this.FssDcStatus.Images.SetKeyName(8, "OkvedRegistered");
            this.FssDcStatus.Images.SetKeyName(9, "OkvedRejected");
            this.FssDcStatus.Images.SetKeyName(10, "OkvedSend");
            this.FssDcStatus.Images.SetKeyName(11, "Received");
            this.FssDcStatus.Images.SetKeyName(12, "ReqProcessed");
            this.FssDcStatus.Images.SetKeyName(13, "ReqProcessing");
            this.FssDcStatus.Images.SetKeyName(14, "ReqProcessingError");
            this.FssDcStatus.Images.SetKeyName(15, "ReqReadyToProcess");
            this.FssDcStatus.Images.SetKeyName(16, "ReqRegistered");
            this.FssDcStatus.Images.SetKeyName(17, "Sent");
            this.FssDcStatus.Images.SetKeyName(18, "SignError");
            this.FssDcStatus.Images.SetKeyName(19, "SignOK");
            this.FssDcStatus.Images.SetKeyName(20, "Success");
            this.FssDcStatus.Images.SetKeyName(21, "SuccessNoTicket");
            this.FssDcStatus.Images.SetKeyName(22, "Empty");
            // 
            // ReportSlotListViewModel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.gridControl);
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Name = "ReportSlotListViewModel";
            this.Size = new System.Drawing.Size(766, 565);
            this.Load += new System.EventHandler(this.ReportSlotListViewModel_Load);
            ((System.ComponentModel.ISupportInitialize)(this.ColumnImages)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemImageComboBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemImageComboBox2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imgCheckStatuses)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemImageComboBox3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imgKonDcStatus)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemMemoEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemImageComboBox4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imgWorkflowExist)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.behaviorManager1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.KonDcStatus)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.FssDcStatus)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private DevExpress.Utils.ImageCollection ColumnImages;
        private System.Windows.Forms.BindingSource bindingSource;
        private DevExpress.XtraGrid.GridControl gridControl;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView;
        private DevExpress.XtraGrid.Columns.GridColumn ImageIndex;
        private DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox repositoryItemImageComboBox1;
        private DevExpress.XtraGrid.Columns.GridColumn ReportSlotName;
        private DevExpress.XtraGrid.Columns.GridColumn colCorrectionNumber;
        private DevExpress.XtraGrid.Columns.GridColumn Id;
        private DevExpress.XtraGrid.Columns.GridColumn colInstanceNumber;
        private DevExpress.XtraGrid.Columns.GridColumn colDeliveryDate;
        private DevExpress.XtraGrid.Columns.GridColumn colState;
        private DevExpress.XtraGrid.Columns.GridColumn TelecomChannel;
        private DevExpress.XtraGrid.Columns.GridColumn HeadSign;
        private DevExpress.XtraGrid.Columns.GridColumn AccGeneralSign;
        private DevExpress.XtraGrid.Columns.GridColumn SignedByAuthorizedRepresent;
        private DevExpress.XtraGrid.Columns.GridColumn SignDate;
        private DevExpress.XtraGrid.Columns.GridColumn DocumentNumber;
        private DevExpress.XtraGrid.Columns.GridColumn KndCode;
        private DevExpress.XtraGrid.Columns.GridColumn Note;
        private DevExpress.XtraGrid.Columns.GridColumn hashValueColumn;
        private DevExpress.Utils.Behaviors.BehaviorManager behaviorManager1;
        private DevExpress.XtraGrid.Columns.GridColumn colCalcStatus;
        private DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox repositoryItemImageComboBox2;
        private DevExpress.XtraGrid.Columns.GridColumn colCheckStatus;
        
        private DevExpress.XtraGrid.Columns.GridColumn colXsdCheckStatus;
        private DevExpress.Utils.ImageCollection imgCheckStatuses;
        private DevExpress.Utils.ToolTipController toolTipController1;
        private DevExpress.XtraGrid.Columns.GridColumn colKonDc;
        private DevExpress.Utils.ImageCollection imgKonDcStatus;
        private DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox repositoryItemImageComboBox3;
        private DevExpress.Utils.ImageCollection KonDcStatus;
        private DevExpress.XtraEditors.Repository.RepositoryItemMemoEdit repositoryItemMemoEdit1;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn1;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn2;
        private DevExpress.Utils.ImageCollection FssDcStatus;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn3;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn4;
        private DevExpress.Utils.ImageCollection imgWorkflowExist;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn5;
        private DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox repositoryItemImageComboBox4;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn6;
    }
}
