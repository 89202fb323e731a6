using System;
using System.ComponentModel;
using System.Drawing;
using DrasaVex.CoreLib;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.DXErrorProvider;


namespace DrasaVex.Client.Solver.Common
{
  partial class ASUCodeForm
  {
    /// Required designer variable.
    private System.ComponentModel.IContainer components = null;

    /// Clean up any resources being used.
    /// true if managed resources should be disposed; otherwise, false.
    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #region Windows Form Designer generated code

    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    private void InitializeComponent()
    {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ASUCodeForm));
      this.theBottomPanel = new DevExpress.XtraEditors.PanelControl();
      this.theCancel = new DevExpress.XtraEditors.SimpleButton();
      this.theOK = new DevExpress.XtraEditors.SimpleButton();
      this.theBottomSeparator = new DevExpress.XtraEditors.SeparatorControl();
      this.theImage = new System.Windows.Forms.PictureBox();
      this.theMessage = new DevExpress.XtraEditors.LabelControl();
      this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
      this.theCode = new DevExpress.XtraEditors.TextEdit();
      this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
      this.theAnswer = new DevExpress.XtraEditors.TextEdit();
      ((System.ComponentModel.ISupportInitialize)(this.theBottomPanel)).BeginInit();
      this.theBottomPanel.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.theBottomSeparator)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.theImage)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.theCode.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.theAnswer.Properties)).BeginInit();
      this.SuspendLayout();
      // 
      // theBottomPanel
      // 
      this.theBottomPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
      this.theBottomPanel.Controls.Add(this.theCancel);
      this.theBottomPanel.Controls.Add(this.theOK);
      this.theBottomPanel.Controls.Add(this.theBottomSeparator);
      this.theBottomPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
      this.theBottomPanel.Location = new System.Drawing.Point(0, 282);
      this.theBottomPanel.Name = "theBottomPanel";
      this.theBottomPanel.Size = new System.Drawing.Size(556, 59);
      this.theBottomPanel.TabIndex = 2;
      // 
      // theCancel
      // 
      this.theCancel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.theCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
      this.theCancel.Image = ((System.Drawing.Image)(resources.GetObject("theCancel.Image")));
      this.theCancel.Location = new System.Drawing.Point(429, 15);
      this.theCancel.Name = "theCancel";
      this.theCancel.Size = new System.Drawing.Size(115, 32);
      this.theCancel.TabIndex = 2;
      this.theCancel.Text = "Отмена";
      // 
      // theOK
      // 
      this.theOK.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.theOK.Image = ((System.Drawing.Image)(resources.GetObject("theOK.Image")));
      this.theOK.Location = new System.Drawing.Point(299, 15);
      this.theOK.Name = "theOK";
      this.theOK.Size = new System.Drawing.Size(115, 32);
      this.theOK.TabIndex = 1;
      this.theOK.Text = "OK";
      this.theOK.Click += new System.EventHandler(this.theOK_Click);
      // 
      // theBottomSeparator
      // 
      this.theBottomSeparator.Dock = System.Windows.Forms.DockStyle.Top;
      this.theBottomSeparator.Location = new System.Drawing.Point(0, 0);
      this.theBottomSeparator.Name = "theBottomSeparator";
      this.theBottomSeparator.Padding = new System.Windows.Forms.Padding(0);
      this.theBottomSeparator.Size = new System.Drawing.Size(556, 10);
      this.theBottomSeparator.TabIndex = 3;
      this.theBottomSeparator.TabStop = false;
      // 
      // theImage
      // 
      this.theImage.Image = ((System.Drawing.Image)(resources.GetObject("theImage.Image")));
      this.theImage.Location = new System.Drawing.Point(22, 22);
      this.theImage.Name = "theImage";
      this.theImage.Size = new System.Drawing.Size(48, 48);
      this.theImage.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
      this.theImage.TabIndex = 6;
      this.theImage.TabStop = false;
      // 
      // theMessage
      // 
      this.theMessage.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.theMessage.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
      this.theMessage.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(192)))));
      this.theMessage.Appearance.Options.UseFont = true;
      this.theMessage.Appearance.Options.UseForeColor = true;
      this.theMessage.Appearance.Options.UseTextOptions = true;
      this.theMessage.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
      this.theMessage.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Top;
      this.theMessage.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
      this.theMessage.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
      this.theMessage.Location = new System.Drawing.Point(94, 22);
      this.theMessage.Name = "theMessage";
      this.theMessage.Size = new System.Drawing.Size(438, 63);
      this.theMessage.TabIndex = 7;
      this.theMessage.Text = "Удаление информации об устаревшем рабочем месте производится посредством телефонн" +
          "ого звонка в службу техподдержки.";
      // 
      // labelControl1
      // 
      this.labelControl1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.labelControl1.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
      this.labelControl1.Appearance.Options.UseFont = true;
      this.labelControl1.Appearance.Options.UseTextOptions = true;
      this.labelControl1.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
      this.labelControl1.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Top;
      this.labelControl1.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
      this.labelControl1.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
      this.labelControl1.Location = new System.Drawing.Point(94, 91);
      this.labelControl1.Name = "labelControl1";
      this.labelControl1.Size = new System.Drawing.Size(438, 40);
      this.labelControl1.TabIndex = 8;
      this.labelControl1.Text = "Пожалуйста, позвоните в службу техподдержки, объясните ситуацию и сообщите след" +
          "ующий код:";
      // 
      // theCode
      // 
      this.theCode.EditValue = "8888";
      this.theCode.Location = new System.Drawing.Point(251, 137);
      this.theCode.Name = "theCode";
      this.theCode.Properties.Appearance.Font = new System.Drawing.Font("Courier New", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
      this.theCode.Properties.Appearance.Options.UseFont = true;
      this.theCode.Properties.Appearance.Options.UseTextOptions = true;
      this.theCode.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
      this.theCode.Properties.ReadOnly = true;
      this.theCode.Size = new System.Drawing.Size(88, 30);
      this.theCode.TabIndex = 3;
      // 
      // labelControl4
      // 
      this.labelControl4.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.labelControl4.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
      this.labelControl4.Appearance.Options.UseFont = true;
      this.labelControl4.Appearance.Options.UseTextOptions = true;
      this.labelControl4.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
      this.labelControl4.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Top;
      this.labelControl4.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
      this.labelControl4.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
      this.labelControl4.Location = new System.Drawing.Point(94, 193);
      this.labelControl4.Name = "labelControl4";
      this.labelControl4.Size = new System.Drawing.Size(438, 25);
      this.labelControl4.TabIndex = 12;
      this.labelControl4.Text = "Вам сообщат ответ. Введите его в окошке ниже:";
      // 
      // theAnswer
      // 
      this.theAnswer.EditValue = "";
      this.theAnswer.Location = new System.Drawing.Point(251, 224);
      this.theAnswer.Name = "theAnswer";
      this.theAnswer.Properties.Appearance.Font = new System.Drawing.Font("Courier New", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
      this.theAnswer.Properties.Appearance.Options.UseFont = true;
      this.theAnswer.Properties.Appearance.Options.UseTextOptions = true;
      this.theAnswer.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
      this.theAnswer.Size = new System.Drawing.Size(88, 30);
      this.theAnswer.TabIndex = 0;
      // 
      // ASUCodeForm
      // 
      this.AcceptButton = this.theOK;
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.CancelButton = this.theCancel;
      this.ClientSize = new System.Drawing.Size(556, 341);
      this.Controls.Add(this.theAnswer);
      this.Controls.Add(this.labelControl4);
      this.Controls.Add(this.theCode);
      this.Controls.Add(this.labelControl1);
      this.Controls.Add(this.theMessage);
      this.Controls.Add(this.theImage);
      this.Controls.Add(this.theBottomPanel);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
      this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = cFormName;
      this.ShowInTaskbar = false;
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
      this.Text = "Укажите код";
      ((System.ComponentModel.ISupportInitialize)(this.theBottomPanel)).EndInit();
      this.theBottomPanel.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.theBottomSeparator)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.theImage)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.theCode.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.theAnswer.Properties)).EndInit();
      this.ResumeLayout(false);
      this.PerformLayout();

    }

    #endregion

    private PanelControl theBottomPanel;
    private SeparatorControl theBottomSeparator;
    private SimpleButton theCancel;
    private SimpleButton theOK;
    private System.Windows.Forms.PictureBox theImage;
    private LabelControl theMessage;
    private LabelControl labelControl1;
    private TextEdit theCode;
    private LabelControl labelControl4;
    private TextEdit theAnswer;
  }
}
