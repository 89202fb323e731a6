namespace DrasaVex.Client.Main.Pfr.PfrPersons {
    partial class PfrPersonsListForm2 {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PfrPersonsListForm2));
            this.theBottomPanel = new DevExpress.XtraEditors.PanelControl();
            this.theMergeDuplicates = new DevExpress.XtraEditors.SimpleButton();
            this.theDontShowDismissed = new DevExpress.XtraEditors.CheckEdit();
            this.theSelectionInfo = new DevExpress.XtraEditors.LabelControl();
            this.theSelectAll = new DevExpress.XtraEditors.SimpleButton();
            this.theUnselectAll = new DevExpress.XtraEditors.SimpleButton();
            this.theImport = new DevExpress.XtraEditors.SimpleButton();
            this.theDismiss = new DevExpress.XtraEditors.SimpleButton();
            this.theDelete = new DevExpress.XtraEditors.SimpleButton();
            this.theEdit = new DevExpress.XtraEditors.SimpleButton();
            this.theAdd = new DevExpress.XtraEditors.SimpleButton();
            this.theCancel = new DevExpress.XtraEditors.SimpleButton();
            this.theOK = new DevExpress.XtraEditors.SimpleButton();
            this.theBottomSeparator = new DevExpress.XtraEditors.SeparatorControl();
            this.theList = new DevExpress.XtraGrid.GridControl();
            this.theView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridColumn1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn10 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn3 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn4 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn7 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn9 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn11 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn12 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn13 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn14 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.theDeductsLookup = new DevExpress.XtraEditors.Repository.RepositoryItemGridLookUpEdit();
            this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridColumn8 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn5 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn6 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.theRepoMoneyEdit = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            ((System.ComponentModel.ISupportInitialize)(this.theBottomPanel)).BeginInit();
            this.theBottomPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.theDontShowDismissed.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.theBottomSeparator)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.theList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.theView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.theDeductsLookup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.theRepoMoneyEdit)).BeginInit();
            this.SuspendLayout();
            // 
            // theBottomPanel
            // 
            this.theBottomPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.theBottomPanel.Controls.Add(this.theMergeDuplicates);
            this.theBottomPanel.Controls.Add(this.theDontShowDismissed);
            this.theBottomPanel.Controls.Add(this.theSelectionInfo);
            this.theBottomPanel.Controls.Add(this.theSelectAll);
            this.theBottomPanel.Controls.Add(this.theUnselectAll);
            this.theBottomPanel.Controls.Add(this.theImport);
            this.theBottomPanel.Controls.Add(this.theDismiss);
            this.theBottomPanel.Controls.Add(this.theDelete);
            this.theBottomPanel.Controls.Add(this.theEdit);
            this.theBottomPanel.Controls.Add(this.theAdd);
            this.theBottomPanel.Controls.Add(this.theCancel);
            this.theBottomPanel.Controls.Add(this.theOK);
            this.theBottomPanel.Controls.Add(this.theBottomSeparator);
            this.theBottomPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.theBottomPanel.Location = new System.Drawing.Point(0, 663);
            this.theBottomPanel.Name = "theBottomPanel";
            this.theBottomPanel.Size = new System.Drawing.Size(1280, 143);
            this.theBottomPanel.TabIndex = 2;
            // 
            // theMergeDuplicates
            // 
            this.theMergeDuplicates.Location = new System.Drawing.Point(628, 47);
            this.theMergeDuplicates.Margin = new System.Windows.Forms.Padding(3, 8, 3, 8);
            this.theMergeDuplicates.Name = "theMergeDuplicates";
            this.theMergeDuplicates.Size = new System.Drawing.Size(143, 33);
            this.theMergeDuplicates.TabIndex = 37;
            this.theMergeDuplicates.Text = "Поиск задвоений...";
            this.theMergeDuplicates.Visible = false;
            this.theMergeDuplicates.Click += new System.EventHandler(this.theMergeDuplicates_Click);
            // 
            // theDontShowDismissed
            // 
            this.theDontShowDismissed.Location = new System.Drawing.Point(12, 11);
            this.theDontShowDismissed.Name = "theDontShowDismissed";
            this.theDontShowDismissed.Properties.Appearance.Options.UseTextOptions = true;
            this.theDontShowDismissed.Properties.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.theDontShowDismissed.Properties.Caption = "Не показывать уволенных  до 20.10.2020";
            this.theDontShowDismissed.Size = new System.Drawing.Size(258, 19);
            this.theDontShowDismissed.TabIndex = 36;
            this.theDontShowDismissed.CheckedChanged += new System.EventHandler(this.theDontShowDismissed_CheckedChanged);
            // 
            // theSelectionInfo
            // 
            this.theSelectionInfo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.theSelectionInfo.Appearance.Options.UseTextOptions = true;
            this.theSelectionInfo.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.theSelectionInfo.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.theSelectionInfo.Location = new System.Drawing.Point(1086, 14);
            this.theSelectionInfo.Name = "theSelectionInfo";
            this.theSelectionInfo.Size = new System.Drawing.Size(182, 22);
            this.theSelectionInfo.TabIndex = 35;
            this.theSelectionInfo.Text = "Выбрано записей: 0";
            // 
            // theSelectAll
            // 
            this.theSelectAll.Location = new System.Drawing.Point(166, 47);
            this.theSelectAll.Margin = new System.Windows.Forms.Padding(3, 8, 3, 8);
            this.theSelectAll.Name = "theSelectAll";
            this.theSelectAll.Size = new System.Drawing.Size(143, 33);
            this.theSelectAll.TabIndex = 33;
            this.theSelectAll.Text = "Выделить всё";
            this.theSelectAll.Visible = false;
            this.theSelectAll.Click += new System.EventHandler(this.theSelectAll_Click);
            // 
            // theUnselectAll
            // 
            this.theUnselectAll.Location = new System.Drawing.Point(166, 96);
            this.theUnselectAll.Margin = new System.Windows.Forms.Padding(3, 8, 3, 8);
            this.theUnselectAll.Name = "theUnselectAll";
            this.theUnselectAll.Size = new System.Drawing.Size(143, 33);
            this.theUnselectAll.TabIndex = 32;
            this.theUnselectAll.Text = "Снять все отметки";
            this.theUnselectAll.Visible = false;
            this.theUnselectAll.Click += new System.EventHandler(this.theUnselectAll_Click);
            // 
            // theImport
            // 
            this.theImport.Location = new System.Drawing.Point(474, 47);
            this.theImport.Margin = new System.Windows.Forms.Padding(3, 8, 3, 8);
            this.theImport.Name = "theImport";
            this.theImport.Size = new System.Drawing.Size(143, 33);
            this.theImport.TabIndex = 31;
            this.theImport.Text = "Импорт...";
            this.theImport.Click += new System.EventHandler(this.theImport_Click);
            // 
            // theDismiss
            // 
            this.theDismiss.Enabled = false;
            this.theDismiss.Location = new System.Drawing.Point(320, 95);
            this.theDismiss.Margin = new System.Windows.Forms.Padding(3, 8, 3, 8);
            this.theDismiss.Name = "theDismiss";
            this.theDismiss.Size = new System.Drawing.Size(143, 33);
            this.theDismiss.TabIndex = 30;
            this.theDismiss.Text = "Уволить";
            this.theDismiss.Click += new System.EventHandler(this.theDismiss_Click);
            // 
            // theDelete
            // 
            this.theDelete.Location = new System.Drawing.Point(320, 47);
            this.theDelete.Margin = new System.Windows.Forms.Padding(3, 8, 3, 8);
            this.theDelete.Name = "theDelete";
            this.theDelete.Size = new System.Drawing.Size(143, 33);
            this.theDelete.TabIndex = 27;
            this.theDelete.Text = "Удалить...";
            this.theDelete.ToolTip = "Перед удалением будет проведена проверка на наличие ссылок из документов на удаля" +
    "емых сотрудников.";
            this.theDelete.Click += new System.EventHandler(this.theDelete_Click);
            // 
            // theEdit
            // 
            this.theEdit.Location = new System.Drawing.Point(12, 96);
            this.theEdit.Margin = new System.Windows.Forms.Padding(3, 8, 3, 8);
            this.theEdit.Name = "theEdit";
            this.theEdit.Size = new System.Drawing.Size(143, 33);
            this.theEdit.TabIndex = 26;
            this.theEdit.Text = "Редактировать";
            this.theEdit.Click += new System.EventHandler(this.theEdit_Click);
            // 
            // theAdd
            // 
            this.theAdd.Location = new System.Drawing.Point(12, 47);
            this.theAdd.Margin = new System.Windows.Forms.Padding(3, 8, 3, 8);
            this.theAdd.Name = "theAdd";
            this.theAdd.Size = new System.Drawing.Size(143, 33);
            this.theAdd.TabIndex = 25;
            this.theAdd.Text = "Добавить нового ...";
            this.theAdd.Click += new System.EventHandler(this.theAdd_Click);
            // 
            // theCancel
            // 
            this.theCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.theCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.theCancel.Image = ((System.Drawing.Image)(resources.GetObject("theCancel.Image")));
            this.theCancel.Location = new System.Drawing.Point(1153, 97);
            this.theCancel.Name = "theCancel";
            this.theCancel.Size = new System.Drawing.Size(115, 32);
            this.theCancel.TabIndex = 1;
            this.theCancel.Text = "Закрыть";
            // 
            // theOK
            // 
            this.theOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.theOK.Image = ((System.Drawing.Image)(resources.GetObject("theOK.Image")));
            this.theOK.Location = new System.Drawing.Point(1153, 47);
            this.theOK.Name = "theOK";
            this.theOK.Size = new System.Drawing.Size(115, 32);
            this.theOK.TabIndex = 0;
            this.theOK.Text = "Выбрать";
            this.theOK.Click += new System.EventHandler(this.theOK_Click);
            // 
            // theBottomSeparator
            // 
            this.theBottomSeparator.Dock = System.Windows.Forms.DockStyle.Top;
            this.theBottomSeparator.Location = new System.Drawing.Point(0, 0);
            this.theBottomSeparator.Name = "theBottomSeparator";
            this.theBottomSeparator.Padding = new System.Windows.Forms.Padding(0);
            this.theBottomSeparator.Size = new System.Drawing.Size(1280, 10);
            this.theBottomSeparator.TabIndex = 3;
            this.theBottomSeparator.TabStop = false;
            // 
            // theList
            // 
            this.theList.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.theList.Location = new System.Drawing.Point(0, 0);
            this.theList.MainView = this.theView;
            this.theList.Name = "theList";
            this.theList.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.theDeductsLookup,
            this.theRepoMoneyEdit});
            this.theList.Size = new System.Drawing.Size(1280, 657);
            this.theList.TabIndex = 4;
            this.theList.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.theView});
            // 
            // theView
            // 
            this.theView.Appearance.HeaderPanel.Options.UseTextOptions = true;
            this.theView.Appearance.HeaderPanel.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.theView.Appearance.HeaderPanel.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.theView.Appearance.HorzLine.BackColor = System.Drawing.SystemColors.ControlLight;
            this.theView.Appearance.HorzLine.Options.UseBackColor = true;
            this.theView.Appearance.VertLine.BackColor = System.Drawing.SystemColors.ControlLight;
            this.theView.Appearance.VertLine.Options.UseBackColor = true;
            this.theView.ColumnPanelRowHeight = 40;
            this.theView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColumn1,
            this.gridColumn10,
            this.gridColumn2,
            this.gridColumn3,
            this.gridColumn4,
            this.gridColumn7,
            this.gridColumn9,
            this.gridColumn11,
            this.gridColumn12,
            this.gridColumn13,
            this.gridColumn14});
            this.theView.GridControl = this.theList;
            this.theView.Name = "theView";
            this.theView.OptionsBehavior.Editable = false;
            this.theView.OptionsBehavior.ReadOnly = true;
            this.theView.OptionsCustomization.AllowColumnMoving = false;
            this.theView.OptionsCustomization.AllowFilter = false;
            this.theView.OptionsCustomization.AllowGroup = false;
            this.theView.OptionsCustomization.AllowQuickHideColumns = false;
            this.theView.OptionsCustomization.AllowSort = false;
            this.theView.OptionsFilter.AllowFilterEditor = false;
            this.theView.OptionsFind.AlwaysVisible = true;
            this.theView.OptionsFind.FindDelay = 600;
            this.theView.OptionsFind.FindFilterColumns = "Surname;Name;Patronymic;Snils;Inn;TabNumber";
            this.theView.OptionsFind.FindMode = DevExpress.XtraEditors.FindMode.Always;
            this.theView.OptionsFind.FindNullPrompt = "Введите строку для поиска (фрагмент ФИО, СНИЛС, ИНН) ...";
            this.theView.OptionsFind.ShowCloseButton = false;
            this.theView.OptionsMenu.EnableColumnMenu = false;
            this.theView.OptionsMenu.EnableFooterMenu = false;
            this.theView.OptionsMenu.EnableGroupPanelMenu = false;
            this.theView.OptionsMenu.ShowAutoFilterRowItem = false;
            this.theView.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.theView.OptionsSelection.EnableAppearanceHideSelection = false;
            this.theView.OptionsView.ColumnAutoWidth = false;
            this.theView.OptionsView.ColumnHeaderAutoHeight = DevExpress.Utils.DefaultBoolean.False;
            this.theView.OptionsView.ShowFilterPanelMode = DevExpress.XtraGrid.Views.Base.ShowFilterPanelMode.Never;
            this.theView.OptionsView.ShowGroupPanel = false;
            this.theView.RowClick += new DevExpress.XtraGrid.Views.Grid.RowClickEventHandler(this.theView_RowClick);
            this.theView.SelectionChanged += new DevExpress.Data.SelectionChangedEventHandler(this.theView_SelectionChanged);
            this.theView.CustomRowFilter += new DevExpress.XtraGrid.Views.Base.RowFilterEventHandler(this.theView_CustomRowFilter);
            // 
            // gridColumn1
            // 
            this.gridColumn1.Caption = "Табельный номер";
            this.gridColumn1.FieldName = "TabNumber";
            this.gridColumn1.Name = "gridColumn1";
            this.gridColumn1.Visible = true;
            this.gridColumn1.VisibleIndex = 0;
            // 
            // gridColumn10
            // 
            this.gridColumn10.AppearanceCell.Options.UseTextOptions = true;
            this.gridColumn10.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gridColumn10.Caption = "Дата увольнения";
            this.gridColumn10.FieldName = "DismissDate";
            this.gridColumn10.Name = "gridColumn10";
            this.gridColumn10.Visible = true;
            this.gridColumn10.VisibleIndex = 1;
            // 
            // gridColumn2
            // 
            this.gridColumn2.Caption = "Фамилия";
            this.gridColumn2.FieldName = "Surname";
            this.gridColumn2.Name = "gridColumn2";
            this.gridColumn2.Visible = true;
            this.gridColumn2.VisibleIndex = 2;
            this.gridColumn2.Width = 126;
            // 
            // gridColumn3
            // 
            this.gridColumn3.Caption = "Имя";
            this.gridColumn3.FieldName = "Name";
            this.gridColumn3.Name = "gridColumn3";
            this.gridColumn3.Visible = true;
            this.gridColumn3.VisibleIndex = 3;
            this.gridColumn3.Width = 114;
            // 
            // gridColumn4
            // 
            this.gridColumn4.Caption = "Отчество";
            this.gridColumn4.FieldName = "Patronymic";
            this.gridColumn4.Name = "gridColumn4";
            this.gridColumn4.Visible = true;
            this.gridColumn4.VisibleIndex = 4;
            this.gridColumn4.Width = 117;
            // 
            // gridColumn7
            // 
            this.gridColumn7.AppearanceCell.Options.UseTextOptions = true;
            this.gridColumn7.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gridColumn7.Caption = "СНИЛС";
            this.gridColumn7.FieldName = "Snils";
            this.gridColumn7.Name = "gridColumn7";
            this.gridColumn7.Visible = true;
            this.gridColumn7.VisibleIndex = 5;
            this.gridColumn7.Width = 90;
            // 
            // gridColumn9
            // 
            this.gridColumn9.AppearanceCell.Options.UseTextOptions = true;
            this.gridColumn9.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gridColumn9.Caption = "ИНН";
            this.gridColumn9.FieldName = "Inn";
            this.gridColumn9.Name = "gridColumn9";
            this.gridColumn9.Visible = true;
            this.gridColumn9.VisibleIndex = 6;
            this.gridColumn9.Width = 85;
            // 
            // gridColumn11
            // 
            this.gridColumn11.AppearanceCell.Options.UseTextOptions = true;
            this.gridColumn11.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gridColumn11.Caption = "Дата рождения";
            this.gridColumn11.FieldName = "BirthDate";
            this.gridColumn11.Name = "gridColumn11";
            this.gridColumn11.Visible = true;
            this.gridColumn11.VisibleIndex = 7;
            // 
            // gridColumn12
            // 
            this.gridColumn12.Caption = "Паспорт";
            this.gridColumn12.FieldName = "VPassport";
            this.gridColumn12.Name = "gridColumn12";
            this.gridColumn12.Visible = true;
            this.gridColumn12.VisibleIndex = 8;
            this.gridColumn12.Width = 156;
            // 
            // gridColumn13
            // 
            this.gridColumn13.Caption = "Гражданство";
            this.gridColumn13.FieldName = "VCitizenship";
            this.gridColumn13.Name = "gridColumn13";
            this.gridColumn13.Visible = true;
            this.gridColumn13.VisibleIndex = 9;
            this.gridColumn13.Width = 91;
            // 
            // gridColumn14
            // 
            this.gridColumn14.Caption = "Резидентный статус";
            this.gridColumn14.FieldName = "VResidentship";
            this.gridColumn14.Name = "gridColumn14";
            this.gridColumn14.Visible = true;
            this.gridColumn14.VisibleIndex = 10;
            this.gridColumn14.Width = 94;
            // 
            // theDeductsLookup
            // 
            this.theDeductsLookup.AutoHeight = false;
            this.theDeductsLookup.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.theDeductsLookup.Name = "theDeductsLookup";
            this.theDeductsLookup.NullText = "";
            this.theDeductsLookup.PopupFormSize = new System.Drawing.Size(700, 350);
            this.theDeductsLookup.View = this.gridView1;
            // 
            // gridView1
            // 
            this.gridView1.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColumn8,
            this.gridColumn5,
            this.gridColumn6});
            this.gridView1.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
            this.gridView1.Name = "gridView1";
            this.gridView1.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.gridView1.OptionsView.ShowGroupPanel = false;
            // 
            // gridColumn8
            // 
            this.gridColumn8.Caption = "ID";
            this.gridColumn8.FieldName = "ID";
            this.gridColumn8.Name = "gridColumn8";
            // 
            // gridColumn5
            // 
            this.gridColumn5.Caption = "Код";
            this.gridColumn5.FieldName = "Code";
            this.gridColumn5.Name = "gridColumn5";
            this.gridColumn5.OptionsColumn.FixedWidth = true;
            this.gridColumn5.Visible = true;
            this.gridColumn5.VisibleIndex = 0;
            this.gridColumn5.Width = 60;
            // 
            // gridColumn6
            // 
            this.gridColumn6.Caption = "Наименование";
            this.gridColumn6.FieldName = "ShortName";
            this.gridColumn6.Name = "gridColumn6";
            this.gridColumn6.Visible = true;
            this.gridColumn6.VisibleIndex = 1;
            this.gridColumn6.Width = 600;
            // 
            // theRepoMoneyEdit
            // 
            this.theRepoMoneyEdit.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.theRepoMoneyEdit.Appearance.Options.UseTextOptions = true;
            this.theRepoMoneyEdit.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.theRepoMoneyEdit.AutoHeight = false;
            this.theRepoMoneyEdit.Mask.EditMask = "###,###,###,###,##0.00";
            this.theRepoMoneyEdit.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.theRepoMoneyEdit.Mask.UseMaskAsDisplayFormat = true;
            this.theRepoMoneyEdit.Name = "theRepoMoneyEdit";
            // 
            // PfrPersonsListForm2
            // 
            this.AcceptButton = this.theOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.theCancel;
            this.ClientSize = new System.Drawing.Size(1280, 806);
            this.Controls.Add(this.theList);
            this.Controls.Add(this.theBottomPanel);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimizeBox = false;
            this.Name = "PfrPersonsListForm2";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Справочник сотрудников";
            ((System.ComponentModel.ISupportInitialize)(this.theBottomPanel)).EndInit();
            this.theBottomPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.theDontShowDismissed.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.theBottomSeparator)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.theList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.theView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.theDeductsLookup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.theRepoMoneyEdit)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraEditors.PanelControl theBottomPanel;
        private DevExpress.XtraEditors.SeparatorControl theBottomSeparator;
        private DevExpress.XtraEditors.SimpleButton theCancel;
        private DevExpress.XtraEditors.SimpleButton theOK;
        private DevExpress.XtraGrid.GridControl theList;
        private DevExpress.XtraGrid.Views.Grid.GridView theView;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn1;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn10;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn2;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn3;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn4;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn7;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn9;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn11;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn12;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn13;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn14;
        private DevExpress.XtraEditors.Repository.RepositoryItemGridLookUpEdit theDeductsLookup;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn8;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn5;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn6;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit theRepoMoneyEdit;
        private DevExpress.XtraEditors.SimpleButton theDelete;
        private DevExpress.XtraEditors.SimpleButton theEdit;
        private DevExpress.XtraEditors.SimpleButton theAdd;
        private DevExpress.XtraEditors.SimpleButton theImport;
        private DevExpress.XtraEditors.SimpleButton theDismiss;
        private DevExpress.XtraEditors.SimpleButton theSelectAll;
        private DevExpress.XtraEditors.SimpleButton theUnselectAll;
        private DevExpress.XtraEditors.LabelControl theSelectionInfo;
        private DevExpress.XtraEditors.CheckEdit theDontShowDismissed;
        private DevExpress.XtraEditors.SimpleButton theMergeDuplicates;
    }
}
