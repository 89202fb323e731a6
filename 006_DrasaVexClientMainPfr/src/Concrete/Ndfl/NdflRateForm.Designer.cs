using System;
using System.Windows.Forms;
using DevExpress.Utils;

namespace DrasaVex.Client.Main.Pfr.Concrete.Ndfl
{
    partial class NdflRateForm
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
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
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
        	System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(NdflRateForm));
        	this.theCancel = new DevExpress.XtraEditors.SimpleButton();
        	this.theOK = new DevExpress.XtraEditors.SimpleButton();
        	this.theRate = new DevExpress.XtraEditors.TextEdit();
        	this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
        	this.theFormBS = new System.Windows.Forms.BindingSource();
        	((System.ComponentModel.ISupportInitialize)(this.theRate.Properties)).BeginInit();
        	((System.ComponentModel.ISupportInitialize)(this.theFormBS)).BeginInit();
        	this.SuspendLayout();
        	// 
        	// theCancel
        	// 
        	this.theCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
        	this.theCancel.Image = ((System.Drawing.Image)(resources.GetObject("theCancel.Image")));
        	this.theCancel.Location = new System.Drawing.Point(328, 6);
        	this.theCancel.Name = "theCancel";
        	this.theCancel.Size = new System.Drawing.Size(115, 32);
        	this.theCancel.TabIndex = 2;
        	this.theCancel.Text = "Отменить";
        	// 
        	// theOK
        	// 
        	this.theOK.Image = ((System.Drawing.Image)(resources.GetObject("theOK.Image")));
        	this.theOK.Location = new System.Drawing.Point(198, 6);
        	this.theOK.Name = "theOK";
        	this.theOK.Size = new System.Drawing.Size(115, 32);
        	this.theOK.TabIndex = 1;
        	this.theOK.Text = "Сохранить";
        	this.theOK.Click += new System.EventHandler(this.theOK_Click);
        	// 
        	// theRate
        	// 
        	this.theRate.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.theFormBS, "Rate", true));
        	this.theRate.Location = new System.Drawing.Point(69, 12);
        	this.theRate.Name = "theRate";
        	this.theRate.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
        	this.theRate.Properties.Appearance.Options.UseTextOptions = true;
        	this.theRate.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
        	this.theRate.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
        	this.theRate.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
        	this.theRate.Size = new System.Drawing.Size(74, 20);
        	this.theRate.TabIndex = 0;
        	// 
        	// labelControl1
        	// 
        	this.labelControl1.Location = new System.Drawing.Point(12, 15);
        	this.labelControl1.Name = "labelControl1";
        	this.labelControl1.Size = new System.Drawing.Size(41, 13);
        	this.labelControl1.TabIndex = 12;
        	this.labelControl1.Text = "Ставка:";
        	// 
        	// theFormBS
        	// 
        	this.theFormBS.DataSource = typeof(DrasaVex.Client.Main.Pfr.Concrete.Ndfl.NdflRateForm);
        	// 
        	// NdflRateForm
        	// 
        	this.AcceptButton = this.theOK;
        	this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        	this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        	this.CancelButton = this.theCancel;
        	this.ClientSize = new System.Drawing.Size(456, 44);
        	this.Controls.Add(this.theCancel);
        	this.Controls.Add(this.labelControl1);
        	this.Controls.Add(this.theOK);
        	this.Controls.Add(this.theRate);
        	this.FormBorderEffect = DevExpress.XtraEditors.FormBorderEffect.Shadow;
        	this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
        	this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
        	this.MaximizeBox = false;
        	this.MinimizeBox = false;
        	this.Name = cFormName;
        	this.ShowInTaskbar = false;
        	this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
        	this.Text = "Иная ставка";
        	((System.ComponentModel.ISupportInitialize)(this.theRate.Properties)).EndInit();
        	((System.ComponentModel.ISupportInitialize)(this.theFormBS)).EndInit();
        	this.ResumeLayout(false);
        	this.PerformLayout();
        }

        #endregion

        private DevExpress.XtraEditors.SimpleButton theCancel;
        private DevExpress.XtraEditors.SimpleButton theOK;
        private DevExpress.XtraEditors.TextEdit theRate;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private System.Windows.Forms.BindingSource theFormBS;
    }
}
