namespace DrasaVex.Client.Desktop.Warrant
{
	partial class WarrantDetailForm
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		private DevExpress.XtraTab.XtraTabControl xtcWitness;
		private DevExpress.XtraTab.XtraTabPage xtraTabPage1;
		private DevExpress.XtraTab.XtraTabPage tabPageFace;
		private DevExpress.XtraEditors.PanelControl panelControl1;
		private DevExpress.XtraEditors.CheckEdit checkInTaxman;
		private DevExpress.XtraEditors.CheckEdit checkInBranch;
		private DevExpress.XtraEditors.CheckEdit checkDefaultName;
		private DevExpress.XtraEditors.TextEdit teDefaultName;
		private DevExpress.XtraEditors.DateEdit deEnd;
		private DevExpress.XtraEditors.DateEdit deBegin;
		private DevExpress.XtraEditors.TextEdit teNumber;
		private DevExpress.XtraEditors.TextEdit teSerial;
		private DevExpress.XtraEditors.LabelControl labelControl4;
		private DevExpress.XtraEditors.LabelControl labelControl3;
		private DevExpress.XtraEditors.LabelControl labelControl2;
		private DevExpress.XtraEditors.LabelControl labelControl1;
		private DevExpress.XtraTab.XtraTabPage xtpPrincipal;
		private DevExpress.XtraTab.XtraTabPage xtpEnvoy;
		private DevExpress.XtraTab.XtraTabPage xtpBoba;
		private DevExpress.XtraTab.XtraTabPage xtraTabPage6;
		private System.Windows.Forms.BindingSource warrantEditBindingSource;
		private DevExpress.XtraEditors.GroupControl groupControl2;
		private DevExpress.XtraGrid.GridControl gcCheckPermission;
		private DevExpress.XtraEditors.GroupControl groupControl3;
		private DevExpress.XtraEditors.LabelControl labelControl7;
		private DevExpress.XtraEditors.TextEdit teOkato;
		private DevExpress.XtraEditors.LabelControl labelControl6;
		private DevExpress.XtraEditors.TextEdit teKpp;
		private DevExpress.XtraEditors.LabelControl labelControl5;
		private DevExpress.XtraEditors.TextEdit teINN;
		private DevExpress.XtraEditors.GroupControl groupControl1;
		private DevExpress.XtraEditors.SimpleButton sbRemove;
		private DevExpress.XtraEditors.SimpleButton sbAdd;
		private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit1;
		private DevExpress.XtraGrid.Views.BandedGrid.BandedGridView bgvPermission;
		private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn colCode;
		private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn colName;
		public DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn clmnCheck;
		private System.Windows.Forms.BindingSource warrantTypeStripBinding;
		private DevExpress.XtraGrid.Views.BandedGrid.GridBand gridBand1;
		private DevExpress.XtraGrid.Views.BandedGrid.GridBand gridBand2;
		private System.Windows.Forms.BindingSource warrantPowerPlaceBinding;
		private DevExpress.XtraGrid.GridControl dcPerm;
		private DevExpress.XtraGrid.Views.Grid.GridView gvPerm;
		private DevExpress.XtraGrid.Columns.GridColumn colInn;
		private DevExpress.XtraGrid.Columns.GridColumn colKpp;
		private DevExpress.XtraGrid.Columns.GridColumn colOkato;
		private System.Windows.Forms.BindingSource warrantPowerPlaceEditListBindingSource1;
        private DevExpress.XtraGrid.Columns.GridColumn ColPermissionIndex;
		private DevExpress.XtraEditors.PanelControl panelControl2;
		private DevExpress.XtraEditors.SimpleButton btCancel;
		private DevExpress.XtraEditors.SimpleButton btOk;
		private DevExpress.XtraEditors.RadioGroup radioPrince;
		private DevExpress.XtraEditors.RadioGroup radioEnvoy;
		private DevExpress.XtraEditors.RadioGroup radioWitness;
		private DevExpress.XtraEditors.PanelControl panelWitness;
		private DevExpress.XtraEditors.PanelControl panelControl5;
		private DevExpress.XtraEditors.PanelControl panelControl6;
		private DevExpress.XtraEditors.GroupControl groupControl4;
		private DevExpress.XtraEditors.GroupControl groupControl5;
		private DevExpress.XtraEditors.GroupControl groupControl6;
		private DevExpress.XtraEditors.LabelControl labelControl8;
		private DevExpress.XtraEditors.TextEdit textEdit1;
		private DevExpress.XtraEditors.SimpleButton sbMCD;
		private DevExpress.XtraEditors.XtraScrollableControl panelPrince;
		private DevExpress.XtraEditors.XtraScrollableControl panelEnvoy;
		private DevExpress.XtraEditors.SimpleButton simpleButton1;
		private DevExpress.XtraTab.XtraTabPage xtraTabSFR;
		private DevExpress.XtraEditors.LabelControl labelControl9;
		private DevExpress.XtraEditors.TextEdit textEdit2;
		private DevExpress.XtraEditors.LabelControl labelControl11;
		private DevExpress.XtraEditors.LabelControl labelControl12;
		private DevExpress.XtraEditors.DateEdit dateEdit1;
		private DevExpress.XtraEditors.DateEdit dateEdit2;
		private DevExpress.XtraEditors.LabelControl labelControl10;
		private DevExpress.XtraEditors.TextEdit textEdit3;
		private DevExpress.XtraEditors.LabelControl labelControl13;
		private DevExpress.XtraEditors.CheckEdit checkEdit1;
		private DevExpress.XtraEditors.TextEdit textEdit4;
		private DevExpress.XtraEditors.SimpleButton simpleButton2;
		private DevExpress.XtraEditors.LabelControl labelControl14;
		private DevExpress.XtraEditors.ImageComboBoxEdit cbFormatVersion;

