namespace DrasaVex.Client.Main.Pfr.Concrete.Rsv.Rsv_2017
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    partial class MainBox
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainBox));
            this.theRecordBS = new System.Windows.Forms.BindingSource(this.components);
            this.theControlBS = new System.Windows.Forms.BindingSource(this.components);
            this.theMain1 = new DrasaVex.Client.Main.Pfr.SDCore.SDTextEdit();
            this.labelControl13 = new DevExpress.XtraEditors.LabelControl();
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
            this.labelControl10 = new DevExpress.XtraEditors.LabelControl();
            this.theTax3 = new DrasaVex.Client.Main.Pfr.SDCore.SDTextEdit();
            this.theCivilBase3 = new DrasaVex.Client.Main.Pfr.SDCore.SDTextEdit();
            this.theBase3 = new DrasaVex.Client.Main.Pfr.SDCore.SDTextEdit();
            this.theMain3 = new DrasaVex.Client.Main.Pfr.SDCore.SDTextEdit();
            this.labelControl11 = new DevExpress.XtraEditors.LabelControl();
            this.theFeesPast = new DrasaVex.Client.Main.Pfr.SDCore.SDTextEdit();
            this.labelControl12 = new DevExpress.XtraEditors.LabelControl();
            this.theBasePast = new DrasaVex.Client.Main.Pfr.SDCore.SDTextEdit();
            this.theCivilBasePast = new DrasaVex.Client.Main.Pfr.SDCore.SDTextEdit();
            this.theTaxPast = new DrasaVex.Client.Main.Pfr.SDCore.SDTextEdit();
            this.theTaxAccum = new DrasaVex.Client.Main.Pfr.SDCore.SDTextEdit();
            this.theCivilBaseAccum = new DrasaVex.Client.Main.Pfr.SDCore.SDTextEdit();
            this.theBaseAccum = new DrasaVex.Client.Main.Pfr.SDCore.SDTextEdit();
            this.labelControl14 = new DevExpress.XtraEditors.LabelControl();
            this.theFeesAccum = new DrasaVex.Client.Main.Pfr.SDCore.SDTextEdit();
            this.theFeesScatter = new DevExpress.XtraEditors.SimpleButton();
            this.theBottomSeparator = new DevExpress.XtraEditors.SeparatorControl();
            this.separatorControl1 = new DevExpress.XtraEditors.SeparatorControl();
            this.separatorControl2 = new DevExpress.XtraEditors.SeparatorControl();
            this.separatorControl3 = new DevExpress.XtraEditors.SeparatorControl();
            this.separatorControl4 = new DevExpress.XtraEditors.SeparatorControl();
            this.separatorControl5 = new DevExpress.XtraEditors.SeparatorControl();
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
            ((System.ComponentModel.ISupportInitialize)(this.theFeesPast.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.theBasePast.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.theCivilBasePast.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.theTaxPast.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.theTaxAccum.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.theCivilBaseAccum.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.theBaseAccum.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.theFeesAccum.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.theBottomSeparator)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.separatorControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.separatorControl2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.separatorControl3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.separatorControl4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.separatorControl5)).BeginInit();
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
            this.theMain1.TabIndex = 71;
            // 
            // labelControl13
            // 
            this.labelControl13.Appearance.Options.UseTextOptions = true;
            this.labelControl13.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.labelControl13.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.labelControl13.Location = new System.Drawing.Point(0, 117);
            this.labelControl13.Name = "labelControl13";
            this.labelControl13.Size = new System.Drawing.Size(100, 13);
            this.labelControl13.TabIndex = 72;
            this.labelControl13.Text = "1-й месяц:";
            // 
            // labelControl1
            // 
            this.labelControl1.Appearance.Options.UseTextOptions = true;
            this.labelControl1.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.labelControl1.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Top;
            this.labelControl1.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.labelControl1.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.labelControl1.Location = new System.Drawing.Point(593, 0);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(120, 84);
            this.labelControl1.TabIndex = 73;
            this.labelControl1.Text = "Сумма исчисленных страховых взносов с базы исчисления страховых взносов, не пр" +
    "евышающих предельную величину";
            // 
            // labelControl2
            // 
            this.labelControl2.Appearance.Options.UseTextOptions = true;
            this.labelControl2.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.labelControl2.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Top;
            this.labelControl2.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.labelControl2.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.labelControl2.Location = new System.Drawing.Point(106, 10);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(120, 38);
            this.labelControl2.TabIndex = 74;
            this.labelControl2.Text = "Сумма выплат и иных вознаграждений";
            // 
            // labelControl3
            // 
            this.labelControl3.Appearance.Options.UseTextOptions = true;
            this.labelControl3.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.labelControl3.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Top;
            this.labelControl3.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.labelControl3.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.labelControl3.Location = new System.Drawing.Point(271, 0);
            this.labelControl3.Name = "labelControl3";
            this.labelControl3.Size = new System.Drawing.Size(296, 31);
            this.labelControl3.TabIndex = 75;
            this.labelControl3.Text = "База для исчисления страховых взносов на ОПС в пределах предельной величины";
            // 
            // theBase1
            // 
            this.theBase1.DataBindings.Add(new System.Windows.Forms.Binding("ReadOnly", this.theControlBS, "IsReadOnly", true));
            this.theBase1.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.theRecordBS, "Base1", true));
            this.theBase1.Location = new System.Drawing.Point(286, 114);
            this.theBase1.Name = "theBase1";
            this.theBase1.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.theBase1.Properties.Appearance.Options.UseTextOptions = true;
            this.theBase1.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.theBase1.Properties.Mask.EditMask = "###,###,###,###,##0.00";
            this.theBase1.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.theBase1.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.theBase1.Size = new System.Drawing.Size(120, 20);
            this.theBase1.TabIndex = 76;
            // 
            // theFeesCopy
            // 
            this.theFeesCopy.Image = ((System.Drawing.Image)(resources.GetObject("theFeesCopy.Image")));
            this.theFeesCopy.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            this.theFeesCopy.Location = new System.Drawing.Point(232, 114);
            this.theFeesCopy.Name = "theFeesCopy";
            this.theFeesCopy.Size = new System.Drawing.Size(34, 34);
            this.theFeesCopy.TabIndex = 77;
            this.theFeesCopy.ToolTip = "Скопировать сумму во 2-й и 3-й месяцы";
            this.theFeesCopy.Click += new System.EventHandler(this.theFeesCopy_Click);
            // 
            // theCivilBase1
            // 
            this.theCivilBase1.DataBindings.Add(new System.Windows.Forms.Binding("ReadOnly", this.theControlBS, "IsReadOnly", true));
            this.theCivilBase1.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.theRecordBS, "CivilBase1", true));
            this.theCivilBase1.Location = new System.Drawing.Point(433, 114);
            this.theCivilBase1.Name = "theCivilBase1";
            this.theCivilBase1.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.theCivilBase1.Properties.Appearance.Options.UseTextOptions = true;
            this.theCivilBase1.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.theCivilBase1.Properties.Mask.EditMask = "###,###,###,###,##0.00";
            this.theCivilBase1.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.theCivilBase1.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.theCivilBase1.Size = new System.Drawing.Size(120, 20);
            this.theCivilBase1.TabIndex = 78;
            // 
            // theTax1
            // 
            this.theTax1.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.theRecordBS, "Tax1", true));
            this.theTax1.Location = new System.Drawing.Point(593, 114);
            this.theTax1.Name = "theTax1";
            this.theTax1.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.theTax1.Properties.Appearance.Options.UseTextOptions = true;
            this.theTax1.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.theTax1.Properties.Mask.EditMask = "###,###,###,###,##0.00";
            this.theTax1.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.theTax1.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.theTax1.Size = new System.Drawing.Size(120, 20);
            this.theTax1.TabIndex = 79;
            // 
            // labelControl4
            // 
            this.labelControl4.Appearance.Options.UseTextOptions = true;
            this.labelControl4.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.labelControl4.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.labelControl4.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.labelControl4.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.labelControl4.Location = new System.Drawing.Point(286, 33);
            this.labelControl4.Name = "labelControl4";
            this.labelControl4.Size = new System.Drawing.Size(120, 42);
            this.labelControl4.TabIndex = 80;
            this.labelControl4.Text = "всего";
            // 
            // labelControl5
            // 
            this.labelControl5.Appearance.Options.UseTextOptions = true;
            this.labelControl5.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.labelControl5.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.labelControl5.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.labelControl5.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.labelControl5.Location = new System.Drawing.Point(423, 33);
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
            this.labelControl6.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.labelControl6.Location = new System.Drawing.Point(106, 92);
            this.labelControl6.Name = "labelControl6";
            this.labelControl6.Size = new System.Drawing.Size(120, 16);
            this.labelControl6.TabIndex = 82;
            this.labelControl6.Text = "210";
            // 
            // labelControl7
            // 
            this.labelControl7.Appearance.Options.UseTextOptions = true;
            this.labelControl7.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.labelControl7.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Bottom;
            this.labelControl7.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.labelControl7.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.labelControl7.Location = new System.Drawing.Point(286, 92);
            this.labelControl7.Name = "labelControl7";
            this.labelControl7.Size = new System.Drawing.Size(120, 16);
            this.labelControl7.TabIndex = 83;
            this.labelControl7.Text = "220";
            // 
            // labelControl8
            // 
            this.labelControl8.Appearance.Options.UseTextOptions = true;
            this.labelControl8.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.labelControl8.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Bottom;
            this.labelControl8.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.labelControl8.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.labelControl8.Location = new System.Drawing.Point(433, 92);
            this.labelControl8.Name = "labelControl8";
            this.labelControl8.Size = new System.Drawing.Size(120, 16);
            this.labelControl8.TabIndex = 84;
            this.labelControl8.Text = "230";
            // 
            // labelControl9
            // 
            this.labelControl9.Appearance.Options.UseTextOptions = true;
            this.labelControl9.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.labelControl9.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Bottom;
            this.labelControl9.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.labelControl9.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.labelControl9.Location = new System.Drawing.Point(593, 92);
            this.labelControl9.Name = "labelControl9";
            this.labelControl9.Size = new System.Drawing.Size(120, 16);
            this.labelControl9.TabIndex = 85;
            this.labelControl9.Text = "240";
            // 
            // theTax2
            // 
            this.theTax2.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.theRecordBS, "Tax2", true));
            this.theTax2.Location = new System.Drawing.Point(593, 140);
            this.theTax2.Name = "theTax2";
            this.theTax2.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.theTax2.Properties.Appearance.Options.UseTextOptions = true;
            this.theTax2.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.theTax2.Properties.Mask.EditMask = "###,###,###,###,##0.00";
            this.theTax2.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.theTax2.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.theTax2.Size = new System.Drawing.Size(120, 20);
            this.theTax2.TabIndex = 90;
            // 
            // theCivilBase2
            // 
            this.theCivilBase2.DataBindings.Add(new System.Windows.Forms.Binding("ReadOnly", this.theControlBS, "IsReadOnly", true));
            this.theCivilBase2.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.theRecordBS, "CivilBase2", true));
            this.theCivilBase2.Location = new System.Drawing.Point(433, 140);
            this.theCivilBase2.Name = "theCivilBase2";
            this.theCivilBase2.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.theCivilBase2.Properties.Appearance.Options.UseTextOptions = true;
            this.theCivilBase2.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.theCivilBase2.Properties.Mask.EditMask = "###,###,###,###,##0.00";
            this.theCivilBase2.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.theCivilBase2.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.theCivilBase2.Size = new System.Drawing.Size(120, 20);
            this.theCivilBase2.TabIndex = 89;
            // 
            // theBase2
            // 
            this.theBase2.DataBindings.Add(new System.Windows.Forms.Binding("ReadOnly", this.theControlBS, "IsReadOnly", true));
            this.theBase2.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.theRecordBS, "Base2", true));
            this.theBase2.Location = new System.Drawing.Point(286, 140);
            this.theBase2.Name = "theBase2";
            this.theBase2.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.theBase2.Properties.Appearance.Options.UseTextOptions = true;
            this.theBase2.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.theBase2.Properties.Mask.EditMask = "###,###,###,###,##0.00";
            this.theBase2.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.theBase2.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.theBase2.Size = new System.Drawing.Size(120, 20);
            this.theBase2.TabIndex = 88;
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
            this.theMain2.TabIndex = 86;
            // 
            // labelControl10
            // 
            this.labelControl10.Appearance.Options.UseTextOptions = true;
            this.labelControl10.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.labelControl10.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.labelControl10.Location = new System.Drawing.Point(0, 143);
            this.labelControl10.Name = "labelControl10";
            this.labelControl10.Size = new System.Drawing.Size(100, 13);
            this.labelControl10.TabIndex = 87;
            this.labelControl10.Text = "2-й месяц:";
            // 
            // theTax3
            // 
            this.theTax3.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.theRecordBS, "Tax3", true));
            this.theTax3.Location = new System.Drawing.Point(593, 166);
            this.theTax3.Name = "theTax3";
            this.theTax3.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.theTax3.Properties.Appearance.Options.UseTextOptions = true;
            this.theTax3.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.theTax3.Properties.Mask.EditMask = "###,###,###,###,##0.00";
            this.theTax3.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.theTax3.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.theTax3.Size = new System.Drawing.Size(120, 20);
            this.theTax3.TabIndex = 95;
            // 
            // theCivilBase3
            // 
            this.theCivilBase3.DataBindings.Add(new System.Windows.Forms.Binding("ReadOnly", this.theControlBS, "IsReadOnly", true));
            this.theCivilBase3.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.theRecordBS, "CivilBase3", true));
            this.theCivilBase3.Location = new System.Drawing.Point(433, 166);
            this.theCivilBase3.Name = "theCivilBase3";
            this.theCivilBase3.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.theCivilBase3.Properties.Appearance.Options.UseTextOptions = true;
            this.theCivilBase3.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.theCivilBase3.Properties.Mask.EditMask = "###,###,###,###,##0.00";
            this.theCivilBase3.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.theCivilBase3.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.theCivilBase3.Size = new System.Drawing.Size(120, 20);
            this.theCivilBase3.TabIndex = 94;
            // 
            // theBase3
            // 
            this.theBase3.DataBindings.Add(new System.Windows.Forms.Binding("ReadOnly", this.theControlBS, "IsReadOnly", true));
            this.theBase3.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.theRecordBS, "Base3", true));
            this.theBase3.Location = new System.Drawing.Point(286, 166);
            this.theBase3.Name = "theBase3";
            this.theBase3.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.theBase3.Properties.Appearance.Options.UseTextOptions = true;
            this.theBase3.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.theBase3.Properties.Mask.EditMask = "###,###,###,###,##0.00";
            this.theBase3.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.theBase3.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.theBase3.Size = new System.Drawing.Size(120, 20);
            this.theBase3.TabIndex = 93;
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
            this.theMain3.TabIndex = 91;
            // 
            // labelControl11
            // 
            this.labelControl11.Appearance.Options.UseTextOptions = true;
            this.labelControl11.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.labelControl11.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.labelControl11.Location = new System.Drawing.Point(0, 169);
            this.labelControl11.Name = "labelControl11";
            this.labelControl11.Size = new System.Drawing.Size(100, 13);
            this.labelControl11.TabIndex = 92;
            this.labelControl11.Text = "3-й месяц:";
            // 
            // theFeesPast
            // 
            this.theFeesPast.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.theRecordBS, "FeesPast", true));
            this.theFeesPast.Location = new System.Drawing.Point(106, 213);
            this.theFeesPast.Name = "theFeesPast";
            this.theFeesPast.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.theFeesPast.Properties.Appearance.Options.UseTextOptions = true;
            this.theFeesPast.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.theFeesPast.Properties.DisplayFormat.FormatString = "###,###,###,###,##0.00";
            this.theFeesPast.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.theFeesPast.Properties.Mask.EditMask = "###,###,###,###,##0.00";
            this.theFeesPast.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.theFeesPast.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.theFeesPast.Properties.ReadOnly = true;
            this.theFeesPast.Size = new System.Drawing.Size(120, 20);
            this.theFeesPast.TabIndex = 96;
            // 
            // labelControl12
            // 
            this.labelControl12.Appearance.Options.UseTextOptions = true;
            this.labelControl12.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.labelControl12.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.labelControl12.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.labelControl12.Location = new System.Drawing.Point(0, 197);
            this.labelControl12.Name = "labelControl12";
            this.labelControl12.Size = new System.Drawing.Size(100, 36);
            this.labelControl12.TabIndex = 97;
            this.labelControl12.Text = "всего за прошлые периоды:";
            // 
            // theBasePast
            // 
            this.theBasePast.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.theRecordBS, "BasePast", true));
            this.theBasePast.Location = new System.Drawing.Point(286, 213);
            this.theBasePast.Name = "theBasePast";
            this.theBasePast.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.theBasePast.Properties.Appearance.Options.UseTextOptions = true;
            this.theBasePast.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.theBasePast.Properties.DisplayFormat.FormatString = "###,###,###,###,##0.00";
            this.theBasePast.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.theBasePast.Properties.Mask.EditMask = "###,###,###,###,##0.00";
            this.theBasePast.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.theBasePast.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.theBasePast.Properties.ReadOnly = true;
            this.theBasePast.Size = new System.Drawing.Size(120, 20);
            this.theBasePast.TabIndex = 98;
            // 
            // theCivilBasePast
            // 
            this.theCivilBasePast.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.theRecordBS, "CivilBasePast", true));
            this.theCivilBasePast.Location = new System.Drawing.Point(433, 213);
            this.theCivilBasePast.Name = "theCivilBasePast";
            this.theCivilBasePast.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.theCivilBasePast.Properties.Appearance.Options.UseTextOptions = true;
            this.theCivilBasePast.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.theCivilBasePast.Properties.DisplayFormat.FormatString = "###,###,###,###,##0.00";
            this.theCivilBasePast.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.theCivilBasePast.Properties.Mask.EditMask = "###,###,###,###,##0.00";
            this.theCivilBasePast.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.theCivilBasePast.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.theCivilBasePast.Properties.ReadOnly = true;
            this.theCivilBasePast.Size = new System.Drawing.Size(120, 20);
            this.theCivilBasePast.TabIndex = 99;
            // 
            // theTaxPast
            // 
            this.theTaxPast.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.theRecordBS, "TaxPast", true));
            this.theTaxPast.Location = new System.Drawing.Point(593, 213);
            this.theTaxPast.Name = "theTaxPast";
            this.theTaxPast.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.theTaxPast.Properties.Appearance.Options.UseTextOptions = true;
            this.theTaxPast.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.theTaxPast.Properties.DisplayFormat.FormatString = "###,###,###,###,##0.00";
            this.theTaxPast.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.theTaxPast.Properties.Mask.EditMask = "###,###,###,###,##0.00";
            this.theTaxPast.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.theTaxPast.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.theTaxPast.Properties.ReadOnly = true;
            this.theTaxPast.Size = new System.Drawing.Size(120, 20);
            this.theTaxPast.TabIndex = 100;
            // 
            // theTaxAccum
            // 
            this.theTaxAccum.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.theRecordBS, "AllYearTax", true));
            this.theTaxAccum.Location = new System.Drawing.Point(593, 258);
            this.theTaxAccum.Name = "theTaxAccum";
            this.theTaxAccum.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.theTaxAccum.Properties.Appearance.Options.UseTextOptions = true;
            this.theTaxAccum.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.theTaxAccum.Properties.DisplayFormat.FormatString = "###,###,###,###,##0.00";
            this.theTaxAccum.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.theTaxAccum.Properties.Mask.EditMask = "###,###,###,###,##0.00";
            this.theTaxAccum.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.theTaxAccum.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.theTaxAccum.Properties.ReadOnly = true;
            this.theTaxAccum.Size = new System.Drawing.Size(120, 20);
            this.theTaxAccum.TabIndex = 105;
            // 
            // theCivilBaseAccum
            // 
            this.theCivilBaseAccum.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.theRecordBS, "AllYearCivilBase", true));
            this.theCivilBaseAccum.Location = new System.Drawing.Point(433, 258);
            this.theCivilBaseAccum.Name = "theCivilBaseAccum";
            this.theCivilBaseAccum.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.theCivilBaseAccum.Properties.Appearance.Options.UseTextOptions = true;
            this.theCivilBaseAccum.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.theCivilBaseAccum.Properties.DisplayFormat.FormatString = "###,###,###,###,##0.00";
            this.theCivilBaseAccum.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.theCivilBaseAccum.Properties.Mask.EditMask = "###,###,###,###,##0.00";
            this.theCivilBaseAccum.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.theCivilBaseAccum.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.theCivilBaseAccum.Properties.ReadOnly = true;
            this.theCivilBaseAccum.Size = new System.Drawing.Size(120, 20);
            this.theCivilBaseAccum.TabIndex = 104;
            // 
            // theBaseAccum
            // 
            this.theBaseAccum.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.theRecordBS, "AllYearBase", true));
            this.theBaseAccum.Location = new System.Drawing.Point(286, 258);
            this.theBaseAccum.Name = "theBaseAccum";
            this.theBaseAccum.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.theBaseAccum.Properties.Appearance.Options.UseTextOptions = true;
            this.theBaseAccum.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.theBaseAccum.Properties.DisplayFormat.FormatString = "###,###,###,###,##0.00";
            this.theBaseAccum.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.theBaseAccum.Properties.Mask.EditMask = "###,###,###,###,##0.00";
            this.theBaseAccum.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.theBaseAccum.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.theBaseAccum.Properties.ReadOnly = true;
            this.theBaseAccum.Size = new System.Drawing.Size(120, 20);
            this.theBaseAccum.TabIndex = 103;
            // 
            // labelControl14
            // 
            this.labelControl14.Appearance.Options.UseTextOptions = true;
            this.labelControl14.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.labelControl14.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.labelControl14.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.labelControl14.Location = new System.Drawing.Point(0, 242);
            this.labelControl14.Name = "labelControl14";
            this.labelControl14.Size = new System.Drawing.Size(100, 36);
            this.labelControl14.TabIndex = 102;
            this.labelControl14.Text = "всего с начала года:";
            // 
            // theFeesAccum
            // 
            this.theFeesAccum.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.theRecordBS, "AllYearFees", true));
            this.theFeesAccum.Location = new System.Drawing.Point(106, 258);
            this.theFeesAccum.Name = "theFeesAccum";
            this.theFeesAccum.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.theFeesAccum.Properties.Appearance.Options.UseTextOptions = true;
            this.theFeesAccum.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.theFeesAccum.Properties.DisplayFormat.FormatString = "###,###,###,###,##0.00";
            this.theFeesAccum.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.theFeesAccum.Properties.Mask.EditMask = "###,###,###,###,##0.00";
            this.theFeesAccum.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.theFeesAccum.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.theFeesAccum.Properties.ReadOnly = true;
            this.theFeesAccum.Size = new System.Drawing.Size(120, 20);
            this.theFeesAccum.TabIndex = 101;
            // 
            // theFeesScatter
            // 
            this.theFeesScatter.Image = ((System.Drawing.Image)(resources.GetObject("theFeesScatter.Image")));
            this.theFeesScatter.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            this.theFeesScatter.Location = new System.Drawing.Point(232, 244);
            this.theFeesScatter.Name = "theFeesScatter";
            this.theFeesScatter.Size = new System.Drawing.Size(34, 34);
            this.theFeesScatter.TabIndex = 106;
            this.theFeesScatter.ToolTip = "Рассчитать базу страховых взносов";
            this.theFeesScatter.Click += new System.EventHandler(this.theFeesScatter_Click);
            // 
            // theBottomSeparator
            // 
            this.theBottomSeparator.Location = new System.Drawing.Point(233, 31);
            this.theBottomSeparator.Name = "theBottomSeparator";
            this.theBottomSeparator.Padding = new System.Windows.Forms.Padding(0);
            this.theBottomSeparator.Size = new System.Drawing.Size(339, 2);
            this.theBottomSeparator.TabIndex = 107;
            this.theBottomSeparator.TabStop = false;
            // 
            // separatorControl1
            // 
            this.separatorControl1.LineOrientation = System.Windows.Forms.Orientation.Vertical;
            this.separatorControl1.Location = new System.Drawing.Point(232, 0);
            this.separatorControl1.Name = "separatorControl1";
            this.separatorControl1.Padding = new System.Windows.Forms.Padding(0);
            this.separatorControl1.Size = new System.Drawing.Size(2, 110);
            this.separatorControl1.TabIndex = 108;
            this.separatorControl1.TabStop = false;
            // 
            // separatorControl2
            // 
            this.separatorControl2.LineOrientation = System.Windows.Forms.Orientation.Vertical;
            this.separatorControl2.Location = new System.Drawing.Point(573, -1);
            this.separatorControl2.Name = "separatorControl2";
            this.separatorControl2.Padding = new System.Windows.Forms.Padding(0);
            this.separatorControl2.Size = new System.Drawing.Size(2, 110);
            this.separatorControl2.TabIndex = 109;
            this.separatorControl2.TabStop = false;
            // 
            // separatorControl3
            // 
            this.separatorControl3.LineOrientation = System.Windows.Forms.Orientation.Vertical;
            this.separatorControl3.Location = new System.Drawing.Point(415, 35);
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
            this.separatorControl5.Location = new System.Drawing.Point(0, 86);
            this.separatorControl5.Name = "separatorControl5";
            this.separatorControl5.Padding = new System.Windows.Forms.Padding(0);
            this.separatorControl5.Size = new System.Drawing.Size(718, 2);
            this.separatorControl5.TabIndex = 112;
            this.separatorControl5.TabStop = false;
            // 
            // MainBox
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.separatorControl4);
            this.Controls.Add(this.separatorControl3);
            this.Controls.Add(this.separatorControl2);
            this.Controls.Add(this.separatorControl1);
            this.Controls.Add(this.theBottomSeparator);
            this.Controls.Add(this.theFeesScatter);
            this.Controls.Add(this.theTaxAccum);
            this.Controls.Add(this.theCivilBaseAccum);
            this.Controls.Add(this.theBaseAccum);
            this.Controls.Add(this.labelControl14);
            this.Controls.Add(this.theFeesAccum);
            this.Controls.Add(this.theTaxPast);
            this.Controls.Add(this.theCivilBasePast);
            this.Controls.Add(this.theBasePast);
            this.Controls.Add(this.labelControl12);
            this.Controls.Add(this.theFeesPast);
            this.Controls.Add(this.theTax3);
            this.Controls.Add(this.theCivilBase3);
            this.Controls.Add(this.theBase3);
            this.Controls.Add(this.theMain3);
            this.Controls.Add(this.labelControl11);
            this.Controls.Add(this.theTax2);
            this.Controls.Add(this.theCivilBase2);
            this.Controls.Add(this.theBase2);
            this.Controls.Add(this.theMain2);
            this.Controls.Add(this.labelControl10);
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
            this.Controls.Add(this.labelControl13);
            this.Controls.Add(this.separatorControl5);
            this.Name = "MainBox";
            this.Size = new System.Drawing.Size(718, 285);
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
            ((System.ComponentModel.ISupportInitialize)(this.theFeesPast.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.theBasePast.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.theCivilBasePast.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.theTaxPast.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.theTaxAccum.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.theCivilBaseAccum.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.theBaseAccum.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.theFeesAccum.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.theBottomSeparator)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.separatorControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.separatorControl2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.separatorControl3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.separatorControl4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.separatorControl5)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        private BindingSource theRecordBS;
        private BindingSource theControlBS;
        private DrasaVex.Client.Main.Pfr.SDCore.SDTextEdit theMain1;
        private DevExpress.XtraEditors.LabelControl labelControl13;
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
        private DevExpress.XtraEditors.LabelControl labelControl10;
        private DrasaVex.Client.Main.Pfr.SDCore.SDTextEdit theTax3;
        private DrasaVex.Client.Main.Pfr.SDCore.SDTextEdit theCivilBase3;
        private DrasaVex.Client.Main.Pfr.SDCore.SDTextEdit theBase3;
        private DrasaVex.Client.Main.Pfr.SDCore.SDTextEdit theMain3;
        private DevExpress.XtraEditors.LabelControl labelControl11;
        private DrasaVex.Client.Main.Pfr.SDCore.SDTextEdit theFeesPast;
        private DevExpress.XtraEditors.LabelControl labelControl12;
        private DrasaVex.Client.Main.Pfr.SDCore.SDTextEdit theBasePast;
        private DrasaVex.Client.Main.Pfr.SDCore.SDTextEdit theCivilBasePast;
        private DrasaVex.Client.Main.Pfr.SDCore.SDTextEdit theTaxPast;
        private DrasaVex.Client.Main.Pfr.SDCore.SDTextEdit theTaxAccum;
        private DrasaVex.Client.Main.Pfr.SDCore.SDTextEdit theCivilBaseAccum;
        private DrasaVex.Client.Main.Pfr.SDCore.SDTextEdit theBaseAccum;
        private DevExpress.XtraEditors.LabelControl labelControl14;
        private DrasaVex.Client.Main.Pfr.SDCore.SDTextEdit theFeesAccum;
        private DevExpress.XtraEditors.SimpleButton theFeesScatter;
        private DevExpress.XtraEditors.SeparatorControl theBottomSeparator;
        private DevExpress.XtraEditors.SeparatorControl separatorControl1;
        private DevExpress.XtraEditors.SeparatorControl separatorControl2;
        private DevExpress.XtraEditors.SeparatorControl separatorControl3;
        private DevExpress.XtraEditors.SeparatorControl separatorControl4;
        private DevExpress.XtraEditors.SeparatorControl separatorControl5;
    }
}
