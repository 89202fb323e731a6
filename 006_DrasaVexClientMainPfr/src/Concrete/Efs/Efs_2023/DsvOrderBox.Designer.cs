namespace DrasaVex.Client.Main.Pfr.Concrete.Efs.Efs_2023 {
    partial class DsvOrderBox {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.BindingSource theRecordBS;
        private System.Windows.Forms.BindingSource theControlBS;
        private DevExpress.XtraEditors.GroupControl theFrame;
        private DevExpress.XtraEditors.LabelControl labelControl8;
        private DrasaVex.Client.Main.Pfr.SDCore.SDDateEdit theDate;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DrasaVex.Client.Main.Pfr.SDCore.SDTextEdit theNumber;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DrasaVex.Client.Main.Pfr.SDCore.SDDateEdit theExecDate;
        private DevExpress.XtraEditors.LabelControl theLPeriodYear;
        private DevExpress.XtraEditors.GridLookUpEdit thePeriodYear;
        private DevExpress.XtraGrid.Views.Grid.GridView theCorrYearView;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn8;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn9;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        private DrasaVex.Client.Main.Pfr.SDCore.SDTextEdit theSum;
        private DevExpress.XtraEditors.LabelControl labelControl5;
        private DrasaVex.Client.Main.Pfr.SDCore.SDTextEdit theEmployerSum;
        private DevExpress.XtraEditors.LabelControl labelControl4;
        private DrasaVex.Client.Main.Pfr.SDCore.SDTextEdit theWorkerSum;
        private DrasaVex.Client.Main.Pfr.SDCore.SDTextEdit theReestrNumber;
        private DevExpress.XtraEditors.LabelControl labelControl7;
        private DevExpress.XtraEditors.LabelControl labelControl6;
        private DrasaVex.Client.Main.Pfr.SDCore.SDTextEdit thePersonsCount;

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            this.theRecordBS = new System.Windows.Forms.BindingSource(this.components);
            this.theControlBS = new System.Windows.Forms.BindingSource(this.components);
            this.theFrame = new DevExpress.XtraEditors.GroupControl();
            this.theReestrNumber = new DrasaVex.Client.Main.Pfr.SDCore.SDTextEdit();
            this.labelControl7 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl6 = new DevExpress.XtraEditors.LabelControl();
            this.thePersonsCount = new DrasaVex.Client.Main.Pfr.SDCore.SDTextEdit();
            this.labelControl5 = new DevExpress.XtraEditors.LabelControl();
            this.theEmployerSum = new DrasaVex.Client.Main.Pfr.SDCore.SDTextEdit();
            this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
            this.theWorkerSum = new DrasaVex.Client.Main.Pfr.SDCore.SDTextEdit();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.theSum = new DrasaVex.Client.Main.Pfr.SDCore.SDTextEdit();
            this.theLPeriodYear = new DevExpress.XtraEditors.LabelControl();
            this.thePeriodYear = new DevExpress.XtraEditors.GridLookUpEdit();
            this.theCorrYearView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridColumn8 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn9 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.theExecDate = new DrasaVex.Client.Main.Pfr.SDCore.SDDateEdit();
            this.theNumber = new DrasaVex.Client.Main.Pfr.SDCore.SDTextEdit();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl8 = new DevExpress.XtraEditors.LabelControl();
            this.theDate = new DrasaVex.Client.Main.Pfr.SDCore.SDDateEdit();
            ((System.ComponentModel.ISupportInitialize)(this.theRecordBS)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.theControlBS)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.theFrame)).BeginInit();
            this.theFrame.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.theReestrNumber.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.thePersonsCount.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.theEmployerSum.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.theWorkerSum.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.theSum.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.thePeriodYear.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.theCorrYearView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.theExecDate.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.theExecDate.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.theNumber.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.theDate.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.theDate.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // theRecordBS
            // 
            this.theRecordBS.DataSource = typeof(DsvOrderRec);
            // 
            // theControlBS
            // 
            this.theControlBS.DataSource = typeof(global::DrasaVex.Client.Main.Pfr.SDCore.BindableRecordBoxBase);
            // 
            // theFrame
            // 
            this.theFrame.Controls.Add(this.theReestrNumber);
            this.theFrame.Controls.Add(this.labelControl7);
            this.theFrame.Controls.Add(this.labelControl6);
            this.theFrame.Controls.Add(this.thePersonsCount);
            this.theFrame.Controls.Add(this.labelControl5);
            this.theFrame.Controls.Add(this.theEmployerSum);
            this.theFrame.Controls.Add(this.labelControl4);
            this.theFrame.Controls.Add(this.theWorkerSum);
            this.theFrame.Controls.Add(this.labelControl3);
            this.theFrame.Controls.Add(this.theSum);
            this.theFrame.Controls.Add(this.theLPeriodYear);
            this.theFrame.Controls.Add(this.thePeriodYear);
            this.theFrame.Controls.Add(this.labelControl2);
            this.theFrame.Controls.Add(this.theExecDate);
            this.theFrame.Controls.Add(this.theNumber);
            this.theFrame.Controls.Add(this.labelControl1);
            this.theFrame.Controls.Add(this.labelControl8);
            this.theFrame.Controls.Add(this.theDate);
            this.theFrame.Dock = System.Windows.Forms.DockStyle.Fill;
            this.theFrame.Location = new System.Drawing.Point(0, 0);
            this.theFrame.Name = "theFrame";
            this.theFrame.Size = new System.Drawing.Size(758, 361);
            this.theFrame.TabIndex = 0;
            this.theFrame.Text = "Реквизиты платежного поручения";
            // 
            // theReestrNumber
            // 
            this.theReestrNumber.DataBindings.Add(new System.Windows.Forms.Binding("ReadOnly", this.theControlBS, "IsReadOnly", true));
            this.theReestrNumber.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.theRecordBS, "ReestrNumber", true));
            this.theReestrNumber.Location = new System.Drawing.Point(192, 300);
            this.theReestrNumber.Name = "theReestrNumber";

            this.theReestrNumber.Size = new System.Drawing.Size(135, 20);
            this.theReestrNumber.TabIndex = 8;
            // 
            // labelControl7
            // 
            this.labelControl7.Appearance.Options.UseTextOptions = true;
            this.labelControl7.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.labelControl7.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.labelControl7.Location = new System.Drawing.Point(0, 303);
            this.labelControl7.Name = "labelControl7";
            this.labelControl7.Size = new System.Drawing.Size(186, 13);
            this.labelControl7.TabIndex = 102;
            this.labelControl7.Text = "Номер реестра в рамках года:";
            // 
            // labelControl6
            // 
            this.labelControl6.Appearance.Options.UseTextOptions = true;
            this.labelControl6.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.labelControl6.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.labelControl6.Location = new System.Drawing.Point(0, 255);
            this.labelControl6.Name = "labelControl6";
            this.labelControl6.Size = new System.Drawing.Size(186, 13);
            this.labelControl6.TabIndex = 101;
            this.labelControl6.Text = "Количество ЗЛ в реестре:";
            // 
            // thePersonsCount
            // 
            this.thePersonsCount.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.theRecordBS, "PersonsCount", true));
            this.thePersonsCount.DataBindings.Add(new System.Windows.Forms.Binding("ReadOnly", this.theControlBS, "IsReadOnly", true));
            this.thePersonsCount.Location = new System.Drawing.Point(192, 252);
            this.thePersonsCount.Name = "thePersonsCount";
            this.thePersonsCount.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            this.thePersonsCount.Properties.Appearance.Options.UseTextOptions = true;
            this.thePersonsCount.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.thePersonsCount.Properties.Mask.EditMask = "###,###,###,###,##0";
            this.thePersonsCount.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.thePersonsCount.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.thePersonsCount.Size = new System.Drawing.Size(104, 20);
            this.thePersonsCount.TabIndex = 7;
            // 
            // labelControl5
            // 
            this.labelControl5.Appearance.Options.UseTextOptions = true;
            this.labelControl5.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.labelControl5.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.labelControl5.Location = new System.Drawing.Point(0, 211);
            this.labelControl5.Name = "labelControl5";
            this.labelControl5.Size = new System.Drawing.Size(186, 26);
            this.labelControl5.TabIndex = 99;
            this.labelControl5.Text = "Сумма уплаченных взносов работодателя, итого:";
            // 
            // theEmployerSum
            // 
            this.theEmployerSum.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.theRecordBS, "EmployerSum", true));
            this.theEmployerSum.DataBindings.Add(new System.Windows.Forms.Binding("ReadOnly", this.theControlBS, "IsReadOnly", true));
            this.theEmployerSum.Location = new System.Drawing.Point(192, 217);
            this.theEmployerSum.Name = "theEmployerSum";
            this.theEmployerSum.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            this.theEmployerSum.Properties.Appearance.Options.UseTextOptions = true;
            this.theEmployerSum.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.theEmployerSum.Properties.Mask.EditMask = "###,###,###,###,##0.00";
            this.theEmployerSum.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.theEmployerSum.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.theEmployerSum.Size = new System.Drawing.Size(135, 20);
            this.theEmployerSum.TabIndex = 6;
            // 
            // labelControl4
            // 
            this.labelControl4.Appearance.Options.UseTextOptions = true;
            this.labelControl4.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.labelControl4.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.labelControl4.Location = new System.Drawing.Point(0, 175);
            this.labelControl4.Name = "labelControl4";
            this.labelControl4.Size = new System.Drawing.Size(186, 26);
            this.labelControl4.TabIndex = 97;
            this.labelControl4.Text = "Сумма перечисленных ДСВ на накопительную пенсию, итого:";
            // 
            // theWorkerSum
            // 
            this.theWorkerSum.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.theRecordBS, "WorkerSum", true));
            this.theWorkerSum.DataBindings.Add(new System.Windows.Forms.Binding("ReadOnly", this.theControlBS, "IsReadOnly", true));
            this.theWorkerSum.Location = new System.Drawing.Point(192, 181);
            this.theWorkerSum.Name = "theWorkerSum";
            this.theWorkerSum.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            this.theWorkerSum.Properties.Appearance.Options.UseTextOptions = true;
            this.theWorkerSum.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.theWorkerSum.Properties.Mask.EditMask = "###,###,###,###,##0.00";
            this.theWorkerSum.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.theWorkerSum.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.theWorkerSum.Size = new System.Drawing.Size(135, 20);
            this.theWorkerSum.TabIndex = 5;
            // 
            // labelControl3
            // 
            this.labelControl3.Appearance.Options.UseTextOptions = true;
            this.labelControl3.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.labelControl3.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.labelControl3.Location = new System.Drawing.Point(0, 149);
            this.labelControl3.Name = "labelControl3";
            this.labelControl3.Size = new System.Drawing.Size(186, 13);
            this.labelControl3.TabIndex = 95;
            this.labelControl3.Text = "Общая сумма:";
            // 
            // theSum
            // 
            this.theSum.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.theRecordBS, "Sum", true));
            this.theSum.DataBindings.Add(new System.Windows.Forms.Binding("ReadOnly", this.theControlBS, "IsReadOnly", true));
            this.theSum.Location = new System.Drawing.Point(192, 146);
            this.theSum.Name = "theSum";
            this.theSum.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            this.theSum.Properties.Appearance.Options.UseTextOptions = true;
            this.theSum.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.theSum.Properties.Mask.EditMask = "###,###,###,###,##0.00";
            this.theSum.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.theSum.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.theSum.Size = new System.Drawing.Size(135, 20);
            this.theSum.TabIndex = 4;
            // 
            // theLPeriodYear
            // 
            this.theLPeriodYear.Appearance.Options.UseTextOptions = true;
            this.theLPeriodYear.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.theLPeriodYear.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.theLPeriodYear.Location = new System.Drawing.Point(0, 113);
            this.theLPeriodYear.Name = "theLPeriodYear";
            this.theLPeriodYear.Size = new System.Drawing.Size(186, 13);
            this.theLPeriodYear.TabIndex = 93;
            this.theLPeriodYear.Text = "Период уплаты:";
            // 
            // thePeriodYear
            // 
            this.thePeriodYear.DataBindings.Add(new System.Windows.Forms.Binding("ReadOnly", this.theControlBS, "IsReadOnly", true));
            this.thePeriodYear.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.theRecordBS, "PeriodYear", true));
            this.thePeriodYear.Location = new System.Drawing.Point(192, 110);
            this.thePeriodYear.Name = "thePeriodYear";
            this.thePeriodYear.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            this.thePeriodYear.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.thePeriodYear.Properties.NullText = "";
            this.thePeriodYear.Properties.PopupFormSize = new System.Drawing.Size(0, 150);
            this.thePeriodYear.Properties.View = this.theCorrYearView;
            this.thePeriodYear.Size = new System.Drawing.Size(78, 20);
            this.thePeriodYear.TabIndex = 3;
            // 
            // theCorrYearView
            // 
            this.theCorrYearView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColumn8,
            this.gridColumn9});
            this.theCorrYearView.DetailHeight = 200;
            this.theCorrYearView.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
            this.theCorrYearView.Name = "theCorrYearView";
            this.theCorrYearView.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.theCorrYearView.OptionsView.ShowColumnHeaders = false;
            this.theCorrYearView.OptionsView.ShowGroupPanel = false;
            this.theCorrYearView.OptionsView.ShowHorizontalLines = DevExpress.Utils.DefaultBoolean.False;
            this.theCorrYearView.OptionsView.ShowIndicator = false;
            // 
            // gridColumn8
            // 
            this.gridColumn8.Caption = "ID";
            this.gridColumn8.FieldName = "Key";
            this.gridColumn8.Name = "gridColumn8";
            // 
            // gridColumn9
            // 
            this.gridColumn9.Caption = "Наименование";
            this.gridColumn9.FieldName = "Value";
            this.gridColumn9.Name = "gridColumn9";
            this.gridColumn9.Visible = true;
            this.gridColumn9.VisibleIndex = 0;
            // 
            // labelControl2
            // 
            this.labelControl2.Appearance.Options.UseTextOptions = true;
            this.labelControl2.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.labelControl2.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.labelControl2.Location = new System.Drawing.Point(0, 87);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(186, 13);
            this.labelControl2.TabIndex = 59;
            this.labelControl2.Text = "Дата исполнения:";
            // 
            // theExecDate
            // 
            this.theExecDate.DataBindings.Add(new System.Windows.Forms.Binding("ReadOnly", this.theControlBS, "IsReadOnly", true));
            this.theExecDate.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.theRecordBS, "ExecDate", true));
            this.theExecDate.EditValue = null;
            this.theExecDate.Location = new System.Drawing.Point(192, 84);
            this.theExecDate.Name = "theExecDate";
            this.theExecDate.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.theExecDate.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.theExecDate.Size = new System.Drawing.Size(135, 20);
            this.theExecDate.TabIndex = 2;
            // 
            // theNumber
            // 
            this.theNumber.DataBindings.Add(new System.Windows.Forms.Binding("ReadOnly", this.theControlBS, "IsReadOnly", true));
            this.theNumber.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.theRecordBS, "Number", true));
            this.theNumber.Location = new System.Drawing.Point(192, 32);
            this.theNumber.Name = "theNumber";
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
            this.theDate.DataBindings.Add(new System.Windows.Forms.Binding("ReadOnly", this.theControlBS, "IsReadOnly", true));
            this.theDate.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.theRecordBS, "Date", true));
            this.theDate.EditValue = null;
            this.theDate.Location = new System.Drawing.Point(192, 58);
            this.theDate.Name = "theDate";
            this.theDate.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.theDate.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.theDate.Size = new System.Drawing.Size(135, 20);
            this.theDate.TabIndex = 1;
            // 
            // DsvOrderBox
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.theFrame);
            this.Name = "DsvOrderBox";
            this.Size = new System.Drawing.Size(758, 361);
            ((System.ComponentModel.ISupportInitialize)(this.theRecordBS)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.theControlBS)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.theFrame)).EndInit();
            this.theFrame.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.theReestrNumber.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.thePersonsCount.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.theEmployerSum.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.theWorkerSum.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.theSum.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.thePeriodYear.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.theCorrYearView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.theExecDate.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.theExecDate.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.theNumber.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.theDate.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.theDate.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
