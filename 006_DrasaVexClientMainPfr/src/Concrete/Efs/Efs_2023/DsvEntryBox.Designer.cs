namespace DrasaVex.Client.Main.Pfr.Concrete.Efs.Efs_2023
{
    partial class DsvEntryBox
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
			this.theRecordBS = new System.Windows.Forms.BindingSource(this.components);
			this.theControlBS = new System.Windows.Forms.BindingSource(this.components);
			this.theOrderFrame = new DevExpress.XtraEditors.GroupControl();
			this.theSelectOrder = new DevExpress.XtraEditors.SimpleButton();
			this.thePeriodYear = new DrasaVex.Client.Main.Pfr.SDCore.SDTextEdit();
			this.theReestrNumber = new DrasaVex.Client.Main.Pfr.SDCore.SDTextEdit();
			this.labelControl7 = new DevExpress.XtraEditors.LabelControl();
			this.theLPeriodYear = new DevExpress.XtraEditors.LabelControl();
			this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
			this.theExecDate = new DrasaVex.Client.Main.Pfr.SDCore.SDDateEdit();
			this.theNumber = new DrasaVex.Client.Main.Pfr.SDCore.SDTextEdit();
			this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
			this.labelControl8 = new DevExpress.XtraEditors.LabelControl();
			this.theDate = new DrasaVex.Client.Main.Pfr.SDCore.SDDateEdit();
			this.labelControl5 = new DevExpress.XtraEditors.LabelControl();
			this.theEmployerSum = new DrasaVex.Client.Main.Pfr.SDCore.SDTextEdit();
			this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
			this.theWorkerSum = new DrasaVex.Client.Main.Pfr.SDCore.SDTextEdit();
			this.theSumsFrame = new DevExpress.XtraEditors.GroupControl();
			((System.ComponentModel.ISupportInitialize)(this.theRecordBS)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.theControlBS)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.theOrderFrame)).BeginInit();
			this.theOrderFrame.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.thePeriodYear.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.theReestrNumber.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.theExecDate.Properties.CalendarTimeProperties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.theExecDate.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.theNumber.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.theDate.Properties.CalendarTimeProperties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.theDate.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.theEmployerSum.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.theWorkerSum.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.theSumsFrame)).BeginInit();
			this.theSumsFrame.SuspendLayout();
			this.SuspendLayout();
			// 
			// theRecordBS
			// 
			this.theRecordBS.DataSource = typeof(DrasaVex.Client.Main.Pfr.Concrete.Efs.Efs_2023.DsvEntryRec);
			// 
			// theControlBS
			// 
			this.theControlBS.DataSource = typeof(DrasaVex.Client.Main.Pfr.SDCore.BindableRecordBoxBase);
			// 
			// theOrderFrame
			// 
			this.theOrderFrame.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.theOrderFrame.Controls.Add(this.theSelectOrder);
			this.theOrderFrame.Controls.Add(this.thePeriodYear);
			this.theOrderFrame.Controls.Add(this.theReestrNumber);
			this.theOrderFrame.Controls.Add(this.labelControl7);
			this.theOrderFrame.Controls.Add(this.theLPeriodYear);
			this.theOrderFrame.Controls.Add(this.labelControl2);
			this.theOrderFrame.Controls.Add(this.theExecDate);
			this.theOrderFrame.Controls.Add(this.theNumber);
			this.theOrderFrame.Controls.Add(this.labelControl1);
			this.theOrderFrame.Controls.Add(this.labelControl8);
			this.theOrderFrame.Controls.Add(this.theDate);
			this.theOrderFrame.Location = new System.Drawing.Point(0, 118);
			this.theOrderFrame.Name = "theOrderFrame";
			this.theOrderFrame.Size = new System.Drawing.Size(987, 122);
			this.theOrderFrame.TabIndex = 0;
			this.theOrderFrame.Text = "Реквизиты платежного поручения";
			// 
			// theSelectOrder
			// 
			this.theSelectOrder.Location = new System.Drawing.Point(744, 40);
			this.theSelectOrder.Name = "theSelectOrder";
			this.theSelectOrder.Size = new System.Drawing.Size(154, 34);
			this.theSelectOrder.TabIndex = 2;
			this.theSelectOrder.Text = "Выбрать другое...";
			this.theSelectOrder.Click += new System.EventHandler(this.theSelectOrder_Click);
			// 
			// thePeriodYear
			// 
			this.thePeriodYear.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.theRecordBS, "ROrderPeriodYear", true));
			this.thePeriodYear.Location = new System.Drawing.Point(192, 84);
			this.thePeriodYear.Name = "thePeriodYear";
			this.thePeriodYear.Properties.ReadOnly = true;
			this.thePeriodYear.Size = new System.Drawing.Size(67, 20);
			this.thePeriodYear.TabIndex = 103;
			// 
			// theReestrNumber
			// 
			this.theReestrNumber.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.theRecordBS, "ROrderReestrNumber", true));
			this.theReestrNumber.Location = new System.Drawing.Point(531, 32);
			this.theReestrNumber.Name = "theReestrNumber";
			this.theReestrNumber.Properties.ReadOnly = true;
			this.theReestrNumber.Size = new System.Drawing.Size(135, 20);
			this.theReestrNumber.TabIndex = 8;
			// 
			// labelControl7
			// 
			this.labelControl7.Appearance.Options.UseTextOptions = true;
			this.labelControl7.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
			this.labelControl7.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
			this.labelControl7.Location = new System.Drawing.Point(339, 35);
			this.labelControl7.Name = "labelControl7";
			this.labelControl7.Size = new System.Drawing.Size(186, 13);
			this.labelControl7.TabIndex = 102;
			this.labelControl7.Text = "Номер реестра в рамках года:";
			// 
			// theLPeriodYear
			// 
			this.theLPeriodYear.Appearance.Options.UseTextOptions = true;
			this.theLPeriodYear.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
			this.theLPeriodYear.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
			this.theLPeriodYear.Location = new System.Drawing.Point(0, 87);
			this.theLPeriodYear.Name = "theLPeriodYear";
			this.theLPeriodYear.Size = new System.Drawing.Size(186, 13);
			this.theLPeriodYear.TabIndex = 93;
			this.theLPeriodYear.Text = "Период уплаты:";
			// 
			// labelControl2
			// 
			this.labelControl2.Appearance.Options.UseTextOptions = true;
			this.labelControl2.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
			this.labelControl2.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
			this.labelControl2.Location = new System.Drawing.Point(339, 61);
			this.labelControl2.Name = "labelControl2";
			this.labelControl2.Size = new System.Drawing.Size(186, 13);
			this.labelControl2.TabIndex = 59;
			this.labelControl2.Text = "Дата исполнения:";
			// 
			// theExecDate
			// 
			this.theExecDate.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.theRecordBS, "ROrderExecDate", true));
			this.theExecDate.EditValue = null;
			this.theExecDate.Location = new System.Drawing.Point(531, 58);
			this.theExecDate.Name = "theExecDate";
			this.theExecDate.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.theExecDate.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.theExecDate.Properties.ReadOnly = true;
			this.theExecDate.Size = new System.Drawing.Size(135, 20);
			this.theExecDate.TabIndex = 2;
			// 
			// theNumber
			// 
			this.theNumber.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.theRecordBS, "ROrderNum", true));
			this.theNumber.Location = new System.Drawing.Point(192, 32);
			this.theNumber.Name = "theNumber";
			this.theNumber.Properties.ReadOnly = true;
			this.theNumber.Size = new System.Drawing.Size(135, 20);
			this.theNumber.TabIndex = 0;
			// 
			// labelControl1
			// 
			this.labelControl1.Appearance.Options.UseTextOptions = true;
			this.labelControl1.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
			this.labelControl1.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
			this.labelControl1.Location = new System.Drawing.Point(0, 35);
			this.labelControl1.Name = "labelControl1";
			this.labelControl1.Size = new System.Drawing.Size(186, 13);
			this.labelControl1.TabIndex = 56;
			this.labelControl1.Text = "Номер платежного поручения:";
			// 
			// labelControl8
			// 
			this.labelControl8.Appearance.Options.UseTextOptions = true;
			this.labelControl8.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
			this.labelControl8.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
			this.labelControl8.Location = new System.Drawing.Point(0, 61);
			this.labelControl8.Name = "labelControl8";
			this.labelControl8.Size = new System.Drawing.Size(186, 13);
			this.labelControl8.TabIndex = 55;
			this.labelControl8.Text = "Дата платежного поручения:";
			// 
			// theDate
			// 
			this.theDate.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.theRecordBS, "ROrderDate", true));
			this.theDate.EditValue = null;
			this.theDate.Location = new System.Drawing.Point(192, 58);
			this.theDate.Name = "theDate";
			this.theDate.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.theDate.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.theDate.Properties.ReadOnly = true;
			this.theDate.Size = new System.Drawing.Size(135, 20);
			this.theDate.TabIndex = 1;
			// 
			// labelControl5
			// 
			this.labelControl5.Appearance.Options.UseTextOptions = true;
			this.labelControl5.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
			this.labelControl5.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
			this.labelControl5.Location = new System.Drawing.Point(0, 66);
			this.labelControl5.Name = "labelControl5";
			this.labelControl5.Size = new System.Drawing.Size(186, 26);
			this.labelControl5.TabIndex = 99;
			this.labelControl5.Text = "Сумма уплаченных взносов работодателя (в случае уплаты):";
			// 
			// theEmployerSum
			// 
			this.theEmployerSum.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.theRecordBS, "EmployerSum", true));
			this.theEmployerSum.DataBindings.Add(new System.Windows.Forms.Binding("ReadOnly", this.theControlBS, "IsReadOnly", true));
			this.theEmployerSum.Location = new System.Drawing.Point(192, 72);
			this.theEmployerSum.Name = "theEmployerSum";
			this.theEmployerSum.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
			this.theEmployerSum.Properties.Appearance.Options.UseTextOptions = true;
			this.theEmployerSum.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
			this.theEmployerSum.Properties.Mask.EditMask = "###,###,###,###,##0.00";
			this.theEmployerSum.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
			this.theEmployerSum.Properties.Mask.UseMaskAsDisplayFormat = true;
			this.theEmployerSum.Size = new System.Drawing.Size(135, 20);
			this.theEmployerSum.TabIndex = 1;
			// 
			// labelControl4
			// 
			this.labelControl4.Appearance.Options.UseTextOptions = true;
			this.labelControl4.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
			this.labelControl4.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
			this.labelControl4.Location = new System.Drawing.Point(0, 30);
			this.labelControl4.Name = "labelControl4";
			this.labelControl4.Size = new System.Drawing.Size(186, 26);
			this.labelControl4.TabIndex = 97;
			this.labelControl4.Text = "Сумма перечисленных ДСВ на накопительную пенсию:";
			// 
			// theWorkerSum
			// 
			this.theWorkerSum.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.theRecordBS, "WorkerSum", true));
			this.theWorkerSum.DataBindings.Add(new System.Windows.Forms.Binding("ReadOnly", this.theControlBS, "IsReadOnly", true));
			this.theWorkerSum.Location = new System.Drawing.Point(192, 36);
			this.theWorkerSum.Name = "theWorkerSum";
			this.theWorkerSum.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
			this.theWorkerSum.Properties.Appearance.Options.UseTextOptions = true;
			this.theWorkerSum.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
			this.theWorkerSum.Properties.Mask.EditMask = "###,###,###,###,##0.00";
			this.theWorkerSum.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
			this.theWorkerSum.Properties.Mask.UseMaskAsDisplayFormat = true;
			this.theWorkerSum.Size = new System.Drawing.Size(135, 20);
			this.theWorkerSum.TabIndex = 0;
			// 
			// theSumsFrame
			// 
			this.theSumsFrame.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.theSumsFrame.Controls.Add(this.theWorkerSum);
			this.theSumsFrame.Controls.Add(this.labelControl4);
			this.theSumsFrame.Controls.Add(this.theEmployerSum);
			this.theSumsFrame.Controls.Add(this.labelControl5);
			this.theSumsFrame.Location = new System.Drawing.Point(0, 0);
			this.theSumsFrame.Name = "theSumsFrame";
			this.theSumsFrame.Size = new System.Drawing.Size(987, 112);
			this.theSumsFrame.TabIndex = 1;
			this.theSumsFrame.Text = "Сведения о ЗЛ";
			// 
			// DsvEntryBox
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.theSumsFrame);
			this.Controls.Add(this.theOrderFrame);
			this.Name = "DsvEntryBox";
			this.Size = new System.Drawing.Size(987, 250);
			((System.ComponentModel.ISupportInitialize)(this.theRecordBS)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.theControlBS)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.theOrderFrame)).EndInit();
			this.theOrderFrame.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.thePeriodYear.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.theReestrNumber.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.theExecDate.Properties.CalendarTimeProperties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.theExecDate.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.theNumber.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.theDate.Properties.CalendarTimeProperties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.theDate.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.theEmployerSum.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.theWorkerSum.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.theSumsFrame)).EndInit();
			this.theSumsFrame.ResumeLayout(false);
			this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.BindingSource theRecordBS;
        private System.Windows.Forms.BindingSource theControlBS;
        private DevExpress.XtraEditors.GroupControl theOrderFrame;
        private DevExpress.XtraEditors.LabelControl labelControl8;
        private DrasaVex.Client.Main.Pfr.SDCore.SDDateEdit theDate;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DrasaVex.Client.Main.Pfr.SDCore.SDTextEdit theNumber;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DrasaVex.Client.Main.Pfr.SDCore.SDDateEdit theExecDate;
        private DevExpress.XtraEditors.LabelControl theLPeriodYear;
        private DevExpress.XtraEditors.LabelControl labelControl5;
        private DrasaVex.Client.Main.Pfr.SDCore.SDTextEdit theEmployerSum;
        private DevExpress.XtraEditors.LabelControl labelControl4;
        private DrasaVex.Client.Main.Pfr.SDCore.SDTextEdit theWorkerSum;
        private DevExpress.XtraEditors.LabelControl labelControl7;
        private DevExpress.XtraEditors.GroupControl theSumsFrame;
        private DrasaVex.Client.Main.Pfr.SDCore.SDTextEdit theReestrNumber;
        private DrasaVex.Client.Main.Pfr.SDCore.SDTextEdit thePeriodYear;
        private DevExpress.XtraEditors.SimpleButton theSelectOrder;
    }
}
