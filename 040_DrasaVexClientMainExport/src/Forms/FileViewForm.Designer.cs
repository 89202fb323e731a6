namespace DrasaVex.Client.Main.Export.Forms
{
  partial class FileViewForm
  {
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
    /// Обязательный метод для поддержки конструктора - не изменяйте
    /// содержимое данного метода при помощи редактора кода.
    /// </summary>
    private void InitializeComponent()
    {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FileViewForm));
      this.theBottomPanel = new DevExpress.XtraEditors.PanelControl();
      this.theCancel = new DevExpress.XtraEditors.SimpleButton();
      this.theOK = new DevExpress.XtraEditors.SimpleButton();
      this.theBottomSeparator = new DevExpress.XtraEditors.SeparatorControl();
      this.theText = new System.Windows.Forms.RichTextBox();
      ((System.ComponentModel.ISupportInitialize)(this.theBottomPanel)).BeginInit();
      this.theBottomPanel.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.theBottomSeparator)).BeginInit();
      this.SuspendLayout();
      // 
      // theBottomPanel
      // 
      this.theBottomPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
      this.theBottomPanel.Controls.Add(this.theCancel);
      this.theBottomPanel.Controls.Add(this.theOK);
      this.theBottomPanel.Controls.Add(this.theBottomSeparator);
      this.theBottomPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
      this.theBottomPanel.Location = new System.Drawing.Point(0, 677);
      this.theBottomPanel.Name = "theBottomPanel";
      this.theBottomPanel.Size = new System.Drawing.Size(1182, 59);
      this.theBottomPanel.TabIndex = 2;
      // 
      // theCancel
      // 
      this.theCancel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.theCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
      this.theCancel.Image = ((System.Drawing.Image)(resources.GetObject("theCancel.Image")));
      this.theCancel.Location = new System.Drawing.Point(1055, 15);
      this.theCancel.Name = "theCancel";
      this.theCancel.Size = new System.Drawing.Size(115, 32);
      this.theCancel.TabIndex = 1;
      this.theCancel.Text = "Закрыть";
      // 
      // theOK
      // 
      this.theOK.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.theOK.Image = ((System.Drawing.Image)(resources.GetObject("theOK.Image")));
      this.theOK.Location = new System.Drawing.Point(925, 15);
      this.theOK.Name = "theOK";
      this.theOK.Size = new System.Drawing.Size(115, 32);
      this.theOK.TabIndex = 0;
      this.theOK.Text = "Сохранить";
      this.theOK.Visible = false;
      this.theOK.Click += new System.EventHandler(this.theOK_Click);
      // 
      // theBottomSeparator
      // 
      this.theBottomSeparator.Dock = System.Windows.Forms.DockStyle.Top;
      this.theBottomSeparator.Location = new System.Drawing.Point(0, 0);
      this.theBottomSeparator.Name = "theBottomSeparator";
      this.theBottomSeparator.Padding = new System.Windows.Forms.Padding(0);
      this.theBottomSeparator.Size = new System.Drawing.Size(1182, 10);
      this.theBottomSeparator.TabIndex = 3;
      this.theBottomSeparator.TabStop = false;
      // 
      // theText
      // 
      this.theText.BorderStyle = System.Windows.Forms.BorderStyle.None;
      this.theText.Dock = System.Windows.Forms.DockStyle.Fill;
      this.theText.Font = new System.Drawing.Font("Courier New", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
      this.theText.Location = new System.Drawing.Point(0, 0);
      this.theText.Name = "theText";
      this.theText.ReadOnly = true;
      this.theText.ScrollBars = System.Windows.Forms.RichTextBoxScrollBars.ForcedVertical;
      this.theText.Size = new System.Drawing.Size(1182, 677);
      this.theText.TabIndex = 3;
      this.theText.Text = "";
      // 
      // FileViewForm
      // 
      this.AcceptButton = this.theOK;
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.CancelButton = this.theCancel;
      this.ClientSize = new System.Drawing.Size(1182, 736);
      this.Controls.Add(this.theText);
      this.Controls.Add(this.theBottomPanel);
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "FileViewForm";
      this.ShowInTaskbar = false;
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
      this.Text = "(Название окна)";
      ((System.ComponentModel.ISupportInitialize)(this.theBottomPanel)).EndInit();
      this.theBottomPanel.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.theBottomSeparator)).EndInit();
      this.ResumeLayout(false);

    }

    #endregion

    private DevExpress.XtraEditors.PanelControl theBottomPanel;
    private DevExpress.XtraEditors.SeparatorControl theBottomSeparator;
    private DevExpress.XtraEditors.SimpleButton theCancel;
    private DevExpress.XtraEditors.SimpleButton theOK;
    private System.Windows.Forms.RichTextBox theText;

  }
}
