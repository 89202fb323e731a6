namespace DrasaVex.Client.Desktop.BusinessFuncs.ExportBranchProp
{
	partial class ExpBranchPropWzrd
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ExpBranchPropWzrd));
			this.wizardControl = new DevExpress.XtraWizard.WizardControl();
			this.WelcomePage = new DevExpress.XtraWizard.WelcomeWizardPage();
			this.PreProcessPage = new DevExpress.XtraWizard.WizardPage();
			this.clearChecksButton = new DevExpress.XtraEditors.SimpleButton();
			this.checkAllButton = new DevExpress.XtraEditors.SimpleButton();
			this.gridControl = new DevExpress.XtraGrid.GridControl();
			this.expBranchPropDocEditBindingSource = new System.Windows.Forms.BindingSource(this.components);
			this.gridView = new DevExpress.XtraGrid.Views.Grid.GridView();
			this.colChecked = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colPeriodImageIdx = new DevExpress.XtraGrid.Columns.GridColumn();
			this.periodTypeImageComboBox = new DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox();
			this.PeriodTypeImages = new DevExpress.Utils.ImageCollection(this.components);
			this.colStatusImageIdx = new DevExpress.XtraGrid.Columns.GridColumn();
			this.docStatusImageCombobox = new DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox();
			this.DocStatusImages = new DevExpress.Utils.ImageCollection(this.components);
			this.colAction = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colKpp = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colReceiverCode = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colReportStreamName = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colDocStatus = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colDocId = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colReportStreamId = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colPeriodId = new DevExpress.XtraGrid.Columns.GridColumn();
			this.FinishPage = new DevExpress.XtraWizard.WizardPage();
			this.logBox = new System.Windows.Forms.RichTextBox();
			this.panCancel = new DevExpress.XtraEditors.PanelControl();
			this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
			this.progressBar = new DevExpress.XtraEditors.ProgressBarControl();
			this.ChooseFilePage = new DevExpress.XtraWizard.WizardPage();
			this.cbTemplateFile = new DevExpress.XtraEditors.ComboBoxEdit();
			this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
			this.beSaveAs = new DevExpress.XtraEditors.ButtonEdit();
			this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
			this.saveFileDialog = new System.Windows.Forms.SaveFileDialog();
			((System.ComponentModel.ISupportInitialize)(this.wizardControl)).BeginInit();
			this.wizardControl.SuspendLayout();
			this.PreProcessPage.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.gridControl)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.expBranchPropDocEditBindingSource)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gridView)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.periodTypeImageComboBox)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.PeriodTypeImages)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.docStatusImageCombobox)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.DocStatusImages)).BeginInit();
			this.FinishPage.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.panCancel)).BeginInit();
			this.panCancel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.progressBar.Properties)).BeginInit();
			this.ChooseFilePage.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.cbTemplateFile.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.beSaveAs.Properties)).BeginInit();
			this.SuspendLayout();
			// 
			// wizardControl
			// 
			this.wizardControl.Controls.Add(this.WelcomePage);
			this.wizardControl.Controls.Add(this.PreProcessPage);
			this.wizardControl.Controls.Add(this.FinishPage);
			this.wizardControl.Controls.Add(this.ChooseFilePage);
			this.wizardControl.Dock = System.Windows.Forms.DockStyle.Fill;
			this.wizardControl.Image = global::DrasaVex.Client.Desktop.Properties.Resources.WizardImage;
			this.wizardControl.Location = new System.Drawing.Point(0, 0);
			this.wizardControl.Name = "wizardControl";
			this.wizardControl.Pages.AddRange(new DevExpress.XtraWizard.BaseWizardPage[] {
            this.WelcomePage,
            this.PreProcessPage,
            this.ChooseFilePage,
            this.FinishPage});
			this.wizardControl.Size = new System.Drawing.Size(677, 561);
			this.wizardControl.Text = "Выгрузка данных деклараций";
			this.wizardControl.SelectedPageChanging += new DevExpress.XtraWizard.WizardPageChangingEventHandler(this.wizardControl_SelectedPageChanging);
			this.wizardControl.CustomizeCommandButtons += new DevExpress.XtraWizard.WizardCustomizeCommandButtonsEventHandler(this.wizardControl_CustomizeCommandButtons);
			// 
			// WelcomePage
			// 
			this.WelcomePage.IntroductionText = "Данная операция позволяет выгрузить данные множества деклараций по налогу на имущество в файл Excel определенного формата.";
			this.WelcomePage.Name = "WelcomePage";
			this.WelcomePage.Size = new System.Drawing.Size(460, 405);
			this.WelcomePage.Text = "Выгрузить данные деклараций по налогу на имущество в файл Excel";
			// 
			// PreProcessPage
			// 
			this.PreProcessPage.Controls.Add(this.clearChecksButton);
			this.PreProcessPage.Controls.Add(this.checkAllButton);
			this.PreProcessPage.Controls.Add(this.gridControl);
			this.PreProcessPage.DescriptionText = "Проверьте список деклараций по налогу на имущество, которые будут выгружены в файл. При необходимости скорректируйте его.";
			this.PreProcessPage.Name = "PreProcessPage";
			this.PreProcessPage.Size = new System.Drawing.Size(645, 416);
			this.PreProcessPage.Text = "Список деклараций по налогу на имущество, которые будут выгружены";
			// 
			// clearChecksButton
			// 
			this.clearChecksButton.Location = new System.Drawing.Point(535, 388);
			this.clearChecksButton.Name = "clearChecksButton";
			this.clearChecksButton.Size = new System.Drawing.Size(109, 25);
			this.clearChecksButton.TabIndex = 11;
			this.clearChecksButton.Text = "Снять все отметки";
			this.clearChecksButton.Click += new System.EventHandler(this.clearChecksButton_Click);
			// 
			// checkAllButton
			// 
			this.checkAllButton.Location = new System.Drawing.Point(418, 388);
			this.checkAllButton.Name = "checkAllButton";
			this.checkAllButton.Size = new System.Drawing.Size(100, 25);
			this.checkAllButton.TabIndex = 10;
			this.checkAllButton.Text = "Отметить все";
			this.checkAllButton.Click += new System.EventHandler(this.checkAllButton_Click);
			// 
			// gridControl
			// 
			this.gridControl.DataSource = this.expBranchPropDocEditBindingSource;
			this.gridControl.Location = new System.Drawing.Point(0, 0);
			this.gridControl.MainView = this.gridView;
			this.gridControl.Name = "gridControl";
			this.gridControl.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.periodTypeImageComboBox,
            this.docStatusImageCombobox});
			this.gridControl.Size = new System.Drawing.Size(645, 382);
			this.gridControl.TabIndex = 8;
			this.gridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView});
			// 
			// expBranchPropDocEditBindingSource
			// 
			this.expBranchPropDocEditBindingSource.DataSource = typeof(DrasaVex.Domain.BusinessFuncs.ExportBranchProp.Edit.ExpBranchPropDocEdit);
			// 
			// gridView
			// 
			this.gridView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colChecked,
            this.colPeriodImageIdx,
            this.colStatusImageIdx,
            this.colAction,
            this.colKpp,
            this.colReceiverCode,
            this.colReportStreamName,
            this.colDocStatus,
            this.colDocId,
            this.colReportStreamId,
            this.colPeriodId});
			this.gridView.GridControl = this.gridControl;
			this.gridView.Name = "gridView";
			this.gridView.OptionsBehavior.AutoPopulateColumns = false;
			this.gridView.OptionsCustomization.AllowColumnMoving = false;
			this.gridView.OptionsCustomization.AllowFilter = false;
			this.gridView.OptionsCustomization.AllowGroup = false;
			this.gridView.OptionsCustomization.AllowQuickHideColumns = false;
			this.gridView.OptionsFind.AllowFindPanel = false;
			this.gridView.OptionsMenu.EnableFooterMenu = false;
			this.gridView.OptionsSelection.EnableAppearanceFocusedCell = false;
			this.gridView.OptionsView.ColumnAutoWidth = false;
			this.gridView.OptionsView.EnableAppearanceEvenRow = true;
			this.gridView.OptionsView.ShowDetailButtons = false;
			this.gridView.OptionsView.ShowFooter = true;
			this.gridView.OptionsView.ShowGroupPanel = false;
			this.gridView.OptionsView.ShowHorizontalLines = DevExpress.Utils.DefaultBoolean.False;
			this.gridView.OptionsView.ShowIndicator = false;
			this.gridView.OptionsView.ShowVerticalLines = DevExpress.Utils.DefaultBoolean.False;
			this.gridView.CellValueChanging += new DevExpress.XtraGrid.Views.Base.CellValueChangedEventHandler(this.gridView_CellValueChanging);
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
			// PeriodTypeImages
			// 
			this.PeriodTypeImages.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("PeriodTypeImages.ImageStream")));
			this.PeriodTypeImages.InsertImage(global::DrasaVex.Client.Desktop.Properties.Resources.ArrowUp, "ArrowUp", typeof(global::DrasaVex.Client.Desktop.Properties.Resources), 0);
			this.PeriodTypeImages.Images.SetKeyName(0, "ArrowUp");
			this.PeriodTypeImages.InsertImage(global::DrasaVex.Client.Desktop.Properties.Resources.Calendar, "Calendar", typeof(global::DrasaVex.Client.Desktop.Properties.Resources), 1);
			this.PeriodTypeImages.Images.SetKeyName(1, "Calendar");
			this.PeriodTypeImages.InsertImage(global::DrasaVex.Client.Desktop.Properties.Resources.PQuarter, "Clock", typeof(global::DrasaVex.Client.Desktop.Properties.Resources), 2, "PQuarter");
			this.PeriodTypeImages.Images.SetKeyName(2, "Clock");
			this.PeriodTypeImages.InsertImage(global::DrasaVex.Client.Desktop.Properties.Resources.PMonth, "Moon", typeof(global::DrasaVex.Client.Desktop.Properties.Resources), 3, "PMonth");
			this.PeriodTypeImages.Images.SetKeyName(3, "Moon");
			this.PeriodTypeImages.InsertImage(global::DrasaVex.Client.Desktop.Properties.Resources.folder_16x16, "Folders", typeof(global::DrasaVex.Client.Desktop.Properties.Resources), 4, "folder_16x16");
			this.PeriodTypeImages.Images.SetKeyName(4, "Folders");
			this.PeriodTypeImages.InsertImage(global::DrasaVex.Client.Desktop.Properties.Resources.Letter, "Letter", typeof(global::DrasaVex.Client.Desktop.Properties.Resources), 5);
			this.PeriodTypeImages.Images.SetKeyName(5, "Letter");
			this.PeriodTypeImages.InsertImage(global::DrasaVex.Client.Desktop.Properties.Resources.archive, "archive", typeof(global::DrasaVex.Client.Desktop.Properties.Resources), 6);
			this.PeriodTypeImages.Images.SetKeyName(6, "archive");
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
			// colAction
			// 
			this.colAction.Caption = "Что будет сделано";
			this.colAction.FieldName = "Action";
			this.colAction.Name = "colAction";
			this.colAction.OptionsColumn.AllowEdit = false;
			this.colAction.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(DevExpress.Data.SummaryItemType.Count, "Action", "Всего строк: {0}")});
			this.colAction.Visible = true;
			this.colAction.VisibleIndex = 3;
			this.colAction.Width = 200;
			// 
			// colKpp
			// 
			this.colKpp.Caption = "КПП";
			this.colKpp.FieldName = "Kpp";
			this.colKpp.Name = "colKpp";
			this.colKpp.OptionsColumn.AllowEdit = false;
			this.colKpp.Visible = true;
			this.colKpp.VisibleIndex = 4;
			this.colKpp.Width = 100;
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
			// colReportStreamName
			// 
			this.colReportStreamName.Caption = "Наименование комплекта отчетности";
			this.colReportStreamName.FieldName = "ReportStreamName";
			this.colReportStreamName.Name = "colReportStreamName";
			this.colReportStreamName.OptionsColumn.AllowEdit = false;
			this.colReportStreamName.Visible = true;
			this.colReportStreamName.VisibleIndex = 6;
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
			// colReportStreamId
			// 
			this.colReportStreamId.FieldName = "ReportStreamId";
			this.colReportStreamId.Name = "colReportStreamId";
			this.colReportStreamId.OptionsColumn.AllowEdit = false;
			// 
			// colPeriodId
			// 
			this.colPeriodId.Caption = " ";
			this.colPeriodId.FieldName = "PeriodId";
			this.colPeriodId.Name = "colPeriodId";
			this.colPeriodId.OptionsColumn.AllowEdit = false;
			this.colPeriodId.Width = 20;
			// 
			// FinishPage
			// 
			this.FinishPage.Controls.Add(this.logBox);
			this.FinishPage.Controls.Add(this.panCancel);
			this.FinishPage.Controls.Add(this.progressBar);
			this.FinishPage.DescriptionText = "";
			this.FinishPage.Name = "FinishPage";
			this.FinishPage.Size = new System.Drawing.Size(645, 416);
			this.FinishPage.Text = "Выгрузка данных деклараций";
			// 
			// logBox
			// 
			this.logBox.BackColor = System.Drawing.SystemColors.Control;
			this.logBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.7F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.logBox.Location = new System.Drawing.Point(3, 0);
			this.logBox.Name = "logBox";
			this.logBox.ReadOnly = true;
			this.logBox.Size = new System.Drawing.Size(639, 341);
			this.logBox.TabIndex = 10;
			this.logBox.Text = "";
			// 
			// panCancel
			// 
			this.panCancel.AutoSize = true;
			this.panCancel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.panCancel.Controls.Add(this.btnCancel);
			this.panCancel.Location = new System.Drawing.Point(3, 347);
			this.panCancel.Name = "panCancel";
			this.panCancel.Size = new System.Drawing.Size(642, 37);
			this.panCancel.TabIndex = 13;
			this.panCancel.Visible = false;
			// 
			// btnCancel
			// 
			this.btnCancel.Enabled = false;
			this.btnCancel.Location = new System.Drawing.Point(424, 7);
			this.btnCancel.Margin = new System.Windows.Forms.Padding(5, 5, 5, 5);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(213, 25);
			this.btnCancel.TabIndex = 0;
			this.btnCancel.Text = "Прервать выгрузку";
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// progressBar
			// 
			this.progressBar.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.progressBar.Location = new System.Drawing.Point(0, 390);
			this.progressBar.Name = "progressBar";
			this.progressBar.Size = new System.Drawing.Size(645, 26);
			this.progressBar.TabIndex = 11;
			// 
			// ChooseFilePage
			// 
			this.ChooseFilePage.Controls.Add(this.cbTemplateFile);
			this.ChooseFilePage.Controls.Add(this.labelControl2);
			this.ChooseFilePage.Controls.Add(this.beSaveAs);
			this.ChooseFilePage.Controls.Add(this.labelControl1);
			this.ChooseFilePage.DescriptionText = "Укажите имя файла, в который будут выгружены данные, и шаблон выгрузки";
			this.ChooseFilePage.Name = "ChooseFilePage";
			this.ChooseFilePage.Size = new System.Drawing.Size(645, 416);
			this.ChooseFilePage.Text = "Укажите имя файла и шаблон";
			// 
			// cbTemplateFile
			// 
			this.cbTemplateFile.Location = new System.Drawing.Point(129, 12);
			this.cbTemplateFile.Name = "cbTemplateFile";
			this.cbTemplateFile.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.cbTemplateFile.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
			this.cbTemplateFile.Size = new System.Drawing.Size(421, 20);
			this.cbTemplateFile.TabIndex = 0;
			this.cbTemplateFile.SelectedIndexChanged += new System.EventHandler(this.cbTemplateFile_SelectedIndexChanged);
			// 
			// labelControl2
			// 
			this.labelControl2.Location = new System.Drawing.Point(32, 15);
			this.labelControl2.Name = "labelControl2";
			this.labelControl2.Size = new System.Drawing.Size(91, 13);
			this.labelControl2.TabIndex = 3;
			this.labelControl2.Text = "Шаблон выгрузки";
			// 
			// beSaveAs
			// 
			this.beSaveAs.Location = new System.Drawing.Point(129, 47);
			this.beSaveAs.Name = "beSaveAs";
			this.beSaveAs.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
			this.beSaveAs.Properties.ReadOnly = true;
			this.beSaveAs.Size = new System.Drawing.Size(421, 20);
			this.beSaveAs.TabIndex = 1;
			this.beSaveAs.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.beSaveAs_ButtonClick);
			this.beSaveAs.EditValueChanged += new System.EventHandler(this.beSaveAs_EditValueChanged);
			// 
			// labelControl1
			// 
			this.labelControl1.Location = new System.Drawing.Point(13, 50);
			this.labelControl1.Name = "labelControl1";
			this.labelControl1.Size = new System.Drawing.Size(110, 13);
			this.labelControl1.TabIndex = 0;
			this.labelControl1.Text = "Имя файла с данными";
			// 
			// saveFileDialog
			// 
			this.saveFileDialog.DefaultExt = "xlsx";
			this.saveFileDialog.Filter = "Книга Excel (*.xlsx)|*.xlsx";
			// 
			// ExpBranchPropWzrd
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(677, 561);
			this.Controls.Add(this.wizardControl);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ExpBranchPropWzrd";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Выгрузка данных деклараций по налогу на имущество";
			((System.ComponentModel.ISupportInitialize)(this.wizardControl)).EndInit();
			this.wizardControl.ResumeLayout(false);
			this.PreProcessPage.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.gridControl)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.expBranchPropDocEditBindingSource)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gridView)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.periodTypeImageComboBox)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.PeriodTypeImages)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.docStatusImageCombobox)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.DocStatusImages)).EndInit();
			this.FinishPage.ResumeLayout(false);
			this.FinishPage.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.panCancel)).EndInit();
			this.panCancel.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.progressBar.Properties)).EndInit();
			this.ChooseFilePage.ResumeLayout(false);
			this.ChooseFilePage.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.cbTemplateFile.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.beSaveAs.Properties)).EndInit();
			this.ResumeLayout(false);

		}

		#endregion

		private DevExpress.XtraWizard.WizardControl wizardControl;
		private DevExpress.XtraWizard.WelcomeWizardPage WelcomePage;
		private DevExpress.XtraWizard.WizardPage PreProcessPage;
		private DevExpress.XtraWizard.WizardPage FinishPage;
		private DevExpress.XtraGrid.GridControl gridControl;
		private DevExpress.XtraGrid.Views.Grid.GridView gridView;
		private DevExpress.XtraGrid.Columns.GridColumn colChecked;
		private DevExpress.XtraGrid.Columns.GridColumn colPeriodImageIdx;
		private DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox periodTypeImageComboBox;
		private DevExpress.XtraGrid.Columns.GridColumn colStatusImageIdx;
		private DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox docStatusImageCombobox;
		private DevExpress.XtraGrid.Columns.GridColumn colAction;
		private DevExpress.XtraGrid.Columns.GridColumn colKpp;
		private DevExpress.XtraGrid.Columns.GridColumn colReceiverCode;
		private DevExpress.XtraGrid.Columns.GridColumn colReportStreamName;
		private DevExpress.XtraGrid.Columns.GridColumn colDocStatus;
		private DevExpress.XtraGrid.Columns.GridColumn colDocId;
		private DevExpress.XtraGrid.Columns.GridColumn colReportStreamId;
		private DevExpress.XtraGrid.Columns.GridColumn colPeriodId;
		private System.Windows.Forms.BindingSource expBranchPropDocEditBindingSource;
		private DevExpress.Utils.ImageCollection DocStatusImages;
		private DevExpress.Utils.ImageCollection PeriodTypeImages;
		private DevExpress.XtraEditors.SimpleButton clearChecksButton;
		private DevExpress.XtraEditors.SimpleButton checkAllButton;
		private DevExpress.XtraWizard.WizardPage ChooseFilePage;
		private DevExpress.XtraEditors.ButtonEdit beSaveAs;
		private DevExpress.XtraEditors.LabelControl labelControl1;
		private System.Windows.Forms.SaveFileDialog saveFileDialog;
		private System.Windows.Forms.RichTextBox logBox;
		private DevExpress.XtraEditors.PanelControl panCancel;
		private DevExpress.XtraEditors.SimpleButton btnCancel;
		private DevExpress.XtraEditors.ProgressBarControl progressBar;
		private DevExpress.XtraEditors.ComboBoxEdit cbTemplateFile;
		private DevExpress.XtraEditors.LabelControl labelControl2;
	}
}
