using System;
using System.Windows.Forms;

namespace DrasaVex.Client.UserInterface.ProgressInternal
{
    partial class ProgressBlockControl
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

        private DevExpress.XtraEditors.LabelControl theCaption;
        private DevExpress.XtraEditors.LabelControl theSubCaption;
        private DevExpress.XtraEditors.ProgressBarControl theProgress;
        private void InitializeComponent()
        {
            this.theCaption = new DevExpress.XtraEditors.LabelControl();
            this.theSubCaption = new DevExpress.XtraEditors.LabelControl();
            this.theProgress = new DevExpress.XtraEditors.ProgressBarControl();
            ((System.ComponentModel.ISupportInitialize)(this.theProgress.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // theCaption
            // 
            this.theCaption.Appearance.FontSizeDelta = 2;
            this.theCaption.Appearance.Options.UseFont = true;
            this.theCaption.Appearance.Options.UseTextOptions = true;
            this.theCaption.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.theCaption.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.theCaption.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.theCaption.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.theCaption.Location = new System.Drawing.Point(0, 15);
            this.theCaption.Name = "theCaption";
            this.theCaption.Size = new System.Drawing.Size(912, 28);
            this.theCaption.TabIndex = 0;
            this.theCaption.Text = "Подождите ...";
            // 
            // theSubCaption
            // 
            this.theSubCaption.Appearance.Options.UseTextOptions = true;
            this.theSubCaption.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.theSubCaption.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.theSubCaption.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.theSubCaption.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.theSubCaption.Location = new System.Drawing.Point(0, 61);
            this.theSubCaption.Name = "theSubCaption";
            this.theSubCaption.Size = new System.Drawing.Size(912, 28);
            this.theSubCaption.TabIndex = 1;
            this.theSubCaption.Text = "Подождите ...";
            // 
            // theProgress
            // 
            this.theProgress.Location = new System.Drawing.Point(0, 104);
            this.theProgress.Name = "theProgress";
            this.theProgress.Properties.Maximum = 16384;
            this.theProgress.Properties.ShowTitle = true;
            this.theProgress.Size = new System.Drawing.Size(912, 24);
            this.theProgress.TabIndex = 2;
            // 
            // ProgressBlock
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.theProgress);
            this.Controls.Add(this.theSubCaption);
            this.Controls.Add(this.theCaption);
            this.Name = "ProgressBlock";
            this.Size = new System.Drawing.Size(912, 150);
            this.Resize += new System.EventHandler(ProgressBlock_Resize);
            ((System.ComponentModel.ISupportInitialize)(this.theProgress.Properties)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
