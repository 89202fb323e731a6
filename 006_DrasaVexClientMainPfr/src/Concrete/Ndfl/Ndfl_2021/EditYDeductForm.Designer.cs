namespace DrasaVex.Client.Main.Pfr.Concrete.Ndfl.Ndfl_2021 {
    partial class EditYDeductForm {
        /// <summary> 
        /// Требуется переменная конструктора.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Освободить все используемые ресурсы.
        /// </summary>
        /// <param name="disposing">истинно, если управляемый ресурс должен быть удален; иначе ложно.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Код, автоматически созданный конструктором форм Windows

        /// <summary> 
        /// Требуемый метод для поддержки конструктора — не изменяйте 
        /// содержимое этого метода с помощью редактора кода.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EditYDeductForm));
            this.theCancel = new DevExpress.XtraEditors.SimpleButton();
            this.theOK = new DevExpress.XtraEditors.SimpleButton();
            this.theRecordBS = new System.Windows.Forms.BindingSource(this.components);
            this.theDeductSum = new DevExpress.XtraEditors.TextEdit();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.theDeductCode = new DevExpress.XtraEditors.GridLookUpEdit();
            this.theDeductCodeView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridColumn7 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn3 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn4 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.theDescription = new DevExpress.XtraEditors.MemoEdit();
            this.separatorControl1 = new DevExpress.XtraEditors.SeparatorControl();
            ((System.ComponentModel.ISupportInitialize)(this.theRecordBS)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.theDeductSum.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.theDeductCode.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.theDeductCodeView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.theDescription.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.separatorControl1)).BeginInit();
            this.SuspendLayout();
            // 
            // theCancel
            // 
            this.theCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.theCancel.Image = ((System.Drawing.Image)(resources.GetObject("theCancel.Image")));
            this.theCancel.Location = new System.Drawing.Point(151, 103);
            this.theCancel.Name = "theCancel";
            this.theCancel.Size = new System.Drawing.Size(115, 32);
            this.theCancel.TabIndex = 3;
            this.theCancel.Text = "Отменить";
            // 
            // theOK
            // 
            this.theOK.Image = ((System.Drawing.Image)(resources.GetObject("theOK.Image")));
            this.theOK.Location = new System.Drawing.Point(21, 103);
            this.theOK.Name = "theOK";
            this.theOK.Size = new System.Drawing.Size(115, 32);
            this.theOK.TabIndex = 2;
            this.theOK.Text = "Сохранить";
            this.theOK.Click += new System.EventHandler(this.theOK_Click);
            // 
            // theRecordBS
            // 
            this.theRecordBS.DataSource = typeof(DrasaVex.Client.Main.Pfr.Concrete.Ndfl.Ndfl_2021.EditYDeductForm.Record);
            // 
            // theDeductSum
            // 
            this.theDeductSum.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.theRecordBS, "Sum", true));
            this.theDeductSum.Location = new System.Drawing.Point(126, 58);
            this.theDeductSum.Name = "theDeductSum";
            this.theDeductSum.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.theDeductSum.Properties.Appearance.Options.UseTextOptions = true;
            this.theDeductSum.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.theDeductSum.Properties.Mask.EditMask = "###,###,###,###,##0.00";
            this.theDeductSum.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.theDeductSum.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.theDeductSum.Size = new System.Drawing.Size(140, 20);
            this.theDeductSum.TabIndex = 1;
            // 
            // labelControl2
            // 
            this.labelControl2.Appearance.Options.UseTextOptions = true;
            this.labelControl2.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.labelControl2.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.labelControl2.Location = new System.Drawing.Point(65, 61);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(55, 13);
            this.labelControl2.TabIndex = 56;
            this.labelControl2.Text = "Сумма:";
            // 
            // theDeductCode
            // 
            this.theDeductCode.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.theRecordBS, "DeductID", true));
            this.theDeductCode.Location = new System.Drawing.Point(126, 19);
            this.theDeductCode.Name = "theDeductCode";
            this.theDeductCode.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.theDeductCode.Properties.NullText = "";
            this.theDeductCode.Properties.PopupFormSize = new System.Drawing.Size(700, 350);
            this.theDeductCode.Properties.View = this.theDeductCodeView;
            this.theDeductCode.Properties.ViewType = DevExpress.XtraEditors.Repository.GridLookUpViewType.GridView;
            this.theDeductCode.Size = new System.Drawing.Size(140, 20);
            this.theDeductCode.TabIndex = 0;
            this.theDeductCode.EditValueChanged += new System.EventHandler(this.theDeductCode_EditValueChanged);
            // 
            // theDeductCodeView
            // 
            this.theDeductCodeView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColumn7,
            this.gridColumn3,
            this.gridColumn1,
            this.gridColumn4});
            this.theDeductCodeView.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
            this.theDeductCodeView.Name = "theDeductCodeView";
            this.theDeductCodeView.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.theDeductCodeView.OptionsView.ShowGroupPanel = false;
            // 
            // gridColumn7
            // 
            this.gridColumn7.Caption = "ID";
            this.gridColumn7.FieldName = "ID";
            this.gridColumn7.Name = "gridColumn7";
            // 
            // gridColumn3
            // 
            this.gridColumn3.Caption = "Код";
            this.gridColumn3.FieldName = "Code";
            this.gridColumn3.Name = "gridColumn3";
            this.gridColumn3.OptionsColumn.FixedWidth = true;
            this.gridColumn3.Visible = true;
            this.gridColumn3.VisibleIndex = 0;
            this.gridColumn3.Width = 60;
            // 
            // gridColumn1
            // 
            this.gridColumn1.Caption = "Тип";
            this.gridColumn1.FieldName = "ShortCategoryName";
            this.gridColumn1.Name = "gridColumn1";
            this.gridColumn1.OptionsColumn.FixedWidth = true;
            this.gridColumn1.Visible = true;
            this.gridColumn1.VisibleIndex = 1;
            this.gridColumn1.Width = 70;
            // 
            // gridColumn4
            // 
            this.gridColumn4.Caption = "Наименование";
            this.gridColumn4.FieldName = "ExplainedShortName";
            this.gridColumn4.Name = "gridColumn4";
            this.gridColumn4.Visible = true;
            this.gridColumn4.VisibleIndex = 2;
            this.gridColumn4.Width = 249;
            // 
            // labelControl1
            // 
            this.labelControl1.Appearance.Options.UseTextOptions = true;
            this.labelControl1.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.labelControl1.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.labelControl1.Location = new System.Drawing.Point(65, 22);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(55, 13);
            this.labelControl1.TabIndex = 54;
            this.labelControl1.Text = "Код:";
            // 
            // theDescription
            // 
            this.theDescription.Location = new System.Drawing.Point(298, 20);
            this.theDescription.Name = "theDescription";
            this.theDescription.Properties.ReadOnly = true;
            this.theDescription.Size = new System.Drawing.Size(463, 115);
            this.theDescription.TabIndex = 4;
            // 
            // separatorControl1
            // 
            this.separatorControl1.LineOrientation = System.Windows.Forms.Orientation.Vertical;
            this.separatorControl1.Location = new System.Drawing.Point(272, 2);
            this.separatorControl1.Name = "separatorControl1";
            this.separatorControl1.Padding = new System.Windows.Forms.Padding(0);
            this.separatorControl1.Size = new System.Drawing.Size(20, 150);
            this.separatorControl1.TabIndex = 58;
            // 
            // EditYDeductForm
            // 
            this.AcceptButton = this.theOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.theCancel;
            this.ClientSize = new System.Drawing.Size(773, 151);
            this.Controls.Add(this.separatorControl1);
            this.Controls.Add(this.theCancel);
            this.Controls.Add(this.theOK);
            this.Controls.Add(this.theDescription);
            this.Controls.Add(this.theDeductSum);
            this.Controls.Add(this.labelControl2);
            this.Controls.Add(this.theDeductCode);
            this.Controls.Add(this.labelControl1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "EditYDeductForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Сведения о вычете";
            ((System.ComponentModel.ISupportInitialize)(this.theRecordBS)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.theDeductSum.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.theDeductCode.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.theDeductCodeView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.theDescription.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.separatorControl1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
        private DevExpress.XtraEditors.SimpleButton theCancel;
        private DevExpress.XtraEditors.SimpleButton theOK;
        private System.Windows.Forms.BindingSource theRecordBS;
        private DevExpress.XtraEditors.TextEdit theDeductSum;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.GridLookUpEdit theDeductCode;
        private DevExpress.XtraGrid.Views.Grid.GridView theDeductCodeView;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn7;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn3;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn4;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn1;
        private DevExpress.XtraEditors.MemoEdit theDescription;
        private DevExpress.XtraEditors.SeparatorControl separatorControl1;
    }

}
