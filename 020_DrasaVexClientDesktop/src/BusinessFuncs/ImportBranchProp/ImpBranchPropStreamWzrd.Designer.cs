namespace DrasaVex.Client.Desktop.BusinessFuncs.ImportBranchProp
{
    partial class ImpBranchPropStreamWzrd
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

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ImpBranchPropStreamWzrd));
            this.wizardControl = new DevExpress.XtraWizard.WizardControl();
            this.WelcomePage = new DevExpress.XtraWizard.WelcomeWizardPage();
            this.SelectFilePage = new DevExpress.XtraWizard.WizardPage();
            this.panXlRead = new DevExpress.XtraEditors.PanelControl();
            this.progressLabel = new DevExpress.XtraEditors.LabelControl();
            this.pbXlRead = new DevExpress.XtraEditors.ProgressBarControl();
            this.btnOpenFile = new DevExpress.XtraEditors.SimpleButton();
            this.teFilePath = new DevExpress.XtraEditors.TextEdit();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.PreProcessPage = new DevExpress.XtraWizard.WizardPage();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.descriptionMemo = new DevExpress.XtraEditors.MemoEdit();
            this.clearChecksButton = new DevExpress.XtraEditors.SimpleButton();
            this.checkAllButton = new DevExpress.XtraEditors.SimpleButton();
            this.gridControl = new DevExpress.XtraGrid.GridControl();
            this.impBranchPropStreamEditBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.gridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colChecked = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemCheckEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.colActionStr = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colBranchKpp = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDisplayReceiverCode = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colReceiverByLocation = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDisplayBranchName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colReportStreamName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colOktmoDoc = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colOktmoStream = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colReceiverCode = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colBranchName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colReportStreamId = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colAction = new DevExpress.XtraGrid.Columns.GridColumn();
            this.FinishPage = new DevExpress.XtraWizard.WizardPage();
            this.progressBar = new DevExpress.XtraEditors.ProgressBarControl();
            this.logBox = new System.Windows.Forms.RichTextBox();
            ((System.ComponentModel.ISupportInitialize)(this.wizardControl)).BeginInit();
            this.wizardControl.SuspendLayout();
            this.SelectFilePage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panXlRead)).BeginInit();
            this.panXlRead.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbXlRead.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.teFilePath.Properties)).BeginInit();
            this.PreProcessPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.descriptionMemo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.impBranchPropStreamEditBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).BeginInit();
            this.FinishPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.progressBar.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // wizardControl
            // 
            this.wizardControl.Controls.Add(this.WelcomePage);
            this.wizardControl.Controls.Add(this.SelectFilePage);
            this.wizardControl.Controls.Add(this.PreProcessPage);
            this.wizardControl.Controls.Add(this.FinishPage);
            this.wizardControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.wizardControl.Image = global::DrasaVex.Client.Desktop.Properties.Resources.WizardImage;
            this.wizardControl.Location = new System.Drawing.Point(0, 0);
            this.wizardControl.Name = "wizardControl";
            this.wizardControl.Pages.AddRange(new DevExpress.XtraWizard.BaseWizardPage[] {
            this.WelcomePage,
            this.SelectFilePage,
            this.PreProcessPage,
            this.FinishPage});
            this.wizardControl.Size = new System.Drawing.Size(680, 568);
            this.wizardControl.SelectedPageChanged += new DevExpress.XtraWizard.WizardPageChangedEventHandler(this.wizardControl_SelectedPageChanged);
            this.wizardControl.SelectedPageChanging += new DevExpress.XtraWizard.WizardPageChangingEventHandler(this.wizardControl_SelectedPageChanging);
            this.wizardControl.CustomizeCommandButtons += new DevExpress.XtraWizard.WizardCustomizeCommandButtonsEventHandler(this.wizardControl_CustomizeCommandButtons);
            // 
            // WelcomePage
            // 
            this.WelcomePage.IntroductionText = resources.GetString("WelcomePage.IntroductionText");
            this.WelcomePage.Name = "WelcomePage";
            this.WelcomePage.Size = new System.Drawing.Size(463, 435);
            this.WelcomePage.Text = "Создать комплекты отчетности";
            // 
            // SelectFilePage
            // 
            this.SelectFilePage.Controls.Add(this.panXlRead);
            this.SelectFilePage.Controls.Add(this.btnOpenFile);
            this.SelectFilePage.Controls.Add(this.teFilePath);
            this.SelectFilePage.Controls.Add(this.labelControl1);
            this.SelectFilePage.DescriptionText = "";
            this.SelectFilePage.Name = "SelectFilePage";
            this.SelectFilePage.Size = new System.Drawing.Size(648, 423);
            this.SelectFilePage.Text = "Выберите файл с данными";
            // 
            // panXlRead
            // 
            this.panXlRead.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panXlRead.Controls.Add(this.progressLabel);
            this.panXlRead.Controls.Add(this.pbXlRead);
            this.panXlRead.Location = new System.Drawing.Point(13, 320);
            this.panXlRead.Name = "panXlRead";
            this.panXlRead.Size = new System.Drawing.Size(635, 100);
            this.panXlRead.TabIndex = 6;
            // 
            // progressLabel
            // 
            this.progressLabel.Location = new System.Drawing.Point(5, 53);
            this.progressLabel.Name = "progressLabel";
            this.progressLabel.Size = new System.Drawing.Size(63, 13);
            this.progressLabel.TabIndex = 7;
            this.progressLabel.Text = "labelControl3";
            this.progressLabel.Visible = false;
            // 
            // pbXlRead
            // 
            this.pbXlRead.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pbXlRead.Location = new System.Drawing.Point(0, 74);
            this.pbXlRead.Name = "pbXlRead";
            this.pbXlRead.Size = new System.Drawing.Size(635, 26);
            this.pbXlRead.TabIndex = 6;
            this.pbXlRead.Visible = false;
            // 
            // btnOpenFile
            // 
            this.btnOpenFile.Location = new System.Drawing.Point(596, 10);
            this.btnOpenFile.Name = "btnOpenFile";
            this.btnOpenFile.Size = new System.Drawing.Size(36, 23);
            this.btnOpenFile.TabIndex = 2;
            this.btnOpenFile.Text = "...";
            this.btnOpenFile.Click += new System.EventHandler(this.btnOpenFile_Click);
            // 
            // teFilePath
            // 
            this.teFilePath.Location = new System.Drawing.Point(185, 12);
            this.teFilePath.Name = "teFilePath";
            this.teFilePath.Size = new System.Drawing.Size(405, 20);
            this.teFilePath.TabIndex = 1;
            // 
            // labelControl1
            // 
            this.labelControl1.Location = new System.Drawing.Point(13, 15);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(166, 13);
            this.labelControl1.TabIndex = 0;
            this.labelControl1.Text = "Файл с данными в формате Excel";
            // 
            // PreProcessPage
            // 
            this.PreProcessPage.Controls.Add(this.labelControl2);
            this.PreProcessPage.Controls.Add(this.descriptionMemo);
            this.PreProcessPage.Controls.Add(this.clearChecksButton);
            this.PreProcessPage.Controls.Add(this.checkAllButton);
            this.PreProcessPage.Controls.Add(this.gridControl);
            this.PreProcessPage.DescriptionText = "";
            this.PreProcessPage.Name = "PreProcessPage";
            this.PreProcessPage.Size = new System.Drawing.Size(648, 423);
            this.PreProcessPage.Text = "Выберите комплекты отчетности для обработки";
            // 
            // labelControl2
            // 
            this.labelControl2.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.labelControl2.Location = new System.Drawing.Point(3, 3);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(639, 52);
            this.labelControl2.TabIndex = 15;
            this.labelControl2.Text = resources.GetString("labelControl2.Text");
            // 
            // descriptionMemo
            // 
            this.descriptionMemo.Location = new System.Drawing.Point(5, 339);
            this.descriptionMemo.Name = "descriptionMemo";
            this.descriptionMemo.Properties.Appearance.BackColor = System.Drawing.Color.LemonChiffon;
            this.descriptionMemo.Properties.Appearance.Options.UseBackColor = true;
            this.descriptionMemo.Properties.ReadOnly = true;
            this.descriptionMemo.Size = new System.Drawing.Size(638, 78);
            this.descriptionMemo.TabIndex = 14;
            // 
            // clearChecksButton
            // 
            this.clearChecksButton.Location = new System.Drawing.Point(534, 303);
            this.clearChecksButton.Name = "clearChecksButton";
            this.clearChecksButton.Size = new System.Drawing.Size(109, 25);
            this.clearChecksButton.TabIndex = 13;
            this.clearChecksButton.Text = "Снять все отметки";
            this.clearChecksButton.Click += new System.EventHandler(this.clearChecksButton_Click);
            // 
            // checkAllButton
            // 
            this.checkAllButton.Location = new System.Drawing.Point(417, 303);
            this.checkAllButton.Name = "checkAllButton";
            this.checkAllButton.Size = new System.Drawing.Size(100, 25);
            this.checkAllButton.TabIndex = 12;
            this.checkAllButton.Text = "Отметить все";
            this.checkAllButton.Click += new System.EventHandler(this.checkAllButton_Click);
            // 
            // gridControl
            // 
            this.gridControl.DataSource = this.impBranchPropStreamEditBindingSource;
            this.gridControl.Location = new System.Drawing.Point(5, 61);
            this.gridControl.MainView = this.gridView;
            this.gridControl.Name = "gridControl";
            this.gridControl.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemCheckEdit1});
            this.gridControl.Size = new System.Drawing.Size(638, 236);
            this.gridControl.TabIndex = 11;
            this.gridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView});
            // 
            // impBranchPropStreamEditBindingSource
            // 
            this.impBranchPropStreamEditBindingSource.DataSource = typeof(DrasaVex.Domain.BusinessFuncs.ImportBranchProp.ImpBranchPropStream.Edit.ImpBranchPropStreamEdit);
            // 
            // gridView
            // 
            this.gridView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colChecked,
            this.colActionStr,
            this.colBranchKpp,
            this.colDisplayReceiverCode,
            this.colReceiverByLocation,
            this.colDisplayBranchName,
            this.colReportStreamName,
            this.colOktmoDoc,
            this.colOktmoStream,
            this.colReceiverCode,
            this.colBranchName,
            this.colReportStreamId,
            this.colAction});
            this.gridView.GridControl = this.gridControl;
            this.gridView.Name = "gridView";
            this.gridView.OptionsCustomization.AllowColumnMoving = false;
            this.gridView.OptionsCustomization.AllowFilter = false;
            this.gridView.OptionsCustomization.AllowGroup = false;
            this.gridView.OptionsCustomization.AllowQuickHideColumns = false;
            this.gridView.OptionsFind.AllowFindPanel = false;
            this.gridView.OptionsMenu.EnableFooterMenu = false;
            this.gridView.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.gridView.OptionsView.EnableAppearanceEvenRow = true;
            this.gridView.OptionsView.ShowFooter = true;
            this.gridView.OptionsView.ShowGroupPanel = false;
            this.gridView.OptionsView.ShowHorizontalLines = DevExpress.Utils.DefaultBoolean.False;
            this.gridView.OptionsView.ShowIndicator = false;
            this.gridView.OptionsView.ShowVerticalLines = DevExpress.Utils.DefaultBoolean.False;
            this.gridView.RowCellStyle += new DevExpress.XtraGrid.Views.Grid.RowCellStyleEventHandler(this.gridView_RowCellStyle);
            this.gridView.ShowingEditor += new System.ComponentModel.CancelEventHandler(this.gridView_ShowingEditor);
            this.gridView.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.gridView_FocusedRowChanged);
            this.gridView.CustomUnboundColumnData += new DevExpress.XtraGrid.Views.Base.CustomColumnDataEventHandler(this.gridView_CustomUnboundColumnData);
            // 
            // colChecked
            // 
            this.colChecked.Caption = " ";
            this.colChecked.ColumnEdit = this.repositoryItemCheckEdit1;
            this.colChecked.FieldName = "Checked";
            this.colChecked.Name = "colChecked";
            this.colChecked.Visible = true;
            this.colChecked.VisibleIndex = 0;
            this.colChecked.Width = 20;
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
            this.colActionStr.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(DevExpress.Data.SummaryItemType.Count, "colActionStr", "Всего строк: {0}")});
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
            this.colBranchKpp.Width = 80;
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
            this.colDisplayReceiverCode.Width = 60;
            // 
            // colReceiverByLocation
            // 
            this.colReceiverByLocation.Caption = "ИФНС по месту нахождения имущества";
            this.colReceiverByLocation.FieldName = "ReceiverByLocation";
            this.colReceiverByLocation.Name = "colReceiverByLocation";
            this.colReceiverByLocation.Visible = true;
            this.colReceiverByLocation.VisibleIndex = 4;
            this.colReceiverByLocation.Width = 130;
            // 
            // colDisplayBranchName
            // 
            this.colDisplayBranchName.Caption = "Наименование из документа";
            this.colDisplayBranchName.FieldName = "DisplayBranchName";
            this.colDisplayBranchName.Name = "colDisplayBranchName";
            this.colDisplayBranchName.OptionsColumn.AllowEdit = false;
            this.colDisplayBranchName.OptionsColumn.AllowFocus = false;
            this.colDisplayBranchName.Width = 200;
            // 
            // colReportStreamName
            // 
            this.colReportStreamName.Caption = "Наименование комплекта";
            this.colReportStreamName.FieldName = "ReportStreamName";
            this.colReportStreamName.Name = "colReportStreamName";
            this.colReportStreamName.OptionsColumn.AllowEdit = false;
            this.colReportStreamName.OptionsColumn.AllowFocus = false;
            this.colReportStreamName.Visible = true;
            this.colReportStreamName.VisibleIndex = 5;
            this.colReportStreamName.Width = 211;
            // 
            // colOktmoDoc
            // 
            this.colOktmoDoc.Caption = "ОКТМО из документа";
            this.colOktmoDoc.FieldName = "NewOktmo";
            this.colOktmoDoc.Name = "colOktmoDoc";
            this.colOktmoDoc.OptionsColumn.AllowEdit = false;
            this.colOktmoDoc.OptionsColumn.AllowFocus = false;
            this.colOktmoDoc.Width = 100;
            // 
            // colOktmoStream
            // 
            this.colOktmoStream.Caption = "ОКТМО из БД";
            this.colOktmoStream.FieldName = "OktmoStream";
            this.colOktmoStream.Name = "colOktmoStream";
            this.colOktmoStream.OptionsColumn.AllowEdit = false;
            this.colOktmoStream.OptionsColumn.AllowFocus = false;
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
            // FinishPage
            // 
            this.FinishPage.Controls.Add(this.progressBar);
            this.FinishPage.Controls.Add(this.logBox);
            this.FinishPage.DescriptionText = "";
            this.FinishPage.Name = "FinishPage";
            this.FinishPage.Size = new System.Drawing.Size(648, 423);
            this.FinishPage.Text = "Создание комплектов";
            // 
            // progressBar
            // 
            this.progressBar.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.progressBar.Location = new System.Drawing.Point(0, 397);
            this.progressBar.Name = "progressBar";
            this.progressBar.Size = new System.Drawing.Size(648, 26);
            this.progressBar.TabIndex = 4;
            // 
            // logBox
            // 
            this.logBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.logBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.7F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.logBox.Location = new System.Drawing.Point(0, 0);
            this.logBox.Name = "logBox";
            this.logBox.ReadOnly = true;
            this.logBox.Size = new System.Drawing.Size(648, 423);
            this.logBox.TabIndex = 3;
            this.logBox.Text = "";
            // 
            // ImpBranchPropStreamWzrd
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(680, 568);
            this.Controls.Add(this.wizardControl);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ImpBranchPropStreamWzrd";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Загрузка данных в декларации по налогу на имущество";
            ((System.ComponentModel.ISupportInitialize)(this.wizardControl)).EndInit();
            this.wizardControl.ResumeLayout(false);
            this.SelectFilePage.ResumeLayout(false);
            this.SelectFilePage.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panXlRead)).EndInit();
            this.panXlRead.ResumeLayout(false);
            this.panXlRead.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbXlRead.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.teFilePath.Properties)).EndInit();
            this.PreProcessPage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.descriptionMemo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.impBranchPropStreamEditBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).EndInit();
            this.FinishPage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.progressBar.Properties)).EndInit();
            this.ResumeLayout(false);
        }

        private DevExpress.XtraWizard.WizardControl wizardControl;
        private DevExpress.XtraWizard.WelcomeWizardPage WelcomePage;
        private DevExpress.XtraWizard.WizardPage SelectFilePage;
        private DevExpress.XtraWizard.WizardPage PreProcessPage;
        private DevExpress.XtraEditors.TextEdit teFilePath;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.SimpleButton btnOpenFile;
        private DevExpress.XtraWizard.WizardPage FinishPage;
        private DevExpress.XtraEditors.MemoEdit descriptionMemo;
        private DevExpress.XtraEditors.SimpleButton clearChecksButton;
        private DevExpress.XtraEditors.SimpleButton checkAllButton;
        private DevExpress.XtraGrid.GridControl gridControl;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView;
        private DevExpress.XtraGrid.Columns.GridColumn colChecked;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit1;
        private DevExpress.XtraGrid.Columns.GridColumn colActionStr;
        private DevExpress.XtraGrid.Columns.GridColumn colBranchKpp;
        private DevExpress.XtraGrid.Columns.GridColumn colDisplayReceiverCode;
        private DevExpress.XtraGrid.Columns.GridColumn colDisplayBranchName;
        private DevExpress.XtraGrid.Columns.GridColumn colReportStreamName;
        private DevExpress.XtraGrid.Columns.GridColumn colOktmoDoc;
        private DevExpress.XtraGrid.Columns.GridColumn colOktmoStream;
        private DevExpress.XtraGrid.Columns.GridColumn colReceiverCode;
        private DevExpress.XtraGrid.Columns.GridColumn colBranchName;
        private DevExpress.XtraGrid.Columns.GridColumn colReportStreamId;
        private DevExpress.XtraGrid.Columns.GridColumn colAction;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private System.Windows.Forms.BindingSource impBranchPropStreamEditBindingSource;
        private System.Windows.Forms.RichTextBox logBox;
        private DevExpress.XtraEditors.ProgressBarControl progressBar;
        private DevExpress.XtraEditors.PanelControl panXlRead;
        private DevExpress.XtraEditors.LabelControl progressLabel;
        private DevExpress.XtraEditors.ProgressBarControl pbXlRead;
        private DevExpress.XtraGrid.Columns.GridColumn colReceiverByLocation;
    }
}
