namespace DrasaVex.Client.Desktop
{
    partial class SimpleProgress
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
            this.panel1 = new System.Windows.Forms.Panel();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.progress = new DevExpress.XtraEditors.ProgressBarControl();
            this.progress_text = new DevExpress.XtraEditors.LabelControl();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.progress.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.LightGray;
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel1.Controls.Add(this.labelControl1);
            this.panel1.Controls.Add(this.progress);
            this.panel1.Controls.Add(this.progress_text);
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(604, 102);
            this.panel1.TabIndex = 3;
            // 
            // labelControl1
            // 
            this.labelControl1.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.labelControl1.Appearance.Options.UseFont = true;
            this.labelControl1.Appearance.Options.UseTextOptions = true;
            this.labelControl1.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.labelControl1.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.labelControl1.Location = new System.Drawing.Point(30, 11);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(539, 20);
            this.labelControl1.TabIndex = 5;
            this.labelControl1.Text = "Конвертер в XML-файл Отчета по ОЭСР из Excel-файла";
            // 
            // progress
            // 
            this.progress.Location = new System.Drawing.Point(30, 61);
            this.progress.Name = "progress";
            this.progress.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Style3D;
            this.progress.Properties.ShowTitle = true;
            this.progress.Properties.Step = 1;
            this.progress.Size = new System.Drawing.Size(539, 23);
            this.progress.TabIndex = 4;
            // 
            // progress_text
            // 
            this.progress_text.Appearance.Options.UseTextOptions = true;
            this.progress_text.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.progress_text.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.progress_text.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.progress_text.Location = new System.Drawing.Point(30, 37);
            this.progress_text.Name = "progress_text";
            this.progress_text.Size = new System.Drawing.Size(539, 18);
            this.progress_text.TabIndex = 3;
            this.progress_text.Text = "labelControl1";
            // 
            // SimpleProgress
            // 
            this.Appearance.BackColor = System.Drawing.Color.White;
            this.Appearance.Options.UseBackColor = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(604, 112);
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "SimpleProgress";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "SimpleProgress";
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.progress.Properties)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Panel panel1;
        private DevExpress.XtraEditors.ProgressBarControl progress;
        private DevExpress.XtraEditors.LabelControl progress_text;
        private DevExpress.XtraEditors.LabelControl labelControl1;
    }
}
