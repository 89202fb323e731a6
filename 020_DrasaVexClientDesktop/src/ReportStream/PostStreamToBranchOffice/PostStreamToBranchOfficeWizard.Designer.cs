namespace DrasaVex.Client.Desktop.ReportStream.PostStreamToBranchOffice
{
	partial class PostStreamToBranchOfficeWizard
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PostStreamToBranchOfficeWizard));
			this.Wizard = new DevExpress.XtraWizard.WizardControl();
			this.AboutPage = new DevExpress.XtraWizard.WizardPage();
			this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
			this.FinishPage = new DevExpress.XtraWizard.WizardPage();
			this.logBox = new System.Windows.Forms.RichTextBox();
			this.progressBar = new DevExpress.XtraEditors.ProgressBarControl();
			this.PreProcessPage = new DevExpress.XtraWizard.WizardPage();
			this.descriptionMemo = new DevExpress.XtraEditors.MemoEdit();
			this.labelControl5 = new DevExpress.XtraEditors.LabelControl();
			this.clearChecksButton = new DevExpress.XtraEditors.SimpleButton();
			this.checkAllButton = new DevExpress.XtraEditors.SimpleButton();
			this.DocGrid = new DevExpress.XtraGrid.GridControl();
			this.reportStreamInBranchEditListBindingSource = new System.Windows.Forms.BindingSource(this.components);
			this.DocGridView = new DevExpress.XtraGrid.Views.Grid.GridView();
			this.colChecked = new DevExpress.XtraGrid.Columns.GridColumn();
			this.repositoryItemCheckEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
			this.colActionStr = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colBranchKpp = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colDisplayReceiverCode = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colDisplayBranchName = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colReportStreamName = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colOktmoDoc = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colOktmoStream = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colReceiverCode = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colBranchName = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colReportStreamId = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colAction = new DevExpress.XtraGrid.Columns.GridColumn();
			this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
			this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
			((System.ComponentModel.ISupportInitialize)(this.Wizard)).BeginInit();
			this.Wizard.SuspendLayout();
			this.AboutPage.SuspendLayout();
			this.FinishPage.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.progressBar.Properties)).BeginInit();
			this.PreProcessPage.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.descriptionMemo.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.DocGrid)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.reportStreamInBranchEditListBindingSource)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.DocGridView)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
			this.SuspendLayout();
			// 
			// Wizard
			// 
			this.Wizard.Controls.Add(this.AboutPage);
			this.Wizard.Controls.Add(this.FinishPage);
			this.Wizard.Controls.Add(this.PreProcessPage);
			this.Wizard.Dock = System.Windows.Forms.DockStyle.Fill;
			this.Wizard.Location = new System.Drawing.Point(0, 0);
			this.Wizard.Name = "Wizard";
			this.Wizard.Pages.AddRange(new DevExpress.XtraWizard.BaseWizardPage[] {
			this.AboutPage,
			this.PreProcessPage,
			this.FinishPage});
			this.Wizard.Size = new System.Drawing.Size(677, 547);
			this.Wizard.SelectedPageChanged += new DevExpress.XtraWizard.WizardPageChangedEventHandler(this.Wizard_SelectedPageChanged);
			this.Wizard.SelectedPageChanging += new DevExpress.XtraWizard.WizardPageChangingEventHandler(this.Wizard_SelectedPageChanging);
			this.Wizard.CustomizeCommandButtons += new DevExpress.XtraWizard.WizardCustomizeCommandButtonsEventHandler(this.wizardControl_CustomizeCommandButtons);
			this.Wizard.Click += new System.EventHandler(this.Wizard_Click);
			// 
			// AboutPage
			// 
			this.AboutPage.Controls.Add(this.labelControl1);
			this.AboutPage.DescriptionText = "";
			this.AboutPage.Name = "AboutPage";
			this.AboutPage.Size = new System.Drawing.Size(645, 402);
			this.AboutPage.Text = "О данной операции";
			// 
			// labelControl1
			// 
			this.labelControl1.Appearance.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.labelControl1.Appearance.ForeColor = System.Drawing.Color.Blue;
			this.labelControl1.Appearance.Options.UseFont = true;
			this.labelControl1.Appearance.Options.UseForeColor = true;
			this.labelControl1.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
			this.labelControl1.Location = new System.Drawing.Point(3, 3);
			this.labelControl1.Name = "labelControl1";
			this.labelControl1.Size = new System.Drawing.Size(639, 150);
			this.labelControl1.TabIndex = 1;
			this.labelControl1.Text = resources.GetString("labelControl1.Text");
			// 
			// FinishPage
			// 
			this.FinishPage.Controls.Add(this.logBox);
			this.FinishPage.Controls.Add(this.progressBar);
			this.FinishPage.DescriptionText = "";
			this.FinishPage.Name = "FinishPage";
			this.FinishPage.Size = new System.Drawing.Size(645, 402);
			this.FinishPage.Text = "Создание комплектов обособленных подразделений";
			// 
			// logBox
			// 
			this.logBox.Dock = System.Windows.Forms.DockStyle.Fill;
			this.logBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.7F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.logBox.Location = new System.Drawing.Point(0, 0);
			this.logBox.Name = "logBox";
			this.logBox.ReadOnly = true;
			this.logBox.Size = new System.Drawing.Size(645, 376);
			this.logBox.TabIndex = 2;
			this.logBox.Text = "";
			// 
			// progressBar
			// 
			this.progressBar.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.progressBar.Location = new System.Drawing.Point(0, 376);
			this.progressBar.Name = "progressBar";
			this.progressBar.Size = new System.Drawing.Size(645, 26);
			this.progressBar.TabIndex = 3;
			// 
			// PreProcessPage
			// 
			this.PreProcessPage.Controls.Add(this.descriptionMemo);
			this.PreProcessPage.Controls.Add(this.labelControl5);
			this.PreProcessPage.Controls.Add(this.clearChecksButton);
			this.PreProcessPage.Controls.Add(this.checkAllButton);
			this.PreProcessPage.Controls.Add(this.DocGrid);
			this.PreProcessPage.Controls.Add(this.labelControl4);
			this.PreProcessPage.DescriptionText = "";
			this.PreProcessPage.Name = "PreProcessPage";
			this.PreProcessPage.Size = new System.Drawing.Size(645, 402);
			this.PreProcessPage.Text = "Выберите комплекты отчетности для создания";
			// 
			// descriptionMemo
			// 
			this.descriptionMemo.Location = new System.Drawing.Point(4, 304);
			this.descriptionMemo.Name = "descriptionMemo";
			this.descriptionMemo.Properties.Appearance.BackColor = System.Drawing.Color.LemonChiffon;
			this.descriptionMemo.Properties.Appearance.Options.UseBackColor = true;
			this.descriptionMemo.Properties.ReadOnly = true;
			this.descriptionMemo.Size = new System.Drawing.Size(638, 96);
			this.descriptionMemo.TabIndex = 9;
			// 
			// labelControl5
			// 
			this.labelControl5.Location = new System.Drawing.Point(3, 284);
			this.labelControl5.Name = "labelControl5";
			this.labelControl5.Size = new System.Drawing.Size(320, 13);
			this.labelControl5.TabIndex = 8;
			this.labelControl5.Text = "Более подробная информация по выбранному элементу списка";
			// 
			// clearChecksButton
			// 
			this.clearChecksButton.Location = new System.Drawing.Point(533, 261);
			this.clearChecksButton.Name = "clearChecksButton";
			this.clearChecksButton.Size = new System.Drawing.Size(109, 25);
			this.clearChecksButton.TabIndex = 7;
			this.clearChecksButton.Text = "Снять все отметки";
			this.clearChecksButton.Click += new System.EventHandler(this.clearChecksButton_Click);
			// 
			// checkAllButton
			// 
			this.checkAllButton.Location = new System.Drawing.Point(416, 261);
			this.checkAllButton.Name = "checkAllButton";
			this.checkAllButton.Size = new System.Drawing.Size(100, 25);
			this.checkAllButton.TabIndex = 6;
			this.checkAllButton.Text = "Отметить все";
			this.checkAllButton.Click += new System.EventHandler(this.checkAllButton_Click);
			// 
			// DocGrid
			// 
			this.DocGrid.DataSource = this.reportStreamInBranchEditListBindingSource;
			this.DocGrid.Location = new System.Drawing.Point(3, 61);
			this.DocGrid.MainView = this.DocGridView;
			this.DocGrid.Name = "DocGrid";
			this.DocGrid.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
			this.repositoryItemCheckEdit1});
			this.DocGrid.Size = new System.Drawing.Size(639, 188);
			this.DocGrid.TabIndex = 2;
			this.DocGrid.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
			this.DocGridView,
			this.gridView1});
			// 
			// reportStreamInBranchEditListBindingSource
			// 
			this.reportStreamInBranchEditListBindingSource.DataSource = typeof(global::DrasaVex.Domain.ReportStreamInBranch.Edit.ReportStreamInBranchEditList);
			// 
			// DocGridView
			// 
			this.DocGridView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
			this.colChecked,
			this.colActionStr,
			this.colBranchKpp,
			this.colDisplayReceiverCode,
			this.colDisplayBranchName,
			this.colReportStreamName,
			this.colOktmoDoc,
			this.colOktmoStream,
			this.colReceiverCode,
			this.colBranchName,
			this.colReportStreamId,
			this.colAction});
			this.DocGridView.GridControl = this.DocGrid;
			this.DocGridView.Name = "DocGridView";
			this.DocGridView.OptionsCustomization.AllowColumnMoving = false;
			this.DocGridView.OptionsCustomization.AllowFilter = false;
			this.DocGridView.OptionsCustomization.AllowGroup = false;
			this.DocGridView.OptionsCustomization.AllowQuickHideColumns = false;
			this.DocGridView.OptionsCustomization.AllowSort = false;
			this.DocGridView.OptionsFind.AllowFindPanel = false;
			this.DocGridView.OptionsSelection.EnableAppearanceFocusedCell = false;
			this.DocGridView.OptionsView.ColumnAutoWidth = false;
			this.DocGridView.OptionsView.EnableAppearanceEvenRow = true;
			this.DocGridView.OptionsView.ShowGroupPanel = false;
			this.DocGridView.OptionsView.ShowHorizontalLines = DevExpress.Utils.DefaultBoolean.False;
			this.DocGridView.OptionsView.ShowIndicator = false;
			this.DocGridView.OptionsView.ShowVerticalLines = DevExpress.Utils.DefaultBoolean.False;
			this.DocGridView.RowCellStyle += new DevExpress.XtraGrid.Views.Grid.RowCellStyleEventHandler(this.DocGridView_RowCellStyle);
			this.DocGridView.ShowingEditor += new System.ComponentModel.CancelEventHandler(this.DocGridView_ShowingEditor);
			this.DocGridView.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.DocGridView_FocusedRowChanged);
			this.DocGridView.CustomUnboundColumnData += new DevExpress.XtraGrid.Views.Base.CustomColumnDataEventHandler(this.DocGridView_CustomUnboundColumnData);
			// 
			// colChecked
			// 
			this.colChecked.Caption = " ";
			this.colChecked.ColumnEdit = this.repositoryItemCheckEdit1;
			this.colChecked.FieldName = "Checked";
			this.colChecked.Name = "colChecked";
			this.colChecked.Visible = true;
			this.colChecked.VisibleIndex = 0;
			this.colChecked.Width = 25;
			// 
			// repositoryItemCheckEdit1
			// 
			this.repositoryItemCheckEdit1.AutoHeight = false;
			this.repositoryItemCheckEdit1.Name = "repositoryItemCheckEdit1";
			this.repositoryItemCheckEdit1.EditValueChanged += new System.EventHandler(this.repositoryItemCheckEdit1_EditValueChanged);
			// 
			// colActionStr
			// 
			this.colActionStr.Caption = "Что будет сделано";
			this.colActionStr.FieldName = "colActionStr";
			this.colActionStr.Name = "colActionStr";
			this.colActionStr.OptionsColumn.AllowEdit = false;
			this.colActionStr.OptionsColumn.AllowFocus = false;
			this.colActionStr.UnboundType = DevExpress.Data.UnboundColumnType.Object;
			this.colActionStr.Visible = true;
			this.colActionStr.VisibleIndex = 1;
			this.colActionStr.Width = 280;
			// 
			// colBranchKpp
			// 
			this.colBranchKpp.Caption = "КПП";
			this.colBranchKpp.FieldName = "NewBranchKpp";
			this.colBranchKpp.Name = "colBranchKpp";
			this.colBranchKpp.OptionsColumn.AllowEdit = false;
			this.colBranchKpp.OptionsColumn.AllowFocus = false;
			this.colBranchKpp.Visible = true;
			this.colBranchKpp.VisibleIndex = 2;
			// 
			// colDisplayReceiverCode
			// 
			this.colDisplayReceiverCode.Caption = "ИФНС";
			this.colDisplayReceiverCode.FieldName = "DisplayReceiverCode";
			this.colDisplayReceiverCode.Name = "colDisplayReceiverCode";
			this.colDisplayReceiverCode.OptionsColumn.AllowEdit = false;
			this.colDisplayReceiverCode.OptionsColumn.AllowFocus = false;
			this.colDisplayReceiverCode.Visible = true;
			this.colDisplayReceiverCode.VisibleIndex = 3;
			// 
			// colDisplayBranchName
			// 
			this.colDisplayBranchName.Caption = "Наименование из документа";
			this.colDisplayBranchName.FieldName = "DisplayBranchName";
			this.colDisplayBranchName.Name = "colDisplayBranchName";
			this.colDisplayBranchName.OptionsColumn.AllowEdit = false;
			this.colDisplayBranchName.OptionsColumn.AllowFocus = false;
			this.colDisplayBranchName.Visible = true;
			this.colDisplayBranchName.VisibleIndex = 4;
			this.colDisplayBranchName.Width = 200;
			// 
			// colReportStreamName
			// 
			this.colReportStreamName.Caption = "Наименование из базы данных";
			this.colReportStreamName.FieldName = "ReportStreamName";
			this.colReportStreamName.Name = "colReportStreamName";
			this.colReportStreamName.OptionsColumn.AllowEdit = false;
			this.colReportStreamName.OptionsColumn.AllowFocus = false;
			this.colReportStreamName.Visible = true;
			this.colReportStreamName.VisibleIndex = 5;
			this.colReportStreamName.Width = 200;
			// 
			// colOktmoDoc
			// 
			this.colOktmoDoc.Caption = "ОКТМО из документа";
			this.colOktmoDoc.FieldName = "NewOktmo";
			this.colOktmoDoc.Name = "colOktmoDoc";
			this.colOktmoDoc.OptionsColumn.AllowEdit = false;
			this.colOktmoDoc.OptionsColumn.AllowFocus = false;
			this.colOktmoDoc.Visible = true;
			this.colOktmoDoc.VisibleIndex = 6;
			this.colOktmoDoc.Width = 100;
			// 
			// colOktmoStream
			// 
			this.colOktmoStream.Caption = "ОКТМО из БД";
			this.colOktmoStream.FieldName = "OktmoStream";
			this.colOktmoStream.Name = "colOktmoStream";
			this.colOktmoStream.OptionsColumn.AllowEdit = false;
			this.colOktmoStream.OptionsColumn.AllowFocus = false;
			this.colOktmoStream.Visible = true;
			this.colOktmoStream.VisibleIndex = 7;
			// 
			// colReceiverCode
			// 
			this.colReceiverCode.Caption = "ИФНС";
			this.colReceiverCode.FieldName = "NewReceiverCode";
			this.colReceiverCode.Name = "colReceiverCode";
			this.colReceiverCode.OptionsColumn.AllowEdit = false;
			this.colReceiverCode.OptionsColumn.AllowFocus = false;
			// 
			// colBranchName
			// 
			this.colBranchName.Caption = "Наименование из документа";
			this.colBranchName.FieldName = "NewBranchName";
			this.colBranchName.Name = "colBranchName";
			this.colBranchName.OptionsColumn.AllowEdit = false;
			this.colBranchName.OptionsColumn.AllowFocus = false;
			this.colBranchName.Width = 200;
			// 
			// colReportStreamId
			// 
			this.colReportStreamId.FieldName = "ReportStreamId";
			this.colReportStreamId.Name = "colReportStreamId";
			// 
			// colAction
			// 
			this.colAction.Caption = "gridColumn1";
			this.colAction.FieldName = "Action";
			this.colAction.Name = "colAction";
			// 
			// gridView1
			// 
			this.gridView1.GridControl = this.DocGrid;
			this.gridView1.Name = "gridView1";
			// 
			// labelControl4
			// 
			this.labelControl4.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
			this.labelControl4.Location = new System.Drawing.Point(3, 3);
			this.labelControl4.Name = "labelControl4";
			this.labelControl4.Size = new System.Drawing.Size(639, 52);
			this.labelControl4.TabIndex = 1;
			this.labelControl4.Text = resources.GetString("labelControl4.Text");
			// 
			// PostStreamToBranchOfficeWizard
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(677, 547);
			this.Controls.Add(this.Wizard);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "PostStreamToBranchOfficeWizard";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Мастер создания комплектов отчетности обособленных подразделений";
			((System.ComponentModel.ISupportInitialize)(this.Wizard)).EndInit();
			this.Wizard.ResumeLayout(false);
			this.AboutPage.ResumeLayout(false);
			this.FinishPage.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.progressBar.Properties)).EndInit();
			this.PreProcessPage.ResumeLayout(false);
			this.PreProcessPage.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.descriptionMemo.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.DocGrid)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.reportStreamInBranchEditListBindingSource)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.DocGridView)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
			this.ResumeLayout(false);
		}

		#endregion

		private DevExpress.XtraWizard.WizardControl Wizard;
		private DevExpress.XtraWizard.WizardPage AboutPage;
		private DevExpress.XtraEditors.LabelControl labelControl1;
		private DevExpress.XtraWizard.WizardPage FinishPage;
		private DevExpress.XtraWizard.WizardPage PreProcessPage;
		private DevExpress.XtraEditors.LabelControl labelControl4;
		private DevExpress.XtraGrid.GridControl DocGrid;
		private DevExpress.XtraGrid.Views.Grid.GridView DocGridView;
		private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
		private DevExpress.XtraEditors.MemoEdit descriptionMemo;
		private DevExpress.XtraEditors.LabelControl labelControl5;
		private DevExpress.XtraEditors.SimpleButton clearChecksButton;
		private DevExpress.XtraEditors.SimpleButton checkAllButton;
		private System.Windows.Forms.BindingSource reportStreamInBranchEditListBindingSource;
		private DevExpress.XtraGrid.Columns.GridColumn colChecked;
		private DevExpress.XtraGrid.Columns.GridColumn colActionStr;
		private DevExpress.XtraGrid.Columns.GridColumn colBranchKpp;
		private DevExpress.XtraGrid.Columns.GridColumn colReceiverCode;
		private DevExpress.XtraGrid.Columns.GridColumn colBranchName;
		private DevExpress.XtraGrid.Columns.GridColumn colReportStreamName;
		private DevExpress.XtraGrid.Columns.GridColumn colOktmoDoc;
		private DevExpress.XtraGrid.Columns.GridColumn colOktmoStream;
		private DevExpress.XtraGrid.Columns.GridColumn colReportStreamId;
		private DevExpress.XtraGrid.Columns.GridColumn colAction;
		private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit1;
		private System.Windows.Forms.RichTextBox logBox;
		private DevExpress.XtraEditors.ProgressBarControl progressBar;
		private DevExpress.XtraGrid.Columns.GridColumn colDisplayBranchName;
		private DevExpress.XtraGrid.Columns.GridColumn colDisplayReceiverCode;
	}
}
