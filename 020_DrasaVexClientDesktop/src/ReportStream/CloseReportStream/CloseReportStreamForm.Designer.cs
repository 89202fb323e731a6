namespace DrasaVex.Client.Desktop.ReportStream.CloseReportStream
{
    partial class CloseReportStreamForm
    {
        /// <summary>
        ///  Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        ///  Clean up any resources being used.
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
        ///  Required method for Designer support - do not modify
        ///  the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CloseReportStreamForm));
            this.lbCaution = new DevExpress.XtraEditors.LabelControl();
            this.groupControl1 = new DevExpress.XtraEditors.GroupControl();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.tedLastYear = new DevExpress.XtraEditors.TextEdit();
            this.cbLastMonth = new DevExpress.XtraEditors.ComboBoxEdit();
            this.btnCloseReportStream = new DevExpress.XtraEditors.SimpleButton();
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).BeginInit();
            this.groupControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tedLastYear.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbLastMonth.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // lbCaution
            // 
            this.lbCaution.Appearance.BackColor = System.Drawing.SystemColors.Info;
            this.lbCaution.Appearance.ForeColor = System.Drawing.SystemColors.InfoText;
            this.lbCaution.Appearance.Options.UseBackColor = true;
            this.lbCaution.Appearance.Options.UseForeColor = true;
            this.lbCaution.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.lbCaution.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.lbCaution.Location = new System.Drawing.Point(12, 14);
            this.lbCaution.Name = "lbCaution";
            this.lbCaution.Padding = new System.Windows.Forms.Padding(12);
            this.lbCaution.Size = new System.Drawing.Size(608, 282);
            this.lbCaution.TabIndex = 26;
            this.lbCaution.Text = resources.GetString("lbCaution.Text");
            // 
            // groupControl1
            // 
            this.groupControl1.Controls.Add(this.labelControl2);
            this.groupControl1.Controls.Add(this.labelControl1);
            this.groupControl1.Controls.Add(this.tedLastYear);
            this.groupControl1.Controls.Add(this.cbLastMonth);
            this.groupControl1.Location = new System.Drawing.Point(12, 308);
            this.groupControl1.Name = "groupControl1";
            this.groupControl1.Size = new System.Drawing.Size(329, 76);
            this.groupControl1.TabIndex = 27;
            this.groupControl1.Text = "Последний РАБОЧИЙ период отчетности";
            // 
            // labelControl2
            // 
            this.labelControl2.Location = new System.Drawing.Point(220, 42);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(21, 16);
            this.labelControl2.TabIndex = 31;
            this.labelControl2.Text = "Год";
            // 
            // labelControl1
            // 
            this.labelControl1.Location = new System.Drawing.Point(5, 42);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(37, 16);
            this.labelControl1.TabIndex = 30;
            this.labelControl1.Text = "Месяц";
            // 
            // tedLastYear
            // 
            this.tedLastYear.Location = new System.Drawing.Point(247, 39);
            this.tedLastYear.Name = "tedLastYear";
            this.tedLastYear.Properties.Mask.EditMask = "\\d{4}";
            this.tedLastYear.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.RegEx;
            this.tedLastYear.Properties.Mask.ShowPlaceHolders = false;
            this.tedLastYear.Properties.MaxLength = 4;
            this.tedLastYear.Size = new System.Drawing.Size(68, 22);
            this.tedLastYear.TabIndex = 1;
            // 
            // cbLastMonth
            // 
            this.cbLastMonth.Location = new System.Drawing.Point(48, 39);
            this.cbLastMonth.Name = "cbLastMonth";
            this.cbLastMonth.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cbLastMonth.Properties.Items.AddRange(new object[] {
            "Январь",
            "Февраль",
            "Март",
            "Апрель",
            "Май",
            "Июнь",
            "Июль",
            "Август",
            "Сентябрь",
            "Октябрь",
            "Ноябрь",
            "Декабрь"});
            this.cbLastMonth.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cbLastMonth.Size = new System.Drawing.Size(139, 22);
            this.cbLastMonth.TabIndex = 0;
            // 
            // btnCloseReportStream
            // 
            this.btnCloseReportStream.Location = new System.Drawing.Point(404, 404);
            this.btnCloseReportStream.Name = "btnCloseReportStream";
            this.btnCloseReportStream.Size = new System.Drawing.Size(100, 25);
            this.btnCloseReportStream.TabIndex = 28;
            this.btnCloseReportStream.Text = "Применить";
            this.btnCloseReportStream.Click += new System.EventHandler(this.btnCloseReportStream_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(522, 404);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(100, 25);
            this.btnCancel.TabIndex = 29;
            this.btnCancel.Text = "Отмена";
            // 
            // CloseReportStreamForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoValidate = System.Windows.Forms.AutoValidate.Disable;
            this.ClientSize = new System.Drawing.Size(634, 443);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnCloseReportStream);
            this.Controls.Add(this.groupControl1);
            this.Controls.Add(this.lbCaution);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CloseReportStreamForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Завершение деятельности комплекта отчетности";
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).EndInit();
            this.groupControl1.ResumeLayout(false);
            this.groupControl1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tedLastYear.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbLastMonth.Properties)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private DevExpress.XtraEditors.LabelControl lbCaution;
        private DevExpress.XtraEditors.GroupControl groupControl1;
        private DevExpress.XtraEditors.TextEdit tedLastYear;
        private DevExpress.XtraEditors.ComboBoxEdit cbLastMonth;
        private DevExpress.XtraEditors.SimpleButton btnCloseReportStream;
        private DevExpress.XtraEditors.SimpleButton btnCancel;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.LabelControl labelControl1;
    }
}
