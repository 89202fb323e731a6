namespace DrasaVex.Client.Desktop.WizardImportB2W
{
    partial class WizardImportB2W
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WizardImportB2W));
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject1 = new DevExpress.Utils.SerializableAppearanceObject();
            this.wizardControl1 = new DevExpress.XtraWizard.WizardControl();
            this.sbLog = new DevExpress.XtraEditors.SimpleButton();
            this.ceMerge = new DevExpress.XtraEditors.CheckEdit();
            this.sbCollapce = new DevExpress.XtraEditors.SimpleButton();
            this.sbExpand = new DevExpress.XtraEditors.SimpleButton();
            this.welcomeWizardPage1 = new DevExpress.XtraWizard.WelcomeWizardPage();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.be = new DevExpress.XtraEditors.ButtonEdit();
            this.lc = new DevExpress.XtraEditors.LabelControl();
            this.rb2 = new System.Windows.Forms.RadioButton();
            this.rb1 = new System.Windows.Forms.RadioButton();
            this.selectPage1 = new DevExpress.XtraWizard.WizardPage();
            this.treeList = new DevExpress.XtraTreeList.TreeList();
            this.colNeedImport = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.colItemType = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.colLabel = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColumn1 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColumn2 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.bindingSource1 = new System.Windows.Forms.BindingSource(this.components);
            this.ucB2WImportDoc1 = new UCB2WImportDoc();
            this.treeView1 = new System.Windows.Forms.TreeView();
            this.processPage = new DevExpress.XtraWizard.WizardPage();
            this.logBox = new System.Windows.Forms.RichTextBox();
            this.progressBar = new DevExpress.XtraEditors.ProgressBarControl();
            this.completionWizardPage1 = new DevExpress.XtraWizard.CompletionWizardPage();
            ((System.ComponentModel.ISupportInitialize)(this.wizardControl1)).BeginInit();
            this.wizardControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ceMerge.Properties)).BeginInit();
            this.welcomeWizardPage1.SuspendLayout();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.be.Properties)).BeginInit();
            this.selectPage1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.treeList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource1)).BeginInit();
            this.processPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.progressBar.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // wizardControl1
            // 
            this.wizardControl1.CancelText = "Выход";
            this.wizardControl1.Controls.Add(this.sbLog);
            this.wizardControl1.Controls.Add(this.ceMerge);
            this.wizardControl1.Controls.Add(this.sbCollapce);
            this.wizardControl1.Controls.Add(this.sbExpand);
            this.wizardControl1.Controls.Add(this.welcomeWizardPage1);
            this.wizardControl1.Controls.Add(this.selectPage1);
            this.wizardControl1.Controls.Add(this.processPage);
            this.wizardControl1.Controls.Add(this.completionWizardPage1);
            this.wizardControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.wizardControl1.FinishText = "&Завершить";
            this.wizardControl1.HelpText = "&Помощь";
            this.wizardControl1.Location = new System.Drawing.Point(0, 0);
            this.wizardControl1.Name = "wizardControl1";
            this.wizardControl1.NextText = "&Далее >";
            this.wizardControl1.Pages.AddRange(new DevExpress.XtraWizard.BaseWizardPage[] {
            this.welcomeWizardPage1,
            this.selectPage1,
            this.processPage,
            this.completionWizardPage1});
            this.wizardControl1.PreviousText = "< &Назад";
            this.wizardControl1.Size = new System.Drawing.Size(765, 471);
            this.wizardControl1.SelectedPageChanged += new DevExpress.XtraWizard.WizardPageChangedEventHandler(this.wizardControl1_SelectedPageChanged);
            this.wizardControl1.CancelClick += new System.ComponentModel.CancelEventHandler(this.wizardControl1_CancelClick);
            this.wizardControl1.FinishClick += new System.ComponentModel.CancelEventHandler(this.wizardControl1_FinishClick);
            this.wizardControl1.NextClick += new DevExpress.XtraWizard.WizardCommandButtonClickEventHandler(this.wizardControl1_NextClick);
            this.wizardControl1.PrevClick += new DevExpress.XtraWizard.WizardCommandButtonClickEventHandler(this.wizardControl1_PrevClick);
            this.wizardControl1.CustomizeCommandButtons += new DevExpress.XtraWizard.WizardCustomizeCommandButtonsEventHandler(this.wizardControl1_CustomizeCommandButtons);
            // 
            // sbLog
            // 
            this.sbLog.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.sbLog.Location = new System.Drawing.Point(314, 434);
            this.sbLog.Name = "sbLog";
            this.sbLog.Size = new System.Drawing.Size(132, 23);
            this.sbLog.TabIndex = 20;
            this.sbLog.Text = "Сохранить протокол";
            this.sbLog.Click += new System.EventHandler(this.sbLog_Click);
            // 
            // ceMerge
            // 
            this.ceMerge.EditValue = true;
            this.ceMerge.Location = new System.Drawing.Point(260, 438);
            this.ceMerge.Name = "ceMerge";
            this.ceMerge.Properties.Caption = "Объединять НП (для разделённых БД)";
            this.ceMerge.Size = new System.Drawing.Size(31, 19);
            this.ceMerge.TabIndex = 15;
            this.ceMerge.CheckedChanged += new System.EventHandler(this.ceMerge_CheckedChanged);
            // 
            // sbCollapce
            // 
            this.sbCollapce.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.sbCollapce.Location = new System.Drawing.Point(119, 434);
            this.sbCollapce.Name = "sbCollapce";
            this.sbCollapce.Size = new System.Drawing.Size(83, 23);
            this.sbCollapce.TabIndex = 11;
            this.sbCollapce.Text = "Свернуть все";
            this.sbCollapce.Click += new System.EventHandler(this.sbCollapce_Click);
            // 
            // sbExpand
            // 
            this.sbExpand.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.sbExpand.Location = new System.Drawing.Point(16, 434);
            this.sbExpand.Name = "sbExpand";
            this.sbExpand.Size = new System.Drawing.Size(97, 23);
            this.sbExpand.TabIndex = 10;
            this.sbExpand.Text = "Развернуть все";
            this.sbExpand.Click += new System.EventHandler(this.sbExpand_Click);
            // 
            // welcomeWizardPage1
            // 
            this.welcomeWizardPage1.Controls.Add(this.groupBox1);
            this.welcomeWizardPage1.IntroductionText = resources.GetString("welcomeWizardPage1.IntroductionText");
            this.welcomeWizardPage1.Name = "welcomeWizardPage1";
            this.welcomeWizardPage1.ProceedText = "Для продолжения выберите источник данных и нажмите \"Далее\"";
            this.welcomeWizardPage1.Size = new System.Drawing.Size(548, 338);
            this.welcomeWizardPage1.Text = "Добро пожаловать в программу \"Баланс-2Н\"";
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox1.Controls.Add(this.be);
            this.groupBox1.Controls.Add(this.lc);
            this.groupBox1.Controls.Add(this.rb2);
            this.groupBox1.Controls.Add(this.rb1);
            this.groupBox1.Location = new System.Drawing.Point(0, 195);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(548, 100);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Перенести сведения о НП и комплектах отчетности";
            // 
            // be
            // 
            this.be.Location = new System.Drawing.Point(99, 72);
            this.be.Name = "be";
            this.be.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Glyph, "", -1, true, true, false, DevExpress.XtraEditors.ImageLocation.MiddleCenter, ((System.Drawing.Image)(resources.GetObject("be.Properties.Buttons"))), new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject1, "", null, null, true)});
            this.be.Properties.ButtonsStyle = DevExpress.XtraEditors.Controls.BorderStyles.UltraFlat;
            this.be.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            this.be.Size = new System.Drawing.Size(419, 22);
            this.be.TabIndex = 3;
            this.be.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.be_ButtonClick);
            this.be.KeyDown += new System.Windows.Forms.KeyEventHandler(this.be_KeyDown);
            // 
            // lc
            // 
            this.lc.Location = new System.Drawing.Point(7, 76);
            this.lc.Name = "lc";
            this.lc.Size = new System.Drawing.Size(86, 13);
            this.lc.TabIndex = 2;
            this.lc.Text = "Путь к файлу БД";
            // 
            // rb2
            // 
            this.rb2.AutoSize = true;
            this.rb2.Location = new System.Drawing.Point(7, 45);
            this.rb2.Name = "rb2";
            this.rb2.Size = new System.Drawing.Size(213, 17);
            this.rb2.TabIndex = 1;
            this.rb2.Text = "Из файла БД программы \"Баланс-2W\"";
            this.rb2.UseVisualStyleBackColor = true;
            this.rb2.CheckedChanged += new System.EventHandler(this.rb1_CheckedChanged);
            // 
            // rb1
            // 
            this.rb1.AutoSize = true;
            this.rb1.Checked = true;
            this.rb1.Location = new System.Drawing.Point(7, 21);
            this.rb1.Name = "rb1";
            this.rb1.Size = new System.Drawing.Size(366, 17);
            this.rb1.TabIndex = 0;
            this.rb1.TabStop = true;
            this.rb1.Text = "Из программы \"Баланс-2W\", установленной на данном компьютере";
            this.rb1.UseVisualStyleBackColor = true;
            this.rb1.CheckedChanged += new System.EventHandler(this.rb1_CheckedChanged);
            // 
            // selectPage1
            // 
            this.selectPage1.Controls.Add(this.treeList);
            this.selectPage1.Controls.Add(this.ucB2WImportDoc1);
            this.selectPage1.Controls.Add(this.treeView1);
            this.selectPage1.DescriptionText = "Выберите необходимые для переноса объекты и нажмите \"Далее\".  ";
            this.selectPage1.Name = "selectPage1";
            this.selectPage1.Size = new System.Drawing.Size(733, 326);
            this.selectPage1.Text = "Список учетных данных";
            // 
            // treeList
            // 
            this.treeList.Appearance.OddRow.BackColor = System.Drawing.Color.WhiteSmoke;
            this.treeList.Appearance.OddRow.Options.UseBackColor = true;
            this.treeList.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.colNeedImport,
            this.colItemType,
            this.colLabel,
            this.treeListColumn1,
            this.treeListColumn2});
            this.treeList.Cursor = System.Windows.Forms.Cursors.Default;
            this.treeList.DataSource = this.bindingSource1;
            this.treeList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeList.KeyFieldName = "TreeId";
            this.treeList.Location = new System.Drawing.Point(0, 0);
            this.treeList.Name = "treeList";
            this.treeList.OptionsCustomization.AllowBandMoving = false;
            this.treeList.OptionsCustomization.AllowBandResizing = false;
            this.treeList.OptionsCustomization.AllowColumnMoving = false;
            this.treeList.OptionsCustomization.AllowQuickHideColumns = false;
            this.treeList.OptionsCustomization.ShowBandsInCustomizationForm = false;
            this.treeList.OptionsMenu.EnableColumnMenu = false;
            this.treeList.OptionsMenu.EnableFooterMenu = false;
            this.treeList.OptionsMenu.ShowAutoFilterRowItem = false;
            this.treeList.OptionsView.EnableAppearanceOddRow = true;
            this.treeList.OptionsView.ShowFilterPanelMode = DevExpress.XtraTreeList.ShowFilterPanelMode.Never;
            this.treeList.ParentFieldName = "TreeParentId";
            this.treeList.Size = new System.Drawing.Size(733, 198);
            this.treeList.TabIndex = 2;
            this.treeList.CellValueChanging += new DevExpress.XtraTreeList.CellValueChangedEventHandler(this.treeList_CellValueChanging);
            // 
            // colNeedImport
            // 
            this.colNeedImport.AppearanceHeader.Options.UseTextOptions = true;
            this.colNeedImport.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.colNeedImport.Caption = "Выбор";
            this.colNeedImport.FieldName = "NeedImport";
            this.colNeedImport.Name = "colNeedImport";
            this.colNeedImport.OptionsColumn.AllowSort = false;
            this.colNeedImport.OptionsColumn.FixedWidth = true;
            this.colNeedImport.Visible = true;
            this.colNeedImport.VisibleIndex = 0;
            this.colNeedImport.Width = 130;
            // 
            // colItemType
            // 
            this.colItemType.FieldName = "ItemType";
            this.colItemType.Name = "colItemType";
            this.colItemType.OptionsColumn.AllowEdit = false;
            this.colItemType.Width = 209;
            // 
            // colLabel
            // 
            this.colLabel.AppearanceHeader.Options.UseTextOptions = true;
            this.colLabel.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.colLabel.Caption = "Наименование";
            this.colLabel.FieldName = "Label";
            this.colLabel.Name = "colLabel";
            this.colLabel.OptionsColumn.AllowEdit = false;
            this.colLabel.OptionsColumn.AllowSort = false;
            this.colLabel.OptionsColumn.ReadOnly = true;
            this.colLabel.Visible = true;
            this.colLabel.VisibleIndex = 1;
            this.colLabel.Width = 209;
            // 
            // treeListColumn1
            // 
            this.treeListColumn1.Caption = "treeListColumn1";
            this.treeListColumn1.FieldName = "TreeId";
            this.treeListColumn1.Name = "treeListColumn1";
            // 
            // treeListColumn2
            // 
            this.treeListColumn2.Caption = "treeListColumn2";
            this.treeListColumn2.FieldName = "ParentTreeId";
            this.treeListColumn2.Name = "treeListColumn2";
            // 
            // bindingSource1
            // 
            this.bindingSource1.DataSource = typeof(DrasaVex.Domain.B2WMasterImport.B2WNavigatorTree.B2WNavigationTreeItemEditList);
            // 
            // ucB2WImportDoc1
            // 
            this.ucB2WImportDoc1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.ucB2WImportDoc1.Location = new System.Drawing.Point(0, 198);
            this.ucB2WImportDoc1.Name = "ucB2WImportDoc1";
            this.ucB2WImportDoc1.Size = new System.Drawing.Size(733, 128);
            this.ucB2WImportDoc1.TabIndex = 3;
            // 
            // treeView1
            // 
            this.treeView1.Location = new System.Drawing.Point(283, 178);
            this.treeView1.Name = "treeView1";
            this.treeView1.Size = new System.Drawing.Size(8, 8);
            this.treeView1.TabIndex = 1;
            // 
            // processPage
            // 
            this.processPage.Controls.Add(this.logBox);
            this.processPage.Controls.Add(this.progressBar);
            this.processPage.DescriptionText = "";
            this.processPage.Name = "processPage";
            this.processPage.Size = new System.Drawing.Size(733, 326);
            this.processPage.Text = "......   Идет процесс переноса    .......";
            // 
            // logBox
            // 
            this.logBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.logBox.Location = new System.Drawing.Point(0, 0);
            this.logBox.Name = "logBox";
            this.logBox.ReadOnly = true;
            this.logBox.Size = new System.Drawing.Size(733, 301);
            this.logBox.TabIndex = 12;
            this.logBox.Text = "";
            // 
            // progressBar
            // 
            this.progressBar.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.progressBar.Location = new System.Drawing.Point(0, 301);
            this.progressBar.Name = "progressBar";
            this.progressBar.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.UltraFlat;
            this.progressBar.Properties.ShowTitle = true;
            this.progressBar.Size = new System.Drawing.Size(733, 25);
            this.progressBar.TabIndex = 10;
            // 
            // completionWizardPage1
            // 
            this.completionWizardPage1.FinishText = "При необходимости процесс можно повторить для \r\nпереноса новых или неперенесенных ранее данных.\r\n";
            this.completionWizardPage1.Name = "completionWizardPage1";
            this.completionWizardPage1.ProceedText = "Для закрытия окна нажмите \"Выход\"";
            this.completionWizardPage1.Size = new System.Drawing.Size(548, 338);
            this.completionWizardPage1.Text = "Процесс переноса завершен";
            // 
            // WizardImportB2W
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(765, 471);
            this.Controls.Add(this.wizardControl1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimizeBox = false;
            this.Name = "WizardImportB2W";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Перенос сведений из Баланс-2W";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.WizardImportB2W_FormClosed);
            ((System.ComponentModel.ISupportInitialize)(this.wizardControl1)).EndInit();
            this.wizardControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ceMerge.Properties)).EndInit();
            this.welcomeWizardPage1.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.be.Properties)).EndInit();
            this.selectPage1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.treeList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource1)).EndInit();
            this.processPage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.progressBar.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraWizard.WizardControl wizardControl1;
        private DevExpress.XtraWizard.WelcomeWizardPage welcomeWizardPage1;
        private DevExpress.XtraWizard.WizardPage selectPage1;
        private System.Windows.Forms.BindingSource bindingSource1;
        private System.Windows.Forms.TreeView treeView1;
        private DevExpress.XtraTreeList.TreeList treeList;
        private DevExpress.XtraTreeList.Columns.TreeListColumn colNeedImport;
        private DevExpress.XtraTreeList.Columns.TreeListColumn colItemType;
        private DevExpress.XtraTreeList.Columns.TreeListColumn colLabel;
        private DevExpress.XtraWizard.WizardPage processPage;
        private DevExpress.XtraEditors.ProgressBarControl progressBar;
        private System.Windows.Forms.RichTextBox logBox;
        private DevExpress.XtraEditors.SimpleButton sbCollapce;
        private DevExpress.XtraEditors.SimpleButton sbExpand;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn1;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn2;
        private DevExpress.XtraEditors.CheckEdit ceMerge;
        private DevExpress.XtraWizard.CompletionWizardPage completionWizardPage1;
        private UCB2WImportDoc ucB2WImportDoc1;
        private DevExpress.XtraEditors.SimpleButton sbLog;
        private System.Windows.Forms.GroupBox groupBox1;
        private DevExpress.XtraEditors.ButtonEdit be;
        private DevExpress.XtraEditors.LabelControl lc;
        private System.Windows.Forms.RadioButton rb2;
        private System.Windows.Forms.RadioButton rb1;
    }
}
