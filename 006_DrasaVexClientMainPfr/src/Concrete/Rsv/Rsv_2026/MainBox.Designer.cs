namespace DrasaVex.Client.Main.Pfr.Concrete.Rsv.Rsv_2026 {

    partial class MainBox {
    	private System.ComponentModel.IContainer components;

    	private System.Windows.Forms.BindingSource theRecordBS;
    	private System.Windows.Forms.BindingSource theControlBS;
    	private DrasaVex.Client.Main.Pfr.SDCore.SDTextEdit theMain1;
    	private DevExpress.XtraEditors.LabelControl labelControl1;
    	private DevExpress.XtraEditors.LabelControl labelControl2;
    	private DevExpress.XtraEditors.LabelControl labelControl3;
    	private DrasaVex.Client.Main.Pfr.SDCore.SDTextEdit theBase1;
    	private DevExpress.XtraEditors.SimpleButton theFeesCopy;
    	private DrasaVex.Client.Main.Pfr.SDCore.SDTextEdit theCivilBase1;
    	private DrasaVex.Client.Main.Pfr.SDCore.SDTextEdit theTax1;
    	private DevExpress.XtraEditors.LabelControl labelControl4;
    	private DevExpress.XtraEditors.LabelControl labelControl5;
    	private DevExpress.XtraEditors.LabelControl labelControl6;
    	private DevExpress.XtraEditors.LabelControl labelControl7;
    	private DevExpress.XtraEditors.LabelControl labelControl8;
    	private DevExpress.XtraEditors.LabelControl labelControl9;
    	private DrasaVex.Client.Main.Pfr.SDCore.SDTextEdit theTax2;
    	private DrasaVex.Client.Main.Pfr.SDCore.SDTextEdit theCivilBase2;
    	private DrasaVex.Client.Main.Pfr.SDCore.SDTextEdit theBase2;
    	private DrasaVex.Client.Main.Pfr.SDCore.SDTextEdit theMain2;
    	private DrasaVex.Client.Main.Pfr.SDCore.SDTextEdit theTax3;
    	private DrasaVex.Client.Main.Pfr.SDCore.SDTextEdit theCivilBase3;
    	private DrasaVex.Client.Main.Pfr.SDCore.SDTextEdit theBase3;
    	private DrasaVex.Client.Main.Pfr.SDCore.SDTextEdit theMain3;
    	private DevExpress.XtraEditors.SimpleButton theFeesScatter;
    	private DevExpress.XtraEditors.SeparatorControl theBottomSeparator;
    	private DevExpress.XtraEditors.SeparatorControl separatorControl1;
    	private DevExpress.XtraEditors.SeparatorControl separatorControl2;
    	private DevExpress.XtraEditors.SeparatorControl separatorControl3;
    	private DevExpress.XtraEditors.SeparatorControl separatorControl4;
    	private DevExpress.XtraEditors.SeparatorControl separatorControl5;
    	private DevExpress.XtraEditors.SeparatorControl separatorControl6;
    	private DevExpress.XtraEditors.SimpleButton theCivilFeesScatter;
    	private DrasaVex.Client.Main.Pfr.SDCore.SDTextEdit theCivilMain3;
    	private DrasaVex.Client.Main.Pfr.SDCore.SDTextEdit theCivilMain2;
    	private DevExpress.XtraEditors.LabelControl labelControl12;
    	private DevExpress.XtraEditors.SimpleButton theCivilFeesCopy;
    	private DrasaVex.Client.Main.Pfr.SDCore.SDTextEdit theCivilMain1;
    	private DevExpress.XtraEditors.LabelControl labelControl14;
    	private DevExpress.XtraEditors.LabelControl labelControl15;
    	private DevExpress.XtraEditors.CheckEdit theIsEnabled1;
    	private DevExpress.XtraEditors.CheckEdit theIsEnabled2;
    	private DevExpress.XtraEditors.CheckEdit theIsEnabled3;

    	private void InitializeComponent() {
    		this.components = new System.ComponentModel.Container();
    		System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainBox));
    		this.theRecordBS = new System.Windows.Forms.BindingSource(this.components);
    		this.theControlBS = new System.Windows.Forms.BindingSource(this.components);
    		this.theMain1 = new DrasaVex.Client.Main.Pfr.SDCore.SDTextEdit();
    		this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
    		this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
    		this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
    		this.theBase1 = new DrasaVex.Client.Main.Pfr.SDCore.SDTextEdit();
    		this.theFeesCopy = new DevExpress.XtraEditors.SimpleButton();
    		this.theCivilBase1 = new DrasaVex.Client.Main.Pfr.SDCore.SDTextEdit();
    		this.theTax1 = new DrasaVex.Client.Main.Pfr.SDCore.SDTextEdit();
    		this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
    		this.labelControl5 = new DevExpress.XtraEditors.LabelControl();
    		this.labelControl6 = new DevExpress.XtraEditors.LabelControl();
    		this.labelControl7 = new DevExpress.XtraEditors.LabelControl();
    		this.labelControl8 = new DevExpress.XtraEditors.LabelControl();
    		this.labelControl9 = new DevExpress.XtraEditors.LabelControl();
    		this.theTax2 = new DrasaVex.Client.Main.Pfr.SDCore.SDTextEdit();
    		this.theCivilBase2 = new DrasaVex.Client.Main.Pfr.SDCore.SDTextEdit();
    		this.theBase2 = new DrasaVex.Client.Main.Pfr.SDCore.SDTextEdit();
    		this.theMain2 = new DrasaVex.Client.Main.Pfr.SDCore.SDTextEdit();
    		this.theTax3 = new DrasaVex.Client.Main.Pfr.SDCore.SDTextEdit();
    		this.theCivilBase3 = new DrasaVex.Client.Main.Pfr.SDCore.SDTextEdit();
    		this.theBase3 = new DrasaVex.Client.Main.Pfr.SDCore.SDTextEdit();
    		this.theMain3 = new DrasaVex.Client.Main.Pfr.SDCore.SDTextEdit();
    		this.theFeesScatter = new DevExpress.XtraEditors.SimpleButton();
    		this.theBottomSeparator = new DevExpress.XtraEditors.SeparatorControl();
    		this.separatorControl1 = new DevExpress.XtraEditors.SeparatorControl();
    		this.separatorControl2 = new DevExpress.XtraEditors.SeparatorControl();
    		this.separatorControl3 = new DevExpress.XtraEditors.SeparatorControl();
    		this.separatorControl4 = new DevExpress.XtraEditors.SeparatorControl();
    		this.separatorControl5 = new DevExpress.XtraEditors.SeparatorControl();
    		this.separatorControl6 = new DevExpress.XtraEditors.SeparatorControl();
    		this.theCivilFeesScatter = new DevExpress.XtraEditors.SimpleButton();
    		this.theCivilMain3 = new DrasaVex.Client.Main.Pfr.SDCore.SDTextEdit();
    		this.theCivilMain2 = new DrasaVex.Client.Main.Pfr.SDCore.SDTextEdit();
    		this.labelControl12 = new DevExpress.XtraEditors.LabelControl();
    		this.theCivilFeesCopy = new DevExpress.XtraEditors.SimpleButton();
    		this.theCivilMain1 = new DrasaVex.Client.Main.Pfr.SDCore.SDTextEdit();
    		this.labelControl14 = new DevExpress.XtraEditors.LabelControl();
    		this.labelControl15 = new DevExpress.XtraEditors.LabelControl();
    		this.theIsEnabled1 = new DevExpress.XtraEditors.CheckEdit();
    		this.theIsEnabled2 = new DevExpress.XtraEditors.CheckEdit();
    		this.theIsEnabled3 = new DevExpress.XtraEditors.CheckEdit();
    		((System.ComponentModel.ISupportInitialize)(this.theRecordBS)).BeginInit();
    		((System.ComponentModel.ISupportInitialize)(this.theControlBS)).BeginInit();
    		((System.ComponentModel.ISupportInitialize)(this.theMain1.Properties)).BeginInit();
    		((System.ComponentModel.ISupportInitialize)(this.theBase1.Properties)).BeginInit();
    		((System.ComponentModel.ISupportInitialize)(this.theCivilBase1.Properties)).BeginInit();
    		((System.ComponentModel.ISupportInitialize)(this.theTax1.Properties)).BeginInit();
    		((System.ComponentModel.ISupportInitialize)(this.theTax2.Properties)).BeginInit();
    		((System.ComponentModel.ISupportInitialize)(this.theCivilBase2.Properties)).BeginInit();
    		((System.ComponentModel.ISupportInitialize)(this.theBase2.Properties)).BeginInit();
    		((System.ComponentModel.ISupportInitialize)(this.theMain2.Properties)).BeginInit();
    		((System.ComponentModel.ISupportInitialize)(this.theTax3.Properties)).BeginInit();
    		((System.ComponentModel.ISupportInitialize)(this.theCivilBase3.Properties)).BeginInit();
    		((System.ComponentModel.ISupportInitialize)(this.theBase3.Properties)).BeginInit();
    		((System.ComponentModel.ISupportInitialize)(this.theMain3.Properties)).BeginInit();
    		((System.ComponentModel.ISupportInitialize)(this.theBottomSeparator)).BeginInit();
    		((System.ComponentModel.ISupportInitialize)(this.separatorControl1)).BeginInit();
    		((System.ComponentModel.ISupportInitialize)(this.separatorControl2)).BeginInit();
    		((System.ComponentModel.ISupportInitialize)(this.separatorControl3)).BeginInit();
    		((System.ComponentModel.ISupportInitialize)(this.separatorControl4)).BeginInit();
    		((System.ComponentModel.ISupportInitialize)(this.separatorControl5)).BeginInit();
    		((System.ComponentModel.ISupportInitialize)(this.separatorControl6)).BeginInit();
    		((System.ComponentModel.ISupportInitialize)(this.theCivilMain3.Properties)).BeginInit();
    		((System.ComponentModel.ISupportInitialize)(this.theCivilMain2.Properties)).BeginInit();
    		((System.ComponentModel.ISupportInitialize)(this.theCivilMain1.Properties)).BeginInit();
    		((System.ComponentModel.ISupportInitialize)(this.theIsEnabled1.Properties)).BeginInit();
    		((System.ComponentModel.ISupportInitialize)(this.theIsEnabled2.Properties)).BeginInit();
    		((System.ComponentModel.ISupportInitialize)(this.theIsEnabled3.Properties)).BeginInit();
    		this.SuspendLayout();
    		// 
    		// theRecordBS
    		// 
    		this.theRecordBS.DataSource = typeof(MainRec);
    		// 
    		// theControlBS
    		// 
    		this.theControlBS.DataSource = typeof(DrasaVex.Client.Main.Pfr.SDCore.BindableRecordBoxBase);
    		// 
    		// theMain1
    		// 
    		this.theMain1.DataBindings.Add(new System.Windows.Forms.Binding("ReadOnly", this.theControlBS, "IsReadOnly", true));
    		this.theMain1.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.theRecordBS, "Fees1", true));
    		this.theMain1.Location = new System.Drawing.Point(106, 114);
    		this.theMain1.Name = "theMain1";
    		this.theMain1.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
    		this.theMain1.Properties.Appearance.Options.UseTextOptions = true;
    		this.theMain1.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
    		this.theMain1.Properties.Mask.EditMask = "###,###,###,###,##0.00";
    		this.theMain1.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
    		this.theMain1.Properties.Mask.UseMaskAsDisplayFormat = true;
    		this.theMain1.Size = new System.Drawing.Size(120, 20);
    		this.theMain1.TabIndex = 0;
    		// 
    		// labelControl1
    		// 
    		this.labelControl1.Appearance.Options.UseTextOptions = true;
    		this.labelControl1.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
    		this.labelControl1.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Top;
    		this.labelControl1.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
    		this.labelControl1.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
    		this.labelControl1.Location = new System.Drawing.Point(748, 0);
    		this.labelControl1.Name = "labelControl1";
    		this.labelControl1.Size = new System.Drawing.Size(140, 85);
    		this.labelControl1.TabIndex = 73;
    		this.labelControl1.Text = "Сумма исчисленных страховых взносов с базы для исчисления страховых взносов, не п" +
    "ревышающей единую предельную величину";
    		// 
    		// labelControl2
    		// 
    		this.labelControl2.Appearance.Options.UseTextOptions = true;
    		this.labelControl2.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
    		this.labelControl2.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Top;
    		this.labelControl2.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
    		this.labelControl2.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
    		this.labelControl2.Location = new System.Drawing.Point(106, 10);
    		this.labelControl2.Name = "labelControl2";
    		this.labelControl2.Size = new System.Drawing.Size(295, 21);
    		this.labelControl2.TabIndex = 74;
    		this.labelControl2.Text = "Сумма выплат и иных вознаграждений";
    		// 
    		// labelControl3
    		// 
    		this.labelControl3.Appearance.Options.UseTextOptions = true;
    		this.labelControl3.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
    		this.labelControl3.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Top;
    		this.labelControl3.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
    		this.labelControl3.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
    		this.labelControl3.Location = new System.Drawing.Point(443, 0);
    		this.labelControl3.Name = "labelControl3";
    		this.labelControl3.Size = new System.Drawing.Size(296, 31);
    		this.labelControl3.TabIndex = 75;
    		this.labelControl3.Text = "База для исчисления страховых взносов в пределах единой предельной величины";
    		// 
    		// theBase1
    		// 
    		this.theBase1.DataBindings.Add(new System.Windows.Forms.Binding("ReadOnly", this.theControlBS, "IsReadOnly", true));
    		this.theBase1.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.theRecordBS, "Base1", true));
    		this.theBase1.Location = new System.Drawing.Point(458, 114);
    		this.theBase1.Name = "theBase1";
    		this.theBase1.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
    		this.theBase1.Properties.Appearance.Options.UseTextOptions = true;
    		this.theBase1.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
    		this.theBase1.Properties.Mask.EditMask = "###,###,###,###,##0.00";
    		this.theBase1.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
    		this.theBase1.Properties.Mask.UseMaskAsDisplayFormat = true;
    		this.theBase1.Size = new System.Drawing.Size(120, 20);
    		this.theBase1.TabIndex = 4;
    		// 
    		// theFeesCopy
    		// 
    		this.theFeesCopy.Image = ((System.Drawing.Image)(resources.GetObject("theFeesCopy.Image")));
    		this.theFeesCopy.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
    		this.theFeesCopy.Location = new System.Drawing.Point(232, 114);
    		this.theFeesCopy.Name = "theFeesCopy";
    		this.theFeesCopy.Size = new System.Drawing.Size(34, 34);
    		this.theFeesCopy.TabIndex = 1;
    		this.theFeesCopy.ToolTip = "Скопировать сумму во 2-й и 3-й месяцы";
    		this.theFeesCopy.Click += new System.EventHandler(this.theFeesCopy_Click);
    		// 
    		// theCivilBase1
    		// 
    		this.theCivilBase1.DataBindings.Add(new System.Windows.Forms.Binding("ReadOnly", this.theControlBS, "IsReadOnly", true));
    		this.theCivilBase1.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.theRecordBS, "CivilBase1", true));
    		this.theCivilBase1.Location = new System.Drawing.Point(605, 114);
    		this.theCivilBase1.Name = "theCivilBase1";
    		this.theCivilBase1.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
    		this.theCivilBase1.Properties.Appearance.Options.UseTextOptions = true;
    		this.theCivilBase1.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
    		this.theCivilBase1.Properties.Mask.EditMask = "###,###,###,###,##0.00";
    		this.theCivilBase1.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
    		this.theCivilBase1.Properties.Mask.UseMaskAsDisplayFormat = true;
    		this.theCivilBase1.Size = new System.Drawing.Size(120, 20);
    		this.theCivilBase1.TabIndex = 5;
    		// 
    		// theTax1
    		// 
    		this.theTax1.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.theRecordBS, "Tax1", true));
    		this.theTax1.Location = new System.Drawing.Point(765, 114);
    		this.theTax1.Name = "theTax1";
    		this.theTax1.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
    		this.theTax1.Properties.Appearance.Options.UseTextOptions = true;
    		this.theTax1.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
    		this.theTax1.Properties.Mask.EditMask = "###,###,###,###,##0.00";
    		this.theTax1.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
    		this.theTax1.Properties.Mask.UseMaskAsDisplayFormat = true;
    		this.theTax1.Size = new System.Drawing.Size(120, 20);
    		this.theTax1.TabIndex = 6;
    		// 
    		// labelControl4
    		// 
    		this.labelControl4.Appearance.Options.UseTextOptions = true;
    		this.labelControl4.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
    		this.labelControl4.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
    		this.labelControl4.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
    		this.labelControl4.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
    		this.labelControl4.Location = new System.Drawing.Point(458, 42);
    		this.labelControl4.Name = "labelControl4";
    		this.labelControl4.Size = new System.Drawing.Size(120, 38);
    		this.labelControl4.TabIndex = 80;
    		this.labelControl4.Text = "всего";
    		// 
    		// labelControl5
    		// 
    		this.labelControl5.Appearance.Options.UseTextOptions = true;
    		this.labelControl5.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
    		this.labelControl5.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
    		this.labelControl5.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
    		this.labelControl5.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
    		this.labelControl5.Location = new System.Drawing.Point(595, 39);
    		this.labelControl5.Name = "labelControl5";
    		this.labelControl5.Size = new System.Drawing.Size(144, 42);
    		this.labelControl5.TabIndex = 81;
    		this.labelControl5.Text = "в т.ч. по гражданско-правовым договорам";
    		// 
    		// labelControl6
    		// 
    		this.labelControl6.Appearance.Options.UseTextOptions = true;
    		this.labelControl6.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
    		this.labelControl6.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Bottom;
    		this.labelControl6.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
    		this.labelControl6.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
    		this.labelControl6.Location = new System.Drawing.Point(106, 92);
    		this.labelControl6.Name = "labelControl6";
    		this.labelControl6.Size = new System.Drawing.Size(120, 16);
    		this.labelControl6.TabIndex = 82;
    		this.labelControl6.Text = "140";
    		// 
    		// labelControl7
    		// 
    		this.labelControl7.Appearance.Options.UseTextOptions = true;
    		this.labelControl7.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
    		this.labelControl7.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Bottom;
    		this.labelControl7.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
    		this.labelControl7.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
    		this.labelControl7.Location = new System.Drawing.Point(458, 92);
    		this.labelControl7.Name = "labelControl7";
    		this.labelControl7.Size = new System.Drawing.Size(120, 16);
    		this.labelControl7.TabIndex = 83;
    		this.labelControl7.Text = "150";
    		// 
    		// labelControl8
    		// 
    		this.labelControl8.Appearance.Options.UseTextOptions = true;
    		this.labelControl8.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
    		this.labelControl8.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Bottom;
    		this.labelControl8.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
    		this.labelControl8.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
    		this.labelControl8.Location = new System.Drawing.Point(605, 92);
    		this.labelControl8.Name = "labelControl8";
    		this.labelControl8.Size = new System.Drawing.Size(120, 16);
    		this.labelControl8.TabIndex = 84;
    		this.labelControl8.Text = "160";
    		// 
    		// labelControl9
    		// 
    		this.labelControl9.Appearance.Options.UseTextOptions = true;
    		this.labelControl9.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
    		this.labelControl9.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Bottom;
    		this.labelControl9.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
    		this.labelControl9.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
    		this.labelControl9.Location = new System.Drawing.Point(765, 92);
    		this.labelControl9.Name = "labelControl9";
    		this.labelControl9.Size = new System.Drawing.Size(120, 16);
    		this.labelControl9.TabIndex = 85;
    		this.labelControl9.Text = "170";
    		// 
    		// theTax2
    		// 
    		this.theTax2.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.theRecordBS, "Tax2", true));
    		this.theTax2.Location = new System.Drawing.Point(765, 140);
    		this.theTax2.Name = "theTax2";
    		this.theTax2.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
    		this.theTax2.Properties.Appearance.Options.UseTextOptions = true;
    		this.theTax2.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
    		this.theTax2.Properties.Mask.EditMask = "###,###,###,###,##0.00";
    		this.theTax2.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
    		this.theTax2.Properties.Mask.UseMaskAsDisplayFormat = true;
    		this.theTax2.Size = new System.Drawing.Size(120, 20);
    		this.theTax2.TabIndex = 11;
    		// 
    		// theCivilBase2
    		// 
    		this.theCivilBase2.DataBindings.Add(new System.Windows.Forms.Binding("ReadOnly", this.theControlBS, "IsReadOnly", true));
    		this.theCivilBase2.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.theRecordBS, "CivilBase2", true));
    		this.theCivilBase2.Location = new System.Drawing.Point(605, 140);
    		this.theCivilBase2.Name = "theCivilBase2";
    		this.theCivilBase2.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
    		this.theCivilBase2.Properties.Appearance.Options.UseTextOptions = true;
    		this.theCivilBase2.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
    		this.theCivilBase2.Properties.Mask.EditMask = "###,###,###,###,##0.00";
    		this.theCivilBase2.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
    		this.theCivilBase2.Properties.Mask.UseMaskAsDisplayFormat = true;
    		this.theCivilBase2.Size = new System.Drawing.Size(120, 20);
    		this.theCivilBase2.TabIndex = 10;
    		// 
    		// theBase2
    		// 
    		this.theBase2.DataBindings.Add(new System.Windows.Forms.Binding("ReadOnly", this.theControlBS, "IsReadOnly", true));
    		this.theBase2.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.theRecordBS, "Base2", true));
    		this.theBase2.Location = new System.Drawing.Point(458, 140);
    		this.theBase2.Name = "theBase2";
    		this.theBase2.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
    		this.theBase2.Properties.Appearance.Options.UseTextOptions = true;
    		this.theBase2.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
    		this.theBase2.Properties.Mask.EditMask = "###,###,###,###,##0.00";
    		this.theBase2.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
    		this.theBase2.Properties.Mask.UseMaskAsDisplayFormat = true;
    		this.theBase2.Size = new System.Drawing.Size(120, 20);
    		this.theBase2.TabIndex = 9;
    		// 
    		// theMain2
    		// 
    		this.theMain2.DataBindings.Add(new System.Windows.Forms.Binding("ReadOnly", this.theControlBS, "IsReadOnly", true));
    		this.theMain2.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.theRecordBS, "Fees2", true));
    		this.theMain2.Location = new System.Drawing.Point(106, 140);
    		this.theMain2.Name = "theMain2";
    		this.theMain2.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
    		this.theMain2.Properties.Appearance.Options.UseTextOptions = true;
    		this.theMain2.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
    		this.theMain2.Properties.Mask.EditMask = "###,###,###,###,##0.00";
    		this.theMain2.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
    		this.theMain2.Properties.Mask.UseMaskAsDisplayFormat = true;
    		this.theMain2.Size = new System.Drawing.Size(120, 20);
    		this.theMain2.TabIndex = 7;
    		// 
    		// theTax3
    		// 
    		this.theTax3.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.theRecordBS, "Tax3", true));
    		this.theTax3.Location = new System.Drawing.Point(765, 166);
    		this.theTax3.Name = "theTax3";
    		this.theTax3.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
    		this.theTax3.Properties.Appearance.Options.UseTextOptions = true;
    		this.theTax3.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
    		this.theTax3.Properties.Mask.EditMask = "###,###,###,###,##0.00";
    		this.theTax3.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
    		this.theTax3.Properties.Mask.UseMaskAsDisplayFormat = true;
    		this.theTax3.Size = new System.Drawing.Size(120, 20);
    		this.theTax3.TabIndex = 18;
    		// 
    		// theCivilBase3
    		// 
    		this.theCivilBase3.DataBindings.Add(new System.Windows.Forms.Binding("ReadOnly", this.theControlBS, "IsReadOnly", true));
    		this.theCivilBase3.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.theRecordBS, "CivilBase3", true));
    		this.theCivilBase3.Location = new System.Drawing.Point(605, 166);
    		this.theCivilBase3.Name = "theCivilBase3";
    		this.theCivilBase3.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
    		this.theCivilBase3.Properties.Appearance.Options.UseTextOptions = true;
    		this.theCivilBase3.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
    		this.theCivilBase3.Properties.Mask.EditMask = "###,###,###,###,##0.00";
    		this.theCivilBase3.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
    		this.theCivilBase3.Properties.Mask.UseMaskAsDisplayFormat = true;
    		this.theCivilBase3.Size = new System.Drawing.Size(120, 20);
    		this.theCivilBase3.TabIndex = 17;
    		// 
    		// theBase3
    		// 
    		this.theBase3.DataBindings.Add(new System.Windows.Forms.Binding("ReadOnly", this.theControlBS, "IsReadOnly", true));
    		this.theBase3.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.theRecordBS, "Base3", true));
    		this.theBase3.Location = new System.Drawing.Point(458, 166);
    		this.theBase3.Name = "theBase3";
    		this.theBase3.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
    		this.theBase3.Properties.Appearance.Options.UseTextOptions = true;
    		this.theBase3.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
    		this.theBase3.Properties.Mask.EditMask = "###,###,###,###,##0.00";
    		this.theBase3.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
    		this.theBase3.Properties.Mask.UseMaskAsDisplayFormat = true;
    		this.theBase3.Size = new System.Drawing.Size(120, 20);
    		this.theBase3.TabIndex = 16;
    		// 
    		// theMain3
    		// 
    		this.theMain3.DataBindings.Add(new System.Windows.Forms.Binding("ReadOnly", this.theControlBS, "IsReadOnly", true));
    		this.theMain3.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.theRecordBS, "Fees3", true));
    		this.theMain3.Location = new System.Drawing.Point(106, 166);
    		this.theMain3.Name = "theMain3";
    		this.theMain3.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
    		this.theMain3.Properties.Appearance.Options.UseTextOptions = true;
    		this.theMain3.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
    		this.theMain3.Properties.Mask.EditMask = "###,###,###,###,##0.00";
    		this.theMain3.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
    		this.theMain3.Properties.Mask.UseMaskAsDisplayFormat = true;
    		this.theMain3.Size = new System.Drawing.Size(120, 20);
    		this.theMain3.TabIndex = 12;
    		// 
    		// theFeesScatter
    		// 
    		this.theFeesScatter.Image = ((System.Drawing.Image)(resources.GetObject("theFeesScatter.Image")));
    		this.theFeesScatter.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
    		this.theFeesScatter.Location = new System.Drawing.Point(232, 154);
    		this.theFeesScatter.Name = "theFeesScatter";
    		this.theFeesScatter.Size = new System.Drawing.Size(34, 34);
    		this.theFeesScatter.TabIndex = 13;
    		this.theFeesScatter.ToolTip = "Рассчитать базу страховых взносов (сразу по всем категориям)";
    		this.theFeesScatter.Click += new System.EventHandler(this.theFeesScatter_Click);
    		// 
    		// theBottomSeparator
    		// 
    		this.theBottomSeparator.Location = new System.Drawing.Point(95, 34);
    		this.theBottomSeparator.Name = "theBottomSeparator";
    		this.theBottomSeparator.Padding = new System.Windows.Forms.Padding(0);
    		this.theBottomSeparator.Size = new System.Drawing.Size(647, 2);
    		this.theBottomSeparator.TabIndex = 107;
    		this.theBottomSeparator.TabStop = false;
    		// 
    		// separatorControl1
    		// 
    		this.separatorControl1.LineOrientation = System.Windows.Forms.Orientation.Vertical;
    		this.separatorControl1.Location = new System.Drawing.Point(224, 39);
    		this.separatorControl1.Name = "separatorControl1";
    		this.separatorControl1.Padding = new System.Windows.Forms.Padding(0);
    		this.separatorControl1.Size = new System.Drawing.Size(2, 71);
    		this.separatorControl1.TabIndex = 108;
    		this.separatorControl1.TabStop = false;
    		// 
    		// separatorControl2
    		// 
    		this.separatorControl2.LineOrientation = System.Windows.Forms.Orientation.Vertical;
    		this.separatorControl2.Location = new System.Drawing.Point(745, -1);
    		this.separatorControl2.Name = "separatorControl2";
    		this.separatorControl2.Padding = new System.Windows.Forms.Padding(0);
    		this.separatorControl2.Size = new System.Drawing.Size(2, 110);
    		this.separatorControl2.TabIndex = 109;
    		this.separatorControl2.TabStop = false;
    		// 
    		// separatorControl3
    		// 
    		this.separatorControl3.LineOrientation = System.Windows.Forms.Orientation.Vertical;
    		this.separatorControl3.Location = new System.Drawing.Point(587, 35);
    		this.separatorControl3.Name = "separatorControl3";
    		this.separatorControl3.Padding = new System.Windows.Forms.Padding(0);
    		this.separatorControl3.Size = new System.Drawing.Size(2, 75);
    		this.separatorControl3.TabIndex = 110;
    		this.separatorControl3.TabStop = false;
    		// 
    		// separatorControl4
    		// 
    		this.separatorControl4.LineOrientation = System.Windows.Forms.Orientation.Vertical;
    		this.separatorControl4.Location = new System.Drawing.Point(98, 0);
    		this.separatorControl4.Name = "separatorControl4";
    		this.separatorControl4.Padding = new System.Windows.Forms.Padding(0);
    		this.separatorControl4.Size = new System.Drawing.Size(2, 110);
    		this.separatorControl4.TabIndex = 111;
    		this.separatorControl4.TabStop = false;
    		// 
    		// separatorControl5
    		// 
    		this.separatorControl5.Location = new System.Drawing.Point(3, 88);
    		this.separatorControl5.Name = "separatorControl5";
    		this.separatorControl5.Padding = new System.Windows.Forms.Padding(0);
    		this.separatorControl5.Size = new System.Drawing.Size(890, 2);
    		this.separatorControl5.TabIndex = 112;
    		this.separatorControl5.TabStop = false;
    		// 
    		// separatorControl6
    		// 
    		this.separatorControl6.LineOrientation = System.Windows.Forms.Orientation.Vertical;
    		this.separatorControl6.Location = new System.Drawing.Point(407, 0);
    		this.separatorControl6.Name = "separatorControl6";
    		this.separatorControl6.Padding = new System.Windows.Forms.Padding(0);
    		this.separatorControl6.Size = new System.Drawing.Size(2, 110);
    		this.separatorControl6.TabIndex = 119;
    		this.separatorControl6.TabStop = false;
    		// 
    		// theCivilFeesScatter
    		// 
    		this.theCivilFeesScatter.Image = ((System.Drawing.Image)(resources.GetObject("theCivilFeesScatter.Image")));
    		this.theCivilFeesScatter.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
    		this.theCivilFeesScatter.Location = new System.Drawing.Point(407, 154);
    		this.theCivilFeesScatter.Name = "theCivilFeesScatter";
    		this.theCivilFeesScatter.Size = new System.Drawing.Size(34, 34);
    		this.theCivilFeesScatter.TabIndex = 15;
    		this.theCivilFeesScatter.ToolTip = "Перенести в базу по ГПД (для всех категорий сразу)";
    		this.theCivilFeesScatter.Click += new System.EventHandler(this.theCivilFeesScatter_Click);
    		// 
    		// theCivilMain3
    		// 
    		this.theCivilMain3.DataBindings.Add(new System.Windows.Forms.Binding("ReadOnly", this.theControlBS, "IsReadOnly", true));
    		this.theCivilMain3.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.theRecordBS, "CivilFees3", true));
    		this.theCivilMain3.Location = new System.Drawing.Point(281, 166);
    		this.theCivilMain3.Name = "theCivilMain3";
    		this.theCivilMain3.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
    		this.theCivilMain3.Properties.Appearance.Options.UseTextOptions = true;
    		this.theCivilMain3.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
    		this.theCivilMain3.Properties.Mask.EditMask = "###,###,###,###,##0.00";
    		this.theCivilMain3.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
    		this.theCivilMain3.Properties.Mask.UseMaskAsDisplayFormat = true;
    		this.theCivilMain3.Size = new System.Drawing.Size(120, 20);
    		this.theCivilMain3.TabIndex = 14;
    		// 
    		// theCivilMain2
    		// 
    		this.theCivilMain2.DataBindings.Add(new System.Windows.Forms.Binding("ReadOnly", this.theControlBS, "IsReadOnly", true));
    		this.theCivilMain2.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.theRecordBS, "CivilFees2", true));
    		this.theCivilMain2.Location = new System.Drawing.Point(281, 140);
    		this.theCivilMain2.Name = "theCivilMain2";
    		this.theCivilMain2.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
    		this.theCivilMain2.Properties.Appearance.Options.UseTextOptions = true;
    		this.theCivilMain2.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
    		this.theCivilMain2.Properties.Mask.EditMask = "###,###,###,###,##0.00";
    		this.theCivilMain2.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
    		this.theCivilMain2.Properties.Mask.UseMaskAsDisplayFormat = true;
    		this.theCivilMain2.Size = new System.Drawing.Size(120, 20);
    		this.theCivilMain2.TabIndex = 8;
    		// 
    		// labelControl12
    		// 
    		this.labelControl12.Appearance.Options.UseTextOptions = true;
    		this.labelControl12.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
    		this.labelControl12.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Bottom;
    		this.labelControl12.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
    		this.labelControl12.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
    		this.labelControl12.Location = new System.Drawing.Point(281, 92);
    		this.labelControl12.Name = "labelControl12";
    		this.labelControl12.Size = new System.Drawing.Size(120, 16);
    		this.labelControl12.TabIndex = 118;
    		this.labelControl12.Text = "141";
    		// 
    		// theCivilFeesCopy
    		// 
    		this.theCivilFeesCopy.Image = ((System.Drawing.Image)(resources.GetObject("theCivilFeesCopy.Image")));
    		this.theCivilFeesCopy.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
    		this.theCivilFeesCopy.Location = new System.Drawing.Point(407, 114);
    		this.theCivilFeesCopy.Name = "theCivilFeesCopy";
    		this.theCivilFeesCopy.Size = new System.Drawing.Size(34, 34);
    		this.theCivilFeesCopy.TabIndex = 3;
    		this.theCivilFeesCopy.ToolTip = "Скопировать сумму ГПД во 2-й и 3-й месяцы";
    		this.theCivilFeesCopy.Click += new System.EventHandler(this.theCivilFeesCopy_Click);
    		// 
    		// theCivilMain1
    		// 
    		this.theCivilMain1.DataBindings.Add(new System.Windows.Forms.Binding("ReadOnly", this.theControlBS, "IsReadOnly", true));
    		this.theCivilMain1.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.theRecordBS, "CivilFees1", true));
    		this.theCivilMain1.Location = new System.Drawing.Point(281, 114);
    		this.theCivilMain1.Name = "theCivilMain1";
    		this.theCivilMain1.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
    		this.theCivilMain1.Properties.Appearance.Options.UseTextOptions = true;
    		this.theCivilMain1.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
    		this.theCivilMain1.Properties.Mask.EditMask = "###,###,###,###,##0.00";
    		this.theCivilMain1.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
    		this.theCivilMain1.Properties.Mask.UseMaskAsDisplayFormat = true;
    		this.theCivilMain1.Size = new System.Drawing.Size(120, 20);
    		this.theCivilMain1.TabIndex = 2;
    		// 
    		// labelControl14
    		// 
    		this.labelControl14.Appearance.Options.UseTextOptions = true;
    		this.labelControl14.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
    		this.labelControl14.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
    		this.labelControl14.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
    		this.labelControl14.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
    		this.labelControl14.Location = new System.Drawing.Point(257, 39);
    		this.labelControl14.Name = "labelControl14";
    		this.labelControl14.Size = new System.Drawing.Size(144, 42);
    		this.labelControl14.TabIndex = 121;
    		this.labelControl14.Text = "в т.ч. по гражданско-правовым договорам";
    		// 
    		// labelControl15
    		// 
    		this.labelControl15.Appearance.Options.UseTextOptions = true;
    		this.labelControl15.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
    		this.labelControl15.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
    		this.labelControl15.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
    		this.labelControl15.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
    		this.labelControl15.Location = new System.Drawing.Point(103, 42);
    		this.labelControl15.Name = "labelControl15";
    		this.labelControl15.Size = new System.Drawing.Size(120, 38);
    		this.labelControl15.TabIndex = 120;
    		this.labelControl15.Text = "всего";
    		// 
    		// theIsEnabled1
    		// 
    		this.theIsEnabled1.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.theRecordBS, "IsEnabled1", true));
    		this.theIsEnabled1.DataBindings.Add(new System.Windows.Forms.Binding("ReadOnly", this.theControlBS, "IsReadOnly", true));
    		this.theIsEnabled1.Location = new System.Drawing.Point(6, 114);
    		this.theIsEnabled1.Name = "theIsEnabled1";
    		this.theIsEnabled1.Properties.Caption = "  1-й месяц:";
    		this.theIsEnabled1.Size = new System.Drawing.Size(87, 19);
    		this.theIsEnabled1.TabIndex = 122;
    		// 
    		// theIsEnabled2
    		// 
    		this.theIsEnabled2.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.theRecordBS, "IsEnabled2", true));
    		this.theIsEnabled2.DataBindings.Add(new System.Windows.Forms.Binding("ReadOnly", this.theControlBS, "IsReadOnly", true));
    		this.theIsEnabled2.Location = new System.Drawing.Point(6, 140);
    		this.theIsEnabled2.Name = "theIsEnabled2";
    		this.theIsEnabled2.Properties.Caption = "  2-й месяц:";
    		this.theIsEnabled2.Size = new System.Drawing.Size(87, 19);
    		this.theIsEnabled2.TabIndex = 123;
    		// 
    		// theIsEnabled3
    		// 
    		this.theIsEnabled3.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.theRecordBS, "IsEnabled3", true));
    		this.theIsEnabled3.DataBindings.Add(new System.Windows.Forms.Binding("ReadOnly", this.theControlBS, "IsReadOnly", true));
    		this.theIsEnabled3.Location = new System.Drawing.Point(6, 166);
    		this.theIsEnabled3.Name = "theIsEnabled3";
    		this.theIsEnabled3.Properties.Caption = "  3-й месяц:";
    		this.theIsEnabled3.Size = new System.Drawing.Size(87, 19);
    		this.theIsEnabled3.TabIndex = 124;
    		// 
    		// MainBox
    		// 
    		this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
    		this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
    		this.Controls.Add(this.theIsEnabled3);
    		this.Controls.Add(this.theIsEnabled2);
    		this.Controls.Add(this.theIsEnabled1);
    		this.Controls.Add(this.labelControl14);
    		this.Controls.Add(this.labelControl15);
    		this.Controls.Add(this.theBottomSeparator);
    		this.Controls.Add(this.separatorControl6);
    		this.Controls.Add(this.theCivilFeesScatter);
    		this.Controls.Add(this.theCivilMain3);
    		this.Controls.Add(this.theCivilMain2);
    		this.Controls.Add(this.labelControl12);
    		this.Controls.Add(this.theCivilFeesCopy);
    		this.Controls.Add(this.theCivilMain1);
    		this.Controls.Add(this.separatorControl4);
    		this.Controls.Add(this.separatorControl3);
    		this.Controls.Add(this.separatorControl2);
    		this.Controls.Add(this.separatorControl1);
    		this.Controls.Add(this.theFeesScatter);
    		this.Controls.Add(this.theTax3);
    		this.Controls.Add(this.theCivilBase3);
    		this.Controls.Add(this.theBase3);
    		this.Controls.Add(this.theMain3);
    		this.Controls.Add(this.theTax2);
    		this.Controls.Add(this.theCivilBase2);
    		this.Controls.Add(this.theBase2);
    		this.Controls.Add(this.theMain2);
    		this.Controls.Add(this.labelControl9);
    		this.Controls.Add(this.labelControl8);
    		this.Controls.Add(this.labelControl7);
    		this.Controls.Add(this.labelControl6);
    		this.Controls.Add(this.labelControl5);
    		this.Controls.Add(this.labelControl4);
    		this.Controls.Add(this.theTax1);
    		this.Controls.Add(this.theCivilBase1);
    		this.Controls.Add(this.theFeesCopy);
    		this.Controls.Add(this.theBase1);
    		this.Controls.Add(this.labelControl3);
    		this.Controls.Add(this.labelControl2);
    		this.Controls.Add(this.labelControl1);
    		this.Controls.Add(this.theMain1);
    		this.Controls.Add(this.separatorControl5);
    		this.Name = "MainBox";
    		this.Size = new System.Drawing.Size(894, 195);
    		((System.ComponentModel.ISupportInitialize)(this.theRecordBS)).EndInit();
    		((System.ComponentModel.ISupportInitialize)(this.theControlBS)).EndInit();
    		((System.ComponentModel.ISupportInitialize)(this.theMain1.Properties)).EndInit();
    		((System.ComponentModel.ISupportInitialize)(this.theBase1.Properties)).EndInit();
    		((System.ComponentModel.ISupportInitialize)(this.theCivilBase1.Properties)).EndInit();
    		((System.ComponentModel.ISupportInitialize)(this.theTax1.Properties)).EndInit();
    		((System.ComponentModel.ISupportInitialize)(this.theTax2.Properties)).EndInit();
    		((System.ComponentModel.ISupportInitialize)(this.theCivilBase2.Properties)).EndInit();
    		((System.ComponentModel.ISupportInitialize)(this.theBase2.Properties)).EndInit();
    		((System.ComponentModel.ISupportInitialize)(this.theMain2.Properties)).EndInit();
    		((System.ComponentModel.ISupportInitialize)(this.theTax3.Properties)).EndInit();
    		((System.ComponentModel.ISupportInitialize)(this.theCivilBase3.Properties)).EndInit();
    		((System.ComponentModel.ISupportInitialize)(this.theBase3.Properties)).EndInit();
    		((System.ComponentModel.ISupportInitialize)(this.theMain3.Properties)).EndInit();
    		((System.ComponentModel.ISupportInitialize)(this.theBottomSeparator)).EndInit();
    		((System.ComponentModel.ISupportInitialize)(this.separatorControl1)).EndInit();
    		((System.ComponentModel.ISupportInitialize)(this.separatorControl2)).EndInit();
    		((System.ComponentModel.ISupportInitialize)(this.separatorControl3)).EndInit();
    		((System.ComponentModel.ISupportInitialize)(this.separatorControl4)).EndInit();
    		((System.ComponentModel.ISupportInitialize)(this.separatorControl5)).EndInit();
    		((System.ComponentModel.ISupportInitialize)(this.separatorControl6)).EndInit();
    		((System.ComponentModel.ISupportInitialize)(this.theCivilMain3.Properties)).EndInit();
    		((System.ComponentModel.ISupportInitialize)(this.theCivilMain2.Properties)).EndInit();
    		((System.ComponentModel.ISupportInitialize)(this.theCivilMain1.Properties)).EndInit();
    		((System.ComponentModel.ISupportInitialize)(this.theIsEnabled1.Properties)).EndInit();
    		((System.ComponentModel.ISupportInitialize)(this.theIsEnabled2.Properties)).EndInit();
    		((System.ComponentModel.ISupportInitialize)(this.theIsEnabled3.Properties)).EndInit();
    		this.ResumeLayout(false);
    	}

    }
}
