namespace DrasaVex.Client.Main.Pfr.PfrPersons.Linking
{
	partial class LinkItemForm
	{
		private System.ComponentModel.IContainer components = null;

		protected override void Dispose (bool disposing)
		{
			if (disposing && (components != null)) {
				components.Dispose ();
			}
			base.Dispose (disposing);
		}

		#region Windows Form Designer generated code

		private void InitializeComponent ()
		{
			this.components = new System.ComponentModel.Container ();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager (typeof (LinkItemForm));
			this.theBottomPanel = new DevExpress.XtraEditors.PanelControl ();
			this.theLinkThis = new DevExpress.XtraEditors.SimpleButton ();
			this.theCancel = new DevExpress.XtraEditors.SimpleButton ();
			this.theOK = new DevExpress.XtraEditors.SimpleButton ();
			this.theBottomSeparator = new DevExpress.XtraEditors.SeparatorControl ();
			this.theDecisionGroup = new DevExpress.XtraEditors.GroupControl ();
			this.theDecisDontLink = new DevExpress.XtraEditors.CheckEdit ();
			this.theDecisCreateNew = new DevExpress.XtraEditors.CheckEdit ();
			this.theDecisLink = new DevExpress.XtraEditors.CheckEdit ();
			this.labelControl1 = new DevExpress.XtraEditors.LabelControl ();
			this.theInfoLabel = new DevExpress.XtraEditors.LabelControl ();
			this.groupControl1 = new DevExpress.XtraEditors.GroupControl ();
			this.groupControl2 = new DevExpress.XtraEditors.GroupControl ();
			this.theFileList = new DevExpress.XtraGrid.GridControl ();
			this.theFileListView = new DevExpress.XtraGrid.Views.Grid.GridView ();
			this.theFileRowCheck = new DevExpress.XtraGrid.Columns.GridColumn ();
			this.theFileIsSelectedCheckEdit = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit ();
			this.theFileSurname = new DevExpress.XtraGrid.Columns.GridColumn ();
			this.theFileName = new DevExpress.XtraGrid.Columns.GridColumn ();
			this.theFilePatronymic = new DevExpress.XtraGrid.Columns.GridColumn ();
			this.theFileSnils = new DevExpress.XtraGrid.Columns.GridColumn ();
			this.theFileInn = new DevExpress.XtraGrid.Columns.GridColumn ();
			this.theFilePassport = new DevExpress.XtraGrid.Columns.GridColumn ();
			this.theFileBirthDate = new DevExpress.XtraGrid.Columns.GridColumn ();
			this.theDictListGroup = new DevExpress.XtraEditors.GroupControl ();
			this.theDictList = new DevExpress.XtraGrid.GridControl ();
			this.theDictListView = new DevExpress.XtraGrid.Views.Grid.GridView ();
			this.theRowCheckDict = new DevExpress.XtraGrid.Columns.GridColumn ();
			this.theDictIsSelectedCheckEdit = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit ();
			this.theDictSurname = new DevExpress.XtraGrid.Columns.GridColumn ();
			this.theDictName = new DevExpress.XtraGrid.Columns.GridColumn ();
			this.theDictPatronymic = new DevExpress.XtraGrid.Columns.GridColumn ();
			this.theDictSnils = new DevExpress.XtraGrid.Columns.GridColumn ();
			this.theDictInn = new DevExpress.XtraGrid.Columns.GridColumn ();
			this.theDictPassport = new DevExpress.XtraGrid.Columns.GridColumn ();
			this.theDictBirthDate = new DevExpress.XtraGrid.Columns.GridColumn ();
			this.theNewDictDataGroup = new DevExpress.XtraEditors.GroupControl ();
			this.theNewFromBox = new DevExpress.XtraEditors.CheckEdit ();
			this.theNewFromFileList = new DevExpress.XtraEditors.CheckEdit ();
			this.theSnils = new DrasaVex.Client.Main.Pfr.SDCore.SDSnilsEdit ();
			this.labelControl7 = new DevExpress.XtraEditors.LabelControl ();
			this.labelControl3 = new DevExpress.XtraEditors.LabelControl ();
			this.labelControl9 = new DevExpress.XtraEditors.LabelControl ();
			this.thePassportNumber = new DrasaVex.Client.Main.Pfr.SDCore.SDTextEdit ();
			this.thePassportSeries = new DrasaVex.Client.Main.Pfr.SDCore.SDTextEdit ();
			this.thePassportCertType = new DevExpress.XtraEditors.SearchLookUpEdit ();
			this.theViewOfCertificateType = new DevExpress.XtraGrid.Views.Grid.GridView ();
			this.theColOfCertificateType_Id = new DevExpress.XtraGrid.Columns.GridColumn ();
			this.theColOfCertificateType_Name = new DevExpress.XtraGrid.Columns.GridColumn ();
			this.labelControl4 = new DevExpress.XtraEditors.LabelControl ();
			this.labelControl15 = new DevExpress.XtraEditors.LabelControl ();
			this.theResidentStatus = new DevExpress.XtraEditors.GridLookUpEdit ();
			this.theViewOfResidentStatus = new DevExpress.XtraGrid.Views.Grid.GridView ();
			this.theColOfResidentStatus_Key = new DevExpress.XtraGrid.Columns.GridColumn ();
			this.theColOfResidentStatus_Value = new DevExpress.XtraGrid.Columns.GridColumn ();
			this.labelControl14 = new DevExpress.XtraEditors.LabelControl ();
			this.theCitizenship = new DevExpress.XtraEditors.SearchLookUpEdit ();
			this.theViewOfCitizenship = new DevExpress.XtraGrid.Views.Grid.GridView ();
			this.theColOfCitizenship_Id = new DevExpress.XtraGrid.Columns.GridColumn ();
			this.theColOfCitizenship_ShortName = new DevExpress.XtraGrid.Columns.GridColumn ();
			this.theBirthDate = new DrasaVex.Client.Main.Pfr.SDCore.SDDateEdit ();
			this.labelControl8 = new DevExpress.XtraEditors.LabelControl ();
			this.theInn = new DrasaVex.Client.Main.Pfr.SDCore.SDTextEdit ();
			this.labelControl6 = new DevExpress.XtraEditors.LabelControl ();
			this.thePatronymic = new DrasaVex.Client.Main.Pfr.SDCore.SDTextEdit ();
			this.theName = new DrasaVex.Client.Main.Pfr.SDCore.SDTextEdit ();
			this.theSurname = new DrasaVex.Client.Main.Pfr.SDCore.SDTextEdit ();
			this.theBoxBS = new System.Windows.Forms.BindingSource (this.components);
			this.labelControl5 = new DevExpress.XtraEditors.LabelControl ();
			this.theRenameMeHelp = new DevExpress.XtraEditors.LabelControl ();
			this.theSelectAnotherDictPerson = new DevExpress.XtraEditors.SimpleButton ();
			this.groupControl3 = new DevExpress.XtraEditors.GroupControl ();
			this.theMessages = new DevExpress.XtraEditors.MemoEdit ();
			((System.ComponentModel.ISupportInitialize) (this.theBottomPanel)).BeginInit ();
			this.theBottomPanel.SuspendLayout ();
			((System.ComponentModel.ISupportInitialize) (this.theBottomSeparator)).BeginInit ();
			((System.ComponentModel.ISupportInitialize) (this.theDecisionGroup)).BeginInit ();
			this.theDecisionGroup.SuspendLayout ();
			((System.ComponentModel.ISupportInitialize) (this.theDecisDontLink.Properties)).BeginInit ();
			((System.ComponentModel.ISupportInitialize) (this.theDecisCreateNew.Properties)).BeginInit ();
			((System.ComponentModel.ISupportInitialize) (this.theDecisLink.Properties)).BeginInit ();
			((System.ComponentModel.ISupportInitialize) (this.groupControl1)).BeginInit ();
			this.groupControl1.SuspendLayout ();
			((System.ComponentModel.ISupportInitialize) (this.groupControl2)).BeginInit ();
			this.groupControl2.SuspendLayout ();
			((System.ComponentModel.ISupportInitialize) (this.theFileList)).BeginInit ();
			((System.ComponentModel.ISupportInitialize) (this.theFileListView)).BeginInit ();
			((System.ComponentModel.ISupportInitialize) (this.theFileIsSelectedCheckEdit)).BeginInit ();
			((System.ComponentModel.ISupportInitialize) (this.theDictListGroup)).BeginInit ();
			this.theDictListGroup.SuspendLayout ();
			((System.ComponentModel.ISupportInitialize) (this.theDictList)).BeginInit ();
			((System.ComponentModel.ISupportInitialize) (this.theDictListView)).BeginInit ();
			((System.ComponentModel.ISupportInitialize) (this.theDictIsSelectedCheckEdit)).BeginInit ();
			((System.ComponentModel.ISupportInitialize) (this.theNewDictDataGroup)).BeginInit ();
			this.theNewDictDataGroup.SuspendLayout ();
			((System.ComponentModel.ISupportInitialize) (this.theNewFromBox.Properties)).BeginInit ();
			((System.ComponentModel.ISupportInitialize) (this.theNewFromFileList.Properties)).BeginInit ();
			((System.ComponentModel.ISupportInitialize) (this.theSnils)).BeginInit ();
			((System.ComponentModel.ISupportInitialize) (((DevExpress.XtraEditors.TextEdit) this.theSnils).Properties)).BeginInit ();
			((System.ComponentModel.ISupportInitialize) (this.thePassportNumber.Properties)).BeginInit ();
			((System.ComponentModel.ISupportInitialize) (this.thePassportSeries.Properties)).BeginInit ();
			((System.ComponentModel.ISupportInitialize) (this.thePassportCertType.Properties)).BeginInit ();
			((System.ComponentModel.ISupportInitialize) (this.theViewOfCertificateType)).BeginInit ();
			((System.ComponentModel.ISupportInitialize) (this.theResidentStatus.Properties)).BeginInit ();
			((System.ComponentModel.ISupportInitialize) (this.theViewOfResidentStatus)).BeginInit ();
			((System.ComponentModel.ISupportInitialize) (this.theCitizenship.Properties)).BeginInit ();
			((System.ComponentModel.ISupportInitialize) (this.theViewOfCitizenship)).BeginInit ();
			((System.ComponentModel.ISupportInitialize) (((DevExpress.XtraEditors.DateEdit) this.theBirthDate).Properties.CalendarTimeProperties)).BeginInit ();
			((System.ComponentModel.ISupportInitialize) (((DevExpress.XtraEditors.DateEdit) this.theBirthDate).Properties)).BeginInit ();
			((System.ComponentModel.ISupportInitialize) (this.theInn.Properties)).BeginInit ();
			((System.ComponentModel.ISupportInitialize) (this.thePatronymic.Properties)).BeginInit ();
			((System.ComponentModel.ISupportInitialize) (this.theName.Properties)).BeginInit ();
			((System.ComponentModel.ISupportInitialize) (this.theSurname.Properties)).BeginInit ();
			((System.ComponentModel.ISupportInitialize) (this.theBoxBS)).BeginInit ();
			((System.ComponentModel.ISupportInitialize) (this.groupControl3)).BeginInit ();
			this.groupControl3.SuspendLayout ();
			((System.ComponentModel.ISupportInitialize) (this.theMessages.Properties)).BeginInit ();
			this.SuspendLayout ();
			// 
			// theBottomPanel
			// 
			this.theBottomPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.theBottomPanel.Controls.Add (this.theLinkThis);
			this.theBottomPanel.Controls.Add (this.theCancel);
			this.theBottomPanel.Controls.Add (this.theOK);
			this.theBottomPanel.Controls.Add (this.theBottomSeparator);
			this.theBottomPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.theBottomPanel.Location = new System.Drawing.Point (0, 580);
			this.theBottomPanel.Name = "theBottomPanel";
			this.theBottomPanel.Size = new System.Drawing.Size (1484, 59);
			this.theBottomPanel.TabIndex = 2;
			// 
			// theLinkThis
			// 
			this.theLinkThis.Anchor = ((System.Windows.Forms.AnchorStyles) (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Right)));
			this.theLinkThis.Image = ((System.Drawing.Image) (resources.GetObject ("theLinkThis.Image")));
			this.theLinkThis.Location = new System.Drawing.Point (1033, 15);
			this.theLinkThis.Name = "theLinkThis";
			this.theLinkThis.Size = new System.Drawing.Size (178, 32);
			this.theLinkThis.TabIndex = 4;
			this.theLinkThis.Text = "Выполнить связывание";
			this.theLinkThis.Click += new System.EventHandler (this.theLinkThis_Click);
			// 
			// theCancel
			// 
			this.theCancel.Anchor = ((System.Windows.Forms.AnchorStyles) (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Right)));
			this.theCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.theCancel.Image = ((System.Drawing.Image) (resources.GetObject ("theCancel.Image")));
			this.theCancel.Location = new System.Drawing.Point (1357, 15);
			this.theCancel.Name = "theCancel";
			this.theCancel.Size = new System.Drawing.Size (115, 32);
			this.theCancel.TabIndex = 1;
			this.theCancel.Text = "Отменить";
			// 
			// theOK
			// 
			this.theOK.Anchor = ((System.Windows.Forms.AnchorStyles) (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Right)));
			this.theOK.Image = ((System.Drawing.Image) (resources.GetObject ("theOK.Image")));
			this.theOK.Location = new System.Drawing.Point (1227, 15);
			this.theOK.Name = "theOK";
			this.theOK.Size = new System.Drawing.Size (115, 32);
			this.theOK.TabIndex = 0;
			this.theOK.Text = "Сохранить";
			this.theOK.Click += new System.EventHandler (this.theOK_Click);
			// 
			// theBottomSeparator
			// 
			this.theBottomSeparator.Dock = System.Windows.Forms.DockStyle.Top;
			this.theBottomSeparator.Location = new System.Drawing.Point (0, 0);
			this.theBottomSeparator.Name = "theBottomSeparator";
			this.theBottomSeparator.Padding = new System.Windows.Forms.Padding (0);
			this.theBottomSeparator.Size = new System.Drawing.Size (1484, 10);
			this.theBottomSeparator.TabIndex = 3;
			this.theBottomSeparator.TabStop = false;
			// 
			// theDecisionGroup
			// 
			this.theDecisionGroup.Anchor = ((System.Windows.Forms.AnchorStyles) (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.theDecisionGroup.Controls.Add (this.theDecisDontLink);
			this.theDecisionGroup.Controls.Add (this.theDecisCreateNew);
			this.theDecisionGroup.Controls.Add (this.theDecisLink);
			this.theDecisionGroup.Controls.Add (this.labelControl1);
			this.theDecisionGroup.Location = new System.Drawing.Point (748, 12);
			this.theDecisionGroup.Name = "theDecisionGroup";
			this.theDecisionGroup.ShowCaption = false;
			this.theDecisionGroup.Size = new System.Drawing.Size (724, 67);
			this.theDecisionGroup.TabIndex = 3;
			this.theDecisionGroup.Text = "groupControl1";
			// 
			// theDecisDontLink
			// 
			this.theDecisDontLink.Location = new System.Drawing.Point (591, 24);
			this.theDecisDontLink.Name = "theDecisDontLink";
			this.theDecisDontLink.Properties.Caption = "Не связывать";
			this.theDecisDontLink.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
			this.theDecisDontLink.Properties.RadioGroupIndex = 1;
			this.theDecisDontLink.Size = new System.Drawing.Size (118, 19);
			this.theDecisDontLink.TabIndex = 7;
			this.theDecisDontLink.TabStop = false;
			this.theDecisDontLink.EditValueChanged += new System.EventHandler (this.theDecisDontLink_EditValueChanged);
			// 
			// theDecisCreateNew
			// 
			this.theDecisCreateNew.Location = new System.Drawing.Point (328, 24);
			this.theDecisCreateNew.Name = "theDecisCreateNew";
			this.theDecisCreateNew.Properties.Caption = "Добавить нового сотрудника в справочник";
			this.theDecisCreateNew.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
			this.theDecisCreateNew.Properties.RadioGroupIndex = 1;
			this.theDecisCreateNew.Size = new System.Drawing.Size (257, 19);
			this.theDecisCreateNew.TabIndex = 6;
			this.theDecisCreateNew.TabStop = false;
			this.theDecisCreateNew.EditValueChanged += new System.EventHandler (this.theDecisCreateNew_EditValueChanged);
			// 
			// theDecisLink
			// 
			this.theDecisLink.Location = new System.Drawing.Point (91, 24);
			this.theDecisLink.Name = "theDecisLink";
			this.theDecisLink.Properties.Caption = "Связывать с выбранным сотрудником";
			this.theDecisLink.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
			this.theDecisLink.Properties.RadioGroupIndex = 1;
			this.theDecisLink.Size = new System.Drawing.Size (231, 19);
			this.theDecisLink.TabIndex = 5;
			this.theDecisLink.TabStop = false;
			this.theDecisLink.EditValueChanged += new System.EventHandler (this.theDecisLink_EditValueChanged);
			// 
			// labelControl1
			// 
			this.labelControl1.Anchor = ((System.Windows.Forms.AnchorStyles) (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left)));
			this.labelControl1.Appearance.Font = new System.Drawing.Font ("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte) (204)));
			this.labelControl1.Appearance.Options.UseFont = true;
			this.labelControl1.Appearance.Options.UseTextOptions = true;
			this.labelControl1.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
			this.labelControl1.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
			this.labelControl1.Location = new System.Drawing.Point (5, 5);
			this.labelControl1.Name = "labelControl1";
			this.labelControl1.Size = new System.Drawing.Size (70, 57);
			this.labelControl1.TabIndex = 0;
			this.labelControl1.Text = "Решение:";
			// 
			// theInfoLabel
			// 
			this.theInfoLabel.Anchor = ((System.Windows.Forms.AnchorStyles) ((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.theInfoLabel.Appearance.Font = new System.Drawing.Font ("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			this.theInfoLabel.Appearance.Options.UseFont = true;
			this.theInfoLabel.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
			this.theInfoLabel.Location = new System.Drawing.Point (5, 5);
			this.theInfoLabel.Name = "theInfoLabel";
			this.theInfoLabel.Size = new System.Drawing.Size (714, 57);
			this.theInfoLabel.TabIndex = 4;
			this.theInfoLabel.Text = "2 сведения из документа могут быть связаны с одним из 4 элементов справочника сотрудников.";
			// 
			// groupControl1
			// 
			this.groupControl1.Anchor = ((System.Windows.Forms.AnchorStyles) (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.groupControl1.Controls.Add (this.theInfoLabel);
			this.groupControl1.Location = new System.Drawing.Point (12, 12);
			this.groupControl1.Name = "groupControl1";
			this.groupControl1.ShowCaption = false;
			this.groupControl1.Size = new System.Drawing.Size (724, 67);
			this.groupControl1.TabIndex = 5;
			this.groupControl1.Text = "groupControl1";
			// 
			// groupControl2
			// 
			this.groupControl2.Controls.Add (this.theFileList);
			this.groupControl2.Location = new System.Drawing.Point (12, 85);
			this.groupControl2.Name = "groupControl2";
			this.groupControl2.Size = new System.Drawing.Size (724, 211);
			this.groupControl2.TabIndex = 6;
			this.groupControl2.Text = "Сведения из документа, которые будут связаны с выбранным элементом справочника:";
			// 
			// theFileList
			// 
			this.theFileList.Anchor = ((System.Windows.Forms.AnchorStyles) ((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.theFileList.Location = new System.Drawing.Point (5, 23);
			this.theFileList.MainView = this.theFileListView;
			this.theFileList.Name = "theFileList";
			this.theFileList.RepositoryItems.AddRange (new DevExpress.XtraEditors.Repository.RepositoryItem[] {
			this.theFileIsSelectedCheckEdit});
			this.theFileList.Size = new System.Drawing.Size (714, 183);
			this.theFileList.TabIndex = 4;
			this.theFileList.ViewCollection.AddRange (new DevExpress.XtraGrid.Views.Base.BaseView[] {
			this.theFileListView});
			// 
			// theFileListView
			// 
			this.theFileListView.Appearance.HeaderPanel.Options.UseTextOptions = true;
			this.theFileListView.Appearance.HeaderPanel.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.theFileListView.Appearance.HeaderPanel.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
			this.theFileListView.ColumnPanelRowHeight = 50;
			this.theFileListView.Columns.AddRange (new DevExpress.XtraGrid.Columns.GridColumn[] {
			this.theFileRowCheck,
			this.theFileSurname,
			this.theFileName,
			this.theFilePatronymic,
			this.theFileSnils,
			this.theFileInn,
			this.theFilePassport,
			this.theFileBirthDate});
			this.theFileListView.GridControl = this.theFileList;
			this.theFileListView.Name = "theFileListView";
			this.theFileListView.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.False;
			this.theFileListView.OptionsBehavior.AllowDeleteRows = DevExpress.Utils.DefaultBoolean.False;
			this.theFileListView.OptionsCustomization.AllowColumnMoving = false;
			this.theFileListView.OptionsCustomization.AllowFilter = false;
			this.theFileListView.OptionsCustomization.AllowGroup = false;
			this.theFileListView.OptionsCustomization.AllowQuickHideColumns = false;
			this.theFileListView.OptionsCustomization.AllowSort = false;
			this.theFileListView.OptionsDetail.EnableMasterViewMode = false;
			this.theFileListView.OptionsSelection.EnableAppearanceFocusedCell = false;
			this.theFileListView.OptionsSelection.EnableAppearanceHideSelection = false;
			this.theFileListView.OptionsView.ColumnAutoWidth = false;
			this.theFileListView.OptionsView.ShowGroupPanel = false;
			this.theFileListView.ValidatingEditor += new DevExpress.XtraEditors.Controls.BaseContainerValidateEditorEventHandler (this.theFileListView_ValidatingEditor);
			this.theFileListView.InvalidValueException += new DevExpress.XtraEditors.Controls.InvalidValueExceptionEventHandler (this.theFileListView_InvalidValueException);
			// 
			// theFileRowCheck
			// 
			this.theFileRowCheck.AppearanceCell.Options.UseTextOptions = true;
			this.theFileRowCheck.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.theFileRowCheck.AppearanceCell.TextOptions.Trimming = DevExpress.Utils.Trimming.None;
			this.theFileRowCheck.AppearanceCell.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
			this.theFileRowCheck.Caption = "*";
			this.theFileRowCheck.ColumnEdit = this.theFileIsSelectedCheckEdit;
			this.theFileRowCheck.FieldName = "IsSelected";
			this.theFileRowCheck.Name = "theFileRowCheck";
			this.theFileRowCheck.Visible = true;
			this.theFileRowCheck.VisibleIndex = 0;
			this.theFileRowCheck.Width = 30;
			// 
			// theFileIsSelectedCheckEdit
			// 
			this.theFileIsSelectedCheckEdit.AutoHeight = false;
			this.theFileIsSelectedCheckEdit.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
			this.theFileIsSelectedCheckEdit.Name = "theFileIsSelectedCheckEdit";
			this.theFileIsSelectedCheckEdit.EditValueChanged += new System.EventHandler (this.theFileIsSelectedCheckEdit_EditValueChanged);
			// 
			// theFileSurname
			// 
			this.theFileSurname.AppearanceHeader.ForeColor = System.Drawing.Color.Green;
			this.theFileSurname.AppearanceHeader.Options.UseForeColor = true;
			this.theFileSurname.AppearanceHeader.Options.UseTextOptions = true;
			this.theFileSurname.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.theFileSurname.AppearanceHeader.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
			this.theFileSurname.Caption = "Фамилия";
			this.theFileSurname.FieldName = "VSurname";
			this.theFileSurname.Name = "theFileSurname";
			this.theFileSurname.OptionsColumn.ReadOnly = true;
			this.theFileSurname.Visible = true;
			this.theFileSurname.VisibleIndex = 1;
			this.theFileSurname.Width = 90;
			// 
			// theFileName
			// 
			this.theFileName.AppearanceHeader.ForeColor = System.Drawing.Color.Green;
			this.theFileName.AppearanceHeader.Options.UseForeColor = true;
			this.theFileName.AppearanceHeader.Options.UseTextOptions = true;
			this.theFileName.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.theFileName.AppearanceHeader.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
			this.theFileName.Caption = "Имя";
			this.theFileName.FieldName = "VName";
			this.theFileName.Name = "theFileName";
			this.theFileName.OptionsColumn.ReadOnly = true;
			this.theFileName.Visible = true;
			this.theFileName.VisibleIndex = 2;
			this.theFileName.Width = 90;
			// 
			// theFilePatronymic
			// 
			this.theFilePatronymic.AppearanceHeader.ForeColor = System.Drawing.Color.Green;
			this.theFilePatronymic.AppearanceHeader.Options.UseForeColor = true;
			this.theFilePatronymic.AppearanceHeader.Options.UseTextOptions = true;
			this.theFilePatronymic.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.theFilePatronymic.AppearanceHeader.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
			this.theFilePatronymic.Caption = "Отчество";
			this.theFilePatronymic.FieldName = "VPatronymic";
			this.theFilePatronymic.Name = "theFilePatronymic";
			this.theFilePatronymic.OptionsColumn.ReadOnly = true;
			this.theFilePatronymic.Visible = true;
			this.theFilePatronymic.VisibleIndex = 3;
			this.theFilePatronymic.Width = 100;
			// 
			// theFileSnils
			// 
			this.theFileSnils.AppearanceCell.Options.UseTextOptions = true;
			this.theFileSnils.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.theFileSnils.AppearanceHeader.Font = new System.Drawing.Font ("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			this.theFileSnils.AppearanceHeader.ForeColor = System.Drawing.Color.Green;
			this.theFileSnils.AppearanceHeader.Options.UseFont = true;
			this.theFileSnils.AppearanceHeader.Options.UseForeColor = true;
			this.theFileSnils.AppearanceHeader.Options.UseTextOptions = true;
			this.theFileSnils.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.theFileSnils.AppearanceHeader.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
			this.theFileSnils.Caption = "СНИЛС";
			this.theFileSnils.FieldName = "VSnils";
			this.theFileSnils.Name = "theFileSnils";
			this.theFileSnils.OptionsColumn.ReadOnly = true;
			this.theFileSnils.Visible = true;
			this.theFileSnils.VisibleIndex = 4;
			this.theFileSnils.Width = 88;
			// 
			// theFileInn
			// 
			this.theFileInn.AppearanceCell.Options.UseTextOptions = true;
			this.theFileInn.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.theFileInn.AppearanceHeader.Font = new System.Drawing.Font ("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			this.theFileInn.AppearanceHeader.ForeColor = System.Drawing.Color.Green;
			this.theFileInn.AppearanceHeader.Options.UseFont = true;
			this.theFileInn.AppearanceHeader.Options.UseForeColor = true;
			this.theFileInn.AppearanceHeader.Options.UseTextOptions = true;
			this.theFileInn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.theFileInn.AppearanceHeader.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
			this.theFileInn.Caption = "ИНН";
			this.theFileInn.FieldName = "VInn";
			this.theFileInn.Name = "theFileInn";
			this.theFileInn.OptionsColumn.ReadOnly = true;
			this.theFileInn.Visible = true;
			this.theFileInn.VisibleIndex = 5;
			this.theFileInn.Width = 85;
			// 
			// theFilePassport
			// 
			this.theFilePassport.AppearanceHeader.ForeColor = System.Drawing.Color.Green;
			this.theFilePassport.AppearanceHeader.Options.UseForeColor = true;
			this.theFilePassport.AppearanceHeader.Options.UseTextOptions = true;
			this.theFilePassport.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.theFilePassport.AppearanceHeader.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
			this.theFilePassport.Caption = "Паспорт";
			this.theFilePassport.FieldName = "VPassport";
			this.theFilePassport.Name = "theFilePassport";
			this.theFilePassport.OptionsColumn.ReadOnly = true;
			this.theFilePassport.Visible = true;
			this.theFilePassport.VisibleIndex = 6;
			this.theFilePassport.Width = 110;
			// 
			// theFileBirthDate
			// 
			this.theFileBirthDate.AppearanceCell.Options.UseTextOptions = true;
			this.theFileBirthDate.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.theFileBirthDate.AppearanceHeader.ForeColor = System.Drawing.Color.Green;
			this.theFileBirthDate.AppearanceHeader.Options.UseForeColor = true;
			this.theFileBirthDate.AppearanceHeader.Options.UseTextOptions = true;
			this.theFileBirthDate.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.theFileBirthDate.AppearanceHeader.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
			this.theFileBirthDate.Caption = "Дата рождения";
			this.theFileBirthDate.FieldName = "VBirthDate";
			this.theFileBirthDate.Name = "theFileBirthDate";
			this.theFileBirthDate.OptionsColumn.ReadOnly = true;
			this.theFileBirthDate.Visible = true;
			this.theFileBirthDate.VisibleIndex = 7;
			// 
			// theDictListGroup
			// 
			this.theDictListGroup.Controls.Add (this.theDictList);
			this.theDictListGroup.Location = new System.Drawing.Point (748, 85);
			this.theDictListGroup.Name = "theDictListGroup";
			this.theDictListGroup.Size = new System.Drawing.Size (724, 211);
			this.theDictListGroup.TabIndex = 7;
			this.theDictListGroup.Text = "Подходящие кандидаты из справочника сотрудников:";
			// 
			// theDictList
			// 
			this.theDictList.Anchor = ((System.Windows.Forms.AnchorStyles) ((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.theDictList.Location = new System.Drawing.Point (5, 23);
			this.theDictList.MainView = this.theDictListView;
			this.theDictList.Name = "theDictList";
			this.theDictList.RepositoryItems.AddRange (new DevExpress.XtraEditors.Repository.RepositoryItem[] {
			this.theDictIsSelectedCheckEdit});
			this.theDictList.Size = new System.Drawing.Size (714, 183);
			this.theDictList.TabIndex = 4;
			this.theDictList.ViewCollection.AddRange (new DevExpress.XtraGrid.Views.Base.BaseView[] {
			this.theDictListView});
			// 
			// theDictListView
			// 
			this.theDictListView.Appearance.HeaderPanel.Options.UseTextOptions = true;
			this.theDictListView.Appearance.HeaderPanel.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.theDictListView.Appearance.HeaderPanel.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
			this.theDictListView.ColumnPanelRowHeight = 50;
			this.theDictListView.Columns.AddRange (new DevExpress.XtraGrid.Columns.GridColumn[] {
			this.theRowCheckDict,
			this.theDictSurname,
			this.theDictName,
			this.theDictPatronymic,
			this.theDictSnils,
			this.theDictInn,
			this.theDictPassport,
			this.theDictBirthDate});
			this.theDictListView.GridControl = this.theDictList;
			this.theDictListView.Name = "theDictListView";
			this.theDictListView.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.False;
			this.theDictListView.OptionsBehavior.AllowDeleteRows = DevExpress.Utils.DefaultBoolean.False;
			this.theDictListView.OptionsCustomization.AllowColumnMoving = false;
			this.theDictListView.OptionsCustomization.AllowFilter = false;
			this.theDictListView.OptionsCustomization.AllowGroup = false;
			this.theDictListView.OptionsCustomization.AllowQuickHideColumns = false;
			this.theDictListView.OptionsCustomization.AllowSort = false;
			this.theDictListView.OptionsDetail.EnableMasterViewMode = false;
			this.theDictListView.OptionsSelection.EnableAppearanceFocusedCell = false;
			this.theDictListView.OptionsSelection.EnableAppearanceHideSelection = false;
			this.theDictListView.OptionsView.ColumnAutoWidth = false;
			this.theDictListView.OptionsView.ShowGroupPanel = false;
			this.theDictListView.ValidatingEditor += new DevExpress.XtraEditors.Controls.BaseContainerValidateEditorEventHandler (this.theDictListView_ValidatingEditor);
			this.theDictListView.InvalidValueException += new DevExpress.XtraEditors.Controls.InvalidValueExceptionEventHandler (this.theDictListView_InvalidValueException);
			// 
			// theRowCheckDict
			// 
			this.theRowCheckDict.AppearanceCell.Options.UseTextOptions = true;
			this.theRowCheckDict.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.theRowCheckDict.AppearanceCell.TextOptions.Trimming = DevExpress.Utils.Trimming.None;
			this.theRowCheckDict.AppearanceCell.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
			this.theRowCheckDict.Caption = "*";
			this.theRowCheckDict.ColumnEdit = this.theDictIsSelectedCheckEdit;
			this.theRowCheckDict.FieldName = "IsSelected";
			this.theRowCheckDict.Name = "theRowCheckDict";
			this.theRowCheckDict.Visible = true;
			this.theRowCheckDict.VisibleIndex = 0;
			this.theRowCheckDict.Width = 30;
			// 
			// theDictIsSelectedCheckEdit
			// 
			this.theDictIsSelectedCheckEdit.AutoHeight = false;
			this.theDictIsSelectedCheckEdit.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
			this.theDictIsSelectedCheckEdit.Name = "theDictIsSelectedCheckEdit";
			this.theDictIsSelectedCheckEdit.EditValueChanged += new System.EventHandler (this.theDictIsSelectedCheckEdit_EditValueChanged);
			// 
			// theDictSurname
			// 
			this.theDictSurname.AppearanceHeader.ForeColor = System.Drawing.Color.FromArgb (((int) (((byte) (0)))), ((int) (((byte) (0)))), ((int) (((byte) (192)))));
			this.theDictSurname.AppearanceHeader.Options.UseForeColor = true;
			this.theDictSurname.AppearanceHeader.Options.UseTextOptions = true;
			this.theDictSurname.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.theDictSurname.AppearanceHeader.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
			this.theDictSurname.Caption = "Фамилия";
			this.theDictSurname.FieldName = "VSurname";
			this.theDictSurname.Name = "theDictSurname";
			this.theDictSurname.OptionsColumn.ReadOnly = true;
			this.theDictSurname.Visible = true;
			this.theDictSurname.VisibleIndex = 1;
			this.theDictSurname.Width = 90;
			// 
			// theDictName
			// 
			this.theDictName.AppearanceHeader.ForeColor = System.Drawing.Color.FromArgb (((int) (((byte) (0)))), ((int) (((byte) (0)))), ((int) (((byte) (192)))));
			this.theDictName.AppearanceHeader.Options.UseForeColor = true;
			this.theDictName.AppearanceHeader.Options.UseTextOptions = true;
			this.theDictName.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.theDictName.AppearanceHeader.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
			this.theDictName.Caption = "Имя";
			this.theDictName.FieldName = "VName";
			this.theDictName.Name = "theDictName";
			this.theDictName.OptionsColumn.ReadOnly = true;
			this.theDictName.Visible = true;
			this.theDictName.VisibleIndex = 2;
			this.theDictName.Width = 90;
			// 
			// theDictPatronymic
			// 
			this.theDictPatronymic.AppearanceHeader.ForeColor = System.Drawing.Color.FromArgb (((int) (((byte) (0)))), ((int) (((byte) (0)))), ((int) (((byte) (192)))));
			this.theDictPatronymic.AppearanceHeader.Options.UseForeColor = true;
			this.theDictPatronymic.AppearanceHeader.Options.UseTextOptions = true;
			this.theDictPatronymic.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.theDictPatronymic.AppearanceHeader.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
			this.theDictPatronymic.Caption = "Отчество";
			this.theDictPatronymic.FieldName = "VPatronymic";
			this.theDictPatronymic.Name = "theDictPatronymic";
			this.theDictPatronymic.OptionsColumn.ReadOnly = true;
			this.theDictPatronymic.Visible = true;
			this.theDictPatronymic.VisibleIndex = 3;
			this.theDictPatronymic.Width = 100;
			// 
			// theDictSnils
			// 
			this.theDictSnils.AppearanceCell.Options.UseTextOptions = true;
			this.theDictSnils.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.theDictSnils.AppearanceHeader.Font = new System.Drawing.Font ("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			this.theDictSnils.AppearanceHeader.ForeColor = System.Drawing.Color.FromArgb (((int) (((byte) (0)))), ((int) (((byte) (0)))), ((int) (((byte) (192)))));
			this.theDictSnils.AppearanceHeader.Options.UseFont = true;
			this.theDictSnils.AppearanceHeader.Options.UseForeColor = true;
			this.theDictSnils.AppearanceHeader.Options.UseTextOptions = true;
			this.theDictSnils.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.theDictSnils.AppearanceHeader.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
			this.theDictSnils.Caption = "СНИЛС";
			this.theDictSnils.FieldName = "VSnils";
			this.theDictSnils.Name = "theDictSnils";
			this.theDictSnils.OptionsColumn.ReadOnly = true;
			this.theDictSnils.Visible = true;
			this.theDictSnils.VisibleIndex = 4;
			this.theDictSnils.Width = 88;
			// 
			// theDictInn
			// 
			this.theDictInn.AppearanceCell.Options.UseTextOptions = true;
			this.theDictInn.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.theDictInn.AppearanceHeader.Font = new System.Drawing.Font ("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			this.theDictInn.AppearanceHeader.ForeColor = System.Drawing.Color.FromArgb (((int) (((byte) (0)))), ((int) (((byte) (0)))), ((int) (((byte) (192)))));
			this.theDictInn.AppearanceHeader.Options.UseFont = true;
			this.theDictInn.AppearanceHeader.Options.UseForeColor = true;
			this.theDictInn.AppearanceHeader.Options.UseTextOptions = true;
			this.theDictInn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.theDictInn.AppearanceHeader.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
			this.theDictInn.Caption = "ИНН";
			this.theDictInn.FieldName = "VInn";
			this.theDictInn.Name = "theDictInn";
			this.theDictInn.OptionsColumn.ReadOnly = true;
			this.theDictInn.Visible = true;
			this.theDictInn.VisibleIndex = 5;
			this.theDictInn.Width = 85;
			// 
			// theDictPassport
			// 
			this.theDictPassport.AppearanceHeader.ForeColor = System.Drawing.Color.FromArgb (((int) (((byte) (0)))), ((int) (((byte) (0)))), ((int) (((byte) (192)))));
			this.theDictPassport.AppearanceHeader.Options.UseForeColor = true;
			this.theDictPassport.AppearanceHeader.Options.UseTextOptions = true;
			this.theDictPassport.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.theDictPassport.AppearanceHeader.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
			this.theDictPassport.Caption = "Паспорт";
			this.theDictPassport.FieldName = "VPassport";
			this.theDictPassport.Name = "theDictPassport";
			this.theDictPassport.OptionsColumn.ReadOnly = true;
			this.theDictPassport.Visible = true;
			this.theDictPassport.VisibleIndex = 6;
			this.theDictPassport.Width = 110;
			// 
			// theDictBirthDate
			// 
			this.theDictBirthDate.AppearanceCell.Options.UseTextOptions = true;
			this.theDictBirthDate.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.theDictBirthDate.AppearanceHeader.ForeColor = System.Drawing.Color.FromArgb (((int) (((byte) (0)))), ((int) (((byte) (0)))), ((int) (((byte) (192)))));
			this.theDictBirthDate.AppearanceHeader.Options.UseForeColor = true;
			this.theDictBirthDate.AppearanceHeader.Options.UseTextOptions = true;
			this.theDictBirthDate.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.theDictBirthDate.AppearanceHeader.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
			this.theDictBirthDate.Caption = "Дата рождения";
			this.theDictBirthDate.FieldName = "VBirthDate";
			this.theDictBirthDate.Name = "theDictBirthDate";
			this.theDictBirthDate.OptionsColumn.ReadOnly = true;
			this.theDictBirthDate.Visible = true;
			this.theDictBirthDate.VisibleIndex = 7;
			// 
			// theNewDictDataGroup
			// 
			this.theNewDictDataGroup.Controls.Add (this.theNewFromBox);
			this.theNewDictDataGroup.Controls.Add (this.theNewFromFileList);
			this.theNewDictDataGroup.Controls.Add (this.theSnils);
			this.theNewDictDataGroup.Controls.Add (this.labelControl7);
			this.theNewDictDataGroup.Controls.Add (this.labelControl3);
			this.theNewDictDataGroup.Controls.Add (this.labelControl9);
			this.theNewDictDataGroup.Controls.Add (this.thePassportNumber);
			this.theNewDictDataGroup.Controls.Add (this.thePassportSeries);
			this.theNewDictDataGroup.Controls.Add (this.thePassportCertType);
			this.theNewDictDataGroup.Controls.Add (this.labelControl4);
			this.theNewDictDataGroup.Controls.Add (this.labelControl15);
			this.theNewDictDataGroup.Controls.Add (this.theResidentStatus);
			this.theNewDictDataGroup.Controls.Add (this.labelControl14);
			this.theNewDictDataGroup.Controls.Add (this.theCitizenship);
			this.theNewDictDataGroup.Controls.Add (this.theBirthDate);
			this.theNewDictDataGroup.Controls.Add (this.labelControl8);
			this.theNewDictDataGroup.Controls.Add (this.theInn);
			this.theNewDictDataGroup.Controls.Add (this.labelControl6);
			this.theNewDictDataGroup.Controls.Add (this.thePatronymic);
			this.theNewDictDataGroup.Controls.Add (this.theName);
			this.theNewDictDataGroup.Controls.Add (this.theSurname);
			this.theNewDictDataGroup.Controls.Add (this.labelControl5);
			this.theNewDictDataGroup.Location = new System.Drawing.Point (1033, 315);
			this.theNewDictDataGroup.Name = "theNewDictDataGroup";
			this.theNewDictDataGroup.Size = new System.Drawing.Size (724, 211);
			this.theNewDictDataGroup.TabIndex = 9;
			this.theNewDictDataGroup.Text = "Данные для новой записи в справочнике сотрудников";
			this.theNewDictDataGroup.Visible = false;
			// 
			// theNewFromBox
			// 
			this.theNewFromBox.Location = new System.Drawing.Point (309, 23);
			this.theNewFromBox.Name = "theNewFromBox";
			this.theNewFromBox.Properties.Caption = "Заполнить вручную сведениями ниже";
			this.theNewFromBox.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
			this.theNewFromBox.Properties.RadioGroupIndex = 1;
			this.theNewFromBox.Size = new System.Drawing.Size (268, 19);
			this.theNewFromBox.TabIndex = 80;
			this.theNewFromBox.TabStop = false;
			this.theNewFromBox.EditValueChanged += new System.EventHandler (this.theNewFromBox_EditValueChanged);
			// 
			// theNewFromFileList
			// 
			this.theNewFromFileList.Location = new System.Drawing.Point (27, 23);
			this.theNewFromFileList.Name = "theNewFromFileList";
			this.theNewFromFileList.Properties.Caption = "Взять из выделенной записи в списке слева";
			this.theNewFromFileList.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
			this.theNewFromFileList.Properties.RadioGroupIndex = 1;
			this.theNewFromFileList.Size = new System.Drawing.Size (268, 19);
			this.theNewFromFileList.TabIndex = 79;
			this.theNewFromFileList.TabStop = false;
			this.theNewFromFileList.EditValueChanged += new System.EventHandler (this.theNewFromFileList_EditValueChanged);
			// 
			// theSnils
			// 
			this.theSnils.CausesValidation = false;
			this.theSnils.DataBindings.Add (new System.Windows.Forms.Binding ("EditValue", this.theBoxBS, "Snils", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			this.theSnils.Location = new System.Drawing.Point (309, 83);
			this.theSnils.Name = "theSnils";
			this.theSnils.Size = new System.Drawing.Size (135, 20);
			this.theSnils.TabIndex = 77;
			// 
			// labelControl7
			// 
			this.labelControl7.Appearance.Options.UseTextOptions = true;
			this.labelControl7.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
			this.labelControl7.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
			this.labelControl7.Location = new System.Drawing.Point (240, 86);
			this.labelControl7.Name = "labelControl7";
			this.labelControl7.Size = new System.Drawing.Size (63, 13);
			this.labelControl7.TabIndex = 78;
			this.labelControl7.Text = "СНИЛС:";
			// 
			// labelControl3
			// 
			this.labelControl3.Appearance.Options.UseTextOptions = true;
			this.labelControl3.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
			this.labelControl3.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
			this.labelControl3.Location = new System.Drawing.Point (362, 174);
			this.labelControl3.Name = "labelControl3";
			this.labelControl3.Size = new System.Drawing.Size (52, 13);
			this.labelControl3.TabIndex = 76;
			this.labelControl3.Text = "Номер:";
			// 
			// labelControl9
			// 
			this.labelControl9.Appearance.Options.UseTextOptions = true;
			this.labelControl9.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
			this.labelControl9.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
			this.labelControl9.Location = new System.Drawing.Point (194, 174);
			this.labelControl9.Name = "labelControl9";
			this.labelControl9.Size = new System.Drawing.Size (56, 13);
			this.labelControl9.TabIndex = 75;
			this.labelControl9.Text = "Серия:";
			// 
			// thePassportNumber
			// 
			this.thePassportNumber.DataBindings.Add (new System.Windows.Forms.Binding ("EditValue", this.theBoxBS, "PaspNumber", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			this.thePassportNumber.Location = new System.Drawing.Point (420, 171);
			this.thePassportNumber.Name = "thePassportNumber";
			this.thePassportNumber.Size = new System.Drawing.Size (97, 20);
			this.thePassportNumber.TabIndex = 74;
			// 
			// thePassportSeries
			// 
			this.thePassportSeries.DataBindings.Add (new System.Windows.Forms.Binding ("EditValue", this.theBoxBS, "PaspSeries", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			this.thePassportSeries.Location = new System.Drawing.Point (256, 171);
			this.thePassportSeries.Name = "thePassportSeries";
			this.thePassportSeries.Size = new System.Drawing.Size (100, 20);
			this.thePassportSeries.TabIndex = 73;
			// 
			// thePassportCertType
			// 
			this.thePassportCertType.DataBindings.Add (new System.Windows.Forms.Binding ("EditValue", this.theBoxBS, "PassportType", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			this.thePassportCertType.EditValue = "";
			this.thePassportCertType.Location = new System.Drawing.Point (192, 145);
			this.thePassportCertType.Name = "thePassportCertType";
			this.thePassportCertType.Properties.Buttons.AddRange (new DevExpress.XtraEditors.Controls.EditorButton[] {
			new DevExpress.XtraEditors.Controls.EditorButton (DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.thePassportCertType.Properties.NullText = "";
			this.thePassportCertType.Properties.ShowClearButton = false;
			this.thePassportCertType.Properties.ShowFooter = false;
			this.thePassportCertType.Properties.View = this.theViewOfCertificateType;
			this.thePassportCertType.Size = new System.Drawing.Size (325, 20);
			this.thePassportCertType.TabIndex = 72;
			// 
			// theViewOfCertificateType
			// 
			this.theViewOfCertificateType.Columns.AddRange (new DevExpress.XtraGrid.Columns.GridColumn[] {
			this.theColOfCertificateType_Id,
			this.theColOfCertificateType_Name});
			this.theViewOfCertificateType.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
			this.theViewOfCertificateType.Name = "theViewOfCertificateType";
			this.theViewOfCertificateType.OptionsSelection.EnableAppearanceFocusedCell = false;
			this.theViewOfCertificateType.OptionsView.ShowColumnHeaders = false;
			this.theViewOfCertificateType.OptionsView.ShowGroupPanel = false;
			this.theViewOfCertificateType.OptionsView.ShowIndicator = false;
			// 
			// theColOfCertificateType_Id
			// 
			this.theColOfCertificateType_Id.Caption = "gridColumn1";
			this.theColOfCertificateType_Id.FieldName = "Id";
			this.theColOfCertificateType_Id.Name = "theColOfCertificateType_Id";
			// 
			// theColOfCertificateType_Name
			// 
			this.theColOfCertificateType_Name.Caption = "gridColumn2";
			this.theColOfCertificateType_Name.FieldName = "Name";
			this.theColOfCertificateType_Name.Name = "theColOfCertificateType_Name";
			this.theColOfCertificateType_Name.Visible = true;
			this.theColOfCertificateType_Name.VisibleIndex = 0;
			// 
			// labelControl4
			// 
			this.labelControl4.Appearance.Options.UseTextOptions = true;
			this.labelControl4.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
			this.labelControl4.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
			this.labelControl4.Location = new System.Drawing.Point (28, 143);
			this.labelControl4.Name = "labelControl4";
			this.labelControl4.Size = new System.Drawing.Size (161, 26);
			this.labelControl4.TabIndex = 71;
			this.labelControl4.Text = "Документ, удостоверяющий личность:";
			// 
			// labelControl15
			// 
			this.labelControl15.Appearance.Options.UseTextOptions = true;
			this.labelControl15.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
			this.labelControl15.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
			this.labelControl15.Location = new System.Drawing.Point (391, 112);
			this.labelControl15.Name = "labelControl15";
			this.labelControl15.Size = new System.Drawing.Size (57, 13);
			this.labelControl15.TabIndex = 70;
			this.labelControl15.Text = "Статус:";
			// 
			// theResidentStatus
			// 
			this.theResidentStatus.DataBindings.Add (new System.Windows.Forms.Binding ("EditValue", this.theBoxBS, "ResidentStatus", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			this.theResidentStatus.Location = new System.Drawing.Point (454, 109);
			this.theResidentStatus.Name = "theResidentStatus";
			this.theResidentStatus.Properties.Buttons.AddRange (new DevExpress.XtraEditors.Controls.EditorButton[] {
			new DevExpress.XtraEditors.Controls.EditorButton (DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.theResidentStatus.Properties.NullText = "";
			this.theResidentStatus.Properties.PopupFormSize = new System.Drawing.Size (0, 150);
			this.theResidentStatus.Properties.View = this.theViewOfResidentStatus;
			this.theResidentStatus.Size = new System.Drawing.Size (249, 20);
			this.theResidentStatus.TabIndex = 69;
			// 
			// theViewOfResidentStatus
			// 
			this.theViewOfResidentStatus.Columns.AddRange (new DevExpress.XtraGrid.Columns.GridColumn[] {
			this.theColOfResidentStatus_Key,
			this.theColOfResidentStatus_Value});
			this.theViewOfResidentStatus.DetailHeight = 200;
			this.theViewOfResidentStatus.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
			this.theViewOfResidentStatus.Name = "theViewOfResidentStatus";
			this.theViewOfResidentStatus.OptionsSelection.EnableAppearanceFocusedCell = false;
			this.theViewOfResidentStatus.OptionsView.ShowColumnHeaders = false;
			this.theViewOfResidentStatus.OptionsView.ShowGroupPanel = false;
			this.theViewOfResidentStatus.OptionsView.ShowHorizontalLines = DevExpress.Utils.DefaultBoolean.False;
			this.theViewOfResidentStatus.OptionsView.ShowIndicator = false;
			// 
			// theColOfResidentStatus_Key
			// 
			this.theColOfResidentStatus_Key.Caption = "ID";
			this.theColOfResidentStatus_Key.FieldName = "Key";
			this.theColOfResidentStatus_Key.Name = "theColOfResidentStatus_Key";
			// 
			// theColOfResidentStatus_Value
			// 
			this.theColOfResidentStatus_Value.Caption = "Наименование";
			this.theColOfResidentStatus_Value.FieldName = "Value";
			this.theColOfResidentStatus_Value.Name = "theColOfResidentStatus_Value";
			this.theColOfResidentStatus_Value.Visible = true;
			this.theColOfResidentStatus_Value.VisibleIndex = 0;
			// 
			// labelControl14
			// 
			this.labelControl14.Appearance.Options.UseTextOptions = true;
			this.labelControl14.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
			this.labelControl14.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
			this.labelControl14.Location = new System.Drawing.Point (35, 112);
			this.labelControl14.Name = "labelControl14";
			this.labelControl14.Size = new System.Drawing.Size (91, 13);
			this.labelControl14.TabIndex = 68;
			this.labelControl14.Text = "Гражданство:";
			// 
			// theCitizenship
			// 
			this.theCitizenship.DataBindings.Add (new System.Windows.Forms.Binding ("EditValue", this.theBoxBS, "CitizenshipID", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			this.theCitizenship.Location = new System.Drawing.Point (132, 109);
			this.theCitizenship.Name = "theCitizenship";
			this.theCitizenship.Properties.Buttons.AddRange (new DevExpress.XtraEditors.Controls.EditorButton[] {
			new DevExpress.XtraEditors.Controls.EditorButton (DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.theCitizenship.Properties.NullText = "";
			this.theCitizenship.Properties.ShowClearButton = false;
			this.theCitizenship.Properties.ShowFooter = false;
			this.theCitizenship.Properties.View = this.theViewOfCitizenship;
			this.theCitizenship.Size = new System.Drawing.Size (251, 20);
			this.theCitizenship.TabIndex = 66;
			// 
			// theViewOfCitizenship
			// 
			this.theViewOfCitizenship.Columns.AddRange (new DevExpress.XtraGrid.Columns.GridColumn[] {
			this.theColOfCitizenship_Id,
			this.theColOfCitizenship_ShortName});
			this.theViewOfCitizenship.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
			this.theViewOfCitizenship.Name = "theViewOfCitizenship";
			this.theViewOfCitizenship.OptionsSelection.EnableAppearanceFocusedCell = false;
			this.theViewOfCitizenship.OptionsView.ShowColumnHeaders = false;
			this.theViewOfCitizenship.OptionsView.ShowGroupPanel = false;
			this.theViewOfCitizenship.OptionsView.ShowIndicator = false;
			// 
			// theColOfCitizenship_Id
			// 
			this.theColOfCitizenship_Id.Caption = "Id";
			this.theColOfCitizenship_Id.FieldName = "Id";
			this.theColOfCitizenship_Id.Name = "theColOfCitizenship_Id";
			// 
			// theColOfCitizenship_ShortName
			// 
			this.theColOfCitizenship_ShortName.Caption = "ShortName";
			this.theColOfCitizenship_ShortName.FieldName = "ShortName";
			this.theColOfCitizenship_ShortName.Name = "theColOfCitizenship_ShortName";
			this.theColOfCitizenship_ShortName.Visible = true;
			this.theColOfCitizenship_ShortName.VisibleIndex = 0;
			// 
			// theBirthDate
			// 
			this.theBirthDate.DataBindings.Add (new System.Windows.Forms.Binding ("EditValue", this.theBoxBS, "BirthDate", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			this.theBirthDate.EditValue = null;
			this.theBirthDate.Location = new System.Drawing.Point (559, 83);
			this.theBirthDate.Name = "theBirthDate";
			((DevExpress.XtraEditors.DateEdit) this.theBirthDate).Properties.Buttons.AddRange (new DevExpress.XtraEditors.Controls.EditorButton[] {
			new DevExpress.XtraEditors.Controls.EditorButton (DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			((DevExpress.XtraEditors.DateEdit) this.theBirthDate).Properties.CalendarTimeProperties.Buttons.AddRange (new DevExpress.XtraEditors.Controls.EditorButton[] {
			new DevExpress.XtraEditors.Controls.EditorButton (DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.theBirthDate.Size = new System.Drawing.Size (135, 20);
			this.theBirthDate.TabIndex = 64;
			// 
			// labelControl8
			// 
			this.labelControl8.Appearance.Options.UseTextOptions = true;
			this.labelControl8.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
			this.labelControl8.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
			this.labelControl8.Location = new System.Drawing.Point (454, 86);
			this.labelControl8.Name = "labelControl8";
			this.labelControl8.Size = new System.Drawing.Size (99, 13);
			this.labelControl8.TabIndex = 67;
			this.labelControl8.Text = "Дата рождения:";
			// 
			// theInn
			// 
			this.theInn.DataBindings.Add (new System.Windows.Forms.Binding ("EditValue", this.theBoxBS, "Inn", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			this.theInn.Location = new System.Drawing.Point (98, 83);
			this.theInn.Name = "theInn";
			this.theInn.Size = new System.Drawing.Size (135, 20);
			this.theInn.TabIndex = 63;
			// 
			// labelControl6
			// 
			this.labelControl6.Appearance.Options.UseTextOptions = true;
			this.labelControl6.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
			this.labelControl6.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
			this.labelControl6.Location = new System.Drawing.Point (39, 86);
			this.labelControl6.Name = "labelControl6";
			this.labelControl6.Size = new System.Drawing.Size (53, 13);
			this.labelControl6.TabIndex = 65;
			this.labelControl6.Text = "ИНН:";
			// 
			// thePatronymic
			// 
			this.thePatronymic.DataBindings.Add (new System.Windows.Forms.Binding ("EditValue", this.theBoxBS, "Patronymic", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			this.thePatronymic.Location = new System.Drawing.Point (450, 57);
			this.thePatronymic.Name = "thePatronymic";
			this.thePatronymic.Size = new System.Drawing.Size (135, 20);
			this.thePatronymic.TabIndex = 62;
			// 
			// theName
			// 
			this.theName.DataBindings.Add (new System.Windows.Forms.Binding ("EditValue", this.theBoxBS, "Name", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			this.theName.Location = new System.Drawing.Point (309, 57);
			this.theName.Name = "theName";
			this.theName.Size = new System.Drawing.Size (135, 20);
			this.theName.TabIndex = 60;
			// 
			// theSurname
			// 
			this.theSurname.DataBindings.Add (new System.Windows.Forms.Binding ("EditValue", this.theBoxBS, "Surname", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			this.theSurname.Location = new System.Drawing.Point (168, 57);
			this.theSurname.Name = "theSurname";
			this.theSurname.Size = new System.Drawing.Size (135, 20);
			this.theSurname.TabIndex = 59;
			// 
			// theBoxBS
			// 
			this.theBoxBS.DataSource = typeof (LinkItemForm.TEdit);
			// 
			// labelControl5
			// 
			this.labelControl5.Appearance.Options.UseTextOptions = true;
			this.labelControl5.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
			this.labelControl5.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
			this.labelControl5.Location = new System.Drawing.Point (24, 60);
			this.labelControl5.Name = "labelControl5";
			this.labelControl5.Size = new System.Drawing.Size (138, 13);
			this.labelControl5.TabIndex = 61;
			this.labelControl5.Text = "Фамилия, имя, отчество:";
			// 
			// theRenameMeHelp
			// 
			this.theRenameMeHelp.Anchor = ((System.Windows.Forms.AnchorStyles) (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.theRenameMeHelp.Appearance.ForeColor = System.Drawing.Color.FromArgb (((int) (((byte) (0)))), ((int) (((byte) (0)))), ((int) (((byte) (192)))));
			this.theRenameMeHelp.Appearance.Options.UseForeColor = true;
			this.theRenameMeHelp.Appearance.Options.UseTextOptions = true;
			this.theRenameMeHelp.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
			this.theRenameMeHelp.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
			this.theRenameMeHelp.Location = new System.Drawing.Point (857, 525);
			this.theRenameMeHelp.Name = "theRenameMeHelp";
			this.theRenameMeHelp.Size = new System.Drawing.Size (170, 26);
			this.theRenameMeHelp.TabIndex = 10;
			this.theRenameMeHelp.Text = "Label с поясняющим текстом";
			this.theRenameMeHelp.Visible = false;
			// 
			// theSelectAnotherDictPerson
			// 
			this.theSelectAnotherDictPerson.Location = new System.Drawing.Point (753, 302);
			this.theSelectAnotherDictPerson.Name = "theSelectAnotherDictPerson";
			this.theSelectAnotherDictPerson.Size = new System.Drawing.Size (203, 33);
			this.theSelectAnotherDictPerson.TabIndex = 11;
			this.theSelectAnotherDictPerson.Text = "Выбрать другого кандидата...";
			this.theSelectAnotherDictPerson.Click += new System.EventHandler (this.theSelectAnotherDictPerson_Click);
			// 
			// groupControl3
			// 
			this.groupControl3.Controls.Add (this.theMessages);
			this.groupControl3.Location = new System.Drawing.Point (12, 338);
			this.groupControl3.Name = "groupControl3";
			this.groupControl3.Size = new System.Drawing.Size (724, 233);
			this.groupControl3.TabIndex = 12;
			this.groupControl3.Text = "Найденные замечания";
			// 
			// theMessages
			// 
			this.theMessages.Anchor = ((System.Windows.Forms.AnchorStyles) ((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.theMessages.EditValue = "Текст";
			this.theMessages.Location = new System.Drawing.Point (5, 23);
			this.theMessages.Name = "theMessages";
			this.theMessages.Properties.Appearance.Font = new System.Drawing.Font ("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte) (204)));
			this.theMessages.Properties.Appearance.Options.UseFont = true;
			this.theMessages.Properties.Appearance.Options.UseTextOptions = true;
			this.theMessages.Properties.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
			this.theMessages.Properties.ReadOnly = true;
			this.theMessages.Size = new System.Drawing.Size (714, 205);
			this.theMessages.TabIndex = 0;
			// 
			// LinkItemForm
			// 
			this.AcceptButton = this.theOK;
			this.AutoScaleDimensions = new System.Drawing.SizeF (6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.theCancel;
			this.ClientSize = new System.Drawing.Size (1484, 639);
			this.Controls.Add (this.groupControl3);
			this.Controls.Add (this.theSelectAnotherDictPerson);
			this.Controls.Add (this.theRenameMeHelp);
			this.Controls.Add (this.theDictListGroup);
			this.Controls.Add (this.groupControl2);
			this.Controls.Add (this.groupControl1);
			this.Controls.Add (this.theDecisionGroup);
			this.Controls.Add (this.theBottomPanel);
			this.Controls.Add (this.theNewDictDataGroup);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Icon = ((System.Drawing.Icon) (resources.GetObject ("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "LinkItemForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Элемент связывания со справочником сотрудников";
			((System.ComponentModel.ISupportInitialize) (this.theBottomPanel)).EndInit ();
			this.theBottomPanel.ResumeLayout (false);
			((System.ComponentModel.ISupportInitialize) (this.theBottomSeparator)).EndInit ();
			((System.ComponentModel.ISupportInitialize) (this.theDecisionGroup)).EndInit ();
			this.theDecisionGroup.ResumeLayout (false);
			((System.ComponentModel.ISupportInitialize) (this.theDecisDontLink.Properties)).EndInit ();
			((System.ComponentModel.ISupportInitialize) (this.theDecisCreateNew.Properties)).EndInit ();
			((System.ComponentModel.ISupportInitialize) (this.theDecisLink.Properties)).EndInit ();
			((System.ComponentModel.ISupportInitialize) (this.groupControl1)).EndInit ();
			this.groupControl1.ResumeLayout (false);
			((System.ComponentModel.ISupportInitialize) (this.groupControl2)).EndInit ();
			this.groupControl2.ResumeLayout (false);
			((System.ComponentModel.ISupportInitialize) (this.theFileList)).EndInit ();
			((System.ComponentModel.ISupportInitialize) (this.theFileListView)).EndInit ();
			((System.ComponentModel.ISupportInitialize) (this.theFileIsSelectedCheckEdit)).EndInit ();
			((System.ComponentModel.ISupportInitialize) (this.theDictListGroup)).EndInit ();
			this.theDictListGroup.ResumeLayout (false);
			((System.ComponentModel.ISupportInitialize) (this.theDictList)).EndInit ();
			((System.ComponentModel.ISupportInitialize) (this.theDictListView)).EndInit ();
			((System.ComponentModel.ISupportInitialize) (this.theDictIsSelectedCheckEdit)).EndInit ();
			((System.ComponentModel.ISupportInitialize) (this.theNewDictDataGroup)).EndInit ();
			this.theNewDictDataGroup.ResumeLayout (false);
			((System.ComponentModel.ISupportInitialize) (this.theNewFromBox.Properties)).EndInit ();
			((System.ComponentModel.ISupportInitialize) (this.theNewFromFileList.Properties)).EndInit ();
			((System.ComponentModel.ISupportInitialize) (((DevExpress.XtraEditors.TextEdit) this.theSnils).Properties)).EndInit ();
			((System.ComponentModel.ISupportInitialize) (this.theSnils)).EndInit ();
			((System.ComponentModel.ISupportInitialize) (this.thePassportNumber.Properties)).EndInit ();
			((System.ComponentModel.ISupportInitialize) (this.thePassportSeries.Properties)).EndInit ();
			((System.ComponentModel.ISupportInitialize) (this.thePassportCertType.Properties)).EndInit ();
			((System.ComponentModel.ISupportInitialize) (this.theViewOfCertificateType)).EndInit ();
			((System.ComponentModel.ISupportInitialize) (this.theResidentStatus.Properties)).EndInit ();
			((System.ComponentModel.ISupportInitialize) (this.theViewOfResidentStatus)).EndInit ();
			((System.ComponentModel.ISupportInitialize) (this.theCitizenship.Properties)).EndInit ();
			((System.ComponentModel.ISupportInitialize) (this.theViewOfCitizenship)).EndInit ();
			((System.ComponentModel.ISupportInitialize) (((DevExpress.XtraEditors.DateEdit) this.theBirthDate).Properties.CalendarTimeProperties)).EndInit ();
			((System.ComponentModel.ISupportInitialize) (((DevExpress.XtraEditors.DateEdit) this.theBirthDate).Properties)).EndInit ();
			((System.ComponentModel.ISupportInitialize) (this.theInn.Properties)).EndInit ();
			((System.ComponentModel.ISupportInitialize) (this.thePatronymic.Properties)).EndInit ();
			((System.ComponentModel.ISupportInitialize) (this.theName.Properties)).EndInit ();
			((System.ComponentModel.ISupportInitialize) (this.theSurname.Properties)).EndInit ();
			((System.ComponentModel.ISupportInitialize) (this.theBoxBS)).EndInit ();
			((System.ComponentModel.ISupportInitialize) (this.groupControl3)).EndInit ();
			this.groupControl3.ResumeLayout (false);
			((System.ComponentModel.ISupportInitialize) (this.theMessages.Properties)).EndInit ();
			this.ResumeLayout (false);

		}

		#endregion

		private DevExpress.XtraEditors.PanelControl theBottomPanel;
		private DevExpress.XtraEditors.SeparatorControl theBottomSeparator;
		private DevExpress.XtraEditors.SimpleButton theCancel;
		private DevExpress.XtraEditors.SimpleButton theOK;
		private DevExpress.XtraEditors.GroupControl theDecisionGroup;
		private DevExpress.XtraEditors.LabelControl labelControl1;
		private DevExpress.XtraEditors.LabelControl theInfoLabel;
		private DevExpress.XtraEditors.GroupControl groupControl1;
		private DevExpress.XtraEditors.CheckEdit theDecisDontLink;
		private DevExpress.XtraEditors.CheckEdit theDecisCreateNew;
		private DevExpress.XtraEditors.CheckEdit theDecisLink;
		private DevExpress.XtraEditors.GroupControl groupControl2;
		private DevExpress.XtraGrid.GridControl theFileList;
		private DevExpress.XtraGrid.Views.Grid.GridView theFileListView;
		private DevExpress.XtraGrid.Columns.GridColumn theFileRowCheck;
		private DevExpress.XtraGrid.Columns.GridColumn theFileSurname;
		private DevExpress.XtraGrid.Columns.GridColumn theFileName;
		private DevExpress.XtraGrid.Columns.GridColumn theFilePatronymic;
		private DevExpress.XtraGrid.Columns.GridColumn theFileSnils;
		private DevExpress.XtraGrid.Columns.GridColumn theFileInn;
		private DevExpress.XtraGrid.Columns.GridColumn theFilePassport;
		private DevExpress.XtraGrid.Columns.GridColumn theFileBirthDate;
		private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit theFileIsSelectedCheckEdit;
		private DevExpress.XtraEditors.GroupControl theDictListGroup;
		private DevExpress.XtraGrid.GridControl theDictList;
		private DevExpress.XtraGrid.Views.Grid.GridView theDictListView;
		private DevExpress.XtraGrid.Columns.GridColumn theRowCheckDict;
		private DevExpress.XtraGrid.Columns.GridColumn theDictSurname;
		private DevExpress.XtraGrid.Columns.GridColumn theDictName;
		private DevExpress.XtraGrid.Columns.GridColumn theDictPatronymic;
		private DevExpress.XtraGrid.Columns.GridColumn theDictSnils;
		private DevExpress.XtraGrid.Columns.GridColumn theDictInn;
		private DevExpress.XtraGrid.Columns.GridColumn theDictPassport;
		private DevExpress.XtraGrid.Columns.GridColumn theDictBirthDate;
		private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit theDictIsSelectedCheckEdit;
		private DevExpress.XtraEditors.GroupControl theNewDictDataGroup;
		private DevExpress.XtraEditors.LabelControl theRenameMeHelp;
		private DevExpress.XtraEditors.LabelControl labelControl3;
		private DevExpress.XtraEditors.LabelControl labelControl9;
		private DrasaVex.Client.Main.Pfr.SDCore.SDTextEdit thePassportNumber;
		private DrasaVex.Client.Main.Pfr.SDCore.SDTextEdit thePassportSeries;
		private DevExpress.XtraEditors.SearchLookUpEdit thePassportCertType;
		private DevExpress.XtraGrid.Views.Grid.GridView theViewOfCertificateType;
		private DevExpress.XtraGrid.Columns.GridColumn theColOfCertificateType_Id;
		private DevExpress.XtraGrid.Columns.GridColumn theColOfCertificateType_Name;
		private DevExpress.XtraEditors.LabelControl labelControl4;
		private DevExpress.XtraEditors.LabelControl labelControl15;
		private DevExpress.XtraEditors.GridLookUpEdit theResidentStatus;
		private DevExpress.XtraGrid.Views.Grid.GridView theViewOfResidentStatus;
		private DevExpress.XtraGrid.Columns.GridColumn theColOfResidentStatus_Key;
		private DevExpress.XtraGrid.Columns.GridColumn theColOfResidentStatus_Value;
		private DevExpress.XtraEditors.LabelControl labelControl14;
		private DevExpress.XtraEditors.SearchLookUpEdit theCitizenship;
		private DevExpress.XtraGrid.Views.Grid.GridView theViewOfCitizenship;
		private DevExpress.XtraGrid.Columns.GridColumn theColOfCitizenship_Id;
		private DevExpress.XtraGrid.Columns.GridColumn theColOfCitizenship_ShortName;
		private DrasaVex.Client.Main.Pfr.SDCore.SDDateEdit theBirthDate;
		private DevExpress.XtraEditors.LabelControl labelControl8;
		private DrasaVex.Client.Main.Pfr.SDCore.SDTextEdit theInn;
		private DevExpress.XtraEditors.LabelControl labelControl6;
		private DrasaVex.Client.Main.Pfr.SDCore.SDTextEdit thePatronymic;
		private DrasaVex.Client.Main.Pfr.SDCore.SDTextEdit theName;
		private DrasaVex.Client.Main.Pfr.SDCore.SDTextEdit theSurname;
		private DevExpress.XtraEditors.LabelControl labelControl5;
		private DrasaVex.Client.Main.Pfr.SDCore.SDSnilsEdit theSnils;
		private DevExpress.XtraEditors.LabelControl labelControl7;
		private DevExpress.XtraEditors.CheckEdit theNewFromBox;
		private DevExpress.XtraEditors.CheckEdit theNewFromFileList;
		private DevExpress.XtraEditors.SimpleButton theSelectAnotherDictPerson;
		private DevExpress.XtraEditors.GroupControl groupControl3;
		private DevExpress.XtraEditors.MemoEdit theMessages;
		private System.Windows.Forms.BindingSource theBoxBS;
		private DevExpress.XtraEditors.SimpleButton theLinkThis;
	}
}
