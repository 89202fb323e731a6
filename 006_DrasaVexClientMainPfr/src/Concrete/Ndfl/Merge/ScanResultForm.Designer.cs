namespace DrasaVex.Client.Main.Pfr.Concrete.Ndfl.Merge {
    using DrasaVex.CoreLib;

    partial class ScanResultForm
    {
        /// <summary>
        /// Cleanup any resources being used.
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ScanResultForm));
            this.theList = new DevExpress.XtraGrid.GridControl();
            this.theListView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.theGroupCol = new DevExpress.XtraGrid.Columns.GridColumn();
            this.theActionCol = new DevExpress.XtraGrid.Columns.GridColumn();
            this.theActionLookupEdit = new DevExpress.XtraEditors.Repository.RepositoryItemGridLookUpEdit();
            this.theViewOfActionLookup = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.theActionKeyCol = new DevExpress.XtraGrid.Columns.GridColumn();
            this.theActionCaptionCol = new DevExpress.XtraGrid.Columns.GridColumn();
            this.theActionDescription = new DevExpress.XtraGrid.Columns.GridColumn();
            this.theIsMain = new DevExpress.XtraGrid.Columns.GridColumn();
            this.theIsMainCheckEdit = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.theSurname = new DevExpress.XtraGrid.Columns.GridColumn();
            this.theName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.thePatronymic = new DevExpress.XtraGrid.Columns.GridColumn();
            this.theInnCol = new DevExpress.XtraGrid.Columns.GridColumn();
            this.thePassportCol = new DevExpress.XtraGrid.Columns.GridColumn();
            this.theBirthDateCol = new DevExpress.XtraGrid.Columns.GridColumn();
            this.theResidentStatusCol = new DevExpress.XtraGrid.Columns.GridColumn();
            this.theCitizenshipCol = new DevExpress.XtraGrid.Columns.GridColumn();
            this.theTotalIncomes = new DevExpress.XtraGrid.Columns.GridColumn();
            this.theIncomeCodes = new DevExpress.XtraGrid.Columns.GridColumn();
            this.theIsMainDisabledEdit2 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.theIsMainDisabledEdit = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.theBottomPanel = new DevExpress.XtraEditors.PanelControl();
            this.theExportToExcel = new DevExpress.XtraEditors.SimpleButton();
            this.theCancel = new DevExpress.XtraEditors.SimpleButton();
            this.theOK = new DevExpress.XtraEditors.SimpleButton();
            this.theBottomSeparator = new DevExpress.XtraEditors.SeparatorControl();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.groupControl1 = new DevExpress.XtraEditors.GroupControl();
            this.theMergeMDeducts = new DevExpress.XtraEditors.CheckEdit();
            this.theMergeIncomes = new DevExpress.XtraEditors.CheckEdit();
            this.theMergeSameRates = new DevExpress.XtraEditors.CheckEdit();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.theList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.theListView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.theActionLookupEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.theViewOfActionLookup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.theIsMainCheckEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.theIsMainDisabledEdit2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.theIsMainDisabledEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.theBottomPanel)).BeginInit();
            this.theBottomPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.theBottomSeparator)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).BeginInit();
            this.groupControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.theMergeMDeducts.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.theMergeIncomes.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.theMergeSameRates.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // theList
            // 
            this.theList.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.theList.Location = new System.Drawing.Point(12, 31);
            this.theList.MainView = this.theListView;
            this.theList.Name = "theList";
            this.theList.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.theIsMainCheckEdit,
            this.theActionLookupEdit,
            this.theIsMainDisabledEdit2,
            this.theIsMainDisabledEdit});
            this.theList.Size = new System.Drawing.Size(1130, 606);
            this.theList.TabIndex = 0;
            this.theList.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.theListView});
            // 
            // theListView
            // 
            this.theListView.ActiveFilterEnabled = false;
            this.theListView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.theGroupCol,
            this.theActionCol,
            this.theIsMain,
            this.theSurname,
            this.theName,
            this.thePatronymic,
            this.theInnCol,
            this.thePassportCol,
            this.theBirthDateCol,
            this.theResidentStatusCol,
            this.theCitizenshipCol,
            this.theTotalIncomes,
            this.theIncomeCodes});
            this.theListView.GridControl = this.theList;
            this.theListView.Name = "theListView";
            this.theListView.OptionsCustomization.AllowColumnMoving = false;
            this.theListView.OptionsCustomization.AllowFilter = false;
            this.theListView.OptionsCustomization.AllowGroup = false;
            this.theListView.OptionsCustomization.AllowQuickHideColumns = false;
            this.theListView.OptionsCustomization.AllowSort = false;
            this.theListView.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.theListView.OptionsSelection.EnableAppearanceHideSelection = false;
            this.theListView.OptionsView.AllowCellMerge = true;
            this.theListView.OptionsView.ColumnAutoWidth = false;
            this.theListView.OptionsView.ColumnHeaderAutoHeight = DevExpress.Utils.DefaultBoolean.True;
            this.theListView.OptionsView.ShowGroupPanel = false;
            this.theListView.RowStyle += new DevExpress.XtraGrid.Views.Grid.RowStyleEventHandler(this.theListView_RowStyle);
            this.theListView.CustomRowCellEdit += new DevExpress.XtraGrid.Views.Grid.CustomRowCellEditEventHandler(this.theListView_CustomRowCellEdit);
            this.theListView.ShowingEditor += new System.ComponentModel.CancelEventHandler(this.theListView_ShowingEditor);
            this.theListView.CustomColumnDisplayText += new DevExpress.XtraGrid.Views.Base.CustomColumnDisplayTextEventHandler(this.theListView_CustomColumnDisplayText);
            this.theListView.ValidatingEditor += new DevExpress.XtraEditors.Controls.BaseContainerValidateEditorEventHandler(this.theListView_ValidatingEditor);
            this.theListView.InvalidValueException += new DevExpress.XtraEditors.Controls.InvalidValueExceptionEventHandler(this.theListView_InvalidValueException);
            // 
            // theGroupCol
            // 
            this.theGroupCol.AppearanceHeader.Options.UseTextOptions = true;
            this.theGroupCol.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.theGroupCol.Caption = "№ п/п";
            this.theGroupCol.FieldName = "GroupNum";
            this.theGroupCol.Name = "theGroupCol";
            this.theGroupCol.OptionsColumn.AllowEdit = false;
            this.theGroupCol.OptionsColumn.AllowMerge = DevExpress.Utils.DefaultBoolean.True;
            this.theGroupCol.Visible = true;
            this.theGroupCol.VisibleIndex = 0;
            this.theGroupCol.Width = 61;
            // 
            // theActionCol
            // 
            this.theActionCol.AppearanceHeader.Options.UseTextOptions = true;
            this.theActionCol.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.theActionCol.Caption = "Действие";
            this.theActionCol.ColumnEdit = this.theActionLookupEdit;
            this.theActionCol.FieldName = "Action";
            this.theActionCol.Name = "theActionCol";
            this.theActionCol.OptionsColumn.AllowMerge = DevExpress.Utils.DefaultBoolean.False;
            this.theActionCol.Visible = true;
            this.theActionCol.VisibleIndex = 1;
            this.theActionCol.Width = 102;
            // 
            // theActionLookupEdit
            // 
            this.theActionLookupEdit.AutoHeight = false;
            this.theActionLookupEdit.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.theActionLookupEdit.Name = "theActionLookupEdit";
            this.theActionLookupEdit.NullText = "";
            this.theActionLookupEdit.PopupFormSize = new System.Drawing.Size(500, 100);
            this.theActionLookupEdit.View = this.theViewOfActionLookup;
            this.theActionLookupEdit.EditValueChanged += new System.EventHandler(this.theActionLookupEdit_EditValueChanged);
            // 
            // theViewOfActionLookup
            // 
            this.theViewOfActionLookup.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.theActionKeyCol,
            this.theActionCaptionCol,
            this.theActionDescription});
            this.theViewOfActionLookup.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
            this.theViewOfActionLookup.Name = "theViewOfActionLookup";
            this.theViewOfActionLookup.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.theViewOfActionLookup.OptionsView.ShowColumnHeaders = false;
            this.theViewOfActionLookup.OptionsView.ShowGroupPanel = false;
            this.theViewOfActionLookup.OptionsView.ShowHorizontalLines = DevExpress.Utils.DefaultBoolean.False;
            this.theViewOfActionLookup.OptionsView.ShowIndicator = false;
            // 
            // theActionKeyCol
            // 
            this.theActionKeyCol.Caption = "Key";
            this.theActionKeyCol.FieldName = "Item1";
            this.theActionKeyCol.Name = "theActionKeyCol";
            // 
            // theActionCaptionCol
            // 
            this.theActionCaptionCol.Caption = "Caption";
            this.theActionCaptionCol.FieldName = "Item2";
            this.theActionCaptionCol.Name = "theActionCaptionCol";
            this.theActionCaptionCol.Visible = true;
            this.theActionCaptionCol.VisibleIndex = 0;
            this.theActionCaptionCol.Width = 200;
            // 
            // theActionDescription
            // 
            this.theActionDescription.Caption = "Description";
            this.theActionDescription.FieldName = "Item3";
            this.theActionDescription.Name = "theActionDescription";
            this.theActionDescription.Visible = true;
            this.theActionDescription.VisibleIndex = 1;
            this.theActionDescription.Width = 600;
            // 
            // theIsMain
            // 
            this.theIsMain.AppearanceHeader.Options.UseTextOptions = true;
            this.theIsMain.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.theIsMain.Caption = "Основа слияния";
            this.theIsMain.ColumnEdit = this.theIsMainCheckEdit;
            this.theIsMain.FieldName = "IsMain";
            this.theIsMain.Name = "theIsMain";
            this.theIsMain.OptionsColumn.AllowMerge = DevExpress.Utils.DefaultBoolean.False;
            this.theIsMain.Visible = true;
            this.theIsMain.VisibleIndex = 2;
            // 
            // theIsMainCheckEdit
            // 
            this.theIsMainCheckEdit.AutoHeight = false;
            this.theIsMainCheckEdit.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this.theIsMainCheckEdit.ExportMode = DevExpress.XtraEditors.Repository.ExportMode.DisplayText;
            this.theIsMainCheckEdit.Name = "theIsMainCheckEdit";
            this.theIsMainCheckEdit.EditValueChanged += new System.EventHandler(this.theIsMainCheckEdit_EditValueChanged);
            // 
            // theSurname
            // 
            this.theSurname.AppearanceHeader.Options.UseTextOptions = true;
            this.theSurname.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.theSurname.Caption = "Фамилия";
            this.theSurname.FieldName = "Surname";
            this.theSurname.Name = "theSurname";
            this.theSurname.OptionsColumn.AllowEdit = false;
            this.theSurname.OptionsColumn.AllowMerge = DevExpress.Utils.DefaultBoolean.False;
            this.theSurname.Visible = true;
            this.theSurname.VisibleIndex = 3;
            this.theSurname.Width = 101;
            // 
            // theName
            // 
            this.theName.AppearanceHeader.Options.UseTextOptions = true;
            this.theName.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.theName.Caption = "Имя";
            this.theName.FieldName = "Name";
            this.theName.Name = "theName";
            this.theName.OptionsColumn.AllowEdit = false;
            this.theName.OptionsColumn.AllowMerge = DevExpress.Utils.DefaultBoolean.False;
            this.theName.Visible = true;
            this.theName.VisibleIndex = 4;
            this.theName.Width = 93;
            // 
            // thePatronymic
            // 
            this.thePatronymic.AppearanceHeader.Options.UseTextOptions = true;
            this.thePatronymic.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.thePatronymic.Caption = "Отчество";
            this.thePatronymic.FieldName = "Patronymic";
            this.thePatronymic.Name = "thePatronymic";
            this.thePatronymic.OptionsColumn.AllowEdit = false;
            this.thePatronymic.OptionsColumn.AllowMerge = DevExpress.Utils.DefaultBoolean.False;
            this.thePatronymic.Visible = true;
            this.thePatronymic.VisibleIndex = 5;
            this.thePatronymic.Width = 94;
            // 
            // theInnCol
            // 
            this.theInnCol.AppearanceHeader.Options.UseTextOptions = true;
            this.theInnCol.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.theInnCol.Caption = "ИНН";
            this.theInnCol.FieldName = "Inn";
            this.theInnCol.Name = "theInnCol";
            this.theInnCol.OptionsColumn.AllowEdit = false;
            this.theInnCol.OptionsColumn.AllowMerge = DevExpress.Utils.DefaultBoolean.False;
            this.theInnCol.Visible = true;
            this.theInnCol.VisibleIndex = 6;
            this.theInnCol.Width = 96;
            // 
            // thePassportCol
            // 
            this.thePassportCol.AppearanceHeader.Options.UseTextOptions = true;
            this.thePassportCol.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.thePassportCol.Caption = "Удостоверение личности";
            this.thePassportCol.FieldName = "Passport";
            this.thePassportCol.Name = "thePassportCol";
            this.thePassportCol.OptionsColumn.AllowEdit = false;
            this.thePassportCol.OptionsColumn.AllowMerge = DevExpress.Utils.DefaultBoolean.False;
            this.thePassportCol.Visible = true;
            this.thePassportCol.VisibleIndex = 7;
            this.thePassportCol.Width = 146;
            // 
            // theBirthDateCol
            // 
            this.theBirthDateCol.AppearanceHeader.Options.UseTextOptions = true;
            this.theBirthDateCol.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.theBirthDateCol.Caption = "Дата рождения";
            this.theBirthDateCol.FieldName = "BirthDate";
            this.theBirthDateCol.Name = "theBirthDateCol";
            this.theBirthDateCol.OptionsColumn.AllowEdit = false;
            this.theBirthDateCol.OptionsColumn.AllowMerge = DevExpress.Utils.DefaultBoolean.False;
            this.theBirthDateCol.Visible = true;
            this.theBirthDateCol.VisibleIndex = 8;
            // 
            // theResidentStatusCol
            // 
            this.theResidentStatusCol.AppearanceHeader.Options.UseTextOptions = true;
            this.theResidentStatusCol.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.theResidentStatusCol.Caption = "Статус";
            this.theResidentStatusCol.FieldName = "ResidentStatus";
            this.theResidentStatusCol.Name = "theResidentStatusCol";
            this.theResidentStatusCol.OptionsColumn.AllowEdit = false;
            this.theResidentStatusCol.OptionsColumn.AllowMerge = DevExpress.Utils.DefaultBoolean.False;
            this.theResidentStatusCol.Visible = true;
            this.theResidentStatusCol.VisibleIndex = 9;
            // 
            // theCitizenshipCol
            // 
            this.theCitizenshipCol.AppearanceHeader.Options.UseTextOptions = true;
            this.theCitizenshipCol.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.theCitizenshipCol.Caption = "Гражданство";
            this.theCitizenshipCol.FieldName = "Citizenship";
            this.theCitizenshipCol.Name = "theCitizenshipCol";
            this.theCitizenshipCol.OptionsColumn.AllowEdit = false;
            this.theCitizenshipCol.OptionsColumn.AllowMerge = DevExpress.Utils.DefaultBoolean.False;
            this.theCitizenshipCol.Visible = true;
            this.theCitizenshipCol.VisibleIndex = 10;
            // 
            // theTotalIncomes
            // 
            this.theTotalIncomes.AppearanceHeader.Options.UseTextOptions = true;
            this.theTotalIncomes.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.theTotalIncomes.Caption = "Всего доходов";
            this.theTotalIncomes.FieldName = "TotalIncomes";
            this.theTotalIncomes.Name = "theTotalIncomes";
            this.theTotalIncomes.OptionsColumn.AllowEdit = false;
            this.theTotalIncomes.OptionsColumn.AllowMerge = DevExpress.Utils.DefaultBoolean.False;
            this.theTotalIncomes.Visible = true;
            this.theTotalIncomes.VisibleIndex = 11;
            this.theTotalIncomes.Width = 80;
            // 
            // theIncomeCodes
            // 
            this.theIncomeCodes.AppearanceHeader.Options.UseTextOptions = true;
            this.theIncomeCodes.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.theIncomeCodes.Caption = "Коды доходов";
            this.theIncomeCodes.FieldName = "IncomeCodes";
            this.theIncomeCodes.Name = "theIncomeCodes";
            this.theIncomeCodes.OptionsColumn.AllowEdit = false;
            this.theIncomeCodes.OptionsColumn.AllowMerge = DevExpress.Utils.DefaultBoolean.False;
            this.theIncomeCodes.Visible = true;
            this.theIncomeCodes.VisibleIndex = 12;
            this.theIncomeCodes.Width = 100;
            // 
            // theIsMainDisabledEdit2
            // 
            this.theIsMainDisabledEdit2.AutoHeight = false;
            this.theIsMainDisabledEdit2.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this.theIsMainDisabledEdit2.Name = "theIsMainDisabledEdit2";
            this.theIsMainDisabledEdit2.ReadOnly = true;
            // 
            // theIsMainDisabledEdit
            // 
            this.theIsMainDisabledEdit.AutoHeight = false;
            this.theIsMainDisabledEdit.DisplayFormat.FormatString = " ";
            this.theIsMainDisabledEdit.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Custom;
            this.theIsMainDisabledEdit.EditFormat.FormatString = " ";
            this.theIsMainDisabledEdit.EditFormat.FormatType = DevExpress.Utils.FormatType.Custom;
            this.theIsMainDisabledEdit.Name = "theIsMainDisabledEdit";
            this.theIsMainDisabledEdit.ReadOnly = true;
            // 
            // theBottomPanel
            // 
            this.theBottomPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.theBottomPanel.Controls.Add(this.theExportToExcel);
            this.theBottomPanel.Controls.Add(this.theCancel);
            this.theBottomPanel.Controls.Add(this.theOK);
            this.theBottomPanel.Controls.Add(this.theBottomSeparator);
            this.theBottomPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.theBottomPanel.Location = new System.Drawing.Point(0, 690);
            this.theBottomPanel.Name = "theBottomPanel";
            this.theBottomPanel.Size = new System.Drawing.Size(1154, 59);
            this.theBottomPanel.TabIndex = 4;
            // 
            // theExportToExcel
            // 
            this.theExportToExcel.Location = new System.Drawing.Point(12, 15);
            this.theExportToExcel.Name = "theExportToExcel";
            this.theExportToExcel.Size = new System.Drawing.Size(134, 32);
            this.theExportToExcel.TabIndex = 4;
            this.theExportToExcel.Text = "Выгрузить в Excel";
            this.theExportToExcel.Click += new System.EventHandler(this.theExportToExcel_Click);
            // 
            // theCancel
            // 
            this.theCancel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.theCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.theCancel.Image = ((System.Drawing.Image)(resources.GetObject("theCancel.Image")));
            this.theCancel.Location = new System.Drawing.Point(1027, 15);
            this.theCancel.Name = "theCancel";
            this.theCancel.Size = new System.Drawing.Size(115, 32);
            this.theCancel.TabIndex = 1;
            this.theCancel.Text = "Отмена";
            // 
            // theOK
            // 
            this.theOK.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.theOK.Image = ((System.Drawing.Image)(resources.GetObject("theOK.Image")));
            this.theOK.Location = new System.Drawing.Point(788, 15);
            this.theOK.Name = "theOK";
            this.theOK.Size = new System.Drawing.Size(227, 32);
            this.theOK.TabIndex = 0;
            this.theOK.Text = "Выполнить указанные действия";
            this.theOK.Click += new System.EventHandler(this.theOK_Click);
            // 
            // theBottomSeparator
            // 
            this.theBottomSeparator.Dock = System.Windows.Forms.DockStyle.Top;
            this.theBottomSeparator.Location = new System.Drawing.Point(0, 0);
            this.theBottomSeparator.Name = "theBottomSeparator";
            this.theBottomSeparator.Padding = new System.Windows.Forms.Padding(0);
            this.theBottomSeparator.Size = new System.Drawing.Size(1154, 10);
            this.theBottomSeparator.TabIndex = 3;
            this.theBottomSeparator.TabStop = false;
            // 
            // labelControl1
            // 
            this.labelControl1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.labelControl1.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.labelControl1.Location = new System.Drawing.Point(12, 12);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(1130, 13);
            this.labelControl1.TabIndex = 5;
            this.labelControl1.Text = "Найдены следующие потенциальные задвоения сведений. Необходимо принять решение о " +
    "дальнейших действиях:";
            // 
            // groupControl1
            // 
            this.groupControl1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.groupControl1.Controls.Add(this.theMergeMDeducts);
            this.groupControl1.Controls.Add(this.theMergeIncomes);
            this.groupControl1.Controls.Add(this.theMergeSameRates);
            this.groupControl1.Controls.Add(this.labelControl2);
            this.groupControl1.Location = new System.Drawing.Point(12, 643);
            this.groupControl1.Name = "groupControl1";
            this.groupControl1.ShowCaption = false;
            this.groupControl1.Size = new System.Drawing.Size(1130, 41);
            this.groupControl1.TabIndex = 6;
            this.groupControl1.Text = "groupControl1";
            // 
            // theMergeMDeducts
            // 
            this.theMergeMDeducts.Location = new System.Drawing.Point(678, 11);
            this.theMergeMDeducts.Name = "theMergeMDeducts";
            this.theMergeMDeducts.Properties.Caption = "Объединять вычеты с одинаковыми кодами при объединяемых доходах";
            this.theMergeMDeducts.Size = new System.Drawing.Size(415, 19);
            this.theMergeMDeducts.TabIndex = 3;
            // 
            // theMergeIncomes
            // 
            this.theMergeIncomes.Location = new System.Drawing.Point(386, 11);
            this.theMergeIncomes.Name = "theMergeIncomes";
            this.theMergeIncomes.Properties.Caption = "Объединять доходы с одинаковыми кодами";
            this.theMergeIncomes.Size = new System.Drawing.Size(265, 19);
            this.theMergeIncomes.TabIndex = 2;
            this.theMergeIncomes.CheckedChanged += new System.EventHandler(this.theMergeIncomes_CheckedChanged);
            // 
            // theMergeSameRates
            // 
            this.theMergeSameRates.Location = new System.Drawing.Point(144, 11);
            this.theMergeSameRates.Name = "theMergeSameRates";
            this.theMergeSameRates.Properties.Caption = "Объединять одинаковые ставки";
            this.theMergeSameRates.Size = new System.Drawing.Size(236, 19);
            this.theMergeSameRates.TabIndex = 1;
            this.theMergeSameRates.CheckedChanged += new System.EventHandler(this.theMergeSameRates_CheckedChanged);
            // 
            // labelControl2
            // 
            this.labelControl2.Location = new System.Drawing.Point(14, 14);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(111, 13);
            this.labelControl2.TabIndex = 0;
            this.labelControl2.Text = "При слиянии справок:";
            // 
            // ScanResultForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1154, 749);
            this.Controls.Add(this.groupControl1);
            this.Controls.Add(this.labelControl1);
            this.Controls.Add(this.theBottomPanel);
            this.Controls.Add(this.theList);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimizeBox = false;
            this.Name = "ScanResultForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Слияние сведений";
            ((System.ComponentModel.ISupportInitialize)(this.theList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.theListView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.theActionLookupEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.theViewOfActionLookup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.theIsMainCheckEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.theIsMainDisabledEdit2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.theIsMainDisabledEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.theBottomPanel)).EndInit();
            this.theBottomPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.theBottomSeparator)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).EndInit();
            this.groupControl1.ResumeLayout(false);
            this.groupControl1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.theMergeMDeducts.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.theMergeIncomes.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.theMergeSameRates.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.ComponentModel.IContainer components = null;
        private DevExpress.XtraGrid.GridControl theList;
        private DevExpress.XtraGrid.Views.Grid.GridView theListView;
        private DevExpress.XtraGrid.Columns.GridColumn theGroupCol;
        private DevExpress.XtraGrid.Columns.GridColumn theActionCol;
        private DevExpress.XtraGrid.Columns.GridColumn theIsMain;
        private DevExpress.XtraGrid.Columns.GridColumn theSurname;
        private DevExpress.XtraGrid.Columns.GridColumn theName;
        private DevExpress.XtraGrid.Columns.GridColumn thePatronymic;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit theIsMainCheckEdit;
        private DevExpress.XtraEditors.Repository.RepositoryItemGridLookUpEdit theActionLookupEdit;
        private DevExpress.XtraGrid.Views.Grid.GridView theViewOfActionLookup;
        private DevExpress.XtraGrid.Columns.GridColumn theActionKeyCol;
        private DevExpress.XtraGrid.Columns.GridColumn theActionCaptionCol;
        private DevExpress.XtraGrid.Columns.GridColumn theActionDescription;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit theIsMainDisabledEdit2;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit theIsMainDisabledEdit;
        private DevExpress.XtraEditors.PanelControl theBottomPanel;
        private DevExpress.XtraEditors.SimpleButton theCancel;
        private DevExpress.XtraEditors.SimpleButton theOK;
        private DevExpress.XtraEditors.SeparatorControl theBottomSeparator;
        private DevExpress.XtraGrid.Columns.GridColumn theInnCol;
        private DevExpress.XtraGrid.Columns.GridColumn thePassportCol;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraGrid.Columns.GridColumn theBirthDateCol;
        private DevExpress.XtraGrid.Columns.GridColumn theResidentStatusCol;
        private DevExpress.XtraGrid.Columns.GridColumn theCitizenshipCol;
        private DevExpress.XtraGrid.Columns.GridColumn theTotalIncomes;
        private DevExpress.XtraGrid.Columns.GridColumn theIncomeCodes;
        private DevExpress.XtraEditors.GroupControl groupControl1;
        private DevExpress.XtraEditors.CheckEdit theMergeMDeducts;
        private DevExpress.XtraEditors.CheckEdit theMergeIncomes;
        private DevExpress.XtraEditors.CheckEdit theMergeSameRates;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.SimpleButton theExportToExcel;
    }
}
