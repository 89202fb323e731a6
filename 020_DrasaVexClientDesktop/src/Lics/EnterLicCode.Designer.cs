namespace DrasaVex.Client.Desktop.Lics
{
	partial class EnterLicCode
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EnterLicCode));
			this.teLicenseKey = new DevExpress.XtraEditors.TextEdit();
			this.licenseEditBindingSource = new System.Windows.Forms.BindingSource();
			this.btnOk = new DevExpress.XtraEditors.SimpleButton();
			this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
			this.gcLicinseType = new DevExpress.XtraEditors.GroupControl();
			this.listTaxPayers = new DevExpress.XtraEditors.PopupContainerControl();
			this.gridControl1 = new DevExpress.XtraGrid.GridControl();
			this.navigatorTaxPayerInfoBindingSource = new System.Windows.Forms.BindingSource();
			this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
			this.colId = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colInn = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colTaxPayerName = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colKpp = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colSubjectType = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colSubjectId = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colTaxPayerTypeValue = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colDummy = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colArchived = new DevExpress.XtraGrid.Columns.GridColumn();
			this.rgLicenseType = new DevExpress.XtraEditors.RadioGroup();
			this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
			this.gcLicenseKey = new DevExpress.XtraEditors.GroupControl();
			this.gcLicenseProperties = new DevExpress.XtraEditors.GroupControl();
			this.teInn = new DevExpress.XtraEditors.PopupContainerEdit();
			this.cheStreamCount = new DevExpress.XtraEditors.CheckEdit();
			this.lbLicensePeriod = new System.Windows.Forms.Label();
			this.lbInn = new System.Windows.Forms.Label();
			this.lbLicenseSubtype = new System.Windows.Forms.Label();
			this.lbYear = new DevExpress.XtraEditors.LabelControl();
			this.lbQuarter = new DevExpress.XtraEditors.LabelControl();
			this.cbQuarter = new DevExpress.XtraEditors.ComboBoxEdit();
			this.teYear = new DevExpress.XtraEditors.TextEdit();
			this.cbLicenseSubtype = new DevExpress.XtraEditors.ComboBoxEdit();
			this.teKpp = new DevExpress.XtraEditors.TextEdit();
			this.teSid = new DevExpress.XtraEditors.TextEdit();
			this.teStreamCount = new DevExpress.XtraEditors.TextEdit();
			this.lbKpp = new DevExpress.XtraEditors.LabelControl();
			this.lbStreamCount = new DevExpress.XtraEditors.LabelControl();
			this.lbSid = new System.Windows.Forms.Label();
			this.gcNet = new DevExpress.XtraEditors.GroupControl();
			this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
			this.cbUserCount = new DevExpress.XtraEditors.ComboBoxEdit();
			this.rgNet = new DevExpress.XtraEditors.RadioGroup();
			this.gcCardinality = new DevExpress.XtraEditors.GroupControl();
			this.rgCardinality = new DevExpress.XtraEditors.RadioGroup();
			this.gcUserPerLabel = new DevExpress.XtraEditors.GroupControl();
			this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
			((System.ComponentModel.ISupportInitialize)(this.teLicenseKey.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.licenseEditBindingSource)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gcLicinseType)).BeginInit();
			this.gcLicinseType.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.listTaxPayers)).BeginInit();
			this.listTaxPayers.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.gridControl1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.navigatorTaxPayerInfoBindingSource)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.rgLicenseType.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
			this.panelControl1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.gcLicenseKey)).BeginInit();
			this.gcLicenseKey.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.gcLicenseProperties)).BeginInit();
			this.gcLicenseProperties.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.teInn.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.cheStreamCount.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.cbQuarter.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.teYear.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.cbLicenseSubtype.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.teKpp.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.teSid.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.teStreamCount.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gcNet)).BeginInit();
			this.gcNet.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.cbUserCount.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.rgNet.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gcCardinality)).BeginInit();
			this.gcCardinality.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.rgCardinality.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gcUserPerLabel)).BeginInit();
			this.gcUserPerLabel.SuspendLayout();
			this.SuspendLayout();
			// 
			// teLicenseKey
			// 
			this.teLicenseKey.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.licenseEditBindingSource, "LicenseKey", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			this.teLicenseKey.Location = new System.Drawing.Point(157, 39);
			this.teLicenseKey.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.teLicenseKey.Name = "teLicenseKey";
			this.teLicenseKey.Properties.Mask.EditMask = "\\d{9}|\\d{12}";
			this.teLicenseKey.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.RegEx;
			this.teLicenseKey.Properties.MaxLength = 20;
			this.teLicenseKey.Size = new System.Drawing.Size(271, 22);
			this.teLicenseKey.TabIndex = 0;
			// 
			// licenseEditBindingSource
			// 
			this.licenseEditBindingSource.DataSource = typeof(DrasaVex.Domain.License.Edit.LicenseEdit);
			// 
			// btnOk
			// 
			this.btnOk.Location = new System.Drawing.Point(321, 26);
			this.btnOk.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.btnOk.Name = "btnOk";
			this.btnOk.Size = new System.Drawing.Size(110, 28);
			this.btnOk.TabIndex = 0;
			this.btnOk.Text = "Сохранить";
			this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.Location = new System.Drawing.Point(457, 26);
			this.btnCancel.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(110, 28);
			this.btnCancel.TabIndex = 1;
			this.btnCancel.Text = "Выход";
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// gcLicinseType
			// 
			this.gcLicinseType.Controls.Add(this.listTaxPayers);
			this.gcLicinseType.Controls.Add(this.rgLicenseType);
			this.gcLicinseType.Dock = System.Windows.Forms.DockStyle.Top;
			this.gcLicinseType.Location = new System.Drawing.Point(0, 0);
			this.gcLicinseType.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.gcLicinseType.Name = "gcLicinseType";
			this.gcLicinseType.Size = new System.Drawing.Size(602, 305);
			this.gcLicinseType.TabIndex = 0;
			this.gcLicinseType.Text = "Лицензия на";
			// 
			// listTaxPayers
			// 
			this.listTaxPayers.Controls.Add(this.gridControl1);
			this.listTaxPayers.Location = new System.Drawing.Point(348, 71);
			this.listTaxPayers.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.listTaxPayers.Name = "listTaxPayers";
			this.listTaxPayers.Size = new System.Drawing.Size(350, 162);
			this.listTaxPayers.TabIndex = 1;
			// 
			// gridControl1
			// 
			this.gridControl1.DataSource = this.navigatorTaxPayerInfoBindingSource;
			this.gridControl1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.gridControl1.EmbeddedNavigator.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.gridControl1.Location = new System.Drawing.Point(0, 0);
			this.gridControl1.MainView = this.gridView1;
			this.gridControl1.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.gridControl1.Name = "gridControl1";
			this.gridControl1.Size = new System.Drawing.Size(350, 162);
			this.gridControl1.TabIndex = 0;
			this.gridControl1.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
			this.gridView1});
			// 
			// navigatorTaxPayerInfoBindingSource
			// 
			this.navigatorTaxPayerInfoBindingSource.DataSource = typeof(DrasaVex.Domain.NavigatorTaxPayer.Info.NavigatorTaxPayerInfo);
			// 
			// gridView1
			// 
			this.gridView1.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
			this.colId,
			this.colInn,
			this.colTaxPayerName,
			this.colKpp,
			this.colSubjectType,
			this.colSubjectId,
			this.colTaxPayerTypeValue,
			this.colDummy,
			this.colArchived});
			this.gridView1.GridControl = this.gridControl1;
			this.gridView1.Name = "gridView1";
			this.gridView1.OptionsBehavior.Editable = false;
			this.gridView1.OptionsBehavior.ReadOnly = true;
			this.gridView1.OptionsCustomization.AllowColumnMoving = false;
			this.gridView1.OptionsCustomization.AllowColumnResizing = false;
			this.gridView1.OptionsCustomization.AllowFilter = false;
			this.gridView1.OptionsCustomization.AllowGroup = false;
			this.gridView1.OptionsCustomization.AllowQuickHideColumns = false;
			this.gridView1.OptionsFind.AllowFindPanel = false;
			this.gridView1.OptionsMenu.EnableColumnMenu = false;
			this.gridView1.OptionsMenu.EnableFooterMenu = false;
			this.gridView1.OptionsMenu.EnableGroupPanelMenu = false;
			this.gridView1.OptionsView.EnableAppearanceEvenRow = true;
			this.gridView1.OptionsView.EnableAppearanceOddRow = true;
			this.gridView1.OptionsView.ShowColumnHeaders = false;
			this.gridView1.OptionsView.ShowDetailButtons = false;
			this.gridView1.OptionsView.ShowGroupExpandCollapseButtons = false;
			this.gridView1.OptionsView.ShowGroupPanel = false;
			this.gridView1.OptionsView.ShowIndicator = false;
			this.gridView1.RowClick += new DevExpress.XtraGrid.Views.Grid.RowClickEventHandler(this.gridView1_RowClick);
			this.gridView1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.gridView1_KeyDown);
			// 
			// colId
			// 
			this.colId.FieldName = "Id";
			this.colId.Name = "colId";
			this.colId.OptionsColumn.ReadOnly = true;
			// 
			// colInn
			// 
			this.colInn.FieldName = "Inn";
			this.colInn.Name = "colInn";
			this.colInn.OptionsColumn.FixedWidth = true;
			this.colInn.OptionsColumn.ReadOnly = true;
			this.colInn.Visible = true;
			this.colInn.VisibleIndex = 0;
			this.colInn.Width = 85;
			// 
			// colTaxPayerName
			// 
			this.colTaxPayerName.FieldName = "TaxPayerName";
			this.colTaxPayerName.Name = "colTaxPayerName";
			this.colTaxPayerName.OptionsColumn.ReadOnly = true;
			this.colTaxPayerName.Visible = true;
			this.colTaxPayerName.VisibleIndex = 1;
			this.colTaxPayerName.Width = 213;
			// 
			// colKpp
			// 
			this.colKpp.FieldName = "Kpp";
			this.colKpp.Name = "colKpp";
			this.colKpp.OptionsColumn.ReadOnly = true;
			// 
			// colSubjectType
			// 
			this.colSubjectType.FieldName = "SubjectType";
			this.colSubjectType.Name = "colSubjectType";
			this.colSubjectType.OptionsColumn.ReadOnly = true;
			// 
			// colSubjectId
			// 
			this.colSubjectId.FieldName = "SubjectId";
			this.colSubjectId.Name = "colSubjectId";
			this.colSubjectId.OptionsColumn.ReadOnly = true;
			// 
			// colTaxPayerTypeValue
			// 
			this.colTaxPayerTypeValue.FieldName = "TaxPayerTypeValue";
			this.colTaxPayerTypeValue.Name = "colTaxPayerTypeValue";
			this.colTaxPayerTypeValue.OptionsColumn.ReadOnly = true;
			// 
			// colDummy
			// 
			this.colDummy.FieldName = "Dummy";
			this.colDummy.Name = "colDummy";
			// 
			// colArchived
			// 
			this.colArchived.FieldName = "Archived";
			this.colArchived.Name = "colArchived";
			this.colArchived.OptionsColumn.ReadOnly = true;
			// 
			// rgLicenseType
			// 
			this.rgLicenseType.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.licenseEditBindingSource, "LicenseTypeInt", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			this.rgLicenseType.Dock = System.Windows.Forms.DockStyle.Fill;
			this.rgLicenseType.Location = new System.Drawing.Point(2, 25);
			this.rgLicenseType.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.rgLicenseType.Name = "rgLicenseType";
			this.rgLicenseType.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
			this.rgLicenseType.Properties.Appearance.Options.UseBackColor = true;
			this.rgLicenseType.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.rgLicenseType.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
			new DevExpress.XtraEditors.Controls.RadioGroupItem(((short)(1)), "Отчетность в ФНС и ФСС"),
			new DevExpress.XtraEditors.Controls.RadioGroupItem(((short)(2)), "РСВ, НДФЛ и отчетность в ПФР"),
			new DevExpress.XtraEditors.Controls.RadioGroupItem(((short)(3)), "Отчетность в Росалкогольрегулирование", false),
			new DevExpress.XtraEditors.Controls.RadioGroupItem(((short)(4)), "Разграничение прав доступа"),
			new DevExpress.XtraEditors.Controls.RadioGroupItem(((short)(5)), "Уведомление о контролируемых сделках", false),
			new DevExpress.XtraEditors.Controls.RadioGroupItem(((short)(6)), "Сверка деклараций в Росалкогольрегулирование", false),
			new DevExpress.XtraEditors.Controls.RadioGroupItem(((short)(7)), "Декларация по НДС (с 2015 года)"),
			new DevExpress.XtraEditors.Controls.RadioGroupItem(((short)(8)), "Декларация по налогу на прибыль (с 2015 года)", false),
			new DevExpress.XtraEditors.Controls.RadioGroupItem(((short)(9)), "Отчетность организаций финансового рынка")});
			this.rgLicenseType.Size = new System.Drawing.Size(598, 278);
			this.rgLicenseType.TabIndex = 0;
			// 
			// panelControl1
			// 
			this.panelControl1.Controls.Add(this.btnOk);
			this.panelControl1.Controls.Add(this.btnCancel);
			this.panelControl1.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelControl1.Location = new System.Drawing.Point(0, 794);
			this.panelControl1.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.panelControl1.Name = "panelControl1";
			this.panelControl1.Size = new System.Drawing.Size(602, 69);
			this.panelControl1.TabIndex = 5;
			// 
			// gcLicenseKey
			// 
			this.gcLicenseKey.Controls.Add(this.teLicenseKey);
			this.gcLicenseKey.Dock = System.Windows.Forms.DockStyle.Top;
			this.gcLicenseKey.Location = new System.Drawing.Point(0, 710);
			this.gcLicenseKey.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.gcLicenseKey.Name = "gcLicenseKey";
			this.gcLicenseKey.Size = new System.Drawing.Size(602, 84);
			this.gcLicenseKey.TabIndex = 4;
			this.gcLicenseKey.Text = "Ключ лицензии";
			// 
			// gcLicenseProperties
			// 
			this.gcLicenseProperties.Controls.Add(this.teInn);
			this.gcLicenseProperties.Controls.Add(this.cheStreamCount);
			this.gcLicenseProperties.Controls.Add(this.lbLicensePeriod);
			this.gcLicenseProperties.Controls.Add(this.lbInn);
			this.gcLicenseProperties.Controls.Add(this.lbLicenseSubtype);
			this.gcLicenseProperties.Controls.Add(this.lbYear);
			this.gcLicenseProperties.Controls.Add(this.lbQuarter);
			this.gcLicenseProperties.Controls.Add(this.cbQuarter);
			this.gcLicenseProperties.Controls.Add(this.teYear);
			this.gcLicenseProperties.Controls.Add(this.cbLicenseSubtype);
			this.gcLicenseProperties.Controls.Add(this.teKpp);
			this.gcLicenseProperties.Controls.Add(this.teSid);
			this.gcLicenseProperties.Controls.Add(this.teStreamCount);
			this.gcLicenseProperties.Controls.Add(this.lbKpp);
			this.gcLicenseProperties.Controls.Add(this.lbStreamCount);
			this.gcLicenseProperties.Controls.Add(this.lbSid);
			this.gcLicenseProperties.Dock = System.Windows.Forms.DockStyle.Top;
			this.gcLicenseProperties.Location = new System.Drawing.Point(0, 500);
			this.gcLicenseProperties.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.gcLicenseProperties.Name = "gcLicenseProperties";
			this.gcLicenseProperties.ShowCaption = false;
			this.gcLicenseProperties.Size = new System.Drawing.Size(602, 210);
			this.gcLicenseProperties.TabIndex = 3;
			this.gcLicenseProperties.Text = "groupControl2";
			// 
			// teInn
			// 
			this.teInn.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.licenseEditBindingSource, "Inn", true));
			this.teInn.Location = new System.Drawing.Point(211, 23);
			this.teInn.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.teInn.Name = "teInn";
			this.teInn.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
			new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.teInn.Properties.PopupControl = this.listTaxPayers;
			this.teInn.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.Standard;
			this.teInn.Size = new System.Drawing.Size(164, 22);
			this.teInn.TabIndex = 0;
			// 
			// cheStreamCount
			// 
			this.cheStreamCount.Location = new System.Drawing.Point(383, 60);
			this.cheStreamCount.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.cheStreamCount.Name = "cheStreamCount";
			this.cheStreamCount.Properties.Caption = "Не ограничено";
			this.cheStreamCount.Size = new System.Drawing.Size(141, 20);
			this.cheStreamCount.TabIndex = 3;
			this.cheStreamCount.CheckedChanged += new System.EventHandler(this.cheStreamCount_CheckedChanged);
			// 
			// lbLicensePeriod
			// 
			this.lbLicensePeriod.AutoSize = true;
			this.lbLicensePeriod.Location = new System.Drawing.Point(91, 138);
			this.lbLicensePeriod.Name = "lbLicensePeriod";
			this.lbLicensePeriod.Size = new System.Drawing.Size(327, 17);
			this.lbLicensePeriod.TabIndex = 10;
			this.lbLicensePeriod.Text = "Для отчётности за периоды до (включительно):";
			// 
			// lbInn
			// 
			this.lbInn.AutoSize = true;
			this.lbInn.Location = new System.Drawing.Point(170, 23);
			this.lbInn.Name = "lbInn";
			this.lbInn.Size = new System.Drawing.Size(35, 17);
			this.lbInn.TabIndex = 9;
			this.lbInn.Text = "ИНН";
			// 
			// lbLicenseSubtype
			// 
			this.lbLicenseSubtype.Location = new System.Drawing.Point(38, 102);
			this.lbLicenseSubtype.Name = "lbLicenseSubtype";
			this.lbLicenseSubtype.Size = new System.Drawing.Size(166, 16);
			this.lbLicenseSubtype.TabIndex = 7;
			this.lbLicenseSubtype.Text = "Вид лицензии";
			this.lbLicenseSubtype.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// lbYear
			// 
			this.lbYear.Location = new System.Drawing.Point(181, 170);
			this.lbYear.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.lbYear.Name = "lbYear";
			this.lbYear.Size = new System.Drawing.Size(21, 16);
			this.lbYear.TabIndex = 6;
			this.lbYear.Text = "Год";
			// 
			// lbQuarter
			// 
			this.lbQuarter.Location = new System.Drawing.Point(285, 170);
			this.lbQuarter.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.lbQuarter.Name = "lbQuarter";
			this.lbQuarter.Size = new System.Drawing.Size(48, 16);
			this.lbQuarter.TabIndex = 5;
			this.lbQuarter.Text = "Квартал";
			// 
			// cbQuarter
			// 
			this.cbQuarter.DataBindings.Add(new System.Windows.Forms.Binding("SelectedIndex", this.licenseEditBindingSource, "Quarter", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			this.cbQuarter.Location = new System.Drawing.Point(342, 166);
			this.cbQuarter.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.cbQuarter.Name = "cbQuarter";
			this.cbQuarter.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
			new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.cbQuarter.Properties.Items.AddRange(new object[] {
			"I",
			"II",
			"III",
			"IV"});
			this.cbQuarter.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
			this.cbQuarter.Size = new System.Drawing.Size(55, 22);
			this.cbQuarter.TabIndex = 7;
			// 
			// teYear
			// 
			this.teYear.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.licenseEditBindingSource, "Year", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			this.teYear.Location = new System.Drawing.Point(211, 166);
			this.teYear.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.teYear.Name = "teYear";
			this.teYear.Properties.MaxLength = 4;
			this.teYear.Size = new System.Drawing.Size(55, 22);
			this.teYear.TabIndex = 6;
			// 
			// cbLicenseSubtype
			// 
			this.cbLicenseSubtype.DataBindings.Add(new System.Windows.Forms.Binding("SelectedIndex", this.licenseEditBindingSource, "LicenseSubType", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			this.cbLicenseSubtype.Location = new System.Drawing.Point(211, 98);
			this.cbLicenseSubtype.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.cbLicenseSubtype.Name = "cbLicenseSubtype";
			this.cbLicenseSubtype.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
			new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.cbLicenseSubtype.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
			this.cbLicenseSubtype.Size = new System.Drawing.Size(164, 22);
			this.cbLicenseSubtype.TabIndex = 5;
			// 
			// teKpp
			// 
			this.teKpp.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.licenseEditBindingSource, "Kpp", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			this.teKpp.Location = new System.Drawing.Point(211, 59);
			this.teKpp.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.teKpp.Name = "teKpp";
			this.teKpp.Properties.MaxLength = 9;
			this.teKpp.Size = new System.Drawing.Size(164, 22);
			this.teKpp.TabIndex = 4;
			this.teKpp.Visible = false;
			// 
			// teSid
			// 
			this.teSid.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.licenseEditBindingSource, "Sid", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			this.teSid.Location = new System.Drawing.Point(211, 60);
			this.teSid.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.teSid.Name = "teSid";
			this.teSid.Properties.ValidateOnEnterKey = true;
			this.teSid.Size = new System.Drawing.Size(164, 22);
			this.teSid.TabIndex = 1;
			this.teSid.Visible = false;
			// 
			// teStreamCount
			// 
			this.teStreamCount.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.licenseEditBindingSource, "ReportStreamCount", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			this.teStreamCount.Location = new System.Drawing.Point(211, 59);
			this.teStreamCount.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.teStreamCount.Name = "teStreamCount";
			this.teStreamCount.Properties.Mask.EditMask = "\\d*";
			this.teStreamCount.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.RegEx;
			this.teStreamCount.Size = new System.Drawing.Size(164, 22);
			this.teStreamCount.TabIndex = 2;
			// 
			// lbKpp
			// 
			this.lbKpp.Location = new System.Drawing.Point(101, 63);
			this.lbKpp.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.lbKpp.Name = "lbKpp";
			this.lbKpp.Size = new System.Drawing.Size(100, 16);
			this.lbKpp.TabIndex = 11;
			this.lbKpp.Text = "КПП (для юрлиц)";
			this.lbKpp.Visible = false;
			// 
			// lbStreamCount
			// 
			this.lbStreamCount.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
			this.lbStreamCount.Location = new System.Drawing.Point(61, 63);
			this.lbStreamCount.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.lbStreamCount.Name = "lbStreamCount";
			this.lbStreamCount.Size = new System.Drawing.Size(143, 16);
			this.lbStreamCount.TabIndex = 13;
			this.lbStreamCount.Text = "Количество комплектов";
			// 
			// lbSid
			// 
			this.lbSid.AutoSize = true;
			this.lbSid.Location = new System.Drawing.Point(169, 63);
			this.lbSid.Name = "lbSid";
			this.lbSid.Size = new System.Drawing.Size(34, 17);
			this.lbSid.TabIndex = 8;
			this.lbSid.Text = "GIIN";
			this.lbSid.Visible = false;
			// 
			// gcNet
			// 
			this.gcNet.Controls.Add(this.labelControl4);
			this.gcNet.Controls.Add(this.cbUserCount);
			this.gcNet.Controls.Add(this.rgNet);
			this.gcNet.Dock = System.Windows.Forms.DockStyle.Top;
			this.gcNet.Location = new System.Drawing.Point(0, 370);
			this.gcNet.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.gcNet.Name = "gcNet";
			this.gcNet.Size = new System.Drawing.Size(602, 65);
			this.gcNet.TabIndex = 2;
			this.gcNet.Text = "Сетевые возможности";
			// 
			// labelControl4
			// 
			this.labelControl4.Enabled = false;
			this.labelControl4.Location = new System.Drawing.Point(482, 36);
			this.labelControl4.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.labelControl4.Name = "labelControl4";
			this.labelControl4.Size = new System.Drawing.Size(96, 16);
			this.labelControl4.TabIndex = 6;
			this.labelControl4.Text = "рабочих мест(а)";
			// 
			// cbUserCount
			// 
			this.cbUserCount.DataBindings.Add(new System.Windows.Forms.Binding("SelectedIndex", this.licenseEditBindingSource, "UserCount", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			this.cbUserCount.Enabled = false;
			this.cbUserCount.Location = new System.Drawing.Point(398, 32);
			this.cbUserCount.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.cbUserCount.Name = "cbUserCount";
			this.cbUserCount.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
			new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.cbUserCount.Properties.Items.AddRange(new object[] {
			"2-3",
			"4-6",
			"7-9",
			"10-15",
			"16-20",
			"21-30",
			"неогр."});
			this.cbUserCount.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
			this.cbUserCount.Size = new System.Drawing.Size(78, 22);
			this.cbUserCount.TabIndex = 1;
			// 
			// rgNet
			// 
			this.rgNet.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.licenseEditBindingSource, "Network", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			this.rgNet.Dock = System.Windows.Forms.DockStyle.Fill;
			this.rgNet.Location = new System.Drawing.Point(2, 25);
			this.rgNet.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.rgNet.Name = "rgNet";
			this.rgNet.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
			this.rgNet.Properties.Appearance.Options.UseBackColor = true;
			this.rgNet.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.rgNet.Properties.GlyphAlignment = DevExpress.Utils.HorzAlignment.Default;
			this.rgNet.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
			new DevExpress.XtraEditors.Controls.RadioGroupItem(1, "Однопользовательская"),
			new DevExpress.XtraEditors.Controls.RadioGroupItem(2, "Сетевая на")});
			this.rgNet.Size = new System.Drawing.Size(598, 38);
			this.rgNet.TabIndex = 0;
			this.rgNet.SelectedIndexChanged += new System.EventHandler(this.rgNet_SelectedIndexChanged);
			// 
			// gcCardinality
			// 
			this.gcCardinality.Controls.Add(this.rgCardinality);
			this.gcCardinality.Dock = System.Windows.Forms.DockStyle.Top;
			this.gcCardinality.Location = new System.Drawing.Point(0, 305);
			this.gcCardinality.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.gcCardinality.Name = "gcCardinality";
			this.gcCardinality.Size = new System.Drawing.Size(602, 65);
			this.gcCardinality.TabIndex = 1;
			this.gcCardinality.Text = "Тип лицензии";
			// 
			// rgCardinality
			// 
			this.rgCardinality.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.licenseEditBindingSource, "Cardinality", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			this.rgCardinality.Dock = System.Windows.Forms.DockStyle.Fill;
			this.rgCardinality.Location = new System.Drawing.Point(2, 25);
			this.rgCardinality.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.rgCardinality.Name = "rgCardinality";
			this.rgCardinality.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
			this.rgCardinality.Properties.Appearance.Options.UseBackColor = true;
			this.rgCardinality.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.rgCardinality.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
			new DevExpress.XtraEditors.Controls.RadioGroupItem(1, "Одиночная"),
			new DevExpress.XtraEditors.Controls.RadioGroupItem(2, "Множественная", false)});
			this.rgCardinality.Properties.ItemsLayout = DevExpress.XtraEditors.RadioGroupItemsLayout.Column;
			this.rgCardinality.Size = new System.Drawing.Size(598, 38);
			this.rgCardinality.TabIndex = 2;
			// 
			// gcUserPerLabel
			// 
			this.gcUserPerLabel.Controls.Add(this.labelControl1);
			this.gcUserPerLabel.Dock = System.Windows.Forms.DockStyle.Top;
			this.gcUserPerLabel.Location = new System.Drawing.Point(0, 435);
			this.gcUserPerLabel.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.gcUserPerLabel.Name = "gcUserPerLabel";
			this.gcUserPerLabel.ShowCaption = false;
			this.gcUserPerLabel.Size = new System.Drawing.Size(602, 65);
			this.gcUserPerLabel.TabIndex = 6;
			this.gcUserPerLabel.Text = "groupControl6";
			// 
			// labelControl1
			// 
			this.labelControl1.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			this.labelControl1.Appearance.ForeColor = System.Drawing.Color.Blue;
			this.labelControl1.Appearance.Options.UseFont = true;
			this.labelControl1.Appearance.Options.UseForeColor = true;
			this.labelControl1.Appearance.Options.UseTextOptions = true;
			this.labelControl1.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
			this.labelControl1.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
			this.labelControl1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.labelControl1.Location = new System.Drawing.Point(2, 2);
			this.labelControl1.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.labelControl1.Name = "labelControl1";
			this.labelControl1.Padding = new System.Windows.Forms.Padding(6, 6, 6, 6);
			this.labelControl1.Size = new System.Drawing.Size(598, 61);
			this.labelControl1.TabIndex = 0;
			this.labelControl1.Text = "Данный вид лицензии позволяет включить режим авторизации и разграничения прав доступа пользователей при работе с данными налогоплательщиков, комплектов и документов отчетности.";
			// 
			// EnterLicCode
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.AutoSize = true;
			this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.AutoValidate = System.Windows.Forms.AutoValidate.EnableAllowFocusChange;
			this.ClientSize = new System.Drawing.Size(602, 864);
			this.Controls.Add(this.panelControl1);
			this.Controls.Add(this.gcLicenseKey);
			this.Controls.Add(this.gcLicenseProperties);
			this.Controls.Add(this.gcUserPerLabel);
			this.Controls.Add(this.gcNet);
			this.Controls.Add(this.gcCardinality);
			this.Controls.Add(this.gcLicinseType);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.MinimumSize = new System.Drawing.Size(532, 47);
			this.Name = "EnterLicCode";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Регистрация и лицензии";
			this.Load += new System.EventHandler(this.EnterLicCode_Load);
			((System.ComponentModel.ISupportInitialize)(this.teLicenseKey.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.licenseEditBindingSource)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gcLicinseType)).EndInit();
			this.gcLicinseType.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.listTaxPayers)).EndInit();
			this.listTaxPayers.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.gridControl1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.navigatorTaxPayerInfoBindingSource)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.rgLicenseType.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
			this.panelControl1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.gcLicenseKey)).EndInit();
			this.gcLicenseKey.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.gcLicenseProperties)).EndInit();
			this.gcLicenseProperties.ResumeLayout(false);
			this.gcLicenseProperties.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.teInn.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.cheStreamCount.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.cbQuarter.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.teYear.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.cbLicenseSubtype.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.teKpp.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.teSid.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.teStreamCount.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gcNet)).EndInit();
			this.gcNet.ResumeLayout(false);
			this.gcNet.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.cbUserCount.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.rgNet.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gcCardinality)).EndInit();
			this.gcCardinality.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.rgCardinality.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gcUserPerLabel)).EndInit();
			this.gcUserPerLabel.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		#endregion

		private DevExpress.XtraEditors.TextEdit teLicenseKey;
		private DevExpress.XtraEditors.SimpleButton btnOk;
		private DevExpress.XtraEditors.SimpleButton btnCancel;
		private DevExpress.XtraEditors.GroupControl gcLicinseType;
		private DevExpress.XtraEditors.PanelControl panelControl1;
		private DevExpress.XtraEditors.GroupControl gcLicenseKey;
		private DevExpress.XtraEditors.GroupControl gcLicenseProperties;
		private System.Windows.Forms.Label lbLicensePeriod;
		private System.Windows.Forms.Label lbInn;
		private System.Windows.Forms.Label lbSid;
		private System.Windows.Forms.Label lbLicenseSubtype;
		private DevExpress.XtraEditors.LabelControl lbYear;
		private DevExpress.XtraEditors.LabelControl lbQuarter;
		private DevExpress.XtraEditors.ComboBoxEdit cbQuarter;
		private DevExpress.XtraEditors.TextEdit teYear;
		private DevExpress.XtraEditors.TextEdit teSid;
		private DevExpress.XtraEditors.ComboBoxEdit cbLicenseSubtype;
		private DevExpress.XtraEditors.GroupControl gcNet;
		private DevExpress.XtraEditors.LabelControl labelControl4;
		private DevExpress.XtraEditors.ComboBoxEdit cbUserCount;
		private DevExpress.XtraEditors.GroupControl gcCardinality;
		private DevExpress.XtraEditors.RadioGroup rgLicenseType;
		private DevExpress.XtraEditors.RadioGroup rgCardinality;
		private DevExpress.XtraEditors.RadioGroup rgNet;
		private System.Windows.Forms.BindingSource licenseEditBindingSource;
		private DevExpress.XtraEditors.TextEdit teKpp;
		private DevExpress.XtraEditors.LabelControl lbKpp;
		private DevExpress.XtraEditors.CheckEdit cheStreamCount;
		private DevExpress.XtraEditors.TextEdit teStreamCount;
		private DevExpress.XtraEditors.LabelControl lbStreamCount;
		private DevExpress.XtraEditors.GroupControl gcUserPerLabel;
		private DevExpress.XtraEditors.LabelControl labelControl1;
		private DevExpress.XtraEditors.PopupContainerEdit teInn;
		private DevExpress.XtraEditors.PopupContainerControl listTaxPayers;
		private DevExpress.XtraGrid.GridControl gridControl1;
		private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
		private System.Windows.Forms.BindingSource navigatorTaxPayerInfoBindingSource;
		private DevExpress.XtraGrid.Columns.GridColumn colId;
		private DevExpress.XtraGrid.Columns.GridColumn colInn;
		private DevExpress.XtraGrid.Columns.GridColumn colTaxPayerName;
		private DevExpress.XtraGrid.Columns.GridColumn colKpp;
		private DevExpress.XtraGrid.Columns.GridColumn colSubjectType;
		private DevExpress.XtraGrid.Columns.GridColumn colSubjectId;
		private DevExpress.XtraGrid.Columns.GridColumn colTaxPayerTypeValue;
		private DevExpress.XtraGrid.Columns.GridColumn colDummy;
		private DevExpress.XtraGrid.Columns.GridColumn colArchived;
	}
}
