namespace DrasaVex.Client.Desktop.Document.PostDocToBranchOffice
{
	partial class PostDocToBranchOfficeWizard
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PostDocToBranchOfficeWizard));
			this.documentInBranchEditListBindingSource = new System.Windows.Forms.BindingSource(this.components);
			this.PeriodTypeImages = new DevExpress.Utils.ImageCollection(this.components);
			this.DocStatusImages = new DevExpress.Utils.ImageCollection(this.components);
			this.FinishPage = new DevExpress.XtraWizard.WizardPage();
			this.logBox = new System.Windows.Forms.RichTextBox();
			this.progressBar = new DevExpress.XtraEditors.ProgressBarControl();
			this.wizardPage2 = new DevExpress.XtraWizard.WizardPage();
			this.descriptionMemo = new DevExpress.XtraEditors.MemoEdit();
			this.labelControl5 = new DevExpress.XtraEditors.LabelControl();
			this.clearChecksButton = new DevExpress.XtraEditors.SimpleButton();
			this.checkAllButton = new DevExpress.XtraEditors.SimpleButton();
			this.DocGrid = new DevExpress.XtraGrid.GridControl();
			this.DocGridView = new DevExpress.XtraGrid.Views.Grid.GridView();
			this.colChecked = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colPeriodImageIdx = new DevExpress.XtraGrid.Columns.GridColumn();
			this.periodTypeImageComboBox = new DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox();
			this.colStatusImageIdx = new DevExpress.XtraGrid.Columns.GridColumn();
			this.docStatusImageCombobox = new DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox();
			this.colAction = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colBranchKpp = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colReceiverCode = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colBranchName = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colReportStreamName = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colDocStatus = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colDocId = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colSlotId = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colReportStreamId = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colPageNum = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colScatterActionValue = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colPeriodId = new DevExpress.XtraGrid.Columns.GridColumn();
			this.pageCountColumn = new DevExpress.XtraGrid.Columns.GridColumn();
			this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
			this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
			this.AboutPage = new DevExpress.XtraWizard.WizardPage();
			this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
			this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
			this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
			this.Wizard = new DevExpress.XtraWizard.WizardControl();
			((System.ComponentModel.ISupportInitialize)(this.documentInBranchEditListBindingSource)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.PeriodTypeImages)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.DocStatusImages)).BeginInit();
			this.FinishPage.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.progressBar.Properties)).BeginInit();
			this.wizardPage2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.descriptionMemo.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.DocGrid)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.DocGridView)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.periodTypeImageComboBox)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.docStatusImageCombobox)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
			this.AboutPage.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.Wizard)).BeginInit();
			this.Wizard.SuspendLayout();
			this.SuspendLayout();
			// 
			// documentInBranchEditListBindingSource
			// 
			this.documentInBranchEditListBindingSource.DataSource = typeof(DrasaVex.Domain.BranchOffice.DocumentToPost.Edit.DocumentToPostEditEditList);
			// 
			// PeriodTypeImages
			// 
			this.PeriodTypeImages.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("PeriodTypeImages.ImageStream")));
			this.PeriodTypeImages.InsertImage(global::DrasaVex.Client.Desktop.Properties.Resources.ArrowUp, "ArrowUp", typeof(global::DrasaVex.Client.Desktop.Properties.Resources), 0);
			this.PeriodTypeImages.Images.SetKeyName(0, "ArrowUp");
			this.PeriodTypeImages.InsertImage(global::DrasaVex.Client.Desktop.Properties.Resources.Calendar, "Calendar", typeof(global::DrasaVex.Client.Desktop.Properties.Resources), 1);
			this.PeriodTypeImages.Images.SetKeyName(1, "Calendar");
			this.PeriodTypeImages.InsertImage(global::DrasaVex.Client.Desktop.Properties.Resources.PQuarter, "PQuarter", typeof(global::DrasaVex.Client.Desktop.Properties.Resources), 2);
			this.PeriodTypeImages.Images.SetKeyName(2, "PQuarter");
			this.PeriodTypeImages.InsertImage(global::DrasaVex.Client.Desktop.Properties.Resources.PMonth, "Moon", typeof(global::DrasaVex.Client.Desktop.Properties.Resources), 3, "PMonth");
			this.PeriodTypeImages.Images.SetKeyName(3, "Moon");
			this.PeriodTypeImages.InsertImage(global::DrasaVex.Client.Desktop.Properties.Resources.PElse, "PElse", typeof(global::DrasaVex.Client.Desktop.Properties.Resources), 4);
			this.PeriodTypeImages.Images.SetKeyName(4, "PElse");
			this.PeriodTypeImages.InsertImage(global::DrasaVex.Client.Desktop.Properties.Resources.Letter, "Letter", typeof(global::DrasaVex.Client.Desktop.Properties.Resources), 5);
			this.PeriodTypeImages.Images.SetKeyName(5, "Letter");
			this.PeriodTypeImages.InsertImage(global::DrasaVex.Client.Desktop.Properties.Resources.archive, "archive", typeof(global::DrasaVex.Client.Desktop.Properties.Resources), 6);
			this.PeriodTypeImages.Images.SetKeyName(6, "archive");
			// 
			// DocStatusImages
			// 
			this.DocStatusImages.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("DocStatusImages.ImageStream")));
			this.DocStatusImages.InsertImage(global::DrasaVex.Client.Desktop.Properties.Resources.ArrowUp, "ArrowUp", typeof(global::DrasaVex.Client.Desktop.Properties.Resources), 0);
			this.DocStatusImages.Images.SetKeyName(0, "ArrowUp");
			this.DocStatusImages.InsertImage(global::DrasaVex.Client.Desktop.Properties.Resources.document_gray, "document_gray", typeof(global::DrasaVex.Client.Desktop.Properties.Resources), 1);
			this.DocStatusImages.Images.SetKeyName(1, "document_gray");
			this.DocStatusImages.InsertImage(global::DrasaVex.Client.Desktop.Properties.Resources.document_red, "document_red", typeof(global::DrasaVex.Client.Desktop.Properties.Resources), 2);
			this.DocStatusImages.Images.SetKeyName(2, "document_red");
			this.DocStatusImages.InsertImage(global::DrasaVex.Client.Desktop.Properties.Resources.document_green, "document_green", typeof(global::DrasaVex.Client.Desktop.Properties.Resources), 3);
			this.DocStatusImages.Images.SetKeyName(3, "document_green");
			this.DocStatusImages.InsertImage(global::DrasaVex.Client.Desktop.Properties.Resources.document_blue, "document_blue", typeof(global::DrasaVex.Client.Desktop.Properties.Resources), 4);
			this.DocStatusImages.Images.SetKeyName(4, "document_blue");
			this.DocStatusImages.InsertImage(global::DrasaVex.Client.Desktop.Properties.Resources.document_blue_cross, "document_blue_cross", typeof(global::DrasaVex.Client.Desktop.Properties.Resources), 5);
			this.DocStatusImages.Images.SetKeyName(5, "document_blue_cross");
			this.DocStatusImages.InsertImage(global::DrasaVex.Client.Desktop.Properties.Resources.Paper1, "Paper1", typeof(global::DrasaVex.Client.Desktop.Properties.Resources), 6);
			this.DocStatusImages.Images.SetKeyName(6, "Paper1");
			this.DocStatusImages.InsertImage(global::DrasaVex.Client.Desktop.Properties.Resources.UsbDrive, "UsbDrive", typeof(global::DrasaVex.Client.Desktop.Properties.Resources), 7);
			this.DocStatusImages.Images.SetKeyName(7, "UsbDrive");
			this.DocStatusImages.InsertImage(global::DrasaVex.Client.Desktop.Properties.Resources.Folder1, "Folder1", typeof(global::DrasaVex.Client.Desktop.Properties.Resources), 8);
			this.DocStatusImages.Images.SetKeyName(8, "Folder1");
			// 
			// FinishPage
			// 
			this.FinishPage.Controls.Add(this.logBox);
			this.FinishPage.Controls.Add(this.progressBar);
			this.FinishPage.DescriptionText = "";
			this.FinishPage.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.FinishPage.Name = "FinishPage";
			this.FinishPage.Size = new System.Drawing.Size(758, 492);
			this.FinishPage.Text = "Создание документов в обособленных подразделениях";
			// 
			// logBox
			// 
			this.logBox.Dock = System.Windows.Forms.DockStyle.Fill;
			this.logBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.7F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.logBox.Location = new System.Drawing.Point(0, 0);
			this.logBox.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.logBox.Name = "logBox";
			this.logBox.ReadOnly = true;
			this.logBox.Size = new System.Drawing.Size(758, 460);
			this.logBox.TabIndex = 0;
			this.logBox.Text = "";
			// 
			// progressBar
			// 
			this.progressBar.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.progressBar.Location = new System.Drawing.Point(0, 460);
			this.progressBar.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.progressBar.Name = "progressBar";
			this.progressBar.Size = new System.Drawing.Size(758, 32);
			this.progressBar.TabIndex = 1;
			// 
			// wizardPage2
			// 
			this.wizardPage2.Controls.Add(this.descriptionMemo);
			this.wizardPage2.Controls.Add(this.labelControl5);
			this.wizardPage2.Controls.Add(this.clearChecksButton);
			this.wizardPage2.Controls.Add(this.checkAllButton);
			this.wizardPage2.Controls.Add(this.DocGrid);
			this.wizardPage2.Controls.Add(this.labelControl4);
			this.wizardPage2.DescriptionText = "";
			this.wizardPage2.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.wizardPage2.Name = "wizardPage2";
			this.wizardPage2.Size = new System.Drawing.Size(758, 492);
			this.wizardPage2.Text = "Проверьте комплекты отчетности для разноски";
			// 
			// descriptionMemo
			// 
			this.descriptionMemo.Location = new System.Drawing.Point(5, 363);
			this.descriptionMemo.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.descriptionMemo.Name = "descriptionMemo";
			this.descriptionMemo.Properties.Appearance.BackColor = System.Drawing.Color.LemonChiffon;
			this.descriptionMemo.Properties.Appearance.Options.UseBackColor = true;
			this.descriptionMemo.Properties.ReadOnly = true;
			this.descriptionMemo.Size = new System.Drawing.Size(744, 118);
			this.descriptionMemo.TabIndex = 5;
			// 
			// labelControl5
			// 
			this.labelControl5.Location = new System.Drawing.Point(3, 338);
			this.labelControl5.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.labelControl5.Name = "labelControl5";
			this.labelControl5.Size = new System.Drawing.Size(376, 16);
			this.labelControl5.TabIndex = 4;
			this.labelControl5.Text = "Более подробная информация по выбранному элементу списка";
			// 
			// clearChecksButton
			// 
			this.clearChecksButton.Location = new System.Drawing.Point(622, 304);
			this.clearChecksButton.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.clearChecksButton.Name = "clearChecksButton";
			this.clearChecksButton.Size = new System.Drawing.Size(127, 31);
			this.clearChecksButton.TabIndex = 3;
			this.clearChecksButton.Text = "Снять все отметки";
			this.clearChecksButton.Click += new System.EventHandler(this.clearChecksButton_Click);
			// 
			// checkAllButton
			// 
			this.checkAllButton.Location = new System.Drawing.Point(485, 304);
			this.checkAllButton.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.checkAllButton.Name = "checkAllButton";
			this.checkAllButton.Size = new System.Drawing.Size(117, 31);
			this.checkAllButton.TabIndex = 2;
			this.checkAllButton.Text = "Отметить все";
			this.checkAllButton.Click += new System.EventHandler(this.checkAllButton_Click);
			// 
			// DocGrid
			// 
			this.DocGrid.DataSource = this.documentInBranchEditListBindingSource;
			this.DocGrid.EmbeddedNavigator.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.DocGrid.Location = new System.Drawing.Point(3, 43);
			this.DocGrid.MainView = this.DocGridView;
			this.DocGrid.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.DocGrid.Name = "DocGrid";
			this.DocGrid.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.periodTypeImageComboBox,
            this.docStatusImageCombobox});
			this.DocGrid.Size = new System.Drawing.Size(745, 246);
			this.DocGrid.TabIndex = 1;
			this.DocGrid.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.DocGridView,
            this.gridView1});
			// 
			// DocGridView
			// 
			this.DocGridView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colChecked,
            this.colPeriodImageIdx,
            this.colStatusImageIdx,
            this.colAction,
            this.colBranchKpp,
            this.colReceiverCode,
            this.colBranchName,
            this.colReportStreamName,
            this.colDocStatus,
            this.colDocId,
            this.colSlotId,
            this.colReportStreamId,
            this.colPageNum,
            this.colScatterActionValue,
            this.colPeriodId,
            this.pageCountColumn});
			this.DocGridView.GridControl = this.DocGrid;
			this.DocGridView.Name = "DocGridView";
			this.DocGridView.OptionsBehavior.AutoPopulateColumns = false;
			this.DocGridView.OptionsCustomization.AllowColumnMoving = false;
			this.DocGridView.OptionsCustomization.AllowFilter = false;
			this.DocGridView.OptionsCustomization.AllowGroup = false;
			this.DocGridView.OptionsCustomization.AllowQuickHideColumns = false;
			this.DocGridView.OptionsCustomization.AllowSort = false;
			this.DocGridView.OptionsFind.AllowFindPanel = false;
			this.DocGridView.OptionsSelection.EnableAppearanceFocusedCell = false;
			this.DocGridView.OptionsView.ColumnAutoWidth = false;
			this.DocGridView.OptionsView.EnableAppearanceEvenRow = true;
			this.DocGridView.OptionsView.ShowDetailButtons = false;
			this.DocGridView.OptionsView.ShowGroupPanel = false;
			this.DocGridView.OptionsView.ShowHorizontalLines = DevExpress.Utils.DefaultBoolean.False;
			this.DocGridView.OptionsView.ShowIndicator = false;
			this.DocGridView.OptionsView.ShowVerticalLines = DevExpress.Utils.DefaultBoolean.False;
			this.DocGridView.RowCellStyle += new DevExpress.XtraGrid.Views.Grid.RowCellStyleEventHandler(this.DocGridView_RowCellStyle);
			this.DocGridView.ShowingEditor += new System.ComponentModel.CancelEventHandler(this.DocGridView_ShowingEditor);
			this.DocGridView.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.DocGridView_FocusedRowChanged);
			this.DocGridView.CellValueChanging += new DevExpress.XtraGrid.Views.Base.CellValueChangedEventHandler(this.DocGridView_CellValueChanging);
			// 
			// colChecked
			// 
			this.colChecked.Caption = " ";
			this.colChecked.FieldName = "Checked";
			this.colChecked.Name = "colChecked";
			this.colChecked.Visible = true;
			this.colChecked.VisibleIndex = 0;
			this.colChecked.Width = 40;
			// 
			// colPeriodImageIdx
			// 
			this.colPeriodImageIdx.Caption = " ";
			this.colPeriodImageIdx.ColumnEdit = this.periodTypeImageComboBox;
			this.colPeriodImageIdx.FieldName = "PeriodImageIdx";
			this.colPeriodImageIdx.Name = "colPeriodImageIdx";
			this.colPeriodImageIdx.OptionsColumn.AllowEdit = false;
			this.colPeriodImageIdx.Visible = true;
			this.colPeriodImageIdx.VisibleIndex = 1;
			this.colPeriodImageIdx.Width = 20;
			// 
			// periodTypeImageComboBox
			// 
			this.periodTypeImageComboBox.AutoHeight = false;
			this.periodTypeImageComboBox.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.periodTypeImageComboBox.Items.AddRange(new DevExpress.XtraEditors.Controls.ImageComboBoxItem[] {
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("", 0, 0),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("", 1, 1),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("", 2, 2),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("", 3, 3),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("", 4, 4),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("", 5, 5),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("", 6, 6)});
			this.periodTypeImageComboBox.LargeImages = this.PeriodTypeImages;
			this.periodTypeImageComboBox.Name = "periodTypeImageComboBox";
			// 
			// colStatusImageIdx
			// 
			this.colStatusImageIdx.Caption = " ";
			this.colStatusImageIdx.ColumnEdit = this.docStatusImageCombobox;
			this.colStatusImageIdx.FieldName = "StatusImageIdx";
			this.colStatusImageIdx.Name = "colStatusImageIdx";
			this.colStatusImageIdx.OptionsColumn.AllowEdit = false;
			this.colStatusImageIdx.Visible = true;
			this.colStatusImageIdx.VisibleIndex = 2;
			this.colStatusImageIdx.Width = 20;
			// 
			// docStatusImageCombobox
			// 
			this.docStatusImageCombobox.AutoHeight = false;
			this.docStatusImageCombobox.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.docStatusImageCombobox.Items.AddRange(new DevExpress.XtraEditors.Controls.ImageComboBoxItem[] {
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("", 0, 0),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("", 1, 1),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("", 2, 2),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("", 3, 3),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("", 4, 4),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("", 5, 5),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("", 6, 6),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("", 7, 7),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("", 8, 8)});
			this.docStatusImageCombobox.LargeImages = this.DocStatusImages;
			this.docStatusImageCombobox.Name = "docStatusImageCombobox";
			// 
			// colAction
			// 
			this.colAction.Caption = "Что будет сделано";
			this.colAction.FieldName = "Action";
			this.colAction.Name = "colAction";
			this.colAction.OptionsColumn.AllowEdit = false;
			this.colAction.Visible = true;
			this.colAction.VisibleIndex = 3;
			this.colAction.Width = 200;
			// 
			// colBranchKpp
			// 
			this.colBranchKpp.Caption = "КПП";
			this.colBranchKpp.FieldName = "BranchKpp";
			this.colBranchKpp.Name = "colBranchKpp";
			this.colBranchKpp.OptionsColumn.AllowEdit = false;
			this.colBranchKpp.Visible = true;
			this.colBranchKpp.VisibleIndex = 4;
			this.colBranchKpp.Width = 100;
			// 
			// colReceiverCode
			// 
			this.colReceiverCode.Caption = "К. орг.";
			this.colReceiverCode.FieldName = "ReceiverCode";
			this.colReceiverCode.Name = "colReceiverCode";
			this.colReceiverCode.OptionsColumn.AllowEdit = false;
			this.colReceiverCode.Visible = true;
			this.colReceiverCode.VisibleIndex = 5;
			this.colReceiverCode.Width = 100;
			// 
			// colBranchName
			// 
			this.colBranchName.Caption = "Наименование подразделения";
			this.colBranchName.FieldName = "BranchName";
			this.colBranchName.Name = "colBranchName";
			this.colBranchName.OptionsColumn.AllowEdit = false;
			this.colBranchName.Visible = true;
			this.colBranchName.VisibleIndex = 6;
			this.colBranchName.Width = 200;
			// 
			// colReportStreamName
			// 
			this.colReportStreamName.Caption = "Наименование комплекта отчетности";
			this.colReportStreamName.FieldName = "ReportStreamName";
			this.colReportStreamName.Name = "colReportStreamName";
			this.colReportStreamName.OptionsColumn.AllowEdit = false;
			this.colReportStreamName.Visible = true;
			this.colReportStreamName.VisibleIndex = 7;
			this.colReportStreamName.Width = 200;
			// 
			// colDocStatus
			// 
			this.colDocStatus.FieldName = "DocStatus";
			this.colDocStatus.Name = "colDocStatus";
			this.colDocStatus.OptionsColumn.AllowEdit = false;
			this.colDocStatus.Width = 20;
			// 
			// colDocId
			// 
			this.colDocId.FieldName = "DocId";
			this.colDocId.Name = "colDocId";
			this.colDocId.OptionsColumn.AllowEdit = false;
			// 
			// colSlotId
			// 
			this.colSlotId.FieldName = "SlotId";
			this.colSlotId.Name = "colSlotId";
			this.colSlotId.OptionsColumn.AllowEdit = false;
			// 
			// colReportStreamId
			// 
			this.colReportStreamId.FieldName = "ReportStreamId";
			this.colReportStreamId.Name = "colReportStreamId";
			this.colReportStreamId.OptionsColumn.AllowEdit = false;
			// 
			// colPageNum
			// 
			this.colPageNum.FieldName = "PageNum";
			this.colPageNum.Name = "colPageNum";
			this.colPageNum.OptionsColumn.AllowEdit = false;
			// 
			// colScatterActionValue
			// 
			this.colScatterActionValue.FieldName = "ScatterActionValue";
			this.colScatterActionValue.Name = "colScatterActionValue";
			this.colScatterActionValue.OptionsColumn.AllowEdit = false;
			// 
			// colPeriodId
			// 
			this.colPeriodId.Caption = " ";
			this.colPeriodId.FieldName = "PeriodId";
			this.colPeriodId.Name = "colPeriodId";
			this.colPeriodId.OptionsColumn.AllowEdit = false;
			this.colPeriodId.Width = 20;
			// 
			// pageCountColumn
			// 
			this.pageCountColumn.Caption = "Листов";
			this.pageCountColumn.FieldName = "PageCount";
			this.pageCountColumn.Name = "pageCountColumn";
			this.pageCountColumn.Visible = true;
			this.pageCountColumn.VisibleIndex = 8;
			this.pageCountColumn.Width = 60;
			// 
			// gridView1
			// 
			this.gridView1.GridControl = this.DocGrid;
			this.gridView1.Name = "gridView1";
			// 
			// labelControl4
			// 
			this.labelControl4.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
			this.labelControl4.Location = new System.Drawing.Point(3, 4);
			this.labelControl4.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.labelControl4.Name = "labelControl4";
			this.labelControl4.Size = new System.Drawing.Size(745, 32);
			this.labelControl4.TabIndex = 0;
			this.labelControl4.Text = resources.GetString("labelControl4.Text");
			// 
			// AboutPage
			// 
			this.AboutPage.Controls.Add(this.labelControl3);
			this.AboutPage.Controls.Add(this.labelControl2);
			this.AboutPage.Controls.Add(this.labelControl1);
			this.AboutPage.DescriptionText = "";
			this.AboutPage.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.AboutPage.Name = "AboutPage";
			this.AboutPage.Size = new System.Drawing.Size(758, 492);
			this.AboutPage.Text = "О данной операции";
			// 
			// labelControl3
			// 
			this.labelControl3.Appearance.Font = new System.Drawing.Font("Arial", 9F);
			this.labelControl3.Appearance.ForeColor = System.Drawing.Color.Blue;
			this.labelControl3.Appearance.Options.UseFont = true;
			this.labelControl3.Appearance.Options.UseForeColor = true;
			this.labelControl3.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
			this.labelControl3.Location = new System.Drawing.Point(3, 245);
			this.labelControl3.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.labelControl3.Name = "labelControl3";
			this.labelControl3.Size = new System.Drawing.Size(745, 68);
			this.labelControl3.TabIndex = 2;
			this.labelControl3.Text = resources.GetString("labelControl3.Text");
			// 
			// labelControl2
			// 
			this.labelControl2.Appearance.Font = new System.Drawing.Font("Arial", 9F);
			this.labelControl2.Appearance.ForeColor = System.Drawing.Color.Blue;
			this.labelControl2.Appearance.Options.UseFont = true;
			this.labelControl2.Appearance.Options.UseForeColor = true;
			this.labelControl2.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
			this.labelControl2.Location = new System.Drawing.Point(3, 66);
			this.labelControl2.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.labelControl2.Name = "labelControl2";
			this.labelControl2.Size = new System.Drawing.Size(745, 136);
			this.labelControl2.TabIndex = 1;
			this.labelControl2.Text = resources.GetString("labelControl2.Text");
			// 
			// labelControl1
			// 
			this.labelControl1.Appearance.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.labelControl1.Appearance.ForeColor = System.Drawing.Color.Blue;
			this.labelControl1.Appearance.Options.UseFont = true;
			this.labelControl1.Appearance.Options.UseForeColor = true;
			this.labelControl1.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
			this.labelControl1.Location = new System.Drawing.Point(0, 4);
			this.labelControl1.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.labelControl1.Name = "labelControl1";
			this.labelControl1.Size = new System.Drawing.Size(749, 34);
			this.labelControl1.TabIndex = 0;
			this.labelControl1.Text = "Данная операция позволяет автоматически создать несколько деклараций обособленных подразделений на основе данных аналогичной декларации головного предприятия.";
			// 
			// Wizard
			// 
			this.Wizard.Controls.Add(this.AboutPage);
			this.Wizard.Controls.Add(this.wizardPage2);
			this.Wizard.Controls.Add(this.FinishPage);
			this.Wizard.Dock = System.Windows.Forms.DockStyle.Fill;
			this.Wizard.Location = new System.Drawing.Point(0, 0);
			this.Wizard.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.Wizard.MinimumSize = new System.Drawing.Size(117, 123);
			this.Wizard.Name = "Wizard";
			this.Wizard.Pages.AddRange(new DevExpress.XtraWizard.BaseWizardPage[] {
            this.AboutPage,
            this.wizardPage2,
            this.FinishPage});
			this.Wizard.Size = new System.Drawing.Size(790, 666);
			this.Wizard.SelectedPageChanging += new DevExpress.XtraWizard.WizardPageChangingEventHandler(this.Wizard_SelectedPageChanging);
			this.Wizard.CustomizeCommandButtons += new DevExpress.XtraWizard.WizardCustomizeCommandButtonsEventHandler(this.wizardControl_CustomizeCommandButtons);
			// 
			// PostDocToBranchOfficeWizard
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(790, 666);
			this.Controls.Add(this.Wizard);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "PostDocToBranchOfficeWizard";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Мастер разноски данных по документам обособленных подразделений";
			((System.ComponentModel.ISupportInitialize)(this.documentInBranchEditListBindingSource)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.PeriodTypeImages)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.DocStatusImages)).EndInit();
			this.FinishPage.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.progressBar.Properties)).EndInit();
			this.wizardPage2.ResumeLayout(false);
			this.wizardPage2.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.descriptionMemo.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.DocGrid)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.DocGridView)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.periodTypeImageComboBox)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.docStatusImageCombobox)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
			this.AboutPage.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.Wizard)).EndInit();
			this.Wizard.ResumeLayout(false);
			this.ResumeLayout(false);

		}

		#endregion

		private System.Windows.Forms.BindingSource documentInBranchEditListBindingSource;
		private DevExpress.Utils.ImageCollection DocStatusImages;
		private DevExpress.Utils.ImageCollection PeriodTypeImages;
		private DevExpress.XtraWizard.WizardPage FinishPage;
		private DevExpress.XtraWizard.WizardPage wizardPage2;
		private DevExpress.XtraEditors.MemoEdit descriptionMemo;
		private DevExpress.XtraEditors.LabelControl labelControl5;
		private DevExpress.XtraEditors.SimpleButton clearChecksButton;
		private DevExpress.XtraEditors.SimpleButton checkAllButton;
		private DevExpress.XtraGrid.GridControl DocGrid;
		private DevExpress.XtraGrid.Views.Grid.GridView DocGridView;
		private DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox periodTypeImageComboBox;
		private DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox docStatusImageCombobox;
		private DevExpress.XtraEditors.LabelControl labelControl4;
		private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
		private DevExpress.XtraWizard.WizardPage AboutPage;
		private DevExpress.XtraEditors.LabelControl labelControl3;
		private DevExpress.XtraEditors.LabelControl labelControl2;
		private DevExpress.XtraEditors.LabelControl labelControl1;
		private DevExpress.XtraWizard.WizardControl Wizard;
		private DevExpress.XtraGrid.Columns.GridColumn colChecked;
		private DevExpress.XtraGrid.Columns.GridColumn colPeriodId;
		private DevExpress.XtraGrid.Columns.GridColumn colDocStatus;
		private DevExpress.XtraGrid.Columns.GridColumn colAction;
		private DevExpress.XtraGrid.Columns.GridColumn colBranchKpp;
		private DevExpress.XtraGrid.Columns.GridColumn colReceiverCode;
		private DevExpress.XtraGrid.Columns.GridColumn colBranchName;
		private DevExpress.XtraGrid.Columns.GridColumn colReportStreamName;
		private DevExpress.XtraGrid.Columns.GridColumn colDocId;
		private DevExpress.XtraGrid.Columns.GridColumn colSlotId;
		private DevExpress.XtraGrid.Columns.GridColumn colReportStreamId;
		private DevExpress.XtraGrid.Columns.GridColumn colPeriodImageIdx;
		private DevExpress.XtraGrid.Columns.GridColumn colStatusImageIdx;
		private DevExpress.XtraGrid.Columns.GridColumn colPageNum;
		private DevExpress.XtraGrid.Columns.GridColumn colScatterActionValue;
		private System.Windows.Forms.RichTextBox logBox;
		private DevExpress.XtraEditors.ProgressBarControl progressBar;
		private DevExpress.XtraGrid.Columns.GridColumn pageCountColumn;
	}
}
