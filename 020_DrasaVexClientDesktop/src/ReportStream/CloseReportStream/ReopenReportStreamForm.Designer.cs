namespace DrasaVex.Client.Desktop.ReportStream.CloseReportStream
    {
    partial class ReopenReportStreamForm
        {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
            {
            if(disposing && (components != null))
                {
                components.Dispose();
                }
            base.Dispose(disposing);
            }

        #region Windows Form Designer generated code

        private void InitializeComponent()
            {
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.tedToSupportCode = new DevExpress.XtraEditors.TextEdit();
            this.tedFromSupportCode = new DevExpress.XtraEditors.TextEdit();
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.btnOk = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.tedToSupportCode.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tedFromSupportCode.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // labelControl1
            // 
            this.labelControl1.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.labelControl1.Location = new System.Drawing.Point(12, 12);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(424, 32);
            this.labelControl1.TabIndex = 0;
            this.labelControl1.Text = "Разблокирование \"завершенного\" комплекта отчетности производится посредством звонка в службу техподдержки.";
            // 
            // labelControl2
            // 
            this.labelControl2.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.labelControl2.Location = new System.Drawing.Point(12, 65);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(424, 32);
            this.labelControl2.TabIndex = 1;
            this.labelControl2.Text = "Пожалуйста, позвоните в службу техподдержки и сообщите приведенный ниже код:";
            // 
            // labelControl3
            // 
            this.labelControl3.Location = new System.Drawing.Point(12, 189);
            this.labelControl3.Name = "labelControl3";
            this.labelControl3.Size = new System.Drawing.Size(264, 32);
            this.labelControl3.TabIndex = 2;
            this.labelControl3.Text = "В службе техподдержки вам сообщат ответ. \r\nВведите его в окошке ниже:";
            // 
            // tedToSupportCode
            // 
            this.tedToSupportCode.EditValue = "";
            this.tedToSupportCode.Location = new System.Drawing.Point(143, 113);
            this.tedToSupportCode.Name = "tedToSupportCode";
            this.tedToSupportCode.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 14F, System.Drawing.FontStyle.Bold);
            this.tedToSupportCode.Properties.Appearance.Options.UseFont = true;
            this.tedToSupportCode.Properties.Appearance.Options.UseTextOptions = true;
            this.tedToSupportCode.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.tedToSupportCode.Properties.ReadOnly = true;
            this.tedToSupportCode.Size = new System.Drawing.Size(171, 34);
            this.tedToSupportCode.TabIndex = 3;
            // 
            // tedFromSupportCode
            // 
            this.tedFromSupportCode.EditValue = "";
            this.tedFromSupportCode.Location = new System.Drawing.Point(143, 238);
            this.tedFromSupportCode.Name = "tedFromSupportCode";
            this.tedFromSupportCode.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 14F, System.Drawing.FontStyle.Bold);
            this.tedFromSupportCode.Properties.Appearance.Options.UseFont = true;
            this.tedFromSupportCode.Properties.Appearance.Options.UseTextOptions = true;
            this.tedFromSupportCode.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.tedFromSupportCode.Size = new System.Drawing.Size(171, 34);
            this.tedFromSupportCode.TabIndex = 4;
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(336, 310);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(100, 25);
            this.btnCancel.TabIndex = 31;
            this.btnCancel.Text = "Отмена";
            // 
            // btnOk
            // 
            this.btnOk.Location = new System.Drawing.Point(218, 310);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(100, 25);
            this.btnOk.TabIndex = 30;
            this.btnOk.Text = "Применить";
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // ReopenReportStreamForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(448, 347);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.tedFromSupportCode);
            this.Controls.Add(this.tedToSupportCode);
            this.Controls.Add(this.labelControl3);
            this.Controls.Add(this.labelControl2);
            this.Controls.Add(this.labelControl1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ReopenReportStreamForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Разблокирование комплекта отчетности";
            this.Load += new System.EventHandler(this.ReopenReportStreamForm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.tedToSupportCode.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tedFromSupportCode.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
            }

        #endregion

        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        private DevExpress.XtraEditors.TextEdit tedToSupportCode;
        private DevExpress.XtraEditors.TextEdit tedFromSupportCode;
        private DevExpress.XtraEditors.SimpleButton btnCancel;
        private DevExpress.XtraEditors.SimpleButton btnOk;
        }
    }
