namespace DrasaVex.Client.Main.Pfr.Concrete.Rsv.Rsv_2026 {
    partial class AddBox {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AddBox));
            this.theRecordBS = new System.Windows.Forms.BindingSource(this.components);
            this.theControlBS = new System.Windows.Forms.BindingSource(this.components);
            this.separatorControl4 = new DevExpress.XtraEditors.SeparatorControl();
            this.separatorControl1 = new DevExpress.XtraEditors.SeparatorControl();
            this.theTax3 = new DrasaVex.Client.Main.Pfr.SDCore.SDTextEdit();
            this.theMain3 = new DrasaVex.Client.Main.Pfr.SDCore.SDTextEdit();
            this.theTax2 = new DrasaVex.Client.Main.Pfr.SDCore.SDTextEdit();
            this.theMain2 = new DrasaVex.Client.Main.Pfr.SDCore.SDTextEdit();
            this.theTax1 = new DrasaVex.Client.Main.Pfr.SDCore.SDTextEdit();
            this.theFeesCopy = new DevExpress.XtraEditors.SimpleButton();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.theMain1 = new DrasaVex.Client.Main.Pfr.SDCore.SDTextEdit();
            this.separatorControl5 = new DevExpress.XtraEditors.SeparatorControl();
            this.labelControl9 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl6 = new DevExpress.XtraEditors.LabelControl();
            this.theIsEnabled1 = new DevExpress.XtraEditors.CheckEdit();
            this.theIsEnabled2 = new DevExpress.XtraEditors.CheckEdit();
            this.theIsEnabled3 = new DevExpress.XtraEditors.CheckEdit();
            ((System.ComponentModel.ISupportInitialize)(this.theRecordBS)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.theControlBS)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.separatorControl4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.separatorControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.theTax3.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.theMain3.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.theTax2.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.theMain2.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.theTax1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.theMain1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.separatorControl5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.theIsEnabled1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.theIsEnabled2.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.theIsEnabled3.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // theRecordBS
            // 
            this.theRecordBS.DataSource = typeof(DrasaVex.Client.Main.Pfr.Concrete.Rsv.Rsv_2026.AddRec);
            // 
            // theControlBS
            // 
            this.theControlBS.DataSource = typeof(DrasaVex.Client.Main.Pfr.SDCore.BindableRecordBoxBase);
            // 
            // separatorControl4
            // 
            this.separatorControl4.LineOrientation = System.Windows.Forms.Orientation.Vertical;
            this.separatorControl4.Location = new System.Drawing.Point(98, 0);
            this.separatorControl4.Name = "separatorControl4";
            this.separatorControl4.Padding = new System.Windows.Forms.Padding(0);
            this.separatorControl4.Size = new System.Drawing.Size(2, 87);
            this.separatorControl4.TabIndex = 153;
            this.separatorControl4.TabStop = false;
            // 
            // separatorControl1
            // 
            this.separatorControl1.LineOrientation = System.Windows.Forms.Orientation.Vertical;
            this.separatorControl1.Location = new System.Drawing.Point(232, 0);
            this.separatorControl1.Name = "separatorControl1";
            this.separatorControl1.Padding = new System.Windows.Forms.Padding(0);
            this.separatorControl1.Size = new System.Drawing.Size(2, 87);
            this.separatorControl1.TabIndex = 150;
            this.separatorControl1.TabStop = false;
            // 
            // theTax3
            // 
            this.theTax3.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.theRecordBS, "Tax3", true));
            this.theTax3.Location = new System.Drawing.Point(281, 144);
            this.theTax3.Name = "theTax3";
            this.theTax3.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.theTax3.Properties.Appearance.Options.UseTextOptions = true;
            this.theTax3.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.theTax3.Properties.Mask.EditMask = "###,###,###,###,##0.00";
            this.theTax3.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.theTax3.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.theTax3.Size = new System.Drawing.Size(120, 20);
            this.theTax3.TabIndex = 137;
            // 
            // theMain3
            // 
            this.theMain3.DataBindings.Add(new System.Windows.Forms.Binding("ReadOnly", this.theControlBS, "IsReadOnly", true));
            this.theMain3.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.theRecordBS, "Fees3", true));
            this.theMain3.Location = new System.Drawing.Point(106, 144);
            this.theMain3.Name = "theMain3";
            this.theMain3.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.theMain3.Properties.Appearance.Options.UseTextOptions = true;
            this.theMain3.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.theMain3.Properties.Mask.EditMask = "###,###,###,###,##0.00";
            this.theMain3.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.theMain3.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.theMain3.Size = new System.Drawing.Size(120, 20);
            this.theMain3.TabIndex = 133;
            // 
            // theTax2
            // 
            this.theTax2.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.theRecordBS, "Tax2", true));
            this.theTax2.Location = new System.Drawing.Point(281, 118);
            this.theTax2.Name = "theTax2";
            this.theTax2.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.theTax2.Properties.Appearance.Options.UseTextOptions = true;
            this.theTax2.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.theTax2.Properties.Mask.EditMask = "###,###,###,###,##0.00";
            this.theTax2.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.theTax2.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.theTax2.Size = new System.Drawing.Size(120, 20);
            this.theTax2.TabIndex = 132;
            // 
            // theMain2
            // 
            this.theMain2.DataBindings.Add(new System.Windows.Forms.Binding("ReadOnly", this.theControlBS, "IsReadOnly", true));
            this.theMain2.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.theRecordBS, "Fees2", true));
            this.theMain2.Location = new System.Drawing.Point(106, 118);
            this.theMain2.Name = "theMain2";
            this.theMain2.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.theMain2.Properties.Appearance.Options.UseTextOptions = true;
            this.theMain2.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.theMain2.Properties.Mask.EditMask = "###,###,###,###,##0.00";
            this.theMain2.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.theMain2.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.theMain2.Size = new System.Drawing.Size(120, 20);
            this.theMain2.TabIndex = 128;
            // 
            // theTax1
            // 
            this.theTax1.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.theRecordBS, "Tax1", true));
            this.theTax1.Location = new System.Drawing.Point(281, 92);
            this.theTax1.Name = "theTax1";
            this.theTax1.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.theTax1.Properties.Appearance.Options.UseTextOptions = true;
            this.theTax1.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.theTax1.Properties.Mask.EditMask = "###,###,###,###,##0.00";
            this.theTax1.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.theTax1.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.theTax1.Size = new System.Drawing.Size(120, 20);
            this.theTax1.TabIndex = 121;
            // 
            // theFeesCopy
            // 
            this.theFeesCopy.Image = ((System.Drawing.Image)(resources.GetObject("theFeesCopy.Image")));
            this.theFeesCopy.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            this.theFeesCopy.Location = new System.Drawing.Point(232, 92);
            this.theFeesCopy.Name = "theFeesCopy";
            this.theFeesCopy.Size = new System.Drawing.Size(34, 34);
            this.theFeesCopy.TabIndex = 119;
            this.theFeesCopy.ToolTip = "Скопировать сумму во 2-й и 3-й месяцы";
            this.theFeesCopy.Click += new System.EventHandler(this.theFeesCopy_Click);
            // 
            // labelControl2
            // 
            this.labelControl2.Appearance.Options.UseTextOptions = true;
            this.labelControl2.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.labelControl2.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Top;
            this.labelControl2.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.labelControl2.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.labelControl2.Location = new System.Drawing.Point(106, 2);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(120, 58);
            this.labelControl2.TabIndex = 116;
            this.labelControl2.Text = "База для исчисления страховых взносов по дополнительному тарифу";
            // 
            // labelControl1
            // 
            this.labelControl1.Appearance.Options.UseTextOptions = true;
            this.labelControl1.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.labelControl1.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.labelControl1.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.labelControl1.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.labelControl1.Location = new System.Drawing.Point(281, 0);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(120, 60);
            this.labelControl1.TabIndex = 115;
            this.labelControl1.Text = "Сумма исчисленных страховых взносов";
            // 
            // theMain1
            // 
            this.theMain1.DataBindings.Add(new System.Windows.Forms.Binding("ReadOnly", this.theControlBS, "IsReadOnly", true));
            this.theMain1.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.theRecordBS, "Fees1", true));
            this.theMain1.Location = new System.Drawing.Point(106, 92);
            this.theMain1.Name = "theMain1";
            this.theMain1.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.theMain1.Properties.Appearance.Options.UseTextOptions = true;
            this.theMain1.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.theMain1.Properties.Mask.EditMask = "###,###,###,###,##0.00";
            this.theMain1.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.theMain1.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.theMain1.Size = new System.Drawing.Size(120, 20);
            this.theMain1.TabIndex = 113;
            // 
            // separatorControl5
            // 
            this.separatorControl5.Location = new System.Drawing.Point(0, 64);
            this.separatorControl5.Name = "separatorControl5";
            this.separatorControl5.Padding = new System.Windows.Forms.Padding(0);
            this.separatorControl5.Size = new System.Drawing.Size(410, 2);
            this.separatorControl5.TabIndex = 154;
            this.separatorControl5.TabStop = false;
            // 
            // labelControl9
            // 
            this.labelControl9.Appearance.Options.UseTextOptions = true;
            this.labelControl9.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.labelControl9.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Bottom;
            this.labelControl9.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.labelControl9.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.labelControl9.Location = new System.Drawing.Point(281, 71);
            this.labelControl9.Name = "labelControl9";
            this.labelControl9.Size = new System.Drawing.Size(120, 16);
            this.labelControl9.TabIndex = 158;
            this.labelControl9.Text = "210";
            // 
            // labelControl6
            // 
            this.labelControl6.Appearance.Options.UseTextOptions = true;
            this.labelControl6.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.labelControl6.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Bottom;
            this.labelControl6.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.labelControl6.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.labelControl6.Location = new System.Drawing.Point(106, 71);
            this.labelControl6.Name = "labelControl6";
            this.labelControl6.Size = new System.Drawing.Size(120, 16);
            this.labelControl6.TabIndex = 155;
            this.labelControl6.Text = "200";
            // 
            // theIsEnabled1
            // 
            this.theIsEnabled1.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.theRecordBS, "IsEnabled1", true));
            this.theIsEnabled1.DataBindings.Add(new System.Windows.Forms.Binding("ReadOnly", this.theControlBS, "IsReadOnly", true));
            this.theIsEnabled1.Location = new System.Drawing.Point(6, 92);
            this.theIsEnabled1.Name = "theIsEnabled1";
            this.theIsEnabled1.Properties.Caption = "  1-й месяц:";
            this.theIsEnabled1.Size = new System.Drawing.Size(85, 19);
            this.theIsEnabled1.TabIndex = 159;
            // 
            // theIsEnabled2
            // 
            this.theIsEnabled2.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.theRecordBS, "IsEnabled2", true));
            this.theIsEnabled2.DataBindings.Add(new System.Windows.Forms.Binding("ReadOnly", this.theControlBS, "IsReadOnly", true));
            this.theIsEnabled2.Location = new System.Drawing.Point(6, 118);
            this.theIsEnabled2.Name = "theIsEnabled2";
            this.theIsEnabled2.Properties.Caption = "  2-й месяц:";
            this.theIsEnabled2.Size = new System.Drawing.Size(85, 19);
            this.theIsEnabled2.TabIndex = 160;
            // 
            // theIsEnabled3
            // 
            this.theIsEnabled3.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.theRecordBS, "IsEnabled3", true));
            this.theIsEnabled3.DataBindings.Add(new System.Windows.Forms.Binding("ReadOnly", this.theControlBS, "IsReadOnly", true));
            this.theIsEnabled3.Location = new System.Drawing.Point(6, 144);
            this.theIsEnabled3.Name = "theIsEnabled3";
            this.theIsEnabled3.Properties.Caption = "  3-й месяц:";
            this.theIsEnabled3.Size = new System.Drawing.Size(85, 19);
            this.theIsEnabled3.TabIndex = 161;
            // 
            // AddBox
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.theIsEnabled3);
            this.Controls.Add(this.theIsEnabled2);
            this.Controls.Add(this.theIsEnabled1);
            this.Controls.Add(this.labelControl9);
            this.Controls.Add(this.labelControl6);
            this.Controls.Add(this.separatorControl4);
            this.Controls.Add(this.separatorControl1);
            this.Controls.Add(this.theTax3);
            this.Controls.Add(this.theMain3);
            this.Controls.Add(this.theTax2);
            this.Controls.Add(this.theMain2);
            this.Controls.Add(this.theTax1);
            this.Controls.Add(this.theFeesCopy);
            this.Controls.Add(this.labelControl2);
            this.Controls.Add(this.labelControl1);
            this.Controls.Add(this.theMain1);
            this.Controls.Add(this.separatorControl5);
            this.Name = "AddBox";
            this.Size = new System.Drawing.Size(410, 169);
            ((System.ComponentModel.ISupportInitialize)(this.theRecordBS)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.theControlBS)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.separatorControl4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.separatorControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.theTax3.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.theMain3.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.theTax2.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.theMain2.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.theTax1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.theMain1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.separatorControl5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.theIsEnabled1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.theIsEnabled2.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.theIsEnabled3.Properties)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
        /// <summary>
        /// theRecordBS feeds the amount and month checkboxes from AddRec.
        /// </summary>
        private System.Windows.Forms.BindingSource theRecordBS;
        /// <summary>
        /// theControlBS exposes this box's IsReadOnly so editors lock when the box does.
        /// </summary>
        private System.Windows.Forms.BindingSource theControlBS;
        private DevExpress.XtraEditors.SeparatorControl separatorControl4;
        private DevExpress.XtraEditors.SeparatorControl separatorControl1;
        /// <summary>
        /// Tax editors have no ReadOnly binding; RefreshControls sets it in code because
        /// auto-calculation also locks them.
        /// </summary>
        private SDCore.SDTextEdit theTax3;
        private SDCore.SDTextEdit theMain3;
        private SDCore.SDTextEdit theTax2;
        private SDCore.SDTextEdit theMain2;
        private SDCore.SDTextEdit theTax1;
        /// <summary>
        /// Placed next to month one's base editor at the same height.
        /// </summary>
        private DevExpress.XtraEditors.SimpleButton theFeesCopy;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private SDCore.SDTextEdit theMain1;
        private DevExpress.XtraEditors.SeparatorControl separatorControl5;
        private DevExpress.XtraEditors.LabelControl labelControl9;
        private DevExpress.XtraEditors.LabelControl labelControl6;
        private DevExpress.XtraEditors.CheckEdit theIsEnabled1;
        private DevExpress.XtraEditors.CheckEdit theIsEnabled2;
        private DevExpress.XtraEditors.CheckEdit theIsEnabled3;
    }
}