		/// <summary>
		/// Clean up any resources being used.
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
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DrasaVex.Client.Desktop.Warrant.WarrantDetailForm));
			this.xtcWitness = new DevExpress.XtraTab.XtraTabControl();
			this.xtraTabPage1 = new DevExpress.XtraTab.XtraTabPage();
			this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
			this.cbFormatVersion = new DevExpress.XtraEditors.ImageComboBoxEdit();
			this.warrantEditBindingSource = new System.Windows.Forms.BindingSource(this.components);
			this.labelControl14 = new DevExpress.XtraEditors.LabelControl();
			this.simpleButton2 = new DevExpress.XtraEditors.SimpleButton();
			this.simpleButton1 = new DevExpress.XtraEditors.SimpleButton();
			this.sbMCD = new DevExpress.XtraEditors.SimpleButton();
			this.labelControl8 = new DevExpress.XtraEditors.LabelControl();
			this.textEdit1 = new DevExpress.XtraEditors.TextEdit();
			this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
			this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
			this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
			this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
			this.checkInTaxman = new DevExpress.XtraEditors.CheckEdit();
			this.checkInBranch = new DevExpress.XtraEditors.CheckEdit();
			this.checkDefaultName = new DevExpress.XtraEditors.CheckEdit();
			this.teDefaultName = new DevExpress.XtraEditors.TextEdit();
			this.deEnd = new DevExpress.XtraEditors.DateEdit();
			this.deBegin = new DevExpress.XtraEditors.DateEdit();
			this.teNumber = new DevExpress.XtraEditors.TextEdit();
			this.teSerial = new DevExpress.XtraEditors.TextEdit();
			this.tabPageFace = new DevExpress.XtraTab.XtraTabPage();
			this.xtpPrincipal = new DevExpress.XtraTab.XtraTabPage();
			this.panelPrince = new DevExpress.XtraEditors.XtraScrollableControl();
			this.groupControl4 = new DevExpress.XtraEditors.GroupControl();
			this.radioPrince = new DevExpress.XtraEditors.RadioGroup();
			this.xtpEnvoy = new DevExpress.XtraTab.XtraTabPage();
			this.panelEnvoy = new DevExpress.XtraEditors.XtraScrollableControl();
			this.groupControl5 = new DevExpress.XtraEditors.GroupControl();
			this.radioEnvoy = new DevExpress.XtraEditors.RadioGroup();
			this.xtpBoba = new DevExpress.XtraTab.XtraTabPage();
			this.panelWitness = new DevExpress.XtraEditors.PanelControl();
			this.groupControl6 = new DevExpress.XtraEditors.GroupControl();
			this.radioWitness = new DevExpress.XtraEditors.RadioGroup();
			this.xtraTabPage6 = new DevExpress.XtraTab.XtraTabPage();
			this.groupControl2 = new DevExpress.XtraEditors.GroupControl();
			this.gcCheckPermission = new DevExpress.XtraGrid.GridControl();
			this.warrantTypeStripBinding = new System.Windows.Forms.BindingSource(this.components);
			this.bgvPermission = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridView();
			this.gridBand1 = new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
			this.clmnCheck = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
			this.colCode = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
			this.gridBand2 = new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
			this.colName = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
			this.repositoryItemCheckEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
			this.groupControl1 = new DevExpress.XtraEditors.GroupControl();
			this.dcPerm = new DevExpress.XtraGrid.GridControl();
			this.warrantPowerPlaceBinding = new System.Windows.Forms.BindingSource(this.components);
			this.gvPerm = new DevExpress.XtraGrid.Views.Grid.GridView();
			this.ColPermissionIndex = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colInn = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colKpp = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colOkato = new DevExpress.XtraGrid.Columns.GridColumn();
			this.sbRemove = new DevExpress.XtraEditors.SimpleButton();
			this.sbAdd = new DevExpress.XtraEditors.SimpleButton();
			this.panelControl6 = new DevExpress.XtraEditors.PanelControl();
			this.groupControl3 = new DevExpress.XtraEditors.GroupControl();
			this.labelControl7 = new DevExpress.XtraEditors.LabelControl();
			this.teOkato = new DevExpress.XtraEditors.TextEdit();
			this.labelControl6 = new DevExpress.XtraEditors.LabelControl();
			this.teKpp = new DevExpress.XtraEditors.TextEdit();
			this.labelControl5 = new DevExpress.XtraEditors.LabelControl();
			this.teINN = new DevExpress.XtraEditors.TextEdit();
			this.panelControl5 = new DevExpress.XtraEditors.PanelControl();
			this.xtraTabSFR = new DevExpress.XtraTab.XtraTabPage();
			this.labelControl13 = new DevExpress.XtraEditors.LabelControl();
			this.checkEdit1 = new DevExpress.XtraEditors.CheckEdit();
			this.textEdit4 = new DevExpress.XtraEditors.TextEdit();
			this.labelControl11 = new DevExpress.XtraEditors.LabelControl();
			this.labelControl12 = new DevExpress.XtraEditors.LabelControl();
			this.dateEdit1 = new DevExpress.XtraEditors.DateEdit();
			this.dateEdit2 = new DevExpress.XtraEditors.DateEdit();
			this.labelControl10 = new DevExpress.XtraEditors.LabelControl();
			this.textEdit3 = new DevExpress.XtraEditors.TextEdit();
			this.labelControl9 = new DevExpress.XtraEditors.LabelControl();
			this.textEdit2 = new DevExpress.XtraEditors.TextEdit();
			this.warrantPowerPlaceEditListBindingSource1 = new System.Windows.Forms.BindingSource(this.components);
			this.panelControl2 = new DevExpress.XtraEditors.PanelControl();
			this.btCancel = new DevExpress.XtraEditors.SimpleButton();
			this.btOk = new DevExpress.XtraEditors.SimpleButton();
			((System.ComponentModel.ISupportInitialize)(this.xtcWitness)).BeginInit();
			this.xtcWitness.SuspendLayout();
			this.xtraTabPage1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
			this.panelControl1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.cbFormatVersion.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.warrantEditBindingSource)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.textEdit1.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.checkInTaxman.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.checkInBranch.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.checkDefaultName.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.teDefaultName.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.deEnd.Properties.CalendarTimeProperties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.deEnd.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.deBegin.Properties.CalendarTimeProperties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.deBegin.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.teNumber.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.teSerial.Properties)).BeginInit();
			this.xtpPrincipal.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.groupControl4)).BeginInit();
			this.groupControl4.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.radioPrince.Properties)).BeginInit();
			this.xtpEnvoy.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.groupControl5)).BeginInit();
			this.groupControl5.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.radioEnvoy.Properties)).BeginInit();
			this.xtpBoba.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.panelWitness)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.groupControl6)).BeginInit();
			this.groupControl6.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.radioWitness.Properties)).BeginInit();
			this.xtraTabPage6.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.groupControl2)).BeginInit();
			this.groupControl2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.gcCheckPermission)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.warrantTypeStripBinding)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.bgvPermission)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.groupControl1)).BeginInit();
			this.groupControl1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.dcPerm)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.warrantPowerPlaceBinding)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gvPerm)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.panelControl6)).BeginInit();
			this.panelControl6.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.groupControl3)).BeginInit();
			this.groupControl3.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.teOkato.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.teKpp.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.teINN.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.panelControl5)).BeginInit();
			this.xtraTabSFR.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.checkEdit1.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.textEdit4.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dateEdit1.Properties.CalendarTimeProperties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dateEdit1.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dateEdit2.Properties.CalendarTimeProperties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dateEdit2.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.textEdit3.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.textEdit2.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.warrantPowerPlaceEditListBindingSource1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.panelControl2)).BeginInit();
			this.panelControl2.SuspendLayout();
			this.SuspendLayout();
			// 
			// xtcWitness
			// 
			this.xtcWitness.AppearancePage.Header.Options.UseTextOptions = true;
			this.xtcWitness.AppearancePage.Header.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
			this.xtcWitness.Dock = System.Windows.Forms.DockStyle.Fill;
			this.xtcWitness.HeaderAutoFill = DevExpress.Utils.DefaultBoolean.False;
			this.xtcWitness.HeaderOrientation = DevExpress.XtraTab.TabOrientation.Horizontal;
			this.xtcWitness.Location = new System.Drawing.Point(0, 0);
			this.xtcWitness.Margin = new System.Windows.Forms.Padding(4);
			this.xtcWitness.Name = "xtcWitness";
			this.xtcWitness.SelectedTabPage = this.xtraTabPage1;
			this.xtcWitness.Size = new System.Drawing.Size(1198, 1046);
			this.xtcWitness.TabIndex = 2;
			this.xtcWitness.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.xtraTabPage1,
            this.tabPageFace,
            this.xtpPrincipal,
            this.xtpEnvoy,
            this.xtpBoba,
            this.xtraTabPage6,
            this.xtraTabSFR});
			// 
			// xtraTabPage1
			// 
			this.xtraTabPage1.Controls.Add(this.panelControl1);
			this.xtraTabPage1.Margin = new System.Windows.Forms.Padding(4);
			this.xtraTabPage1.Name = "xtraTabPage1";
			this.xtraTabPage1.Size = new System.Drawing.Size(1188, 1004);
			this.xtraTabPage1.TabPageWidth = 50;
			this.xtraTabPage1.Text = "Общие сведения";
			// 
			// panelControl1
			// 
			this.panelControl1.Controls.Add(this.cbFormatVersion);
			this.panelControl1.Controls.Add(this.labelControl14);
			this.panelControl1.Controls.Add(this.simpleButton2);
			this.panelControl1.Controls.Add(this.simpleButton1);
			this.panelControl1.Controls.Add(this.sbMCD);
			this.panelControl1.Controls.Add(this.labelControl8);
			this.panelControl1.Controls.Add(this.textEdit1);
			this.panelControl1.Controls.Add(this.labelControl4);
			this.panelControl1.Controls.Add(this.labelControl3);
			this.panelControl1.Controls.Add(this.labelControl2);
			this.panelControl1.Controls.Add(this.labelControl1);
			this.panelControl1.Controls.Add(this.checkInTaxman);
			this.panelControl1.Controls.Add(this.checkInBranch);
			this.panelControl1.Controls.Add(this.checkDefaultName);
			this.panelControl1.Controls.Add(this.teDefaultName);
			this.panelControl1.Controls.Add(this.deEnd);
			this.panelControl1.Controls.Add(this.deBegin);
			this.panelControl1.Controls.Add(this.teNumber);
			this.panelControl1.Controls.Add(this.teSerial);
			this.panelControl1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelControl1.Location = new System.Drawing.Point(0, 0);
			this.panelControl1.Margin = new System.Windows.Forms.Padding(4);
			this.panelControl1.Name = "panelControl1";
			this.panelControl1.Size = new System.Drawing.Size(1188, 1004);
			this.panelControl1.TabIndex = 2;
			// 
			// cbFormatVersion
			// 
			this.cbFormatVersion.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.warrantEditBindingSource, "FormatVersion", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			this.cbFormatVersion.Location = new System.Drawing.Point(340, 20);
			this.cbFormatVersion.Name = "cbFormatVersion";
			this.cbFormatVersion.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.cbFormatVersion.Size = new System.Drawing.Size(522, 26);
			this.cbFormatVersion.TabIndex = 26;
			this.cbFormatVersion.FormatEditValue += new DevExpress.XtraEditors.Controls.ConvertEditValueEventHandler(this.cbFormatVersion_FormatEditValue);
			// 
			// warrantEditBindingSource
			// 
			this.warrantEditBindingSource.DataSource = typeof(DrasaVex.Domain.Warrant.Edit.WarrantEdit);
			// 
			// labelControl14
			// 
			this.labelControl14.Location = new System.Drawing.Point(164, 25);
			this.labelControl14.Margin = new System.Windows.Forms.Padding(4);
			this.labelControl14.Name = "labelControl14";
			this.labelControl14.Size = new System.Drawing.Size(163, 19);
			this.labelControl14.TabIndex = 23;
			this.labelControl14.Text = "Формат доверенности";
			// 
			// simpleButton2
			// 
			this.simpleButton2.Location = new System.Drawing.Point(906, 357);
			this.simpleButton2.Margin = new System.Windows.Forms.Padding(4);
			this.simpleButton2.Name = "simpleButton2";
			this.simpleButton2.Size = new System.Drawing.Size(266, 34);
			this.simpleButton2.TabIndex = 22;
			this.simpleButton2.Text = "Импортировать из файла";
			this.simpleButton2.Click += new System.EventHandler(this.simpleButton2_Click);
			// 
			// simpleButton1
			// 
			this.simpleButton1.Location = new System.Drawing.Point(906, 419);
			this.simpleButton1.Margin = new System.Windows.Forms.Padding(4);
			this.simpleButton1.Name = "simpleButton1";
			this.simpleButton1.Size = new System.Drawing.Size(266, 34);
			this.simpleButton1.TabIndex = 21;
			this.simpleButton1.Text = "Проверить статус МЧД";
			this.simpleButton1.Click += new System.EventHandler(this.simpleButton1_Click);
			// 
			// sbMCD
			// 
			this.sbMCD.Location = new System.Drawing.Point(906, 476);
			this.sbMCD.Margin = new System.Windows.Forms.Padding(4);
			this.sbMCD.Name = "sbMCD";
			this.sbMCD.Size = new System.Drawing.Size(266, 34);
			this.sbMCD.TabIndex = 19;
			this.sbMCD.Text = "Проверить наличие МЧД в ЦПРР";
			this.sbMCD.Click += new System.EventHandler(this.sbMCD_Click);
			// 
			// labelControl8
			// 
			this.labelControl8.Appearance.Options.UseTextOptions = true;
			this.labelControl8.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
			this.labelControl8.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
			this.labelControl8.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
			this.labelControl8.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
			this.labelControl8.Location = new System.Drawing.Point(8, 412);
			this.labelControl8.Margin = new System.Windows.Forms.Padding(4);
			this.labelControl8.Name = "labelControl8";
			this.labelControl8.Size = new System.Drawing.Size(324, 42);
			this.labelControl8.TabIndex = 17;
			this.labelControl8.Text = "GUID доверенности, совершенной в форме электронного документа";
			// 
			// textEdit1
			// 
			this.textEdit1.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.warrantEditBindingSource, "WarrantGuid", true));
			this.textEdit1.Location = new System.Drawing.Point(340, 419);
			this.textEdit1.Margin = new System.Windows.Forms.Padding(4);
			this.textEdit1.Name = "textEdit1";
			this.textEdit1.Properties.Mask.AutoComplete = DevExpress.XtraEditors.Mask.AutoCompleteType.Strong;
			this.textEdit1.Properties.Mask.EditMask = "^$|[0-9A-Fa-f]{8}-([0-9A-Fa-f]{4}-){3}[0-9A-Fa-f]{12}";
			this.textEdit1.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.RegEx;
			this.textEdit1.Properties.Mask.UseMaskAsDisplayFormat = true;
			this.textEdit1.Properties.MaxLength = 250;
			this.textEdit1.Size = new System.Drawing.Size(522, 26);
			this.textEdit1.TabIndex = 16;
			// 
			// labelControl4
			// 
			this.labelControl4.Appearance.Options.UseTextOptions = true;
			this.labelControl4.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
			this.labelControl4.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
			this.labelControl4.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
			this.labelControl4.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
			this.labelControl4.Location = new System.Drawing.Point(94, 297);
			this.labelControl4.Margin = new System.Windows.Forms.Padding(4);
			this.labelControl4.Name = "labelControl4";
			this.labelControl4.Size = new System.Drawing.Size(236, 80);
			this.labelControl4.TabIndex = 15;
			this.labelControl4.Text = "Наименование доверенности (для показа на экране)";
			// 
			// labelControl3
			// 
			this.labelControl3.Location = new System.Drawing.Point(18, 140);
			this.labelControl3.Margin = new System.Windows.Forms.Padding(4);
			this.labelControl3.Name = "labelControl3";
			this.labelControl3.Size = new System.Drawing.Size(296, 19);
			this.labelControl3.TabIndex = 14;
			this.labelControl3.Text = "Дата окончания действия доверенности";
			// 
			// labelControl2
			// 
			this.labelControl2.Location = new System.Drawing.Point(180, 102);
			this.labelControl2.Margin = new System.Windows.Forms.Padding(4);
			this.labelControl2.Name = "labelControl2";
			this.labelControl2.Size = new System.Drawing.Size(142, 19);
			this.labelControl2.TabIndex = 13;
			this.labelControl2.Text = "Дата доверенности";
			// 
			// labelControl1
			// 
			this.labelControl1.Location = new System.Drawing.Point(110, 64);
			this.labelControl1.Margin = new System.Windows.Forms.Padding(4);
			this.labelControl1.Name = "labelControl1";
			this.labelControl1.Size = new System.Drawing.Size(215, 19);
			this.labelControl1.TabIndex = 12;
			this.labelControl1.Text = "Серия и номер доверенности";
			// 
			// checkInTaxman
			// 
			this.checkInTaxman.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.warrantEditBindingSource, "SmartKppSusbst", true));
			this.checkInTaxman.Location = new System.Drawing.Point(340, 243);
			this.checkInTaxman.Margin = new System.Windows.Forms.Padding(4);
			this.checkInTaxman.Name = "checkInTaxman";
			this.checkInTaxman.Properties.Appearance.Options.UseTextOptions = true;
			this.checkInTaxman.Properties.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
			this.checkInTaxman.Properties.AppearanceDisabled.Options.UseTextOptions = true;
			this.checkInTaxman.Properties.AppearanceDisabled.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
			this.checkInTaxman.Properties.AppearanceFocused.Options.UseTextOptions = true;
			this.checkInTaxman.Properties.AppearanceFocused.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
			this.checkInTaxman.Properties.Caption = "Автоматически изменять коды ИФНС в файле ИСОП, если  отчетность отправляется в ра" +
    "зличные ИФНС";
			this.checkInTaxman.Size = new System.Drawing.Size(522, 42);
			this.checkInTaxman.TabIndex = 5;
			this.checkInTaxman.Visible = false;
			// 
			// checkInBranch
			// 
			this.checkInBranch.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.warrantEditBindingSource, "SmartBranchData", true));
			this.checkInBranch.Location = new System.Drawing.Point(340, 172);
			this.checkInBranch.Margin = new System.Windows.Forms.Padding(4);
			this.checkInBranch.Name = "checkInBranch";
			this.checkInBranch.Properties.Appearance.Options.UseTextOptions = true;
			this.checkInBranch.Properties.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
			this.checkInBranch.Properties.AppearanceDisabled.Options.UseTextOptions = true;
			this.checkInBranch.Properties.AppearanceDisabled.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
			this.checkInBranch.Properties.AppearanceFocused.Options.UseTextOptions = true;
			this.checkInBranch.Properties.AppearanceFocused.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
			this.checkInBranch.Properties.Caption = "Автоматически изменять коды ИФНС в файле ИСОП, если  отчетность отправляется за о" +
    "собленное подразделение";
			this.checkInBranch.Size = new System.Drawing.Size(522, 42);
			this.checkInBranch.TabIndex = 4;
			this.checkInBranch.Visible = false;
			// 
			// checkDefaultName
			// 
			this.checkDefaultName.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.warrantEditBindingSource, "AutoCaption", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			this.checkDefaultName.EditValue = true;
			this.checkDefaultName.Location = new System.Drawing.Point(340, 365);
			this.checkDefaultName.Margin = new System.Windows.Forms.Padding(4);
			this.checkDefaultName.Name = "checkDefaultName";
			this.checkDefaultName.Properties.Caption = "Формировать название автоматически";
			this.checkDefaultName.Size = new System.Drawing.Size(506, 23);
			this.checkDefaultName.TabIndex = 7;
			this.checkDefaultName.CheckedChanged += new System.EventHandler(this.checkDefaultName_CheckedChanged);
			// 
			// teDefaultName
			// 
			this.teDefaultName.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.warrantEditBindingSource, "Caption", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			this.teDefaultName.Enabled = false;
			this.teDefaultName.Location = new System.Drawing.Point(340, 327);
			this.teDefaultName.Margin = new System.Windows.Forms.Padding(4);
			this.teDefaultName.Name = "teDefaultName";
			this.teDefaultName.Properties.MaxLength = 250;
			this.teDefaultName.Size = new System.Drawing.Size(522, 26);
			this.teDefaultName.TabIndex = 6;
			// 
			// deEnd
			// 
			this.deEnd.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.warrantEditBindingSource, "EndDate", true));
			this.deEnd.EditValue = null;
			this.deEnd.Location = new System.Drawing.Point(340, 136);
			this.deEnd.Margin = new System.Windows.Forms.Padding(4);
			this.deEnd.Name = "deEnd";
			this.deEnd.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.deEnd.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.deEnd.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.DateTimeAdvancingCaret;
			this.deEnd.Properties.ShowToday = false;
			this.deEnd.Size = new System.Drawing.Size(120, 26);
			this.deEnd.TabIndex = 3;
			// 
			// deBegin
			// 
			this.deBegin.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.warrantEditBindingSource, "BeginDate", true));
			this.deBegin.EditValue = null;
			this.deBegin.Location = new System.Drawing.Point(340, 98);
			this.deBegin.Margin = new System.Windows.Forms.Padding(4);
			this.deBegin.Name = "deBegin";
			this.deBegin.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
			this.deBegin.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.deBegin.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.deBegin.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.DateTimeAdvancingCaret;
			this.deBegin.Properties.ShowToday = false;
			this.deBegin.Size = new System.Drawing.Size(120, 26);
			this.deBegin.TabIndex = 2;
			// 
			// teNumber
			// 
			this.teNumber.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.warrantEditBindingSource, "WarrantyNumber", true));
			this.teNumber.Location = new System.Drawing.Point(470, 60);
			this.teNumber.Margin = new System.Windows.Forms.Padding(4);
			this.teNumber.Name = "teNumber";
			this.teNumber.Properties.MaxLength = 100;
			this.teNumber.Size = new System.Drawing.Size(393, 26);
			this.teNumber.TabIndex = 1;
			// 
			// teSerial
			// 
			this.teSerial.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.warrantEditBindingSource, "WarrantSeries", true));
			this.teSerial.Location = new System.Drawing.Point(340, 60);
			this.teSerial.Margin = new System.Windows.Forms.Padding(4);
			this.teSerial.Name = "teSerial";
			this.teSerial.Properties.MaxLength = 100;
			this.teSerial.Size = new System.Drawing.Size(120, 26);
			this.teSerial.TabIndex = 0;
			// 
			// tabPageFace
			// 
			this.tabPageFace.Margin = new System.Windows.Forms.Padding(4);
			this.tabPageFace.Name = "tabPageFace";
			this.tabPageFace.Size = new System.Drawing.Size(1188, 1004);
			this.tabPageFace.Text = "Представляемое лицо";
			// 
			// xtpPrincipal
			// 
			this.xtpPrincipal.Controls.Add(this.panelPrince);
			this.xtpPrincipal.Controls.Add(this.groupControl4);
			this.xtpPrincipal.Margin = new System.Windows.Forms.Padding(4);
			this.xtpPrincipal.Name = "xtpPrincipal";
			this.xtpPrincipal.Size = new System.Drawing.Size(1188, 1004);
			this.xtpPrincipal.Text = "Доверитель";
			// 
			// panelPrince
			// 
			this.panelPrince.AllowTouchScroll = true;
			this.panelPrince.AutoScrollMinSize = new System.Drawing.Size(775, 600);
			this.panelPrince.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelPrince.Location = new System.Drawing.Point(0, 108);
			this.panelPrince.Margin = new System.Windows.Forms.Padding(4, 1, 4, 1);
			this.panelPrince.Name = "panelPrince";
			this.panelPrince.Size = new System.Drawing.Size(1188, 896);
			this.panelPrince.TabIndex = 12;
			// 
			// groupControl4
			// 
			this.groupControl4.Controls.Add(this.radioPrince);
			this.groupControl4.Dock = System.Windows.Forms.DockStyle.Top;
			this.groupControl4.Location = new System.Drawing.Point(0, 0);
			this.groupControl4.Margin = new System.Windows.Forms.Padding(4);
			this.groupControl4.Name = "groupControl4";
			this.groupControl4.Size = new System.Drawing.Size(1188, 108);
			this.groupControl4.TabIndex = 11;
			this.groupControl4.Text = "Доверитель";
			// 
			// radioPrince
			// 
			this.radioPrince.Dock = System.Windows.Forms.DockStyle.Fill;
			this.radioPrince.EditValue = ((short)(1));
			this.radioPrince.Location = new System.Drawing.Point(3, 30);
			this.radioPrince.Margin = new System.Windows.Forms.Padding(4);
			this.radioPrince.Name = "radioPrince";
			this.radioPrince.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
			this.radioPrince.Properties.Appearance.Options.UseBackColor = true;
			this.radioPrince.Properties.Appearance.Options.UseTextOptions = true;
			this.radioPrince.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
			this.radioPrince.Properties.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
			this.radioPrince.Properties.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
			this.radioPrince.Properties.Columns = 3;
			this.radioPrince.Properties.GlyphAlignment = DevExpress.Utils.HorzAlignment.Default;
			this.radioPrince.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem((short)(1), "Представляемое лицо"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem((short)(2), "Законный представитель - Юр. лицо"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem((short)(3), "Законный представитель - Физ. лицо"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem((short)(4), "Уполномоченный представитель - Юр. лицо"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem((short)(5), "Уполномоченный представитель - Физ. лицо")});
			this.radioPrince.Properties.ItemsLayout = DevExpress.XtraEditors.RadioGroupItemsLayout.Flow;
			this.radioPrince.Size = new System.Drawing.Size(1182, 75);
			this.radioPrince.TabIndex = 9;
			this.radioPrince.EditValueChanged += new System.EventHandler(this.radioPrince_SelectedIndexChanged);
			// 
			// xtpEnvoy
			// 
			this.xtpEnvoy.Appearance.Header.Options.UseTextOptions = true;
			this.xtpEnvoy.Appearance.Header.TextOptions.Trimming = DevExpress.Utils.Trimming.Word;
			this.xtpEnvoy.Appearance.Header.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
			this.xtpEnvoy.Appearance.PageClient.Options.UseTextOptions = true;
			this.xtpEnvoy.Appearance.PageClient.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
			this.xtpEnvoy.Appearance.PageClient.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
			this.xtpEnvoy.Controls.Add(this.panelEnvoy);
			this.xtpEnvoy.Controls.Add(this.groupControl5);
			this.xtpEnvoy.Cursor = System.Windows.Forms.Cursors.Default;
			this.xtpEnvoy.Margin = new System.Windows.Forms.Padding(4);
			this.xtpEnvoy.Name = "xtpEnvoy";
			this.xtpEnvoy.Size = new System.Drawing.Size(1188, 1004);
			this.xtpEnvoy.Text = "Уполномоченный представитель";
			// 
			// panelEnvoy
			// 
			this.panelEnvoy.AutoScrollMinSize = new System.Drawing.Size(775, 625);
			this.panelEnvoy.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelEnvoy.Location = new System.Drawing.Point(0, 91);
			this.panelEnvoy.Margin = new System.Windows.Forms.Padding(4, 1, 4, 1);
			this.panelEnvoy.Name = "panelEnvoy";
			this.panelEnvoy.Size = new System.Drawing.Size(1188, 913);
			this.panelEnvoy.TabIndex = 12;
			// 
			// groupControl5
			// 
			this.groupControl5.Controls.Add(this.radioEnvoy);
			this.groupControl5.Dock = System.Windows.Forms.DockStyle.Top;
			this.groupControl5.Location = new System.Drawing.Point(0, 0);
			this.groupControl5.Margin = new System.Windows.Forms.Padding(4);
			this.groupControl5.Name = "groupControl5";
			this.groupControl5.Size = new System.Drawing.Size(1188, 91);
			this.groupControl5.TabIndex = 11;
			this.groupControl5.Text = "Уполномоченный представитель";
			// 
			// radioEnvoy
			// 
			this.radioEnvoy.Dock = System.Windows.Forms.DockStyle.Fill;
			this.radioEnvoy.EditValue = ((short)(-1));
			this.radioEnvoy.Location = new System.Drawing.Point(3, 30);
			this.radioEnvoy.Margin = new System.Windows.Forms.Padding(4);
			this.radioEnvoy.Name = "radioEnvoy";
			this.radioEnvoy.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
			this.radioEnvoy.Properties.Appearance.Options.UseBackColor = true;
			this.radioEnvoy.Properties.Appearance.Options.UseTextOptions = true;
			this.radioEnvoy.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
			this.radioEnvoy.Properties.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
			this.radioEnvoy.Properties.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
			this.radioEnvoy.Properties.Columns = 3;
			this.radioEnvoy.Properties.GlyphAlignment = DevExpress.Utils.HorzAlignment.Default;
			this.radioEnvoy.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem((short)(1), "Должностное лицо"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem((short)(2), "Уполномоченный представитель - ФЛ сторонней организации"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem((short)(3), "Уполномоченный представитель - ИП")});
			this.radioEnvoy.Properties.ItemsLayout = DevExpress.XtraEditors.RadioGroupItemsLayout.Flow;
			this.radioEnvoy.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.radioEnvoy.Size = new System.Drawing.Size(1182, 58);
			this.radioEnvoy.TabIndex = 9;
			this.radioEnvoy.EditValueChanged += new System.EventHandler(this.radioEnvoy_SelectedIndexChanged);
			// 
			// xtpBoba
			// 
			this.xtpBoba.Controls.Add(this.panelWitness);
			this.xtpBoba.Controls.Add(this.groupControl6);
			this.xtpBoba.Margin = new System.Windows.Forms.Padding(4);
			this.xtpBoba.Name = "xtpBoba";
			this.xtpBoba.Size = new System.Drawing.Size(1188, 1004);
			this.xtpBoba.Text = "Удостоверитель";
			// 
			// panelWitness
			// 
			this.panelWitness.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelWitness.Location = new System.Drawing.Point(0, 88);
			this.panelWitness.Margin = new System.Windows.Forms.Padding(4);
			this.panelWitness.Name = "panelWitness";
			this.panelWitness.Size = new System.Drawing.Size(1188, 916);
			this.panelWitness.TabIndex = 10;
			// 
			// groupControl6
			// 
			this.groupControl6.Controls.Add(this.radioWitness);
			this.groupControl6.Dock = System.Windows.Forms.DockStyle.Top;
			this.groupControl6.Location = new System.Drawing.Point(0, 0);
			this.groupControl6.Margin = new System.Windows.Forms.Padding(4);
			this.groupControl6.Name = "groupControl6";
			this.groupControl6.Size = new System.Drawing.Size(1188, 88);
			this.groupControl6.TabIndex = 11;
			this.groupControl6.Text = "Удостоверитель";
			// 
			// radioWitness
			// 
			this.radioWitness.Dock = System.Windows.Forms.DockStyle.Fill;
			this.radioWitness.EditValue = ((short)(0));
			this.radioWitness.Location = new System.Drawing.Point(3, 30);
			this.radioWitness.Margin = new System.Windows.Forms.Padding(4);
			this.radioWitness.Name = "radioWitness";
			this.radioWitness.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
			this.radioWitness.Properties.Appearance.Options.UseBackColor = true;
			this.radioWitness.Properties.Appearance.Options.UseTextOptions = true;
			this.radioWitness.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
			this.radioWitness.Properties.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
			this.radioWitness.Properties.Columns = 3;
			this.radioWitness.Properties.GlyphAlignment = DevExpress.Utils.HorzAlignment.Default;
			this.radioWitness.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem((short)(1), "Отсутствует"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem((short)(2), "Юридическое лицо"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem((short)(3), "Физическое лицо")});
			this.radioWitness.Properties.ItemsLayout = DevExpress.XtraEditors.RadioGroupItemsLayout.Flow;
			this.radioWitness.Size = new System.Drawing.Size(1182, 55);
			this.radioWitness.TabIndex = 9;
			this.radioWitness.EditValueChanged += new System.EventHandler(this.radioWitness_SelectedIndexChanged);
			// 
			// xtraTabPage6
			// 
			this.xtraTabPage6.Controls.Add(this.groupControl2);
			this.xtraTabPage6.Controls.Add(this.groupControl1);
			this.xtraTabPage6.Controls.Add(this.panelControl6);
			this.xtraTabPage6.Controls.Add(this.panelControl5);
			this.xtraTabPage6.Margin = new System.Windows.Forms.Padding(4);
			this.xtraTabPage6.Name = "xtraTabPage6";
			this.xtraTabPage6.Size = new System.Drawing.Size(1188, 1004);
			this.xtraTabPage6.Text = "Полномочия";
			// 
			// groupControl2
			// 
			this.groupControl2.Controls.Add(this.gcCheckPermission);
			this.groupControl2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.groupControl2.Location = new System.Drawing.Point(0, 266);
			this.groupControl2.Margin = new System.Windows.Forms.Padding(4);
			this.groupControl2.Name = "groupControl2";
			this.groupControl2.Size = new System.Drawing.Size(1188, 650);
			this.groupControl2.TabIndex = 2;
			this.groupControl2.Text = "Выбранные сведения о полномочиях";
			// 
			// gcCheckPermission
			// 
			this.gcCheckPermission.DataSource = this.warrantTypeStripBinding;
			this.gcCheckPermission.Dock = System.Windows.Forms.DockStyle.Fill;
			this.gcCheckPermission.EmbeddedNavigator.Margin = new System.Windows.Forms.Padding(4);
			this.gcCheckPermission.Location = new System.Drawing.Point(3, 30);
			this.gcCheckPermission.MainView = this.bgvPermission;
			this.gcCheckPermission.Margin = new System.Windows.Forms.Padding(4);
			this.gcCheckPermission.Name = "gcCheckPermission";
			this.gcCheckPermission.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemCheckEdit1});
			this.gcCheckPermission.Size = new System.Drawing.Size(1182, 617);
			this.gcCheckPermission.TabIndex = 5;
			this.gcCheckPermission.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.bgvPermission});
			// 
			// bgvPermission
			// 
			this.bgvPermission.Bands.AddRange(new DevExpress.XtraGrid.Views.BandedGrid.GridBand[] {
            this.gridBand1,
            this.gridBand2});
			this.bgvPermission.Columns.AddRange(new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn[] {
            this.clmnCheck,
            this.colCode,
            this.colName});
			this.bgvPermission.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
			this.bgvPermission.GridControl = this.gcCheckPermission;
			this.bgvPermission.Name = "bgvPermission";
			this.bgvPermission.OptionsCustomization.AllowBandMoving = false;
			this.bgvPermission.OptionsCustomization.AllowBandResizing = false;
			this.bgvPermission.OptionsCustomization.AllowColumnMoving = false;
			this.bgvPermission.OptionsCustomization.AllowColumnResizing = false;
			this.bgvPermission.OptionsCustomization.AllowFilter = false;
			this.bgvPermission.OptionsCustomization.AllowGroup = false;
			this.bgvPermission.OptionsCustomization.AllowQuickHideColumns = false;
			this.bgvPermission.OptionsCustomization.AllowSort = false;
			this.bgvPermission.OptionsCustomization.ShowBandsInCustomizationForm = false;
			this.bgvPermission.OptionsMenu.EnableColumnMenu = false;
			this.bgvPermission.OptionsMenu.EnableFooterMenu = false;
			this.bgvPermission.OptionsMenu.EnableGroupPanelMenu = false;
			this.bgvPermission.OptionsMenu.ShowAutoFilterRowItem = false;
			this.bgvPermission.OptionsView.ShowColumnHeaders = false;
			this.bgvPermission.OptionsView.ShowGroupPanel = false;
			this.bgvPermission.OptionsView.ShowIndicator = false;
			this.bgvPermission.OptionsView.ShowVerticalLines = DevExpress.Utils.DefaultBoolean.False;
			this.bgvPermission.CellValueChanging += new DevExpress.XtraGrid.Views.Base.CellValueChangedEventHandler(this.bgvPermission_CellValueChanging);
			// 
			// gridBand1
			// 
			this.gridBand1.Caption = "Код";
			this.gridBand1.Columns.Add(this.clmnCheck);
			this.gridBand1.Columns.Add(this.colCode);
			this.gridBand1.Name = "gridBand1";
			this.gridBand1.VisibleIndex = 0;
			this.gridBand1.Width = 56;
			// 
			// clmnCheck
			// 
			this.clmnCheck.FieldName = "IsUse";
			this.clmnCheck.Name = "clmnCheck";
			this.clmnCheck.Visible = true;
			this.clmnCheck.Width = 25;
			// 
			// colCode
			// 
			this.colCode.FieldName = "Code";
			this.colCode.Name = "colCode";
			this.colCode.OptionsColumn.AllowEdit = false;
			this.colCode.OptionsColumn.ReadOnly = true;
			this.colCode.OptionsColumn.ShowCaption = false;
			this.colCode.Visible = true;
			this.colCode.Width = 31;
			// 
			// gridBand2
			// 
			this.gridBand2.Caption = "Наименование";
			this.gridBand2.Columns.Add(this.colName);
			this.gridBand2.Name = "gridBand2";
			this.gridBand2.VisibleIndex = 1;
			this.gridBand2.Width = 677;
			// 
			// colName
			// 
			this.colName.Caption = "Наименование";
			this.colName.FieldName = "Name";
			this.colName.Name = "colName";
			this.colName.OptionsColumn.AllowEdit = false;
			this.colName.OptionsColumn.ReadOnly = true;
			this.colName.Visible = true;
			this.colName.Width = 677;
			// 
			// repositoryItemCheckEdit1
			// 
			this.repositoryItemCheckEdit1.AutoHeight = false;
			this.repositoryItemCheckEdit1.Name = "repositoryItemCheckEdit1";
			// 
			// groupControl1
			// 
			this.groupControl1.Controls.Add(this.dcPerm);
			this.groupControl1.Controls.Add(this.sbRemove);
			this.groupControl1.Controls.Add(this.sbAdd);
			this.groupControl1.Dock = System.Windows.Forms.DockStyle.Top;
			this.groupControl1.Location = new System.Drawing.Point(0, 0);
			this.groupControl1.Margin = new System.Windows.Forms.Padding(4);
			this.groupControl1.Name = "groupControl1";
			this.groupControl1.Size = new System.Drawing.Size(1188, 266);
			this.groupControl1.TabIndex = 1;
			this.groupControl1.Text = "Список сведений о полномочиях";
			// 
			// dcPerm
			// 
			this.dcPerm.DataSource = this.warrantPowerPlaceBinding;
			this.dcPerm.Dock = System.Windows.Forms.DockStyle.Top;
			this.dcPerm.EmbeddedNavigator.Margin = new System.Windows.Forms.Padding(4);
			this.dcPerm.Location = new System.Drawing.Point(3, 30);
			this.dcPerm.MainView = this.gvPerm;
			this.dcPerm.Margin = new System.Windows.Forms.Padding(4);
			this.dcPerm.Name = "dcPerm";
			this.dcPerm.Size = new System.Drawing.Size(1182, 172);
			this.dcPerm.TabIndex = 8;
			this.dcPerm.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvPerm});
			// 
			// gvPerm
			// 
			this.gvPerm.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.ColPermissionIndex,
            this.colInn,
            this.colKpp,
            this.colOkato});
			this.gvPerm.GridControl = this.dcPerm;
			this.gvPerm.Name = "gvPerm";
			this.gvPerm.OptionsBehavior.Editable = false;
			this.gvPerm.OptionsCustomization.AllowColumnMoving = false;
			this.gvPerm.OptionsCustomization.AllowFilter = false;
			this.gvPerm.OptionsCustomization.AllowGroup = false;
			this.gvPerm.OptionsCustomization.AllowQuickHideColumns = false;
			this.gvPerm.OptionsCustomization.AllowSort = false;
			this.gvPerm.OptionsEditForm.FormCaptionFormat = "Место осуществления полномочий";
			this.gvPerm.OptionsEditForm.PopupEditFormWidth = 650;
			this.gvPerm.OptionsFilter.AllowFilterEditor = false;
			this.gvPerm.OptionsFind.AllowFindPanel = false;
			this.gvPerm.OptionsMenu.EnableColumnMenu = false;
			this.gvPerm.OptionsMenu.EnableFooterMenu = false;
			this.gvPerm.OptionsMenu.EnableGroupPanelMenu = false;
			this.gvPerm.OptionsSelection.EnableAppearanceFocusedCell = false;
			this.gvPerm.OptionsView.ShowDetailButtons = false;
			this.gvPerm.OptionsView.ShowGroupExpandCollapseButtons = false;
			this.gvPerm.OptionsView.ShowGroupPanel = false;
			this.gvPerm.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.gvPerm_FocusedRowChanged);
			this.gvPerm.CustomUnboundColumnData += new DevExpress.XtraGrid.Views.Base.CustomColumnDataEventHandler(this.gvPerm_CustomUnboundColumnData);
			// 
			// ColPermissionIndex
			// 
			this.ColPermissionIndex.Caption = "Полномочия";
			this.ColPermissionIndex.FieldName = "ColPermissionIndex";
			this.ColPermissionIndex.Name = "ColPermissionIndex";
			this.ColPermissionIndex.OptionsEditForm.Visible = DevExpress.Utils.DefaultBoolean.False;
			this.ColPermissionIndex.UnboundType = DevExpress.Data.UnboundColumnType.Object;
			this.ColPermissionIndex.Visible = true;
			this.ColPermissionIndex.VisibleIndex = 0;
			// 
			// colInn
			// 
			this.colInn.Caption = "ИНН";
			this.colInn.FieldName = "Inn";
			this.colInn.Name = "colInn";
			this.colInn.Visible = true;
			this.colInn.VisibleIndex = 1;
			// 
			// colKpp
			// 
			this.colKpp.Caption = "КПП";
			this.colKpp.FieldName = "Kpp";
			this.colKpp.Name = "colKpp";
			this.colKpp.Visible = true;
			this.colKpp.VisibleIndex = 2;
			// 
			// colOkato
			// 
			this.colOkato.Caption = "ОКАТО";
			this.colOkato.FieldName = "Okato";
			this.colOkato.Name = "colOkato";
			this.colOkato.Visible = true;
			this.colOkato.VisibleIndex = 3;
			// 
			// sbRemove
			// 
			this.sbRemove.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.sbRemove.Location = new System.Drawing.Point(810, 210);
			this.sbRemove.Margin = new System.Windows.Forms.Padding(4);
			this.sbRemove.Name = "sbRemove";
			this.sbRemove.Size = new System.Drawing.Size(255, 34);
			this.sbRemove.TabIndex = 7;
			this.sbRemove.Text = "Удалить полномочие";
			this.sbRemove.Click += new System.EventHandler(this.sbRemove_Click);
			// 
			// sbAdd
			// 
			this.sbAdd.Location = new System.Drawing.Point(90, 210);
			this.sbAdd.Margin = new System.Windows.Forms.Padding(4);
			this.sbAdd.Name = "sbAdd";
			this.sbAdd.Size = new System.Drawing.Size(255, 34);
			this.sbAdd.TabIndex = 6;
			this.sbAdd.Text = "Добавить полномочие";
			this.sbAdd.Click += new System.EventHandler(this.sbAdd_Click);
			// 
			// panelControl6
			// 
			this.panelControl6.Controls.Add(this.groupControl3);
			this.panelControl6.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panelControl6.Location = new System.Drawing.Point(0, 916);
			this.panelControl6.Margin = new System.Windows.Forms.Padding(4);
			this.panelControl6.Name = "panelControl6";
			this.panelControl6.Size = new System.Drawing.Size(1188, 88);
			this.panelControl6.TabIndex = 4;
			// 
			// groupControl3
			// 
			this.groupControl3.AllowBorderColorBlending = true;
			this.groupControl3.Appearance.BackColor = System.Drawing.Color.White;
			this.groupControl3.Appearance.Options.UseBackColor = true;
			this.groupControl3.Controls.Add(this.labelControl7);
			this.groupControl3.Controls.Add(this.teOkato);
			this.groupControl3.Controls.Add(this.labelControl6);
			this.groupControl3.Controls.Add(this.teKpp);
			this.groupControl3.Controls.Add(this.labelControl5);
			this.groupControl3.Controls.Add(this.teINN);
			this.groupControl3.Dock = System.Windows.Forms.DockStyle.Fill;
			this.groupControl3.Location = new System.Drawing.Point(3, 3);
			this.groupControl3.Margin = new System.Windows.Forms.Padding(4);
			this.groupControl3.Name = "groupControl3";
			this.groupControl3.Size = new System.Drawing.Size(1182, 82);
			this.groupControl3.TabIndex = 0;
			this.groupControl3.Text = "Место осуществления полномочий";
			// 
			// labelControl7
			// 
			this.labelControl7.Location = new System.Drawing.Point(567, 37);
			this.labelControl7.Margin = new System.Windows.Forms.Padding(4);
			this.labelControl7.Name = "labelControl7";
			this.labelControl7.Size = new System.Drawing.Size(55, 19);
			this.labelControl7.TabIndex = 5;
			this.labelControl7.Text = "ОКАТО";
			// 
			// teOkato
			// 
			this.teOkato.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.warrantPowerPlaceBinding, "Okato", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			this.teOkato.Location = new System.Drawing.Point(630, 32);
			this.teOkato.Margin = new System.Windows.Forms.Padding(4);
			this.teOkato.Name = "teOkato";
			this.teOkato.Properties.Mask.EditMask = "(\\d{11}|\\d{8})";
			this.teOkato.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.RegEx;
			this.teOkato.Size = new System.Drawing.Size(210, 26);
			this.teOkato.TabIndex = 4;
			// 
			// labelControl6
			// 
			this.labelControl6.Location = new System.Drawing.Point(294, 37);
			this.labelControl6.Margin = new System.Windows.Forms.Padding(4);
			this.labelControl6.Name = "labelControl6";
			this.labelControl6.Size = new System.Drawing.Size(32, 19);
			this.labelControl6.TabIndex = 3;
			this.labelControl6.Text = "КПП";
			// 
			// teKpp
			// 
			this.teKpp.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.warrantPowerPlaceBinding, "Kpp", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			this.teKpp.Location = new System.Drawing.Point(334, 31);
			this.teKpp.Margin = new System.Windows.Forms.Padding(4);
			this.teKpp.Name = "teKpp";
			this.teKpp.Properties.Mask.EditMask = "[0-9]{4}[0-9A-Z]{2}[0-9]{3}";
			this.teKpp.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.RegEx;
			this.teKpp.Size = new System.Drawing.Size(210, 26);
			this.teKpp.TabIndex = 2;
			// 
			// labelControl5
			// 
			this.labelControl5.Location = new System.Drawing.Point(15, 37);
			this.labelControl5.Margin = new System.Windows.Forms.Padding(4);
			this.labelControl5.Name = "labelControl5";
			this.labelControl5.Size = new System.Drawing.Size(33, 19);
			this.labelControl5.TabIndex = 1;
			this.labelControl5.Text = "ИНН";
			// 
			// teINN
			// 
			this.teINN.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.warrantPowerPlaceBinding, "Inn", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			this.teINN.Location = new System.Drawing.Point(56, 34);
			this.teINN.Margin = new System.Windows.Forms.Padding(4);
			this.teINN.Name = "teINN";
			this.teINN.Properties.Mask.EditMask = "(\\d{10}|\\d{12})";
			this.teINN.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.RegEx;
			this.teINN.Size = new System.Drawing.Size(210, 26);
			this.teINN.TabIndex = 0;
			// 
			// panelControl5
			// 
			this.panelControl5.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelControl5.Location = new System.Drawing.Point(0, 0);
			this.panelControl5.Margin = new System.Windows.Forms.Padding(4);
			this.panelControl5.Name = "panelControl5";
			this.panelControl5.Size = new System.Drawing.Size(1188, 1004);
			this.panelControl5.TabIndex = 3;
			// 
			// xtraTabSFR
			// 
			this.xtraTabSFR.Controls.Add(this.labelControl13);
			this.xtraTabSFR.Controls.Add(this.checkEdit1);
			this.xtraTabSFR.Controls.Add(this.textEdit4);
			this.xtraTabSFR.Controls.Add(this.labelControl11);
			this.xtraTabSFR.Controls.Add(this.labelControl12);
			this.xtraTabSFR.Controls.Add(this.dateEdit1);
			this.xtraTabSFR.Controls.Add(this.dateEdit2);
			this.xtraTabSFR.Controls.Add(this.labelControl10);
			this.xtraTabSFR.Controls.Add(this.textEdit3);
			this.xtraTabSFR.Controls.Add(this.labelControl9);
			this.xtraTabSFR.Controls.Add(this.textEdit2);
			this.xtraTabSFR.Margin = new System.Windows.Forms.Padding(4);
			this.xtraTabSFR.Name = "xtraTabSFR";
			this.xtraTabSFR.PageVisible = false;
			this.xtraTabSFR.Size = new System.Drawing.Size(1188, 1004);
			this.xtraTabSFR.Text = "Общие";
			// 
			// labelControl13
			// 
			this.labelControl13.Appearance.Options.UseTextOptions = true;
			this.labelControl13.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
			this.labelControl13.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
			this.labelControl13.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
			this.labelControl13.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
			this.labelControl13.Location = new System.Drawing.Point(126, 189);
			this.labelControl13.Margin = new System.Windows.Forms.Padding(4);
			this.labelControl13.Name = "labelControl13";
			this.labelControl13.Size = new System.Drawing.Size(236, 80);
			this.labelControl13.TabIndex = 28;
			this.labelControl13.Text = "Наименование доверенности (для показа на экране)";
			// 
			// checkEdit1
			// 
			this.checkEdit1.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.warrantEditBindingSource, "AutoCaption", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			this.checkEdit1.EditValue = true;
			this.checkEdit1.Location = new System.Drawing.Point(374, 256);
			this.checkEdit1.Margin = new System.Windows.Forms.Padding(4);
			this.checkEdit1.Name = "checkEdit1";
			this.checkEdit1.Properties.Caption = "Формировать название автоматически";
			this.checkEdit1.Size = new System.Drawing.Size(506, 23);
			this.checkEdit1.TabIndex = 27;
			this.checkEdit1.CheckedChanged += new System.EventHandler(this.checkDefaultName_CheckedChanged);
			// 
			// textEdit4
			// 
			this.textEdit4.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.warrantEditBindingSource, "Caption", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			this.textEdit4.Enabled = false;
			this.textEdit4.Location = new System.Drawing.Point(374, 218);
			this.textEdit4.Margin = new System.Windows.Forms.Padding(4);
			this.textEdit4.Name = "textEdit4";
			this.textEdit4.Properties.MaxLength = 250;
			this.textEdit4.Size = new System.Drawing.Size(522, 26);
			this.textEdit4.TabIndex = 26;
			// 
			// labelControl11
			// 
			this.labelControl11.Location = new System.Drawing.Point(435, 162);
			this.labelControl11.Margin = new System.Windows.Forms.Padding(4);
			this.labelControl11.Name = "labelControl11";
			this.labelControl11.Size = new System.Drawing.Size(296, 19);
			this.labelControl11.TabIndex = 25;
			this.labelControl11.Text = "Дата окончания действия доверенности";
			// 
			// labelControl12
			// 
			this.labelControl12.Location = new System.Drawing.Point(63, 158);
			this.labelControl12.Margin = new System.Windows.Forms.Padding(4);
			this.labelControl12.Name = "labelControl12";
			this.labelControl12.Size = new System.Drawing.Size(142, 19);
			this.labelControl12.TabIndex = 24;
			this.labelControl12.Text = "Дата доверенности";
			// 
			// dateEdit1
			// 
			this.dateEdit1.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.warrantEditBindingSource, "EndDate", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			this.dateEdit1.EditValue = null;
			this.dateEdit1.Location = new System.Drawing.Point(766, 158);
			this.dateEdit1.Margin = new System.Windows.Forms.Padding(4);
			this.dateEdit1.Name = "dateEdit1";
			this.dateEdit1.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.dateEdit1.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.dateEdit1.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.DateTimeAdvancingCaret;
			this.dateEdit1.Properties.ShowToday = false;
			this.dateEdit1.Size = new System.Drawing.Size(120, 26);
			this.dateEdit1.TabIndex = 23;
			// 
			// dateEdit2
			// 
			this.dateEdit2.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.warrantEditBindingSource, "BeginDate", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			this.dateEdit2.EditValue = null;
			this.dateEdit2.Location = new System.Drawing.Point(236, 153);
			this.dateEdit2.Margin = new System.Windows.Forms.Padding(4);
			this.dateEdit2.Name = "dateEdit2";
			this.dateEdit2.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
			this.dateEdit2.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.dateEdit2.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.dateEdit2.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.DateTimeAdvancingCaret;
			this.dateEdit2.Properties.ShowToday = false;
			this.dateEdit2.Size = new System.Drawing.Size(120, 26);
			this.dateEdit2.TabIndex = 22;
			// 
			// labelControl10
			// 
			this.labelControl10.Location = new System.Drawing.Point(196, 115);
			this.labelControl10.Margin = new System.Windows.Forms.Padding(4);
			this.labelControl10.Name = "labelControl10";
			this.labelControl10.Size = new System.Drawing.Size(154, 19);
			this.labelControl10.TabIndex = 21;
			this.labelControl10.Text = "Номер доверенности";
			// 
			// textEdit3
			// 
			this.textEdit3.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.warrantEditBindingSource, "WarrantyNumber", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			this.textEdit3.Location = new System.Drawing.Point(374, 113);
			this.textEdit3.Margin = new System.Windows.Forms.Padding(4);
			this.textEdit3.Name = "textEdit3";
			this.textEdit3.Properties.MaxLength = 100;
			this.textEdit3.Size = new System.Drawing.Size(393, 26);
			this.textEdit3.TabIndex = 20;
			// 
			// labelControl9
			// 
			this.labelControl9.Appearance.Options.UseTextOptions = true;
			this.labelControl9.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
			this.labelControl9.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
			this.labelControl9.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
			this.labelControl9.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
			this.labelControl9.Location = new System.Drawing.Point(40, 50);
			this.labelControl9.Margin = new System.Windows.Forms.Padding(4);
			this.labelControl9.Name = "labelControl9";
			this.labelControl9.Size = new System.Drawing.Size(315, 42);
			this.labelControl9.TabIndex = 19;
			this.labelControl9.Text = "UUID доверенности, совершенной в форме электронного документа";
			// 
			// textEdit2
			// 
			this.textEdit2.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.warrantEditBindingSource, "WarrantGuid", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			this.textEdit2.Location = new System.Drawing.Point(374, 57);
			this.textEdit2.Margin = new System.Windows.Forms.Padding(4);
			this.textEdit2.Name = "textEdit2";
			this.textEdit2.Properties.Mask.AutoComplete = DevExpress.XtraEditors.Mask.AutoCompleteType.Strong;
			this.textEdit2.Properties.Mask.EditMask = "^$|[0-9A-Fa-f]{8}-([0-9A-Fa-f]{4}-){3}[0-9A-Fa-f]{12}";
			this.textEdit2.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.RegEx;
			this.textEdit2.Properties.Mask.UseMaskAsDisplayFormat = true;
			this.textEdit2.Properties.MaxLength = 250;
			this.textEdit2.Size = new System.Drawing.Size(513, 26);
			this.textEdit2.TabIndex = 18;
			// 
			// warrantPowerPlaceEditListBindingSource1
			// 
			this.warrantPowerPlaceEditListBindingSource1.DataSource = typeof(DrasaVex.Domain.Warrant.Edit.WarrantPowerPlaceEditList);
			// 
			// panelControl2
			// 
			this.panelControl2.CausesValidation = false;
			this.panelControl2.Controls.Add(this.btCancel);
			this.panelControl2.Controls.Add(this.btOk);
			this.panelControl2.Dock = System.Windows.Forms.DockStyle.Right;
			this.panelControl2.Location = new System.Drawing.Point(1198, 0);
			this.panelControl2.Margin = new System.Windows.Forms.Padding(4);
			this.panelControl2.Name = "panelControl2";
			this.panelControl2.Size = new System.Drawing.Size(176, 1046);
			this.panelControl2.TabIndex = 15;
			// 
			// btCancel
			// 
			this.btCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.btCancel.CausesValidation = false;
			this.btCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btCancel.Image = ((System.Drawing.Image)(resources.GetObject("btCancel.Image")));
			this.btCancel.Location = new System.Drawing.Point(18, 962);
			this.btCancel.Margin = new System.Windows.Forms.Padding(4);
			this.btCancel.Name = "btCancel";
			this.btCancel.Size = new System.Drawing.Size(140, 39);
			this.btCancel.TabIndex = 2;
			this.btCancel.Text = "Отмена";

			// 
			// btOk
			// 
			this.btOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.btOk.Image = ((System.Drawing.Image)(resources.GetObject("btOk.Image")));
			this.btOk.Location = new System.Drawing.Point(18, 887);
			this.btOk.Margin = new System.Windows.Forms.Padding(4);
			this.btOk.Name = "btOk";
			this.btOk.Size = new System.Drawing.Size(140, 39);
			this.btOk.TabIndex = 1;
			this.btOk.Text = "ОК";
			this.btOk.Click += new System.EventHandler(this.btOk_Click);
			// 
			// WarrantDetailForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 19F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.btCancel;
			this.CausesValidation = false;
			this.ClientSize = new System.Drawing.Size(1374, 1046);
			this.Controls.Add(this.xtcWitness);
			this.Controls.Add(this.panelControl2);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Margin = new System.Windows.Forms.Padding(4);
			this.MinimizeBox = false;
			this.Name = "WarrantDetailForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Доверенность";
			this.Shown += new System.EventHandler(this.WarrantDetailForm_Shown);
			((System.ComponentModel.ISupportInitialize)(this.xtcWitness)).EndInit();
			this.xtcWitness.ResumeLayout(false);
			this.xtraTabPage1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
			this.panelControl1.ResumeLayout(false);
			this.panelControl1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.cbFormatVersion.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.warrantEditBindingSource)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.textEdit1.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.checkInTaxman.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.checkInBranch.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.checkDefaultName.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.teDefaultName.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.deEnd.Properties.CalendarTimeProperties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.deEnd.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.deBegin.Properties.CalendarTimeProperties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.deBegin.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.teNumber.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.teSerial.Properties)).EndInit();
			this.xtpPrincipal.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.groupControl4)).EndInit();
			this.groupControl4.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.radioPrince.Properties)).EndInit();
			this.xtpEnvoy.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.groupControl5)).EndInit();
			this.groupControl5.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.radioEnvoy.Properties)).EndInit();
			this.xtpBoba.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.panelWitness)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.groupControl6)).EndInit();
			this.groupControl6.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.radioWitness.Properties)).EndInit();
			this.xtraTabPage6.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.groupControl2)).EndInit();
			this.groupControl2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.gcCheckPermission)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.warrantTypeStripBinding)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.bgvPermission)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.groupControl1)).EndInit();
			this.groupControl1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.dcPerm)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.warrantPowerPlaceBinding)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gvPerm)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.panelControl6)).EndInit();
			this.panelControl6.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.groupControl3)).EndInit();
			this.groupControl3.ResumeLayout(false);
			this.groupControl3.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.teOkato.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.teKpp.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.teINN.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.panelControl5)).EndInit();
			this.xtraTabSFR.ResumeLayout(false);
			this.xtraTabSFR.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.checkEdit1.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.textEdit4.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dateEdit1.Properties.CalendarTimeProperties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dateEdit1.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dateEdit2.Properties.CalendarTimeProperties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dateEdit2.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.textEdit3.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.textEdit2.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.warrantPowerPlaceEditListBindingSource1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.panelControl2)).EndInit();
			this.panelControl2.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
	}
}
